/*
 * Lists the string keys that the login task's navigators return as navigation targets or match as
 * operation names. The navigators in this document write these values as string literals instead
 * of referencing the constants, so changing a value here does not reach them. Some targets they
 * return, such as csadddevice, have no constant here.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Constants
{
    public class NavigationStringConstants
    {
        public const string WelcomeNavigation = "welcome";
        public const string HomeNavigation = "home";
        public const string SetupOverviewNavigation = "setupOverview";
        public const string ActivitySummaryNavigation = "activitiesSummary";
        public const string AddActivitiesNavigation = "addActivities";
        public const string AddDevicesNavigation = "addDevices";
        public const string SyncRemoteNavigation = "syncRemote";
        public const string ReadySyncNavigation = "readySync";
        public const string ButtonMapingNavigation = "buttonmapping";
        public const string NameNavigation = "name";
        public const string WifiNavigation = "wifi";
        public const string WpsNavigation = "wps";
        public const string NoPairingNavigation = "nopairing";
        public const string HubNotInRangeNavigation = "hubNotInRange";
        /// <summary>
        /// Next, Prev and WPSNext are the lowercase operation names matched by WifiNavigator
        /// overrides, unlike the capitalized operation constants.
        /// </summary>
        public const string Next = "next";
        public const string Prev = "prev";
        public const string WPSNext = "wpsnext";
        public const string AddDevicesSlideoutKeyboardHookup = "addSlideOutKeyboardHookup";
        public const string SelectDongleDevicesLanguage = "selectDongleDeviceLang";
        public const string Login = "login";
        public const string ProductInformation = "productInfo";
        public const string Cancel = "cancel";
        public const string ConfirmProductInformation = "confirmProductInfo";
    }
}
