/*
 * Wraps a single DeviceManagerQuestion in a data contract and raises PropertyChanged when a
 * different Question is assigned.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ValidateDeviceQuestionsResult : INotifyPropertyChanged
    {
        private DeviceManagerQuestion m_Question;

        [DataMember]
        public DeviceManagerQuestion Question
        {
            get { return m_Question; }
            set
            {
                // Only an assignment that differs from the stored value raises the event, so
                // repeated sets of the same question stay silent.
                if (m_Question != value)
                {
                    m_Question = value;
                    OnPropertyChanged("Question");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The local copy of the handler guards against an unsubscribe between the check and the
        /// call.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
