namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants
{
    public enum OperationStatus
    {
        None,
        Processing,
        Completed
    }
    /// <summary>
    /// Tells whether a hub firmware update is needed during the remote sync or after it.
    /// </summary>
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
    /// Connection and update state of the remote during sync.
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
        Complete,
        DS2Pushed
    }
}
