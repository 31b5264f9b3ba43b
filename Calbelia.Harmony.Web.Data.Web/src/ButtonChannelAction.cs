/*
 * Button action selecting a channel on a device, with both values serialized. Unlike most setters
 * here, these two raise their event only when the value differs: ChannelNumber by string value,
 * DeviceId by DeviceId's != operator.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonChannelAction : AbstractButtonAction {

        private string m_ChannelNumber;
        private DeviceId m_DeviceId;

        [DataMember]
        public string ChannelNumber {
            get { return m_ChannelNumber; }
            set {
                if (m_ChannelNumber != value) {
                    m_ChannelNumber = value;
                    OnPropertyChanged("ChannelNumber");
                }
            }
        }

        [DataMember]
        public DeviceId DeviceId {
            get { return m_DeviceId; }
            set {
                if (m_DeviceId != value) {
                    m_DeviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
    }
}
