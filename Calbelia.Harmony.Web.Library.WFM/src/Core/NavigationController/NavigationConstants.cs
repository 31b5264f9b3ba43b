namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
    /// <summary>
    /// The navigate strings common to the guided views, as the task configurations name their
    /// outcomes.
    /// </summary>
    public static class NavigationConstants
    {
        public const string Next = "next";
        public const string Previous = "previous";
    }
}
