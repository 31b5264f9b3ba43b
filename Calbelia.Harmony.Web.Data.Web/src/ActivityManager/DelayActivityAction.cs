/*
 * Activity action holding a wait length in seconds. Its Value renders that length as text.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    [DataContract]
    public class DelayActivityAction : AbstractActivityAction
    {
        private int m_Duration;

        [DataMember]
        public int Duration
        {
            get { return m_Duration; }
            // A change notifies Value as well, since the displayed text depends on the duration.
            set { if (!m_Duration.Equals(value)) { m_Duration = value; RaisePropertyChanged("Duration"); RaisePropertyChanged("Value"); } }
        }

        public override string Value
        {
            get
            {
                // For example, a Duration of 5 renders as "5 sec", and 0 renders as "0 sec".
                return string.Format("{0} sec",m_Duration);
            }
        }

        
    }

}
