/*
 * Boots the Silverlight client in two stages. Initialize reads the host page's init parameters
 * into fields, picks real or mock dependency modules for ServiceLocator, applies culture and
 * theme, and asks the discovery service for service addresses. Startup then resumes in
 * discoveryClient_GetAllServicesCompleted, which registers the addresses, builds the main page and
 * calls StartApp; StartApp sets up configuration, GlobalState, layers, account language and the
 * TaskManager in that order, then downloads the common and localized satellite packages. Unhandled
 * exceptions, the session timer and remote-communicator faults all end in HandleGlobalError, which
 * logs and filters the error and then shows an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Resources;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.Localization;
using Calbelia.Harmony.Web.Library.Localization.Theme;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.UserAccount;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration;
using Calbelia.Harmony.Web.Library.WFM.Core.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Util;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Panels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Downloader;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ApplicationInstance = System.Windows.Application;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;
using DesktopServicesModule = Calbelia.Harmony.Web.Data.DesktopServices.Module.DesktopServicesModule;
using DiscoveryClient = Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.DiscoveryClient;
using GetAllServicesCompletedEventArgs = Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.GetAllServicesCompletedEventArgs;
using DiscoveryServiceDescription = Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.ServiceDescription;
using ExceptionOld = Calbelia.Harmony.Web.Driver.Task.ConnectorException;
using MessageBox = System.Windows.MessageBox;


namespace Calbelia.Harmony.Web.MartiniWeb.Core
{
    /// <summary>
    /// Application controller for one page session. Its fields are filled once by Initialize,
    /// copied into GlobalState by InitializeGlobalStateValues, and then mostly read only by the
    /// error-handling and culture-change paths. Nothing stops Initialize being called twice, and
    /// each call starts a new discovery request.
    /// </summary>
    public class MartiniCoreApp
    {
        #region Fields

        /// <summary>
        /// Built only when no "usr" parameter exists and the "access_token" parameter is non-empty;
        /// otherwise it stays null. It is published to GlobalState under the LIPSignInResponse key.
        /// </summary>
        private LIPSignInResponse m_lipResponse;
        /// <summary>
        /// Filled only when neither "usr" nor "access_token" is present, so at most one of the
        /// three sign-in inputs is recorded per startup.
        /// </summary>
        private string m_webToken = string.Empty;
        private const string MainTaskName = "Web.MartiniWeb.Core";
        private const string ApplicationName = "MartiniWeb";
        private const string DefaultThemeName = "DefaultTheme";

        /// <summary>
        /// Each constant here is an init-parameter key that the host page supplies; the lookups
        /// below use these strings exactly as written.
        /// </summary>
        private const string USER_PARAMETER = "usr";
        private const string LIP_PARAMETER = "lip";
        private const string LIPIDTOKEN = "id_token";
        private const string LIPACCESSTOKEN = "access_token";
        private const string LIPREFRESHTOKEN = "refresh_token";
        private const string LIPEXPIRESIN = "expires_in";
        private const string LIPEMAILSTATUS = "email_verified";
        /// <summary>
        /// Public, unlike the other keys. Its value is stored in GlobalState under a key with no
        /// leading slash.
        /// </summary>
        public const string CLOUD_CLIENT_ID = "MHCloudClientId";
        private const string WEB_TOKEN = "webToken";
        private const string INSTALLER_CODE = "installerCode";
        private const string DEBUG_PARAMETER = "debug";
        private const string IMPERSONATE_PARAMETER = "impersonate";
        private const string GOOGLE_AUTHENTICATED_PARAMETER = "authenticated";
        private const string LANGUAGES_PARAMETER = "languages";
        private const string APP_LANGUAGES_PARAMETER = "applanguages";
        private const string CS_OPERATION_PARAMETER = "csOperation";
        private const string CS_DEVICE_ID_PARAMETER = "deviceId";
        private const string CS_ACTIVITY_ID_PARAMETER = "activityId";
        private const string CS_ACCOUNT_ID_PARAMETER = "accountId";
        private const string CULTURE_PARAMETER = "culture";
        private const string UICULTURE_PARAMETER = "uiculture";
        private const string HP_MOCK_PARAMETER = "hpmock";
        private const string DS_MOCK_PARAMETER = "dsmock";
        private const string ASSETS_PATH_PARAMETER = "assets";
        private const string VIDEO_ASSETS_PATH_PARAMETER = "videoAssets";
        private const string MANUFACTURER_LIST_PATH_PARAMETER = "manufacturerListUrl";
        /// <summary>
        /// Fallback used only when "manufacturerListUrl" is absent. Initialize appends
        /// VERSION_SUFFIX_FORMAT to it, so the stored value becomes a format string whose {0} is
        /// later filled with a new Guid.
        /// </summary>
        private const string DEFAULT_MANUFACTURER_LIST_PATH = "http://localhost/Core/ClientBin/ManufacturerList.zip";
        /// <summary>
        /// Fallback for the hub firmware patch location. Unlike the manufacturer list, no version
        /// suffix is appended to it.
        /// </summary>
        private const string DEFAULT_HUB_FIRMWARE_PATCH_PATH = "http://localhost/Core/ClientBin/Patch_PimentoProvisioning.zip";
        private const string MARTINI_CLIENTBIN_PARAMETER = "martiniClientBin";
        private const string FIMRWARE_VERSION_CONFIG_PARAMETER = "firmwareVersionConfig";
        private const string SHOW_VIEW_LOG_PARAMETER = "showViewLog";
        private const string ENABLE_EXTRA_LOGGING_PARAMETER = "EnableExtraLogging";
        private const string ENABLED_PRODUCTS = "enabledProducts";
        private const string MARTINI_SUPPORTSITEURL_PARAMETER = "martiniSupportSiteUrl";
        private const string LATEST_APPVERSION_PARAMETER = "martiniCurrentAppVersion";
        /// <summary>
        /// Appended to download URLs as a placeholder. The {0} is filled with a fresh Guid at
        /// request time, for example "list.zip?Version={0}" becomes "list.zip?Version=" followed by
        /// a Guid string.
        /// </summary>
        private const string VERSION_SUFFIX_FORMAT = "?Version={0}";
        private const string FAQID_SUFFIX_FORMAT = "?FaqId={0}&Language={1}";
        private const string ENABLE_SUS_PARAMETER = "enableSUS";
        private const string ALLOW_SUS_FW_DOWNGRADE = "allowSUSFWDowngrade";
        private const string SUS_CHANNEL = "SUSChannel";
        private const string ADD_GUID_TO_XAP = "AddGuidToXap";
        private const int DEFAULT_TEACHIR_POLLING_INTERVAL = 1;
        private const string DISCOVERY_SERVICE_ADDRESS = "discoveryServiceUrl";
        private const string USER_MANUAL_URL_PARAMETER = "userManualUrl";
        private const string REMOTE_USER_MANUAL_URL = "remoteUserManualUrl";
        private const string TERMSOFUSE_URL_PARAMETER = "termsofUseUrl";
        private const string SERVICES_PARAMETER = "services";
        private const string ITUNES_HARMONY_APP_LINK = "itunesHarmonyAppLink";
        private const string ANDROID_HARMONY_APP_LINK = "androidHarmonyAppLink";
        private const string HARMONY_APP_ANDROID_LINK = "harmonyappandroidlink";
        private const string HARMONY_APP_ITUNES_LINK = "harmonyappituneslink";
        private const string EXPRESS_APP_ANDROID_LINK = "expressappandroidlink";
        private const string EXPRESS_APP_ITUNES_LINK = "expressappituneslink";
        /// <summary>
        /// Formatted with the latest app version and appended to the client-bin path in StartApp,
        /// e.g. version "7" gives "Web.MartiniWeb.Common.Assemblies.xap?Version=7".
        /// </summary>
        private const string COMMON_ASSEMBLIESXAP = "Web.MartiniWeb.Common.Assemblies.xap?Version={0}";
        /// <summary>
        /// {0} receives "." plus a language name and {1} the app version. Culture fr-FR and version
        /// "7" give "Web.MartiniWeb.Common.Assemblies.fr.xap?Version=7".
        /// </summary>
        private const string CommonSattTaskName = "Web.MartiniWeb.Common.Assemblies{0}.xap?Version={1}";
        /// <summary>
        /// Same pattern as CommonSattTaskName, but for the core package's satellite resources.
        /// </summary>
        private const string CoreSattTaskName = "Web.MartiniWeb.Core{0}.xap?Version={1}";
        private const string FAQ_FILELOCATION = "faqfilelocation";
        private const string FAQ_SERVICEURL = "FAQAssetsImage";
        private const string RESTAPI_Json2CLIENTTYPEID = "RestApiJson2ClientTypeId";
        private const string BACKSPACE_SUPPRESSED_BROWSERLIST_PATH_PARAMETER = "backspaceSuppressedBrowserListUrl";
        private const string MAX_REMOTES_PER_ACCOUNT = "maxRemotesPerAccount";
        private const string HARMONY_HUB_PURCHASE_URL = "harmonyhubpurchaseurl";
        private const string HARMONY_TOUCH_PURCHASE_URL = "harmonytouchpurchaseurl";
        private const string HARMONY_SMARTCONTROL_PURCHASE_URL = "harmonysmartcontrolpurchaseurl";
        private const string HARMONY_ULTIMATEONE_PURCHASE_URL = "harmonyultimateonepurchaseurl";
        private const string HARMONY_SMARTKEYBOARD_PURCHASE_URL = "harmonysmartkeyboardpurchaseurl";
        private const string HARMONY_STANDALONE_PIMENTO_PURCHASE_URL = "harmonystandalonepimentopurchaseurl";
        private const string HUB_FIRMWARE_PATCH_PATH_PARAMETER = "HubFirmwarePatchUrl";
        private const string HOST_APP_MODE = "HostAppMode";
        private const string PREVIEW_MODE = "PreviewMode";
        private const string HARMONY_SUPPORT_URL = "HarmonySupportUrl";
        private const string MULTI_CODE_DEFAULT_LANG_FLOW = "multiCodeDefaultLangFlow";
        private const string MULTI_CODE_ADDDEVICE_FLOW = "multiCodeAddDeviceFlow";
        private const string IS_MW_IN_PROCESS = "isMWInProcess";
        private const string BLOCK_LOGGING = "BlockLogging";
        private const string BLOCK_NEST_ADD = "blockNestAdd";
        private const string IS_SUPPORTS_MOBILE_SETUP = "SupportsJRFMobileSetup";
        private const string ALLOW_DIRECT_LOGGLY_POSTING = "allowDirectLogglyPosting";
        private const string HARMONY_HUB_EXTENDER_SUPPORTLINK = "HarmonyExtenderSupportLink";
        private const string HARMONY_UPGRADES_SUPPORTLINK = "HarmonyUpgradesSupportLink";
        private const string MOBILE_BUCKET = "MobileBucket";
        private const string MOBILE_BASE_URI = "MobileBaseUri";
        private const string MOBILE_PASSWORD_RESET_PAGE_URI = "MobilePasswordResetPageUri";
        private const string MOBILE_DOCUMENT_URI = "MobileDocumentUri";
        private const string CONTENT_BASE_URL = "ContentServiceURL";
        private const string CONTENT_IMAGE_URL = "ContentServiceImageUrl";
        private const string CONTENT_AUTH_KEY = "ContentServiceAuthKey";
        private const string TIME_SERVER_URL = "TimeServerUrl";
        private const string LOGGING_SERVICE_URL = "LoggingServiceUrl";
        private const string LOGGING_SERVICE_API_KEY = "LoggingServiceAPIKey";
        private const string GEORESTRICTIONS_SERVER_URL = "GeorestrictionsServerUrl";
        private const string DOCUMENT_SERVICE_URL = "DocumentServiceURL";
        private const string HOME_AUTOMATION_SERVICES_URL = "HomeAutomationServicesUrl";
        private const string HARMONY800DEVICEINCOMPATIBILITYURL = "harmony800DeviceInCompatibilityFAQUrl";
        /// <summary>
        /// Base path for assets, taken verbatim from the "assets" parameter. m_ImageAssetsPath is
        /// derived by plain concatenation, so the parameter needs a trailing separator: "…/assets/"
        /// becomes "…/assets/Images/".
        /// </summary>
        private string m_assetsPath = String.Empty;
        private string m_ImageAssetsPath = String.Empty;
        private string m_VideoAssetsPath = String.Empty;
        private string m_martiniCLientBinPath = String.Empty;
        private string m_userManualUrl = String.Empty;
        private string m_remoteUserManualUrl = String.Empty;
        private string m_termsOfUseUrl = String.Empty;
        /// <summary>
        /// Taken from the "act" parameter. When non-empty, InitializeGlobalStateValues seeds
        /// GlobalState.HPSignInResponse with this id and submits a setup analytics event.
        /// </summary>
        private string m_tempNewAccountId = String.Empty;
        public const string INFO_ACCOUNTCONTROLLER = "infoforaccountcontroller";
        public const string INFO_ACCOUNTCONTROLLER_REMOTESSITE = "infoforaccountcontrollerremotessite";
        private string m_BaseURLPath = String.Empty;
        private string m_ImageURLPath = String.Empty;
        private string m_AuthKeyPath = String.Empty;
        private string m_DocumentServiceURL = String.Empty;
        private string m_HomeAutonationServicesBaseURL = String.Empty;
        private string m_TimeServerURL = String.Empty;
        private string m_LoggingServiceURL = String.Empty;
        private string m_LoggingServiceAPIKey = String.Empty;
        private string m_GeorestrictionsServerURL = String.Empty;

        /// <summary>
        /// Holds a key name rather than a value, and is looked up in InitParams like the constants
        /// above.
        /// </summary>
        private string Enable_Wifi_Flow = "EnableWifiFlow";


        /// <summary>
        /// Created in StartApp after account settings are initialized. Any code that runs before
        /// then (for example a language change raised during InitializeAccountSettings) sees null
        /// here.
        /// </summary>
        private TaskManager m_TaskManager;
        /// <summary>
        /// Built in StartApp from the layers that LayerParser finds, and passed to the TaskManager.
        /// </summary>
        private SilverlightLayerManager m_LayerManager;
        private WFMConfig m_WFMConfig;
        /// <summary>
        /// Created with the instance. Initialize configures it against the application resources
        /// and applies the default theme.
        /// </summary>
        private Theme m_Theme = new Theme();

        private string m_ImpersonateToken;
        private string m_GoogleAuthenticated;

        private string m_CsOperation;
        private string m_CsDeviceId;
        private string m_CsActivityId;
        private string m_CsAccountId;
        private string m_ItunesHarmonyAppLink = string.Empty;
        private string m_AndroidHarmonyAppLink = string.Empty;
        private string m_FirmwareVersionConfigPath;
        private string m_martiniSupportSuteUrl;
        private string m_showViewLog;
        private string m_EnableExtraLogging;
        private string m_martiniLatestAppVersion;

        private string m_manufacturerListUrl;
        private string m_IsSupportsMobileSetup;
        private string m_allowDirectLogglyPosting;

        private string m_DiscoveryServiceAddress;
        /// <summary>
        /// The boolean flags below default to false when their parameter is missing or does not
        /// parse, except m_allowSUSFWDowngrade, which defaults to true.
        /// </summary>
        private bool m_enableSUS;
        private bool m_allowSUSFWDowngrade;
        private string m_SUSChannel;
        /// <summary>
        /// Copied into PackageUtil.AddGuidToXAPUri during Initialize. That setting governs
        /// PackageUtil.AppendGuidForXAPUri, which builds the satellite package URLs.
        /// </summary>
        private bool m_addGuidToXap;
        private bool m_blockLogging;
        private bool m_blockNestAdd;
        /// <summary>
        /// Parsed with Convert.ToBoolean, which throws on text that is neither "true" nor "false",
        /// rather than defaulting like the TryParse-based flags.
        /// </summary>
        private bool m_IsMWInProcess;
        private string m_EnabledProducts;
        private string m_FaqFileLocation;
        private string m_FaqAssetsUrl = string.Empty;
        private string m_RestApiJson2ClientTypeId;
        private string m_Harmony800DeviceIncompatibilityFAQUrl;
        private string m_backspaceSuppressedBrowserListUrl;
        private string m_MaxRemotesPerAccount;
        private bool m_multiCodeDefaultLangFlow;
        private bool m_multiCodeAddDeviceFlow;
        private bool m_EnableWifiFlow;
        private RestPlatformCommunicator restPlatformCommunicator;
        private string m_HarmonyHubPurchaseUrl;
        private string m_HarmonyTocuhPurchaseUrl;
        private string m_HarmonySmartControlPurchaseUrl;
        private string m_HarmonyUltimateOnePurchaseUrl;
        private string m_HarmonySmartKeyboardPurchaseUrl;
        private string m_HarmonyStandalonePimentoPurchaseUrl;
        /// <summary>
        /// When true, the culture parameters are not applied, the session timer is not wired, and
        /// InitializeAccountSettings_HostAppMode replaces InitializeAccountSettings.
        /// </summary>
        private bool m_HostAppMode;
        /// <summary>
        /// Falls back to 0 when the parameter is missing or is not an integer.
        /// </summary>
        private int m_PreviewMode;
        private string m_HarmonySupportUrl;
        private string m_CloudCliendId = string.Empty;
        private string m_installerCode = string.Empty;
        private string m_HubFirmwarePatchUrl;
        private HBusCommunicator hbusCommunicator;
        private string m_HarmonyExtenderSupportLink = string.Empty;

        /// <summary>
        /// Set by HandleGlobalError, possibly replaced by a synthetic session-timeout exception,
        /// and then unwrapped to its innermost exception. ThrowApplicationException later shows it,
        /// which can happen after the asynchronous system-log callbacks complete.
        /// </summary>
        private Exception handledException;
        /// <summary>
        /// Cache for HorizonElement; it is only assigned when the lookup succeeds.
        /// </summary>
        private UIElement m_HorizonElement;
        /// <summary>
        /// True when either the "culture" or the "uiculture" parameter was applied to the thread.
        /// It is passed to StartApp.
        /// </summary>
        private bool isCultureExternallySet;
        private string m_HarmonyUpgradesSupportLink = string.Empty;
        private string m_HarmonyAppAndroidUrl;
        private string m_HarmonyAppItunesUrl;
        private string m_ExpressAppAndroidUrl;
        private string m_ExpressAppItunesUrl;
        private string m_MobileBucket = string.Empty;
        private string m_MobileBaseUri = string.Empty;
        private string m_MobilePasswordResetPageUri = string.Empty;
        private string m_MobileDocumentUri = string.Empty;
        private string m_infoForAccountControllerRemotes = string.Empty;
        private string m_infoForAccountControllerRemotesSite = string.Empty;
    
        #endregion

        #region Properties
        /// <summary>
        /// Static, so every instance shares it. Set from the "debug" parameter; when true, the
        /// page's DebugArea is made visible.
        /// </summary>
        public static bool IsDebug { get; set; }
        /// <summary>
        /// Assigned from GlobalState by the HBusCommunicator getter and by HandleGlobalError.
        /// ApplicationExit and BeginRemoteMonitoring declare locals with the same name, so they use
        /// ServiceLocator's instance instead of this property.
        /// </summary>
        private RemoteCommunicator remoteCommunicator { get; set; }

        /// <summary>
        /// Lazily creates the communicator with a new RestService on first use, so callers such as
        /// InitializeGlobalStateValues and HandleGlobalError never see null unless the setter
        /// assigns null.
        /// </summary>
        private RestPlatformCommunicator RestPlatformCommunicator
        {
            get
            {
                if (restPlatformCommunicator == null)
                {
                    restPlatformCommunicator = new RestPlatformCommunicator();
                    restPlatformCommunicator.RestService = new RestService();
                }
                return restPlatformCommunicator;
            }
            set { restPlatformCommunicator = value; }
        }

        /// <summary>
        /// Built on first access from the RemoteCommunicator stored in GlobalState under
        /// "/martiniweb/rcommreference". GlobalState must therefore be initialized and that key set
        /// before the first use, which in this class happens only on the system-log error path.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (this.hbusCommunicator == null)
                {
                    remoteCommunicator = GlobalState.GetValue<RemoteCommunicator>
                    (
                        "/martiniweb/rcommreference"
                    );
                    this.hbusCommunicator = new HBusCommunicator(remoteCommunicator);
                }
                return this.hbusCommunicator;
            }
            set { this.hbusCommunicator = value; }
        }

        /// <summary>
        /// Finds the element named "Page_Horizon" under the root visual. If the root is not a
        /// FrameworkElement or the name is missing, null is returned and the lookup is retried on
        /// the next get.
        /// </summary>
        public UIElement HorizonElement
        {
            get
            {
                if (m_HorizonElement == null)
                {
                    FrameworkElement obj = ApplicationInstance.Current.RootVisual as FrameworkElement;
                    if (obj != null)
                    {
                        m_HorizonElement = obj.FindName("Page_Horizon") as UIElement;
                    }
                }
                return m_HorizonElement;
            }
        }
        #endregion

        /// <summary>
        /// A new Guid fills the "?Version={0}" placeholder on every call, so each call asks for the
        /// list with a different query string.
        /// </summary>
        private void PopulateManufacturerCache()
        {
            ServiceLocator.GetInstance().Get<WebManufacturerCache>().PopulateCacheForManufacturer(new Uri(string.Format(m_manufacturerListUrl, Guid.NewGuid())));
        }

        // Entry point from the Silverlight Application_Startup event.
        // Backhisting: Initialize() has been moved there because the caller must 'remember' that it must be called after
        // the startup event is raised.
        // There is no way to ensure that a forgotten call to Initialize() will be done.
        public void Initialize(StartupEventArgs e)
        {
            // log browser and operating system information
            ClientSideLogger.Log
            (
                TargetOperation.SignIn,
                UserEventType.InternalEvent,
                TargetType.MartiniCoreApp,
                SubType.ErrorMessage,
                new NameValuePair[] {
                    new NameValuePair {Name = "BrowserInfo", Value = HtmlPage.BrowserInformation.ProductName + " " + HtmlPage.BrowserInformation.ProductVersion},
                    new NameValuePair {Name = "UserAgent", Value = HtmlPage.BrowserInformation.UserAgent},
                    new NameValuePair {Name = "OSInfo", Value = String.Format("OS Name: {0}; OS Version: {1}", OSInfo.OSName, OSInfo.OSVersion)},
                    new NameValuePair {Name = "CookieEnabled", Value = HtmlPage.BrowserInformation.CookiesEnabled.ToString()},
                    new NameValuePair {Name = "usr parameter", Value = e.InitParams.ContainsKey(USER_PARAMETER) ? e.InitParams[USER_PARAMETER] : "No USER_PARAMETER" },
					new NameValuePair {Name = "Installer parameter", Value = e.InitParams.ContainsKey(INSTALLER_CODE) ? e.InitParams[INSTALLER_CODE] : "No USER_PARAMETER" }
                  }
            );

            // Replaces all merged resource dictionaries with the default theme. This runs before
            // the theme and page setup so that later merges, such as the common controls theme,
            // add on top of it.
            LoadDefaultXaml();

            // Lowercased substrings of stack traces that HandleGlobalError treats as ignorable.
            // The list is built here, so errors raised earlier in this method find it null and
            // skip the check.
            _ignoredStackErrors = new List<string>();
            _ignoredStackErrors.Add("C1.Silverlight.RichTextBox.C1RichTextPresenter");
            _ignoredStackErrors.Add("Calbelia.Harmony.Web.Driver.Download.DownloadRomTemplateTask");
            _ignoredStackErrors.Add("Calbelia.Harmony.Web.Driver.Task.ISimpleDummyEngineConnector.QueryCommand");
            _ignoredStackErrors.Add("Calbelia.Harmony.Web.Library.WFM.Core.Tasks.TaskManager.task_TaskNavigated");
            _ignoredStackErrors.Add("System.Windows.Browser.ScriptObject.InvokeSelf");
            _ignoredStackErrors.Add("Calbelia.Harmony.Web.Driver.SLDesktopService..ctor");
            _ignoredStackErrors.Add("Microsoft.Windows.DragOperation.RaiseRoutedDragEvent");
            _ignoredStackErrors.Add("System.Net.Browser.BrowserHttpWebRequest.InternalEndGetResponse");
            _ignoredStackErrors.Add("MS.Internal.XcpImports.Clipboard_SetText");


            // Checking h-link
            if (e.InitParams.ContainsKey("act"))
            {
                // Only a present key is read, so an empty "act" value stores an empty id, and
                // InitializeGlobalStateValues treats that as no id.
                m_tempNewAccountId = e.InitParams["act"];
            }

            // Precedence is "usr" over "access_token" over "webToken", and only the first one
            // present is used. A page that sends "usr" together with an access token gets no LIP
            // response built.
            if (e.InitParams.ContainsKey(USER_PARAMETER))
            {
                userParams = e.InitParams[USER_PARAMETER];
            }
            else if (e.InitParams.ContainsKey(LIPACCESSTOKEN))
            {
                lipParams = e.InitParams[LIPACCESSTOKEN];
                if (!string.IsNullOrEmpty(lipParams))
                {
                    // When the access token is non-empty, the id_token, email_verified, expires_in
                    // and refresh_token keys are read with the indexer, so they must all be
                    // present or a KeyNotFoundException ends startup. email_verified is true only
                    // for the exact text "1".
                    m_lipResponse = new LIPSignInResponse
                    {
                        access_token = e.InitParams[LIPACCESSTOKEN],
                        id_token = e.InitParams[LIPIDTOKEN],
                        email_verified = e.InitParams[LIPEMAILSTATUS] == "1" ? true : false,
                        expires_in = e.InitParams[LIPEXPIRESIN],
                        refresh_token = e.InitParams[LIPREFRESHTOKEN]
                    };
                }
            }
            else if (e.InitParams.ContainsKey(WEB_TOKEN))
            {
                m_webToken = e.InitParams[WEB_TOKEN];
            }
            if (e.InitParams.ContainsKey(ASSETS_PATH_PARAMETER))
            {
                m_assetsPath = e.InitParams[ASSETS_PATH_PARAMETER];
                m_ImageAssetsPath = m_assetsPath + @"Images/";
            }

            // Same rule as the compact checks below: a missing key or text that bool.TryParse
            // rejects leaves the flag false.
            if (e.InitParams.ContainsKey(ENABLE_SUS_PARAMETER))
            {
                if (!bool.TryParse(e.InitParams[ENABLE_SUS_PARAMETER], out m_enableSUS))
                {
                    m_enableSUS = false;
                }
            }
            else
            {
                m_enableSUS = false;
            }

            // The short-circuit means the indexer runs only when the key exists. A failed TryParse
            // has already zeroed the out field, and the explicit assignment keeps the default
            // visible.
            if (!e.InitParams.ContainsKey(PREVIEW_MODE) || !int.TryParse(e.InitParams[PREVIEW_MODE], out m_PreviewMode))
            {
                m_PreviewMode = 0;
            }

            if (!e.InitParams.ContainsKey(HOST_APP_MODE) || !bool.TryParse(e.InitParams[HOST_APP_MODE], out m_HostAppMode))
            {
                m_HostAppMode = false;
            }

            // The only flag here that defaults to true: with no parameter or with text such as
            // "yes", downgrades stay allowed.
            if (!e.InitParams.ContainsKey(ALLOW_SUS_FW_DOWNGRADE) || !bool.TryParse(e.InitParams[ALLOW_SUS_FW_DOWNGRADE], out m_allowSUSFWDowngrade))
            {
                m_allowSUSFWDowngrade = true;
            }

            if (!e.InitParams.ContainsKey(ADD_GUID_TO_XAP) || !bool.TryParse(e.InitParams[ADD_GUID_TO_XAP], out m_addGuidToXap))
            {
                // by default exclude guid from the xap uri, but this may be overriden from the initParams, so please check the hostpage for the same.
                m_addGuidToXap = false;
            }

            if (!e.InitParams.ContainsKey(BLOCK_LOGGING) || !bool.TryParse(e.InitParams[BLOCK_LOGGING], out m_blockLogging))
            {
                m_blockLogging = false;
            }

            if (!e.InitParams.ContainsKey(BLOCK_NEST_ADD) || !bool.TryParse(e.InitParams[BLOCK_NEST_ADD], out m_blockNestAdd))
            {
                // by default include Nest in add flow
                m_blockNestAdd = false;
            }



            // Pushed into static settings right away, so logging and package URI building from
            // here on follow the host page. The browser-info log at the top of this method runs
            // before this line and is not affected by BlockLogging.
            ClientSideLogger.BlockLogging = m_blockLogging;
            PackageUtil.AddGuidToXAPUri = m_addGuidToXap;

            if (e.InitParams.ContainsKey(MULTI_CODE_DEFAULT_LANG_FLOW))
            {
                if (!bool.TryParse(e.InitParams[MULTI_CODE_DEFAULT_LANG_FLOW], out m_multiCodeDefaultLangFlow))
                {
                    m_multiCodeDefaultLangFlow = false;
                }
            }
            else
            {
                m_multiCodeDefaultLangFlow = false;
            }

            if (e.InitParams.ContainsKey(MULTI_CODE_ADDDEVICE_FLOW))
            {
                if (!bool.TryParse(e.InitParams[MULTI_CODE_ADDDEVICE_FLOW], out m_multiCodeAddDeviceFlow))
                {
                    m_multiCodeAddDeviceFlow = false;
                }
            }
            else
            {
                m_multiCodeAddDeviceFlow = false;
            }

            if (e.InitParams.ContainsKey(SUS_CHANNEL))
            {
                m_SUSChannel = e.InitParams[SUS_CHANNEL];
            }

            if (e.InitParams.ContainsKey(HARMONY_SUPPORT_URL))
            {
                m_HarmonySupportUrl = e.InitParams[HARMONY_SUPPORT_URL];
            }

            if (e.InitParams.ContainsKey(IS_MW_IN_PROCESS))
            {
                m_IsMWInProcess = Convert.ToBoolean(e.InitParams[IS_MW_IN_PROCESS]);
            }

            if (e.InitParams.ContainsKey(DISCOVERY_SERVICE_ADDRESS))
            {
                m_DiscoveryServiceAddress = e.InitParams[DISCOVERY_SERVICE_ADDRESS];
            }

            // The endpoint is "{discovery base}/Discovery.svc". If "discoveryServiceUrl" is
            // missing, the null base formats as an empty string and the address becomes
            // "/Discovery.svc".
            var discoveryClient = new DiscoveryClient();
            discoveryClient.Endpoint.Address = new EndpointAddress(string.Format(@"{0}/Discovery.svc", m_DiscoveryServiceAddress));

            if (e.InitParams.ContainsKey(ITUNES_HARMONY_APP_LINK))
            {
                m_ItunesHarmonyAppLink = e.InitParams[ITUNES_HARMONY_APP_LINK];
            }

            if (e.InitParams.ContainsKey(ANDROID_HARMONY_APP_LINK))
            {
                m_AndroidHarmonyAppLink = e.InitParams[ANDROID_HARMONY_APP_LINK];
            }
            if (e.InitParams.ContainsKey(HARMONY_APP_ANDROID_LINK))
            {
                m_HarmonyAppAndroidUrl = e.InitParams[HARMONY_APP_ANDROID_LINK];
            }
            if (e.InitParams.ContainsKey(EXPRESS_APP_ANDROID_LINK))
            {
                m_ExpressAppAndroidUrl = e.InitParams[EXPRESS_APP_ANDROID_LINK];
            }
            if (e.InitParams.ContainsKey(HARMONY_APP_ITUNES_LINK))
            {
                m_HarmonyAppItunesUrl = e.InitParams[HARMONY_APP_ITUNES_LINK];
            }
            if (e.InitParams.ContainsKey(EXPRESS_APP_ITUNES_LINK))
            {
                m_ExpressAppItunesUrl = e.InitParams[EXPRESS_APP_ITUNES_LINK];
            }
            if (e.InitParams.ContainsKey(VIDEO_ASSETS_PATH_PARAMETER))
            {
                m_VideoAssetsPath = e.InitParams[VIDEO_ASSETS_PATH_PARAMETER];
            }
            if (e.InitParams.ContainsKey(MARTINI_CLIENTBIN_PARAMETER))
            {
                this.m_martiniCLientBinPath = e.InitParams[MARTINI_CLIENTBIN_PARAMETER];
            }

            // The manufacturer list URL always receives the "?Version={0}" suffix, whether it came
            // from the parameter or from the default.
            if (e.InitParams.ContainsKey(MANUFACTURER_LIST_PATH_PARAMETER))
            {
                this.m_manufacturerListUrl = e.InitParams[MANUFACTURER_LIST_PATH_PARAMETER];
            }
            else
            {
                this.m_manufacturerListUrl = DEFAULT_MANUFACTURER_LIST_PATH;
            }
            this.m_manufacturerListUrl += VERSION_SUFFIX_FORMAT;

            // Stored as given, with no version placeholder, and published to GlobalState under a
            // key that has no leading slash.
            if (e.InitParams.ContainsKey(HUB_FIRMWARE_PATCH_PATH_PARAMETER))
            {
                m_HubFirmwarePatchUrl = e.InitParams[HUB_FIRMWARE_PATCH_PATH_PARAMETER];
            }
            else
            {
                m_HubFirmwarePatchUrl = DEFAULT_HUB_FIRMWARE_PATCH_PATH;
            }

            if (e.InitParams.ContainsKey(BACKSPACE_SUPPRESSED_BROWSERLIST_PATH_PARAMETER))
            {
                // Receives the version placeholder only when supplied. Otherwise it stays null,
                // and discovery completion skips BackspaceSuppressor initialization.
                this.m_backspaceSuppressedBrowserListUrl = e.InitParams[BACKSPACE_SUPPRESSED_BROWSERLIST_PATH_PARAMETER] + VERSION_SUFFIX_FORMAT;
            }

            if (e.InitParams.ContainsKey(IMPERSONATE_PARAMETER))
            {
                m_ImpersonateToken = e.InitParams[IMPERSONATE_PARAMETER];
            }

            if (e.InitParams.ContainsKey(GOOGLE_AUTHENTICATED_PARAMETER))
            {
                m_GoogleAuthenticated = e.InitParams[GOOGLE_AUTHENTICATED_PARAMETER];
            }

            if (e.InitParams.ContainsKey(HARMONY800DEVICEINCOMPATIBILITYURL))
            {
                this.m_Harmony800DeviceIncompatibilityFAQUrl = e.InitParams[HARMONY800DEVICEINCOMPATIBILITYURL];
            }

            if (e.InitParams.ContainsKey(CS_ACCOUNT_ID_PARAMETER))
            {
                m_CsAccountId = e.InitParams[CS_ACCOUNT_ID_PARAMETER];
            }

            // Device and activity ids are read only when an operation is present, so an id sent
            // without "csOperation" is ignored and published as null.
            if (e.InitParams.ContainsKey(CS_OPERATION_PARAMETER))
            {
                m_CsOperation = e.InitParams[CS_OPERATION_PARAMETER];
                if (e.InitParams.ContainsKey(CS_DEVICE_ID_PARAMETER))
                {
                    m_CsDeviceId = e.InitParams[CS_DEVICE_ID_PARAMETER];
                }

                if (e.InitParams.ContainsKey(CS_ACTIVITY_ID_PARAMETER))
                {
                    m_CsActivityId = e.InitParams[CS_ACTIVITY_ID_PARAMETER];
                }
            }

            if (e.InitParams.ContainsKey(USER_MANUAL_URL_PARAMETER))
            {
                m_userManualUrl = e.InitParams[USER_MANUAL_URL_PARAMETER];
            }

            if (e.InitParams.ContainsKey(REMOTE_USER_MANUAL_URL))
            {
                m_remoteUserManualUrl = e.InitParams[REMOTE_USER_MANUAL_URL];
            }

            if (e.InitParams.ContainsKey(TERMSOFUSE_URL_PARAMETER))
            {
                m_termsOfUseUrl = e.InitParams[TERMSOFUSE_URL_PARAMETER];
            }

            if (e.InitParams.ContainsKey(HOME_AUTOMATION_SERVICES_URL))
            {
                m_HomeAutonationServicesBaseURL = e.InitParams[HOME_AUTOMATION_SERVICES_URL];
            }

            if (e.InitParams.ContainsKey(DOCUMENT_SERVICE_URL))
            {
                m_DocumentServiceURL = e.InitParams[DOCUMENT_SERVICE_URL];
            }

            if (e.InitParams.ContainsKey(TIME_SERVER_URL))
            {
                m_TimeServerURL = e.InitParams[TIME_SERVER_URL];
            }

            if (e.InitParams.ContainsKey(LOGGING_SERVICE_URL))
            {
                m_LoggingServiceURL = e.InitParams[LOGGING_SERVICE_URL];
            }

            if (e.InitParams.ContainsKey(LOGGING_SERVICE_API_KEY))
            {
                m_LoggingServiceAPIKey = e.InitParams[LOGGING_SERVICE_API_KEY];
            }

            if (e.InitParams.ContainsKey(GEORESTRICTIONS_SERVER_URL))
            {
                m_GeorestrictionsServerURL = e.InitParams[GEORESTRICTIONS_SERVER_URL];
            }
            if (e.InitParams.ContainsKey(CONTENT_BASE_URL))
            {
                m_BaseURLPath = e.InitParams[CONTENT_BASE_URL];
            }


            if (e.InitParams.ContainsKey(CONTENT_IMAGE_URL))
            {
                m_ImageURLPath = e.InitParams[CONTENT_IMAGE_URL];
            }

            if (e.InitParams.ContainsKey(CONTENT_AUTH_KEY))
            {
                m_AuthKeyPath = e.InitParams[CONTENT_AUTH_KEY];
            }

            if (e.InitParams.ContainsKey(RESTAPI_Json2CLIENTTYPEID))
            {
                m_RestApiJson2ClientTypeId = e.InitParams[RESTAPI_Json2CLIENTTYPEID];
            }

            if (e.InitParams.ContainsKey(MAX_REMOTES_PER_ACCOUNT))
            {
                this.m_MaxRemotesPerAccount = e.InitParams[MAX_REMOTES_PER_ACCOUNT];
            }

            if (e.InitParams.ContainsKey(HARMONY_HUB_PURCHASE_URL))
            {
                m_HarmonyHubPurchaseUrl = e.InitParams[HARMONY_HUB_PURCHASE_URL];
            }

            if (e.InitParams.ContainsKey(HARMONY_TOUCH_PURCHASE_URL))
            {
                m_HarmonyTocuhPurchaseUrl = e.InitParams[HARMONY_TOUCH_PURCHASE_URL];
            }

            if (e.InitParams.ContainsKey(HARMONY_SMARTCONTROL_PURCHASE_URL))
            {
                m_HarmonySmartControlPurchaseUrl = e.InitParams[HARMONY_SMARTCONTROL_PURCHASE_URL];
            }

            if (e.InitParams.ContainsKey(HARMONY_ULTIMATEONE_PURCHASE_URL))
            {
                m_HarmonyUltimateOnePurchaseUrl = e.InitParams[HARMONY_ULTIMATEONE_PURCHASE_URL];
            }

            if (e.InitParams.ContainsKey(HARMONY_SMARTKEYBOARD_PURCHASE_URL))
            {
                m_HarmonySmartKeyboardPurchaseUrl = e.InitParams[HARMONY_SMARTKEYBOARD_PURCHASE_URL];
            }

            if (e.InitParams.ContainsKey(HARMONY_STANDALONE_PIMENTO_PURCHASE_URL))
            {
                m_HarmonyStandalonePimentoPurchaseUrl = e.InitParams[HARMONY_STANDALONE_PIMENTO_PURCHASE_URL];
            }

            if (e.InitParams.ContainsKey(HARMONY_HUB_EXTENDER_SUPPORTLINK))
            {
                m_HarmonyExtenderSupportLink = e.InitParams[HARMONY_HUB_EXTENDER_SUPPORTLINK];
            }

            if (e.InitParams.ContainsKey(HARMONY_UPGRADES_SUPPORTLINK))
            {
                m_HarmonyUpgradesSupportLink = e.InitParams[HARMONY_UPGRADES_SUPPORTLINK];
            }

            if (e.InitParams.ContainsKey(MOBILE_BUCKET))
            {
                m_MobileBucket = e.InitParams[MOBILE_BUCKET];
            }

            if (e.InitParams.ContainsKey(MOBILE_BASE_URI))
            {
                m_MobileBaseUri = e.InitParams[MOBILE_BASE_URI];
            }
            if (e.InitParams.ContainsKey(MOBILE_DOCUMENT_URI))
            {
                m_MobileDocumentUri = e.InitParams[MOBILE_DOCUMENT_URI];
            }
            if (e.InitParams.ContainsKey(MOBILE_PASSWORD_RESET_PAGE_URI))
            {
                m_MobilePasswordResetPageUri = e.InitParams[MOBILE_PASSWORD_RESET_PAGE_URI];
            }
            if (e.InitParams.ContainsKey(CLOUD_CLIENT_ID))
            {
                m_CloudCliendId = e.InitParams[CLOUD_CLIENT_ID];
            }
            if (e.InitParams.ContainsKey(INSTALLER_CODE))
            {
                m_installerCode = e.InitParams[INSTALLER_CODE];
            }
            
            if (e.InitParams.ContainsKey(Enable_Wifi_Flow))
            {
                // An empty value yields false, and any other text goes through Convert.ToBoolean,
                // which throws unless the text is "true" or "false" in any casing.
                this.m_EnableWifiFlow = !string.IsNullOrEmpty(e.InitParams[Enable_Wifi_Flow]) ? Convert.ToBoolean(e.InitParams[Enable_Wifi_Flow]) : false;
            }

            // Culture and UI culture are handled separately; applying either one marks the culture
            // as externally set. In host-app mode both are parsed but not applied.
            isCultureExternallySet = false;

            // ParseInitParamsToCultureInfo constructs a CultureInfo, so an unrecognised name
            // throws here and aborts the remaining startup.
            var culture = ParseInitParamsToCultureInfo(CULTURE_PARAMETER, e.InitParams);
            if (culture != null && !m_HostAppMode)
            {
                isCultureExternallySet = true;
                Thread.CurrentThread.CurrentCulture = culture;
                
            }

            var uiCulture = ParseInitParamsToCultureInfo(UICULTURE_PARAMETER, e.InitParams);
            if (uiCulture != null && !m_HostAppMode)
            {
                isCultureExternallySet = true;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                
            }

            // Both values are raw strings and default to "en-US". supportedLanguages is later
            // searched with string.Contains, so its exact separator format does not matter to that
            // check.
            supportedLanguages = GetSupportedCultureInfo(APP_LANGUAGES_PARAMETER, e.InitParams);
            remoteLanguages = GetSupportedCultureInfo(LANGUAGES_PARAMETER, e.InitParams);

            bool useHpMock = ParseInitParamsToBool(HP_MOCK_PARAMETER, e.InitParams);
            bool useDsMock = ParseInitParamsToBool(DS_MOCK_PARAMETER, e.InitParams);

            // Module choice: "hpmock" swaps in the mock platform module, "dsmock" the mock desktop
            // services module, and either flag swaps in HarmonyMockWebModule. For example, dsmock
            // alone gives the real platform module, the mock desktop module and the mock web
            // module.
            if (useHpMock || useDsMock)
            {
                var hpModule = (Ninject.Core.IModule)new HarmonyPlatformModule();

                var harmonyWebModule = (Ninject.Core.IModule)new Calbelia.Harmony.Web.Data.Access.HarmonyWebModule();

                if (useHpMock)
                {
                    harmonyWebModule = (Ninject.Core.IModule)new Calbelia.Harmony.Web.Data.Access.HarmonyMockWebModule();

                    hpModule = new Data.MockHarmonyPlatform.Module.MockHarmonyPlatformModule();
                }

                var dsModule = (Ninject.Core.IModule)new DesktopServicesModule();
                if (useDsMock)
                {
                    harmonyWebModule = (Ninject.Core.IModule)new Calbelia.Harmony.Web.Data.Access.HarmonyMockWebModule();

                    dsModule = new Data.MockDesktopServices.Module.MockDesktopServicesModule();
                }

                // The module order matches the non-mock branch, so only the chosen implementations
                // differ between the two set-ups.
                ServiceLocator.SetModules(new[] { hpModule, dsModule, harmonyWebModule, new RemoteCommunicatorModel(), new Calbelia.Harmony.Web.Data.RestPlatform.RestPlatformModule() });
            }
            else
            {
                ServiceLocator.SetModules
                (
                    new Ninject.Core.IModule[] {
                        new HarmonyPlatformModule(),
                        new DesktopServicesModule(),
                        new Calbelia.Harmony.Web.Data.Access.HarmonyWebModule(),
                        new RemoteCommunicatorModel(),
                        new Calbelia.Harmony.Web.Data.RestPlatform.RestPlatformModule()
                    }
                );
            }
            IsDebug = ParseInitParamsToBool(DEBUG_PARAMETER, e.InitParams);

            // Theme settings are bound to the application resources after LoadDefaultXaml has
            // reset the merged dictionaries.
            m_Theme.InitializeThemeSettings(ApplicationName, Application.Current.Resources);
            m_Theme.RefreshTheme(DefaultThemeName);

            // These keys, through "faqfilelocation", are read with the indexer and no ContainsKey
            // check. The host page must supply every one, or KeyNotFoundException stops startup
            // before the discovery request is sent.
            this.m_FirmwareVersionConfigPath = e.InitParams[FIMRWARE_VERSION_CONFIG_PARAMETER];

            this.m_martiniSupportSuteUrl = e.InitParams[MARTINI_SUPPORTSITEURL_PARAMETER];

            this.m_martiniLatestAppVersion = e.InitParams[LATEST_APPVERSION_PARAMETER];

            this.m_showViewLog = e.InitParams[SHOW_VIEW_LOG_PARAMETER];

            this.m_EnableExtraLogging = e.InitParams[ENABLE_EXTRA_LOGGING_PARAMETER];

            this.m_IsSupportsMobileSetup = e.InitParams[IS_SUPPORTS_MOBILE_SETUP];

            this.m_allowDirectLogglyPosting = e.InitParams[ALLOW_DIRECT_LOGGLY_POSTING];

            this.m_EnabledProducts = e.InitParams[ENABLED_PRODUCTS];

            this.m_FaqFileLocation = e.InitParams[FAQ_FILELOCATION];

            if (e.InitParams.ContainsKey(FAQ_SERVICEURL))
            {
                this.m_FaqAssetsUrl = e.InitParams[FAQ_SERVICEURL];
            }

            if (e.InitParams.ContainsKey(INFO_ACCOUNTCONTROLLER))
            {
                this.m_infoForAccountControllerRemotes = e.InitParams[INFO_ACCOUNTCONTROLLER];
            }

            if(e.InitParams.ContainsKey(INFO_ACCOUNTCONTROLLER_REMOTESSITE))
            {
                this.m_infoForAccountControllerRemotesSite = e.InitParams[INFO_ACCOUNTCONTROLLER_REMOTESSITE];
            }

            // Allows the discovery call up to ten minutes (0 h, 10 min, 0 s) before the channel
            // times out.
            discoveryClient.InnerChannel.OperationTimeout = new TimeSpan(0, 10, 0);

            // The handler is attached before the asynchronous call starts, so the completion
            // cannot be missed. Everything after this point happens in that handler.
            discoveryClient.GetAllServicesCompleted += discoveryClient_GetAllServicesCompleted;

            discoveryClient.GetAllServicesAsync(string.Empty, string.Empty);
        }

        /// <summary>
        /// Second half of startup; it runs only when the discovery call completes.
        /// </summary>
        private void discoveryClient_GetAllServicesCompleted(object sender, GetAllServicesCompletedEventArgs e)
        {
            // A transport error or a null result shows a message box and asks the browser window
            // to close through its script "close" method. No page is built and StartApp never
            // runs.
            if (null != e.Error || null == e.Result)
            {
                MessageBox.Show(e.Error != null ? e.Error.Message : "Server Error", "Server error", MessageBoxButton.OK);
                HtmlPage.Window.Invoke("close");
            }
            else
            {
                // Each discovery list is converted by the GetServicesfromJsonParameter overload
                // that matches its type. The first list replaces the registry through
                // LoadServices, and the second is layered on top through UpdateServices, so this
                // order matters.
                HarmonyPlatformServices.Instance.LoadServices(GetServicesfromJsonParameter(e.Result.SoapServices));
                HarmonyPlatformServices.Instance.UpdateServices(GetServicesfromJsonParameter(e.Result.Json2Services));

                // The session timer is wired only outside host-app mode.
                if (!m_HostAppMode)
                {
                    SetupWebAccessTimer();
                }

                // Runs after services are registered, since the cache is resolved through
                // ServiceLocator.
                PopulateManufacturerCache();

                if (m_backspaceSuppressedBrowserListUrl != null)
                {
                    BackspaceSuppressor.Initialize(new Uri(string.Format(m_backspaceSuppressedBrowserListUrl, Guid.NewGuid().ToString())));
                }

                // StartApp works on the new page's grid while the page is still detached. The page
                // is added to "AppMainRoot" only after StartApp returns, and that element's
                // previous children are removed first.
                var page = new Page();
                var body = (Grid)((FrameworkElement)ApplicationInstance.Current.RootVisual).FindName("AppMainRoot");
                body.Children.Clear();



                var grid = page.Main_MultiPane;

                if (IsDebug)
                {
                    page.DebugArea.Visibility = Visibility.Visible;
                }
                StartApp(grid, supportedLanguages, userParams, isCultureExternallySet);
                body.Children.Add(page);
            }
        }

        /// <summary>
        /// Copies each description's Address, Identifier and Name into the platform's
        /// ServiceDescription. When identifiers repeat, the first entry wins and later ones are
        /// dropped, so Add never throws on duplicates.
        /// </summary>
        private IDictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription> GetServicesfromJsonParameter(ObservableCollection<DiscoveryServiceDescription> observableCollection)
        {
            Dictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription> dicDiscoveryService = new Dictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription>
                ();
            foreach (var item in observableCollection)
            {
                if (!dicDiscoveryService.ContainsKey(item.Identifier))
                {
                    dicDiscoveryService.Add(item.Identifier, new Data.HarmonyPlatform.Discovery.ServiceDescription
                    {
                        Address = item.Address,
                        Identifier = item.Identifier,
                        Name = item.Name
                    });
                }
            }

            return dicDiscoveryService;
        }

        /// <summary>
        /// Returns null for a null or empty string. Only "%2C" and "%22" are unescaped before
        /// parsing, so "{%22a%22:…}" becomes "{\"a\":…}" while any other percent-escape stays as
        /// is. Text that is not a JSON object of that shape makes the serializer throw.
        /// </summary>
        private IDictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription> GetServicesfromJsonParameter(string jsonString)
        {
            Dictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription> dicDiscoveryService = null;

            if (!string.IsNullOrEmpty(jsonString))
            {
                jsonString = jsonString.Replace("%2C", ",").Replace("%22", "\"");
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonString));

                var discoverServices = new System.Runtime.Serialization.Json.DataContractJsonSerializer
                    (typeof(Dictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription>));
                dicDiscoveryService = discoverServices.ReadObject(ms) as Dictionary<string, Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription>;
            }

            return dicDiscoveryService;
        }

        /// <summary>
        /// Clears every merged dictionary before adding the default theme, so anything merged
        /// earlier is lost. commonAsmXapDownloader_PackageDownloaded later adds the common controls
        /// theme on top.
        /// </summary>
        private void LoadDefaultXaml()
        {
            var dict = new ResourceDictionary();
            dict.Source = new Uri("/Web.MartiniWeb.Theme.DefaultTheme;component/Theme/DefaultTheme.xaml", UriKind.Relative);
            System.Windows.Application.Current.Resources.MergedDictionaries.Clear();
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(dict);
        }

        // Start the A.C.
        // NOTE: The 'Layer.xaml' has already been loaded, so the user is already seeing Horizon.
        private void StartApp(Grid grid, string supportedLanguages, string userParams, bool isCultureExternallySet)
        {
            // The configuration comes first because GlobalState needs its PersistenceDef and the
            // TaskManager needs the whole config.
            m_WFMConfig = new WFMConfig();
            m_WFMConfig.Initialize();

            GlobalState.Initialize(m_WFMConfig.PersistenceDef);
            // NOTE: the intialization is BEFORE the TaskManager so that the XAPs will have these State values
            //       available for their Start code. This allows them to determine their state include if there
            //       is an impersonation or not.
            InitializeGlobalStateValues(supportedLanguages, userParams);

            // The cast throws if the first child of the page's multi-pane grid is not a Grid.
            m_LayerManager = new SilverlightLayerManager();
            LayerParser parser = new LayerParser();
            // NOTE: the [0] is the VisualBrush found in Layer.xaml
            parser.Initialize((Grid)grid.Children[0]);
            m_LayerManager.Initialize(parser.Layers);
            // Account language is settled before the TaskManager is created, so the Settings
            // language is already fixed when tasks start.
            if(m_HostAppMode)
            {
                InitializeAccountSettings_HostAppMode();
            }
            else
            {
                InitializeAccountSettings();
            }

            // The latest app version is passed both to the constructor and to the LatestAppVersion
            // property. TaskStarted is attached before Start so the first start event reaches
            // m_TaskManager_TaskStarted.
            m_TaskManager = new TaskManager(m_WFMConfig, m_LayerManager, GlobalState.State, m_martiniCLientBinPath, this.m_martiniLatestAppVersion);
            m_TaskManager.LatestAppVersion = this.m_martiniLatestAppVersion;
            m_TaskManager.TaskStarted += new TaskManager.TaskStartedEventHandler(m_TaskManager_TaskStarted);
            m_TaskManager.Start();

            // new Uri(string) accepts only absolute URIs, so "martiniClientBin" must be absolute.
            // For example, a base of ".../ClientBin/" with version "7" requests
            // ".../ClientBin/Web.MartiniWeb.Common.Assemblies.xap?Version=7".
            XapDownloader commonAsmXapDownloader = new XapDownloader(new Uri(m_martiniCLientBinPath + String.Format(COMMON_ASSEMBLIESXAP, this.m_martiniLatestAppVersion)));

            commonAsmXapDownloader.PackageDownloaded += new XapDownloader.PackageEventHandler(commonAsmXapDownloader_PackageDownloaded);
            commonAsmXapDownloader.DownloadAndLoadXap();
        }

        /// <summary>
        /// Runs when the common assemblies package download finishes. If Loaded is false, nothing
        /// is merged, the TaskManager flag stays unset and no satellite packages are requested.
        /// </summary>
        protected void commonAsmXapDownloader_PackageDownloaded(object sender, PackageDownloadedArgs e)
        {
            if (e.Loaded)
            {
                ResourceDictionary dict = new ResourceDictionary();
                dict.Source = new Uri("/Web.MartiniWeb.Theme.DefaultTheme;component/Theme/CommonControlsDefaultTheme.xaml", UriKind.Relative);

                System.Windows.Application.Current.Resources.MergedDictionaries.Add(dict);

                // Set only after the common controls theme has been merged, so anything the
                // TaskManager gates on this flag can rely on those resources.
                m_TaskManager.IsCommonAssembliesLoaded = true;

                // rather than twolettercode name, we need the full code name ubt for norweigan - it should full codename
                var shortName = Thread.CurrentThread.CurrentCulture.Name.Equals("nb-NO") ? Thread.CurrentThread.CurrentCulture.Name : Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
                // The name comes from CurrentCulture, not CurrentUICulture. fr-FR gives ".fr",
                // while nb-NO keeps ".nb-NO", so the file is
                // "Web.MartiniWeb.Common.Assemblies.nb-NO.xap?Version=7".
                string commonSatXapUrl = PackageUtil.AppendGuidForXAPUri(m_martiniCLientBinPath + String.Format(CommonSattTaskName, "." + shortName, this.m_martiniLatestAppVersion));
                string coreSatXapUrl = PackageUtil.AppendGuidForXAPUri(m_martiniCLientBinPath + String.Format(CoreSattTaskName, "." + shortName, this.m_martiniLatestAppVersion));

                var commSatXapUri = new Uri(commonSatXapUrl);
                var coreSatXapUri = new Uri(coreSatXapUrl);
                // Both requests run at once, each on its own WebClient, so the two satellite
                // assemblies may load in either order.
                LoadLocalizedCommonSatelliteAssem(commSatXapUri);
                LoadLocalizedCommonSatelliteAssem(coreSatXapUri);
            }
        }

        private void LoadLocalizedCommonSatelliteAssem(Uri satelliteXapUri)
        {
            WebClient client = new WebClient();
            client.OpenReadCompleted += webClient_OpenReadCompleted;
            client.OpenReadAsync(satelliteXapUri);

        }

        /// <summary>
        /// Download failures are ignored: no satellite assembly loads and the UI keeps its default
        /// resources.
        /// </summary>
        private void webClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                PackageUtil.LoadSateliteAssemblyFromXap(e.Result);
            }
        }

        /// <summary>
        /// Called before the TaskManager is created, so packages can read these values when they
        /// start. Keys are used exactly as spelled here, and their prefixes vary between
        /// "/martiniWeb", "/martiniweb" and no leading slash, so readers must match the spelling
        /// shown.
        /// </summary>
        private void InitializeGlobalStateValues(string supportedLanguages, string userParams)
        {
            //Set Global State values
            GlobalState.SetValue<string>("/martiniWeb/assetPath", m_assetsPath);
            // A new Guid is made on every startup, so each page load gets a distinct session id.
            GlobalState.SetValue<string>("/martiniWeb/sessionId", Guid.NewGuid().ToString());

            GlobalState.SetValue<string>("martiniWeb/HubFirmwarePatchPath", m_HubFirmwarePatchUrl);
            GlobalState.SetValue<string>("/martiniWeb/martiniClientBin", m_martiniCLientBinPath);
            GlobalState.SetValue<string>("/martiniWeb/ImageAssetPath", m_ImageAssetsPath);
            GlobalState.SetValue<string>("/martiniWeb/videoAssetPath", m_VideoAssetsPath);
            GlobalState.SetValue<string>("/martiniWeb/defaultLanguages", supportedLanguages);
            GlobalState.SetValue<string>("/martiniWeb/remoteLanguages", remoteLanguages);
            GlobalState.SetValue<string>("/martiniWeb/userParameters", userParams);
            GlobalState.SetValue<LIPSignInResponse>("/martiniWeb/LIPSignInResponse", m_lipResponse);
            GlobalState.SetValue<string>("/martiniWeb/webToken", m_webToken);
            GlobalState.SetValue<string>("/martiniWeb/discoveryServiceAddress", m_DiscoveryServiceAddress);
            GlobalState.SetValue<bool>("/martiniWeb/enableSUS", m_enableSUS);
            GlobalState.SetValue<bool>("/martiniWeb/allowSUSFWDowngrade", m_allowSUSFWDowngrade);
            GlobalState.SetValue<string>("/martiniWeb/SUSChannel", m_SUSChannel);
            GlobalState.SetValue<bool>("/martiniWeb/hostAppMode", m_HostAppMode);
            GlobalState.SetValue<int>("/martiniWeb/previewMode", m_PreviewMode);
            GlobalState.SetValue<string>("/martiniWeb/HarmonySupportUrl", m_HarmonySupportUrl);
            GlobalState.SetValue<bool>("/martiniWeb/blockNestAdd", m_blockNestAdd);
            GlobalState.SetValue<string>("/martiniWeb/BaseURLPath", m_BaseURLPath);
            GlobalState.SetValue<string>("/martiniWeb/ImageURLPath", m_ImageURLPath);
            GlobalState.SetValue<string>("/martiniWeb/AUTHKEYPath", m_AuthKeyPath);
            GlobalState.SetValue<string>("/martiniWeb/DocumentServiceUrl", m_DocumentServiceURL);
            GlobalState.SetValue<string>("/martiniweb/TimeServerUrl", m_TimeServerURL);
            GlobalState.SetValue<string>("/martiniweb/LoggingServiceUrl", m_LoggingServiceURL);
            GlobalState.SetValue<string>("/martiniweb/LoggingServiceApiKey", m_LoggingServiceAPIKey);
            GlobalState.SetValue<string>("/martiniweb/GeorestrictionsServerUrl", m_GeorestrictionsServerURL);
            GlobalState.SetValue<string>("/martiniWeb/HAServicesBaseUrl", m_HomeAutonationServicesBaseURL);
            GlobalState.SetValue<string>("/martiniWeb/RestApiJson2ClientTypeId", m_RestApiJson2ClientTypeId);
            GlobalState.SetValue<string>("/martiniWeb/firmwareVersionConfig", m_FirmwareVersionConfigPath);

            GlobalState.SetValue<string>("/martiniWeb/martiniSupportSiteUrl", this.m_martiniSupportSuteUrl);
            // impersonation
            GlobalState.SetValue<string>("/martiniWeb/account/impersonate/token", m_ImpersonateToken);
            // google signup
            bool IsGoogleAuthenticated;
            // TryParse leaves false for a missing or unparsable value, so only text such as "true"
            // or "True" marks the session as authenticated.
            bool.TryParse(m_GoogleAuthenticated, out IsGoogleAuthenticated);
            GlobalState.SetValue<bool>("/martiniWeb/account/isgoogleauthenticated", IsGoogleAuthenticated);
            GlobalState.SetValue<string>("/martiniweb/csOperation", m_CsOperation);
            //logging
            GlobalState.SetValue<string>("/martiniWeb/showViewLog", this.m_showViewLog);
            GlobalState.SetValue<string>("/martiniweb/EnableExtraLogging", this.m_EnableExtraLogging);
            GlobalState.SetValue<string>("/martiniweb/SupportsJRFMobileSetup", this.m_IsSupportsMobileSetup);

            GlobalState.SetValue<string>("/martiniweb/allowDirectLogglyPosting", this.m_allowDirectLogglyPosting);

            //Account Enabled Product or not
            GlobalState.SetValue<string>("/martiniWeb/enabledProducts", m_EnabledProducts);

            // getting file location for faq.xml
            GlobalState.SetValue<string>("/martiniWeb/faqFileLocation", m_FaqFileLocation);

            //FaqAssetsUrl
            GlobalState.SetValue<string>("/martiniWeb/FAQAssetsImage", m_FaqAssetsUrl);

            GlobalState.SetValue<string>("/martiniWeb/userManualUrl", m_userManualUrl);
            GlobalState.SetValue<string>("/martiniWeb/remoteUserManualUrl", m_remoteUserManualUrl);
            GlobalState.SetValue<string>("/martiniWeb/termsOfUseUrl", m_termsOfUseUrl);

            // Initializing Global state value to carry the selected Remote Language in the remote language picker and in case of Sign In settings.
            GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.Unknown);
            // Explicitly stored as null, so the key exists from startup onward.
            GlobalState.SetValue<string>("martiniWeb/SyncView", null);

            GlobalState.SetValue<string>("/martiniweb/harmony800DeviceInCompatibilityFAQUrl", this.m_Harmony800DeviceIncompatibilityFAQUrl);

            if(this.m_CsDeviceId != null)
            {
                GlobalState.SetValue<string>("/martiniweb/csDeviceId", m_CsDeviceId);
            }
            else
            {
                GlobalState.SetValue<string>("/martiniweb/csDeviceId", null);
            }

            if (this.m_CsActivityId != null)
            {
                GlobalState.SetValue<string>("/martiniweb/csActivityId", m_CsActivityId);
            }
            else
            {
                GlobalState.SetValue<string>("/martiniweb/csActivityId", null);
            }

            if (this.m_CsAccountId != null)
            {
                GlobalState.SetValue<string>("/martiniweb/csAccountId", m_CsAccountId);
            }
            else
            {
                GlobalState.SetValue<string>("/martiniweb/csAccountId", null);
            }

            GlobalState.SetValue<string>("/martiniWeb/latestAppVersion", m_martiniLatestAppVersion);
            GlobalState.SetValue<string>("/martiniWeb/discoveryServiceAddress", m_DiscoveryServiceAddress);
            GlobalState.SetValue<string>("/martiniWeb/itunesHarmonyAppLink", this.m_ItunesHarmonyAppLink);
            GlobalState.SetValue<string>("/martiniWeb/harmonyappandroidlink", this.m_HarmonyAppAndroidUrl);
            GlobalState.SetValue<string>("/martiniWeb/harmonyappituneslink", this.m_HarmonyAppItunesUrl);
            GlobalState.SetValue<string>("/martiniWeb/androidHarmonyAppLink", this.m_AndroidHarmonyAppLink);
            GlobalState.SetValue<string>("/martiniWeb/expressappandroidlink", this.m_ExpressAppAndroidUrl);
            GlobalState.SetValue<string>("/martiniWeb/expressappituneslink", this.m_ExpressAppItunesUrl);
            // Values that are unparsable, zero or negative all become 1: "3" gives 3, "0" gives 1,
            // and a missing parameter gives 1.
            int maxremoterperaccount;
            Int32.TryParse(this.m_MaxRemotesPerAccount, out maxremoterperaccount);
            GlobalState.SetValue<int>("/martiniWeb/maxRemotesPerAccount", maxremoterperaccount > 0 ? maxremoterperaccount : 1);
            GlobalState.SetValue<bool>("/martiniWeb/EnableWifiFlow", this.m_EnableWifiFlow);
            GlobalState.SetValue<bool>("/martiniWeb/multiCodeDefaultLangFlow", this.m_multiCodeDefaultLangFlow);
            GlobalState.SetValue<bool>("/martiniWeb/multiCodeAddDeviceFlow", this.m_multiCodeAddDeviceFlow);
            GlobalState.SetValue<bool>("/martiniWeb/isMWInProcess", this.m_IsMWInProcess);

            GlobalState.SetValue<string>("/martiniweb/harmonyhubpurchaseurl", this.m_HarmonyHubPurchaseUrl);
            GlobalState.SetValue<string>("/martiniweb/harmonytouchpurchaseurl", this.m_HarmonyTocuhPurchaseUrl);
            GlobalState.SetValue<string>("/martiniweb/harmonysmartcontrolpurchaseurl", this.m_HarmonySmartControlPurchaseUrl);
            GlobalState.SetValue<string>("/martiniweb/harmonyultimateonepurchaseurl", this.m_HarmonyUltimateOnePurchaseUrl);
            GlobalState.SetValue<string>("/martiniweb/harmonysmartkeyboardpurchaseurl", this.m_HarmonySmartKeyboardPurchaseUrl);
            GlobalState.SetValue<string>("/martiniweb/harmonystandalonepimentopurchaseurl", this.m_HarmonyStandalonePimentoPurchaseUrl);

            GlobalState.SetValue<string>("/temp/InfoForAccountController", this.m_infoForAccountControllerRemotes);
            GlobalState.SetValue<string>("/temp/InfoForAccountControllerRemotesSite", this.m_infoForAccountControllerRemotesSite);
            GlobalState.SetValue<string>("/martiniweb/HarmonyExtenderSupportLink", this.m_HarmonyExtenderSupportLink);
            GlobalState.SetValue<string>("/martiniweb/UpgradesSupportLink", this.m_HarmonyUpgradesSupportLink);
            GlobalState.SetValue<string>("/martiniweb/MobileBucket", this.m_MobileBucket);
            GlobalState.SetValue<string>("/martiniweb/MobileBaseUri", this.m_MobileBaseUri);
            GlobalState.SetValue<string>("/martiniweb/MobileDocumentUri", this.m_MobileDocumentUri);
            GlobalState.SetValue<string>("/martiniweb/MobilePasswordResetPageUri", this.m_MobilePasswordResetPageUri);
            GlobalState.SetValue<string>("martiniweb/CloudCliendId", this.m_CloudCliendId);
            GlobalState.SetValue<string>("/martiniweb/InstallerCode", m_installerCode);

            // Only a non-empty account id from "act" creates the sign-in response and submits the
            // "user account created" setup event. The lazy RestPlatformCommunicator getter
            // supplies the communicator.
            if (!string.IsNullOrEmpty(m_tempNewAccountId))
            {
                GlobalState.HPSignInResponse = new HPSignInResponse { AccountId = m_tempNewAccountId };
                RestPlatformCommunicator.SubmitSetupEvent("user account created", "setup", null, "analytic");
            }
        }

        #region Application Events

        // Cancel any operation (if cancelable)
        // Logout automatically upon 'Close' of the browser/tab
        public void ApplicationExit(System.EventArgs e)
        {
            // Failures while cancelling are swallowed so that the logout below is still attempted.
            try
            {
                var remoteCommunicator = ServiceLocator.GetInstance().Get<RemoteCommunicator>();
                remoteCommunicator.CancelCurrentOperation();
            }
            catch
            {
            }

            // Logout is started with null arguments, and its completion is not observed here.
            var authManager = ServiceLocator.GetInstance().Get<IWebAuthenticationManager>();
            if (authManager != null)
                authManager.LogoutAsync(null, null);
        }

        public void UnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            // Every unhandled exception is marked handled so the runtime does not tear down the
            // plugin.
            e.Handled = true;

            // The comparison uses the exact runtime type, so only ConnectorException itself is
            // skipped; a subclass of it still reaches HandleGlobalError. A null exception object
            // is skipped too.
            if (e.ExceptionObject != null && e.ExceptionObject.GetType() != typeof(ExceptionOld))
            {
                HandleGlobalError(e.ExceptionObject);
            }
        }

        #endregion

        #region HandleGlobalError

        /// <summary>
        /// To display session timeout dialog and Server error dialog.
        /// </summary>
        private void SetupWebAccessTimer()
        {
            // Only sets the interval and attaches the handler; this method does not call Start on
            // the timer. A null timer from the locator leaves session expiry unhandled here.
            var timer = ServiceLocator.GetInstance().Get<WebDispatcherTimer>();
            if (timer != null)
            {
                // TimeSpan(3, 50, 0) means 3 hours and 50 minutes.
                timer.Interval = new TimeSpan(3, 50, 0);
                timer.Elapsed += new EventHandler<EventArgs>(this.timer_Elapsed);
            }
        }

        /// <summary>
        /// Invokes when session timeout for 3:50 (3hrs 50 mins) elapsed and shows the sessiontimeout error dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, EventArgs e)
        {
            HandleGlobalError(new SessionTimeoutException());
        }

        /// <summary>
        /// Order of language sources: a "cl" query-string value, then any saved
        /// UserSelectedLanguage, then the browser UI culture if supportedLanguages contains it,
        /// then "en-US". Unlike InitializeAccountSettings, a saved choice is kept when "cl" is
        /// absent.
        /// </summary>
        private void InitializeAccountSettings_HostAppMode()
        {
            CultureInfo browserCulture = Thread.CurrentThread.CurrentUICulture;
            // Returns early without touching settings if the thread has no UI culture.
            if (browserCulture == null)
            {
                return;
            }            

            Settings accountSettings = Settings.Load();
            // The handler is detached while "cl" is applied so that write does not fire it, and
            // detaching first also prevents a second subscription if this instance already carried
            // one.
            accountSettings.PropertyChanged -= this.Setting_PropertyChanged;
            try
            {
                // Any failure while reading the query string is swallowed, leaving the saved
                // settings as they were.
                if (HtmlPage.Document.QueryString.ContainsKey("cl")
                    && !string.IsNullOrEmpty(HtmlPage.Document.QueryString["cl"].ToString()))
                {
                    //modified when this Configuration account settings were stored in local storage in case of 'h-link'
                    accountSettings.UserSelectedLanguage = HtmlPage.Document.QueryString["cl"].ToString();
                    accountSettings.Language = accountSettings.UserSelectedLanguage;
                    accountSettings.Save();
                }
            }
            catch
            {
            }

            accountSettings.PropertyChanged += this.Setting_PropertyChanged;
            // string.Contains is a substring test, so with supportedLanguages "en-US,de-DE" a
            // browser culture "de-DE" matches, and so would "de".
            if (string.IsNullOrEmpty(accountSettings.UserSelectedLanguage) && this.supportedLanguages.Contains(browserCulture.ToString()))
            {
                accountSettings.UserSelectedLanguage = browserCulture.ToString();
            }

            if (string.IsNullOrEmpty(accountSettings.UserSelectedLanguage))
            {
                accountSettings.UserSelectedLanguage = "en-US";
            }

            accountSettings.Language = accountSettings.UserSelectedLanguage;
            accountSettings.Save();
        }

        /// <summary>
        /// Non-host variant: if "cl" is absent but a language was saved, the saved choice and the
        /// browser culture text are both cleared. Because string.Contains("") is true, the empty
        /// string is then chosen and replaced by "en-US", so this case always ends in English.
        /// </summary>
        private void InitializeAccountSettings()
        {
            CultureInfo browserCulture = Thread.CurrentThread.CurrentUICulture;
            if (browserCulture == null)
            {
                return;
            }
            string browserCultureStr = browserCulture.ToString();

            Settings accountSettings = Settings.Load();
            accountSettings.PropertyChanged -= this.Setting_PropertyChanged;
            try
            {
                if (HtmlPage.Document.QueryString.ContainsKey("cl")
                    && !string.IsNullOrEmpty(HtmlPage.Document.QueryString["cl"].ToString()))
                {
                    //modified when this Configuration account settings were stored in local storage in case of 'h-link'
                    accountSettings.UserSelectedLanguage = HtmlPage.Document.QueryString["cl"].ToString();
                    accountSettings.Language = accountSettings.UserSelectedLanguage;
                    accountSettings.Save();
                }
                else if (!string.IsNullOrEmpty(accountSettings.UserSelectedLanguage))
                {
                    // Both values are blanked here, which is what makes the fallback below choose
                    // "en-US" instead of the browser culture.
                    accountSettings.UserSelectedLanguage = string.Empty;
                    browserCultureStr = string.Empty;
                }
            }
            catch
            {
            }
            // Re-attached before the final writes, so setting Language below can raise the culture
            // handler if Settings reports that change.
            accountSettings.PropertyChanged += this.Setting_PropertyChanged;
            if (string.IsNullOrEmpty(accountSettings.UserSelectedLanguage) && this.supportedLanguages.Contains(browserCultureStr))
            {
                accountSettings.UserSelectedLanguage = browserCultureStr;
            }

            if (string.IsNullOrEmpty(accountSettings.UserSelectedLanguage))
            {
                accountSettings.UserSelectedLanguage = "en-US";
            }

            // Language always mirrors UserSelectedLanguage after this method, and the result is
            // persisted.
            accountSettings.Language = accountSettings.UserSelectedLanguage;
            accountSettings.Save();
            
        }

        /// <summary>
        /// One-shot handler: it detaches itself on the first task start, so remote monitoring
        /// begins only once per session.
        /// </summary>
        private void m_TaskManager_TaskStarted(object sender, EventArgs e)
        {
            m_TaskManager.TaskStarted -= new TaskManager.TaskStartedEventHandler(m_TaskManager_TaskStarted);

            BeginRemoteMonitoring();
        }

        /// <summary>
        /// Filled in Initialize and read by HandleGlobalError; null before Initialize runs.
        /// </summary>
        private List<string> _ignoredStackErrors;

        /// <summary>
        /// Reacts only to "Language" changes. The value is re-read from Settings.Load, not from the
        /// sender.
        /// </summary>
        private void Setting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("Language".Equals(e.PropertyName))
            {
                var lang = Settings.Load().Language;

                // An unknown culture name, or a null m_TaskManager before StartApp creates it,
                // throws here and is swallowed, so the current cultures may be left partly
                // updated.
                try
                {
                    CultureInfo culture = new CultureInfo(lang);
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                    // Thread cultures are set before the TaskManager is told and before satellite
                    // packages are refreshed, so the refresh picks up the new language.
                    m_TaskManager.Culture = culture;
                    RefreshCulture();

                }
                catch
                {
                }
            }
        }

        public void RefreshCulture()
        {
            m_TaskManager.RefreshSatelliteXaps();
        }

        #endregion

        #region Error Handling

        /// <summary>
        /// A single check: any exception already recorded on the communicator is routed to
        /// HandleGlobalError. Errors raised later are not watched here, and failure to resolve the
        /// communicator is reported the same way.
        /// </summary>
        private void BeginRemoteMonitoring()
        {
            try
            {
                var remoteCommunicator = ServiceLocator.GetInstance().Get<RemoteCommunicator>();
                if (remoteCommunicator.Exception != null)
                {
                    HandleGlobalError(remoteCommunicator.Exception);
                }
            }
            catch (Exception ex)
            {
                HandleGlobalError(ex);
            }
        }

        /// <summary>
        /// Central error path. It fails any sync in progress, resets the signout flag, hides busy
        /// indicators, logs cookies, may convert the error into a session timeout, filters
        /// ignorable errors, and finally shows a dialog or hands the error to the TaskManager. Each
        /// dialog branch sets "/martiniWeb/appErrorOpen" before showing.
        /// </summary>
        private void HandleGlobalError(Exception exception)
        {
            // If this is an instance where the Remote operation is in progress,
            // the sync operations must be failed to reflect this when this dialog
            // is visible to the user
            try
            {
                // A sync in progress is marked failed and a "sync failure" analytics event carries
                // the SyncId as SkinId. Any failure here is swallowed so error display continues.
                if (GlobalState.GetValue<bool>("/martiniWeb/SyncInProgress"))
                {
                    GlobalState.SetValue<bool>("/martiniWeb/SyncInProgress", false);
                    JObject data = new JObject();
                    data.Add(new JProperty("success", false));
                    data.Add(new JProperty("SkinId", GlobalState.GetValue<string>("/martiniWeb/SyncId")));
                    RestPlatformCommunicator.SubmitSetupEvent("sync failure", "sync", data, "analytic");
                }
            }
            catch
            {
            }
            try
            {
                // Clears a stored signout flag; storage errors are ignored.
                UserStorageSettings.ApplicationSettings["temp/SignoutInProgress"] = false;
                UserStorageSettings.Save();
            }
            catch(Exception)
            {
            }
            
            // Busy indicators are hidden through the dispatcher, because this method can run off
            // the UI thread, for example from the asynchronous completion that recorded the
            // communicator's exception.
            SmartDispatcher.BeginInvoke(new Action
                (() =>
                {
                    UIStateHelper.HideBusy();
                    UIStateHelper.HideTopMostBusy();
                }
            )
           );

            // Splitting on ';' leaves a leading space on all but the first entry. "a=1;
            // AuthToken=x" gives "a=1" and " AuthToken=x", so cookies becomes " AuthToken" with a
            // count of 1. Matching is on the whole name=value text, case-insensitively.
            var cookieList = HtmlPage.Document.Cookies.Split(';');
            string cookies = string.Empty;
            int validCookieCount = 0;
            string harmonyAuth = "HarmonyAuth";
            string authToken = "AuthToken";
            foreach (var cookie in cookieList)
            {
                if (cookie.ToLower().Contains(harmonyAuth.ToLower()) || cookie.ToLower().Contains(authToken.ToLower()))
                {
                    cookies += cookie.Split('=')[0];
                    validCookieCount++;
                }
            }
            // Only cookie names are logged, concatenated without separators, along with the count
            // and the original exception.
            ClientSideLogger.Log(TargetOperation.HandleGlobalError, UserEventType.InternalEvent, TargetType.MartiniCoreApp, SubType.ErrorMessage,
                                 new NameValuePair {Name = "ClientCookies", Value = cookies},
                                 new NameValuePair {Name = "ValidCookieCount", Value = validCookieCount.ToString()},
                                 new NameValuePair {Name = "ExceptionMessage", Value = exception != null ? exception.Message : string.Empty},
                                 new NameValuePair {Name = "ExceptionStackTrace", Value = exception != null ? exception.StackTrace : string.Empty}
                );
            // if session timed out or if we dont get a valid cookie, show session timeout dialog.
            if (exception is SessionTimeoutException || (exception is ApplicationException && ((exception as ApplicationException).ErrorCode == CustomErrorCodes.SessionTimedOutWeb || (exception as ApplicationException).ErrorCode == CustomErrorCodes.GeneralExceptionWeb)))
                validCookieCount = 2;

            // Fewer than two matching cookies, plus a non-empty AuthToken in GlobalState, means
            // the session is treated as lost. Explicit timeouts and the two web error codes force
            // the count to 2 first, so they skip this replacement.
            if (validCookieCount < 2) //added to restrict report error
            {
                if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniweb/AuthToken")))
                {
                    ClientSideLogger.Log(TargetOperation.HandleGlobalError, UserEventType.InternalEvent, TargetType.MartiniCoreApp, SubType.ErrorMessage,
                                         new NameValuePair {Name = "ActualExceptionMessage", Value = exception.ToString()},
                                         new NameValuePair {Name = "ActualExceptionStackTrace", Value = exception.StackTrace}
                        );

                    // The original exception is logged in full before being swapped for a
                    // session-timeout ApplicationException with UIKeepAlive false, which is what
                    // the dialogs below then see.
                    var sessionTimedOutException = new ApplicationException();
                    sessionTimedOutException.ErrorCode = CustomErrorCodes.HW_ServiceSessionTimedOut;
                    sessionTimedOutException.UIKeepAlive = false;
                    exception = sessionTimedOutException;
                }
            }

            // Stores the error after any replacement; it is unwrapped to its innermost exception
            // further down.
            this.handledException = exception;
            bool ignoreStacktraceError = false;
            try
            {
                // do not report error if the user not authenticated
                RestPlatformCommunicator.PostSetupEvent(true);

                // A null stack trace throws inside this try, and the catch leaves the error marked
                // as not ignored. The analytics post above sits in the same try, so a failure
                // there also skips the ignore check.
                if (_ignoredStackErrors != null)
                {
                    foreach (string ignoredError in _ignoredStackErrors)
                    {
                        if (exception.StackTrace.ToLower().Contains(ignoredError.ToLower()))
                        {
                            ignoreStacktraceError = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            // app level error . We have to ignore it.
            if (ignoreStacktraceError == true)
            {
                // For ignored errors the innermost exception is logged and the method returns
                // without any dialog.
                while (exception.InnerException != null)
                {
                    exception = exception.InnerException;
                }
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log
                (
                    TargetOperation.HandleGlobalError,
                    UserEventType.InternalEvent,
                    TargetType.MartiniCoreApp,
                    SubType.ErrorMessage,
                    new Library.Common.NameValuePair { Name = "Inner exception message - ignore", Value = exception.Message },
                    new Library.Common.NameValuePair { Name = "stacktrace", Value = exception.StackTrace }
                );
                return;
            }
            // general exception.
            else if (!string.IsNullOrEmpty(exception.Message))
            {
                // Known messages map to fixed error codes and a dialog, and each branch returns.
                // This first test uses ToString, which also covers the stack and inner exceptions,
                // while the next ones test only Message.
                if (exception.ToString().Contains("Could not create") && exception.ToString().Contains("object by its type"))
                {
                    GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
                    var appErrorDialog = new AppErrorDialog
                    {
                       AppErrorDialogViewModel = new AppErrorDialogViewModel
                            {
                                RaisedException = new ApplicationException { ErrorCode = CustomErrorCodes.GeneralExceptionWeb
                                }
                            }
                    };

                    appErrorDialog.DataContext = appErrorDialog.AppErrorDialogViewModel;
                    appErrorDialog.Show();
                    return;
                }
                else if (exception.Message.ToString().Contains("System.OutOfMemoryException"))
                {
                    GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
                    var appErrorDialog = new AppErrorDialog
                    {
                       AppErrorDialogViewModel = new AppErrorDialogViewModel
                            {
                                RaisedException = new DSException { ErrorCode = CustomErrorCodes.BW_OutOfMemoryException}
                            }
                    };
                    appErrorDialog.DataContext = appErrorDialog.AppErrorDialogViewModel;
                    appErrorDialog.Show();
                    return;
                }
                else if(exception.ToString().Contains("DS4001::Couldn't find the RomTemplate for the required operation"))
                {
                    GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
                    var appErrorDialog = new AppErrorDialog
                    {
                        AppErrorDialogViewModel = new AppErrorDialogViewModel
                        {
                            RaisedException = new ApplicationException
                            {
                                ErrorCode = CustomErrorCodes.HCM_SkinChangeEvent_RomTemplateNotFound
                            }
                        }
                    };
                    appErrorDialog.DataContext = appErrorDialog.AppErrorDialogViewModel;
                    appErrorDialog.Show();
                    return;
                }
                else if (exception.Message.ToString().Contains("ObjectDeserializer_BadEscape"))
                {
                    GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
                    var appErrorDialog = new AppErrorDialog
                    {
                        AppErrorDialogViewModel = new AppErrorDialogViewModel
                        {
                            RaisedException = new ApplicationException
                            {
                                ErrorCode = CustomErrorCodes.Obj_Deserializer_BadEscape
                            }
                        }
                    };
                    appErrorDialog.DataContext = appErrorDialog.AppErrorDialogViewModel;
                    appErrorDialog.Show();
                    return;
                }
            }
            if (!string.IsNullOrEmpty(exception.Message) &&
                !string.IsNullOrEmpty(exception.StackTrace))
            {
                try
                {
                    // ignore JS errors for the dialogs
                    if (exception.Message.ToString().Contains("Common_MethodFailed")
                        && exception.StackTrace.ToString().Contains("System.Windows.Browser.HtmlWindow.Eval"))
                    {
                        // These cases return silently with no dialog and no further logging. An
                        // exception with an empty message or stack trace skips all three checks.
                        return;
                    }

                    // check for 'hresult' errors
                    if (exception.StackTrace != null && exception.StackTrace.ToString().Contains("CheckHResult"))
                    {
                        return;
                    }

                    // check for errors reported by the new remote and/or some unknown COM issue
                    if (exception.Message.ToString().Contains("0x17F8"))
                    {
                        return;
                    }
                }
                catch
                {
                }
            }

            // Strip off the UnhandledExceptionArgs because we want to report in technical logging
            // the internal Exception causing the issue.
            while (handledException.InnerException != null)
            {
                handledException = handledException.InnerException;
            }
            // Full type name of the innermost exception, e.g.
            // "Exception:System.InvalidOperationException". It is used only by the TaskManager
            // branch below.
            var messageException = "Exception:" + handledException.GetType().ToString();
            // general silverlight error. show app global error dialog
            if (exception is BaseException == false)
            {
                // The global error task of the configuration is not part of this program: the
                // core's error dialog shows the error.
                this.ThrowApplicationException();
            }
            else if (exception is ApplicationException ||
                     exception is DSException)
            {
                // Branch choice uses the outer exception, while the dialog shows the unwrapped
                // handledException. Non-BaseException errors always get a dialog,
                // ApplicationException and DSException get one only if no error dialog is flagged
                // open, and other BaseException types go to the TaskManager.
                bool isAppErrorOpen = GlobalState.GetValue<bool>("/martiniWeb/appErrorOpen");
                if (isAppErrorOpen == false)
                {
                    try
                    {
                        var appError = (BaseException)exception;
                        // The error code is saved for PostErrorLog, which attaches it to uploaded
                        // system logs.
                        GlobalState.SetValue<string>("/martiniWeb/crashCode", appError.ErrorCode.ToString());
                        remoteCommunicator = GlobalState.GetValue<RemoteCommunicator>("/martiniweb/rcommreference");
                        // Touch-type devices with extra logging fetch remote and then hub logs
                        // before the dialog. Embedded-capability products fetch only hub logs. A
                        // missing EnableExtraLogging value makes Equals throw, and the catch then
                        // shows the dialog directly.
                        if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsTouchOrUltimateOneUpgradeFlow || GlobalState.IsActiveRemoteHarmonyTouch())
                        {
                            if (GlobalState.GetValue<string>("/martiniweb/EnableExtraLogging").Equals("true", StringComparison.CurrentCultureIgnoreCase))
                            {
                                GetRemoteAndHubSysLogs();
                            }
                            else
                            {
                                this.ThrowApplicationException();
                            }
                        }
                        else if (GlobalState.Product.HasCapability(SupportedCapability.Embedded, false) == true)
                        {
                            if (GlobalState.GetValue<string>("/martiniweb/EnableExtraLogging").Equals("true", StringComparison.CurrentCultureIgnoreCase))
                            {
                                GetHubSysLogs();
                            }
                            else
                            {
                                this.ThrowApplicationException();
                            }
                        }
                        else
                        {
                            this.ThrowApplicationException();
                        }
                    }
                    catch (Exception)
                    {
                        this.ThrowApplicationException();
                    }
                }
            }
            else
            {
                // Flags the error dialog as open before the TaskManager loads its error view.
                GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
                m_TaskManager.LoadError(messageException, this.handledException);
            }
        }

        /// <summary>
        /// Shows the dialog for handledException instead of throwing. Setting appErrorOpen first
        /// makes later ApplicationException and DSException errors skip their own dialog.
        /// </summary>
        private void ThrowApplicationException()
        {
            GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
            AppErrorDialog appErrorDialog = new AppErrorDialog
                {
                    AppErrorDialogViewModel = new AppErrorDialogViewModel
                    {
                        RaisedException = this.handledException
                    }
                };
            appErrorDialog.DataContext = appErrorDialog.AppErrorDialogViewModel;
            appErrorDialog.Show();
        }

        /// <summary>
        /// Starts the chain remote logs, post, hub logs, post, dialog. The busy indicator shown
        /// here is not hidden anywhere in this chain.
        /// </summary>
        private void GetRemoteAndHubSysLogs()
        {
            UIStateHelper.ShowBusy();
            this.HBusCommunicator.OnGetSysLogsCompleted += this.OnGetRemoteSysLogsCompleted;
            HBusCommunicator.GetRemoteSysLogs();
        }

        private void OnGetRemoteSysLogsCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Both log requests share one completion event, so each handler detaches before the
            // next request attaches its own. Otherwise the hub result would also reach this
            // handler.
            this.HBusCommunicator.OnGetSysLogsCompleted -= this.OnGetRemoteSysLogsCompleted;

            // The remote log is posted even if the response data is unusable; the hub fetch then
            // follows.
            this.PostErrorLog(e.Data, "remote");
            this.GetHubSysLogs();
        }

        private void GetHubSysLogs()
        {
            this.HBusCommunicator.OnGetSysLogsCompleted += this.OnGetHubSysLogsCompleted;
            this.HBusCommunicator.GetHubSysLogs();
        }

        /// <summary>
        /// Last step of the log chain: post the hub log, then show the dialog for the stored
        /// exception.
        /// </summary>
        private void OnGetHubSysLogsCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            this.HBusCommunicator.OnGetSysLogsCompleted -= this.OnGetHubSysLogsCompleted;
            
            this.PostErrorLog(e.Data, "Hub");
            this.ThrowApplicationException();
        }

        /// <summary>
        /// The log must be JSON object text, since JObject.Parse throws otherwise. The email is
        /// hashed with EncryptionUtils.ComputeHash before sending. The request goes to
        /// "/martiniweb/support/PostLogsToLoggly" on the page's own scheme and host, with no
        /// completion callbacks.
        /// </summary>
        private void PostErrorLog(string log, string mode = "remote")
        {
            var hostUri = HtmlPage.Document.DocumentUri;

            Calbelia.Harmony.Web.Data.Web.LoggerManager.LogRequest req = new Calbelia.Harmony.Web.Data.Web.LoggerManager.LogRequest();
            req.Message = JObject.Parse(log);
            // Without a signed-in account, both the account id and the email are sent as empty
            // strings.
            req.Id.AccountId = GlobalState.Account != null ? GlobalState.Account.Id.Value.ToString() : string.Empty;
            req.Email = GlobalState.Account != null ? EncryptionUtils.ComputeHash(GlobalState.AccountEmail) : string.Empty;
            req.SubmittedDate = DateTime.UtcNow;
            req.ClientType = "Remotesite.example Web Client";
            req.Mode = mode;
            req.Host = hostUri.Host;
            req.CrashCode = GlobalState.GetValue<string>("/martiniWeb/crashCode");
            if (this.RestPlatformCommunicator == null)
            {
                this.RestPlatformCommunicator = new RestPlatformCommunicator();
                this.RestPlatformCommunicator.RestService = new RestService();
            }
            RestPlatformCommunicator.Post(hostUri.Scheme + "://" + hostUri.Host + "/martiniweb/support/PostLogsToLoggly", string.Empty,
                                          JsonConvert.SerializeObject(req), null, null);
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log
            (
                Calbelia.Harmony.Web.Library.Common.TargetOperation.NotSet,
                Calbelia.Harmony.Web.Library.Common.UserEventType.InternalEvent,
                Calbelia.Harmony.Web.Library.Common.TargetType.MartiniCoreApp,
                Calbelia.Harmony.Web.Library.Common.SubType.OperationSucceeded,
                new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "PostErrorLog-hostUri", Value = hostUri.AbsoluteUri ?? string.Empty },
                new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "PostErrorLog", Value = "Posted Successfully" }
            );
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Returns the raw parameter text unchanged, or "en-US" when the key is missing or null.
        /// </summary>
        public string GetSupportedCultureInfo(string culture, IDictionary<string, string> initParams)
        {
            if (initParams.ContainsKey(culture) && initParams[culture] != null)
            {
                return initParams[culture];
            }
            return "en-US";
        }
        /// <summary>
        /// Returns null when the key is missing or null. An unknown culture name makes the
        /// CultureInfo constructor throw instead.
        /// </summary>
        public CultureInfo ParseInitParamsToCultureInfo(string paramName, IDictionary<string, string> initParams)
        {
            if (initParams.ContainsKey(paramName) && initParams[paramName] != null)
            {
                return new CultureInfo(initParams[paramName]);
            }
            return null;
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any casing, with surrounding whitespace. "True"
        /// gives true, while "yes", "1" or a missing key give false.
        /// </summary>
        public bool ParseInitParamsToBool(string paramName, IDictionary<string, string> initParams)
        {
            bool res;
            if (initParams.ContainsKey(paramName) && initParams[paramName] != null)
            {
                try
                {
                    res = bool.Parse(initParams[paramName]);
                }
                catch { res = false; }
            }
            else
            {
                return false;
            }
            return res;
        }

        /// <summary>
        /// Filled during Initialize and read later by StartApp, InitializeGlobalStateValues and the
        /// account-settings methods. lipParams only serves as a temporary check of the access
        /// token.
        /// </summary>
        private string supportedLanguages = String.Empty;
        private string remoteLanguages = String.Empty;
        private string userParams = "";
        private string lipParams = "";

        #endregion
    }
}
