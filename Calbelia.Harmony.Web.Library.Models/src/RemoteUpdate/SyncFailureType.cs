/*
 * Classifies why a sync failed; Unknown is 0, so it is the default value.
 */
namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public enum SyncFailureType
    {
        Unknown,
        InternetFailure,
        WifiFailure,
        HubDisconnected,
        RemoteWifiDisconnect,
        HubWifiConfigureFailed,
        HubInternetFailed
    }
}
