/*
 * Reacts to the remote update manager's status, error and firmware-check events for the remote
 * sync view model, and keeps the per-content download progress list current. Status events can
 * arrive on any thread; the status handler re-posts itself to the UI dispatcher and then updates
 * RemoteStatus, the downloading flag and the guided-flow button states, finishing the sync on
 * Completed. The firmware check rebuilds DownloadContentDetailList on the smart dispatcher, and
 * the error paths mark the entry that is downloading as Error, reset progress and raise the view
 * model's error events. Deactivated removes the subscriptions and resets this shared sync state
 * unless BlockDeactivation is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// When true, Deactivated still cancels deferred actions and drops the Wi-Fi settings
        /// handler, but keeps the sync flags, progress, status and every other event subscription,
        /// so a sync in progress survives the view being deactivated.
        /// </summary>
        public bool BlockDeactivation
        {
            get;
            set;
        }

        protected override void Deactivated()
        {
            base.Deactivated();

            // These two steps run whether or not deactivation is blocked, so no deferred action or
            // Wi-Fi save callback can reach this view model after it leaves the screen.
            DeferredExecutionManager.CancelAllDeferredActions();
            RemoteCommunicator.SaveWifiNetworkSettingsCompleted -= OnSaveWifiNetworkSettingsCompleted;
            if (!this.BlockDeactivation)
            {
                // Resetting the status and the downloading and sync-called flags means the next
                // activation starts from RemoteStatus.None with no sync marked as already started.
                RemoteStatus = RemoteStatus.None;
                m_IsDownloading = false;
                isSyncAlreadyCalled = false;
                RemoteUpdateManager.Deactivate();
                UnHookSupportedCertificateRemoteEvents();

                DisconnectRemoteUpdateManagerEvents();

                UnSubscribeHBusOperations();
                ProgressValue = 0;
                IsSyncHasError = false;
                // The controllers are only unhooked when they exist, so deactivating before a
                // provisioning or login flow has created them is a no-op for that controller.
                if (dsController != null)
                {
                    dsController.DSProvisioningCompleted -= dsController_ProvisionRemoteAsSurfaceCompleted;
                    dsController.OnDSSyncCompleted -= dsController_OnDSSyncCompleted;
                }

                if (loginController != null)
                {
                    loginController.LoginCompleted -= logController_LoginCompleted;
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// Handles status changes from the remote update manager: records the new status, then
        /// adjusts flags and guided-flow button states for it. It calls itself again through the UI
        /// dispatcher when invoked off the UI thread, so all state changes happen on the UI thread.
        /// </summary>
        protected void RemoteUpdateManager_RemoteStatusChanged(object sender, RemoteStatusChangedEventArgs e)
        {

            if (UIThreadDispatcher.CheckAccess())                
            {
                // While the popup is open a Ready status is not published: only m_IsRemoteReady
                // records it and RemoteStatus keeps its previous value. Any other status clears
                // m_IsRemoteReady and is published; the switch below runs in both cases.
                if (IsPopupOpened && e.RemoteStatus == RemoteStatus.Ready)
                {
                    m_IsRemoteReady = true;
                }
                else
                {
                    m_IsRemoteReady = false;
                    RemoteStatus = e.RemoteStatus;
                }

                switch (e.RemoteStatus)
                {
                    case RemoteStatus.None:
                        {
                            break;
                        }

                    case RemoteStatus.UnPlugged:
                        {
                            // Unplugging ends any download and clears isSyncAlreadyCalled so that
                            // plugging the remote back in can start a fresh sync; the Previous
                            // button is made unavailable.
                            m_IsDownloading = false;
                            this.PreviousButtonState = GuidedFlowCommandState.Unavailable;
                            IsRemoteConnected = false;
                            isSyncAlreadyCalled = false;
                            break;
                        }

                    case RemoteStatus.Plugged:
                        {
                            // The connected flag is only raised when no popup is open, so an error
                            // popup stays in its disconnected state when the remote is plugged
                            // again.
                            if (!IsPopupOpened)
                            {
                                IsRemoteConnected = true;
                            }
                            this.PreviousButtonState = GuidedFlowCommandState.Enabled;
                            IsSyncFailed = false;
                            break;
                        }

                    case RemoteStatus.Initializing:
                        {
                            this.PreviousButtonState = GuidedFlowCommandState.Enabled;
                            break;
                        }

                    // All three statuses count as an active transfer: the downloading flag is set
                    // and Cancel is enabled so the user can abort.
                    case RemoteStatus.FirmwareUpdateOnly:
                    case RemoteStatus.Downloading:
                    case RemoteStatus.ConfigUpdate:
                        {
                            m_IsDownloading = true;
                            this.PreviousButtonState = GuidedFlowCommandState.Enabled;
                            this.CancelButtonState = GuidedFlowCommandState.Enabled;
                            break;
                        }

                    case RemoteStatus.Ready:
                        {
                            this.PreviousButtonState = GuidedFlowCommandState.Enabled;
                            break;
                        }

                    case RemoteStatus.Completed:
                        {
                            // The completion text is set for every remote, but for an active
                            // Harmony Touch remote the handler returns before RemoteSyncCompleted
                            // is called.
                            this.SetStatusText();

                            if (GlobalState.IsActiveRemoteHarmonyTouch())
                            {
                                return;
                            }

                            this.RemoteSyncCompleted();

                            break;
                        }
                }
            }
            else
            {
                // BeginInvoke is asynchronous, so the caller returns before the state is updated;
                // the handler then runs again on the UI thread with the same sender and arguments.
                this.UIThreadDispatcher.BeginInvoke(() => this.RemoteUpdateManager_RemoteStatusChanged(sender, e));
            }
        }

        /// <summary>
        /// Chooses the completion text: a guided flow that is not the first-remote flow shows the
        /// plain complete text, the first-remote guided flow shows an empty string, and outside a
        /// guided flow the text with instructions is shown.
        /// </summary>
        private void SetStatusText()
        {
            if (IsGuidedFlow)
            {
                if (!IsFirstRemoteGuidedFlow)
                {
                    this.StatusText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.StatusCompleteText;
                }
                else
                {
                    this.StatusText = string.Empty;
                }
            }
            else
            {
                this.StatusText =
                    Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.StatusCompleteWithInstructionText;
            }
        }

        protected void RemoteUpdateManager_PluggedEventsHandler(object sender, RemoteStatusChangedEventArgs e)
        {
            if (!UIThreadDispatcher.CheckAccess())
            {
                // Use asynchronous call, because it is safer (no dead-locks)
                UIThreadDispatcher.BeginInvoke(() => this.RemoteUpdateManager_PluggedEventsHandler(sender, e));
            }
        }

        /// <summary>
        /// Reports a desktop services error. Nothing at all happens unless OnDesktopServicesError
        /// has a subscriber, and once a hub sync has already failed only the progress and status
        /// reset below runs and no event is raised.
        /// </summary>
        private void RaiseDesktopServicesError(DsErrorDescription errorDescription)
        {
            if (OnDesktopServicesError != null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.FullOSUpdate))
                {
                    UpdateDownloadingContentStatusToError();

                    // && binds tighter than ||, so this reads (HarmonyTouchPlusSyncCompleted and
                    // local mode) or upgrading without Wi-Fi; in that case the hub firmware bar is
                    // reset, otherwise the main progress bar is.
                    if (HarmonyTouchPlusSyncCompleted && GlobalState.ActiveRemote.Mode == (int)RemoteMode.LocalModeRemote || IsUpgradingHarmonyTouchWithoutWifi)
                    {
                        this.HubFirmwareProgressValue = 0;
                    }
                    else
                    {
                        this.ProgressValue = 0;
                    }
                }

                if (!this.HasHubSyncFailed)
                {
                    // With hub sync error handling, the "Communication" key is routed to the hub
                    // sync failure path as a remote Wi-Fi disconnect; any other non-empty key
                    // raises OnHubSyncFailure with null arguments and then the desktop services
                    // error.
                    if ("Communication".Equals(errorDescription.DsErrorKey) && GlobalState.Product.HasCapability(SupportedCapability.HubSyncErrorHandling))
                    {
                        this.RemoteUpdateManager_RaiseHubSyncFailure(this, new EventArgs<SyncFailureType>(SyncFailureType.RemoteWifiDisconnect));
                    }
                    else if (GlobalState.Product.HasCapability(SupportedCapability.HubSyncErrorHandling) && !string.IsNullOrEmpty(errorDescription.DsErrorKey))
                    {
                        if (OnHubSyncFailure != null)
                        {
                            OnHubSyncFailure(this, null);
                        }

                        OnDesktopServicesError(this, new EventArgs<DsErrorDescription>(errorDescription));
                    }
                    else
                    {
                        // Without hub sync error handling, or with an empty error key, the popup
                        // is opened and the remote marked disconnected before the error is raised.
                        this.IsPopupOpened = true;
                        this.IsRemoteConnected = false;
                        OnDesktopServicesError(this, new EventArgs<DsErrorDescription>(errorDescription));
                    }
                    return;
                }
            }
        }

        private void RaiseDownloadComplete()
        {
            if (OnDownloadComplete != null)
            {
                OnDownloadComplete(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Handles an exception the remote update manager did not handle: marks the remote
        /// disconnected and opens the popup, marks the entry in progress as Error when full OS
        /// updates are supported, then forwards the same arguments to OnUnhandledException if
        /// anyone subscribed.
        /// </summary>
        protected void RemoteUpdateManager_UnhandledException(object sender, EventArgs<Exception> e)
        {
            this.IsRemoteConnected = false;
            this.IsPopupOpened = true;
            if (GlobalState.Product.HasCapability(SupportedCapability.FullOSUpdate))
            {
                UpdateDownloadingContentStatusToError();
            }

            if (OnUnhandledException != null)
            {
                OnUnhandledException(this, e);
            }
        }

        /// <summary>
        /// The error is stored in ErrorDescription first because, with hub sync error handling, it
        /// is only reported after the remote's system logs are fetched, in
        /// RemoteDiagnosticsManager_OnGetSysLogsCompleted.
        /// </summary>
        protected void RemoteUpdateManager_UnHandledDesktopServiceError(object sender, EventArgs<DsErrorDescription> e)
        {
            this.ErrorDescription = e.Value;
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.HubSyncErrorHandling))
            {
                // A new diagnostics manager is created for each such error and the method returns
                // at once; IsSyncFailed and the error event wait for the logs callback. Without
                // the capability, or when Product is null, both happen immediately below.
                this.RemoteDiagnosticsManager = new RemoteDiagnosticsManager(this.RemoteCommunicator,
                  this.RestPlatformCommunicator, this.ErrorDescription, true);
                this.RemoteDiagnosticsManager.OnGetSysLogsCompleted += this.RemoteDiagnosticsManager_OnGetSysLogsCompleted;
                this.RemoteDiagnosticsManager.GetRemoteSysLogs();
                return;
            }
            IsSyncFailed = true;
            RaiseDesktopServicesError(ErrorDescription);
        }

        private void RemoteDiagnosticsManager_OnGetSysLogsCompleted(object sender, RemoteEventArgs e)
        {
            // Unsubscribing first makes this handler run at most once for the manager that raised
            // it; it then logs the step and reports the stored error exactly as the direct path
            // does.
            RemoteDiagnosticsManager.OnGetSysLogsCompleted -= this.RemoteDiagnosticsManager_OnGetSysLogsCompleted;
            ClientSideLogger.Log(TargetOperation.GetRemoteSystemLogs, UserEventType.View, TargetType.NA, SubType.Done,
                new NameValuePair { Name = "comment", 
                    Value = "RemoteSyncUserControlModel:RemoteDiagnosticsManager_OnGetSysLogsCompleted" });
            IsSyncFailed = true;
            RaiseDesktopServicesError(ErrorDescription);
        }

        /// <summary>
        /// After the firmware version check, rebuilds the list of content items whose download
        /// progress is shown. Null arguments, or a hub firmware download flagged as running in
        /// global state, leave the current list untouched.
        /// </summary>
        private void RemoteUpdateManager_OnFirmwareVersionCheckCompleted(object sender, FirmwareEventArgs eventArgs)
        {
            ClientSideLogger.Log(TargetOperation.CheckFirmwareVersion, UserEventType.View, TargetType.NA, SubType.Done,
                new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:RemoteUpdateManager_OnFirmwareVersionCheckCompleted" });
            if (eventArgs == null)
            {
                return;
            }

            if (GlobalState.GetValue<bool>("/martiniweb/HubFirmwareDownloading"))
            {
                return;
            }

            // The rebuild runs through the smart dispatcher, so the new list is created on the
            // thread that dispatcher targets rather than the caller's.
            SmartDispatcher.BeginInvoke(() =>
                {
                    // Reads as: cloud mode with Wi-Fi connected, or an extender configuration with
                    // Wi-Fi connected, or upgrading a Harmony Touch with Wi-Fi, which alone is
                    // enough. Those cases use the hub content list instead of the one built below.
                    if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.CloudModeRemote &&
                        GlobalState.GetValue<bool>("martiniWeb/WifiConnected") ||
                        (GlobalState.IsHarmonyExtenderConfiguration && GlobalState.GetValue<bool>("martiniWeb/WifiConnected") ||
                         IsUpgradingHarmonyTouchWithWifi))
                    {
                        this.CreateHubDownloadContentDetail(eventArgs.FirmwareUpdateRequired, false);
                    }
                    else
                    {
                        // A new collection replaces the old one instead of being cleared. Entries
                        // are added in a fixed order: Firmware only if required, BasicSettings,
                        // Favorites only when the account has a default PowerOff tuning activity,
                        // then RemoteUpdate.
                        this.DownloadContentDetailList = new ObservableCollection<DownloadContentDetail>();
                        if (eventArgs.FirmwareUpdateRequired)
                        {
                            Description = string.Format(Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.UpdatingFirmware);
                            // Only in local mode or when upgrading without Wi-Fi does each entry
                            // get a DownloadPercentage from contentPercentage; in other modes
                            // percentages stay unset.
                            if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.LocalModeRemote || IsUpgradingHarmonyTouchWithoutWifi)
                            {
                                DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.Firmware,
                                        DownloadContentStatus = DownloadContentStatus.Downloading,
                                        DownloadPercentage = contentPercentage.ExtModeRemoteFirmware
                                    });
                            }
                            else
                            {
                                DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.Firmware,
                                        DownloadContentStatus = DownloadContentStatus.Downloading,
                                    });
                            }
                        }
                        else
                        {
                            // With no firmware update the description depends on the remote:
                            // Harmony Touch Plus or a Touch upgrade uses the general description,
                            // other remotes the sync description.
                            if (GlobalState.IsHarmonyTouchPlus() || IsUpgradingHarmonyTouchUnit)
                            {
                                Description = string.Format(Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.Description);
                            }
                            else
                            {
                                Description = string.Format(Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncDescription);
                            }
                        }

                        // An account with no activities takes the same path as one without a
                        // default PowerOff activity, so Favorites is never listed for it.
                        if (GlobalState.Account.Activities.Count > 0)
                        {
                            if (GlobalState.Account.Activities.Any(activity => activity.IsTuningDefault && activity.Type == Web.Data.Web.ActivityType.PowerOff))
                            {
                                if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.LocalModeRemote || IsUpgradingHarmonyTouchWithoutWifi)
                                {
                                    // Example, local mode, firmware required and a default
                                    // PowerOff activity: Firmware is Downloading with
                                    // ExtModeRemoteFirmware, BasicSettings is NotStarted with
                                    // ExtModeBasicSettingsWithFirmware, Favorites NotStarted with
                                    // ExtModeFavorites, RemoteUpdate NotStarted with
                                    // ExtModeRemoteUpdate. Without firmware, BasicSettings starts
                                    // as Downloading with ExtModeBasicSettingsWithFavorites.
                                    DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings,
                                        DownloadContentStatus = eventArgs.FirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading,
                                        DownloadPercentage = eventArgs.FirmwareUpdateRequired ? contentPercentage.ExtModeBasicSettingsWithFirmware : contentPercentage.ExtModeBasicSettingsWithFavorites
                                    });

                                    DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.Favorites,
                                        DownloadContentStatus = DownloadContentStatus.NotStarted,
                                        DownloadPercentage = contentPercentage.ExtModeFavorites
                                    });
                                }
                                else
                                {
                                    DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings,
                                        DownloadContentStatus = eventArgs.FirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading,
                                    });

                                    DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.Favorites,
                                        DownloadContentStatus = DownloadContentStatus.NotStarted,
                                    });
                                }
                            }
                            else
                            {
                                if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.LocalModeRemote || IsUpgradingHarmonyTouchWithoutWifi)
                                {
                                    // Without Favorites, BasicSettings gets
                                    // ExtModeBasicSettingsWithoutFavorites when no firmware update
                                    // precedes it.
                                    DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings,
                                        DownloadContentStatus = eventArgs.FirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading,
                                        DownloadPercentage = eventArgs.FirmwareUpdateRequired ? contentPercentage.ExtModeBasicSettingsWithFirmware : contentPercentage.ExtModeBasicSettingsWithoutFavorites
                                    });
                                }
                                else
                                {
                                    DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings,
                                        DownloadContentStatus = eventArgs.FirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading,
                                    });
                                }
                            }
                        }
                        else
                        {
                            if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.LocalModeRemote || IsUpgradingHarmonyTouchWithoutWifi)
                            {
                                DownloadContentDetailList.Add(new DownloadContentDetail
                                {
                                    ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings,
                                    DownloadContentStatus = eventArgs.FirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading,
                                    DownloadPercentage = eventArgs.FirmwareUpdateRequired ? contentPercentage.ExtModeBasicSettingsWithFirmware : contentPercentage.ExtModeBasicSettingsWithoutFavorites
                                });
                            }
                            else
                            {
                                DownloadContentDetailList.Add(new DownloadContentDetail
                                    {
                                        ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings,
                                        DownloadContentStatus = eventArgs.FirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading,
                                    });
                            }
                        }

                        // RemoteUpdate is always the last entry and always starts NotStarted,
                        // whatever the mode.
                        if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.LocalModeRemote || 
                            IsUpgradingHarmonyTouchWithoutWifi)
                        {
                            DownloadContentDetailList.Add(new DownloadContentDetail
                                {
                                    ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.RemoteUpdate,
                                    DownloadContentStatus = DownloadContentStatus.NotStarted,
                                    DownloadPercentage = contentPercentage.ExtModeRemoteUpdate
                                });
                        }
                        else
                        {
                            DownloadContentDetailList.Add(new DownloadContentDetail
                                {
                                    ContentType = Library.Models.RemoteSyncAndProvisioningOperations.ContentType.RemoteUpdate,
                                    DownloadContentStatus = DownloadContentStatus.NotStarted,
                                });
                        }
                    }
                });
        }

        /// <summary>
        /// Moves the first list entry of the given content type to a new status; a type missing
        /// from the list, or a null list, changes nothing.
        /// </summary>
        private void UpdateCurrentDownloadContentDetailStatus(Library.Models.RemoteSyncAndProvisioningOperations.ContentType contentType, DownloadContentStatus status)
        {

            if (DownloadContentDetailList != null)
            {
                DownloadContentDetail downloadContentDetail =
                    this.DownloadContentDetailList.FirstOrDefault(itemt => itemt.ContentType.Equals(contentType));
                if (GlobalState.Product.HasCapability(SupportedCapability.HubFirmwareUpdate))
                {
                    if (downloadContentDetail != null)
                    {
                        // With hub firmware update support, the hub firmware status is set when
                        // the BasicSettings entry is still Downloading before this change:
                        // UpdatePending if a hub firmware version from the server is stored in
                        // global state, otherwise Downloading.
                        if (downloadContentDetail.ContentType == Library.Models.RemoteSyncAndProvisioningOperations.ContentType.BasicSettings &&
                            downloadContentDetail.DownloadContentStatus == DownloadContentStatus.Downloading)
                        {
                            if (GlobalState.GetValue<RemoteFirmware>("/martiniWeb/hubFirmwareVersionOnServer") != null)
                            {
                                this.HubFirmwareUpgradeStatus = HubFirmwareUpdateStatus.UpdatePending;
                            }
                            else
                            {
                                this.HubFirmwareUpgradeStatus = HubFirmwareUpdateStatus.Downloading;
                            }
                        }
                    }
                }

                UpdateDownloadContentStatus(downloadContentDetail, status);
            }
        }

        /// <summary>
        /// Resets every entry to NotStarted without rebuilding the list, so percentages and order
        /// are kept; a null list is ignored.
        /// </summary>
        public void UpdateAllDownloadContentStatusToNotStarted()
        {
            if (DownloadContentDetailList != null)
            {
                foreach (DownloadContentDetail downloadContentDetail in DownloadContentDetailList)
                {
                    downloadContentDetail.DownloadContentStatus = DownloadContentStatus.NotStarted;
                }
            }
        }

        /// <summary>
        /// Only the first entry found in the Downloading state is marked Error; if none is
        /// downloading, nothing changes.
        /// </summary>
        private void UpdateDownloadingContentStatusToError()
        {
            if (DownloadContentDetailList != null)
            {
                DownloadContentDetail downloadInProgressContentDetail =
                    this.DownloadContentDetailList.FirstOrDefault(item =>
                        item.DownloadContentStatus.Equals(DownloadContentStatus.Downloading));
                UpdateDownloadContentStatus(downloadInProgressContentDetail, DownloadContentStatus.Error);
            }
        }

        /// <summary>
        /// Shared by the status updaters: a null entry is ignored, and the status is only written
        /// when it differs, so the setter is not invoked with an unchanged value.
        /// </summary>
        private void UpdateDownloadContentStatus(DownloadContentDetail downloadContentDetail, DownloadContentStatus status)
        {
            if (downloadContentDetail != null)
            {
                if (downloadContentDetail.DownloadContentStatus != status)
                {
                    downloadContentDetail.DownloadContentStatus = status;
                }
            }
        }

        #endregion Private Methods
    }
}
