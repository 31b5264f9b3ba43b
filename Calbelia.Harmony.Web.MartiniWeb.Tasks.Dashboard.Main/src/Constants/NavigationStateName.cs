namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Constants
{
    /// <summary>
    /// Outcomes of the dashboard's views, as the task configuration (WFMTaskConfig.xml) names them.
    /// </summary>
    public static class NavigationStateName
    {
        /// <summary>
        /// To the button mapping task's device mode map view.
        /// </summary>
        public const string DevicemodemapState = "devicemodemap";
    }
}
