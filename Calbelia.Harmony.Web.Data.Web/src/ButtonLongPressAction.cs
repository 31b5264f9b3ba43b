using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a long Press button that controls a Calbelia connect/Harmony device and action
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonLongPressAction : AbstractButtonAction
    {
        private string m_CommandName;
        private FunctionId m_FunctionId;
        private DeviceId m_DeviceId;

        /// <summary>
        /// The Device container for the command this action will take
        /// </summary>
        /// <value>The device id.</value>
        [DataMember]
        public DeviceId DeviceId
        {
            get { return m_DeviceId; }
            set 
            { 
                m_DeviceId = value;
                OnPropertyChanged("DeviceId");
            }
        }

        /// <summary>
        /// The Device Function
        /// </summary>
        /// <value>The function id.</value>
        [DataMember]
        public FunctionId FunctionId
        {
            get { return m_FunctionId; }
            set
            {
                m_FunctionId = value;
                OnPropertyChanged("FunctionId");
            }
        }

        /// <summary>
        /// The Device Command
        /// </summary>
        /// <value>The name of the command.</value>
        [DataMember]
        public string CommandName
        {
            get { return m_CommandName; }
            // Value reads the command name, so both names are raised to keep anything bound to
            // Value in step.
            set
            {
                m_CommandName = value;
                OnPropertyChanged("CommandName");
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Used to display this action on the remote.
        /// </summary>
        /// <value>The command name.</value>
        [NonWebConvertable]
        public override string Value
        {
            get { return m_CommandName; }
        }
    }
}
