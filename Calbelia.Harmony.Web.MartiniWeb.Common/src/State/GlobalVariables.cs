using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    /// <summary>
    /// The keys under which the global state holds what the dashboard's favorites read and write;
    /// the same keys as the other views use (WebURI).
    /// </summary>
    public static class GlobalVariables
    {
        public const string RemoteContext = WebURI.REMOTECONTEXT;
        public const string UserProfile = WebURI.CONTENT_USERPROFILE;
        public const string ContentCountryLocale = WebURI.CONTENT_COUNTRY_LOCALE;
        public const string ContentFavoriteSupportedCountry = WebURI.CONTENT_COUNTRY;
        public const string ContentFavoriteSupportedAllCountries = WebURI.CONTENT_ALLCOUNTRIES;
        public const string SyncConflicProfileUpdatetHandled = WebURI.SYNC_CONFLICT_PROFILEUPDATE_REQUIRED;
        public const string SelectedDevice = WebURI.TEMP_SELECTEDDEVICE;
        public const string ButtonMappingList = WebURI.TEMP_BUTTON_MAPPING_LIST;
        public const string AssetPath = WebURI.ASSETS_PATH;
        public const string DashboardSelectedDevice = WebURI.TEMP_DASHOBOARD_SELECTEDDEVICE;
        public const string ChannelChangingDevice = WebURI.TEMP_CHANNELCHANGINGDEVICE;
    }
}
