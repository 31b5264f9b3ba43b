/*
 * Button action that sends a named command to a device, identified by DeviceId and FunctionId.
 * Value is overridden to return the command name and is not a DataMember, so it is not serialized.
 */
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonCommandAction : AbstractButtonAction {
        private string m_CommandName;
        private FunctionId m_FunctionId;
        private DeviceId m_DeviceId;

        [DataMember]
        public DeviceId DeviceId {
            get { return m_DeviceId; }
            set {
                m_DeviceId = value;
                OnPropertyChanged("DeviceId");
            }
        }

        [DataMember]
        public FunctionId FunctionId {
            get { return m_FunctionId; }
            set {
                m_FunctionId = value;
                OnPropertyChanged("FunctionId");
            }
        }

        [DataMember]
        public string CommandName {
            get { return m_CommandName; }
            set {
                m_CommandName = value;
                // Value is derived from m_CommandName, so it is raised too, letting bindings on
                // Value refresh.
                OnPropertyChanged("CommandName");
                OnPropertyChanged("Value");
            }
        }

        [NonWebConvertable]
        public override string Value { get { return m_CommandName; } }
    }
}
