/*
 * Runs the last stage of a guided remote sync. The remote is provisioned in surface mode, then
 * synced, and when the product supports certificate activation the chain goes on to fetch the
 * automation config, check the status of a "moosehead" gateway and pair it. Each step starts an
 * asynchronous call on a shared controller or communicator field. It attaches a completion handler
 * that detaches itself and then starts the next step, so the steps must run in this order, and
 * every path after a successful sync ends in SyncFinished. Provisioning and sync failures become
 * error code 1014 or 1015 and go to LogSyncError, which may restart the setup session and, unless
 * the remote disconnected, marks the content row as Error and gathers diagnostic logs. A separate
 * path refreshes account info through the login controller, and a helper builds the content rows
 * whose statuses these steps update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Library.Models.HBus;
using ClientCommandTargetOperation = Calbelia.Harmony.Web.Library.Common.TargetOperation;
using ClientCommandTargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
using ClientUserEventData = Calbelia.Harmony.Web.Library.Common.SubType;
using ClientUserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel, INotifyPropertyChanged, IGuidableOperation
    {
        #region Methods

        /// <summary>
        /// A setup session is started only when mobile setup is on and none of the three
        /// upgrade-flow flags in GlobalState is set. The failure marker arguments are passed, and
        /// the completion callback logs the outcome.
        /// </summary>
        private void ResetSetupSessionFlagOnGuidedSyncFailure()
        {
            if (IsMobileSetupEnabled() && !GlobalState.IsUpgradedRemoveHubFlow && !GlobalState.IsUpgradedRemoveRemoteFlow && !GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                // GlobalState.Account and its Id must be set here, because the id is dereferenced
                // directly.
                AccountManager.StartSetupSessionAsync(GlobalState.Account.Id.Value.ToString(), "SilverlightWebClient_Fail", "1", ResetSetupSessionOnGuidedSyncFailure_Completed, null);
            }
        }

        /// <summary>
        /// Logs the result of the setup session. The Error pair is appended only when the response
        /// carries an error, so a success logs just the Comment entry.
        /// </summary>
        private void ResetSetupSessionOnGuidedSyncFailure_Completed(ResponseData response)
        {
            var dict = new List<NameValuePair>
            {
                new NameValuePair
                {
                    Name = "Comment",
                    Value = "RemoteSyncUserControlModel:StartSetupSession_Completed"
                }
            };
            if (response.Error != null)
            {
                dict.Add(new NameValuePair
                {
                    Name = "Error",
                    Value = Convert.ToString(response.Error)
                });
            }
            // The entry is logged under the RemoteUpdateStart target whether or not an error was
            // attached.
            ClientSideLogger.Log(ClientCommandTargetOperation.Common, ClientUserEventType.ScreenView, ClientCommandTargetType.RemoteUpdateStart, ClientUserEventData.ActionSubtype_Load, dict.ToArray());
        }

        /// <summary>
        /// Every call first tries to restart the setup session, but a REMOTE_DISCONNECTED code
        /// stops there: no failure log, no Error status on the row and no diagnostics. Any other
        /// code marks the row for contentType as Error and builds a diagnostics manager around that
        /// code before the remote and hub system logs are requested.
        /// </summary>
        private void LogSyncError(ContentType contentType, JsonAbstractPostResponseEventArgs args, string operation)
        {
            ResetSetupSessionFlagOnGuidedSyncFailure();
            if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                ClientSideLogger.Log(ClientCommandTargetOperation.Common, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error,
                new NameValuePair { Name = operation, Value = args.ErrorDescription });

                UpdateContentStatus(contentType, DownloadContentStatus.Error);

                // Get Diagnostics
                var errorDescription = new DsErrorDescription
                {
                    ErrorCode = args.ErrorCode
                };

                // The new manager replaces any one left from an earlier failure and is assigned
                // before the log request starts.
                RemoteDiagnosticsManager = new RemoteDiagnosticsManager(RemoteCommunicator, RestPlatformCommunicator, errorDescription, true);
                GetRemoteAndHubSysLogs();
            }
        }

        /// <summary>
        /// Unsubscribes itself, so it handles one dialog close per subscription. It then re-enables
        /// both guided-flow buttons and marks the remote as no longer connected.
        /// </summary>
        public void HandleExceptionDialogClosedMessage(ExceptionDialogClosedMessage exceptionDialogClosedMessage)
        {
            Messenger.Unsubscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
            CancelButtonState = GuidedFlowCommandState.Enabled;
            NextButtonState = GuidedFlowCommandState.Enabled;
            IsRemoteConnected = false;
        }
        #endregion Methods

        #region UpdateFromRemote

        /// <summary>
        /// Starts an account-info refresh. The progress bar goes to step 3 and the account-info row
        /// is set to Downloading before the request, and logController_LoginCompleted finishes that
        /// same row.
        /// </summary>
        public void UpdateAccountInfo()
        {
            SetProgressBarValue(3);
            UpdateContentStatus(ContentType.HubModeAccountInfo, DownloadContentStatus.Downloading);
            ClientSideLogger.Log(ClientCommandTargetOperation.Common, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:UpdateAccountInfo" });

            // The controller is kept in a field so the completion handler can detach from the same
            // instance.
            loginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            loginController.LoginCompleted += new EventHandler<EventArgs<LoginCompletedResult>>(logController_LoginCompleted);
            loginController.UpdateAccountInfo(false);
        }

        /// <summary>
        /// Detaches first so that a later UpdateAccountInfo call does not run this handler twice.
        /// It never inspects the login result, so every completion fills the bar, refreshes
        /// RemoteReadyForUpdate and marks the row Completed. Unlike SyncFinished, it leaves the
        /// household-retrieve flag untouched.
        /// </summary>
        private void logController_LoginCompleted(object sender, EventArgs<LoginCompletedResult> e)
        {
            if (loginController != null)
            {
                loginController.LoginCompleted -= logController_LoginCompleted;
            }
            ClientSideLogger.Log(ClientCommandTargetOperation.AccountInfoUpdate, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:LoginController_LoginCompleted" });
            ProgressValue = MaximumProgressValue;
            RemoteReadyForUpdate = RemoteUpdateManager.IsReadyForUpdate;
            UpdateContentStatus(ContentType.HubModeAccountInfo, DownloadContentStatus.Completed);
            UpdateSyncCompleted();
        }

        #endregion Methods

        #region Private Methods
        /// <summary>
        /// This is the first step of the surface flow. It stores the DSController in a field that
        /// InitiateRemoteSync and both DS completion handlers reuse, so it must run before them.
        /// Provisioning targets the hubRemoteId field in surface mode.
        /// </summary>
        private void ProvisionRemoteAsSurface()
        {

            ClientSideLogger.Log(ClientCommandTargetOperation.RemoteUpdateStart, ClientUserEventType.ScreenView, ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Success, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: ProvisionRemoteAsSurface()" });
            SetProgressBarValue(2);
            UpdateContentStatus(ContentType.HubModeAccountInfo, DownloadContentStatus.Downloading);

            dsController = (DSController)ServiceLocator.GetInstance().Get(typeof(DSController));
            dsController.DSProvisioningCompleted += new EventHandler<DSOperationCompletedEventArgs>(dsController_ProvisionRemoteAsSurfaceCompleted);
            dsController.ProvisionRemoteWithMode(hubRemoteId, RemoteMode.SurfaceMode);
        }

        /// <summary>
        /// Builds a RemoteInfo for the current account from the unit's identifiers, with the skin
        /// converted to an int and Mode fixed at 2.
        /// </summary>
        private RemoteInfo ConvertUnitToRemoteInfo(IUnit unit)
        {
            return new RemoteInfo
            {
                AccountId = new AccountId { Value = GlobalState.Account.Id.Value },
                SerialNumber = unit.Guid,
                SkinId = Convert.ToInt32(unit.Skin),
                UsbPid = unit.ProductId,
                UsbVid = unit.VendorId,
                Mode = 2
            };
        }

        /// <summary>
        /// Removing a newly constructed delegate still detaches the one added earlier, because
        /// delegates compare by target and method.
        /// </summary>
        private void dsController_ProvisionRemoteAsSurfaceCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            dsController.DSProvisioningCompleted -= new EventHandler<DSOperationCompletedEventArgs>(dsController_ProvisionRemoteAsSurfaceCompleted);
            ClientSideLogger.Log(ClientCommandTargetOperation.RemoteUpdateStart, ClientUserEventType.ScreenView, ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: ProvisionRemoteAsSurface Completed" });
            if (e.Success)
            {
                // Progress moves to step 8, but InitiateRemoteSync immediately sets it back to
                // step 2 when the sync starts.
                SetProgressBarValue(8);
                InitiateRemoteSync();
                return;
            }

            // An exception whose code is 202 is reported as 1015. Any other failure, including one
            // with no exception, is reported as 1014, and both are recorded against the
            // account-info row.
            if (e.Exception != null && e.Exception.ErrorCode == 202)
            {
                LogSyncError(ContentType.HubModeAccountInfo,
                    new JsonAbstractPostResponseEventArgs
                    {
                        ErrorCode = 1015,
                        ErrorDescription = "Error"
                    }, "dsController_ProvisionRemoteAsSurfaceCompleted");
            }
            else
            {
                LogSyncError(ContentType.HubModeAccountInfo,
                    new JsonAbstractPostResponseEventArgs
                    {
                        ErrorCode = 1014,
                        ErrorDescription = "Error"
                    }, "dsController_ProvisionRemoteAsSurfaceCompleted");
            }
        }


        /// <summary>
        /// Relies on the dsController set by ProvisionRemoteAsSurface. The handler is attached
        /// before the sync starts, so a completion raised during the call still reaches it.
        /// </summary>
        private void InitiateRemoteSync()
        {
            SetProgressBarValue(2);
            ClientSideLogger.Log(ClientCommandTargetOperation.Common, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Success, new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:InitiateRemoteSync" });
            dsController.OnDSSyncCompleted += new EventHandler<DSOperationCompletedEventArgs>(dsController_OnDSSyncCompleted);
            dsController.InitiateRemoteSync();
        }

        /// <summary>
        /// Detaches before branching. On success, the flow either finishes or, for products that
        /// support certificate activation, enters the automation chain, where every branch also
        /// ends in SyncFinished.
        /// </summary>
        private void dsController_OnDSSyncCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            dsController.OnDSSyncCompleted -= new EventHandler<DSOperationCompletedEventArgs>(dsController_OnDSSyncCompleted);
            if (e.Success)
            {
                ClientSideLogger.Log(ClientCommandTargetOperation.Common, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error, new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:Sync Completed (dsController_OnDSSyncCompleted)" });

                if (GlobalState.ProductSupportsCertificateActivation)
                {
                    hbusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnGetHAConfigCompleted;
                    // IsRFHotMode is set to the inverse of the CredentialProvision capability
                    // before each HBus request in this chain.
                    hbusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.CredentialProvision, false);
                    hbusCommunicator.GetAutomationConfig();
                }
                else
                {
                    SyncFinished();
                }
                return;
            }

            // A failed sync logs the exception details only when the exception has no native
            // exception. Every failure, including one with no exception at all, goes to
            // LogSyncError.
            if (e.Exception != null && e.Exception.NativeException == null)
            {
                ClientSideLogger.Log(ClientCommandTargetOperation.Common, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error,
                new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel: Remote Sync failed !" },
                new NameValuePair { Name = "Error Code", Value = e.Exception != null ? e.Exception.ErrorCode.ToString() : String.Empty },
                new NameValuePair { Name = "Error Description", Value = e.Exception != null ? e.Exception.Line1.ToString() : String.Empty });

                // Here e.Exception is known to be non-null, so code 202 maps to 1015 and any other
                // code maps to 1014.
                var jmodel = new JsonAbstractPostResponseEventArgs()
                {
                    ErrorCode = e.Exception.ErrorCode == 202 ? 1015 : 1014
                };
                LogSyncError(ContentType.HubModeAccountInfo, jmodel, "dsController_OnDSSyncCompleted");
            }
            else
            {
                // This branch covers both a missing exception and one that has a native exception.
                // With no exception at all, the code falls back to 1014.
                LogSyncError(ContentType.HubModeAccountInfo,
                    new JsonAbstractPostResponseEventArgs
                    {
                        ErrorCode = e.Exception != null && e.Exception.ErrorCode == 202 ? 1015 : 1014
                    }, "dsController_OnDSSyncCompleted");
            }
        }

        /// <summary>
        /// This is the common end of the sync. It sets progress step 5, fills the bar to its
        /// maximum, refreshes RemoteReadyForUpdate, marks the account-info row Completed and sets
        /// the household-retrieve flag in GlobalState before UpdateSyncCompleted runs.
        /// </summary>
        private void SyncFinished()
        {
            SetProgressBarValue(5);
            ProgressValue = MaximumProgressValue;
            RemoteReadyForUpdate = RemoteUpdateManager.IsReadyForUpdate;
            UpdateContentStatus(ContentType.HubModeAccountInfo, DownloadContentStatus.Completed);
            GlobalState.SetValue("/martiniWeb/isHouseholdRetrieveRequired", true);
            UpdateSyncCompleted();
        }

        /// <summary>
        /// Detaches before queuing the work through SmartDispatcher. The config is stored only when
        /// the response is non-null, has code 200 and carries data. Any other response skips the
        /// automation steps and finishes the sync.
        /// </summary>
        private void HBusCommunicator_OnGetHAConfigCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            hbusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnGetHAConfigCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    ClientSideLogger.Log(ClientCommandTargetOperation.AutomationConfigRetrieve, ClientUserEventType.ScreenView,
                    ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Success, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: HBusCommunicator_OnGetHAConfigCompleted" });
                    Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.UpdateCurrentAutomationConfig(e.Data);
                    // The gateway is looked up in the config that was just stored in GlobalState,
                    // taking the first one whose type is "moosehead". A match without a value
                    // sends the flow straight to SyncFinished with no status check.
                    var automationGateway =
                        GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Where(g => g.Value.type.Equals("moosehead")).FirstOrDefault();
                    if (automationGateway.Value != null)
                    {
                        GatewayId gatewayId = new GatewayId();
                        gatewayId.gatewayId = automationGateway.Key;
                        hbusCommunicator.IsRFHotMode = !Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Product.HasCapability(SupportedCapability.CredentialProvision, false);
                        hbusCommunicator.OnGatewayStatusCompleted += HBusCommunicator_OnGatewayStatusCompleted;
                        hbusCommunicator.GatewayStatus(gatewayId);
                    }
                    else
                    {
                        SyncFinished();
                    }
                }
                else
                {
                    SyncFinished();
                }
            });

        }

        /// <summary>
        /// This handler detaches inside the dispatched work. e.Data is read only after the 200
        /// check passes, because &amp;&amp; short-circuits. Pairing proceeds only for code 200 with
        /// ErrorStatus 3, and every other response finishes the sync.
        /// </summary>
        private void HBusCommunicator_OnGatewayStatusCompleted(object sender, JsonPostResponseEventArgs<JsonPostResponseStatus> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                hbusCommunicator.OnGatewayStatusCompleted -= HBusCommunicator_OnGatewayStatusCompleted;

                ClientSideLogger.Log(ClientCommandTargetOperation.AutomationPairing, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:OnGatewayStatusCompleted" }, new NameValuePair { Name = "ErrorCode: ", Value = e.ErrorCode.ToString() });
                if (e.ErrorCode == 200 && e.Data.ErrorStatus == 3)
                {
                    // The gateway is looked up again from GlobalState rather than carried over
                    // from the config step, using the same "moosehead" match.
                    var automationGateway =
                        GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Where(g => g.Value.type.Equals("moosehead")).FirstOrDefault();
                    if (automationGateway.Value != null)
                    {
                        GatewayId gatewayId = new GatewayId();
                        gatewayId.gatewayId = automationGateway.Key;
                        hbusCommunicator.IsRFHotMode = !Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Product.HasCapability(SupportedCapability.CredentialProvision, false);
                        hbusCommunicator.OnPairAutomationDeviceCompleted += HBusCommunicator_OnPairAutomationDeviceCompleted;
                        hbusCommunicator.PairAutomationDevice(gatewayId, null);
                    }
                    else
                    {
                        SyncFinished();
                    }
                }
                else
                {
                    SyncFinished();
                }
            });
        }

        /// <summary>
        /// Logs the response code of the pairing and then finishes the sync whatever that code is,
        /// so a failed pairing never turns into a sync failure.
        /// </summary>
        private void HBusCommunicator_OnPairAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(ClientCommandTargetOperation.AutomationPairing, ClientUserEventType.ScreenView,
                ClientCommandTargetType.RemoteUpdateFailure, ClientUserEventData.ActionSubtype_Error, 
                   new NameValuePair { Name = "comment", Value = "ZScanViewModel:OnPairAutomationDeviceCompleted" },
                   new NameValuePair { Name = "exception", Value = e.ErrorCode.ToString() });
                hbusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                SyncFinished();
            });
        }

        #endregion Private Methods

        #region DownloadContentList

        /// <summary>
        /// Rebuilds the content rows in display order: remote firmware if required, hub firmware if
        /// required, then hub reprovision, hub config and account info. An existing collection is
        /// cleared instead of replaced, so the same ObservableCollection instance stays assigned.
        /// </summary>
        private void CreateHubDownloadContentDetail(bool isRemoteFirmwareUpdateRequired, bool isHubFirmwareUpdateRequired = false)
        {
            if (DownloadContentDetailList == null)
            {
                DownloadContentDetailList = new ObservableCollection<DownloadContentDetail>();
            }
            else
            {
                DownloadContentDetailList.Clear();
            }

            if (isRemoteFirmwareUpdateRequired)
            {
                // The description switches to the firmware text only when a remote firmware update
                // is required.
                Description = string.Format(Tasks_Remote_RemoteSync_RemoteSyncUserControl.UpdatingFirmware);
                DownloadContentDetailList.Add(new DownloadContentDetail { ContentType = ContentType.HubModeRemoteFirmware, DownloadContentStatus = DownloadContentStatus.Downloading, DownloadPercentage = contentPercentage.HubModeRemoteFirmware });
            }
            else
            {
                Description = string.Format(Tasks_Remote_RemoteSync_RemoteSyncUserControl.Description);
            }

            if (isHubFirmwareUpdateRequired)
            {
                DownloadContentDetailList.Add(new DownloadContentDetail { ContentType = ContentType.HubModeHubFirmwareWithRemoteFirmware, DownloadContentStatus = DownloadContentStatus.NotStarted, DownloadPercentage = contentPercentage.HubModeHubFirmwareWithRemoteFirmware });
            }

            // The reprovision row is active unless remote firmware comes first. The firmware flag
            // also selects the AfterFirmware percentages for reprovision and config. For example,
            // with both flags false there are three rows, with reprovision Downloading and the
            // other two NotStarted. With both flags true there are five rows, and only the remote
            // firmware row starts as Downloading.
            DownloadContentDetailList.Add(new DownloadContentDetail { ContentType = ContentType.HubModeHubReprovision, DownloadContentStatus = isRemoteFirmwareUpdateRequired ? DownloadContentStatus.NotStarted : DownloadContentStatus.Downloading, DownloadPercentage = isRemoteFirmwareUpdateRequired ? contentPercentage.HubModeHubReprovisionAfterFirmware : contentPercentage.HubModeHubReprovision });
            DownloadContentDetailList.Add(new DownloadContentDetail { ContentType = ContentType.HubModeHubConfig, DownloadContentStatus = DownloadContentStatus.NotStarted, DownloadPercentage = isRemoteFirmwareUpdateRequired ? contentPercentage.HubModeHubConfigAfterFirmware : contentPercentage.HubModeHubConfig });
            DownloadContentDetailList.Add(new DownloadContentDetail { ContentType = ContentType.HubModeAccountInfo, DownloadContentStatus = DownloadContentStatus.NotStarted, DownloadPercentage = contentPercentage.HubModeAccountInfo });
        }

        #endregion DownloadContentList
    }
}
