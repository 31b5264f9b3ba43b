/*
 * Holds the web app's shared state as one static partial class. Sign-in responses, installer
 * details, data consent, the tracking id, the current account and the account list are stored as
 * keyed entries in a single IState store. Flags and cached values live in plain static fields
 * shared by every caller in the process. Several properties are derived rather than stored:
 * AccountEmail comes from Accounts, EncodedAccountEmail from AccountEmail, and Devices and
 * EntertainmentDevices read through Account, so Account must be set before those are used.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Driver.Unit;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;

    public static partial class GlobalState
    {
        /// <summary>
        /// Every keyed property below reads and writes through this one IState instance, created
        /// once when the class is first used. The keys differ in case and in leading slash (for
        /// example "martiniweb/UserDataConsent" and "/martiniWeb/account"), so each getter and
        /// setter pair must keep the identical string. Changing a key in only one place leaves the
        /// two sides addressing different entries.
        /// </summary>
        private static IState m_GlobalState = new StateService<ISessionStateStorage>();
        private const string CosmoProductIdentifier = ".98";
        private const string KeyboardProductIdentifier = ".101";
        private const string HomeHubCosmoProductIdentifier = ".107";
        private const string HomeHubCosmoWhiteProductIdentifier = ".109";
        private const string SonyPS3 = "Playstation 3";
        private const string SonyPS4 = "Playstation 4";
        private const string Xbox360 = "Xbox 360";
        private const string NexusPlayer = "Nexus Player";

        /// <summary>
        /// Three public string values for the status of a polling result.
        /// </summary>
        public const string POLL_PENDING = "pending";
        public const string POLL_SUCCESS = "authorized";
        public const string POLL_FAILED = "failed";

        private const string m_PlugsGroupKey = "all-plugs-group";
        private const string m_BlindsGroupKey = "all-coverings-group";
        private const string m_LampsGroupKey = "all-lamps-group";
        public const int MWImport_AccountType = 45;

        /// <summary>
        /// These are the exact identifiers IsUnsupportedProduct checks against. The list is public
        /// and mutable, so anything added to it widens that check for the whole process.
        /// </summary>
        public static List<string> m_UnsupporedProducts = new List<string>()
        {
            "myharmony.com.unsupported.remote",
            "myharmony.com.unsupported.remote.dvr",
            "myharmony.com.unsupported.remote.60",
            "myharmony.com.unsupported.remote.100",
            "myharmony.com.unsupported.remote.250",
        };

        /// <summary>
        /// Uses an exact, case-sensitive List.Contains match on OriginalProductIdentifier. A null
        /// identifier returns false, while a null account throws NullReferenceException.
        /// </summary>
        public static bool IsUnsupportedProduct(Account account)
        {
            return m_UnsupporedProducts.Contains(account.OriginalProductIdentifier);
        }

        public static string CompatibleDevicesSupport
        {
            get
            {
                return "http://support.product.example/en/compatibility";
            }
        }

        public static IState State
        {
            get
            {
                return m_GlobalState;
            }
        }

        /// <summary>
        /// This is an auto-property in a static field rather than in m_GlobalState, so one value is
        /// shared by every caller in the process.
        /// </summary>
        public static bool ContactMe { get; set; }

        public static bool DataConsent
        {
            get
            {
                return m_GlobalState.GetState<bool>("martiniweb/UserDataConsent");
            }

            set
            {
                m_GlobalState.SetState<bool>("martiniweb/UserDataConsent", value);
            }
        }

        /// <summary>
        /// The id is assigned lazily. The first read that finds a null or empty stored value
        /// creates a new GUID string and stores it under the key, and later reads through the same
        /// store return that value.
        /// </summary>
        public static string GATrackingAccountId      
        {
            get
            {
                string key = "martiniweb/GATrackingAccountId";

                string accountId = m_GlobalState.GetState<string>(key);

                if (string.IsNullOrEmpty(accountId))
                {
                    accountId = System.Guid.NewGuid().ToString();
                    m_GlobalState.SetState<string>(key, accountId);
                }
                return accountId;
            }
        }

        /// <summary>
        /// The getter and setter share the key "/martiniWeb/LIPSignInResponse", so whatever is set
        /// here is exactly what the next read returns from the store.
        /// </summary>
        public static LIPSignInResponse LIPSignInResponse
        {
            get
            {
                return m_GlobalState.GetState<LIPSignInResponse>("/martiniWeb/LIPSignInResponse");
            }

            set
            {
                m_GlobalState.SetState<LIPSignInResponse>("/martiniWeb/LIPSignInResponse", value);
            }
        }

        public static HPSignInResponse HPSignInResponse
        {
            get
            {
                return m_GlobalState.GetState<HPSignInResponse>("/martiniWeb/HPSignInResponse");
            }
            set
            {
                m_GlobalState.SetState<HPSignInResponse>("/martiniWeb/HPSignInResponse", value);
            }
        }

        public static Calbelia.Harmony.Web.Data.Web.LIP.InstallerAuthorizeResponse InstallerAuthorizeResponse
        {
            get
            {
                return m_GlobalState.GetState<Calbelia.Harmony.Web.Data.Web.LIP.InstallerAuthorizeResponse>("/martiniWeb/InstallerDetails");
            }

            set
            {
                m_GlobalState.SetState <Calbelia.Harmony.Web.Data.Web.LIP.InstallerAuthorizeResponse>("/martiniWeb/InstallerDetails", value);
            }
        }

        public static Account Account
        {
            get
            {
                return m_GlobalState.GetState<Account>("/martiniWeb/account");
            }

            set
            {
                m_GlobalState.SetState<Account>("/martiniWeb/account", value);
            }
        }

        public static ICollection<Account> Accounts
        {
            get
            {
                return m_GlobalState.GetState<ICollection<Account>>("/martiniWeb/accounts");
            }

            set
            {
                m_GlobalState.SetState<ICollection<Account>>("/martiniWeb/accounts", value);
            }
        }

        public static string AccountEmail
        {
            get
            {
                // Returns the Email of the first account, in Accounts' enumeration order, whose
                // Email is non-empty. For example, accounts [A with an empty Email, B with an
                // email] yield B's address. A null or empty Accounts, or no account with an email,
                // gives string.Empty and never null.
                if (Accounts != null && Accounts.Count > 0)
                {
                    Account emailAccount = Accounts.Where(account => !string.IsNullOrEmpty(account.Email)).FirstOrDefault();
                    return emailAccount != null ? emailAccount.Email : string.Empty;
                }
                return string.Empty;
            }
        }

        public static string EncodedAccountEmail
        {
            get
            {
                // This is the Base64 of AccountEmail's UTF-8 bytes, and it is string.Empty when
                // there is no email.
                return GetBase64EncodedString(AccountEmail);
            }
        }

        /// <summary>
        /// Like the fields that follow, this is held in a plain static field outside m_GlobalState.
        /// Its value is process-wide and stays until it is set again.
        /// </summary>
        private static ActivityInputState m_CurrentSmartTVActivityPesudoInputName;

        public static ActivityInputState CurrentSmartTVActivityPesudoInputName
        {
            get { return m_CurrentSmartTVActivityPesudoInputName; }
            set { m_CurrentSmartTVActivityPesudoInputName = value; }
        }

        private static bool m_IsCriticalFWUpgradeDone = false;
        public static bool IsCriticalFWUpgradeDone
        {
            get
            {
                return m_IsCriticalFWUpgradeDone;
            }

            set
            {
                m_IsCriticalFWUpgradeDone = value;
            }
        }

        /// <summary>
        /// Null or empty input returns string.Empty rather than being encoded. Otherwise the UTF-8
        /// bytes are Base64-encoded; for example "ab" (bytes 0x61 0x62) becomes "YWI=".
        /// </summary>
        public static string GetBase64EncodedString(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
            }
            return string.Empty;
        }

        private static bool m_IsRokuDeviceAddedManually = false;
        public static bool IsRokuDeviceAddedManually
        {
            get
            {
                return m_IsRokuDeviceAddedManually;
            }

            set
            {
                m_IsRokuDeviceAddedManually = value;
            }
        }
        private static bool m_IsRokuDeviceAddedByScanNow = false;
        public static bool IsRokuDeviceAddedByScanNow
        {
            get
            {
                return m_IsRokuDeviceAddedByScanNow;
            }

            set
            {
                m_IsRokuDeviceAddedByScanNow = value;
            }
        }
        private static Device m_ManualAddRokuDeviceList;
        public static Device ManualAddRokuDeviceList
        {
            get
            {
                return m_ManualAddRokuDeviceList;
            }

            set
            {
                m_ManualAddRokuDeviceList = value;
            }
        }
        /// <summary>
        /// Reads straight through to Account. With no account stored, this throws
        /// NullReferenceException.
        /// </summary>
        public static ObservableCollection<Device> Devices
        {
            get
            {
                return Account.Devices;
            }
        }

        public static ObservableCollection<Device> EntertainmentDevices
        {
            get
            {
                // Never returns null. When the account has no EntertainmentDevices, a fresh empty
                // collection is built on each call, so items added to that result are not kept on
                // the account.
                return Account.EntertainmentDevices ?? new ObservableCollection<Device>();
            }
        }

        /// <summary>
        /// Builds a new collection holding the automation devices attached to the given gateway,
        /// using the current automation config. Callers always get a fresh collection, never one
        /// shared with the config.
        /// </summary>
        public static ObservableCollection<AutomationDevice> HomeAutomationChildDevices(Device gateway)
        {
            ObservableCollection<AutomationDevice> childDevices = new ObservableCollection<AutomationDevice>();

            // Returns the empty collection when the gateway has no Udn or no automation config is
            // loaded. A null gateway itself throws before this check can help.
            if (gateway.Udn == null || CurrentAutomationConfigData == null || CurrentAutomationConfigData.AutomationConfig == null)
            {
                return childDevices;
            }

            // Matches gateways by udn. With no match, FirstOrDefault yields a default pair whose
            // Key is null, and the next check turns that into an empty result. If several gateways
            // share a udn, only the first in enumeration order is used.
            var selectedGateway = CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(z => z.Value.udn == gateway.Udn);
            if (selectedGateway.Key != null && CurrentAutomationConfigData.AutomationConfig != null && CurrentAutomationConfigData.AutomationConfig.devices != null)
            {
                // Child devices are those whose gatewayId equals the matched gateway's dictionary
                // key. They are added in the enumeration order of the devices dictionary.
                foreach (var deviceEntry in CurrentAutomationConfigData.AutomationConfig.devices.Where(z => z.Value.gatewayId == selectedGateway.Key))
                {
                    childDevices.Add(deviceEntry.Value);
                }
            }

            return childDevices;
        }
        /// <summary>
        /// Requires GlobalState.Account with a non-null Id, otherwise the initializer throws. The
        /// account id comes from the stored account, not from the unit, and Mode is set to IR_RF
        /// regardless of the unit.
        /// </summary>
        public static RemoteInfo ConvertUnitToRemoteInfo(IUnit unit)
        {
            RemoteInfo remoteInfo = new RemoteInfo()
            {
                AccountId = new AccountId() { Value = GlobalState.Account.Id.Value },
                SerialNumber = unit.Guid,
                SkinId = Convert.ToInt32(unit.Skin),
                UsbPid = unit.ProductId,
                UsbVid = unit.VendorId,
                Mode = (int)UnitModes.IR_RF
            };

            return remoteInfo;
        }

        /// <summary>
        /// A null account gets a new empty collection. Otherwise the caller receives whatever the
        /// account's own HomeAutomationDeviceTypes property returns.
        /// </summary>
        public static ObservableCollection<DeviceType> HomeAutomationDeviceTypes(Account account)
        {
            if (account == null)
            {
                return new ObservableCollection<DeviceType>();
            }
            return account.HomeAutomationDeviceTypes;
        }

        private static ObservableCollection<Device> m_automationDevices;

        public static ObservableCollection<Device> HomeAutomationDevices
        {
            get
            {
                // Recomputed on every read from the current automation config and Devices, so each
                // read can return a different collection instance.
                return GetHomeAutomationDevices(CurrentAutomationConfigData, Devices, null);
            }

            set
            {
                m_automationDevices = value;
            }
        }

        private static ObservableCollection<Device> m_nonSupportedAutomationDevices;

        private static ObservableCollection<Device> m_ZigbeeZWaveHomeAutomationDevices;

        private static ObservableCollection<Device> m_HCDevicesAndGroups;

        private static string m_RemoteLanguage;

        private static ObservableCollection<Account> m_MigratableAccounts;

        private static Account m_DisplayAccountInfo;

        private static bool m_IsNavigationToDevicePageSet = false;

        /// <summary>
        /// (Harmony Link or Home Hub Migration Flow)
        /// True - If it is Assist to LHUB Migration Flow.
        /// False - If it is Home Hub to Home Hub Migration Flow.
        /// </summary>
        private static bool m_AssistMigrationType = false;

        private static string m_ActiveRemoteIPAddress = string.Empty;

        /// <summary>
        /// Temporary flag to enable the Add Hub if no device found overlay when in add hub flow B.
        /// </summary>
        private static bool m_IsFakeAddHubFlow = false;

        private static Dictionary<long, bool> _accountsWithFWUpgrade = null;

        /////
        /// ALERT: DO NOT USE THIS STATE IN NEW FLOW!!
        /// This state is only required for OLD ADD DEVICE FLOW.
        /// It will be removed in future.
        /// It was a hack to pass information across pages when static class
        /// were not available . We should use static variables instead from now.
        /// Flow A will have its own static variable available.
        /////
        private static bool m_IsWifiOverlayDisplay;

        /// <summary>
        /// Flag to indicate the option selected is for
        /// either add Device/Activity as App.
        /// If true - device.
        /// If false - activity.
        /// </summary>
        private static bool m_IsHardButtonDeviceOverlay = true;

          /// <summary>
        /// Used for overlay selection of device and activity as app
        /// used in both flow A and New Add Device flow.
        /// </summary>
        private static bool m_IsHardButtonActivityOverlay = false;

        /// <summary>
        /// Flag to indicate if device is hidden twin and added
        /// to be displayed in overlay.
        /// Used in Flow A.
        /// </summary>
        private static bool m_IsTempletonDeviceAddedOverlay = false;
        
        /// <summary>
        /// (Used in Flow A only !!)
        /// Flag to indicate the option selected is for
        /// either add Device/Activity as App.
        /// If true - device.
        /// If false - activity.
        /// </summary>
        private static bool m_IsSoftButtonDeviceOverlay = false;

        /// <summary>
        /// (Used in Flow A only !!)
        /// Flag to indicate the option selected is for
        /// either add Device/Activity as App.
        /// If true - device.
        /// If false - activity.
        /// </summary>
        private static bool m_IsSoftButtonActivityOverlay = false;

        private static bool m_IsReplaceHubOverlayDisplay = false;

        /// <summary>
        /// (Used in Flow A only !!)
        /// Flag to indicate the replace remote overlay is displayed in flow A.
        /// </summary>
        private static bool m_IsReplaceRemoteOverlayDisplay = false;

        /// <summary>
        /// (Used in Flow A only !!)
        /// </summary>
        private static bool m_IsSpriteHubWithJuniperPairing = false;

        /// <summary>
        /// (Used in Flow A only !!)
        /// </summary>
        private static bool m_IsHubWithKeyboardPairing = false;

        private static bool m_IsSoftwareUpdateDisplay;

        private static List<KeyPair> m_MacKeyboardLayout;

        /// <summary>
        /// Gets/sets number of activities successfully migrated from Harmony 120 to Harmony 650.
        /// </summary>
        public static int memberWebDevices_MigratedActivitiesCount = 0;

        /// <summary>
        /// Gets/sets number of activities discarded during migration of Harmony 120 to Harmony 650.
        /// </summary>
        public static int memberWebDevices_DiscardedActivitiesCount = 0;


        private static bool m_IsDefaulRoom = false;

        public const string SetupSessionClientId = "SilverlightWebClient";

        private static bool _IsNewUserWithTouchTypePairing;
        
        private static string m_MasterProductId;

        private static string m_MasterUnitId;

        /// <summary>
        /// This is a public, mutable list shared process-wide, so changes made by one caller are
        /// seen by every later caller.
        /// </summary>
        public static List<DeviceCapabilityType> SupportedCommonSpeakerFavorite = new List<DeviceCapabilityType>
            { DeviceCapabilityType.ZigbeeAndInfraredSupport,
              DeviceCapabilityType.PreferenceControl,
              DeviceCapabilityType.VolumetoolbarSupport,
              DeviceCapabilityType.VolumeControlSupport};

        private static bool m_IsCosmoUpgradedRMARemote = false;

        private static bool m_IsFirmwareUpdateRequired = false;

        private static bool m_IsRemoteDisconnected = false;

        private static int m_SupportedCapabilityInPairing;

        private static List<DiscontinuedProduct> discontinuedProducts = new List<DiscontinuedProduct>();

        private static bool isDiscontinuedProductExpandedShown = false;

        private static String m_RecommendedProductIdentifier = string.Empty;

        private static Product m_RecommendedProduct;

        private static JArray m_SetupEvents;

        /// <summary>
        /// Backed by m_IsGetAllMetaDataRequestRequired, which is declared below and starts false.
        /// Static fields are initialised in textual order, but its initial value is a constant
        /// false, so declaring it after the property does not change what the first read returns.
        /// </summary>
        public static bool IsGetAllMetaDataRequestRequired
        {
            get
            {
                return m_IsGetAllMetaDataRequestRequired;
            }

            set
            {
                m_IsGetAllMetaDataRequestRequired = value;
            }
        }

        private static bool m_IsGetAllMetaDataRequestRequired = false;
    }
}
