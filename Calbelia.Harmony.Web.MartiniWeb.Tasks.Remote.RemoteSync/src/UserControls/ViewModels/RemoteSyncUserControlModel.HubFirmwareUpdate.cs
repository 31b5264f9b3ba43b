/*
 * Runs the hub firmware part of remote sync. A successful unit initialization can mark state for
 * one remote and firmware combination, and can start the hub firmware check.
 * InitiateFirmwareUpdate reads the hub's provision info. If the hub belongs to the current
 * account, it asks for a firmware update straight away; otherwise it first reprovisions the hub as
 * an extender. The update completion handler then polls again and again, with thread sleeps and
 * retry counters, until there is no update to apply (which leads to hub provisioning) or an error
 * popup is shown. Each handler detaches itself before it does any work, and every follow-up
 * request attaches its handler just before the call, so one hbusCommunicator field carries the
 * whole chain.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Library.Models.HBus;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    public partial class RemoteSyncUserControlModel : Library.WFM.Silverlight.Views.ViewModel
    {
        /// <summary>
        /// Method to be called to fetch Unit state details
        /// </summary>
        /// <param name="e"></param>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // A null Error means the unit came up; only this branch changes remote state or starts
            // a hub firmware check.
            if (e.Error == null)
            {
                // Logs the unit's skin and firmware, and whether the sync has completed, with a
                // null skin or firmware logged as an empty string.
                ClientSideLogger.Log(TargetOperation.PluginStDeviceToElabel, UserEventType.Input, TargetType.DeviceFirmware,
                      SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:RemoteCommunicator_UnitInitialized" }, 
                      new NameValuePair { Name = "UnitInfo - Skin", Value = (e.Unit.Skin ?? string.Empty) },
                      new NameValuePair { Name = "UnitInfo - FW", Value = (e.Unit.FirmwareVersion ?? string.Empty) },
                      new NameValuePair { Name = "IsSyncComplete", Value = HarmonyTouchPlusSyncCompleted.ToString() }});

                // This applies only to the active remote with skin "99" on firmware starting with
                // "1.1", and only when state info exists for it. A missing skin does not match.
                if (RemoteCommunicator.ActiveUnit != null && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Id != null && !string.IsNullOrEmpty(RemoteCommunicator.ActiveUnit.FirmwareVersion) && "99".Equals(RemoteCommunicator.ActiveUnit.Skin) && remotesStateInfo != null && RemoteCommunicator.ActiveUnit.FirmwareVersion.StartsWith("1.1"))
                {
                    // This is needed to show x0 images (x040,x080 etc..) in the line y100 screen. This information is not available when activity info is downloaded. so passing it now.
                    if (!IsGuidedFlow)
                        remotesStateInfo[GlobalState.ActiveRemote.Id].IsHTouchUpgradingFromMpFw = true;
                }

                // Clears any earlier error flag before a new hub firmware check can begin.
                IsSyncHasError = false;

                // The hub firmware check runs only when the unit's hub is connected in the account
                // and no popup is open, so a popup the user is still dealing with is never
                // interrupted.
                if (e != null && e.Unit != null && IsHubConnectedInHarmonyTouchPlusAccount(e.Unit) && !IsPopupOpened)                
                {
                    //Added this method to check if update of hub is needed or not
                    DownloadHubFirmware();
                }
            }
            else
            {
                // Logs the failure's message and stack trace; a null message or stack trace is
                // logged as an empty string.
                ClientSideLogger.Log(TargetOperation.PluginStDeviceToElabel, UserEventType.Input, TargetType.DeviceFirmware, 
                        SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:UnitInitialization failed" },
                        new NameValuePair { Name = "error", Value = (e.Error == null ? string.Empty : e.Error.Message ?? string.Empty) },
                        new NameValuePair { Name = "stacktrace", Value = (e.Error == null ? string.Empty : e.Error.StackTrace ?? string.Empty) }});
            }
        }
        /// <summary>
        /// To complete sync and post sync process
        /// </summary>
        public void UpdateSyncCompleted()
        {
            // Remote event handlers are detached before the sync is recorded as successful, so no
            // late remote event can act on a sync that has already finished.
            UnHookSupportedCertificateRemoteEvents();

            //Update the sync progress status 
            RegisterSuccessfulSyncComplete();
        }

        /// <summary>
        /// Defines if Huburi Needs to Upgrade
        /// </summary>
        public bool IsHubFirmwareUpdateRequired
        {
            get
            {
                return m_isHubFirmwareUpdateRequired;
            }

            set
            {
                m_isHubFirmwareUpdateRequired = value;
                // Notifies bound views of the change; the string must match the property name
                // exactly, or the binding will not refresh.
                RaisePropertyChanged("IsHubFirmwareUpdateRequired");
            }
        }

        /// <summary>
        /// Adds the FirmwareUpgradeTask step to the progress list once and rebalances the shares of
        /// the later steps. It is called again on every polling round, and the guard below keeps
        /// the list from getting duplicates.
        /// </summary>
        private void AddHubFimwareUpdateSyncStep()
        {
            // By default the new step goes at the head of the list.
            int index = 0;
            if (!DownloadContentDetailList.Any(content => content.ContentType.Equals(ContentType.FirmwareUpgradeTask)))
            {
                // Make sure that the DownloadSignal sync step stays before the FirmwareUpgradeTask.
                if (DownloadContentDetailList.Any(content => content.ContentType.Equals(ContentType.DownloadSignal)))
                {
                    // Inserting at 1 puts the firmware step after the first entry, so
                    // DownloadSignal stays ahead of it only when DownloadSignal sits at position
                    // 0.
                    index = 1;
                }

                // This is to alert the UI that have started the firmware download step.
                DownloadContentDetailList.Insert(index, new DownloadContentDetail
                    {
                        ContentType = ContentType.FirmwareUpgradeTask,
                        DownloadContentStatus = DownloadContentStatus.Downloading,
                        DownloadPercentage = (index == 1) ? contentPercentage.HubModeHubFirmwareWithRemoteFirmware : contentPercentage.HubModeHubFirmware
                    });

                // The provision step's share is set to the value used when both firmware updates
                // are in play, and the step is reset to NotStarted, because it has to run again
                // after the hub firmware changes.
                var currentItem = DownloadContentDetailList.FirstOrDefault(content => content.ContentType.Equals(ContentType.ProvisionTask));
                if (currentItem != null)
                {
                    currentItem.DownloadPercentage = contentPercentage.HubModeHubReprovisionWithBothFirmware;
                    currentItem.DownloadContentStatus = DownloadContentStatus.NotStarted;
                }

                // The config download step is rebalanced and reset in the same way.
                currentItem = DownloadContentDetailList.FirstOrDefault(content => content.ContentType.Equals(ContentType.ConfigDownload));
                if (currentItem != null)
                {
                    currentItem.DownloadPercentage = contentPercentage.HubModeHubConfigWithBothFirmware;
                    currentItem.DownloadContentStatus = DownloadContentStatus.NotStarted;
                }
            }
        }

        private void InitiateFirmwareUpdate()
        {
            // Two begin entries are written, one for the firmware update start and one for the
            // provision-info request that follows.
            ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                       SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:InitiateFirmwareUpdate" } });

            ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                       SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: hbusCommunicator.GetHubProvisionInfo" } });

            // A new communicator is stored in the shared field, which every later handler in this
            // chain uses for its requests and unsubscriptions.
            hbusCommunicator = GetHbusCommunicator();
            // The handler is attached before the request is sent, so the completion cannot be
            // missed.
            hbusCommunicator.OnGetHubProvisionInfoCompleted += hbusCommunicator_OnGetHubProvisionInfoCompleted;
            hbusCommunicator.GetHubProvisionInfo();
        }

        void hbusCommunicator_OnGetHubProvisionInfoCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> e)
        {
            // Detaching first keeps handlers from piling up, since each later request in the chain
            // attaches a handler again.
            hbusCommunicator.OnGetHubProvisionInfoCompleted -= hbusCommunicator_OnGetHubProvisionInfoCompleted;
            // Only error code 200 is treated as success; any other code logs a failure and raises
            // the hub exception.
            if (e.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                    SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_OnGetHubProvisionInfoCompleted" } });

                // The hub's account id is compared as a string with the current account's id. For
                // example, "12345" matches an account id of 12345. A null response, an empty id or
                // a different id all take the extender path.
                if (e.Data != null && !string.IsNullOrEmpty(e.Data.AccountId) && e.Data.AccountId.Equals(GlobalState.Account.Id.Value.ToString()))
                {
                    /*Hub is Owned by the User and DM firmware is uppgraded in the HUB.*/
                    ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator.InitiateHubFirmwareUpdate" } });

                    // The argument is false here, as on the no-update path; true is passed once an
                    // update is known to be available and on every polling request.
                    hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                    hbusCommunicator.InitiateHubFirmwareUpdate(false);
                }
                else
                {
                    /*Extender is re-used account owned by a different user */
                    ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator.InitiateHubProvision as Extender" } });

                    /*HUb is reprovisioned with the current ownerAccount as Hub was previously provisioned with 
                     other user account*/
                    hbusCommunicator.OnHubProvisionCompleted += hbusCommunicator_HubProvisionAsExtenderCompleted;
                    // Reprovisions the hub in Extender mode for the current account, and the
                    // firmware request follows in HubProvisionAsExtenderCompleted.
                    hbusCommunicator.InitiateHubProvision(RemoteMode.Extender, 10000);
                }
            }
            else
            {
                // Raise the hub exception on setup
                ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                    SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_OnGetHubProvisionInfoCompleted - Failed" }, new NameValuePair { Name = "log", Value = "GetHubProvisionInfo - Failed" } });
                // Raises the hub exception when the hub's provision info could not be read.
                RaiseHubException();
            }
        }
        
        void hbusCommunicator_HubProvisionAsExtenderCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            // Detaches itself first, so it handles only this one provisioning response.
            hbusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_HubProvisionAsExtenderCompleted;
            ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_HubProvisionAsExtenderCompleted" } });
            
            /*HBus is ready with temp access token, we can procced with Firmware download / flash*/

            if (args.ErrorCode == 200)
            {
                /*HubFirmware Download/ Flash call. 
                 When extender re-using to be added sync step namely HubFirmware Update*/
                ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Begin, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator.InitiateHubFirmwareUpdate" } });

                // After a successful reprovision, this follows the same firmware request path as a
                // hub already owned by the account.
                hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                hbusCommunicator.InitiateHubFirmwareUpdate(false);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_HubProvisionAsExtenderCompleted Failed..!!!" }, new NameValuePair { Name = "log", Value = "WebURI.IsSyncRepairFlow = True" } });

                // The repair flag is set in global state before navigation, so the page being
                // opened can see it.
                GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
                
                // A failed extender reprovision ends the firmware flow and sends the user to the
                // connect-remote-and-hub page.
                Navigate("connectRemoteAndHub");
            }
        }

        private void hbusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            // Detaches the handler. Each branch below that sends another request attaches a
            // handler again just before it, and the handler it attaches decides what happens next.
            hbusCommunicator.OnInitateHubFirmwareUpdateCompleted -= hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            ClientSideLogger.Log(TargetOperation.FirmwareUpgradeInitiate, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:hbusCommunicator_OnInitateHubFirmwareUpdateCompleted" } });

            // A response with data carries a status to act on; a response with no data falls
            // through to the timeout and retry logic.
            if (e.Data != null)
            {
                ClientSideLogger.Log(TargetOperation.FirmwareUpgradeNotification, UserEventType.Input, TargetType.DeviceFirmware,
                    SubType.Success, new[] { new NameValuePair { Name = "FW Update Status", Value = e.Data.Status.ToString() } });

                // The numeric status is compared against the HubFirmwareUpgradeState values cast
                // to int.
                switch (e.Data.Status)
                {
                    case (int)RemoteInfoConstants.HubFirmwareUpgradeState.NoFirmwareUpdateAvailable:
                        // Directly go for provisioning the Hub                        
                        ClientSideLogger.Log(TargetOperation.FirmwareUpgradeNotification, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: HubFirmwareUpgradeState - NoFirmwareUpdateAvailable" } });

                        // A further request is sent, and its result goes to the dummy handler.
                        // That handler ignores the response, marks the firmware step complete and
                        // starts provisioning.
                        hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnDummyInitateHubFirmwareUpdateCompleted;
                        hbusCommunicator.InitiateHubFirmwareUpdate(false);
                        break;

                    case (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareUpdateAvailable:
                        // Firmware Available, Download  new Firmware from ozone
                        
                        ClientSideLogger.Log(TargetOperation.FirmwareUpgradeNotification, UserEventType.Input, TargetType.DeviceFirmware,
                        SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: HubFirmwareUpgradeState - FirmwareUpdateAvailable" } });
                        
                        /****************Add Sync Step namely HUb Firmware Update - DownloadAndUpdateHubFirmware******************/
                        AddHubFimwareUpdateSyncStep();

                        /*To calculate timeout as hbus is busy with fw download and update*/
                        retryTimeoutCounter = 0;
                        // The timeout counter was reset just above, so each new download gets its
                        // full set of timeout retries. The true request then starts the download
                        // and returns here for polling.
                        hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                        hbusCommunicator.InitiateHubFirmwareUpdate(true);
                        break;

                    // All four download and flash states share the same polling branch.
                    case (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareDownloadStarted:
                    case (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareDownloadInprogress:
                    case (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareFlashStarted:
                    case (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareFlashInprogress:
                        // Polling is capped. For example, with a limit of 3, the first three
                        // in-progress responses each trigger another poll, and the fourth shows
                        // the error popup.
                        if (retryFWStatusPollingCounter < maxFWUpgradeTimeOut)
                        {
                            // Firmware Download/Update Started                            
                            ClientSideLogger.Log(TargetOperation.FirmwareUpgradeNotification, UserEventType.Input, TargetType.DeviceFirmware,
                                SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel: HubFirmwareUpgradeState - FirmwareDownloading" } });

                            // Whichever of the four states arrived, Started is recorded. This lets
                            // a later response with no data wait and poll again, instead of
                            // failing at once.
                            this.previousDownloadState = (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareDownloadStarted;
                            
                            // Blocks the thread that raised this event for 10 seconds before the
                            // next poll.
                            System.Threading.Thread.Sleep(10000);
                            /****************Add Sync Step namely HUb Firmware Update - DownloadAndUpdateHubFirmware******************/
                            AddHubFimwareUpdateSyncStep();
                            // Repeating AddHubFimwareUpdateSyncStep adds nothing after the first
                            // call, because of its guard.
                            hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                            hbusCommunicator.InitiateHubFirmwareUpdate(true);                            
                            // The poll count goes up only after a poll request has been sent.
                            retryFWStatusPollingCounter++;

                        }
                        else
                        {
                            // Firmware Download/Update Timeout Started                                                        
                            ShowFirmwareUpdateErrorPopup(e);
                        }
                        break;

                    // Any other status value ends the flow with the error popup.
                    default:
                        ShowFirmwareUpdateErrorPopup(e);
                        break;
                }
            }
            else //FW has not been updated properly
            {
                // A timeout with no data is retried every 15 seconds, up to maxRetryAttempt times.
                // The return stops a retried timeout from also reaching the previous-state check
                // below.
                if ((e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT) && (retryTimeoutCounter < maxRetryAttempt))
                {
                    /*Hbus might be busy with Firmware Download/update. retry after 15 secs.*/

                    System.Threading.Thread.Sleep(15000);

                    hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                    hbusCommunicator.InitiateHubFirmwareUpdate(true);

                    retryTimeoutCounter++;
                    return;
                }
                // A response with no data after a recorded Started state gets one more chance
                // after a 35 second wait. Resetting previousDownloadState to 0 means that a second
                // response with no data in a row, other than a counted timeout, shows the error
                // popup.
                if(this.previousDownloadState == (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareDownloadStarted || this.previousDownloadState == (int)RemoteInfoConstants.HubFirmwareUpgradeState.FirmwareFlashStarted)
                {

                    System.Threading.Thread.Sleep(35000);
                    hbusCommunicator.OnInitateHubFirmwareUpdateCompleted += hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                    hbusCommunicator.InitiateHubFirmwareUpdate(true);
                    this.previousDownloadState = 0;
                }
                else
                {
                    ShowFirmwareUpdateErrorPopup(e);
                }
            }
        }

        /// <summary>
        /// Reached only through the no-update path, where the response has already said there is
        /// nothing to flash.
        /// </summary>
        void hbusCommunicator_OnDummyInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            hbusCommunicator.OnInitateHubFirmwareUpdateCompleted -= hbusCommunicator_OnDummyInitateHubFirmwareUpdateCompleted;
            // Resets the timeout counter so a later firmware request starts from zero.
            retryTimeoutCounter = 0;
            /*Add Download and Verification Info has Completed*/

            UpdateContentStatus(ContentType.FirmwareUpgradeTask, DownloadContentStatus.Completed);

            // Provisioning the hub is the next sync step once the firmware step is complete.
            ProvisionHub();
        }
        
        /// <summary>
        /// Marks the provision step as failed and resets the progress bar in every case. The log
        /// submission, error code and repair flag below are applied only when the failure is not a
        /// remote disconnect.
        /// </summary>
        private void ShowFirmwareUpdateErrorPopup(JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            UpdateContentStatus(ContentType.ProvisionTask, DownloadContentStatus.Error);

            // ResetSyncProgressBar is an event with possibly no subscribers, so it is raised only
            // when one is attached.
            if (ResetSyncProgressBar != null)
            {
                this.ResetSyncProgressBar(this, null);
            }

            // A disconnected remote skips log submission, the sync error code and the repair flag;
            // only the provision step error and the progress reset from above apply.
            if (e.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                ClientSideLogger.Log(TargetOperation.FirmwareUpgradeNotification, UserEventType.Input, TargetType.DeviceFirmware,
                                          SubType.Success, new[] { new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:ShowFirmwareUpdateErrorPopup()" } });
                // Submit user local logs
                try
                {
                // Any exception while submitting logs is swallowed, so the error code and repair
                // flag below are still set.
                WebUserAccountDirector.SubmitUserDataLogs(LogType.DeviceLogFile_RemoteUpgrade);
                }
                catch (Exception)
                {
                    
                }

                // Guided flow and non-guided flow report different hub error codes.
                if (IsGuidedFlow)
                    SyncErrorCode = "HUB2002";
                else
                    SyncErrorCode = "HUB3002";

                IsSyncHasError = true;
                
                // The firmware step is marked as failed as well as the provision step.
                UpdateContentStatus(ContentType.FirmwareUpgradeTask, DownloadContentStatus.Error);
                

                ClientSideLogger.Log(TargetOperation.SyncRemote, UserEventType.Input, TargetType.Remote,
                                          SubType.Failed, new[] { new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel: ShowFirmwareUpdateErrorPopup - WebURI.IsSyncRepairFlow = True" } });
                // The repair flag is left in global state for later steps to read.
                GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
            }
        }

        private void CheckRFConnectivity()
        {
            // The handler is attached before the RF connectivity request is sent, so its response
            // cannot be missed.
            hbusCommunicator.OnGetHubRFConnectivityStatusCompleted += hbusCommunicator_OnGetHubRFConnectivityStatusCompleted;
            hbusCommunicator.GetHubRFConnectivityStatus();// Pooling RF Connectivity Request.
        }

    }
}
