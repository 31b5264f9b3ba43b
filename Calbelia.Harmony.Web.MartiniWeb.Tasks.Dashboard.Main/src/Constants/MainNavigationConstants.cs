namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Constants
{
    /// <summary>
    /// Task Navigation Constants
    /// </summary>
    public class MainNavigationConstants
    {
     
        /// <summary>
        /// Navigation -> Remote Sync
        /// </summary>
        public const string RemoteSync = "remoteSync";

        /// <summary>
        /// Navigation -> Wifi Remote Sync
        /// </summary>
        public const string WifiRemoteSync = "wifiRemoteSync";
            
    }
}
