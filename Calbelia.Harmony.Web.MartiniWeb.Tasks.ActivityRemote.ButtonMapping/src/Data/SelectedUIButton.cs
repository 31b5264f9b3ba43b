namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    /// <summary>
    /// The class is a place holder for the currently selected UI map button.
    /// </summary>
    public static class SelectedUIButton
    {
        /// <summary>
        /// One static value shared by the whole application, null until first assigned.
        /// </summary>
        public static string DisplayText;
    }
}
