/*
 * Activity action naming a device command, with an optional target level. Setting CommandName
 * notifies both itself and Value, since Value returns the command name.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    [DataContract]
    public class CommandActivityAction : AbstractActivityAction
    {
		private String m_CommandName;
        private DeviceId m_DeviceId;
        /// <summary>
        /// Nullable, so an action can be serialized with no target level at all.
        /// </summary>
        private Nullable<int> m_TargetLevel;        
        [DataMember]
        public string CommandName
        {
            get { return m_CommandName; }
            set { if (m_CommandName != value) { m_CommandName = value; RaisePropertyChanged("CommandName"); RaisePropertyChanged("Value"); } }
        }

        [DataMember]
        public Nullable<int>  TargetLevel
        {
            get { return m_TargetLevel; }
            // Unlike the other setters, this one notifies on every assignment, including one that
            // repeats the current value.
            set { m_TargetLevel = value; RaisePropertyChanged("TargetLevel"); }
        }
        
        [DataMember]
        public override DeviceId DeviceId
        {
            get { return m_DeviceId; }
            set { if (m_DeviceId != value) { m_DeviceId = value; RaisePropertyChanged("DeviceId"); } }
        }

        /// <summary>
        /// Mirrors CommandName and is not serialized itself.
        /// </summary>
        public override string Value
        {
            get { return m_CommandName; }
        }        
    }

}
