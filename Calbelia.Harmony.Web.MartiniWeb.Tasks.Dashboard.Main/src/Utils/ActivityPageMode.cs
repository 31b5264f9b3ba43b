namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main
{
    /// <summary>
    /// Values of a remote's Mode that change what the dashboard's activity page and toolbar offer.
    /// </summary>
    public static class ActivityPageMode
    {
        /// <summary>The ADTV4VIA mode (a number no other mode takes): unless the product is a HarmonyRemote, the toolbar offers no sync for it.</summary>
        public const int ADTV4VIA = 6;
    }
}
