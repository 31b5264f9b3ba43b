namespace Calbelia.Harmony.Web.Data.Web
{
    using System;
    using System.Linq;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    using Calbelia.Harmony.Web.Data.Web.Attributes;

    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
    using Calbelia.Harmony.Web.Library.WFM.Core.Tasks;

    /// <summary>
    /// Account class contains account-specific information.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Account : INotifyPropertyChanged
    {
        /// <summary>
        /// Account model bound to views. Only the Activities and Devices setters hook
        /// CollectionChanged, so edits inside Remotes or Surfaces publish no message.
        /// </summary>
        private ObservableCollection<Activity> m_Activities;

        private DateTime m_CreateDate;

        private ObservableCollection<Device> m_Devices;

        private AccountId m_Id;

        private AccountProperties m_Properties;

        private Uri m_DefaultUserProfileUri;

        private ObservableCollection<Remote> m_Remotes;

        private long m_AccountId;

        private bool m_SyncRequired;

        private byte m_LastSetupRating;

        private int m_AccountTypeId;

        private Uri m_AccountUriField;

        private ObservableCollection<Surface> m_Surfaces;

        private HouseholdId m_HouseholdId;

        private bool m_IsRemoved;

        private SetupSession m_setupSession;

        private string m_productIdentifier;

        private string m_OriginalProductIdentifier;

        /// <summary>
        /// ConfigVersion, TimeZone, UserTimeZone, Latitude and Longitude here are fields separate
        /// from the same-named values in AccountProperties. Setting one never updates the other,
        /// unlike Email, which forwards to Properties.
        /// </summary>
        private string m_ConfigVersion;

        private string m_TimeZone;

        private string m_UserTimeZone;

        private double? m_Latitude;

        private double? m_Longitude;

        private string m_EmailToken;

        /// <summary>
        /// Gets or sets a value indicating whether this remote requires a sync.
        /// </summary>
        /// <value><c>true</c> if [sync required]; otherwise, <c>false</c>.</value>
        [DataMember]
        [NonWebConvertable]
        public bool SyncRequired
        {
            get
            {
                return this.m_SyncRequired;
            }

            set
            {
                if (this.m_SyncRequired != value)
                {
                    this.m_SyncRequired = value;
                    this.OnPropertyChanged("SyncRequired");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether an account is removed.
        /// </summary>
        /// <value><c>true</c> if [is removed]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IsRemoved
        {
            get
            {
                return this.m_IsRemoved;
            }

            set
            {
                if (this.m_IsRemoved != value)
                {
                    this.m_IsRemoved = value;
                    this.OnPropertyChanged("IsRemoved");
                }
            }
        }

        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        [DataMember]
        public string ProductIdentifier
        {
            get
            {
                return this.m_productIdentifier;
            }

            set
            {
                if (this.m_productIdentifier != value)
                {
                    this.m_productIdentifier = value;
                    this.OnPropertyChanged("ProductIdentifier");
                }
            }
        }

        /// <summary>
        /// Gets or sets the original product identifier.
        /// </summary>
        /// <value>The original product identifier.</value>
        [DataMember]
        public string OriginalProductIdentifier
        {
            get
            {
                return this.m_OriginalProductIdentifier;
            }

            set
            {
                if (this.m_OriginalProductIdentifier != value)
                {
                    this.m_OriginalProductIdentifier = value;
                    this.OnPropertyChanged("OriginalProductIdentifier");
                }
            }
        }

        /// <summary>
        /// Gets or sets the config version.
        /// </summary>
        /// <value>The config version.</value>
        [DataMember]
        public string ConfigVersion
        {
            get
            {
                return this.m_ConfigVersion;
            }

            set
            {
                if (this.m_ConfigVersion != value)
                {
                    this.m_ConfigVersion = value;
                    this.OnPropertyChanged("ConfigVersion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Surfaces.
        /// </summary>
        /// <value>The Surfaces.</value>
        [DataMember]
        public ObservableCollection<Surface> Surfaces
        {
            get
            {
                return this.m_Surfaces;
            }

            set
            {
                if (this.m_Surfaces != value)
                {
                    if (this.m_Surfaces != value)
                    {
                        this.m_Surfaces = value;
                    }

                    this.OnPropertyChanged("Surfaces");
                }
            }
        }

        /// <summary>
        /// Gets or sets the activities.
        /// </summary>
        /// <value>
        /// The activities.
        /// </value>
        [DataMember]
        public ObservableCollection<Activity> Activities
        {
            get
            {
                return this.m_Activities;
            }

            set
            {
                if (this.m_Activities != value)
                {
                    // The old collection is detached first, so its later edits stop publishing
                    // ActivityCollectionChangedMessage.
                    if (this.m_Activities != null)
                    {
                        this.m_Activities.CollectionChanged -= this.Activities_CollectionChanged;
                    }

                    this.m_Activities = value;
                    this.OnPropertyChanged("Activities");

                    // The new value is subscribed to directly, so it must not be null.
                    this.m_Activities.CollectionChanged += this.Activities_CollectionChanged;                    
                }
            }
        }

        /// <summary>
        /// Activities the collection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        protected void Activities_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every add, remove, replace or reset publishes one message that carries no details,
            // so subscribers must read Activities again.
            Messenger.Publish(new ActivityCollectionChangedMessage());
        }

        /// <summary>
        /// Gets the date that this account was created.
        /// </summary>
        /// <value>
        /// The create date of this account.
        /// </value>
        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                return this.m_CreateDate;
            }

            set
            {
                if (this.m_CreateDate.Equals(value) != true)
                {
                    this.m_CreateDate = value;
                    this.OnPropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the devices.
        /// </summary>
        /// <value>The devices.</value>
        [DataMember]
        public ObservableCollection<Device> Devices
        {
            get
            {
                return this.m_Devices;
            }

            set
            {
                if (this.m_Devices != value)
                {
                    if (this.m_Devices != null)
                    {
                        // The old collection is detached first, so its later edits stop publishing
                        // DeviceCollectionChangedMessage.
                        this.m_Devices.CollectionChanged -= this.Devices_CollectionChanged;
                    }

                    this.m_Devices = value;
                    this.OnPropertyChanged("Devices");

                    // The new value is subscribed to directly, so it must not be null.
                    this.m_Devices.CollectionChanged += this.Devices_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Devices the collection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        protected void Devices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change publishes the same message without details, so subscribers must
            // read Devices again.
            Messenger.Publish(new DeviceCollectionChangedMessage());
        }

        /// <summary>
        /// Gets the entertainment devices.
        /// </summary>
        /// <value>
        /// The entertainment devices.
        /// </value>
        [NonWebConvertable]
        public ObservableCollection<Device> EntertainmentDevices
        {
            get
            {
                // A null Devices gives a new empty collection instead of null, so bindings always
                // receive a list.
                if (Devices == null)
                {
                    return (new ObservableCollection<Device>());
                }

                // Keeps every device except AutomationGateway devices and Nest thermostats. For
                // example, an Ecobee thermostat stays here and an Ecobee gateway does not. Each
                // read builds a new snapshot, edits to it never reach Devices, and no
                // "EntertainmentDevices" change is raised here.
                return (from d
                    in Devices
                        where ((HomeAutomationDeviceTypes.Contains(d.DeviceType) == false) && (IsHCOpenAuthDevice(d) == false))
                        select d).ToList().ToObservableCollection();
            }           
        }

        //Function to know whether device is a third party HC openAuth device
        public bool IsHCOpenAuthDevice(Device device)
        {
            // A null device, manufacturer or model number always gives false, even though the
            // model number is not otherwise compared.
            bool isHomeAutomationDevice = false;

            if(device != null && device.Manufacturer != null && device.ModelNumber != null) 
            {
                // The manufacturer match ignores case. && binds tighter than ||, so the result is
                // true for a Nest thermostat, or for one of the other listed makers only when the
                // type is a home-automation type. For example, "Nest" with Thermostat is true,
                // "Insteon" with AutomationGateway is true, and "Insteon" with Thermostat is
                // false.
                isHomeAutomationDevice = device.Manufacturer.ToLower().Equals("nest") && device.DeviceType == DeviceType.Thermostat ||
                                        (device.Manufacturer.ToLower().Equals("honeywell") ||
                                        device.Manufacturer.ToLower().Equals("smartthings") ||
                                        device.Manufacturer.ToLower().Equals("august") ||
                                        device.Manufacturer.ToLower().Equals("insteon") ||
                                        device.Manufacturer.ToLower().Equals("qivicon") ||
                                        device.Manufacturer.ToLower().Equals("ecobee")) && HomeAutomationDeviceTypes.Contains(device.DeviceType);
            }
            
            return isHomeAutomationDevice;
        } 
        
        public ObservableCollection<DeviceType> HomeAutomationDeviceTypes
        {
            get
            {
                // A new collection is built on every read and holds only AutomationGateway, so
                // adding to the returned list changes nothing.
                ObservableCollection<DeviceType> homeAutomationDeviceTypes = new ObservableCollection<DeviceType>();
                homeAutomationDeviceTypes.Add(DeviceType.AutomationGateway);
                return homeAutomationDeviceTypes;
            }
        }

        /// <summary>
        /// Gets the home automation devices.
        /// </summary>
        /// <value>
        /// The home automation devices.
        /// </value>
        [NonWebConvertable]
        public ObservableCollection<Device> HomeAutomationDevices
        {
            get
            {
                if (Devices == null)
                {
                    return (new ObservableCollection<Device>());
                }

                // Only AutomationGateway devices land here, so a Nest thermostat left out of
                // EntertainmentDevices appears in neither list. Each read returns a new snapshot.
                return (from d
                    in Devices
                        where (HomeAutomationDeviceTypes.Contains(d.DeviceType) == true)
                        select d).ToList().ToObservableCollection();
            }           
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [DataMember]
        public AccountId Id
        {
            get
            {
                return this.m_Id;
            }

            set
            {
                // AccountId has no == overload, so this compares references, and a new AccountId
                // with an equal Value still raises "Id".
                if (this.m_Id != value)
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [DataMember]
        public HouseholdId HouseholdId
        {
            get
            {
                return this.m_HouseholdId;
            }

            set
            {
                // This compares references, so a new HouseholdId object always counts as a change.
                if (this.m_HouseholdId != value)
                {
                    this.m_HouseholdId = value;
                    this.OnPropertyChanged("HouseholdId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account type id.
        /// </summary>
        /// <value>
        /// The account type id.
        /// </value>
        [DataMember]
        public int AccountTypeId
        {
            get
            {
                return this.m_AccountTypeId;
            }

            set
            {
                if (this.m_AccountTypeId != value)
                {
                    this.m_AccountTypeId = value;
                    this.OnPropertyChanged("AccountTypeId");
                }
            }
        }

        /// <summary>
        /// URI that represents the current account.
        /// </summary>
        [DataMember]
        public System.Uri AccountUri
        {
            get
            {
                return this.m_AccountUriField;
            }

            set
            {
                if (this.m_AccountUriField != value)
                {
                    this.m_AccountUriField = value;
                    this.OnPropertyChanged("AccountUri");
                }
            }
        }

        /// <summary>
        /// Gets or sets the last setup rating.
        /// </summary>
        /// <value>
        /// The last setup rating.
        /// </value>
        [DataMember]
        public byte LastSetupRating
        {
            get
            {
                return this.m_LastSetupRating;
            }

            set
            {
                // The rating is a byte, so only 0 to 255 can be stored.
                if (this.m_LastSetupRating != value)
                {
                    this.m_LastSetupRating = value;
                    this.OnPropertyChanged("LastSetupRating");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account properties.
        /// </summary>
        /// <value>
        /// The account personal information.
        /// </value>
        [DataMember]
        public AccountProperties Properties
        {
            get
            {
                // Created on first read without raising "Properties", so this getter never returns
                // null. Email relies on that.
                if (this.m_Properties == null)
                {
                    this.m_Properties = new AccountProperties();
                }

                return this.m_Properties;
            }

            set
            {
                if (this.m_Properties != value)
                {
                    this.m_Properties = value;
                    this.OnPropertyChanged("Properties");
                }
            }
        }

        /// <summary>
        /// Gets or sets the URI for a default user Profile.
        /// </summary>
        /// <value>
        /// The URI for a default user Profile.
        /// </value>
        [DataMember]
        public Uri DefaultUserProfileUri
        {
            get
            {
                return this.m_DefaultUserProfileUri;
            }

            set
            {
                if (this.m_DefaultUserProfileUri != value)
                {
                    this.m_DefaultUserProfileUri = value;
                    this.OnPropertyChanged("DefaultUserProfileUri");
                }
            }
        }

        /// <summary>
        /// Gets or sets the remotes.
        /// </summary>
        /// <value>The remotes.</value>
        [DataMember]
        public ObservableCollection<Remote> Remotes
        {
            get
            {
                return this.m_Remotes;
            }

            set
            {
                if (this.m_Remotes != value)
                {
                    this.m_Remotes = value;
                    this.OnPropertyChanged("Remotes");
                }
            }
        }

        /// <summary>
        /// Gets or sets the setup session.
        /// </summary>
        /// <value>
        /// The setup session.
        /// </value>
        [DataMember]
        public SetupSession SetupSession
        {
            get
            {
                return this.m_setupSession;
            }

            set
            {
                if (this.m_setupSession != value)
                {
                    this.m_setupSession = value;
                    this.OnPropertyChanged("SetupSession");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account id.
        /// </summary>
        /// <value>The account id.</value>
        [DataMember]
        [NonWebConvertable]
        public long AccountId
        {
            get
            {
                return this.m_AccountId;
            }

            set
            {
                if (this.m_AccountId != value)
                {
                    this.m_AccountId = value;
                    this.OnPropertyChanged("AccountId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        [DataMember]
        [NonWebConvertable]
        public string Email
        {
            get
            {
                return this.Properties.Email;
            }

            set
            {
                // Writes through to Properties, which raises its own "Email" on that object as
                // well as this one.
                if (this.Properties.Email != value)
                {
                    this.Properties.Email = value;
                    this.OnPropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// Gets or sets the password. This is not serialized.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [NonWebConvertable]
        public string Password
        {
            // An auto-property without DataMember, so the data contract serializer leaves it out.
            // It is a value separate from AccountProperties.Password.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        /// <value>
        /// The time zone.
        /// </value>
        [DataMember]
        public string TimeZone
        {
            get
            {
                return this.m_TimeZone;
            }

            set
            {
                if (this.m_TimeZone != value)
                {
                    this.m_TimeZone = value;
                    this.OnPropertyChanged("TimeZone");
                }
            }
        }

        [DataMember]
        public string EmailToken
        {
            get
            {
                return this.m_EmailToken;
            }

            set
            {
                if (this.m_EmailToken != value)
                {
                    this.m_EmailToken = value;
                    this.OnPropertyChanged("EmailToken");
                }
            }
        }


        /// <summary>
        /// Gets or sets the account property UserTimeZone.
        /// </summary>
        /// <value>
        /// The user time zone.
        /// </value>
        [DataMember]
        public string UserTimeZone
        {
            get
            {
                return this.m_UserTimeZone;
            }

            set
            {
                if (this.m_UserTimeZone != value)
                {
                    this.m_UserTimeZone = value;
                    this.OnPropertyChanged("UserTimeZone");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property Latitude.
        /// </summary>
        /// <value>
        /// The Latitude of account.
        /// </value>
        [DataMember]
        public double? Latitude
        {
            get
            {
                return this.m_Latitude;
            }

            set
            {
                if (this.m_Latitude != value)
                {
                    this.m_Latitude = value;
                    this.OnPropertyChanged("Latitude");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property Longitude.
        /// </summary>
        /// <value>
        /// The Longitude of account.
        /// </value>
        [DataMember]
        public double? Longitude
        {
            get
            {
                return this.m_Longitude;
            }

            set
            {
                if (this.m_Longitude != value)
                {
                    this.m_Longitude = value;
                    this.OnPropertyChanged("Longitude");
                }
            }
        }

        /// <summary>
        /// Has synced remote or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the active remote has been synced; otherwise, <c>false</c>.
        /// </value>
        [NonWebConvertable]
        public bool HasSyncedRemote
        {
            get
            {
                // A null or empty Remotes gives false.
                if ((this.Remotes != null) && (this.Remotes.Count > 0))
                {
                    // Only the first remote flagged active is checked, and any others are ignored.
                    Remote remote = (from r in this.Remotes
                                     where r.IsActiveRemote == true
                                     select r).FirstOrDefault();
                    if (remote != null)
                    {
                        // A null or empty LastSyncDate counts as never synced.
                        return !String.IsNullOrEmpty(remote.LastSyncDate);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets whether the account requires a sync.
        /// </summary>
        /// <param name="syncRequired">if set to <c>true</c> [sync required].</param>
        public static void SetAccountSyncRequired(bool syncRequired, bool isSyncOverlayRequired = false)
        {
            // Without global state or a stored account, nothing changes and no message is sent.
            if (TaskManager.GlobalState != null)
            {
                Account account = TaskManager.GlobalState.GetState<Account>("/martiniWeb/account");
                if (account != null)
                {
                    account.SyncRequired = syncRequired;
                    // The updated account is stored under the same key before the message is
                    // published, so a handler that reads the state finds the new flag.
                    TaskManager.GlobalState.SetState("/martiniWeb/account", account);
                    Messenger.Publish(new AccountSyncRequiredMessage() { IsSyncOverlayRequired = isSyncOverlayRequired });
                }
            }
        }

        /// <summary>
        /// Gets the account id.
        /// </summary>
        /// <returns>AccountId</returns>
        public static AccountId GetAccountId()
        {
            if (TaskManager.GlobalState != null)
            {
                var account = TaskManager.GlobalState.GetState<Account>("/martiniWeb/account");
                if (account != null)
                {
                    return account.Id;
                }
            }

            // Null when there is no global state or no account is stored.
            return null;
        }

        /// <summary>
        /// Gets the device by identifier.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The Device</returns>
        public Device GetDeviceById(long id)
        {
            // Devices must not be null here. An empty list gives null, and otherwise the first
            // device with a matching DeviceId is returned, or null if none matches.
            if (this.Devices.Count > 0)
            {
                return (from d
                    in this.Devices
                        where d.DeviceId == id
                        select d).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Gets the active remote.
        /// </summary>
        /// <value>The active remote.</value>
        public Remote ActiveRemote
        {
            get
            {
                if ((this.Remotes != null) && (this.Remotes.Count > 0))
                {
                    // The first remote flagged active wins. The result is null when none is
                    // flagged.
                    Remote activeRemote = (from r in this.Remotes
                                     where r.IsActiveRemote == true
                                     select r).FirstOrDefault();                   
                     return activeRemote;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
