/*
 * Describes one command a device can send: its identifier, name, device, function group, command
 * type, transport, whether it was learned and when, its group and the function it performs, all
 * sent as a data contract. On top of that the client keeps IsMapped, which is not serialized. When
 * IsMapped flips, the class raises both PropertyChanged and ItemMappingChanged, so a command list
 * can show which commands a button map uses. DisplayName simply returns Name for the mappable-item
 * view.
 */
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A command of a device in its IR language (or other transport), by name, as the device's
    /// command list shows it.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public partial class LanguageCommand : INotifyPropertyChanged, IMappableItem
    {
        private LanguageCommandId m_Id;
        private string m_Name;
        private DeviceId m_DeviceId;
        private FunctionGroupType m_FunctionGroupId;
        /// <summary>
        /// CommandTypeId is a string and CommandType a typed value; each setter stores its value
        /// separately, and nothing ties one to the other.
        /// </summary>
        private string m_CommandTypeId;
        private CommandTypes m_CommandType;
        private TransportType m_TransportType;
        private bool m_IsLearned;

        [DataMember]
        public LanguageCommandId Id
        {
            get { return this.m_Id; }
            set
            {
                if (!object.Equals(this.m_Id, value))
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return this.m_Name; }
            set
            {
                if (!object.Equals(this.m_Name, value))
                {
                    this.m_Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public DeviceId DeviceId
        {
            get { return this.m_DeviceId; }
            set
            {
                if (!object.Equals(this.m_DeviceId, value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        [DataMember]
        public FunctionGroupType FunctionGroupId
        {
            get { return this.m_FunctionGroupId; }
            set
            {
                if (!object.Equals(this.m_FunctionGroupId, value))
                {
                    this.m_FunctionGroupId = value;
                    this.OnPropertyChanged("FunctionGroupId");
                }
            }
        }

        [DataMember]
        public string CommandTypeId
        {
            get { return this.m_CommandTypeId; }
            set
            {
                if (!object.Equals(this.m_CommandTypeId, value))
                {
                    this.m_CommandTypeId = value;
                    this.OnPropertyChanged("CommandTypeId");
                }
            }
        }

        [DataMember]
        public CommandTypes CommandType
        {
            get { return this.m_CommandType; }
            set
            {
                if (!object.Equals(this.m_CommandType, value))
                {
                    this.m_CommandType = value;
                    this.OnPropertyChanged("CommandType");
                }
            }
        }

        [DataMember]
        public TransportType TransportType
        {
            get { return this.m_TransportType; }
            set
            {
                if (!object.Equals(this.m_TransportType, value))
                {
                    this.m_TransportType = value;
                    this.OnPropertyChanged("TransportType");
                }
            }
        }

        [DataMember]
        public bool IsLearned
        {
            get { return this.m_IsLearned; }
            set
            {
                if (!object.Equals(this.m_IsLearned, value))
                {
                    this.m_IsLearned = value;
                    this.OnPropertyChanged("IsLearned");
                }
            }
        }

        /// <summary>
        /// Not a DataMember, so a deserialized command always starts with IsMapped false, and the
        /// client has to set it again after each load.
        /// </summary>
        private bool m_IsMapped;

        /// <summary>
        /// Whether a button of the shown map runs the command; worked out by the client, not sent.
        /// </summary>
        public bool IsMapped
        {
            get { return this.m_IsMapped; }
            set
            {
                // Compared with != because it is a plain bool. The events fire only on an actual
                // change, so setting true twice raises them once.
                if (this.m_IsMapped != value)
                {
                    this.m_IsMapped = value;
                    // PropertyChanged goes out first, so every PropertyChanged handler has run
                    // before any ItemMappingChanged handler.
                    this.OnPropertyChanged("IsMapped");
                    if (this.ItemMappingChanged != null)
                    {
                        this.ItemMappingChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Raised with EventArgs.Empty; handlers learn which command changed from the sender and
        /// read IsMapped from it.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ItemMappingChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by all setters, IsMapped included; a derived type can override it to react to any
        /// property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private System.DateTime? m_DateTaught;

        /// <summary>
        /// When a learned command was taught; null for the others.
        /// </summary>
        [DataMember]
        public System.DateTime? DateTaught
        {
            get { return this.m_DateTaught; }
            set
            {
                // Nullable DateTime compares by value through object.Equals: null to null raises
                // nothing, while null to a date, or one date to another, notifies.
                if (!object.Equals(this.m_DateTaught, value))
                {
                    this.m_DateTaught = value;
                    this.OnPropertyChanged("DateTaught");
                }
            }
        }

        private string m_Group;

        /// <summary>
        /// Group is a free string; null and empty are stored as given and count as different, so
        /// changing null to empty raises PropertyChanged.
        /// </summary>
        [DataMember]
        public string Group
        {
            get { return this.m_Group; }
            set
            {
                if (!object.Equals(this.m_Group, value))
                {
                    this.m_Group = value;
                    this.OnPropertyChanged("Group");
                }
            }
        }

        /// <summary>
        /// The name a command is shown and sorted by: its Name.
        /// </summary>
        public string DisplayName
        {
            // Has no change notification of its own: when Name changes only "Name" is raised, so a
            // listener showing DisplayName must react to that.
            get { return this.Name; }
        }

        private FunctionId m_FunctionId;

        /// <summary>
        /// The device function this command carries out; mapped button actions keep it.
        /// </summary>
        [DataMember]
        public FunctionId FunctionId
        {
            get { return this.m_FunctionId; }
            set
            {
                if (!object.Equals(this.m_FunctionId, value))
                {
                    this.m_FunctionId = value;
                    this.OnPropertyChanged("FunctionId");
                }
            }
        }
    }
}
