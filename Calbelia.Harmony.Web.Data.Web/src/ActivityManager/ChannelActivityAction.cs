/*
 * Activity action that sends a channel number to a device, with change notification on each
 * property. Value shows the channel number itself.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    [DataContract]
    public class ChannelActivityAction : AbstractActivityAction
    {
        private String m_ChannelNumber;
        private DeviceId m_DeviceId;         
        [DataMember]
        public string ChannelNumber
        {
            get { return m_ChannelNumber; }
            // Also notifies Value, because Value reads this same field. Bindings on Value refresh
            // when the channel changes.
            set { if (m_ChannelNumber != value) { m_ChannelNumber = value; RaisePropertyChanged("ChannelNumber"); RaisePropertyChanged("Value");}  }
        }

        [DataMember]
        public override DeviceId DeviceId
        {
            get { return m_DeviceId; }
            set { if (m_DeviceId != value) { m_DeviceId = value; RaisePropertyChanged("DeviceId"); } }
        }

        /// <summary>
        /// Read-only and not a DataMember, so it is derived on each read and never serialized
        /// separately.
        /// </summary>
        public override string Value
        {
            get { return m_ChannelNumber; }
        }        
    }

}
