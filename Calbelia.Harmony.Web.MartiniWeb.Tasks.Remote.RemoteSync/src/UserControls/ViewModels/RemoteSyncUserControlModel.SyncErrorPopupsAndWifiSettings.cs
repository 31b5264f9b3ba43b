using System;
using System.ComponentModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.Localization;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel, INotifyPropertyChanged, IGuidableOperation
    {
        /// <summary>
        /// Enumerator which contains the type of sync.
        /// </summary>
        public enum SyncType
        {
            FirmwareAndConfigUpdate,
            ConfigUpdate
        }

        private enum RemoteSyncState
        {
            Idle,
            UpdatingFirmware,
            UpdatingConfig,
            Completed
        }

        #region Properties

        /// <summary>
        /// Read from global state once, when the view model is created; later changes to that key
        /// are not picked up.
        /// </summary>
        public RemotesStateInfo remotesStateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");

        private string m_SyncErrorCode = string.Empty;

        private GuidedFlowCommandState m_NextButtonState = GuidedFlowCommandState.Enabled;

        #endregion

        #region Events

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event EventHandler<EventArgs<string>> OperationComplete = (s, e) => { };

        #endregion Events

        #region Methods

        /// <summary>
        /// Update the status of the given content type in the download list.
        /// </summary>
        /// <param name="contentType">Content type</param>
        /// <param name="status">Download status</param>
        private void UpdateContentStatus(ContentType contentType, DownloadContentStatus status)
        {
            // Only the first item with a matching content type is updated; if none matches,
            // nothing changes.
            var currentDownloadItem = DownloadContentDetailList.FirstOrDefault((item) =>
            {
                return item.ContentType.Equals(contentType);
            });

            if (currentDownloadItem != null)
            {
                currentDownloadItem.DownloadContentStatus = status;
            }
        }

        /// <summary>
        /// SetProgressBarValue
        /// </summary>
        /// <param name="value"></param>
        private void SetProgressBarValue(int value)
        {
            // Adds to the current progress rather than setting it, so callers pass increments; for
            // example, 20 then 30 moves progress from 0 to 50.
            ProgressValue += value;
        }

        /// <summary>
        /// This method is to handle the Retry Action from SyncErrorPopup
        /// </summary>
        public void SyncErrorPopupRetryAction()
        {
            ClientSideLogger.Log(TargetOperation.FailedRemoteHubSync, UserEventType.ExecuteUserAction, TargetType.Application,
                           SubType.FlowStep, new[]
                    {
                        new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:SyncErrorPopupRetryAction()"}
                    });

            // if not disconnected
            if (RemoteCommunicator.ActiveUnit != null)
            {
                // Reset the progress bar
                if (ResetSyncProgressBar != null)
                {
                    ResetSyncProgressBar(this, null);
                }

                // Close the error popup
                IsSyncHasError = false;
                // Both flags must be cleared or the next sync attempt may be treated as already
                // running.
                m_IsDownloading = false;
                isSyncAlreadyCalled = false;

                // Set the status as onLatest
                RemoteStatus = RemoteStatus.Plugged;
            }
            //if remote is disconnected
            else
            {
                ClientSideLogger.Log(TargetOperation.FailedRemoteHubSync, UserEventType.ExecuteUserAction, TargetType.Application,
                               SubType.FlowStep, new[]
                        {
                            new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:Could not retry as the remote is disconnected"}
                        });
                // With no active unit the popup is closed but the flags and status stay as they
                // are.
                IsSyncHasError = false;
            }

        }

        /// <summary>
        /// This method handle the Configure Wifi Action from SyncErrorPopup
        /// </summary>
        public void SyncErrorPopupConfigureWifiAction()
        {
            // The popup is closed before navigating so it is not left over the Wi-Fi page.
            IsSyncHasError = false;

            ClientSideLogger.Log(TargetOperation.FailedRemoteHubSync, UserEventType.ExecuteUserAction, TargetType.Application,
                           SubType.FlowStep, new[]
                    {
                        new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:SyncErrorPopupConfigureWifiAction()"}
                    });
            
            // Set global state to remote status so that wifi configure page shows it accordingly
            GlobalState.SetValue<bool>("martiniWeb/IsHubModeSyncErrorConfigureWifiFlow", true);

            /*
             * Navigate to wifiNetworkList screen after settling down (because after the sync completions it 
             will navigate to subsequent pages before configure wifi link is clicked hence navigating back to configure 
            wifi page explicitly after breathing time).
             */
            DeferredExecutionManager.Execute(() =>
            {
                Navigate("wifiNetworksList");
            }, 1);
        }

        /// <summary>
        /// This method Handle the Disconnect Wifi button action from SyncErrorPopup
        /// </summary>
        public void SyncErrorPopupDisconnectWifiButtonAction()
        {
            ClientSideLogger.Log(TargetOperation.FailedRemoteHubSync, UserEventType.ExecuteUserAction, TargetType.Application,
                           SubType.FlowStep, new[]
                    {
                        new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:SyncErrorPopupDisconnectWifiButtonAction()"}
                    });

            // Turning Wi-Fi off needs a connected remote; without one the popup just closes and
            // nothing is sent.
            if (RemoteCommunicator.ActiveUnit != null)
            {
                TurnOffWifiConnection();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.FailedRemoteHubSync, UserEventType.ExecuteUserAction, TargetType.Application,
                               SubType.FlowStep, new[]
                        {
                            new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:Could not Turn Off WiFi as the remote is disconnected"}
                        });
                IsSyncHasError = false;
            }

        }

        /// <summary>
        /// Turn off wifi connection
        /// show busy indicator on turn off wifi request and then hide until the 
        /// get remote settings get completed.
        /// </summary>
        public void TurnOffWifiConnection()
        {
            // Show the busy indicator
            UIStateHelper.ShowBusy();

            ClientSideLogger.Log(TargetOperation.FailedRemoteHubSync, UserEventType.ExecuteUserAction, TargetType.Application,
                           SubType.FlowStep, new[]
                    {
                        new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:TurnOffWifiConnection()"}
                    });

            // A failure to submit the logs is swallowed so that it never stops Wi-Fi from being
            // turned off.
            try
            {
                WebUserAccountDirector.SubmitUserDataLogs(LogType.ApplicationLog);
            }
            catch
            {
            }

            ClientSideLogger.Log(TargetOperation.GetRemoteSettings, UserEventType.ExecuteUserAction, TargetType.RemoteSettings,
                           SubType.WebService, new[]
                {
                    new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:GetRemoteSettings"}
                });
            // Get the current remote settings
            UserAccountDirector.GetRemoteSettingsAsync(GlobalState.Account.Id, GlobalState.ActiveRemote.Id, GetRemoteSettingsCompleted, null);
        }

        /// <summary>
        /// Called once remote settings get completed.
        /// </summary>
        protected void GetRemoteSettingsCompleted(RemoteSettings remoteSettings, ResponseData result)
        {
            ClientSideLogger.Log(TargetOperation.GetRemoteSettings, UserEventType.ExecuteUserAction, TargetType.RemoteSettings,
                           SubType.WebServiceResponse, new[]
                {
                    new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:GetRemoteSettingsCompleted"}
                });

            // remoteSettings is assumed non-null here; its Settings list is stored in the field
            // that UpdateWiFiConfiguration and SaveRemoteSettings read.
            this.remoteSettings = remoteSettings.Settings;

            // Disconnect the wifi
            UpdateWiFiConfiguration();

            // Save the remote settings
            SaveRemoteSettings();
        }

        /// <summary>
        /// Update the wifi configuration.
        /// </summary>
        /// <param name="isWiFiConfigured">isWiFiConfigured</param>
        public void UpdateWiFiConfiguration(bool isWiFiConfigured = false)
        {
            // If the remote settings is not null, then update it as the wifi is not configured.
            if (remoteSettings != null)
            {
                // Assumes the settings list contains IS_WIFI_ENABLED; if it is absent, settings is
                // null and the next line throws.
                var settings = remoteSettings.FirstOrDefault((r) => r.Name == IS_WIFI_ENABLED);
                // The values are cleared and "false" is added, so the setting ends with one value.
                // The flag saved to global state comes from the parameter, which defaults to
                // false.
                settings.Values.Clear();

                GlobalState.SetValue<bool>("martiniWeb/WifiConnected", isWiFiConfigured);

                settings.Values.Add("false");
            }
            else
            {
                // While constructing the view, we show the busy indictor to hide the sync results.
                // if the view is disposed or the sync is not success, the remote settings will not be updated, so NULL check to hide busy.
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Save the remote settings if the sync is successful and the wifi is not configured. 
        /// </summary>
        /// <param name="isSelectedNetworkOpen">IsSelectedNetworkOpen</param>
        public void SaveRemoteSettings(bool isSelectedNetworkOpen = false)
        {
            ClientSideLogger.Log(TargetOperation.SaveRemoteSettings, UserEventType.ExecuteUserAction, TargetType.RemoteSettings,
                            SubType.WebService, new[]
                    {
                        new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:SaveRemoteSettings"}
                    });
            // Save the remote settings asynchronously
            UserAccountDirector.SaveRemoteSettingsAsync(GlobalState.Account.Id, GlobalState.ActiveRemote.Id, remoteSettings, SaveRemoteSettingsCompleted, isSelectedNetworkOpen);
        }

        /// <summary>
        /// This flag is used to suspend the loading events on update from load to download page.
        /// </summary>
        public bool SuspendLoadEvents { get; set; }

        /// <summary>
        /// Remote settings update completed.
        /// Checks the hub firmware before resetting the wifi network of the hub.
        /// </summary>
        private void SaveRemoteSettingsCompleted(ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.SaveRemoteSettings, UserEventType.ExecuteUserAction, TargetType.Remote,
                            SubType.WebServiceResponse, new[]
                    {
                        new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:SaveRemoteSettingsCompleted"}
                    });

            // Check if any pending firmware download.
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted += OnHubFirmwareVersionCheckCompleted;
            // The handler is attached on the line above this call, so a check that completes
            // before returning still reaches it. SuspendLoadEvents is set afterwards, so a
            // synchronous completion runs before the flag is true.
            RemoteUpdateManager.CheckHubFirmwareUpdate();
            SuspendLoadEvents = true;
        }

        /// <summary>
        /// OnHubFirmwareVersionCheckCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnHubFirmwareVersionCheckCompleted(object sender, FirmwareEventArgs args)
        {
            ClientSideLogger.Log(TargetOperation.GetBundleVersionInformation, UserEventType.ExecuteUserAction, TargetType.Remote,
                           SubType.WebServiceResponse, new[]
                {
                    new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:OnHubFirmwareVersionCheckCompleted"}
                });
            // Unsubscribe first so a later firmware check started elsewhere does not run this
            // Wi-Fi reset again; the handler is attached once per save in
            // SaveRemoteSettingsCompleted.
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted -= OnHubFirmwareVersionCheckCompleted;

            // Records whether the hub needs new firmware so later steps can read it from global
            // state after the sync restarts.
            GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", args.FirmwareUpdateRequired);

            // To determine the response on SaveWifiNetworkSettingsCompleted event
            WifiNetwork dummyNetwork = new WifiNetwork
            {
                SSID = string.Empty,
            };

            ClientSideLogger.Log(TargetOperation.SetRemoteState, UserEventType.ExecuteUserAction, TargetType.Wifi,
                              SubType.DesktopService, new[]
                {
                    new NameValuePair{Name = "Comment", Value = "SaveWifiNetworkSettings(dummyNetwork)"}
                });
            // Subscribe before calling SaveWifiNetworkSettings so a completion raised during the
            // call is not missed. The handler unsubscribes itself, so each call adds exactly one
            // subscription.
            RemoteCommunicator.SaveWifiNetworkSettingsCompleted += OnSaveWifiNetworkSettingsCompleted;
            // Sending a network whose SSID is empty is how the hub's Wi-Fi is turned off here; the
            // completion handler logs a failure but does not stop the restart.
            RemoteCommunicator.SaveWifiNetworkSettings(dummyNetwork);
        }

        /// <summary>
        /// Event handler for SaveWifiNetworkSettingsCompleted
        /// </summary>
        /// <param name="sender"> Event Sender</param>
        /// <param name="e"> Event args</param>
        public void OnSaveWifiNetworkSettingsCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SaveWifiNetworkSettingsCompleted -= OnSaveWifiNetworkSettingsCompleted;
            ClientSideLogger.Log(TargetOperation.SetRemoteState, UserEventType.ExecuteUserAction, TargetType.Wifi,
                              SubType.DesktopServiceResponse, new[]
                {
                    new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel:OnSaveWifiNetworkSettingsCompleted"}
                });

            if (e.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.SetRemoteState, UserEventType.ExecuteUserAction, TargetType.Wifi,
                              SubType.DesktopServiceResponse, new[]
                {
                    new NameValuePair{Name = "Comment", Value = "RemoteSyncUserControlModel: SaveWifiNetworkSettings with dummy network details failed"},
                    new NameValuePair{Name = "Exception", Value = e.Error.Message},
                    new NameValuePair{Name = "StackTrace", Value = e.Error.StackTrace}
                });
            }

            // The cleanup is marshalled to the UI thread because this handler is raised by the
            // remote communicator; it runs whether or not the save failed, so an error still
            // closes the popup, clears the busy indicator and restarts the sync.
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();

                // Close the error popup and unhook the events
                IsSyncHasError = false;
                this.UnHookSupportedCertificateRemoteEvents();
                this.DisconnectRemoteUpdateManagerEvents();
                RemoteUpdateManager.Deactivate(); //  Dispose all objects in the sync task.
                UpdateAllDownloadContentStatusToNotStarted();

                // Also reset the current status to start; to avoid disabling "Retry" button and showing progress for next tasks.
                RemoteUpdateManager.RemoteStatus = RemoteStatus.Ready;
                // Cleared before Initialize so the restarted sync is not treated as a download
                // still in progress.
                this.m_IsDownloading = false;
                Initialize();
            });

        }

        #endregion
    }
}
