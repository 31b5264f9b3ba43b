/*
 * Enumerates Wi-Fi setup recovery states numbered from zero, so an unset value reads as None.
 */
namespace Calbelia.Harmony.Web.Library.Common
{
    public enum WifiSetupRecoveryState
    {
        None,
        GotoWifi,
        GotoReturnUserSync,
        AUTO_SYNC_AFTER_WIFI,
        Default,
        ForceScannerListView,
        NotInRecovery,
        ResetWifiSettings,
        RestricRemoteToWifiOnlySetup,
        WIFI_SETUP
    }
}
