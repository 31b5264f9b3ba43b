/*
 * Button map tied to one device, adding a serialized DeviceId that raises its event on every set;
 * it is one of AbstractButtonMap's known types.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceButtonMap : AbstractButtonMap {
        private DeviceId m_DeviceId;

        [DataMember]
        public DeviceId DeviceId {
            get { return m_DeviceId; }
            set {
                m_DeviceId = value;
                OnPropertyChanged("DeviceId");
            }
        }
    }
}
