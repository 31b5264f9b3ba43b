namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    /// <summary>
    /// Error codes shown to the user during sync, grouped by flow.
    /// </summary>
    public static class SyncErrorCodes
    {
        //Guided User Setup Error Messages
        public const string GuidedUserNoWifi = "HUB2000";
        /// <summary>
        /// Codes in the 2000 range belong to guided setup; the matching ones for returning users
        /// are in the 3000 range.
        /// </summary>
        public const string GuidedUserNoInternet = "HUB2001";
        public const string GuidedUserHubFWUpdateError = "HUB2002";

        //Back From Ultimate User Setup Error Messages
        public const string ReturnUserNoWifi = "HUB3000";
        public const string ReturnUserNoInternet = "HUB3001";
        public const string ReturnUserHubFWUpdateError = "HUB3002";
    }
}
