namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Constants
{
    /// <summary>
    /// The names of the values that the dashboard's log entries carry (NameValuePair.Name).
    /// </summary>
    public static class UserEventDataLabel
    {
        public const string Comment = "Comment";
        public const string HttpStatusCode = "HttpStatusCode";
        public const string ErrorCode = "ErrorCode";
        public const string IsUserProfileNull = "IsUserProfileNull";
        public const string UserProfilePreferenceKeys = "UserProfilePreferenceKeys";
    }
}
