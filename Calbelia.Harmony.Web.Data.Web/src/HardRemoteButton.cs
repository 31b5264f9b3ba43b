/*
 * Physical remote button, serialized by its ButtonKey. CurrentDevice is NonWebConvertable and not
 * a DataMember, so it is left out of serialization and is null after deserialization until set.
 * Both setters raise their event on every assignment.
 */
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class HardRemoteButton : AbstractRemoteButton {
        private string m_ButtonKey;
        private Device m_CurrentDevice;

        [DataMember]
        public string ButtonKey {
            get { return m_ButtonKey; }
            set {
                m_ButtonKey = value;
                OnPropertyChanged("ButtonKey");
            }
        }

        [NonWebConvertable]
        public Device CurrentDevice {
            get { return m_CurrentDevice; }
            set {
                m_CurrentDevice = value;
                OnPropertyChanged("CurrentDevice");
            }
        }
    }
}
