namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Constants
{
    /// <summary>
    /// Values the dashboard's log entries share.
    /// </summary>
    public static class Common
    {
        public const string Yes = "Yes";
        public const string No = "No";
    }
}
