/*
 * Declares status, content-type and operation-type enums for sync and provisioning work, plus
 * IHttpProxy, the contract for a cancellable background operation. A caller attaches handlers to
 * Cancelled, ProgressChanged and Completed, then calls Start; Cancel asks the operation to stop.
 * BackgroundOperationType and SessionId tag each operation so handlers can tell operations apart.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public enum DownloadContentStatus
    {
        NotStarted,
        Downloading,
        Error,
        Completed,
        OnHold,
        Installing
    }

    /// <summary>
    /// Values are implicit and follow declaration order from 0, so inserting a member renumbers
    /// every later one.
    /// </summary>
    public enum ContentType
    {
        Firmware,
        BasicSettings,
        Favorites,
        RemoteUpdate,
        HubReProvision,
        HubConfig,
        UpdatingAccountInfo,
        HubFirmware,
        RFFirmware,
        RFDeviceAndActivityDetails,
        RFFavorites,
        RFChanges,
        HubChanges,
        RemoteConfig,
        UpdatingAccountInformation,
        Hub,
        HubSync,
        HubModeAccountInfo,
        HubModeRemoteFirmware,
        HubModeHubFirmwareWithRemoteFirmware,
        HubModeHubReprovision,
        HubModeHubConfig,
        SoftwareImporterDownload,
        SynchronizeActivities,
        ValidatePairedDevices,
        RemoteFirmware,
        Remote,
        FirmwareUpgradeTask,
        ProvisionTask,
        ConfigDownload,
        DownloadSignal,
        AccountInfo,
        UA,
        AD,
        AOD,
        RemoteFirmwareDownload,
        Provisioning,
        Mapping,
        HubClient
    }
    public enum BackgroundWorkerOperationType
    {
        Provisioning,
        Sync,
        SyncConflict,
        ProvisionVerified
    }

    /// <summary>
    /// Describes the contract for all Support downloads(like firmware, language XML, time zone XML) and background tasks that are performed as part of TPH operation
    /// </summary>
    public interface IHttpProxy
    {
        /// <summary>
        /// Handlers should be attached before Start, since an event raised earlier reaches no
        /// handler.
        /// </summary>
        event EventHandler Cancelled;
        /// <summary>
        /// ProgressChangedEventArgs carries a percentage and an optional user state.
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
        void Start();
        void Cancel();
        event EventHandler<DSOperationCompletedEventArgs> Completed;
        BackgroundWorkerOperationType BackgroundOperationType { get; set; }
        Guid SessionId { get; set; }
    }
}
