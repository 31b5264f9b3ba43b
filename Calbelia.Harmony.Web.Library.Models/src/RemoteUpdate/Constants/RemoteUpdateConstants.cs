/*
 * Defines status enums for hub scans, hub firmware updates and remote updates; all values are
 * implicit, counted from 0 in declaration order.
 */
namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants
{
    public enum OperationStatus
    {
        None,
        Processing,
        Completed,
        // The names the hub's scan status is read under.
        in_progress = Processing,
        /// <summary>
        /// The aliases share values with Processing (1) and Completed (2): Enum.Parse of the
        /// lowercase text gives those members, but turning either value back into a string may
        /// return either name.
        /// </summary>
        success = Completed
    }
    public enum HubFirmwareUpdateStatus
    {
        None,
        VersionChecking,
        UpdateRequiredDuringRemoteSync,
        UpdateRequiredAfterRemoteSync,
        UpdateNotRequired,
        Downloading,
        Completed,
        Error,
        UpdatePending,
        JRFRemoteDownloadStarted,
        JRFRemoteDownloadCompleted,
        JRFRemoteDownloadFailed
    }
    /// <summary>
    /// Members mix naming styles, so text parsed into this enum must match each member's exact
    /// casing unless parsing ignores case.
    /// </summary>
    public enum RemoteStatus
    {
        None,
        UnPlugged,
        Plugged,
        Initializing,
        Downloading,
        ConfigUpdate,
        SyncConflict,
        FirmwareUpdateBeforeSync,
        FirmwareUpdateOnly,
        Completed,
        Ready,
        RemoteDownloadFailed,
        RemoteDownloadCompleted,
        RemoteRebooted,
        RemoteWiFiBoosted,
        SoftwareChangeSuccess,
        RemoteDownlodStarted,
        SoftwareChangeInitiated,
        RemoteUpgradeInitiated,
        RemoteDownloadCompleteProgressBarCompleted,
        RemoteUpgradeScheduled,
        FwIdle,
        FwComplete,
        FwFailed,
        FwQueued,
        FwResultsReady,
        FwBatteryOrUsb,
        FwInProgress,
        DS2Pushed,
        STARTED_ON_DEVICE_PENDING_ASSOCIATION,
        DOWNLOADED_ALL_FILES,
        IN_TRANSIT,
        HUB_REBOOT_WILL_FOLLOW,
        HUB_REBOOT_COMPLETE,
        HUB_NETWORK_CONFIG,
        DEVICE_DISCONNECTED,
    }
}
