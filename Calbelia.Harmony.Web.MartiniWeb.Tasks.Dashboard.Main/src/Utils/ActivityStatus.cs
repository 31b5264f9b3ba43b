namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main
{
    /// <summary>
    /// Retry intervals, in seconds, of the dashboard's deferred actions, by what keeps the remote busy.
    /// </summary>
    public static class ActivityStatus
    {
        /// <summary>The remote is executing an activity.</summary>
        public const int ExecutingActivity = 2;
    }
}
