/*
 * Holds a device's power settings as a data contract: the AbstractIRAction lists for toggling,
 * switching off, switching on and resetting power, the delays around power-on, and flags for
 * always-on power or staying on between activities. Most properties store into a private field and
 * call OnPropertyChanged with their own name only when the new value differs, so listeners get one
 * notification per real change. Members marked DataMember travel in the serialized contract.
 * PowerTypeId, PowerOnDelay and SavePowerOnResetInput have no DataMember and are left out of it.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Calbelia.Harmony.Web.Data.Web.Attributes;

    /// <summary>
    /// The Namespace value becomes the XML namespace of the serialized contract, so changing it
    /// stops payloads written with the current namespace from matching this type.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class PowerFeature : DeviceFeature
    {
        /// <summary>
        /// Starts all four action lists as empty collections so callers can add to them without a
        /// null check. DataContractSerializer does not run constructors when deserializing, so on
        /// that path any list absent from the payload stays null.
        /// </summary>
        public PowerFeature()
        {
            this.PowerToggleActions = new ObservableCollection<AbstractIRAction>();
            this.PowerOffActions = new ObservableCollection<AbstractIRAction>();
            this.PowerOnActions = new ObservableCollection<AbstractIRAction>();
            this.PowerOnResetActions = new ObservableCollection<AbstractIRAction>();
        }

        /// <summary>
        /// The delay needed to turn on this device when it is connected to another device
        /// </summary>
        [DataMember]
        public int ConnectedAppPowerOnDelay
        {
            get
            {
                return this.ConnectedAppPowerOnDelayField;
            }
            set
            {
                // Equals on an int compares by value, so setting 500 twice writes the field and
                // calls OnPropertyChanged only the first time.
                if (this.ConnectedAppPowerOnDelayField.Equals(value) != true)
                {
                    this.ConnectedAppPowerOnDelayField = value;
                    this.OnPropertyChanged("ConnectedAppPowerOnDelay");
                }
            }
        }

        [DataMember]
        public bool IsPowerAlwaysOn
        {
            get
            {
                return this.IsPowerAlwaysOnField;
            }
            set
            {
                if (this.IsPowerAlwaysOnField.Equals(value) != true)
                {
                    this.IsPowerAlwaysOnField = value;
                    this.OnPropertyChanged("IsPowerAlwaysOn");
                }
            }
        }

        [DataMember]
        public bool IsPoweredOnBetweenActivities
        {
            get
            {
                return this.IsPoweredOnBetweenActivitiesField;
            }
            set
            {
                if (this.IsPoweredOnBetweenActivitiesField.Equals(value) != true)
                {
                    this.IsPoweredOnBetweenActivitiesField = value;
                    this.OnPropertyChanged("IsPoweredOnBetweenActivities");
                }
            }
        }

        /// <summary>
        /// These three fields back the first three properties, outside the m_ region below. They
        /// carry no DataMember, so serialization goes through the properties that wrap them.
        /// </summary>
        private bool IsPowerAlwaysOnField;
        private bool IsPoweredOnBetweenActivitiesField;
        private int ConnectedAppPowerOnDelayField;

        #region Backing Fields

        private PowerType m_PowerTypeId;
        private int m_PowerOnDelay;
        private ObservableCollection<AbstractIRAction> m_PowerToggleActions;
        private ObservableCollection<AbstractIRAction> m_PowerOffActions;
        private ObservableCollection<AbstractIRAction> m_PowerOnActions;
        private bool m_HasAdditionalActions;
        private ObservableCollection<AbstractIRAction> m_PowerOnResetActions;
        private string m_PowerOnResetInputName;
        private bool m_SavePowerOnResetInput;

        #endregion

        #region Properties

        [DataMember]
        public virtual ObservableCollection<AbstractIRAction> PowerToggleActions
        {
            get
            {
                return this.m_PowerToggleActions;
            }
            set
            {
                // != on ObservableCollection compares references. Assigning a different collection
                // with identical items still notifies. Adding or removing items in the current
                // collection never passes through this setter, so it raises only the collection's
                // own change events.
                if (this.m_PowerToggleActions != value)
                {
                    this.m_PowerToggleActions = value;
                    this.OnPropertyChanged("PowerToggleActions");
                }
            }
        }

        [DataMember]
        public virtual ObservableCollection<AbstractIRAction> PowerOffActions
        {
            get
            {
                return this.m_PowerOffActions;
            }
            set
            {
                if (this.m_PowerOffActions != value)
                {
                    this.m_PowerOffActions = value;
                    this.OnPropertyChanged("PowerOffActions");
                }
            }
        }

        [DataMember]
        public virtual ObservableCollection<AbstractIRAction> PowerOnActions
        {
            get
            {
                return this.m_PowerOnActions;
            }
            set
            {
                if (this.m_PowerOnActions != value)
                {
                    this.m_PowerOnActions = value;
                    this.OnPropertyChanged("PowerOnActions");
                }
            }
        }

        /// <summary>
        /// This property has no DataMember, so its value is not part of the serialized contract and
        /// must be set again after deserialization.
        /// </summary>
        public PowerType PowerTypeId
        {
            get
            {
                return this.m_PowerTypeId;
            }
            set
            {
                if (this.m_PowerTypeId.Equals(value) != true)
                {
                    this.m_PowerTypeId = value;
                    this.OnPropertyChanged("PowerTypeId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the delay after sending the IR to power on the device
        /// </summary>
        public int PowerOnDelay
        {
            get
            {
                return this.m_PowerOnDelay;
            }
            set
            {
                // PowerOnDelay also has no DataMember. It is separate from DefaultPowerOnDelay and
                // ConnectedAppPowerOnDelay, and no code here keeps the three in step.
                if (this.m_PowerOnDelay != value)
                {
                    this.m_PowerOnDelay = value;
                    this.OnPropertyChanged("PowerOnDelay");
                }
            }
        }

        /// <summary>
        /// Gets or sets the actions to execute when this device's power is reset.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<AbstractIRAction> PowerOnResetActions
        {
            get
            {
                return this.m_PowerOnResetActions;
            }
            set
            {
                if (this.m_PowerOnResetActions != value)
                {
                    this.m_PowerOnResetActions = value;
                    this.OnPropertyChanged("PowerOnResetActions");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the input to switch to when a PowerOnReset is performed
        /// </summary>
        [DataMember]
        public string PowerOnResetInputName
        {
            get
            {
                return this.m_PowerOnResetInputName;
            }
            set
            {
                // The getter returns the same field, and string != compares contents. Assigning an
                // equal string held in a different instance therefore does not notify, and a
                // change from null to an empty string does.
                if (this.PowerOnResetInputName != value)
                {
                    this.m_PowerOnResetInputName = value;
                    this.OnPropertyChanged("PowerOnResetInputName");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if input switching when a PowerOnReset should be saved.
        /// </summary>
        [NonWebConvertable]
        public bool SavePowerOnResetInput
        {
            get
            {
                return this.m_SavePowerOnResetInput;
            }
            set
            {
                // Notifies only on an actual change. With neither DataMember nor serialization by
                // other means here, this flag exists only on the in-memory object.
                if (this.SavePowerOnResetInput != value)
                {
                    this.m_SavePowerOnResetInput = value;
                    this.OnPropertyChanged("SavePowerOnResetInput");
                }
            }
        }

        /// <summary>
        /// DefaultPowerOnDelay and the Id properties below are plain auto-properties. They
        /// serialize but never call OnPropertyChanged, so bound listeners are not told when they
        /// change.
        /// </summary>
        [DataMember]
        public int DefaultPowerOnDelay
        {
            get;
            set;
        }

        [DataMember]
        public virtual bool HasAdditionalActions
        {
            get
            {
                return this.m_HasAdditionalActions;
            }
            set
            {
                // The notify-on-change check lives in this virtual setter, so an override that
                // skips the base setter also skips the notification.
                if (this.m_HasAdditionalActions != value)
                {
                    this.m_HasAdditionalActions = value;
                    this.OnPropertyChanged("HasAdditionalActions");
                }
            }
        }

        [DataMember]
        public long Id
        {
            get;
            set;
        }

        /// <summary>
        /// PowerOffActionId, PowerOnActionId and PowerToggleActionId are independent ints, and
        /// nothing here ties them to the contents of the matching action lists.
        /// </summary>
        [DataMember]
        public int PowerOffActionId
        {
            get;
            set;
        }

        [DataMember]
        public int PowerOnActionId
        {
            get;
            set;
        }

        [DataMember]
        public int PowerToggleActionId
        {
            get;
            set;
        }

        #endregion
    }
}
