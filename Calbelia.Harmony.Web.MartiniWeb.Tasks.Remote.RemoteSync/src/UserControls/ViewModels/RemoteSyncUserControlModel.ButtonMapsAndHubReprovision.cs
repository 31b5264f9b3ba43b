/*
 * Drives the steps of remote sync that follow a firmware upgrade and handles their failures.
 * Button maps are regenerated on the server before the sync resumes. Hub re-provisioning in
 * extender mode chains its calls through handlers that unhook themselves: provision, then hub
 * system info, then add the remote by mode. Any failure other than a remote disconnect goes to
 * RaiseDesktopServicesError, which may first collect remote and hub system logs on a worker
 * thread. It then shows either a hub exception dialog or the desktop services error on the UI
 * dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Linq;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Access;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Models.HBus;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        #region Private Methods

        /// <summary>
        /// Asks the server to rebuild the button maps for the active remote and surface, covering
        /// every activity and device on the account. The result arrives in
        /// OnRegenerateButtonMapsCompleted.
        /// </summary>
        private void RegenerateButtonMaps()
        {
            // The firmware version is read from the active unit, and "1.1.x" is logged in its
            // place when no unit is active.
            ClientSideLogger.Log(TargetOperation.LogLevelInformationMessage, UserEventType.Information, TargetType.RemoteSyncUserControlModel, SubType.Method,
                               new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:RegenerateButtonMaps()" }, new NameValuePair { Name = "Log", Value = "Since connnected Juniper FW Version :" + (RemoteCommunicator.ActiveUnit != null ? RemoteCommunicator.ActiveUnit.FirmwareVersion : "1.1.x") });

            // The account, active remote and active surface must all be set in GlobalState before
            // this runs, because they are read without checks.
            var request = new RegenerateButtonMapsRequest()
            {
                AccountId = GlobalState.Account.Id,
                RemoteId = GlobalState.ActiveRemote.Id,
                SurfaceId = Convert.ToInt64(GlobalState.ActiveSurfaceId.Value)
            };

            // A missing list becomes an empty collection, so the request never carries null ids.
            // For example, an account with three activities and a null device list sends three
            // activity ids and no device ids.
            if (GlobalState.Account.Activities != null)
            {
                request.ActivityIds = new ObservableCollection<ActivityId>(
                                                    GlobalState.Account.Activities.Select(activity => activity.Id));
            }
            else
            {
                request.ActivityIds = new ObservableCollection<ActivityId>();
            }

            if (GlobalState.Account.Devices != null)
            {
                request.DeviceIds = new ObservableCollection<DeviceId>(
                                                    GlobalState.Account.Devices.Select(device => device.Id));
            }
            else
            {
                request.DeviceIds = new ObservableCollection<DeviceId>();
            }

            // The third argument is null, and completion goes to OnRegenerateButtonMapsCompleted.
            this.WebUserButtonMappingManager.RegenerateButtonMapsAsync(request, this.OnRegenerateButtonMapsCompleted, null);
        }
   
        /// <summary>
        /// Called on RegenerateButtonMapsAsync request completed.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="responseData"></param>
        protected void OnRegenerateButtonMapsCompleted(RegenerateButtonMapsResponse response, ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.LogLevelInformationMessage, UserEventType.Information, TargetType.WebUserButtonMappingManager, SubType.Start,
                              new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:OnRegenerateButtonMapsCompleted " });

            // Only status 1 counts as success. Any other status is logged, and the flow still goes
            // on.
            if (response.Status != 1)
            {
                ClientSideLogger.Log(TargetOperation.LogLevelInformationMessage, UserEventType.Information, TargetType.WebUserButtonMappingManager, SubType.Complete,
                              new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel: RegenerateButtonMaps() Failed..!!!" });
            }

            // The upgrade flag for the active remote is cleared and the sync restarts whether or
            // not the regeneration succeeded.
            remotesStateInfo[GlobalState.ActiveRemote.Id].IsHTouchUpgradingFromMpFw = false;
            SyncRemote();
        }

        /// <summary>
        /// Starts the extender-mode provision chain. Its completion handler carries on to
        /// GetHubSysInfo.
        /// </summary>
        private void ProvisonHubInExtenderMode()
        {
            ClientSideLogger.Log(TargetOperation.HubProvision, UserEventType.Method, TargetType.Hub, SubType.Start,
                new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:ProvisonHubInExtenderMode" });

            // A communicator is fetched on each call and kept in the field, because the later
            // handlers in the chain read and unhook events through that field.
            hbusCommunicator = GetHbusCommunicator();
            hbusCommunicator.OnHubProvisionCompleted += hbusCommunicator_OnHubReprovisionInExtenderCompleted;

            hbusCommunicator.InitiateHubProvision(RemoteMode.EXTENDER, 10000);
        }

        /// <summary>
        /// Callback triggered once the Hub re-provision operation has competed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void hbusCommunicator_OnHubReprovisionAfterFWUpgradeCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            // Handles the end of the hub re-provision that follows a hub firmware upgrade.
            ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.Remote, SubType.Start,
                                new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_OnHubReprovisionAfterFWUpgradeCompleted" });

            this.hbusCommunicator.IsRFHotMode = true;

            // Unhook the event now.
            this.hbusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_OnHubReprovisionAfterFWUpgradeCompleted;

            // Success needs error code 200 and non-null provision data. Any other result goes to
            // the error branch.
            if (args.ErrorCode == 200 && args != null && args.Data != null)
            {
                // The hub firmware progress is moved to its maximum before the sync is recorded as
                // complete.
                this.HubFirmwareProgressValue = MaximumProgressValue;
                

                // Update the Remote content state to mark sync as successful.
                this.UnHookSupportedCertificateRemoteEvents();
                
                RegisterSuccessfulSyncComplete();

                // With the hub upgrade done, the server firmware version held in state is cleared
                // and the update-required flag is reset, so no further hub update is asked for.
                HubFirmwareUpgradeStatus = HubFirmwareUpdateStatus.Completed;
                GlobalState.SetValue<RemoteFirmware>("/martiniWeb/hubFirmwareVersionOnServer", null);
                GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", false);
            }
            else
            {
                // A remote disconnect is dropped without any error state or dialog. Every other
                // failure marks the hub upgrade as an error and raises a desktop services error.
                if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
                {
                    HubFirmwareUpgradeStatus = HubFirmwareUpdateStatus.Error;

                    var error = new EventArgs<DsErrorDescription>(new DsErrorDescription { Line1 = "HubReprovisionAfterFWUpgrade failed" });
                    this.RaiseDesktopServicesError(error);
                }
            }
        }


        /// <summary>
        /// Step one of the extender chain. On success it asks the hub for its system info; on
        /// failure it ends the chain with an error.
        /// </summary>
        private void hbusCommunicator_OnHubReprovisionInExtenderCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.Remote, SubType.Start,
                                  new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_OnHubReprovisionInExtenderCompleted" });

            // Unhook the event now.
            hbusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_OnHubReprovisionInExtenderCompleted;

            // The system-info handler is hooked before the call is made, so the completion event
            // cannot be missed.
            if (args.ErrorCode == 200 && args != null && args.Data != null)
            {

                // 2) Call OnGetHubSysInfo

                hbusCommunicator.OnGetHubSysInfoCompleted += this.hbusCommunicator_OnGetHubSysInfoCompleted;
                this.hbusCommunicator.GetHubSysInfo();
            }
            else if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {

                // The raw error code is logged as the value, under the method name used as the
                // key.
                ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.Remote, SubType.Start,
                                   new NameValuePair { Name = "RemoteSyncUserControlModel:hbusCommunicator_OnHubReprovisionInExtenderCompleted", Value = args.ErrorCode.ToString() });

                // On failure the downloading content is marked as an error, the remote as
                // disconnected and the progress reset to zero, with the error raised in between.
                this.UpdateDownloadingContentStatusToError();
                this.IsRemoteConnected = false;
                var error = new EventArgs<DsErrorDescription>(new DsErrorDescription { Line1 = "Hub reprovision in Extender mode failed" });
                this.RaiseDesktopServicesError(error);
                this.ProgressValue = 0;
            }
        }

       

        /// <summary>
        /// Step two of the chain. It passes the reported unit to
        /// RemoteUpdateManager.AddRemoteByMode, whose callback is AddRemoteByModeCompleted.
        /// </summary>
        private void hbusCommunicator_OnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.Remote, SubType.Start,
                                  new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_OnGetHubSysInfoCompleted" });

            hbusCommunicator.OnGetHubSysInfoCompleted -= this.hbusCommunicator_OnGetHubSysInfoCompleted;

            // Unlike the provision handlers, this one checks only for code 200 and passes
            // args.Data on without a null check.
            if (args.ErrorCode == 200)
            {
                JsonRemoteUnit unit = args.Data;
                
                    this.RemoteUpdateManager.AddRemoteByMode(unit, this.AddRemoteByModeCompleted);
            }
            else
            {
                // A remote disconnect is again dropped without a message. Any other code gets the
                // same error steps as a failed provision.
                if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
                {
                    ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.Remote, SubType.Start,
                                   new NameValuePair { Name = "RemoteSyncUserControlModel:hbusCommunicator_OnGetHubSysInfoCompleted", Value = args.ErrorCode.ToString() });

                    this.UpdateDownloadingContentStatusToError();
                    this.IsRemoteConnected = false;
                    var error = new EventArgs<DsErrorDescription>(new DsErrorDescription { Line1 = "GetHubSysInfo failed" });
                    this.RaiseDesktopServicesError(error);
                    this.ProgressValue = 0;
                }
            }
        }

        /// <summary>
        /// Last step of the chain. A non-null remote id and non-null response data mean the remote
        /// was added.
        /// </summary>
        private void AddRemoteByModeCompleted(RemoteId remoteId, ResponseData responseData)
        {

            ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.HubDiscoveryManager, SubType.Start,
                                  new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:AddRemoteByModeCompleted" });

            if (responseData != null && remoteId != null)
            {
                // Update status to indicate firmware update to remote is complete.
                this.UpdateCurrentDownloadContentDetailStatus(ContentType.Remote, DownloadContentStatus.Completed);
                // On success the remote download entry is marked complete, progress goes to its
                // maximum, and the ready-for-update flag is copied from the manager before the
                // sync is recorded.
                this.ProgressValue = MaximumProgressValue;
                this.RemoteReadyForUpdate = this.RemoteUpdateManager.IsReadyForUpdate;
                // Update the Remote content state to mark sync as successful.
                this.UnHookSupportedCertificateRemoteEvents();
                this.RegisterSuccessfulSyncComplete();
            }
            else
            {
                // A null id or null response data counts as failure, with no finer error detail.
                ClientSideLogger.Log(TargetOperation.LogLevelMethodMessage, UserEventType.Method, TargetType.Remote, SubType.Start,
                               new NameValuePair { Name = "RemoteSyncUserControlModel:AddRemoteByModeCompleted", Value = "Add Remote By Mode Failed" });

                this.IsRemoteConnected = false;
                this.UpdateDownloadingContentStatusToError();
                var error = new EventArgs<DsErrorDescription>(new DsErrorDescription { Line1 = "AddRemoteByMode failed" });
                this.RaiseDesktopServicesError(error);
                this.ProgressValue = 0;
            }
        }

      
        #region Desktop Services Error





        /// <summary>
        /// Central error path. It builds a new diagnostics manager from the error, then either
        /// collects logs before reporting or reports straight away.
        /// </summary>
        private void RaiseDesktopServicesError(EventArgs<DsErrorDescription> e)
        {
            // The manager replaces any earlier one. The log handlers and InvokeMethod all read
            // this field, so it must be set before either log branch starts.
            this.RemoteDiagnosticsManager = new RemoteDiagnosticsManager(this.RemoteCommunicator, this.RestPlatformCommunicator, e.Value, false);

            ClientSideLogger.Log(TargetOperation.RemoteSync, UserEventType.Method, TargetType.Remote, SubType.Complete, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:RaiseDesktopServicesError" });

            #region HarmonyTouch
         // Harmony Touch Plus and the Touch or Ultimate One upgrade flow collect remote logs and
         // then hub logs. The busy indicator is shown on the UI dispatcher while they are fetched.
         if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());
                this.GetRemoteAndHubSysLogs();
                return;
            }
            #endregion

            #region Remote Capability

            // Products with the CALCIFER capability, or an active Harmony Touch remote, fetch only
            // the connected unit's logs. Those logs go straight to the final handler.
            if (GlobalState.Product.HasCapability(SupportedCapability.CALCIFER) || GlobalState.IsActiveRemoteHarmonyTouch())
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());

                this.GetConnectedUnitSysLogs();
                return;
            }

            #endregion

            // Reached only when neither log branch applies, so the error is reported at once with
            // no log collection.
            this.OnDesktopServicesError(this, e);
        }

        /// <summary>
        /// First half of the two-step log collection. The hub step is chained from
        /// OnGetRemoteSysLogsCompleted.
        /// </summary>
        private void GetRemoteAndHubSysLogs()
        {
            ClientSideLogger.Log(TargetOperation.GetRemoteAndHubSysLogs, UserEventType.Method, TargetType.Remote, SubType.Method, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:GetRemoteAndHubSysLogs" });
            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted += this.OnGetRemoteSysLogsCompleted;
            this.RemoteDiagnosticsManager.GetRemoteSysLogs();
        }

        /// <summary>
        /// Both log requests share one completion event, so this handler removes itself before the
        /// hub request hooks the next one.
        /// </summary>
        private void OnGetRemoteSysLogsCompleted(object sender, RemoteEventArgs e)
        {
            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted -= this.OnGetRemoteSysLogsCompleted;

            ClientSideLogger.Log(TargetOperation.ProgressMessage, UserEventType.Method, TargetType.Remote, SubType.Start, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:OnGetRemoteSysLogsCompleted" });

            // An empty error description means the remote logs were fetched, so the hub logs are
            // asked for next. Otherwise the hub step is skipped and the final handler is called
            // directly with the same arguments.
            if (string.IsNullOrEmpty(e.ErrorDescription))
            {
                this.RemoteDiagnosticsManager.OnGetSysLogsCompleted += this.OnGetHubSysLogsCompleted;
                this.RemoteDiagnosticsManager.GetHubSysLogs();
            }
            else
            {
                OnGetHubSysLogsCompleted(this, e);
            }
        }


        /// <summary>
        /// Hooks the final handler directly, so a single remote log fetch ends the collection.
        /// </summary>
        private void GetConnectedUnitSysLogs()
        {
            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted += this.OnGetHubSysLogsCompleted;
            this.RemoteDiagnosticsManager.GetRemoteSysLogs();
        }

        /// <summary>
        /// Final handler for both collection paths. It decides, by the manager's hub-mode flag,
        /// which dialog is shown.
        /// </summary>
        private void OnGetHubSysLogsCompleted(object sender, RemoteEventArgs e)
        {
            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted -= this.OnGetHubSysLogsCompleted;

            ClientSideLogger.Log(TargetOperation.ProgressMessage, UserEventType.Method, TargetType.Remote, SubType.Start, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:OnGetHubSysLogsCompleted" });

            // The flag is boxed to an object because the thread pool callback takes a single
            // object state. InvokeMethod casts it back to bool.
            object isHubMode = this.RemoteDiagnosticsManager.IsHubMode;
            ThreadPool.QueueUserWorkItem(InvokeMethod, isHubMode);
        }

        /// <summary>
        /// Runs on a pool thread and only marshals to the UI dispatcher. There it hides the busy
        /// indicator shown by RaiseDesktopServicesError.
        /// </summary>
        private void InvokeMethod(object isHubMode)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();

                // Hub mode raises the hub exception dialog. Otherwise the desktop services error
                // is raised with the error info collected by the diagnostics manager, not the
                // original arguments.
                if ((bool)isHubMode)
                    RaiseHubException();
                else
                    this.OnDesktopServicesError(this, new EventArgs<DsErrorDescription>(this.RemoteDiagnosticsManager.DSErrorInfo));
            });

        }


        /// <summary>
        /// Shows the critical hub error dialog with the diagnostics error code when one is known.
        /// </summary>
        private void RaiseHubException()
        {

            ClientSideLogger.Log(TargetOperation.Error, UserEventType.Method, TargetType.Hub, SubType.Method, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:RaiseHubException" });

            SmartDispatcher.BeginInvoke(() =>
            {
                // The handler subscribes for the dialog-closed message before the dialog is
                // raised, so its closing is handled by HandleExceptionDialogClosedMessage.
                Messenger.Subscribe<ExceptionDialogClosedMessage>(this.HandleExceptionDialogClosedMessage);
                
                // Without diagnostics error info, an empty code string is passed instead.
                if (this.RemoteDiagnosticsManager != null && this.RemoteDiagnosticsManager.DSErrorInfo != null)
                {
                    ExceptionHelper.RaiseHubException(this.RemoteDiagnosticsManager.DSErrorInfo.ErrorCode.ToString(),
                                                           CustomErrorCodes.HUB_CRITICAL_ERROR, true);
                }
                else
                {
                    ExceptionHelper.RaiseHubException(string.Empty, CustomErrorCodes.HUB_CRITICAL_ERROR, true);
                }
            });
        }

        #endregion
        #endregion
    }
}
