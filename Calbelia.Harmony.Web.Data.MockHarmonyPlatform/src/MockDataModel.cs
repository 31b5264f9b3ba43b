using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using DeviceType = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType;
using Web = Calbelia.Harmony.Web.Data.Web;
using AccountId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId;
using RemoteId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteId;
using DeviceId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.DeviceId;
using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;
using PublicGlobalDeviceId = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId;
using CountryType = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.CountryType;
using System;
using System.Linq;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Marked as a Ninject singleton so every consumer shares one instance and sees the same
    /// mutable accounts and devices.
    /// </summary>
    [Singleton]
    public partial class MockDataModel
    {


        // hard coded IDs
        public const long CDCHANGER_USERDEVICE_ID = 110;
        /// <summary>
        /// These IDs are keys into UserDevices and Device.Id values; they are separate from the
        /// public device IDs 1 to 16.
        /// </summary>
        public const long TAPEDECK_USERDEVICE_ID = 111;
        public const long LAPTOP_USERDEVICE_ID = 112;
        public const long SATELLITE_USERDEVICE_ID = 113;
        public const long CABLE_USERDEVICE_ID = 114;
        public const long PVR_USERDEVICE_ID = 115;
        public const long TV_USERDEVICE_ID = 120;


        // Fields
        [SuppressMessage("Gendarme.Rules.Portability", "UseCorrectSuppressionScopeRule")]
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", MessageId = "Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service.MockDataModel.Accounts",
            Justification = "this needs to be addressable")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification = "We want to access items in a mutable list")]
        private List<Account> m_Accounts;

        [SuppressMessage("Gendarme.Rules.Portability", "UseCorrectSuppressionScopeRule")]
        [SuppressMessage("Design", "CA1002:DoNotExposeGenericLists",
            Justification = "Our design")]
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", MessageId = "Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service.MockDataModel.PublicDevices",
            Justification = "this needs to be addressable")]
        private List<PublicDeviceSearchMatch> m_PublicDevices;

        // Constructor
        public MockDataModel()
        {
            // Initialize Data
            InitializeData();
        }

        [SuppressMessage("Gendarme.Rules.Naming", "UsePluralNameInPropertyRule",
            Justification = "This is a collection of UserDevices - not a nice name")]
        public Dictionary<long, Device> UserDevices { get; set; }

        public String LoggedInUserName { get; set; }

        // Initialize Members
        private void InitializeData()
        {
            // Create a list of user devices
            CreateUserDevices();
            
            // Initialize the account data
            AddAccountData();

            // Initialize devices
            AddDeviceData();

            AddDeviceInputs();

            AddDeviceSettingsAccounts();

            AddCustomerSupportAccounts();
        }

        [SuppressMessage("Gendarme.Rules.BadPractice", "AvoidCallingProblematicMethodsRule",
            MessageId="System.Int64.Parse",
            Justification = "We are parsing a hard coded value")]
        public void CreateUserDevices()
        {
            // This replaces the whole dictionary, so calling this method again discards any
            // devices added since and leaves existing accounts holding the old Device objects.
            UserDevices = new Dictionary<long, Device>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so each USERDEVICE_ID
            // constant must stay unique.
            UserDevices.Add(TV_USERDEVICE_ID, 
                CreateDevice(TV_USERDEVICE_ID, "Sony", "KdL-45DC23", "Sony KdL-45DC23", 
                            DeviceType.Television.ToString()));
            UserDevices.Add(CDCHANGER_USERDEVICE_ID, 
                CreateDevice(CDCHANGER_USERDEVICE_ID, "Sharp", "LCD46D64P5", "Sharp LCD46D64P5", 
                            DeviceType.StereoReceiver.ToString()));
            UserDevices.Add(TAPEDECK_USERDEVICE_ID, 
                CreateDevice(TAPEDECK_USERDEVICE_ID, "Sony", "TapeDeck-123", "Sony TapeDeck-123", 
                            DeviceType.VCR.ToString()));
            UserDevices.Add(LAPTOP_USERDEVICE_ID, 
                CreateDevice(LAPTOP_USERDEVICE_ID, "Panasonic", "Laptop-123", "Panasonic Laptop-123", 
                            DeviceType.Laptop.ToString()));
            UserDevices.Add(SATELLITE_USERDEVICE_ID, 
                CreateDevice(SATELLITE_USERDEVICE_ID, "Panasonic", "Satellite-123", "Panasonic Satellite-123", 
                            DeviceType.Satellite.ToString()));
            UserDevices.Add(CABLE_USERDEVICE_ID, 
                CreateDevice(CABLE_USERDEVICE_ID, "Sony", "CableBox-123", "Sony CableBox-123", 
                            DeviceType.CableBox.ToString()));
            UserDevices.Add(PVR_USERDEVICE_ID, 
                CreateDevice(PVR_USERDEVICE_ID, "Rogers", "8300HD", "Rogers 8300HD", 
                            DeviceType.PVR.ToString()));
        }

        private void AddDevice(long deviceId, string manufacturer, string deviceModel, 
            DeviceType deviceType, string description, string displayText)
        {
            // Public device IDs are built with IsPersisted false, since these entries exist only
            // in memory.
            PublicDeviceSearchMatch device = new PublicDeviceSearchMatch
            {
                Id = new PublicGlobalDeviceId { Value = deviceId, IsPersisted = false },
                Manufacturer = manufacturer,
                DeviceModel = deviceModel,
                DeviceType = deviceType,
                Description = description,
                DisplayText = displayText
            };
            m_PublicDevices.Add(device);
        }


        private void AddDeviceData()
        {
            // This sets the backing list directly; AddDevice appends to m_PublicDevices, so it
            // must be assigned before the first AddDevice call.
            PublicDevices = new List<PublicDeviceSearchMatch>();
            // An empty DisplayText is passed when none is wanted; only entry 16 sets one.
            AddDevice(1, "Sony", "KLV542SG2", DeviceType.Television, "42 LCD TV, HD 1080p", "");
            AddDevice(2, "Sony", "KLV542SG3", DeviceType.DVD, "Awesome DVD player", "");
            AddDevice(3, "Sony", "KLV546SG4", DeviceType.Television, "42 LCD TV, HD 1080p", "");
            AddDevice(4, "Panasonic", "TX5555S46", DeviceType.Television, "52 LCD TV, HD 1080p", "");
            AddDevice(5, "Panasonic", "TX5777S4'2", DeviceType.Television, "52 LCD TV, HD 1080i", "");
            AddDevice(6, "Panasonic", "TX5666S52", DeviceType.StereoReceiver, "10 CD changer, Mp3 player", "");
            AddDevice(7, "LG", "MCB542", DeviceType.PVR, "Crappy PVR", "");
            AddDevice(8, "LG", "MCB546", DeviceType.PVR, "Good HD PVR with 100gb", "");
            AddDevice(9, "LG", "MCB52", DeviceType.PVR, "Good HD PVR with HDMI", "");
            AddDevice(10, "Sharp", "LCD52D64U", DeviceType.Television, "52 LCD TV, HD 1080p", "");
            AddDevice(11, "Sharp", "LCD46D64U5", DeviceType.StereoReceiver, "10 CD Changer", "");
            AddDevice(12, "Sharp", "LCD52D64P", DeviceType.Television, "52 LCD TV, HD 1080p", "");
            AddDevice(13, "Sharp", "LCD46D64P5", DeviceType.StereoReceiver, "10 CD Changer", "");
            AddDevice(14, "Sony4", "KLV542SG2", DeviceType.Television, "42 LCD TV, HD 1080p", "");
            AddDevice(15, "Sony", "KdL-45DC23", DeviceType.Television, "", "");
            AddDevice(16, "Apple", "Ipod 5G", DeviceType.DVD, "", "My Ipod");
            // A paired lighting bridge, a signed-in thermostat and a network speaker, as the
            // add device flows for home control and speakers look them up; the platform contract
            // here lacks those types, so they go by their number in the web's device types.
            AddDevice(17, "Philips", "Hue", (DeviceType)(int)Web.DeviceType.HC_Lighting, "Lighting bridge", "");
            AddDevice(18, "Nest", "Learning Thermostat", (DeviceType)(int)Web.DeviceType.HC_TemperatureSensor, "Thermostat", "");
            AddDevice(19, "Sonos", "PLAY:1", (DeviceType)(int)Web.DeviceType.Speaker, "Wireless speaker", "");
            // The computers that the add computer page searches for under the maker's name.
            AddDevice(20, "CalbeliaHarmony", "WindowsPC", DeviceType.Computer, "Windows computer", "");
            AddDevice(21, "CalbeliaHarmony", "MacPC", DeviceType.Computer, "Mac computer", "");
            AddDevice(22, "CalbeliaHarmony", "OtherPC", DeviceType.Computer, "Computer", "");
            // A streaming player controlled over the home network (its model number; on the network it is named Roku 3).
            AddDevice(23, "Roku", "4200X", DeviceType.DigitalSetTopBox, "Roku 3 streaming player", "");
            // The network devices: the platform adds them controlled over IP (the speaker through its own API).
            NetworkCapabilities[19] = new[] { "DCAP_IP_KEYPRESS", "ControlViaSonosHTTPAPI" };
            NetworkCapabilities[23] = new[] { "DCAP_IP_KEYPRESS" };

            AddHomeControlCatalogue();
            AddHomeControlMoreCatalogue();
            AddNetworkSpeakerCatalogue();
        }

        /// <summary>
        /// The catalogue's devices controlled over the home network, by public device id: the capabilities that
        /// the platform gives them (with the IP transport); the others are IR devices.
        /// </summary>
        public Dictionary<long, string[]> NetworkCapabilities { get; } = new Dictionary<long, string[]>();

        /// <summary>
        /// The global device that the device manager answers with a user device, by user device id: the CD changer
        /// was added from the catalogue's Sharp LCD46D64P5 (public device 13), whose command repeats its settings offer.
        /// </summary>
        public Dictionary<long, long> GlobalDevices { get; } = new Dictionary<long, long> { { CDCHANGER_USERDEVICE_ID, 13 } };

        /// <summary>The catalogue device's capabilities, as the platform's device of that kind lists them.</summary>
        public ObservableCollection<T> CatalogueCapabilities<T>(long publicDeviceId, Func<string, int, T> capability)
        {
            string[] names;
            return new ObservableCollection<T>((NetworkCapabilities.TryGetValue(publicDeviceId, out names) ? names : new string[0]).Select((name, i) => capability(name, i)));
        }


        private void AddAccount(long accountId, string firstName, string lastName, string email,
                                    long remoteId, int skinId, ObservableCollection<Device> devices)
        {
            m_Accounts.Add(new Account
                {
                    Id = new AccountId { Value = accountId },
                    // the account as the hub's home automation configuration names it
                    AccountUri = new System.Uri("harmony://account/" + accountId),
                    Devices = devices,
                    CreateDate = System.DateTime.Now,
                    Properties = new AccountProperties
                    {
                        FirstName = firstName,
                        LastName = lastName,
                        Email = email,
                        ContactMe = true,
                        CountryType = CountryType.Canada
                    },
                    Remotes = new ObservableCollection<Remote>
                    {
                        new Remote
                            {
                                // Every remote gets the same serial number, so tests cannot tell
                                // remotes apart by serial.
                                Id = new RemoteId {Value = remoteId},
                                SkinId = skinId,
                                SerialNumber = "1234",
                                // the account's one remote is its active remote, as the platform answers it
                                IsActiveRemote = true,
                                // the mock's remotes are stand-alone remotes (Harmony 300), synced over USB
                                Mode = Web.IRMode.StandAlone,
                                OriginalProductIdentifier = skinId.ToString(),
                                // the name its user gave the remote
                                RemoteProperties = new RemoteProperties { RemoteName = firstName + "'s remote" },
                                // the remote's one surface, whose buttons are mapped
                                Surfaces = new ObservableCollection<Surface> { new Surface { Id = new SurfaceId { Value = remoteId }, RemoteId = remoteId, SkinId = skinId } }
                            }
                    }
                });
            }

        
        private Device CreateDevice(long deviceId, string manufacturer, string model, string name, string deviceType)
        {
            return new Device
            {
                Id = new DeviceId {Value = deviceId},
                Manufacturer = manufacturer,
                Model = model,
                // the catalogue model the device was set up from, as the platform answers it
                ParentDeviceModel = model,
                Name = name,
                DeviceType = deviceType,
                // the mock account's devices are set up, as the platform answers a set-up device
                State = (int)HarmonyPlatform.DeviceManager.DeviceState.Setup,
                DeviceCapabilitiesWithPriority = CapabilitiesOf(deviceType)
            };
        }

        private void AddAccountData()
        {
            ObservableCollection<Device> devices = null;
            // This must come before the first AddAccount call, which appends to m_Accounts.
            Accounts = new List<Account>();

            // Create some devices
            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TV_USERDEVICE_ID],
                UserDevices[CDCHANGER_USERDEVICE_ID]
            };

            // Remote ID 2 with skin 78 goes with the AMR accounts and remote ID 1 with skin 79
            // goes with the EMEA accounts throughout this method.
            AddAccount(32, "Pat", "Rivers", "Pat.Rivers@mail.example", 2, 78, devices);

            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TV_USERDEVICE_ID],
                UserDevices[CDCHANGER_USERDEVICE_ID]
            };

            // Each account gets its own new collection, so adding or removing a device on account
            // 32 does not change the device list of account 33 or 34.
            AddAccount(33, "HomeAMR", "Rivers", "HomeAMR", 2, 78, devices);
            
            devices = new ObservableCollection<Device>  
            { 
                UserDevices[TV_USERDEVICE_ID],
                UserDevices[CDCHANGER_USERDEVICE_ID]
            };

            AddAccount(34, "HomeEMEA", "Rivers", "HomeEMEA", 1, 79, devices);

            // These accounts get a null Devices collection, not an empty one, so callers reading
            // Devices must handle null; account 606 covers the empty-collection case.
            AddAccount(500, "Zero", "Device", "amr0", 2, 78, null);
            AddAccount(550, "Zero", "Device", "emea0", 1, 79, null);

            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TAPEDECK_USERDEVICE_ID]
            };

            AddAccount(501, "One", "can not change channel", "amr1", 2, 78, devices);
            // The AMR and EMEA variants of each test case (5xx and 55x) share one collection
            // instance, so changing the device list through either account changes both.
            AddAccount(551, "One", "can not change channel", "emea1", 1, 79, devices);

            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TV_USERDEVICE_ID]
            };

            AddAccount(502, "One", "can change channel", "amr2", 2, 78, devices);
            AddAccount(552, "One", "can change channel", "emea2", 1, 79, devices);

            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TAPEDECK_USERDEVICE_ID],
                UserDevices[LAPTOP_USERDEVICE_ID]
            };

            AddAccount(503, "Two", "can not change channel", "amr3", 2, 78, devices);
            AddAccount(553, "Two", "can not change channel", "emea3", 1, 79, devices);
 
            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TV_USERDEVICE_ID],
                UserDevices[TAPEDECK_USERDEVICE_ID]
            };

            AddAccount(504, "Two", "Tv + TapeDeck", "amr4", 2, 78, devices);
            AddAccount(554, "Two", "Tv + TapeDeck", "emea4", 1, 79, devices);

            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TAPEDECK_USERDEVICE_ID],
                UserDevices[TV_USERDEVICE_ID],
                UserDevices[SATELLITE_USERDEVICE_ID]
            };
            
            AddAccount(505, "Three", "two can change channel", "amr5", 2, 78, devices);
            AddAccount(555, "Three", "two can change channel", "emea5", 1, 79, devices);

            devices = new ObservableCollection<Device> 
            { 
                UserDevices[TV_USERDEVICE_ID],
                UserDevices[SATELLITE_USERDEVICE_ID],
                UserDevices[CABLE_USERDEVICE_ID],
                UserDevices[PVR_USERDEVICE_ID]
            };
            
            AddAccount(506, "Four", "Four can change channel", "amr6", 2, 78, devices);
            AddAccount(556, "Four", "Four can change channel", "emea6", 1, 79, devices);

            devices = new ObservableCollection<Device>
            {
            };
            // An empty but non-null device collection, unlike accounts 500 and 550.
            AddAccount(606, "NewUser", "with no device", "newuser", 1, 79, devices);

            // A hub user: the remote is a Harmony Hub (skin 99), set up on the home network, in hub mode.
            AddAccount(607, "Hub", "Home", "hubuser", 7, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            // The hub is on the home network's Wi-Fi, as its remote settings tell.
            RemoteSettings[7] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };

            // A Harmony 650 user: a remote with a screen (skin 72), whose favourite channels are soft buttons.
            AddAccount(608, "Screen", "Remote", "h650user", 8, Harmony650SkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
            // Its own settings, as the remote's settings tell them: the glow time, the tilt sensor and the remote assistant.
            RemoteSettings[8] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "GlowTime", Values = new ObservableCollection<string> { "5" } },
                  new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "TiltSensor", Values = new ObservableCollection<string> { "true" } },
                  new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "RemoteAssistant", Values = new ObservableCollection<string> { "false" } } } };

            // A Harmony 700 user (skin 66, RF macro commands): the Watch Tv activity's buttons hold two sequences.
            AddAccount(609, "Sequence", "Remote", "h700user", 9, Harmony700SkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
            ManagedActivities[609] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity> { new HarmonyPlatform.ActivityManager.Activity { AccountId = new HarmonyPlatform.ActivityManager.AccountId { Value = 609L },
                Id = new HarmonyPlatform.ActivityManager.ActivityId { Value = 609L }, Name = "Watch Tv", Roles = WatchTvRoles(), Type = HarmonyPlatform.ActivityManager.ActivityType.WatchTV } };
            var tv = new HarmonyPlatform.UserButtonMappingManager.DeviceId { Value = TV_USERDEVICE_ID };
            m_ButtonMaps.Add(new HarmonyPlatform.UserButtonMappingManager.ActivityButtonMap { ButtonMapId = new HarmonyPlatform.UserButtonMappingManager.ButtonMapId { Value = ++m_LastButtonMapId },
                ActivityId = new HarmonyPlatform.UserButtonMappingManager.ActivityId { Value = 609L }, Buttons = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton>(),
                Sequences = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.Sequence>
                {
                    new HarmonyPlatform.UserButtonMappingManager.Sequence { SequenceId = ++m_LastSequenceId, Name = "Movie night", Actions = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction>
                        { new HarmonyPlatform.UserButtonMappingManager.ButtonCommandAction { Order = 1, CommandName = "Guide", DeviceId = tv } } },
                    new HarmonyPlatform.UserButtonMappingManager.Sequence { SequenceId = ++m_LastSequenceId, Name = "Lights out", Actions = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction>
                        { new HarmonyPlatform.UserButtonMappingManager.ButtonCommandAction { Order = 1, CommandName = "Exit", DeviceId = tv } } }
                } });

            // A cloud hub user: a Harmony Hub (skin 99) set up on its own (stand-alone mode), synced before.
            AddAccount(610, "Cloud", "Hub", "cloudhubuser", 10, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "1234";

            // A hub sync user: a Harmony Hub (skin 99) set up on its own, synced before, with a TV to sync.
            AddAccount(611, "Sync", "Hub", "hubsyncuser", 11, HubSkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";

            // A hub extender user: a Harmony Hub (skin 99) in hub mode, synced before, whose product blasts IR over RF, is
            // set up natively and takes a home hub extender; its serial is one the update server's streams know.
            AddAccount(612, "Extender", "Hub", "extenderuser", 12, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "1234-5678";
            ProductCapabilities[612] = new[] { "IR_Blaster_RF_v1", "NATIVEMODE", "homehub_extender" };

            AddButtonMappingAccounts();
            AddGroupsAccounts();
            AddHomeControlAccounts();
            AddHomeControlMoreAccounts();
            AddActivityAccounts();
            AddNetworkSpeakerAccounts();
            AddWelcomeAccounts();
            AddRemoteAccounts();
            AddMoreRemoteAccounts();
            AddWrongHubAccounts();
            AddUpgradedProductAccounts();
            AddMultiCodeAccounts();
            AddPairingAccounts();
            AddSyncErrorAccounts();
        }


        [SuppressMessage("Gendarme.Rules.Naming", "UsePluralNameInPropertyRule",
            Justification = "This is an accss to myaccounts - no elegant name")]
        /// <summary>The skin of a Harmony Hub, the hub kind of remote.</summary>
        public const int HubSkinId = 99;

        /// <summary>The skin of a Harmony 650, a remote of the Molson family with a screen.</summary>
        public const int Harmony650SkinId = 72;

        /// <summary>The skin of a Harmony 700, a remote of the Molson family with RF macro commands (sequences).</summary>
        public const int Harmony700SkinId = 66;

        public List<Account> Accounts { get { return m_Accounts; } private set { m_Accounts = value; } }

        public List<PublicDeviceSearchMatch> PublicDevices { get {return m_PublicDevices;  } private set { m_PublicDevices = value; } }

        /// <summary>
        /// The activities saved through the user account director, by account id; an account with
        /// none saved has those the activity manager holds.
        /// </summary>
        private readonly Dictionary<long, ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>> m_Activities =
            new Dictionary<long, ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>>();

        public ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity> GetActivities(long accountId)
        {
            ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity> activities;
            if (m_Activities.TryGetValue(accountId, out activities))
            {
                return activities;
            }
            // none saved through the user account director: those the activity manager holds
            return WithSteps(Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.ActivityManager.Activity>, ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>>(
                GetManagedActivities(new HarmonyPlatform.ActivityManager.AccountId { Value = accountId })));
        }

        /// <summary>
        /// A new list of the activities last saved for the account through the activity manager;
        /// an account with none saved has the Watch Tv activity.
        /// </summary>
        public ObservableCollection<HarmonyPlatform.ActivityManager.Activity> GetManagedActivities(HarmonyPlatform.ActivityManager.AccountId accountId)
        {
            ObservableCollection<HarmonyPlatform.ActivityManager.Activity> saved;
            if (ManagedActivities.TryGetValue(Convert.ToInt64(accountId.Value), out saved))
            {
                return new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>(saved);
            }
            return new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>
            {
                new HarmonyPlatform.ActivityManager.Activity { AccountId = accountId, Id = new HarmonyPlatform.ActivityManager.ActivityId { Value = 5L }, Name = "Watch Tv", Roles = WatchTvRoles(), Type = HarmonyPlatform.ActivityManager.ActivityType.WatchTV }
            };
        }

        public void SaveActivities(long accountId, ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity> activities)
        {
            // as the platform saves them: an activity with an id replaces the account's one of that id, a new one
            // gets the next id and joins the others
            var saved = new ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>(GetActivities(accountId));
            foreach (HarmonyPlatform.UserAccountDirector.Activity activity in activities ?? new ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>())
            {
                var old = saved.FirstOrDefault(a => a.Id != null && activity.Id != null && Equals(Convert.ToInt64(a.Id.Value), Convert.ToInt64(activity.Id.Value)));
                if (old != null)
                {
                    saved[saved.IndexOf(old)] = activity;
                    continue;
                }
                activity.Id = new HarmonyPlatform.UserAccountDirector.ActivityId { Value = 1 + saved.Where(a => a.Id != null).Select(a => Convert.ToInt64(a.Id.Value)).DefaultIfEmpty(0).Max() };
                saved.Add(activity);
            }
            m_Activities[accountId] = saved;
        }

        /// <summary>
        /// The user features saved through the user feature manager, by device id.
        /// </summary>
        public Dictionary<long, ObservableCollection<HarmonyPlatform.UserFeatureManager.DeviceFeature>> UserFeatures { get; } =
            new Dictionary<long, ObservableCollection<HarmonyPlatform.UserFeatureManager.DeviceFeature>>();

        /// <summary>
        /// The activities saved through the activity manager, by account id.
        /// </summary>
        public Dictionary<long, ObservableCollection<HarmonyPlatform.ActivityManager.Activity>> ManagedActivities { get; } =
            new Dictionary<long, ObservableCollection<HarmonyPlatform.ActivityManager.Activity>>();

        /// <summary>
        /// The remote settings saved through the user account director, by remote id.
        /// </summary>
        public Dictionary<long, HarmonyPlatform.UserAccountDirector.RemoteSettings> RemoteSettings { get; } =
            new Dictionary<long, HarmonyPlatform.UserAccountDirector.RemoteSettings>();

        /// <summary>
        /// The capabilities an account's product has beyond those of its remote's skin, by account id.
        /// </summary>
        public Dictionary<long, string[]> ProductCapabilities { get; } = new Dictionary<long, string[]>();

        /// <summary>
        /// The hub capabilities put through the user account director, by account id.
        /// </summary>
        public Dictionary<long, HarmonyPlatform.UserAccountDirector.UserHubCapabilities> HubCapabilities { get; } =
            new Dictionary<long, HarmonyPlatform.UserAccountDirector.UserHubCapabilities>();

        /// <summary>
        /// Adds a remote to the account with that id and returns its new id, one above the largest
        /// remote id in the model; with no such account nothing is added and 0 is returned.
        /// </summary>
        public long AddRemote(long accountId, int skinId, string serialNumber)
        {
            Account account = Accounts.Find(a => a.Id != null && Convert.ToInt64(a.Id.Value) == accountId);
            if (account == null)
            {
                return 0;
            }
            long nextId = 1 + Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes).Select(r => Convert.ToInt64(r.Id.Value)).DefaultIfEmpty(0).Max();
            if (account.Remotes == null)
            {
                account.Remotes = new ObservableCollection<Remote>();
            }
            account.Remotes.Add(new Remote { Id = new RemoteId { Value = nextId }, SkinId = skinId, SerialNumber = serialNumber, OriginalProductIdentifier = skinId.ToString(),
                Surfaces = new ObservableCollection<Surface> { new Surface { Id = new SurfaceId { Value = nextId }, RemoteId = nextId, SkinId = skinId } } });
            return nextId;
        }

        [SuppressMessage("Gendarme.Rules.BadPractice", "AvoidReturningArraysOnPropertiesRule",
            Justification = "This creation is not a great coding practice")]
        public List<Web.Account> WebAccounts
        {
            // Each read converts every account again and returns a new list, so changes to the
            // returned objects are not written back to Accounts.
            get
            {
                List <Web.Account> webAccounts = new List<Web.Account>();
                foreach (Account platformAccount in Accounts) 
                {
                    webAccounts.Add(Web.ConversionHelper.Convert<HarmonyPlatform.AccountManager.Account, Web.Account>(platformAccount));
                } 
                return webAccounts;
            }
            // The setter ignores its value, so assigning WebAccounts has no effect.
            private set { }
        }

    

        /// <summary>
        /// Copies the source account's devices with the given ids (all its devices when none are
        /// given) to the target account, leaving out those it already has, and the source's
        /// activities whose names the target lacks, as new activities of the target. Returns the
        /// number of devices and of activities copied, or null when either account is unknown.
        /// </summary>
        public int[] MigrateDevicesAndActivities(long sourceAccountId, IEnumerable<long> deviceIds, long targetAccountId)
        {
            Account source = Accounts.Find(a => a.Id != null && Convert.ToInt64(a.Id.Value) == sourceAccountId);
            Account target = Accounts.Find(a => a.Id != null && Convert.ToInt64(a.Id.Value) == targetAccountId);
            if (source == null || target == null)
            {
                return null;
            }

            if (target.Devices == null)
            {
                target.Devices = new ObservableCollection<Device>();
            }
            int devices = 0;
            foreach (Device device in (source.Devices ?? new ObservableCollection<Device>()).ToList())
            {
                long id = Convert.ToInt64(device.Id.Value);
                if ((deviceIds == null || deviceIds.Contains(id)) && !target.Devices.Any(d => Convert.ToInt64(d.Id.Value) == id))
                {
                    target.Devices.Add(device);
                    devices++;
                }
            }

            var targetAccountIdOfActivities = new HarmonyPlatform.ActivityManager.AccountId { Value = targetAccountId };
            ObservableCollection<HarmonyPlatform.ActivityManager.Activity> activities = GetManagedActivities(targetAccountIdOfActivities);
            long nextActivityId = 1 + ManagedActivities.Values.SelectMany(list => list).Concat(activities)
                .Where(a => a.Id != null).Select(a => Convert.ToInt64(a.Id.Value)).DefaultIfEmpty(0).Max();
            int copied = 0;
            foreach (HarmonyPlatform.ActivityManager.Activity activity in GetManagedActivities(new HarmonyPlatform.ActivityManager.AccountId { Value = sourceAccountId }))
            {
                if (activities.Any(a => a.Name == activity.Name))
                {
                    continue;
                }
                activities.Add(new HarmonyPlatform.ActivityManager.Activity
                {
                    AccountId = targetAccountIdOfActivities,
                    Id = new HarmonyPlatform.ActivityManager.ActivityId { Value = nextActivityId++ },
                    Name = activity.Name,
                    ActivityDisplayName = activity.ActivityDisplayName,
                    Type = activity.Type,
                    State = activity.State,
                    Icon = activity.Icon,
                    IsDefault = activity.IsDefault,
                    ActivityOrder = activity.ActivityOrder,
                    SuggestedDisplay = activity.SuggestedDisplay,
                    Roles = activity.Roles,
                    DateCreated = activity.DateCreated,
                    DateModified = activity.DateModified
                });
                copied++;
            }
            ManagedActivities[targetAccountId] = activities;
            ConfigurationChanged = true;
            return new[] { devices, copied };
        }
    }
}
