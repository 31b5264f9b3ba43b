namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Martini storage uris
    /// </summary>
    public sealed class WebURI
    {
        /// <summary>
        /// The martini settings key in local storage
        /// </summary>
        public const string SETTING = @"/martiniWeb/setting";
        ///<summary>
        /// Key to store lateset app version
        ///</summary>
        public const string LATEST_APPVERSION = @"/martiniWeb/latestAppVersion";
        ///<summary>
        /// Key to store firmwareversion on config
        ///</summary>
        public const string FIRMWAREVERSION_CONFIG = @"/martiniWeb/firmwareVersionConfig";
        /// <summary>
        /// Key to store the firmware version on the server for each hub type
        /// </summary>
        public const string FIRMWARE_VERSION_ON_SERVER = @"/martiniWeb/firmwareVersionOnServer";
        /// <summary>
        /// Key to store user's wireless information
        /// </summary>
        public const string USER_WIRELESS_INFO = @"/martiniWeb/userWirelessInfo";
        /// <summary>
        /// Key to store repair status for firmware updation
        /// </summary>
        public const string REPAIR_STATUS_FIRMWARE_UPDATED = "/temp/firmwareUpdated";
        /// <summary>
        /// Key to store repair status for WIFI Reconnection
        /// </summary>
        public const string REPAIR_STATUS_WIFI_UPDATED = "/temp/wifiUpdated";
        /// <summary>
        /// Key to store martini support site url
        /// </summary>
        public const string MARTINISUPPORTSITEURL = @"/martiniWeb/martiniSupportSiteUrl";
        /// <summary>
        /// default languages, which is stored by redeem
        /// </summary>
        public const string DEFAULT_LANGUAGES = "/martiniWeb/defaultLanguages";
        /// <summary>
        /// Key for remote languages, which is stored by this effort in accountController
        /// </summary>
        public const string REMOTE_LANGUAGES = "/martiniWeb/remoteLanguages";
       /// <summary>
        /// LIP sign in response
        /// </summary>
        public const string LIP_SIGNIN_RESPONSE = @"/martiniWeb/LIPSignInResponse";
        ///<sumary>
        /// This is being used to keep a webtoken
        ///</sumary>
        public const string WEB_TOKEN = @"/martiniWeb/webToken";
        /// <summary>
        /// Represents the Cloud Client Id
        /// </summary>
        public const string CLOUD_CLIENT_ID = "martiniweb/CloudCliendId";
        /// <summary>
        /// HP sign in response
        /// </summary>
        public const string HP_SIGNIN_RESPONSE = @"/martiniWeb/HPSignInResponse";
        /// <summary>
        /// This is being used to keep installer details
        /// </summary>
        public const string INSTALLER_RESPONSE = @"/martiniWeb/InstallerDetails";
        /// <summary>
        /// This is used to store value of newly added installer code
        /// </summary>
        public const string INSTALLER_CODE = @"/martiniweb/InstallerCode";
        /// <summary>
        /// This is used to store presently selected installer code
        /// </summary>
        public const string INSTALLER_OOH = @"/martiniweb/InstallerOOH";
        /// <summary>
        /// The MartiniAccount storage key.
        /// </summary>
        public const string ACCOUNT = @"/martiniWeb/account";
        /// <summary>
        /// MartiniAccounts storage key.
        /// </summary>
        public const string ACCOUNTS = @"/martiniWeb/accounts";
        /// <summary>
        /// Product Storage key.
        /// </summary>
        public const string PRODUCT = @"/martiniWeb/product";
        /// <summary>
        /// Represent the key to store the product of the current remote in context.
        /// </summary>
        public const string CURRENTREMOTEPRODUCT = @"/martiniWeb/currentRemoteProduct";
        /// <summary>
        /// Represent the key to store the current remote in context.
        /// </summary>
        public const string CURRENTREMOTE = @"/martiniWeb/currentRemote";
        /// <summary>
        /// Represent the key to all productsIds for a particular account.
        /// </summary>
        public const string ACCOUNTPRODUCTS = @"/martiniWeb/accountProducts";
        /// <summary>
        /// Harmony products storage key.
        /// </summary>
        public const string HARMONYPRODUCTS = @"/martiniWeb/harmonyproducts";
        /// <summary>
        /// Represent the key to all valid harmony produts at this time
        /// </summary>
        public const string ALLVALIDHARMONYPRODUCTS = @"/martiniWeb/allValidHarmonyproducts";
        /// <summary>
        /// Rpresent key to store the active surface
        /// </summary>
        public const string SURFACE = @"/martiniWeb/surface";
        /// <summary>
        /// The MartiniRemotes storage key.
        /// </summary>
        public const string REMOTES = @"/martiniWeb/account/remotes";
        /// <summary>
        /// Userremotes storage key.
        /// </summary>
        public const string REMOTE_NAME = @"/martiniWeb/account/remotename";
        /// <summary>
        /// Represents the storage key is hub is supported in the product 
        /// </summary>
        public const string ISHARMONYHUB = @"/martiniWeb/isHarmonyHub";
        /// <summary>
        /// Represents the storage key for the account capabilitiies.
        /// </summary>
        public const string ACCOUNT_CAPABILITIES = @"/martiniWeb/accCapablities";
        /// <summary>
        /// The RemoteContext storage key.
        /// </summary>
        public const string REMOTECONTEXT = @"/martiniWeb/account/remoteContext";
        /// <summary>
        /// The Remote storage key with override.
        /// </summary>
        public const string REMOTE = @"/martiniWeb/account/remote/{0}";
        /// <summary>
        /// FaqSiteUrl storage key.
        /// </summary>
        public const string FAQ_FILELOCATION = @"/martiniWeb/faqFileLocation";

        /// <summary>
        /// FAQ Image Assets URL storage key
        /// </summary>
        public const string FAQ_ASSETS_URL = @"/martiniWeb/FAQAssetsImage";

        /// <summary>
        /// Key under the account path that flags a returning user adding another remote. Callers
        /// must use this exact string, because storage lookups match on the full path.
        /// </summary>
        public const string IS_RETURNING_USER_ADDING_REMOTE = @"/martiniWeb/account/IsReturningUserAddingRemote";
        /// <summary>
        /// Key under the account path that records whether the activity input animation has been
        /// shown. The name is the key's spelling as stored, so renaming the constant is safe but
        /// changing the string orphans values saved earlier.
        /// </summary>
        public const string ActivityInputAnimeShown = @"/martiniWeb/account/ActivityInputAnimeShown";
        /// <summary>
        /// The user parameters storage key with override.
        /// </summary>
        public const string USER_PARAMETERS = @"/martiniWeb/userParameters";

        /// <summary>
        /// The application path with override.
        /// </summary>
        public const string ASSETS_PATH = @"/martiniWeb/assetPath";

        /// <summary>
        /// The Image Assets path storage key
        /// </summary>
        public const string IMAGES_ASSETS_PATH = @"/martiniWeb/ImageAssetPath";

        /// <summary>
        /// The Video Assets path storage key
        /// </summary>
        public const string VIDEO_ASSETS_PATH = @"/martiniWeb/videoAssetPath";
        /// <summary>
        /// The Martini Clientbin path .
        /// </summary>
        public const string MARTINI_CLIENTBIN_PATH = @"/martiniWeb/martiniClientBin";
        /// <summary>
        /// This is used to indicate the search device match is completed or not.
        /// </summary>
        public const string TEMP_SEARCHDEVICEMATCH = @"/temp/searchDeviceMatch";

        /// <summary>
        /// This is used to indicate the search device match value
        /// </summary>
        public const string TEMP_ADDDEVICE = @"/temp/addDevice";

        /// <summary>
        /// Key to indicate if the user is in HC relogin only flow
        /// </summary>
        public const string IS_HC_REFRESHONLY_FLOW = @"/temp/hcRelogin";

        /// <summary>
        /// This is used to indicate private Add device type,
        /// The value could be either 'Training' or 'Scratch'
        /// </summary>
        public const string TEMP_PRIVATE_ADD_TYPE = @"/temp/privateAddType";

        /// <summary>
        /// This is the impersonate token obtained from the entir.
        /// </summary>
        public const string IMPERSONATE_TOKEN = @"/martiniWeb/account/impersonate/token";

        /// <summary>
        /// This is used to indicate the operation from the CS
        /// </summary>
        public const string CSOPERATION = @"/martiniweb/csOperation";

        /// <summary>
        /// This is used to indicate the device id from the CS
        /// </summary>
        public const string CSDEVICEID= @"/martiniweb/csDeviceId";

        /// <summary>
        /// This is to indicate the account id accessed from the CS
        /// </summary>
        public const string CSACCOUNTID = @"/martiniweb/csAccountId";

        /// <summary>
        /// Represent whether view log needs to be displayed in client after martini crashed.
        /// </summary>
        public const string SHOWVIEWLOG = @"/martiniWeb/showViewLog";

        /// <summary>
        /// Represent whether or not a sync is in progress.
        /// </summary>
        public const string SYNCINPROGRESS = @"/martiniWeb/SyncInProgress";

        /// <summary>
        /// Represent the sync skin id - GUID which guarantees resynchronization everytime it syncs whether to upload/ download.
        /// </summary>
        public const string SYNCSKINID = @"/martiniWeb/SyncId";

        /// <summary>
        /// Represent the property to enable extra loggin throughout the application
        /// This should only be used in non Release cases.
        /// </summary>
        public const string ENABLEEXTRALOGGING = @"/martiniweb/EnableExtraLogging";

        /// <summary>
        /// Represents the property that signifies that the app is crashed so that we can use this to open appError page
        /// alone or open crashReport page based on sync is in progress or not. This is also used to show remote viewer basic mode 
        /// which is entered due to fatal crash during sync.
        /// 
        /// </summary>
        public const string APPERROROPEN = @"/martiniWeb/appErrorOpen";

        /// <summary>
        /// Represents the property used to keep the crash code - appError 
        /// </summary>
        public const string CRASHCODE = @"/martiniWeb/crashCode";

        /// <summary>
        /// TO store the products in which we are enabling the features from Martini, for example Teach It right now.
        /// </summary>
        public const string ENABLED_PRODUCTS = @"/martiniWeb/enabledProducts";

        /// <summary>
        /// Represents the property used to keep the molson support flag.
        /// </summary>
        public const string ENABLE_MOLSON_SUPPORT = @"/martiniWeb/enableMolsonSupport";

        /// <summary>
        /// This is used to keep the sorting setting of user favorite channels
        /// </summary>
        public const string FAVOURITE_CHANNELS_SORTING = @"/martiniWeb/favouriteChannelsSorting";

        /// <summary>
        /// This is used to handle user setting about filtering out the fav channels which are having HD version.
        /// </summary>
        public const string FAVOURITE_CHANNELS_HD_FILTEROUT = @"/martiniWeb/favouriteChannelsHdFilterout";

        /// <summary>
        /// Key for the view shown before the current one. This string has no leading slash, so it
        /// is a different key from any "/temp/previousview" entry, and readers and writers must use
        /// this constant to hit the same value.
        /// </summary>
        public const string TEMP_PREVIOUS_VIEW = "temp/previousview";

        /// <summary>
        /// This is used to indicate the selected device of the active activity
        /// </summary>
        public const string TEMP_SELECTEDDEVICE = @"/temp/selectedDevice";

        /// <summary>
        /// This is to indicate the activity id accessed from the CS
        /// </summary>
        public const string CSACTIVITYID = @"/martiniweb/csActivityId";

        /// <summary>
        /// This is used to indicate the selected device sequence of the active activity
        /// </summary>
        public const string TEMP_SELECTEDSEQUENCE = @"/temp/selectedSequence";

        /// <summary>
        /// This is used to indicate the current activity being customized.
        /// </summary>
        public const string TEMP_CURRENTBUTTONMAPID = @"temp/currentButtonMapId";

        /// <summary>
        /// This is used to indicate the temporary storage for button mapping.
        /// </summary>
        public const string TEMP_BUTTONMAPPINGSTORE = @"/temp/buttonMappingStore";

        /// <summary>
        /// This is used to indicate the selected activity of ActivityApply View.
        /// </summary>
        public const string TEMP_SELECTEDACTIVITY = @"/temp/selectedActivity";

        /// <summary>
        /// This is used to indicate the selected Device of ActivityApply View.
        /// </summary>
        public const string TEMP_SELECTEDDevice = @"/temp/selectedDevice";

        /// <summary>
        /// This is used to indicate if the flow is  WIFI recovery flow
        /// </summary>
        public const string WIFI_RECOVERY_FLOW = @"/temp/forceToWifi";

        /// <summary>
        /// This is used to store the available activity types in Hopper Setting flow.
        /// </summary>
        public const string AVAILABLE_ACTIVITY_TYPES = @"/temp/availableActivityTypes";

        /// <summary>
        /// This is used by kul to store the recommended available activities
        /// </summary>
        public const string AVAILABLE_RECOMMENDED_ACTIVITY_TYPES = @"/temp/recommendedAvailableActivityTypes";

        /// <summary>
        /// This is used to store the globalDeviceId of the current context.
        /// </summary>
        public const string TEMP_GLOBAL_DEVICEID = @"temp/globalDeviceId";


        ///<summary>
        /// This is used to store the polling interval for teachir progress check
        ///</summary>
        public const string TEACHIR_POLLING_INTERVAL = @"/martiniWeb/teachItPollingInterval";

        /// <summary>
        /// This is used to enable the embedded SUS in Martini.
        /// </summary>
        public const string ENABLE_SUS = @"/martiniWeb/enableSUS";

        /// <summary>
        /// To Allow SUS firmware downgrade
        /// </summary>
        public const string ALLOW_SUS_FW_DOWNGRADE = @"/martiniWeb/allowSUSFWDowngrade";

        /// <summary>
        /// Represent the option to read if it is only Firmware Upgrade not from V4 to V5.
        /// </summary>
        public const string OnlyFWUpgrade = @"/martiniWeb/OnlyFWUpgrade";

        /// <summary>
        /// To specify the mode in which the host application is running, default is LIVE
        /// </summary>
        public const string HOST_APP_MODE = @"/martiniWeb/hostAppMode";

        /// <summary>
        /// Preview mode on or off, defualt off
        /// </summary>
        public const string PREVIEW_MODE = @"/martiniWeb/previewMode";

        /// <summary>
        /// Block Nest add flag:
        /// </summary>
        public const string BLOCK_NEST_ADD = @"/martiniWeb/blockNestAdd";

        /// <summary>
        /// Add template/preview GUID
        /// </summary>
        public const string ADD_GUID_TO_XAP = @"/martiniWeb/addGuidToXap";

        /// <summary>
        /// Channel in which Martini client is hosted
        /// </summary>
        public const string SUS_CHANNEL = @"/martiniWeb/SUSChannel";

        ///<summary>
        /// user which stream videos for preview
        ///</summary>
        public const string STREAM_USER = @"/martiniWeb/streamUser";

        ///<summary>
        /// file name for streaming video
        ///</summary>
        public const string STREAM_NAME = @"/martiniWeb/streamName";

        ///<summary>
        /// Determines if the streaming preview should currently be shown
        ///</summary>
        public const string PREVIEW_STREAM_AVAILABLE = @"/martiniWeb/previewStreamAvailable";

        /// <summary>
        /// Denotes whether the connected hub is running a framework version less than 312.
        /// </summary>
        public const string FW_VERSION_IS_312_OR_LESS = @"/martiniWeb/FramewareVersionIs312OrLess";

        /// <summary>
        /// Denotes whether the connected hub firmware is upgraded for a specific update scenario.        
        /// </summary>
        public const string IS_FW_UPGRADED = @"/martiniWeb/IsFirmwareUpgraded";

        /// <summary>
        /// Represent the discovery service address.
        /// </summary>
        public const string DISCOVERY_SERVICE_ADDRESS = @"/martiniWeb/discoveryServiceAddress";

        /// <summary>
        /// Keeps the record of sessionId.
        /// </summary>
        public const string SESSION_ID = @"/martiniWeb/sessionId";

        /// <summary>
        /// iTunes link for Harmony app
        /// </summary>
        public const string ITUNES_HARMONY_APP_LINK = @"/martiniWeb/itunesHarmonyAppLink";
        /// <summary>
        /// Android link for Harmony app
        /// </summary>
        public const string ANDROID_HARMONY_APP_LINK = @"/martiniWeb/androidHarmonyAppLink";
        /// <summary>
        /// Android link for Harmony app
        /// </summary>
        public const string HARMONY_APP_ANDROID_LINK = @"/martiniWeb/harmonyappandroidlink";
        /// <summary>
        /// iTunes link for Harmony app
        /// </summary>
        public const string HARMONY_APP_ITUNES_LINK = @"/martiniWeb/harmonyappituneslink";
        /// <summary>
        /// Android link for Express app
        /// </summary>
        public const string EXPRESS_APP_ANDROID_LINK = @"/martiniWeb/expressappandroidlink";
        /// <summary>
        /// iTunes link for Express app
        /// </summary>
        public const string EXPRESS_APP_ITUNES_LINK = @"/martiniWeb/expressappituneslink";
        /// <summary>
        /// This is to configure whether firmware update is required.
        /// </summary>
        public const string FORCE_FIRMWARE_UPDATE = "/martiniWeb/forceFirmwareUpdate";
        /// <summary>
        /// This is to configure whether firmware update is requested during device operations.
        /// </summary>
        public const string FORCE_FIRMWARE_UPDATE_FLOW = "/martiniWeb/forceFirmwareUpdateFlow";
        /// <summary>
        /// To store the network name in MVVM
        /// </summary>
        public const string TEMP_WIFI_NETWORK_NAME = @"/temp/wifiNetworkName";
        /// <summary>
        /// Represents the WiFi network while connecting and disconnecting.
        /// </summary>
        public const string TEMP_WIFI_NETWORK = @"/temp/wifiNetwork";
        /// <summary>
        /// Represent the user manual url.
        /// </summary>
        public const string USER_MANUAL_URL = @"/martiniWeb/userManualUrl";
        /// <summary>
        /// Remote specific user manual url 
        /// </summary>
        public const string REMOTE_USER_MANUAL_URL = @"/martiniWeb/remoteUserManualUrl";
        /// <summary>
        /// Represent the terms of use url.
        /// </summary>
        public const string TERMSOFUSE_URL = @"/martiniWeb/termsOfUseUrl";
        /// <summary>
        /// TO determine whether the casing is enabled in the activity for toggling.
        /// </summary>
        public const string ACTIVITY_DEFAULT_CASING_HANDLED = @"/martiniWeb/activityDefaultCasingHandled";
        
        /// <summary>
        /// To determine if Teachir cancel need to be sent to H200/H300 hub
        /// </summary>
        public const string TEACHIR_CANCEL_H200 = @"teachircancelfromh200andh300";
        ///<summary>
        /// To Allow 3rd attempt for the teachit flow in case of 2 failures.
        ///</summary>
        public const string TEACHIR_ALLOW_FAILURE_3RD_ATTEMPT = @"/teachIR/Failure/3rdAttempt";
        /// <summary>
        /// To store the stater pack provider id (temporarily) to dispaly in the template view
        /// </summary>
        public const string Favorite_CHANNEL_PROVIDER = @"/temp/provider";
        /// <summary>
        /// This is used to store the help link(very specific to H800)
        /// </summary>
        public const string HARMONY800_DEVICEINCOMPATIBILITY_FAQ_URL = @"/martiniweb/harmony800DeviceInCompatibilityFAQUrl";
        /// <summary>
        /// This represents the name of the image store file.
        /// </summary>
        public const string IMAGESTOREINFO = @"/martiniweb/ImageStoreInfo";
        /// <summary>
        /// Storage key for the auth token. Key strings here are matched exactly, so "/martiniweb"
        /// and "/martiniWeb" keys are distinct entries.
        /// </summary>
        public const string AUTHTOKEN = @"/martiniweb/AuthToken";
        /// <summary>
        /// Storage key for the Harmony auth value. It sits under the lowercase "/martiniweb" prefix
        /// and must be read with that same casing.
        /// </summary>
        public const string HARMONYAUTH = @"/martiniweb/HarmonyAuth";
        /// <summary>
        /// Storage key for the email id used by import.
        /// </summary>
        public const string IMPORTEMAILID = @"/martiniweb/ImportEmailId";
        /// <summary>
        /// Storage key for the remote communicator reference, stored under the short name
        /// "rcommreference".
        /// </summary>
        public const string REMOTECOMMUNICATORREF = @"/martiniweb/rcommreference";
        /// <summary>
        /// Storage key for the read remote logs value.
        /// </summary>
        public const string READREMOTELOGS = @"/martiniweb/readremotelogs";
        /// <summary>
        /// This is to store metadata of the devices with features - used for next gen navigation flow
        /// </summary>
        public const string DEVICES_WITH_FEATURES = @"/martiniweb/devicesWithFeatures";
        /// <summary>
        /// URL to the place in CSSChina we can purchase a Harmony Hub
        /// </summary>
        public const string HARMONY_HUB_PURCHASE_URL = @"/martiniweb/harmonyhubpurchaseurl";
        /// <summary>
        /// URL to the place in CSSChina we can purchase a Harmony Touch
        /// </summary>
        public const string HARMONY_TOUCH_PURCHASE_URL = @"/martiniweb/harmonytouchpurchaseurl";
        /// <summary>
        /// URL to the place in CSSChina we can purchase a Harmony Smart Control
        /// </summary>
        public const string HARMONY_SMARTCONTROL_PURCHASE_URL = @"/martiniweb/harmonysmartcontrolpurchaseurl";
        /// <summary>
        /// URL to the place in CSSChina we can purchase an Ultimate One
        /// </summary>
        public const string HARMONY_ULTIMATEONE_PURCHASE_URL = @"/martiniweb/harmonyultimateonepurchaseurl";
        /// <summary>
        /// URL to the place in CSSChina we can purchase a Smart Keyboard
        /// </summary>
        public const string HARMONY_SMARTKEYBOARD_PURCHASE_URL = @"/martiniweb/harmonysmartkeyboardpurchaseurl";
        /// <summary>
        /// URL to the place in CSSChina we can purchase a Standalone Pimento (Cosmo)
        /// </summary>
        public const string HARMONY_STANDALONE_PIMENTO_PURCHASE_URL = @"/martiniweb/harmonystandalonepimentopurchaseurl";
        /// <summary>
        /// Key to store the scheduled maintenance information
        /// </summary>
        public const string SCHEDULED_MAINTENANCE = @"/martiniWeb/scheduledmaintenance";
        /// <summary>
        /// Flag for optimal mobile setup functionality
        /// </summary>
        public const string ISSUPPORTSMOBILESETUP = @"/martiniweb/SupportsJRFMobileSetup";
        /// <summary>
        /// Flag for direct loggly posting functionality
        /// </summary>
        public const string ALLOWDIRECTLOGGLYPOSTING = @"/martiniweb/allowDirectLogglyPosting";
        /// <summary>
        /// Flag to check the devices that support Keyboard Text Entry
        /// </summary>
        public const string ISKEYBOARDTEXTENTRYDEVICES = @"/martiniWeb/isKeyboardTextEntryDevices";

        /// <summary>
        /// are DSC navigated ip mapDevices
        /// </summary>
        public const string TEMP_IPMAP_DEVICE_LISTS = @"/temp/ipMapDeviceLists";

        /// <summary>
        /// is DSC navigated from nest message
        /// </summary>
        public const string NAVIGATED_FROM_NESTMESSAGE = @"/temp/IsNavigatedFromNestMessage";

        /// <summary>
        /// Time server ULR for logging timestamps
        /// </summary>
        public const string TIME_SERVER_URL = @"/martiniweb/TimeServerUrl";

        /// <summary>
        /// Key to store the logging service url
        /// </summary>
        public const string LOGGING_SERVICE_URL = @"/martiniweb/LoggingServiceUrl";

        /// <summary>
        /// Key to store the logging service api key
        /// </summary>
        public const string LOGGING_SERVICE_API_KEY = @"/martiniweb/LoggingServiceApiKey";
        
        /// <summary>
        /// User data consent - continue to send usage data to Calbelia
        /// </summary>
        public const string USER_DATA_CONSENT = @"martiniweb/UserDataConsent";

        /// <summary>
        /// Hue Link button pushed
        /// </summary>
        public const string HUE_AUTHORIZED = @"/martiniWeb/HueAuthorized";

        /// <summary>
        /// Lutron Bridge Link pushed
        /// </summary>
        public const string LUTRON_AUTHORIZED = @"/martiniWeb/LutronAuthorized";

        /// <summary>
        /// Lifx Token created
        /// </summary>
        public const string LIFX_AUTHORIZED = @"/martiniWeb/LifxAuthorized";

        /// <summary>
        /// Wemo Authorized
        /// </summary>
        public const string WEMO_AUTHORIZED = @"/martiniWeb/WemoAuthorized";

        /// <summary>
        /// Nest Authorized
        /// </summary>
        public const string NEST_AUTHORIZED = @"/martiniWeb/NestAuthorized";

        /// <summary>
        /// SmartThings Authorized
        /// </summary>
        public const string SMARTTHINGS_AUTHORIZED = @"/martiniWeb/SmartThingsAuthorized";

        /// <summary>
        /// Honeywell Authorized by user
        /// </summary>
        public const string HONEYWELL_AUTHORIZED = @"/martiniWeb/HoneywellAuthorized";

        /// <summary>
        /// Rheem Authorized by user
        /// </summary>
        public const string RHEEM_AUTHORIZED = @"/martiniWeb/RheemAuthorized";

        /// <summary>
        /// Authorized Flag for PEQ HAD Provider
        /// </summary>
        public const string PEQ_AUTHORIZED = @"/martiniWeb/PEQAuthorized";

        /// <summary>
        /// Authorized Flag for August HAD Provider
        /// </summary>
        public const string AUGUST_AUTHORIZED = @"/martiniWeb/AugustAuthorized";

        /// <summary>
        /// Authorized Flag for Insteon HAD Provider
        /// </summary>
        public const string INSTEON_AUTHORIZED = @"/martiniWeb/InsteonAuthorized";

        /// <summary>
        /// Authorized Flag for Qivicon HAD Provider
        /// </summary>
        public const string QIVICON_AUTHORIZED = @"/martiniWeb/QiviconAuthorized";

        /// <summary>
        /// Authorized Flag for Ecobee HAD Provider
        /// </summary>
        public const string ECOBEE_AUTHORIZED = @"/martiniWeb/EcobeeAuthorized";

        /// <summary>
        /// Authorized Flag for HunterDouglas PowerView HAD Provider
        /// </summary>
        public const string HUNTERDOUGLAS_AUTHORIZED = @"/martiniWeb/HunterDouglasAuthorized";

        /// <summary>
        /// Stores the policy data
        /// </summary>
        public const string POLICY_DATA = @"/martiniWeb/PolicyData";

        /// <summary>
        /// Stores the end of life date of the Olive Range of Products
        /// </summary>
        public const string OLIVE_EOL_DATE = @"/martiniWeb/OliveEOLDate";        

        /// <summary>
        /// HarmonySupportUrl storage key.
        /// </summary>
        public const string HARMONY_SUPPORT_URL = @"/martiniWeb/HarmonySupportUrl";

        /// <summary>
        /// Portal Account Creation
        /// </summary>
        public const string INSTALLERINFO = @"/martiniWeb/InstallerInfo";

        /// <summary>
        /// Key that stores the BaseUrl of home automation providers
        /// </summary>
        public const string HOMEAUTOMATION_BASE_URL = @"/martiniWeb/HAServicesBaseUrl";

        /// <summary>
        /// Support Link for Harmony Extender
        /// </summary>
        public const string HARMONY_HUB_EXTENDER_SUPPORTLINK = @"/martiniweb/HarmonyExtenderSupportLink";

        /// <summary>
        /// Support Link for Upgrades
        /// </summary>
        public const string UPGRADES_SUPPORTLINK = @"/martiniweb/UpgradesSupportLink";

        /// <summary>
        /// Key that stores the bucket ID of the Mobile Domain
        /// </summary>
        public const string MOBILE_BUCKET = @"/martiniweb/MobileBucket";
        /// <summary>
        /// Key that stores the base uri of the Mobile Domain
        /// </summary>
        public const string MOBILE_BASE_URI = @"/martiniweb/MobileBaseUri";
        /// <summary>
        /// Key that stores the Mobile password reset page uri
        /// </summary>
        public const string MOBILE_PASSWORD_RESET_PAGE_URI = @"/martiniweb/MobilePasswordResetPageUri";
        /// <summary>
        /// Key that stores the mobile document uri
        /// </summary>
        public const string MOBILE_DOCUMENT_URI = @"/martiniweb/MobileDocumentUri";

        /// <summary>
        /// Key to store base URL of content server
        /// </summary>
        public const string CONTENT_BASE_URL = @"/martiniWeb/BaseURLPath";
        /// <summary>
        ///  Ley to store Image base URL
        /// </summary>
        public const string CONTENT_IMAGE_URL = @"/martiniWeb/ImageURLPath";
        /// <summary>
        /// Content AUthorization key
        /// </summary>
        public const string CONTENT_AUTH_KEY = @"/martiniWeb/AUTHKEYPath";
        /// <summary>
        /// Key to store User profile
        /// </summary>
        public const string CONTENT_USERPROFILE = @"/martiniWeb/UserProfile";
        /// <summary>
        /// Key to store Country
        /// </summary>
        public const string CONTENT_COUNTRY = @"/martiniWeb/ContentFavoriteSupportedCountry";
        /// <summary>
        /// Key to store content country and locale data
        /// </summary>
        public const string CONTENT_COUNTRY_LOCALE = @"/martiniWeb/ContentCountryLocale";
        /// <summary>
        /// Key to store list of Countries where content services are supported
        /// </summary>
        public const string CONTENT_ALLCOUNTRIES = @"/martiniWeb/ContentFavoriteSupportedAllCountries";
        /// <summary>
        /// Key to store selected provider in the favorite channels flow
        /// </summary>
        public const string SELECTED_PROVIDER = @"/martiniWeb/ContentFavoriteSelectedProvider";
        /// <summary>
        /// Key to store  selected postal code in the favorite channels flow
        /// </summary>
        public const string SELECTED_POSTALCODE = @"/temp/ProviderPostalCode";

        /// <summary>
        /// When the user navigate directly from activity screen to Favorite channel progress flow:  link in alert popup
        /// </summary>
        public const string RETURNINGUSER_FAVORITECHANNEL = @"/martiniWeb/FavoriteChannelReturningUser";

        /// <summary>
        /// When the user navigate directly from activity screen to Add provider flow : Add more provider in the alert popup
        /// </summary>
        public const string RETURNINGUSER_ADDMOREFAVORITE = @"/martiniWeb/FavoriteChannelAddMoreFavorite";

        /// <summary>
        /// When the user navigate directly from activity screen to Organize channel progress flow: link in alert popup
        /// </summary>
        public const string RETURNINGUSER_ORGANIZECHANNEL = @"/martiniWeb/OrganizeChannelReturningUser";

        /// <summary>
        /// When the user navigate directly from activity screen to User feature flow: link in alert popup
        /// </summary>
        public const string RETURNINGUSER_USERFEATURE = @"/martiniWeb/UserFeatureReturningUser";

        /// <summary>
        /// When the user tries to navigate to favorite channels screen with an content service enabled activity and no provider configured: link in confirmation popup
        /// </summary>
        public const string RETURNINGUSER_NOPROVIDER = @"/martiniWeb/OrganizeChannelNoProvider";


        /// <summary>
        /// Key to  pass HA Activities
        /// </summary>
        public const string TEMP_HA_ACTIVITIES = @"/martiniWeb/HAActivities";

        /// <summary>
        /// Key to get the content device profile
        /// </summary>
        public const string TEMP_CONTENT_DEVICEPROFILE = "temp/DeviceProfile";
        /// <summary>
        /// Key to get the content device profile
        /// </summary>
        public const string TEMP_CONTENT_USERPROFILE = "temp/UserProfile";

        /// <summary>
        /// Key to access the element which has user input while tuning.
        /// </summary>
        public const string TEMP_TUNING_ACTIVITIY = @"/temp/tuningActivity";

        /// <summary>
        /// Key to access the element which has user input while tuning w.r.t accountController.
        /// </summary>
        public const string TEMP_INFO_ACCOUNTCONTROLLER = @"/temp/InfoForAccountController";

        /// <summary>
        /// Key to access the element which has user input while tuning w.r.t accountController for remote web site
        /// </summary>
        public const string TEMP_INFO_ACCOUNTCONTROLLER_REMOTESSITE = @"/temp/InfoForAccountControllerRemotesSite";

        /// <summary>
        /// DocumentService Url storage key
        /// </summary>
        public const string DOCUMENT_SERVICE_URL = @"/martiniWeb/DocumentServiceUrl";

        /// <summary>
        /// RestApi Json2 client type Id  storage key
        /// </summary>
        public const string RESTAPI_Json2CLIENTTYPEID = @"/martiniWeb/RestApiJson2ClientTypeId";

        /// <summary>
        /// Key to access the service that would retrieves georestrictions.
        /// </summary>
        public const string GEORESTRICTIONS_SERVER_URL = @"/martiniweb/GeorestrictionsServerUrl";

        /// <summary>
        /// Key to access the temp list of manually entered inputs during private adddevice flow
        /// </summary>
        public const string TEMP_YOURINPUT_LIST = @"temp/privateadddevice/yourInputList";

        /// <summary>
        /// Key to access the selected command that needs to be removed/learned during private adddevice flow
        /// </summary>
        public const string TEMP_COMMAND_TOLEARN = @"temp/privateadddevice/commandToLearn";

        /// <summary>
        /// Key to access the selected command name to add or remove
        /// </summary>
        public const string TEMP_ADDORFIXCOMMAND_SELECTEDCOMMANDNAME = @"temp/addorfixcommand/selectedcommandname";

        /// <summary>
        /// Key to access the boolean variable saying whether the user had removed or learned the command
        /// </summary>
        public const string TEMP_ADDORFIXCOMMAND_ISREMOVED = @"temp/addorfixcommand/IsLearned";

        /// <summary>
        /// Key to access the temp value when we show the commands for input screen
        /// </summary>
        public const string TEMP_ADDDEVICE_SHOWINPUTCOMMAND = @"temp/privateadddevice/showinputcommand";

        /// <summary>
        /// Key to access the temp value for down arrow key
        /// </summary>
        public const string TEMP_ADDDEVICE_MOVEDOWNCOMMAND = @"temp/privateadddevice/movedowncommand";

        /// <summary>
        /// Key to access the temp value for up arrow key
        /// </summary>
        public const string TEMP_ADDDEVICE_MOVEUPCOMMAND = @"temp/privateadddevice/moveupcommand";

        /// <summary>
        /// Key to access the temp value for showing selected command
        /// </summary>
        public const string TEMP_ADDDEVICE_SELECTCOMMAND = @"temp/privateadddevice/selectcommand";

        /// <summary>
        /// Key to access the count for commands already taught to the HR by this user.
        /// </summary>
        public const string TEMP_PRIVATEDEVICE_TAUGHTCOMMANDS = @"temp/privateadddevice/taughtcommand";

        /// <summary>
        /// Key to access the temp value for flowpath in add device
        /// </summary>
        public const string TEMP_DEVICE_FLOWPATH = @"temp/adddevice/adddeviceflowpath";

        /// <summary>
        /// Key to access the temp item for user power feature
        /// </summary>
        public const string TEMP_USERPOWERFEATURE = @"temp/adddevice/userpowerfeature";

        /// <summary>
        /// Key to access the temp item for user input feature
        /// </summary>
        public const string TEMP_USERINPUTFEATURE = @"temp/adddevice/userinputfeature";

        /// <summary>
        /// Key to access the temp value for selecting powe rinformation for an device
        /// </summary>
        public const string TEMP_SETTINGS_SELECTPOWERONANDOFF = @"temp/settings/selectpoweronandoff";

        /// <summary>
        /// Key to access the temp value for selecting poweron information for an device
        /// </summary>
        public const string TEMP_SETTINGS_SELECTPOWERON = @"temp/settings/selectpoweron";

        /// <summary>
        /// Key to access the temp value for selecting poweroff information for an device
        /// </summary>
        public const string TEMP_SETTINGS_SELECTPOWEROFF = @"temp/settings/selectpoweroff";

        /// <summary>
        /// Key to store list of commands which needs to be taught to HR.
        /// </summary>
        public const string TEMP_POWERCOMMANDS_TOLEARN = @"temp/privateadddevice/fullteachpowercommands";

        /// <summary>
        /// This is used to update the last operation for the language change.
        /// </summary>
        public const string TEMP_ADDDEVICE_UPDATELANGUAGEOPERATION = @"temp/UpdateLanguageOperation";

        /// <summary>
        /// Key to store the current Dashboard selected activity
        /// </summary>
        public const string TEMP_DASHOBOARD_SELECTEDACTIVITY = @"temp/DashboardSelectedActivity";
        /// <summary>
        /// Key to store the current Dashboard selected device
        /// </summary>
        public const string TEMP_DASHOBOARD_SELECTEDDEVICE = @"temp/DashboardSelectedDevice";
        /// <summary>
        /// Key to store the UserModeMappings. 
        /// </summary>
        public const string TEMP_USERMODEMAPPINGS = @"temp/UserModeMappings";

        /// <summary>
        /// This path is to keep the dongle device which replaces the dongle device using saved configuration.
        /// </summary>
        public const string TEMP_DASHBOARD_DONGLE_DEVICE = @"temp/DashboardDongleDevice";

        /// <summary>
        /// This path is used to store the dongle device replacement device which is selected by user.
        /// </summary>
        public const string TEMP_DASHBOARD_SELECTED_DONGLE_DEVICE = @"temp/AddDeviceSelectedDongleDevice";

        /// <summary>
        /// This path is to indentify whether the dongle device is attached to anyother activity.
        /// </summary>
        public const string TEMP_ISDONGLEDEVICE_ATTACHED = @"temp/DashboardIsDongleDeviceAttached";

        /// <summary>
        /// Key to store the UserFeatureStore
        /// </summary>
        public const string TEMP_USERFEATURESTORE = @"temp/UserFeatureStore";

        /// <summary>
        /// Key to store the roomname of an device, which helps in making the extra value as "roomname"
        /// </summary>
        public const string TEMP_ROOMNAME = @"temp/roomname";

        /// <summary>
        /// Key to store the Activity Store for the new activity add flow
        /// </summary>
        public const string TEMP_ACTIVITYSTORE = @"temp/activityStore";

        /// <summary>
        /// Key to store the Activity Setup Flow for the new activity add flow
        /// </summary>
        public const string TEMP_ACTIVITYSETUPFLOW = @"temp/ActivitySetupFlow";

        ///<summary>
        /// Key of the value used to determine which screen to navigate to when clicking a activity input
        /// </summary>
        public const string TEMP_ACTIVITY_INPUT_SELECTED = @"temp/AcitivtyInputSelected";

        /// <summary>
        /// Key to store the Device Store for the adddevice wizard
        /// </summary>
        public const string TEMP_DEVICESTORE = @"temp/deviceStore";

        /// <summary>
        /// Key to store the Device Setup Flow for the adddevice wizard
        /// </summary>
        public const string TEMP_DEVICESETUPFLOW = @"temp/deviceSetupFlow";

        /// <summary>
        /// key to indicate the selected input from Edit device.
        /// </summary>
        public const string TEMP_SETTINGS_SELECTED_INPUT = @"temp/settings/selectecinput";

        /// <summary>
        /// max file size allowed for favourite channel custom images in bytes. As radio button is selected, file size validation is 2 MB.
        /// </summary>
        public const string TEMP_ALLOWED_FAVORITE_CHANNEL_IMAGE_SIZE = "2097152";

        /// <summary>
        /// max file size allowed for custom background   custom images in bytes. Allowed file size is 5 MB.
        /// </summary>
        public const string TEMP_ALLOWED_REMOTE_BACKGROUND_IMAGE__SIZE = "5242880";

        /// <summary>
        /// Constant to save the  favorite channel list for an user.
        /// </summary>
        public const string TEMP_FAVORITECHANNELLIST = @"temp/favoritechannellist";
        /// <summary>
        /// This is used to hold the mapping for the specified button mapping.
        /// </summary>
        public const string TEMP_BUTTON_MAPPING_LIST = @"temp/button/mappinglist";
        /// <summary>
        /// To hold the current mapping of the button when there is an change between the initial mapping and thecurrent.
        /// </summary>
        public const string TEMP_ORIGINAL_BUTTON_MAPPING_LIST = @"temp/button/originalmappinglist";
        /// <summary>
        /// THis is used to hold the selected item in the buttoncustomization flows. There is gender / volume links in which 
        /// one of the 2 links is selected.
        /// </summary>
        public const string TEMP_BUTTONCUSTOMIZATION_SELECTEDITEM = @"temp/buttoncustomizationselecteditem";
        /// <summary>
        /// This is used in H200 -Bronx flow to indicate whether remote needs to be initialized via guided or 
        /// user managed flow.
        /// Guided in the sense - we go to Dashboard page.
        /// </summary>
        public const string IS_GUIDED = @"/martiniWeb/isGuided";

        /// <summary>
        /// This is used in H200 -Bronx flow to indicate whether remote is provisioned or not
        /// </summary>
        public const string IS_PROVISIONED = @"/martiniWeb/isProvisioned";

        /// <summary>
        /// This is used in H300/H200 Replacement flow scenario
        /// </summary>
        public const string IS_REPLACEMENTFLOW = @"/martiniWeb/isReplacementFlow";
        /// <summary>
        /// This is used in Teachir flow which is Martini embedded one to indicate
        /// whether its internal execution or external execution.
        /// </summary>
        public const string IS_ADDDEVICE_ADDCOMPUTER = @"/martiniWeb/isAddDeviceAddComputerFlow";

        /// <summary>
        /// Used to indicate that a sync attempt is in progress
        /// </summary>
        public const string SYNC_INPROGRESS = @"/martiniWeb/syncInProgess";
        /// <summary>
        /// Used to indicate if there is a conflict in sync and Profile Update is required to be handled in Martini UI
        /// </summary>
        public const string SYNC_CONFLICT_PROFILEUPDATE_REQUIRED = @"/martiniWeb/syncConflicProfileUpdatetHandled";
        /// <summary>
        /// Used to indicate that we just complated guided flow (first time setup)
        /// </summary>
        public const string SYNC_GUIDED_JUST_COMPLETED = @"/martiniWeb/syncGuidedJustCompleted";

        /// <summary>
        /// Represents the surface id of the surface marked active on hub
        /// </summary>
        public const string TEMP_ACTIVE_SURFACE_ID = @"/martiniWeb/surfaceId";
        /// <summary>
        /// Represent the teachIR Operation already computed and stored in Json object.
        /// </summary>
        public const string AUTOMATIONCONFIG_RESPONSE_HBUS = @"/martiniWeb/automationConfigResponseHbus";
        /// <summary>
        /// To store the automationConfigResult
        /// </summary>
        public const string AUTOMATIONCONFIG_RESPONSE = @"/martiniWeb/automationConfigResponse";
        /// <summary>
        /// Already captured teach it data from the other martini page.
        /// </summary>
        public const string AUTOMATIONCONFIG_DATA = @"/martiniWeb/automationConfig";
        /// <summary>
        /// This is used to represent whether the user has already chosen by 
        /// "Yes" to fix devices later during activity launch flow.
        /// 
        /// This is used for Device Decoupling after add Activity from Harmony Guided flow.
        /// </summary>
        public const string HAS_USER_OPTED_TOFIX_DEVICES_LATER = @"/martiniWeb/hasUserOptedToFixDevicesLater";
        /// <summary>
        /// To identify that the device fix flow is started because of having the Defaultlanguage commands for this device in IR Database
        /// <para> So there is no need to show Select Language screen</para>
        /// </summary>
        public const string IS_DEVICEFIXFLOW_INCORRECT_LANGUAGE = @"/martiniWeb/isDeviceFixFlowIncorrectLanguage";
        /// <summary>
        /// To identify that the device fix flow is started because of incorrect model number
        /// <para> to </para>
        /// </summary>
        public const string IS_DEVICEFIXFLOW_INCORRECT_MODELNUMBER = @"/martiniWeb/isDeviceFixFlowIncorrrectModelNumber";
        /// <summary>
        /// To identify that the device fix flow is started because of the incorrect model number and the selection remote is not possible
        /// </summary>
        public const string IS_DEVICEFIXFLOW_INCORRECT_MODELNUMBER_NOREMOTE = @"/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote";
        /// <summary>
        /// To identify that the device fix flow is started because of the teach commands from user preferred language flow was skipped ",,, 
        /// since no commands are found in IR Database for the user preferred language
        /// </summary>
        public const string IS_DEVICEFIXFLOW_INCORRECT_LANGUAGE_TEACH_COMMANDS_SKIPPED = @"/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped";
        /// <summary>
        /// To record that the user is going through the device fix flow after sync
        /// </summary>
        public const string IS_DEVICEFIXFLOW_INSYNC = @"/martiniWeb/IsDeviceFlowFromSync";
        /// <summary>
        /// To record that the user is going through the replacedevice flow
        /// </summary>
        public const string REPLACEDEVICEINFO = @"/martiniWeb/replaceDeviceInfo";
        /// <summary>
        /// To represent the selected device match in the context - during device fix flow
        /// </summary>
        public const string TEMP_SELECTED_DEVICE_MATCH = @"/martiniWeb/SelectedDeviceMatch";
        /// <summary>
        /// To represent the selected device match in the context - during Global device Fix
        /// </summary>
        public const string TEMP_SELECTED_DEVICE_MATCH_GLOBALDEVICE = @"martiniWeb/SelectedDeviceMatch_GlobalDevice";
        /// <summary>
        /// To keep the devices fixed in the active session
        /// </summary>
        public const string DEVICES_FIXED_IN_ACTIVESESSION = @"/martiniWeb/devicesFixedInActiveSession";
        /// <summary>
        /// To indicate that the flow skips from login directly to activities
        /// </summary>
        public const string IS_SKIPPING_FROM_LOGIN_TO_ACTIVITIES = @"/temp/SkipFromLoginToActivities";
        /// <summary>
        /// To indicate that the sync progress is completed
        /// </summary>
        public const string SYNC_PROGRESS_COMPLETED = @"/martiniweb/syncProgressCompleted";

        /// <summary>
        /// Whether the remote JustSelected/mutual inclusive choice in a same iperation
        /// </summary>
        public const string IS_REMOTE_JUST_SELECTED = @"/martiniWeb/isRemoteJustSelected";
        /// <summary>
        /// To remember if the household has to be retrieved from the server
        /// </summary>
        public const string IS_HOUSEHOLD_RETRIEVE_REQUIRED = @"/martiniWeb/isHouseholdRetrieveRequired";

        /// <summary>
        /// To remember the difference in the number of remotes in account vs on the remote.
        /// </summary>
        public const string REMOTES_STATE_INFO = @"/martiniWeb/remotesStateInfo";
        /// <summary>
        /// REcently replaced device, this is used in H200 to indicate whether to Merge the submitted
        /// profile with exisiting profile in Hospital, if this is true there is no need to merge.
        /// </summary>
        public const string NEW_REPLACEMENT_DEVICE = @"/martiniWeb/NewReplacementDevice";
        /// <summary>
        /// Represent the max remotes allowed in an account
        /// </summary>
        public const string MAX_REMOTES_PER_ACCOUNT = @"/martiniWeb/maxRemotesPerAccount";
        /// <summary>
        /// Represent the temp multi code validation value to check code being submitted with browse flow.
        /// </summary>
        public const string MULTI_CODE_DEFAULT_LANG_FLOW = @"/martiniWeb/multiCodeDefaultLangFlow";
        /// <summary>
        /// Represent the temp multi code validation value to check the code being added during AddDevice
        /// </summary>
        public const string MULTI_CODE_ADDDEVICE_FLOW = @"/martiniWeb/multiCodeAddDeviceFlow";

        /// <summary>
        /// Use this value to indicate if the application was already in the process of loading data from Martini.
        /// This is a temporary hack.
        /// </summary>
        public const string IS_MW_IN_PROCESS = @"/martiniWeb/isMWInProcess";

        /// <summary>
        /// To indicate if the last value in the journal was initialized.  Used by transfer of control.
        /// </summary>
        public const string TEMP_ORIGINAL_REMOTE_VIEW_NAVIGATION_SOURCE = @"/martiniWeb/originalRemoteViewNavigationSource";

        /// <summary>
        /// This is placed in the storage to indicate the entire BU " is impersonated.
        /// </summary>
        public const string IS_IMPERSONATED = "IsImpersonated";

        /// <summary>
        /// Key under the account path that records whether the account is Google authenticated.
        /// Because it is a const, the string is compiled into every caller, so changing it needs
        /// those callers rebuilt.
        /// </summary>
        public const string GOOGLE_AUTHENTICATED = "/martiniWeb/account/isgoogleauthenticated";
        ///<summary>
        /// Reset HLink Button flow gets initiated from the HLink Home page.
        ///</summary>
        public const string IS_RESETHLINKFLOW = @"/martiniWeb/isResetHLinkFlow";

        ///<summary>
        /// To determine if the  "changeIRLangFlow" is started or not .
        ///</summary>
        public const string CHANGE_IR_LANG_FLOW = @"/martiniWeb/changeIRLangFlow";
        ///<summary>
        /// To Confirm whether the changeIRLang is performed or not.
        ///</summary>
        public const string IS_CONFIRM_IR_FLOW = @"/martiniWeb/confirmIRFlow";
        /// <summary>
        /// Represent the flow about creation of an activity using select button function.
        /// </summary>
        public const string IS_ACTIVITY_BUTTON = @"/martiniWeb/isActivityButton";
        /// <summary>
        /// When support exists for multiple body brand/model,
        /// Use this key to indicate whether the body brand/model is changed or not, after search operation
        /// </summary>
        public const string TEMP_DEVICE_MATCHES = @"/temp/deviceMatches";
        
        /// <summary>
        /// Represent the key to store the operation, if the user carry on the operation that is going to supress search page.
        /// </summary>
        public const string TEMP_ADDDEVICE_OPERATION = @"/temp/addDeviceOperation";

        /// <summary>
        /// To determine the most recent device in the hospitaliy session.
        /// </summary>
        public const string TEMP_MOST_RECENT_DEVICE = @"/temp/mostRecentDevice";
        /// <summary>
        /// To indicate whether select langauge is needed after the code is entered.
        /// Where Selected Language is the Default language , tehefore we get the Select Langugage all the time. 
        /// There is no need of Select Language screen.
        /// </summary>
        public const string TEMP_SELECTED_LANGUAGE_COMMANDS = @"/temp/selectedLanguageCommands";
        /// <summary>
        /// Need to store the following things  in electra-- key will be diff
        /// </summary>
        public const string TEMP_SELECTED_DEVICE_ID = @"temp/selectedDevice";
        /// <summary>
        /// This is the URL for the simulation and used it with WebBrowser
        /// </summary>
        public const string TEMP_SIMULATION_DOWNLOADURL = @"temp/simulationDownloadUrl";

        /// <summary>
        /// The key in local storage to get the global language version
        /// </summary>
        public const string TEMP_GLOBAL_LANGUAGE_VERSION_ID = @"temp/globalLanguageVersionId";

        /// <summary>
        /// Key to pass private device input list between views
        /// </summary>
        public const string TEMP_PRIVATE_DEIVCE_INPUTLIST = @"temp/privatedeviceinputList";
        /// <summary>
        /// Key to pass public cardset commands between views
        /// </summary>
        public const string TEMP_COMMANDSTORE = @"temp/CommandStore";
        /// <summary>
        /// When we need to select device which is in temporary mode and need to add more commands as part of
        /// Private Add Device.
        /// Only used in temporary mode case.
        /// </summary>
        public const string TEMP_SELECTED_DEVICE = @"temp/selectedDevice";
        /// <summary>
        /// This is used to store the temporary webURI
        /// </summary>
        public const string TEMP_WebURI = @"temp/WebURI";

        /// <summary>
        /// Key to store the default global language version
        /// </summary>
        public const string TEMP_DEFAULT_GLOBAL_LANGUAGE_VERSION_ID = @"temp/defaultGlobalLanguageVersionId";

        /// <summary>
        /// Grouped Multi-Room Speak Name
        /// </summary>
        public const string TEMP_GROUPED_SPEAKER = @"temp/groupedSpeaker";

        /// <summary>
        /// The temp logout page storage key.
        /// </summary>
        public const string TEMP_LOGOUT = @"DoNotLogin";
        /// <summary>
        /// The temp pairing parameter page storage key.
        /// </summary>
        public const string TEMP_PAIRING_PARAMETER = @"PairingParameter";
        /// <summary>
        /// The temp channel changing device page storage key
        /// </summary>
        public const string TEMP_CHANNELCHANGINGDEVICE = @"ChannelChangingDevice";
        /// <summary>
        /// The temp button customization device page storage key.
        /// </summary>
        public const string TEMP_BUTTONCUSTOMIZATIONDEVICE = @"ButtonCustomizationDevice";
        /// <summary>
        /// The used email from the yahoo forgetten password login page to go to reset password page.
        /// </summary>
        public const string TEMP_EMAIL_ADDRESS = @"ForgottenPasswordEmailAddress";
        /// <summary>
        /// The security question from the yahoo forgetten password to pass to the change password page to show question id for security question.
        /// </summary>
        public const string TEMP_SECURITY_QUESTION = @"ForgottenPasswordSecurityQuestion";
        /// <summary>
        /// Used to determine if the adddevice from the model search should go directory to private adddevice flow.
        /// </summary>
        public const string TEMP_MODELSEARCH_ON_NODEVICES = @"AddDeviceIfNoDevices";
        /// <summary>
        /// Used to hold the ConfirmIR page's next task.
        /// </summary>
        public const string TEMP_CONFIRMIR_NEXTTASK = @"ConfirmIrNextTask";
        /// <summary>
        /// Used to determine if the ADD Activity from Watch tv should go directly to AddWatchTv flagy if no ledty/lepla device.
        /// </summary>
        public const string TEMP_WATCHTV_ON_VALIDDEVICES = @"AddWatchTvOnValidDevices";
        /// <summary>
        /// Used for the  navigation of setup buttons if in execute commands the capability is learnlcdcommands.
        /// </summary>
        public const string TEMP_LCDCOMMANDS = @"lcdcommands";
        /// <summary>
        /// Used for the  navigation of setup buttons if current invocation is an external invocation.
        /// </summary>
        public const string TEMP_EXTERNALINVOCATION = @"temp/ExternalInvocation";

        /// <summary>
        /// LCD buttons that need to be teached in SetupButtons flow.
        /// </summary>
        public const string TEMP_LCDBUTTONS = @"temp/lcdbuttons";

        /// <summary>
        /// Used for the  navigation of setup buttons if in execute commands the capability is teachcommand.
        /// </summary>
        public const string TEMP_TEACHCOMMAND_FLOW = @"temp/teachCommandFlow";


        /// <summary>
        /// The flow in the sync view model/ sync general purpose flow.
        /// </summary>
        public const string TEMP_SYNCSTATE = @"temp/syncstate";

        /// <summary>
        /// From martini remote gallery.
        /// </summary>
        public const string TEMP_FROM_REMOTEGALLERY = @"temp/FromRemoteGallery";
        /// <summary>
        /// Used when the user is in a new user case to not add unnecesary steps. He will navigate back to the first account screen not the user type screen.
        /// </summary>
        public const string TEMP_HAS_ONE_ACCOUNT_IN_NEW_USER_STATE = @"temp/HasOneAccountInNewUserState";

        /// <summary>
        /// Used fro the Execute Commands page to enable variable input command group for variable input capabilities and unlock input the code.
        /// </summary>
        public const string TEMP_HASINPUTNEXTFEATURE = @"temp/AddDeviceHasInputNext";

        /// <summary>
        /// Used to get provider id from super class
        /// </summary>
        public const string TEMP_CONTENT_PROVIDER_ID = @"ProviderId";

        /// <summary>
        /// Release Notes for Martini
        /// </summary>
        public const string IS_RELEASENOTES_FLOW = @"martiniWeb/ReleaseNotes";

        /// <summary>
        /// While cancelled an activity when activity does start.
        /// </summary>
        public const string TEMP_CANCELLED_ACTIVITY = @"CancelledActivity";

        /// <summary>
        /// Is the next flow IPScanManager
        /// </summary>
        public const string TEMP_NAVIGATED_FROM_IPSCANMANAGER = @"temp/NavigatedFromIpScanManager";

        /// <summary>
        /// To pupulate devices when navigating from DSC to Dashboard.
        /// </summary>
        public const string TEMP_DO_REFRESH_IN_DASHBOARD = @"temp/DoRefreshInDashboard";

        /// <summary>
        /// Flask setup button mapping for volume buttons specifically for virtual channel
        /// </summary>
        public const string TEMP_FLASKVOLUMESETUPBUTTONMAPPING = @"temp/FlaskVolumeSetupButtonMappting";

        /// <summary>
        /// Flask setup button mapping for watch tv buttons
        /// </summary>
        public const string TEMP_FLASKWATCHTVSETUPBUTTONMAPPING = @"temp/FlaskWatchTvSetUpButtomMapping";

        /// <summary>
        /// Flask setup button mapping for customized buttons
        /// </summary>
        public const string TEMP_FLASKCUSTOMIZEBUTTONMAPPING = @"temp/FlaskCustomizeSetUpButtomMapping";

        /// <summary>
        /// Button mapping flask
        /// </summary>
        public const string TEMP_BUTTONMAPPING = @"temp/FlaskButtonMapping";

        /// <summary>
        /// To store Locales temporarily
        /// </summary>
        public const string TEMP_LOCALES = @"temp/Locales";
        /// <summary>
        /// To store selected Locale temporarily
        /// </summary>
        public const string TEMP_SELECTEDLOCALE = @"temp/Locale";
        /// <summary>
        /// To store Countries temporarily
        /// </summary>
        public const string TEMP_COUNTRIES = @"temp/Countries";

        /// <summary>
        /// Key that is used to indicate the frmware version is at least version that supports updating keyboard layout.
        /// </summary>
        public const string KEYBOARDLAYOUTPROPERTY = @"keyboard_layout";

        /// <summary>
        /// Used to store the Flask flow that a user has impersonated on
        /// </summary>
        public const string TEMP_FLASKFLOW = @"temp/Flaskflow";

        /// <summary>
        /// Used to identify the commands which are of HID type.
        /// </summary>
        public const string HIDCOMMANDSUBSTRING = @"HID_";

        /// <summary>
        /// Temp Marker when user is in selecting the template for an existing device for switching.
        /// </summary>
        public const string IS_REPLACESPRITEFLOW = @"temp/replacespriteflow";

        /// <summary>
        /// store the remote sync required value while navigating to Teach progress stay
        /// </summary>
        public const string TEMP_REMOTE_SYNC_REQUIRED_VALUE_STORED = @"temp/setremotesyncrequiredvaluestoredindb";
        /// <summary>
        /// This is used to identify that current flow is enable wifi/configure wifi flow. This indicates that the user is in the configure wifi/hue/teacher wifi flow and if we logout, we do not magically throw them to the normal remote experience.
        /// </summary>
        public const string ENABLE_WIFI_FLOW = @"/martiniWeb/EnableWifiFlow";
               /// <summary>
        /// This is used to know whether the hub firware is downloading when redirecting from MacOSX after completing the eula flow.
        /// </summary>
        public const string IS_DOWNLOADING_HUBFIRMWARE_IN_HARMONYTOUCHPLUS = @"/martiniweb/HubFirmwareDownloading";
        /// <summary>
        /// Key to store the Hub Firmware version on Server
        /// </summary>
        public const string HUB_FIRMWARE_VERSION_ON_SERVER = @"/martiniWeb/hubFirmwareVersionOnServer";
        /// <summary>
        /// This is used to show whether we need show the popup for HUB
        /// </summary>
        public const string HUB_FIRMWARE_UPDATE_REQUIRED = @"martiniWeb/HubFirmwareUpdateRequired";

        /// <summary>
        /// This is used to know whether we are connected to wi-fi or not
        /// </summary>
        public const string IS_WIFI_CONNECTED = @"martiniWeb/WifiConnected";

        /// <summary>
        /// Indicates the FW upgraded from V4 to V5
        /// </summary>
        public const string IsSyncRecoveryFlow = @"martiniWeb/IsSyncRecoveryFlow";

        /// <summary>
        /// Indicates the login id of the user
        /// </summary>
        public const string LOGIN_ID = @"martiniWeb/LOGIN_ID";

        /// <summary>
        /// Indicates the wifi connected for Repair
        /// </summary>
        public const string IsSyncRepairFlow = @"martiniWeb/IsSyncRepairFlow";
        
        /// <summary>
        /// Indicates Priamry mode flow. This starts as part if FormTool4 orchestration or as part of FirmwareUpgradeOnly(V4toV5) JRF flow
        /// </summary>
        public const string IsHubModeFirmwareUpgradeFlow = @"martiniWeb/IsHubModeFirmwareUpgradeFlow";

        /// <summary>
        /// Indicate the possibility of the user cancelling the flow without connecting to the wifi ,disconnects the hub wifi if at all
        /// </summary>
        public const string IsReturningUserHubModeWifiDisconnectAndCancelFlow = @"martiniWeb/IsReturningUserHubModeWifiDisconnectAndCancelFlow";

        /// <summary>
        /// Indicates during Syncing error was greater two times so we are showing connect to wifi instead of try again message
        /// </summary>
        public const string IsHubModeSyncErrorConfigureWifiFlow = @"martiniWeb/IsHubModeSyncErrorConfigureWifiFlow";

        /// <summary>
        /// Indicate the Configuration to use for Sync, Login or Setting - Tiny Team Enhancement
        /// </summary>
        public const string SyncProgressConfig = @"martiniWeb/SyncProgressConfig";

        /// <summary>
        /// Indicate whether DeviceinfoDownload is required
        /// </summary>
        public const string RemoteDeviceInfo = @"martiniWeb/RemoteDeviceInfo";

        /// <summary>
        /// This represents whether will need to show prototype-hub pair screen
        /// </summary>
        public const string IsPairController = @"martiniWeb/IsPairController";


        /// <summary>
        /// This represents whether user selected unMapped button in buttonMapping Screen/Customization Screen.
        /// </summary>
        public const string IS_BUTTON_NOTMAPPED_SELECTED = @"martiniweb/ButtonUnMapped";
        /// <summary>
        /// This represents whether user selected configured HUE button in Virtual Channel Screen.
        /// </summary>
        public const string Is_Hue_Configured_Button = @"martiniweb/hueConfiguredButton";
        /// <summary>
        /// Key to store the name of firmware update patch file
        /// </summary>
        public const string HubFirmwarePatchPath = @"martiniWeb/HubFirmwarePatchPath";

        /// <summary>
        /// Determines whether the user is going through fwupgrade flow for TOUCH or ULTIMATE_ONE harmonyHub exclusively.
        /// </summary>
        public const string IsTouchOrUltimateOneUpgradeFlow = @"martiniWeb/IsTouchOrUltimateOneUpgradeFlow";      

        /// <summary>
        /// Determines whether the user is going through fwupgrade flow for Cosmo(Pimento).
        /// </summary>
        public const string IS_COSMO_UPGRADE_FLOW = @"martiniWeb/IsCosmoUpgradeFlow";
        /// <summary>
        /// Determines whether the user is going through fwupgrade flow for SmartKeyBoard.
        /// </summary>
        public const string IS_SMARTKEYBOARD_UPGRADE_FLOW = @"martiniWeb/IsSmartKeyboardUpgradeFlow";

        /// <summary>
        /// Determines whether the user is going through fwupgrade flow for Mooshead.
        /// </summary>
        public const string IS_MOOSEHEAD_UPGRADE_FLOW = @"martiniWeb/IsMooseHeadUpgradeFlow";

        /// <summary>
        /// Determines whether the user is going through device addition for Mooshead after error in ipscan.
        /// </summary>
        public const string IS_GUIDED_MOOSEHEAD_DEVICE_ADDITION_AFTER_IPSCAN = @"martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow";
        /// <summary>
        /// Determines whether the user is in fwupgrade flow for TOUCH to SmartControl upgrade.
        /// </summary>
        public const string IsTouchToSmartControlUpgradeFlow = @"martiniWeb/IsTouchToSmartControlUpgradeFlow";

        /// <summary>
        /// Determines the user is on this flow or not where the user upgraded to hub and is in remove hub
        /// flow after upgrading to ultimate one/smart control
        /// </summary>
        public const string IsUpgradedRemoveHubFlow = @"martiniWeb/IsUpgradedRemoveHubFlow";

        /// <summary>
        /// Determines the user is on this flow or not where the user upgraded to Smart Control and is in
        /// remove hub flow 
        /// </summary>
        public const string IsUpgradedRemoveSmartControlRemoteFlow = @"martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow";

        /// <summary>
        /// Indicates whether the upgrade from touch to remote is is of type ultimateone/smartcontrol
        /// </summary>
        public const string IsTouchOrUltimateOneUpgradedWithSmartControl = @"martiniWeb/IsTouchOrUltimateOneUpgradedWithSmartControl";


        /// <summary>
        /// Determines whether the user is going through fwupgrade flow for TOUCH or ULTIMATE ONE.
        /// </summary>
        public const string IsUpgradedRemoveRemoteFlow = @"martiniWeb/IsUpgradedRemoveRemoteFlow";
        /// <summary>
        /// This is used to determinne the status of provisioned hubs to enable wifi flow.
        /// </summary>
        public const string IS_PROVISIONEDHUB = @"/martiniWeb/isprovisionedhub";
        /// <summary>
        /// Stores the Value for Paired Hub which is used in Configure Wifi Flow
        /// </summary>
        public const string IS_PAIREDHUB = @"temp/ispairedhub";
        /// <summary>
        /// Check whter to call IsDeviceWithRemoteCoupleAccount in provisionrequired page
        /// </summary>
        public const string CHECK_FORPROVISIONED = @"temp/checkforprovisioned";
        /// <summary>
        /// Stores the current mode when user starts wifi flow Primary/ Configurable.
        /// Used in Change WifiPassword
        /// </summary>
        public const string SETUP_WIFI = @"temp/SetupWifi";
        /// <summary>
        /// Stores whether to display Templeton Overlay page for 3.6.x FW based hub's.Also stores the Static Url for Templeton page
        /// </summary>
        public const string DISPLAY_TEMPLETONOVERLAY = @"/temp/DisplayTempletonOverlay";

        /// <summary>
        /// True if user gets a reprovision error message, may not receive the message if he is on latest fw
        /// </summary>
        public const string REPROVISION_REQUIRED = @"temp/ReprovisionRequired";

        /// <summary>
        /// Indicatior for Conflict Sync/Guided Harmony Preparation Progress
        /// </summary>
        public const string IS_HTOUCH_CONFLICT_SYNC_INPROGRESS = @"martiniWeb/Conflict_Sync_InProgress";

        /// <summary>
        /// Represents whether Goto Harmony devices and activities are synced
        /// </summary>
        public const string ISHARMONYDEVICESANDACTIVITIESDONE = @"temp/IsHarmonyDevicesAndActivitiesDone";

        /// <summary>
        /// Represents if user backs out of import, this value will still be true
        /// </summary>
        public const string GATEWAYS_IMPORTED = @"martiniWeb/gatewaysImported";

        /// <summary>
        /// Indicates when the flow is from IPScan Page
        /// </summary>
        public const string CHECK_WRONG_HUB = @"temp/CheckWrongHub";
        /// <summary>
        /// Represents if user is backing out of import or if import is done.
        /// </summary>
        public const string IsImportDoneorBackinIPScan = @"martiniWeb/IsImportDoneorBackinIPScan";
        /// <summary>
        /// Represents if IR and IP mapping is done.
        /// </summary>
        public const string IsIRIPMappingDoneAlreadyInGuidedFlow = @"martiniWeb/IsIRIPMappingDoneAlreadyInGuidedFlow";
        /// <summary>
        /// Represents if what activity has navigated
        /// </summary>
        public const string TEMP_ACTIVITY = @"martiniWeb/TempActivity";
        /// <summary>
        /// temporary storage of true/false to provokes displaying of the setting browser page showing Mac 109 launch
        /// </summary>
        public const string IS_MAC109_BROWSERSETTINGS_SHOWN = @"temp/IsMacBrowserSettingsShown";    
        /// <summary>
        /// Represents the productidentifier
        /// </summary>
        public const string CurrentProductIdentifier = @"martiniWeb/CurrentProductIdentifier";

        /// <summary>
        /// Represents the scan flow of Ip Messaging Flos
        /// </summary>
        public const string IsIpDevicesScanFlow = @"martiniWeb/IsIpDevicesScanFlow";

        /// <summary>
        /// Represents the scan flow of Zigbee and Zwave Messaging Flos
        /// </summary>
        public const string IsZDevicesScanFlow = @"martiniWeb/IsZDevicesScanFlow";
        /// <summary>
        /// This gets set when we need EIT implementation for Zigbee and Zwave Devices in Guided Flow.
        /// </summary>
        public const string IsEditZigbeeZWaveDevice = @"martiniWeb/IsEditZigbeeZWaveDevice";

        /// <summary>
        /// Indicates whether the unit was unplugged during the firmware upgrade
        /// </summary>
        public const string IsUnitUnpluggedInFirmwareUpgrade = @"martiniWeb/IsUnitUnpluggedInFirmwareUpgrade";

        /// <summary>
        /// This holds the selected devices used for guided scanning and mapping ip-ir
        /// when choosing between olive and elantra hubs. This is required to retain the uniqueaddress of olive hubs 
        /// to uniqueaddress of devices based on the uniqueaddress of the selected elantra devices.
        /// </summary>
        public const string ScanSelectedHCPairDevices = @"martiniweb/scannedHCPairDevices";

        /// <summary>
        /// This holds the selected devices used for guided scanning and mapping ip-ir
        /// when choosing between OAuth based olive and elantra hubs. This is required to perform mapping between 
        /// ip and ir by sending uniqueaddress of olive hubs to uniqueaddress of devices based on the uniqueaddress of the selected elantra devices.
        /// </summary>
        public const string ScanSelectedHCOAuthDevices = @"martiniweb/scannedHCOAuthDevices";

        /// <summary>
        /// This holds the selected devices used for guided scanning and mapping ip-ir
        /// when choosing between HEPair based olive and pimento hubs. This is required to perform mapping between 
        /// ip and ir by sending uniqueaddress of olive hubs to uniqueaddress of devices based on the uniqueaddress of the selected elantra devices.
        /// </summary>
        public const string ScanSelectedHEPairDevices = @"martiniweb/scannedHEPairDevices";

        /// <summary>
        /// This holds the list of selected ip devices retrieved from the SSDP Scanning.
        /// </summary>
        public const string IPList = @"martiniWeb/IPList";


        /// <summary>
        /// This holds the selected ip devices from the SSDP Scanning.
        /// </summary>
        public const string IsIpMapFlow = @"martiniWeb/IsIpMapFlow";
        /// <summary>
        /// This holds the flag to enable/disable SSDP scan.
        /// </summary>
        public const string IsScanNowEnabled = @"martiniWeb/IsScanNowEnabled";

        /// <summary>
        /// Flag to ensure Scan Now button is enabled and the Manual IP entry is disabled after the IP Scan happens once in a session
        /// </summary>
        public const string EnableIPScanOncePerSession = @"martiniWeb/EnableIPScanOncePerSession";

        /// <summary>
        /// This holds the check whether device tab is clicked or not.
        /// </summary>
        public const string CheckDeviceTabClickedorNot = @"martiniWeb/CheckDeviceTabClickedorNot";

        /// <summary>
        /// Indicates whether the flow is WifiList to IpMap or IpScan view flow
        /// </summary>
        public const string IsWifiListToIpMapOrIpScanViewFlow = @"martiniWeb/IsWifiListToIpMapOrIpScanView";
        /// <summary>
        /// Indicates whether the current flow is done from IP device scan flow from the Scan Now popup.
        /// </summary>
        public const string IsIpDeviceScanFlowFromScanNowPopup = @"martiniWeb/IsIpDeviceScanFlowFromScanNowPopup";

        /// <summary>
        /// Indicates whether Add device button is clicked in wrong hub updation flow.
        /// </summary>
        public const string IsAddDeviceButtonClicked = @"martiniWeb/IsAddDeviceButtonClicked";

        /// <summary>
        /// Show 312 firmware update popup even if popup is displayed already.
        /// </summary>
        public const string Show312FirmwareUpdatePopUp = @"martiniWeb/Show312FirmwareUpdatePopUp";

        /// <summary>
        /// Indicates that the user navigated from the language picker page.
        /// </summary>
        public const string NavigatedFromLanguagePicker = @"martiniWeb/NavigatedFromLanguagePicker";

        /// <summary>
        /// Key for the household name. It has no leading slash, like the other "martiniWeb/..."
        /// keys near it, and so is not the same entry as "/martiniWeb/HouseHoldName".
        /// </summary>
        public const string HouseHoldName = @"martiniWeb/HouseHoldName";

        /// <summary>
        /// Key for the household default language. It pairs with HouseHoldName and uses the same
        /// slash-less prefix.
        /// </summary>
        public const string HouseHoldDefaultLanguage = @"martiniWeb/HouseHoldDefaultLanguage";

        /// <summary>
        /// Is the view navigated after the first time setup.
        /// </summary>
        public const string LanguagePickerSyncView = @"martiniWeb/SyncView";

        /// <summary>
        /// It helps us to handle the navigation from Martini Assign Mode Mapn Page to the Sync alert Pages on Sync Call Failure.
        /// </summary>
        public const string GuidedAssignModeMapFlow = @"temp/GuidedAssignModeMapFlow";                

        /// <summary>
        /// Indicates whether the signout process has started. This will be helpful to avoid certain race conditions that leads to unhandled exceptions
        /// </summary>
        public const string SignoutInProgress = @"temp/SignoutInProgress";

        /// <summary>
        /// This flag is to handle the Add Nest Flow before OAuth token has been obtained
        /// </summary>
        public const string IS_ADDNEST_FLOW = @"martiniWeb/AddNestFlow";

        /// <summary>
        /// This flag is to handle the Delete Nest Flow
        /// </summary>
        public const string IS_DELETENEST_FLOW = @"martiniWeb/DeleteNestFlow";

        /// <summary>
        /// This flag is to handle the Add Hue Flow before custom authentication was initiated.
        /// </summary>
        public const string IS_ADDHUE_FLOW = @"martiniWeb/AddHueFlow";

        /// <summary>
        /// This flag is to handle the delete Hue Flow before custom authentication was initiated.
        /// </summary>
        public const string IS_DELETEHUE_FLOW = @"martiniWeb/DeleteHueFlow";

        /// <summary>
        /// REMOTE_SETTINGS flow
        /// </summary>
        public const string REMOTE_SETTINGS = @"martiniWeb/RemoteSettings";

        /// <summary>
        /// DIDYOUMEAN_SELECTED_DEVICE flow
        /// </summary>
        public const string DIDYOUMEAN_SELECTED_DEVICE = @"martiniWeb/DIDYOUMEAN_SELECTED_DEVICE";

        /// <summary>
        /// Key for the login help shown after a successful login. It uses the slash-less
        /// "martiniWeb/" prefix, so it must be read back with this exact string.
        /// </summary>
        public const string SuccessLoginHelp = @"martiniWeb/SuccessLoginHelp";

        /// <summary>
        /// Temporarily persist the account id of the firmware popup flow.
        /// </summary>
        public const string FirmwarePopupAccountId = @"martiniWeb/FirmwarePopupAccountId";

        /// <summary>
        /// Temporarily persist the firmware sync flow.
        /// </summary>
        public const string FirmwareUpgradeSyncFlow = @"martiniWeb/FirmwareUpgradeSyncFlow";

        /// <summary>
        /// This indicates whether the current flow has come from Device Addition popup in Guided view.
        /// </summary>
        public const string IsIpDeviceScanFlowPopupInGuided = @"martiniWeb/IsIpDeviceScanFlowPopupInGuided";

        /// <summary>
        /// Controls Preview Discovery Javascript Engine attached to each REMOTE 
        /// </summary>
        public const string PreviewDiscoveryAccounts = @"martiniWeb/PreviewDiscoveryAccounts";

        /// <summary>
        /// Controls Preview Discovery Engine Runs For Every login
        /// </summary>
        public const string PreviewDiscoveryFlow = @"martiniWeb/PreviewDiscoveryFlow";

        /// <summary>
        /// Determines if the current device is connected to current remote for preview
        /// </summary>
        public const string PreviewDiscoveryConnectStatus = @"martiniWeb/PreviewDiscoveryConnectStatus";

        /// <summary>
        /// Represents Zones Flow Modes ( 1. New Online Flow , 2.New Offline Flow, 3. LastSynced Flow ) 
        /// </summary>
        public const string ZonesFlowMode =@"martiniWeb/ZonesFlowMode";

        /// <summary>
        /// Represents Zones For Addition -Copy Of Zones in MWStoreInfo, We pass the zones to Add Zones View.
        /// </summary>
        public const string ZonesForAddition = @"martiniWeb/ZonezForAddition";
        /// <summary>
        /// Represents Zones For Addition -Copy Of ScannedDevice Zones in MWStoreInfo, We pass the zones to Add Zones View.
        /// </summary>
        public const string ZonesForAddition_ScannedDevices = @"martiniWeb/ZonesForAddition_ScannedDevices";

        /// <summary>
        /// The Zone Settings Flow, Either User can select from "Zones" Link To Manage Or by Tapping Rows in "Settings"Grid To View Zone Settings
        /// </summary>
        public const string ZonesSettingsFlow = @"martiniWeb/ZonesSettingsFlow";

        /// <summary>
        /// Edit Sonos or Delete Sonos
        /// </summary>
        public const string SonosFlowMode = @"martiniWeb/SonosFlowMode";

        /// <summary>
        /// Sonos Actually Selected Speaker
        /// </summary>
        public const string ControllableSpeaker = @"martiniWeb/ControllableSpeaker";

        /// <summary>
        /// Whether installer has launched dashboard
        /// </summary>
        public const string INSTALLER_DASHBOARDLAUNCHED = @"/martiniweb/InstallerDashboardLaunched";

        /// <summary>
        /// This flag is to handle fixing duplicate negation and confirmation activity order configuration including IR and IP devices.
        /// </summary>
        public const string IS_FIXING_DUPLICATE_IRDEVICE_FLOW = @"martiniWeb/IsFixingDuplicateIRDeviceFlow";

        /// <summary>
        /// Use to check whether if user
        /// navigated from add activity to add device
        /// <para> 
        /// true if user started add device from add activity
        /// Otherwise false
        /// </para>
        /// </summary>
        public const string IsAddActivityStartingChannelSelectorUserControlScanFlow = @"martiniWeb/IsIpAddActivityStartingChannelSelectorUserControl";
    }
}
