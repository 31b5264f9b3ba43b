/*
 * Dashboard view-model logic that reacts to the physical remote being plugged in, unplugged or
 * initialised, pushes configuration changes to it, and picks the sync screen to open when the user
 * moves on. Remote-facing work follows one pattern: a handler is attached, an asynchronous
 * operation is started, and the handler detaches itself on completion. If the remote is absent or
 * busy, the work is handed to DeferredExecutionManager instead. Navigation branches on the active
 * remote's mode, its pairings, product capabilities and global flags, and may first check hub
 * firmware or device info. Shared state lives in GlobalState, the busy indicator, and the fields
 * remoteUpdateManger, m_ValidateSyncConflict and m_CurrentSyncRequiredValue.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System.ComponentModel;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using System.ComponentModel.DataAnnotations;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Driver;
using System.Windows.Browser;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public partial class DashBoardViewModel : ViewModel
    {
        #region Business Methods

        /// <summary>
        /// True when either of the two incorrect-model fix-flow flags is set in GlobalState, so
        /// both variants of that flow are treated as one state.
        /// </summary>
        private bool IsInCorrectModelNoFixFlow()
        {
            return (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber") ||
                GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote"));
        }

        /// <summary>
        /// Reads a single global flag; unlike the model check above, only one key marks this flow.
        /// </summary>
        private bool IsInCorrectLanguageFixFlow()
        {
            return GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage");
        }

        /// <summary>
        /// Notifies to Remote about the config change
        /// </summary>
        private void NotifyConfigChangeToRemote()
        {
            //remote got unplugged before ds opearion has triggered.
            if (GlobalState.GetValue<bool>("/martiniWeb/syncInProgess"))
                return;

            // The flag is raised before the save starts or is deferred, so it is set even if the
            // save later fails.
            GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote = true;
            // The busy indicator is shown only when m_ValidateSyncConflict is set; the completion
            // handler relies on the same flag to decide whether to hide it on failure.
            if (m_ValidateSyncConflict)
            {
                UIStateHelper.ShowBusy();
            }

            // The save runs immediately only when a unit is attached and the communicator is idle;
            // otherwise the same attach-and-save runs later through the deferred path.
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                DSController.OnDSSaveConfigChangeCompleted += dsSyncController_DSSaveConfigChangeCompleted;
                DSController.SaveConfigChange();
            }
            else
            {
                // The deferred action logs that it was postponed and then does exactly what the
                // immediate branch does, with CanExecuteDeferredAction as the condition for
                // running it.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.DashboardConfigChange, UserEventType.PageLoad, TargetType.Dashboard,
                                                   SubType.DashboardStateChangeEventGenerationFlow,
                                                    new NameValuePair
                                                    {
                                                        Name = "Comment",
                                                        Value = "Dashboard : NotifyConfigChangeToRemote - Deferring DSController.SaveConfigChange as the remote is busy"
                                                    });
                    // The handler is attached inside the deferred action, not when it is queued,
                    // so a cancelled action leaves no handler attached.
                    DSController.OnDSSaveConfigChangeCompleted += dsSyncController_DSSaveConfigChangeCompleted;
                    DSController.SaveConfigChange();
                },
                () => CanExecuteDeferredAction(),
                ActivityStatus.ExecutingActivity);

            }
        }

        private void LoginController_UpdateGlobalStateValuesCompleted(object sender, EventArgs e)
        {
            // Detaching first makes this a one-shot handler, so attaching it again for a later
            // update does not produce duplicate calls.
            LoginController.UpdateGlobalStateValuesCompleted -= LoginController_UpdateGlobalStateValuesCompleted;
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Handler for remote gets plugged after initialized
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // Plug events that arrive while the dashboard is closed are ignored.
            if (!this.IsViewOpen)
            {
                return;
            }

            // The plugged unit must have initialised without error and report a skin, and an
            // active remote must be known before the unit is matched against it.
            if (e.Unit != null && e.Error == null && GlobalState.ActiveRemote != null && !string.IsNullOrEmpty(e.Unit.Skin))
            {
                // The unit counts as the active remote only if its skin equals the remote's SkinId
                // as a string (a SkinId of 5 must match "5") and its Guid appears inside
                // ComputedProductSerial.
                if (e.Unit.Skin.Equals(GlobalState.ActiveRemote.SkinId.ToString()) &&
                    !string.IsNullOrEmpty(GlobalState.ActiveRemote.ComputedProductSerial) && GlobalState.ActiveRemote.ComputedProductSerial.Contains(e.Unit.Guid))
                {
                    // Clearing RemoteJustSynced lets the conflict check treat the remote as not
                    // freshly synced; the check is skipped while the sync overlay is already
                    // showing.
                    if (GlobalState.ActiveRemoteStateInfo != null)
                        GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = false;
                    if (!ShowSyncOverlay)
                        CheckSyncConflict(false);
                }
            }
        }

        /// <summary>
        /// Handler for remote gets unplugged
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // Like the plug handler, this runs only while the dashboard view is open.
            if (!this.IsViewOpen)
            {
                return;
            }

            // Unplugs during an active sync or a sync-recovery flow are expected, so the dashboard
            // leaves conflict state alone in those cases.
            if (GlobalState.GetValue<bool>("/martiniWeb/syncInProgess") || GlobalState.GetValue<Boolean>("martiniWeb/IsSyncRecoveryFlow"))
                return;

            // If the account no longer needs a sync, the handled mark is reset so a later conflict
            // can be handled again, and the continued-setup help dialog is closed.
            if (!GlobalState.Account.SyncRequired)
            {
                GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = false;
                IsContinuedSetUpHelpDialogOpen = false;
            }
            GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = false;
            if (!ShowSyncOverlay)
                CheckSyncConflict(false);

        }

        /// <summary>
        /// Variant attached by HookDSViewInactiveEvents. It differs from the normal unplug handler
        /// in three ways: it cancels queued deferred actions, leaves the help dialog open, and
        /// passes true to CheckSyncConflict.
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged_DashBoardInactiveMode(object sender, EventArgs e)
        {
            if (!this.IsViewOpen)
            {
                return;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/syncInProgess") || GlobalState.GetValue<Boolean>("martiniWeb/IsSyncRecoveryFlow"))
                return;

            // Deferred saves and device-info requests queued for the unplugged remote are dropped,
            // so they cannot run against whatever is connected next.
            DeferredExecutionManager.CancelAllDeferredActions();
            if (!GlobalState.Account.SyncRequired)
            {
                GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = false;
            }
            GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = false;
            if (!ShowSyncOverlay)
                CheckSyncConflict(true);
        }

        private void dsSyncController_DSSaveConfigChangeCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            // Detached first so each SaveConfigChange call produces exactly one completion
            // callback here.
            DSController.OnDSSaveConfigChangeCompleted -= dsSyncController_DSSaveConfigChangeCompleted;
            if (e.Exception == null)
            {
                // On success the busy indicator is hidden and the server-side sync-required flag
                // is pushed; on failure the indicator is hidden only if NotifyConfigChangeToRemote
                // showed it.
                UIStateHelper.HideBusy();
                SetRemoteSyncRequired();
            }
            else
            {
                if (m_ValidateSyncConflict)
                {
                    UIStateHelper.HideBusy();
                }
            }
        }

        /// <summary>
        /// Sends the account's SyncRequired value to the server only when it differs from the last
        /// value sent, which is cached in m_CurrentSyncRequiredValue.
        /// </summary>
        private void SetRemoteSyncRequired()
        {
            // Example: with a cached value of false and Account.SyncRequired of true, the call is
            // made with true and the cache becomes true. A second call with SyncRequired still
            // true is skipped until the value changes again.
            if (GlobalState.ActiveRemote != null && m_CurrentSyncRequiredValue != GlobalState.Account.SyncRequired)
            {
                RemoteManager.SetRemoteSyncRequiredAsync(GlobalState.ActiveRemote.Id, GlobalState.Account.SyncRequired,
                    delegate(ResponseData response)
                    {
                        if (m_ValidateSyncConflict)
                        {
                            UIStateHelper.HideBusy();
                        }
                        // The cache is updated in the response callback whatever the response
                        // contains, so the next comparison uses the value that was just sent.
                        m_CurrentSyncRequiredValue = GlobalState.Account.SyncRequired;
                        // The conflict view opens only when conflict validation is on and the
                        // continued-setup help dialog is not covering the dashboard.
                        if (m_ValidateSyncConflict && !IsContinuedSetUpHelpDialogOpen)
                        {
                            ValidateAndLaunchSyncConflictView();
                        }

                    }
                        , null);
            }
        }

        #region Navigation
        /// <summary>
        /// Method NavigateNext.
        /// </summary>
        private void NavigateNext()
        {
            // A new update manager is created on each call and kept in remoteUpdateManger, which
            // CheckHubFirmwareVersion and OnFirmwareVersionCheckCompleted use later, so this
            // assignment must run before either of them.
            remoteUpdateManger = new RemoteUpdateManager(RemoteCommunicator, null, RemoteManager, null, null,false);
            
            // Hub mode always goes through a firmware check first; OnFirmwareVersionCheckCompleted
            // decides where to go next.
            if (GlobalState.ActiveRemote.Mode == Remote.RemoteMode.HubMode)
            {
                UIStateHelper.ShowBusy();
                remoteUpdateManger.OnFirmwareVersionCheckCompleted += OnFirmwareVersionCheckCompleted;
                remoteUpdateManger.CheckHubFirmwareUpdate();
            }
            else if (GlobalState.ActiveRemote.Mode == Remote.RemoteMode.HubPlusMode && GlobalState.ActiveRemotePairings.Count() > 0)
            {
                if (GlobalState.GetSurfaceInHarmonyUltimateConfiguration(GlobalState.Account) != null)
                {
                    // If the attached unit is the expected remote, the sync screens open directly;
                    // if no unit is attached or the wrong one is, the hub firmware check is queued
                    // through SmartDispatcher instead.
                    if (RemoteCommunicator.ActiveUnit != null && !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
                        NavigationWithOliveCheck();
                    else
                    {
                        SmartDispatcher.BeginInvoke(() => { CheckHubFirmwareVersion(); });
                    }
                }
                else
                {
                    NavigateToSpecificRemoteSyncView();
                }
            }
			else if ((GlobalState.Product.ProductIdentifier.Equals("99") || GlobalState.Product.ProductIdentifier.Equals("102")))
            {
                if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
                {
                    // Without an attached unit, the not-connected popup opens and navigation stops
                    // here.
                    IsTouchNotConnectedErrorPopupOpen = true;
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
                    {
                        // As with the config save, device info is requested now only when the
                        // communicator is idle; otherwise the same request is deferred with a log
                        // entry.
                        RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetDeviceInfoCompleted;
                        RemoteCommunicator.BeginGetDeviceInfo();
                    }
                    else
                    {
                        DeferredExecutionManager.Execute(
                        () =>
                        {
                            ClientSideLogger.Log(TargetOperation.DashboardConfigChange, UserEventType.PageLoad, TargetType.Dashboard,
                                                    SubType.DashboardStateChangeEventGenerationFlow,
                                                    new NameValuePair
                                                    {
                                                        Name = "Comment",
                                                        Value = "DashBoardViewModel : SyncClick - Deferring BeginGetDeviceInfo as the remote is busy"
                                                    });
                            RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetDeviceInfoCompleted;
                            RemoteCommunicator.BeginGetDeviceInfo();
                        },
                        () => CanExecuteDeferredAction(),
                        ActivityStatus.ExecutingActivity);
                    }
                }
            }
            else
            {
                NavigateToSpecificRemoteSyncView();
            }

        }

        //For Lovan, popup for wrong Connected Remote
        void RemoteCommunicator_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            // One-shot handler: it detaches itself and clears the busy indicator shown by
            // NavigateNext before it looks at the result.
            RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;
            UIStateHelper.HideBusy();
            ClientSideLogger.Log(TargetOperation.DashboardConfigChange, UserEventType.PageLoad, TargetType.Dashboard,
                SubType.DashboardStateChangeEventGenerationFlow,
                                                    new NameValuePair
                                                    {
                                                        Name = "Comment",
                                                        Value = "DashboardViewModel : RemoteCommunicator_GetDeviceInfoCompleted"
                                                    });
            // The pairing list is taken from the unit's "Response" property; an error or a missing
            // property sends the user straight to the normal sync view.
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null && RemoteCommunicator.ActiveUnit.Properties.ContainsKey("Response"))
            {
                // Unsupported pairings are removed first; if none remain, the normal sync view is
                // used.
                var devicedetails = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (devicedetails != null && devicedetails.Count>0)
                {
                    // Looks for the first pairing whose EquadId converts to product identifier
                    // "97"; when found, its DeviceIndex is stored in slotToUnpair.
                    var wrongTouchRemote = devicedetails.Where(
                                remote => (ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(remote.EquadId))) == "97")
                                .FirstOrDefault();
                    if (wrongTouchRemote != null)
                    {
                        slotToUnpair = Convert.ToInt32(wrongTouchRemote.DeviceIndex);
                    }    
                    // The wrong-touch popup opens whenever supported pairings exist, even if no
                    // "97" pairing was found and slotToUnpair was not updated.
                    WrongTouchConnectedErrorPopupInfo = string.Format(Tasks_Dashboard_Main_DashBoardView.WrongTouchConnectedErrorPopupInfoText, GlobalState.Product.DisplayName);
                    IsWrongTouchConnectedErrorPopupOpen = true;
                }
                else
                    NavigateToSpecificRemoteSyncView();
            }
            else
                NavigateToSpecificRemoteSyncView();
        }

        private void NavigateToSpecificRemoteSyncView()
        {
            // Fling-capable products choose between direct remote sync and the hub-sync decision
            // screen; all others go through NavigationWithOliveCheck.
            if (GlobalState.Product.HasCapability(SupportedCapability.FlingSupport))
            {
                // The direct path is taken when the forced-Wi-Fi recovery state is set, when the
                // attached unit's skin is "97", or when IsOOH is set. Because && binds tighter
                // than ||, the skin test applies only when a unit is attached.
                if ((GlobalState.GetValue<WifiSetupRecoveryState>("/temp/forceToWifi") == WifiSetupRecoveryState.RestricRemoteToWifiOnlySetup)
                  || (RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Skin.Equals("97") ||
                    MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator.IsOOH))
                {
                    // The forced-Wi-Fi state is reset to None once it has been acted on, so it
                    // affects a single navigation.
                    GlobalState.SetValue<WifiSetupRecoveryState>("/temp/forceToWifi", WifiSetupRecoveryState.None);
					if (MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator.IsOOH)
                    {
                        UIStateHelper.ShowBusy();
                        // In OOH mode, no page is opened; a hub sync is started and its result is
                        // reported through the OOH message.
                        HBusCommunicator.OnInitiateHubSyncCompleted += HBusCommunicator_OnInitiateHubSyncCompleted;
                        HBusCommunicator.InitiateHubSync(null, null, 0);
                    }
                    else
                    {
                        base.Navigate("remoteSync");
                    }
                }
                else
                {
                    base.Navigate("HubSyncDecision");
                }
            }
            else
            {
                NavigationWithOliveCheck();
            }
        }



        //To Handle OOH Sync for FromScratch
        void HBusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // Detached first so a later InitiateHubSync call does not invoke this handler twice.
            HBusCommunicator.OnInitiateHubSyncCompleted -= HBusCommunicator_OnInitiateHubSyncCompleted;
            UIStateHelper.HideBusy();
            // Any error code other than HTTP 200 shows the failure message, formatted with the
            // product's display name or with an empty string when no product is set.
            if (e.ErrorCode != (int)System.Net.HttpStatusCode.OK)
            {
                OOHSyncMessageText = string.Format(Tasks_Dashboard_Main_DashBoardView.OOHSyncFailMessage,GlobalState.Product != null ? GlobalState.Product.DisplayName:string.Empty);
            }
            else
            {
                 OOHSyncMessageText = Tasks_Dashboard_Main_DashBoardView.OOHSyncTriggeredMessage;
            } 
            // The message stays visible until HandleOkOOHSync clears the flag.
            ShowOOHSyncMessage = true;
        }

        public void HandleOkOOHSync()
        {
            ShowOOHSyncMessage = false;
        }

        private void NavigationWithOliveCheck()
        {
            // Products that sync over Wi-Fi and have neither fling capability go to the Wi-Fi sync
            // page; everything else uses the OOH hub sync or the plain remote sync page.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.SyncOverWiFi)
                && !GlobalState.Product.HasCapability(SupportedCapability.FlingSupport) && !GlobalState.Product.HasCapability(SupportedCapability.HubPlusFlingSupport))
            {
                base.Navigate("wifiRemoteSync");
            }
            else
            {
                if (MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator.IsOOH)
                {
                    UIStateHelper.ShowBusy();
                    HBusCommunicator.OnInitiateHubSyncCompleted += HBusCommunicator_OnInitiateHubSyncCompleted;
                    HBusCommunicator.InitiateHubSync(null, null, 0);
                }
                else
                {
                    base.Navigate("remoteSync");
                }
            }
        }

        /// <summary>
        /// Uses remoteUpdateManger, so it must run after NavigateNext has created the manager.
        /// </summary>
        private void CheckHubFirmwareVersion()
        {
            //Check if device needs firmware update
            UIStateHelper.ShowBusy();
            // The SUS firmware request is built from the active remote's SkinId and
            // ComputedProductSerial; the result is delivered to OnGetHubFirmwareVersionCompleted.
            string firmwareImageUrl = remoteUpdateManger.GetSUSFirmwareRequestURI(string.Empty, FirmwareImageType.SUSFirmware,
                       GlobalState.ActiveRemote.SkinId.ToString(), GlobalState.ActiveRemote.ComputedProductSerial, false, false, String.Empty, string.Empty);
            remoteUpdateManger.GetLatestFirmwareImageUpdate(firmwareImageUrl,
                                                            this.OnGetHubFirmwareVersionCompleted, false, null);
        }

        public void OnGetHubFirmwareVersionCompleted(RemoteFirmware hubFirmware, ResponseData responseData)
        {
            // The result is handled on SmartDispatcher so that the state and navigation changes
            // run there.
            SmartDispatcher.BeginInvoke(() =>
            {
                // No hub firmware means no hub update, so the remote's own firmware is checked
                // next and the busy indicator stays up for that check.
                if (hubFirmware == null)
                {
                    LoadRemoteFirmwareVersion();
                    return;
                }
                else
                {
                    UIStateHelper.HideBusy();
                }
                // When hub firmware is returned, the update-required flag is set and the hub
                // pre-update page is resolved through the navigation controller.
                GlobalState.SetValue("martiniWeb/HubFirmwareUpdateRequired", true);
                base.Navigate(this.NavigationController.ResolveNavigation(this, "HubModePreFirmwareUpdateAvailableView"));
            });
        }

        public void OnGetRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // Logs whether a remote firmware update was found before choosing the page.
                ClientSideLogger.Log(TargetOperation.DashboardSyncNavigation, UserEventType.PageLoad, TargetType.Dashboard,
                         SubType.DashboardStateChangeEventCaptureFlow, 
                                                new NameValuePair
                                                {
                                                    Name = "Comment",
                                                    Value = "DashBoardViewModel: OnGetRemoteFirmwareVersionCompleted"
                                                }, new NameValuePair
                                                {
                                                    Name = "IsRemoteFirmwareUpdateRequired",
                                                    Value = (remoteFirmware != null).ToString()
                                                }
                                                );
                // With no remote firmware, the hub-mode upgrade flag is cleared and the hub sync
                // confirmation page opens; otherwise the flag is set and the firmware-available
                // page opens.
                if (remoteFirmware == null)
                {
                    UIStateHelper.HideBusy();
                    GlobalState.SetValue("martiniWeb/IsHubModeFirmwareUpgradeFlow", false);
                    base.Navigate(this.NavigationController.ResolveNavigation(this, "HubSyncConfirmation"));
                }
                else
                {
                    UIStateHelper.HideBusy();
                    GlobalState.SetValue("martiniWeb/IsHubModeFirmwareUpgradeFlow", true);
                    base.Navigate(this.NavigationController.ResolveNavigation(this, "HubModeFirmwareUpdateAvailableView"));
                }
            });
        }

        private void OnFirmwareVersionCheckCompleted(object sender, FirmwareEventArgs args)
        {
            // One-shot handler attached in NavigateNext for hub mode.
            remoteUpdateManger.OnFirmwareVersionCheckCompleted -= OnFirmwareVersionCheckCompleted;

            if (args.ErrorCode == (int)System.Net.HttpStatusCode.OK)
            {
                // Deployment.Current.Dispatcher.BeginInvoke queues the state changes and
                // navigation on the UI thread.
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                    {
                        // The firmware result is stored before navigating, so later pages can read
                        // it.
                        GlobalState.SetValue<Boolean>("martiniWeb/HubFirmwareUpdateRequired", args.FirmwareUpdateRequired);
                        UIStateHelper.HideBusy();
                        // Syncing requires Wi-Fi; without it the Wi-Fi alert page opens instead of
                        // any sync.
                        if (GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
                        {
                            if (MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator.IsOOH)
                            {
                                UIStateHelper.ShowBusy();
                                HBusCommunicator.OnInitiateHubSyncCompleted += HBusCommunicator_OnInitiateHubSyncCompleted;
                                HBusCommunicator.InitiateHubSync(null, null, 0);
                            }
                            else
                            {
                                base.Navigate("remoteSync");
                            }
                        }
                        else
                        {
                            base.Navigate("WiFiAlertView");
                        }
                    });
            }
            else
            {
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    // A failed firmware check starts the repair flow and sends the user to the
                    // screen for connecting the hub and the remote.
                    GlobalState.SetValue<Boolean>("martiniWeb/IsSyncRepairFlow", true);
                    base.Navigate("connectHubAndRemote");
                });
            }
        }

        #endregion

        #region HubSync

        private void SubscribeEvents()
        {
            // Unsubscribing first makes repeated calls idempotent, so each message type keeps a
            // single handler registration.
            UnSubscribeEvents();
            Messenger.Subscribe<DeviceCollectionChangedMessage>(HandleDeviceCollectionChanged);
            Messenger.Subscribe<AccountSyncRequiredMessage>(HandleAccountSyncRequired);
            Messenger.Subscribe<ActivityCollectionChangedMessage>(HandleActivityCollectionChanged);
            Messenger.Subscribe<ActivityStateChangedRequest>(HandleActivityStateChanged);
            Messenger.Subscribe<SyncConflictCheckViewCloseRequest>(HandleSyncConflictCheckViewClose);
            Messenger.Subscribe<RemoteGalleryNavigateRequest>(HandleRemoteGalleryNavigateRequest);
        }

        private void UnSubscribeEvents()
        {
            Messenger.Unsubscribe<DeviceCollectionChangedMessage>(HandleDeviceCollectionChanged);
            Messenger.Unsubscribe<AccountSyncRequiredMessage>(HandleAccountSyncRequired);
            Messenger.Unsubscribe<ActivityCollectionChangedMessage>(HandleActivityCollectionChanged);
            Messenger.Unsubscribe<ActivityStateChangedRequest>(HandleActivityStateChanged);
            Messenger.Unsubscribe<SyncConflictCheckViewCloseRequest>(HandleSyncConflictCheckViewClose);
            Messenger.Unsubscribe<RemoteGalleryNavigateRequest>(HandleRemoteGalleryNavigateRequest);
        }
        #endregion
        /// <summary>
        /// Hooks events for dashboard Inactive mode
        /// </summary>
        private void HookDSViewInactiveEvents()
        {
            // Detaching before attaching keeps a single registration of the inactive-mode unplug
            // handler even when this is called more than once.
            UnHookDSViewInactiveEvents();
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged_DashBoardInactiveMode;
        }

        /// <summary>
        /// Unhooks Events - dashboard Inactive mode
        /// </summary>
        private void UnHookDSViewInactiveEvents()
        {
            // Detaching with -= has no effect when the handler is not attached, so this can be
            // called whether or not the hook was set.
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged_DashBoardInactiveMode;
        }
        #endregion

    }
}
