/*
 * A bindable device record that holds device data and reports every property change to subscribers
 * through INotifyPropertyChanged. Most properties keep a private backing field, and their setters
 * call OnPropertyChanged only when the new value differs from the stored one. A few setters notify
 * on every assignment, whatever the value. Some properties are computed on read. IsChannelChanging
 * is derived from DeviceType and the prioritized capability list, Name and ProductName are built
 * from manufacturer and model text, and DeviceId is converted from Id. ProductName is cached after
 * its first non-empty result, so resetProductName must be called before a read if the name parts
 * change and the cached text must be rebuilt.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Serializers that honor DataContract place this type's data under the XML namespace given
    /// here.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Device : INotifyPropertyChanged
    {
        #region private fields to properties

        /// <summary>
        /// Starts at -1, the same value the DeviceId getter returns when no Id is set; the
        /// constructor assigns -1 again.
        /// </summary>
        private long m_DefaultPublicId = -1;
        private ObservableCollection<Activity> m_Activities;
        private ObservableCollection<AbstractId> m_ActivityIds;
        private DeviceId m_Id;
        private GlobalDeviceId m_ParentDevice;
        private GlobalDeviceVersionId m_GlobalDeviceVersionId;
        private GlobalLanguageVersionId m_GlobalLanguageVersionId;
        private DeviceType m_DeviceType;
        private Icon m_Icon;
        private string m_Manufacturer;
        private string m_Model;
        private string m_Name;
        private AbstractId m_PictureId;
        private ObservableCollection<Remote> m_Remote;
        private ObservableCollection<LanguageCommand> m_LanguageCommands;
        private string m_Description;
        private string m_DeviceIcon;
        private int m_InterDeviceDelay1;
        private int m_InterKeyDelay1;
        private int m_InterDeviceDelay;
        private int m_InterKeyDelay;
        private bool m_isChannelChanging;
        private bool m_IsMultiCode;
        private bool? m_IsChecked = false;
        /// <summary>
        /// Read by CanChangeChannel for PVR and unlisted device types, where a ChangingChannel
        /// entry with Priority above zero makes the device count as channel-changing.
        /// </summary>
        private ObservableCollection<PrioritizedDeviceCapability> m_DeviceCapabilitiesWithPriority;
        private ButtonMapType m_ModeName;
        private bool m_IsSelected;
        private long? m_ParentDeviceId;
        private string m_ParentDeviceManufacturer;
        private string m_ParentDeviceModel;
        private bool m_IsScartCableSupported;
        private bool m_isInterKeyDelayOptimized;
        private string m_DecodedEdid;
        /// <summary>
        /// Holds the raw EDID bytes; the matching text form is kept separately in m_DecodedEdid,
        /// and the two are never converted into each other here.
        /// </summary>
        private byte[] m_EncodedEdid;
        private string m_DeviceTypeDisplayName;
        private string m_SuggestedDisplay;
        private int m_PressMinRepeats;
        private int m_HoldMinRepeats;
        private int? m_State;
        private int? m_SetupState;
        private DeviceCategory m_DeviceClassification;
        private ControlType controlType;
        private string m_RegionalCharset;
        private int m_HoldInterDeviceDelay;
        private int m_HoldInterKeyDelay;
        private object m_Value;
        private Uri m_DeviceProfileUriField;
        private int? m_FaqId;
        private string m_FaqContent;
        private int? m_CharacterizationField;
        private DateTime? m_DeviceAddedDateField;
        private string m_ProductName;
        /// <summary>
        /// Backs Transport; like controlPort below, it lacks the m_ prefix used by the other fields
        /// but is set and notified the same way.
        /// </summary>
        private int transport;
        private int controlPort;
        private string m_Udn;
        private string m_Status;


        #endregion
        /// <summary>
        /// String != compares text, so assigning an equal string raises no PropertyChanged; the
        /// same guard pattern repeats in most setters below.
        /// </summary>
        public virtual string BTAddress
        {
            get { return m_BTAddress; }
            set
            {
                if (value != m_BTAddress)
                {
                    m_BTAddress = value;
                    OnPropertyChanged("BTAddress");
                }
            }
        }

        private string m_BTAddress;

        private AutoDetectedDevice m_AutoDetectedDevice;

        public virtual AutoDetectedDevice AutoDetectedDevice
        {
            get { return m_AutoDetectedDevice; }
            set
            {
                // The comparison uses the != operator of AutoDetectedDevice, which is a reference
                // comparison unless that type overloads it.
                if (value != m_AutoDetectedDevice)
                {
                    m_AutoDetectedDevice = value;
                    OnPropertyChanged("AutoDetectedDevice");
                }
            }
        }
        private long m_DongleRFID;
        /// <summary>
        /// Uses the same value guard as the properties above: PropertyChanged fires only when the
        /// number actually changes.
        /// </summary>
        public virtual long DongleRFID
        {
            get { return m_DongleRFID; }
            set
            {
                if (value != m_DongleRFID)
                {
                    m_DongleRFID = value;
                    OnPropertyChanged("DongleRFID");
                }
            }
        }

        private bool m_IsKeyboardAssociated;
        public virtual bool IsKeyboardAssociated
        {
            get { return m_IsKeyboardAssociated; }
            set
            {
                if (value != m_IsKeyboardAssociated)
                {
                    m_IsKeyboardAssociated = value;
                    OnPropertyChanged("IsKeyboardAssociated");
                }
            }
        }

        private int m_DefaultPressMinRepeats;

        private int m_DongleIndex;      
        /// <summary>
        /// Unlike most of its neighbours this property is not virtual, so a subclass cannot
        /// override it.
        /// </summary>
        public int DongleIndex {
            get { return m_DongleIndex; }
            set
            {
                if (value != m_DongleIndex)
                {
                    m_DongleIndex = value;
                    OnPropertyChanged("DongleIndex");
                }
            }
        }

        /// <summary>
        /// Repeats the field initializer so DefaultPublicId reads -1 until a caller sets a real
        /// value.
        /// </summary>
        public  Device()
        {
            m_DefaultPublicId = -1;
        }
        
        /// <summary>
        /// Notifies only when the value differs under GlobalLanguageVersionId's != operator; the
        /// version-id properties further down follow the same rule.
        /// </summary>
        public virtual GlobalLanguageVersionId GlobalLanguageVersionId 
        {
            get { return m_GlobalLanguageVersionId; }
            set
            {
                if (value != m_GlobalLanguageVersionId)
                {
                    m_GlobalLanguageVersionId = value;
                    OnPropertyChanged("GlobalLanguageVersionId");
                }
            }
        }

        public string DeviceTypeDisplayName 
        {
            get { return m_DeviceTypeDisplayName; }
            set
            {
                if (value != m_DeviceTypeDisplayName)
                {
                    m_DeviceTypeDisplayName = value;
                    OnPropertyChanged("DeviceTypeDisplayName");
                }
            }
        }

        public int PressMinRepeats 
        {
            get { return m_PressMinRepeats; }
            set
            {
                if (value != m_PressMinRepeats)
                {
                    m_PressMinRepeats = value;
                    OnPropertyChanged("PressMinRepeats");
                }
            }
        }

        /// <summary>
        /// Stored independently of PressMinRepeats; nothing in this class copies one value into the
        /// other.
        /// </summary>
        public int DefaultPressMinRepeats
        {
            get { return m_DefaultPressMinRepeats; }
            set
            {
                if (value != m_DefaultPressMinRepeats)
                {
                    m_DefaultPressMinRepeats = value;
                    OnPropertyChanged("DefaultPressMinRepeats");
                }
            }
        }

        public int HoldMinRepeats 
        {
            get { return m_HoldMinRepeats; }
            set
            {
                if (value != m_HoldMinRepeats)
                {
                    m_HoldMinRepeats = value;
                    OnPropertyChanged("HoldMinRepeats");
                }
            }
        }

        public int HoldInterDeviceDelay 
        {
            get { return m_HoldInterDeviceDelay; }
            set
            {
                if (value != m_HoldInterDeviceDelay)
                {
                    m_HoldInterDeviceDelay = value;
                    OnPropertyChanged("HoldInterDeviceDelay");
                }
            }
        }

        public int HoldInterKeyDelay 
        {
            get { return m_HoldInterKeyDelay; }
            set
            {
                if (value != m_HoldInterKeyDelay)
                {
                    m_HoldInterKeyDelay = value;
                    OnPropertyChanged("HoldInterKeyDelay");
                }
            }
        }

        /// <summary>
        /// The guard compares array references, so assigning a new array with the same bytes still
        /// raises PropertyChanged, while changing bytes inside the current array raises nothing.
        /// </summary>
        public byte[] EncodedEdid
        {
            get { return m_EncodedEdid; }
            set
            {
                if (m_EncodedEdid != value)
                {
                    m_EncodedEdid = value;
                    OnPropertyChanged("EncodedEdid");
                }
            }
        }
        /// <summary>
        /// Holds the text form of the EDID; setting it does not touch EncodedEdid.
        /// </summary>
        public virtual string DecodedEdid
        {
            get { return m_DecodedEdid; }
            set
            {
                if (m_DecodedEdid != value)
                {
                    m_DecodedEdid = value;
                    OnPropertyChanged("DecodedEdid");
                }
            }
        }
        
        /// <summary>
        /// NonWebConvertable marks this property for the code that reads that attribute; the same
        /// marker appears on many properties below.
        /// </summary>
        [NonWebConvertable]
        public bool IsAutomationGroup
        {
            get { return m_IsAutomationGroup; }
            set
            {
                // No equality guard, so every assignment raises PropertyChanged, even when the
                // value is unchanged.
                m_IsAutomationGroup = value;
                OnPropertyChanged("IsAutomationGroup");
            }
        }

        [NonWebConvertable]
        public bool IsAuto
        {
            get { return m_IsAuto; }
            set
            {
                // Also unguarded: assigning the current value still notifies.
                m_IsAuto = value;
                OnPropertyChanged("IsAuto");
            }
        }

        [NonWebConvertable]
        public virtual string DeviceIcon 
        {
            get { return m_DeviceIcon; }
            set
            {
                if (m_DeviceIcon != value)
                {
                    m_DeviceIcon = value;
                    OnPropertyChanged("DeviceIcon");
                }
            }
        }

        /// <summary>
        /// Holds an image object rather than a URI, despite the name; it is separate from the
        /// DeviceIcon string above.
        /// </summary>
        [NonWebConvertable]
        public virtual BitmapImage DeviceIconUri
        {
            get { return m_DeviceIconUri; }
            set
            {
                    // Unguarded, so bindings are refreshed on every assignment, including the same
                    // image instance.
                    m_DeviceIconUri = value;
                    OnPropertyChanged("DeviceIconUri");
            }
        }

        public bool IsInterKeyDelayOptimized 
        {
            get { return m_isInterKeyDelayOptimized; }
            // Unguarded like IsAuto: the event fires on every set.
            set { m_isInterKeyDelayOptimized = value; 
                OnPropertyChanged("IsInterKeyDelayOptimized");
            }
        }
        
        /// <summary>
        /// Separate from InterDeviceDelay, with its own backing field; setting one never changes
        /// the other.
        /// </summary>
        [NonWebConvertable]
        public virtual int InterDeviceDelay1 
        {
            get { return m_InterDeviceDelay1; }
            set
            {
                // int.Equals gives the same result as != here; the event fires only on a real
                // change.
                if(!m_InterDeviceDelay1.Equals(value))
                {
                    m_InterDeviceDelay1 = value;
                    OnPropertyChanged("InterDeviceDelay1");
                }
            }
        }
        
        [NonWebConvertable]
        public virtual int InterKeyDelay1 
        {
            get { return m_InterKeyDelay1; }
            set
            {
                if(!m_InterKeyDelay1.Equals(value))
                {
                    m_InterKeyDelay1 = value;
                    OnPropertyChanged("InterKeyDelay1");
                }
            }
        }

        /// <summary>
        /// Comparison is by collection reference. Adding or removing remotes in the existing
        /// collection raises that collection's own change events, not PropertyChanged("Remote").
        /// </summary>
        [NonWebConvertable]
        public virtual ObservableCollection<Remote> Remote {
            get { return m_Remote; }
            set
            {
                if (m_Remote!=value)
                {
                    m_Remote = value;
                    OnPropertyChanged("Remote");
                }
            }
        }

        [NonWebConvertable]
        public virtual string Description 
        {
            get { return m_Description; }
            set
            {
                if (m_Description!=value)
                {
                    m_Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Read by ProductName as a fallback source for the model when DeviceSearchType is neither
        /// null, 3 nor 4.
        /// </summary>
        public virtual string ParentDeviceModel
        {
            get { return m_ParentDeviceModel; }
            set
            {
                if (m_ParentDeviceModel != value) 
                {
                    m_ParentDeviceModel = value;
                    OnPropertyChanged("ParentDeviceModel");
                }
            }
        }

        /// <summary>
        /// Read by ProductName in the same way as ParentDeviceModel, for the manufacturer part.
        /// </summary>
        public virtual string ParentDeviceManufacturer
        {
            get { return m_ParentDeviceManufacturer; }
            set
            {
                if (m_ParentDeviceManufacturer != value)
                {
                    m_ParentDeviceManufacturer = value;
                    OnPropertyChanged("ParentDeviceManufacturer");
                }
            }
        }

        /// <summary>
        /// Changing the type affects IsChannelChanging, but this setter raises only "DeviceType",
        /// so bindings on IsChannelChanging are not told to refresh.
        /// </summary>
        public virtual DeviceType DeviceType 
        {

            get { return m_DeviceType; }
            set
            {
                if(!m_DeviceType.Equals(value))
                {
                    m_DeviceType = value;
                    OnPropertyChanged("DeviceType");
                }
            }
        }

        public virtual DeviceCategory DeviceClassification
        {

            get { return m_DeviceClassification; }
            set
            {
                if (m_DeviceClassification != value)
                {
                    m_DeviceClassification = value;
                    OnPropertyChanged("DeviceClassification");
                }
            }
        }

        public virtual Icon Icon 
        {
            get { return m_Icon; }
            set
            {
                if(!m_Icon.Equals(value))
                {
                    m_Icon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        /// <summary>
        /// Replaced without an equality check, so every assignment notifies, even the same
        /// collection. CanChangeChannel reads this list on each IsChannelChanging read.
        /// </summary>
        public virtual ObservableCollection<PrioritizedDeviceCapability> DeviceCapabilitiesWithPriority
        {
            get { return m_DeviceCapabilitiesWithPriority; }
            set
            {
                m_DeviceCapabilitiesWithPriority = value;
                OnPropertyChanged("DeviceCapabilitiesWithPriority");
            }
        }

        /// <summary>
        /// The getter never returns m_isChannelChanging. It recomputes the answer from DeviceType
        /// and DeviceCapabilitiesWithPriority, so a value set here is stored and announced but is
        /// not what later reads return.
        /// </summary>
        [NonWebConvertable]
        public virtual bool IsChannelChanging
        {
            get
            {
                return CanChangeChannel(this);
            }
            // The setter still compares with the stored field before notifying, so repeated sets
            // with the same flag raise one event at most.
            set
            {
                if (!m_isChannelChanging.Equals(value))
                {
                    m_isChannelChanging = value;
                    OnPropertyChanged("IsChannelChanging");
                }
            }
        }

        /// <summary>
        /// Returns true for the television, recorder, set-top and PVR-style types listed first. For
        /// PVR and any type not listed, it returns true only if the capability list holds a
        /// ChangingChannel entry with Priority greater than zero; a null list gives false.
        /// </summary>
        private bool CanChangeChannel(Device device)
        {
            bool isResult = false;

            switch (device.DeviceType)
            {
                // Every case in this group falls through to isResult = true without looking at the
                // capability list.
                case DeviceType.Television:
                case DeviceType.VCR:
                case DeviceType.DigitalSetTopBox:
                case DeviceType.CableBox:
                case DeviceType.TVVCR:
                case DeviceType.DVDVCR:
                case DeviceType.Satellite:
                case DeviceType.MiniSystemDvdVcrRadio:
                case DeviceType.DVDRecorder:
                case DeviceType.DVDRVCR:
                case DeviceType.TVDVDVCR:
                case DeviceType.TVHDD:
                case DeviceType.MediaCenterPC:
                case DeviceType.TVDVD:
                    isResult = true;
                    break;
                // A PVR is not channel-changing by its type alone. For example, a PVR whose only
                // ChangingChannel entry has Priority 0 gives false, while one with Priority 2
                // gives true.
                case DeviceType.PVR:
                    // A null list leaves isResult at its initial false and skips the capability
                    // query.
                    if (device.DeviceCapabilitiesWithPriority == null)
                        break;

                    // Where returns a lazy sequence that ToList evaluates on the next line; the
                    // count check asks whether at least one entry matches.
                    var deviceCapabilitiesPVR = device.DeviceCapabilitiesWithPriority.Where(dc => dc.DeviceCapability.Equals(DeviceCapabilityType.ChangingChannel) && dc.Priority > 0);
                    if (deviceCapabilitiesPVR != null && deviceCapabilitiesPVR.ToList().Count > 0)
                    {
                        isResult = true;
                    }
                    break;
                // Every other device type uses the same capability test as PVR, with the null-list
                // case handled by the else branch.
                default:
                    if (device.DeviceCapabilitiesWithPriority != null)
                    {
                        var capabilityList = device.DeviceCapabilitiesWithPriority.Where(dc => dc.DeviceCapability.Equals(DeviceCapabilityType.ChangingChannel) && dc.Priority > 0);
                        if (capabilityList != null && capabilityList.ToList().Count > 0)
                        {
                            isResult = true;
                        }
                    }
                    else
                    {
                        isResult = false;
                    }

                    break;
            }

            return isResult;
        }

        public virtual string Manufacturer 
        {
            get { return m_Manufacturer; }
            set
            {
                if (m_Manufacturer != value)
                {
                    m_Manufacturer = value;
                    OnPropertyChanged("Manufacturer");
                }
            }
        }

        /// <summary>
        /// The attribute pairs this property with the name "Model", while the property itself is
        /// named ModelNumber and notifies under "ModelNumber".
        /// </summary>
        [HPPropertyName("Model")]
        public virtual string ModelNumber 
        {
            get { return m_Model;}
            set
            {
                if (m_Model != value)
                {
                    m_Model = value;
                    OnPropertyChanged("ModelNumber");
                }
            }
        }

        /// <summary>
        /// Read-only and raises no PropertyChanged. The first read with an empty cache builds and
        /// stores the name; later reads return the stored text until resetProductName clears it.
        /// </summary>
        [NonWebConvertable]
        public virtual string ProductName 
        {
            get {
                // Both null and "" count as empty, so the cache is rebuilt after resetProductName
                // and also when a build produced "" or null.
                if (string.IsNullOrEmpty(m_ProductName))
                {
                    // A null DeviceSearchType or the values 4 or 3 build the name from this
                    // device's own Manufacturer and ModelNumber, ignoring any parent values.
                    if (DeviceSearchType == null ||  DeviceSearchType.Value == 4 || DeviceSearchType.Value == 3)
                    {
                        m_ProductName = GetName(this.Manufacturer, ModelNumber);
                    }
                    else
                    {
                        // Each part falls back on its own. For example, with DeviceSearchType 1,
                        // ParentDeviceManufacturer "Acme", an empty ParentDeviceModel and
                        // ModelNumber "X1", the result is "Acme X1".
                        m_ProductName = GetName(string.IsNullOrEmpty(ParentDeviceManufacturer) ? this.Manufacturer : ParentDeviceManufacturer,
                                               string.IsNullOrEmpty(ParentDeviceModel) ? ModelNumber : ParentDeviceModel);
                    }
                }

                return m_ProductName; 
            }
        }

        /// <summary>
        /// Sets the cache to "" rather than null; ProductName treats both as empty, so the next
        /// read rebuilds the name from the current fields.
        /// </summary>
        public void resetProductName()
        {
            m_ProductName = "";
        }

        /// <summary>
        /// A null or empty name is ignored, so this method cannot clear the cache; use
        /// resetProductName for that.
        /// </summary>
        public void SetProductName(string name)
        {
            if (string.IsNullOrEmpty(name)) return;
            m_ProductName = name;
        }

        /// <summary>
        /// An explicitly set non-empty name takes precedence. Setting null or "" makes the getter
        /// fall back to the name built from manufacturer and model.
        /// </summary>
        public virtual string Name 
        {
            set {
                if (m_Name != value)
                {
                    m_Name = value;
                    OnPropertyChanged("Name");
                }
            }
            // The fallback is computed on every read and never stored in m_Name, so it follows
            // later Manufacturer or ModelNumber changes.
            get
            {
                if (!string.IsNullOrEmpty(m_Name))
                    return m_Name;
                else
                    return GetName(this.Manufacturer, ModelNumber);
            }
        }
        /// <summary>
        /// Examples: ("Acme", "X1") gives "Acme X1" and ("Acme", "") gives "Acme". With a null
        /// manufacturer and model "X1", string concatenation treats null as empty and gives " X1"
        /// with a leading space.
        /// </summary>
        public static string GetName(string manufacturer, string modelNumber)
        {
            return string.IsNullOrEmpty(modelNumber) ? manufacturer : manufacturer + " " + modelNumber;
        }

        /// <summary>
        /// Returns string.Empty for a null device; otherwise it defers to the Name getter and its
        /// fallback.
        /// </summary>
        public static string GetName(Device device)
        {
            return device == null ? string.Empty : device.Name;

        }

        public virtual AbstractId PictureId 
        {
            get { return m_PictureId; }
            set
            {
                if(m_PictureId != value)
                {
                    m_PictureId = value;
                    OnPropertyChanged("PictureId");
                }
            }
        }

        /// <summary>
        /// Holds activity objects; ActivityIds below is a separate collection, and neither is kept
        /// in step with the other here.
        /// </summary>
        [NonWebConvertable]
        public virtual ObservableCollection<Activity> Activities 
        {
            get { return m_Activities; }
            set
            {
                if (m_Activities != value)
                {
                    m_Activities = value;
                    OnPropertyChanged("Activities");
                }
            }
        }

        public virtual ObservableCollection<AbstractId> ActivityIds 
        {
            get { return m_ActivityIds; }
            set
            {
                if (m_ActivityIds != value)
                {
                    m_ActivityIds = value;
                    OnPropertyChanged("ActivityIds");
                }
            }
        }

        /// <summary>
        /// Replacing Id changes what DeviceId returns, but only "Id" is announced, not "DeviceId".
        /// </summary>
        public virtual DeviceId Id
        {
            get { return m_Id; }
            set
            {
                if (m_Id != value)
                {
                    m_Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public virtual GlobalDeviceId ParentDevice 
        {
            get { return m_ParentDevice; }
            set
            {
                if (m_ParentDevice != value)
                {
                    m_ParentDevice = value;
                    OnPropertyChanged("ParentDevice");
                }
            }
        }

        /// <summary>
        /// Stored apart from ParentDevice; setting one never updates the other.
        /// </summary>
        public virtual long? ParentDeviceId
        {
            get { return m_ParentDeviceId; }
            set
            {
                if (m_ParentDeviceId != value)
                {
                    m_ParentDeviceId = value;
                    OnPropertyChanged("ParentDeviceId");
                }
            }
        }

        public virtual GlobalDeviceVersionId GlobalDeviceVersionId 
        {
            get { return m_GlobalDeviceVersionId; }
            set
            {
                if (m_GlobalDeviceVersionId != value)
                {
                    m_GlobalDeviceVersionId = value;
                    OnPropertyChanged("GlobalDeviceVersionId");
                }
            }
        }

        /// <summary>
        /// Nullable != treats two nulls as equal and null as different from any number, so going
        /// from null to 0 notifies.
        /// </summary>
        public int? State
        {
            get { return m_State; }
            set
            {
                if (m_State != value)
                {
                    m_State = value;
                    OnPropertyChanged("State");
                }
            }
        }

        public int? SetupState
        {
            get { return m_SetupState; }
            set
            {
                if (m_SetupState != value)
                {
                    m_SetupState = value;
                    OnPropertyChanged("SetupState");
                }
            }
        }

        private int m_HealedSetupState;

        /// <summary>
        /// Unlike SetupState this is a plain int, so it starts at 0 rather than null.
        /// </summary>
        [NonWebConvertable]
        public int HealedSetupState
        {
            get { return m_HealedSetupState; }
            set
            {
                if (m_HealedSetupState != value)
                {
                    m_HealedSetupState = value;
                    OnPropertyChanged("HealedSetupState");
                }
            }
        }


        /// <summary>
        /// The getter and setter come before the backing field declared after them, which C#
        /// allows.
        /// </summary>
        public long ContentProfileKey
        {
            get { return m_ContentProfileKey; }
            set
            {
                if (m_ContentProfileKey != value)
                {
                    m_ContentProfileKey = value;
                    OnPropertyChanged("ContentProfileKey");
                }
            }
        }

        private long m_ContentProfileKey;
        /// <summary>
        /// The field named controlType backs this property, and the event is raised under the
        /// property name "AdditionalControlType".
        /// </summary>
        [NonWebConvertable]
        public ControlType AdditionalControlType
        {
            get { return controlType; }
            set
            {
                if (controlType!=value)
                {
                    controlType = value;
                    OnPropertyChanged("AdditionalControlType");
                }
            }
        }

        public string RegionalCharset 
        {
            get { return m_RegionalCharset; }
            set
            {
                if (value != m_RegionalCharset)
                {
                    m_RegionalCharset = value;
                    OnPropertyChanged("RegionalCharset");
                }
            }
        }

        /// <summary>
        /// Gives -1 when Id is null or Id.Value is null; otherwise Id.Value goes through
        /// Convert.ToInt64, so any value that method accepts is turned into a long.
        /// </summary>
        [NonWebConvertable]
        public virtual long DeviceId
        {
            get
            {
                return Id != null && Id.Value != null ? Convert.ToInt64(Id.Value) : -1;
            }
        }

        /// <summary>
        /// Starts at -1 from the field initializer and the constructor until a caller assigns
        /// another value.
        /// </summary>
        [NonWebConvertable]
        public virtual long DefaultPublicId 
        {
            get { return m_DefaultPublicId; }
            set
            {
                if (m_DefaultPublicId!=value)
                {
                    m_DefaultPublicId = value;
                    OnPropertyChanged("DefaultPublicId");
                }
            }
        }

        /// <summary>
        /// Distinct from InterDeviceDelay1 and from DefaultInterDeviceDelay; each has its own field
        /// and event name.
        /// </summary>
        public virtual int InterDeviceDelay
        {
            get { return m_InterDeviceDelay; }
            set
            {
                if (!m_InterDeviceDelay.Equals(value))
                {
                    m_InterDeviceDelay = value;
                    OnPropertyChanged("InterDeviceDelay");
                }
            }
        }

        public virtual int InterKeyDelay 
        {
            get { return m_InterKeyDelay; }
            set
            {
                if(!m_InterKeyDelay.Equals(value))
                {
                    m_InterKeyDelay = value;
                    OnPropertyChanged("InterKeyDelay");
                }
            }
        }

        public virtual bool IsMultiCode 
        {
            get { return m_IsMultiCode; }
            set
            {
                if (value != m_IsMultiCode)
                {
                    m_IsMultiCode = value;
                    OnPropertyChanged("IsMultiCode");
                }
            }
        }

        public virtual bool IsScartCableSupported 
        {
            get{ return m_IsScartCableSupported; }
            set
            {
                if (m_IsScartCableSupported != value)
                {
                    m_IsScartCableSupported = value;
                    OnPropertyChanged("IsScartCableSupported");
                }
            }
        }

        
        /// <summary>
        /// ButtonMapType values are compared with !=, so only a change in value raises "ModeName".
        /// </summary>
        [NonWebConvertable]
        public virtual ButtonMapType ModeName 
        {
            get { return m_ModeName; }
            set
            {
                if(m_ModeName!=value)
                {
                    m_ModeName = value;
                    OnPropertyChanged("ModeName");
                }
            }
        }
        /// <summary>
        /// Unguarded, so selecting an already selected device still raises PropertyChanged.
        /// </summary>
        [NonWebConvertable]
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }


        /// <summary>
        /// Comparison is by reference, as for the other collection properties; edits inside the
        /// collection do not raise this event.
        /// </summary>
        [NonWebConvertable]
        public ObservableCollection<LanguageCommand> LanguageCommands 
        {
            get { return m_LanguageCommands; }
            set
            {
                if (value != m_LanguageCommands)
                {
                    m_LanguageCommands = value;
                    OnPropertyChanged("LanguageCommands");
                }
            }
        }

        public string SuggestedDisplay 
        {
            get { return m_SuggestedDisplay; }
            set
            {
                if (value != m_SuggestedDisplay)
                {
                    m_SuggestedDisplay = value;
                    OnPropertyChanged("SuggestedDisplay");
                }
            }
        }

        [NonWebConvertable]
        public virtual int? FaqId 
        {
            get { return m_FaqId; }
            set
            {
                if (value != m_FaqId)
                {
                    m_FaqId = value;
                    OnPropertyChanged("FaqId");
                }
            }
        }

        [NonWebConvertable]
        public virtual string FaqContent 
        {
            get { return m_FaqContent; }
            set
            {
                if (value != m_FaqContent)
                {
                    m_FaqContent = value;
                    OnPropertyChanged("FaqContent");
                }
            }
        }

        /// <summary>
        /// Nullable&lt;int&gt;.Equals counts null and null as equal, so assigning null over null
        /// raises nothing.
        /// </summary>
        public int? Characterization
        {
            get { return m_CharacterizationField; }
            set
            {
                if (!m_CharacterizationField.Equals(value))
                {
                    m_CharacterizationField = value;
                    OnPropertyChanged("Characterization");
                }
            }
        }

        /// <summary>
        /// Uses the same Nullable.Equals guard: the event fires only when the date or its null
        /// state changes.
        /// </summary>
        public DateTime? DeviceAddedDate
        {
            get { return m_DeviceAddedDateField; }
            set
            {
                if (!m_DeviceAddedDateField.Equals(value))
                {
                    m_DeviceAddedDateField = value;
                    OnPropertyChanged("DeviceAddedDate");
                }
            }
        }

        /// <summary>
        /// ProductName reads this value only when its cache is empty. Changing it afterwards does
        /// not alter an already cached product name until resetProductName is called.
        /// </summary>
        public int? DeviceSearchType
        {
            get { return m_DeviceSearchTypeField; }
            set
            {
                if (!m_DeviceSearchTypeField.Equals(value))
                {
                    m_DeviceSearchTypeField = value;
                    OnPropertyChanged("DeviceSearchType");
                }
            }
        }

        public int? PrivateAddType
        {
            get { return m_PrivateAddType; }
            set
            {
                if (!m_PrivateAddType.Equals(value))
                {
                    m_PrivateAddType = value;
                    OnPropertyChanged("PrivateAddType");
                }
            }
        }

        /// <summary>
        /// Kept separately from InterDeviceDelay; nothing here copies the default into the live
        /// value.
        /// </summary>
        public int DefaultInterDeviceDelay
        {
            get { return m_DefaultInterDeviceDelay; }
            set
            {
                if (!m_DefaultInterDeviceDelay.Equals(value))
                {
                    m_DefaultInterDeviceDelay = value;
                    OnPropertyChanged("DefaultInterDeviceDelay");
                }
            }
        }

        public int DefaultInterKeyDelay
        {
            get { return m_DefaultInterKeyDelay; }
            set
            {
                if (!m_DefaultInterKeyDelay.Equals(value))
                {
                    m_DefaultInterKeyDelay = value;
                    OnPropertyChanged("DefaultInterKeyDelay");
                }
            }
        }

        public int DeviceOrder
        {
            get { return m_DeviceOrder; }
            set
            {
                if (!m_DeviceOrder.Equals(value))
                {
                    m_DeviceOrder = value;
                    OnPropertyChanged("DeviceOrder");
                }
            }
        }

        /// <summary>
        /// Backed by the lower-case controlPort field declared at the top.
        /// </summary>
        public int ControlPort
        {
            get { return controlPort; }
            set
            {
                if (controlPort != value)
                {
                    controlPort = value;
                    OnPropertyChanged("ControlPort");
                }
            }
        }

        public int Transport
        {
            get { return transport; }
            set
            {
                if (transport != value)
                {
                    transport = value;
                    OnPropertyChanged("Transport");
                }
            }
        }

        /// <summary>
        /// Reads never return null: a null field comes back as string.Empty, while the setter
        /// stores null as given and always notifies.
        /// </summary>
        [NonWebConvertable]
        public virtual string Udn
        {
            get { return m_Udn == null ? string.Empty : m_Udn; }
            set
            {
                m_Udn = value;
                OnPropertyChanged("Udn");
            }
        }
        /// <summary>
        /// Unguarded, so every assignment raises "Status".
        /// </summary>
        [NonWebConvertable]
        public virtual string Status
        {
            get { return m_Status; }
            set
            {
                m_Status = value;
                OnPropertyChanged("Status");
            }
        }

        #region "INotifyPropertyChanged implementation"

        /// <summary>
        /// Every notifying setter in this class raises this event through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can intercept each change notification; the argument carries the
        /// property's name exactly as each setter spells it.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// System.Uri overloads !=, so assigning an equal address held in a different Uri instance
        /// raises no event.
        /// </summary>
        public Uri DeviceProfileUri
        {
            get
            {
                return m_DeviceProfileUriField;
            }
            set
            {
                if (m_DeviceProfileUriField != value)
                {
                    m_DeviceProfileUriField = value;
                    OnPropertyChanged("DeviceProfileUri");
                }
            }
        }

        #endregion

        /// <summary>
        /// Backs InputFeature; it has no access modifier, so it defaults to private.
        /// </summary>
        InputFeature m_InputFeature;

        [NonWebConvertable]
        public virtual InputFeature InputFeature 
        {
            get{ return m_InputFeature; }
            set
            {
                if(m_InputFeature != value)
                {
                    m_InputFeature = value;
                    OnPropertyChanged("InputFeature");
                }
            }
        }

        /// <summary>
        /// Backs PowerFeature; it is private by default, like m_InputFeature.
        /// </summary>
        PowerFeature m_PowerFeature;

        [NonWebConvertable]
        public virtual PowerFeature PowerFeature
        {
            get { return m_PowerFeature; }
            set
            {
                if (m_PowerFeature != value)
                {
                    m_PowerFeature = value;
                    OnPropertyChanged("PowerFeature");
                }
            }
        }

        /// <summary>
        /// Backs DeviceIconUri, whose setter raises PropertyChanged on every assignment.
        /// </summary>
        private BitmapImage m_DeviceIconUri;

        private bool m_IsAutomationGroup;

        private bool m_IsAuto;

        /// <summary>
        /// Backs DeviceSearchType, which the ProductName getter reads to choose between own and
        /// parent name parts.
        /// </summary>
        private int? m_DeviceSearchTypeField;

        private int? m_PrivateAddType;

        private int m_DefaultInterDeviceDelay;

        private int m_DefaultInterKeyDelay;
        
        private int m_DeviceOrder;

        /// <summary>
        /// Backs CopiedDeviceSource; as a nullable short it starts as null.
        /// </summary>
        private short? m_CopiedDeviceSource;

        /// <summary>
        /// Read from the account manager's device; the device manager's device has no such field,
        /// so it is not written back when a device is saved.
        /// </summary>
        [NonWebConvertable]
        public short? CopiedDeviceSource
        {
            get { return m_CopiedDeviceSource; }
            set
            {
                // Nullable.Equals treats null and null as equal, so only a real change raises
                // "CopiedDeviceSource".
                if (!m_CopiedDeviceSource.Equals(value))
                {
                    m_CopiedDeviceSource = value;
                    OnPropertyChanged("CopiedDeviceSource");
                }
            }
        }
    }

}
