/*
 * Runs the dashboard's sync request through a chain of gates before handing off to the next step.
 * The gates are a one-time firmware popup, the language picker, an early return when nothing needs
 * attention, an activities warning for one product, release notes, and a hub check. The hub check
 * is asynchronous. It looks up the global remote either by the unit Guid or by a serial number the
 * hub reports over HBus, and the lookup's completion either calls ProceedSync or sends the user
 * into the connectHubAndRemote repair flow. The rollback-to-gallery choice has to survive popups,
 * navigation and callbacks, so it is carried in GlobalState keys,
 * m_RollBackStatusWhenLanguagePicked and IsrollbackToGalleryAfterSync. Closing the sync conflict
 * view dispatches the user's decision and may then open the device setup help dialog, which is
 * built from ContinuedSetUpHelpDevices.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    ///     Dashboard ViewModel
    /// </summary>
    public partial class DashBoardViewModel : ViewModel
    {
        #region Public Methods

        /// <summary>
        ///     Handles the sync click.
        /// </summary>
        /// <param name="rollbackToGalleryAfterSync">if set to <c>true</c> [rollback to gallery after sync].</param>
        public void HandleSyncClick(bool rollbackToGalleryAfterSync = true)
        {
            // On the first click with an active remote and the firmware flag set, the caller's
            // rollback choice is saved, the popup flag is raised and the popup is shown, and
            // nothing else runs. The next call finds the flag raised and takes the restore branch
            // below.
            if (GlobalState.ActiveRemote != null && GlobalState.GetValue<bool>("/martiniWeb/FramewareVersionIs312OrLess") && !GlobalState.GetValue<bool>(WasThereA312PopUpFlowBefore))
            {
                GlobalState.SetValue<bool>("RollbackToGalleryAfterSync", rollbackToGalleryAfterSync);
                GlobalState.SetValue<bool>(WasThereA312PopUpFlowBefore, true);
                Show312FirmwareUpdateAvailable = true;
                return;
            }

            // Re-entry after the firmware popup: the argument passed on this call is replaced by
            // the value saved before the popup. The flag is then cleared, so a later sync can show
            // the popup again if the same conditions hold.
            if (GlobalState.GetValue<bool>(WasThereA312PopUpFlowBefore))
            {
                rollbackToGalleryAfterSync = GlobalState.GetValue<bool>("RollbackToGalleryAfterSync");
                GlobalState.SetValue<bool>(WasThereA312PopUpFlowBefore, false);
            }

            GlobalState.SupportedCapabilityInPairing = -1;
            // The language picker gate applies only when the product supports it, the picker has
            // not yet been initiated, and the account has no remote language. The rollback choice
            // is parked in a field because Navigate leaves this method and the sync resumes later.
            if (RemoteCommunicator != null &&
                RemoteCommunicator.ActiveUnit != null &&
                GlobalState.ProductSupportsLanguagePicker &&
                GlobalState.GetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker") == RemoteLanguagePickerState.NotYetInitiated &&
                GlobalState.Account != null &&
                GlobalState.Account.Properties != null &&
                GlobalState.Account.Properties.RemoteLanguage == null)
            {
                m_RollBackStatusWhenLanguagePicked = rollbackToGalleryAfterSync;
                Navigate("LanguagePicker");
                return;
            }

            // For input-capable products, the sync stops silently when the count of Issue or
            // NotSetup devices plus both home automation lists adds up to zero. For example, 0 + 0
            // + 0 returns without a warning or navigation, while a single NotSetup device lets it
            // continue.
            if (GlobalState.Product.HasCapability(SupportedCapability.InputCapable))
            {
                if (GlobalState.Account.Devices.Count(dv => dv.State == (int) DeviceState.Issue || dv.State == (int) DeviceState.NotSetup) +
                    GlobalState.HomeAutomationDevices.Count + GlobalState.NonSupportedHomeAutomationDevices.Count == 0)
                {
                    return;
                }
                if (GlobalState.Product.ProductIdentifier == "97.98")
                {
                    // The activities check applies only to this one product identifier.
                    var act = GlobalState.Account.Activities;
                    // Warns when there are no activities, or when every activity is Hidden. The two
                    // cases differ only in the popup text and header.
                    if (act.Count() == 0 || act.Where(i => i.State != ActivityState.Hidden).Count() == 0)
                    {

                        // This raises the warning dialog; the user's answer arrives through
                        // HandleCancelButtonClick or HandleContinueSyncButtonClick. For example,
                        // three activities that are all Hidden give a count of 3 but 0 visible, so
                        // the non-setup text is used.
                        ShowWarningForSyncWithoutActivities = true;

                        if (act.Count() == 0)
                        {
                            IsNoActivitiesError = Resources.Tasks_Dashboard_Main_DashBoardView.NoActivities;
                            PopupHeader = Resources.Tasks_Dashboard_Main_DashBoardView.HeaderForNoActivities;
                        }
                        else
                        {
                            IsNoActivitiesError = Resources.Tasks_Dashboard_Main_DashBoardView.ActivitiesInNonSetup;
                            PopupHeader = Resources.Tasks_Dashboard_Main_DashBoardView.HeaderForNonSetupActivities;
                        }
                        return;
                    }
                }
            }

            // The release notes branch needs all three matches: skin "99", a firmware string
            // starting with "1.1", and product "99". The release notes flag is reset to false
            // before navigating, and the sync itself does not start here.
            if (RemoteCommunicator != null &&
                RemoteCommunicator.ActiveUnit != null &&
                RemoteCommunicator.ActiveUnit.Skin.Equals("99") &&
                RemoteCommunicator.ActiveUnit.FirmwareVersion.StartsWith("1.1") &&
                GlobalState.Product.ProductIdentifier.Equals("99"))
            {
                GlobalState.SetValue<bool>("martiniWeb/ReleaseNotes", false);
                Navigate("ReleaseNote");
                return;
            }

            // The hub check runs only for cosmo-upgraded, non-keyboard-upgraded products with the
            // inline HID capability; every other product syncs directly.
            if (!GlobalState.KeyboardUpgradedProduct && 
                    GlobalState.CosmoUpgradedProduct &&
                    GlobalState.Product.HasCapability(SupportedCapability.InlineHidDiscoverableCapable))
            {
                HandleIncorrectHubConnected(rollbackToGalleryAfterSync);
            }
            else
            {
                ProceedSync(rollbackToGalleryAfterSync);
            }
        }

        public void HandleCancelButtonClick()
        {
            // Cancelling only closes the warning; no sync starts.
            ShowWarningForSyncWithoutActivities = false;
        }

        public void HandleContinueSyncButtonClick()
        {
            // Continuing after the activities warning skips the earlier gates. It also leaves out
            // the KeyboardUpgradedProduct test and always passes true for rollback, whatever the
            // original click asked for.
            ShowWarningForSyncWithoutActivities = false;

            if (GlobalState.CosmoUpgradedProduct &&
                    GlobalState.Product.HasCapability(SupportedCapability.InlineHidDiscoverableCapable))
            {
                HandleIncorrectHubConnected(true);
            }
            else
            {
                ProceedSync(true);
            }
        }


        private void HandleIncorrectHubConnected(bool rollbackToGalleryAfterSync)
        {
            // The busy indicator shown here is hidden on the no-unit branch, and inside the
            // callbacks on their repair and failure paths.
            UIStateHelper.ShowBusy();

            // The rollback choice is stored in a field because GetGlobalRemoteAsyncCompleted
            // receives no rollback argument and reads it from here.
            IsrollbackToGalleryAfterSync = rollbackToGalleryAfterSync;
            if (RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Skin == "97")
            {
                // For skin "97" units, the global remote is looked up directly by the active
                // unit's Guid, without asking the hub.
                this.RemoteManager.GetGlobalRemoteAsync(this.RemoteCommunicator.ActiveUnit.Guid, GetGlobalRemoteAsyncCompleted, globalRemote);
            }
            //Hub connected
            else if (RemoteCommunicator.ActiveUnit != null)
            {
                // Removing the handler before adding it keeps a single subscription even if this
                // method runs repeatedly. The handler also removes itself when the response
                // arrives.
                HBusCommunicator.OnGetHubSysInfoCompleted -= hbusCommunicator_OnGetHubSerialInfoCompleted;
                HBusCommunicator.OnGetHubSysInfoCompleted += hbusCommunicator_OnGetHubSerialInfoCompleted;
                HBusCommunicator.GetHubSysInfo();
            }
            else
            {
                UIStateHelper.HideBusy();
                // With no active unit there is nothing to query, so the busy indicator is hidden
                // and the user is sent to whatever view the navigation controller resolves for
                // "HubSyncConfirmation".
                Navigate(NavigationController.ResolveNavigation(this, "HubSyncConfirmation"));
            }
        }

        private void hbusCommunicator_OnGetHubSerialInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            // Detaching first means each GetHubSysInfo request is handled once.
            HBusCommunicator.OnGetHubSysInfoCompleted -= hbusCommunicator_OnGetHubSerialInfoCompleted;
            // On success, the global remote lookup uses the serial number reported by the hub. A
            // REMOTE_DISCONNECTED code matches none of the branches below, so nothing runs and the
            // busy indicator stays visible.
            if (args.ErrorCode == 200)
            {
                this.RemoteManager.GetGlobalRemoteAsync(args.Data.SerialNumber, GetGlobalRemoteAsyncCompleted, globalRemote);
            }
            else if (args.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT)
            {
                // On timeout, the repair flow flag is set and the user is routed to reconnect the
                // hub and remote. The UI changes are marshalled through SmartDispatcher.
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();
                    GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", true);
                    Navigate("connectHubAndRemote");
                });
            }
            else if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                // Any other error code is logged with its value, and only the busy indicator is
                // hidden; there is no navigation.
                ClientSideLogger.Log(TargetOperation.SignUpAccount, UserEventType.Action, TargetType.PartnerService, SubType.Failed, new NameValuePair
                {
                    Name = "ReplaceRemoteViewModel:hbusCommunicator_OnGetHubSerialInfoCompleted",
                    Value = (args.ErrorCode).ToString()
                });
                SmartDispatcher.BeginInvoke(() => UIStateHelper.HideBusy());
            }
        }

        private void GetGlobalRemoteAsyncCompleted(GlobalRemote responseRemote, ResponseData responseData)
        {
            // The response is kept in globalRemote, which is passed back as the state argument on
            // later GetGlobalRemoteAsync calls.
            globalRemote = responseRemote;
            // A null remote, or one without an original product identifier, still syncs for
            // input-capable products. Other products treat it as an incorrect hub and enter the
            // repair flow.
            if (responseRemote == null || String.IsNullOrEmpty(responseRemote.OriginalProductIdentifier))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.InputCapable))
                {
                    this.ProceedSync(IsrollbackToGalleryAfterSync);
                }
                //Incorrect hub connected
                else
                {
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        UIStateHelper.HideBusy();
                        GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", true);
                        Navigate("connectHubAndRemote");
                    });
                }
            }
            else
            {
                // A remote with an original product identifier hides the alert popup and syncs
                // with the rollback choice stored before the lookup.
                ShowAlertPopUp = false;
                this.ProceedSync(IsrollbackToGalleryAfterSync);
            }
        }

        private void ProceedSync(bool rollbackToGalleryAfterSync)
        {
            // Both the repair and recovery flags are cleared, and the rollback choice and
            // in-progress flag are set, before NavigateNext so that the next step reads the
            // current values.
            GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", false);
            GlobalState.SetValue<bool>("martiniWeb/IsSyncRecoveryFlow", false);

            GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = rollbackToGalleryAfterSync;
            GlobalState.SetValue<bool>("/martiniWeb/syncInProgess", true);
            NavigateNext();
        }

        private void OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // The handler detaches itself, and hot mode is set to true whether or not the
            // unpairing succeeded.
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
            HBusCommunicator.IsRFHotMode = true;
            // Navigation happens only on a 200 response with an active unit and a non-null
            // product. A failure is only logged, and the view stays where it is.
            if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit != null)
            {
                ClientSideLogger.Log(TargetOperation.UnPairDevice, UserEventType.Action, TargetType.Remote, SubType.End, new NameValuePair
                {
                    Name = "Comment",
                    Value = "DashboardViewModel: UnpairJuniper : OnInitiateRFUnPairingCompleted"
                });
                if (GlobalState.Product != null)
                {
                    NavigateNext();
                }
            }
            else
            {

                ClientSideLogger.Log(TargetOperation.SelectSetup, UserEventType.Action, TargetType.PartnerService, SubType.Starting, new NameValuePair
                {
                    Name = "comment",
                    Value = "ReplaceRemoteInstructionViewModel: HandleAllowRMAFlowClick(): Initiate RF UnPairing Failed"
                });
            }
        }

        /// <summary>
        ///     Handles the Remote Gallery Click event.
        /// </summary>
        public void HandleRemoteGalleryClick()
        {
            NavigateToRemoteGallery();
        }

        /// <summary>
        ///     Handles the remote gallery navigate request.
        /// </summary>
        /// <param name="message">The message.</param>
        public void HandleRemoteGalleryNavigateRequest(RemoteGalleryNavigateRequest message)
        {
            // The conflict view is closed first so it does not remain open over the gallery.
            if (IsSyncConflictCheckViewOpen)
            {
                IsSyncConflictCheckViewOpen = false;
            }
            NavigateToRemoteGallery();
        }

        /// <summary>
        /// Handles the device collection changed.
        /// </summary>
        public void HandleDeviceCollectionChanged(DeviceCollectionChangedMessage msg)
        {
            // Device changes can change which menu entries apply, so their availability is
            // recalculated.
            DashboardMenuManager.UpdateMenuItemAvailability();
        }

        /// <summary>
        /// Handles the activity collection changed.
        /// </summary>
        public void HandleActivityCollectionChanged(ActivityCollectionChangedMessage msg)
        {
            DashboardMenuManager.UpdateMenuItemAvailability();
        }

        public void HandleActivityStateChanged(ActivityStateChangedRequest msg)
        {

        }

        /// <summary>
        /// Handles the Sync Conflict Check View Close event.
        /// </summary>
        /// <param name="message">The message.</param>
        public void HandleSyncConflictCheckViewClose(SyncConflictCheckViewCloseRequest message)
        {
            // RemoteJustSynced and the conflict view flag are cleared before the decision is acted
            // on.
            GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = false;
            IsSyncConflictCheckViewOpen = false;
            switch (message.SyncConflictUserDecision)
            {
                case SyncConflictUserDecision.ReturnToGallery:
                    NavigateToRemoteGallery();
                    break;
                case SyncConflictUserDecision.SyncNow:
                    // SyncNow re-enters HandleSyncClick with rollback false, so every gate runs
                    // again and the sync does not return to the gallery afterwards.
                    HandleSyncClick(false);
                    break;
                case SyncConflictUserDecision.IgnoreChanges:
                    // IgnoreChanges only records the cancellation; the sync in progress flag is
                    // left as it was.
                    IsSyncConflictCancelled = true;
                    break;
                case SyncConflictUserDecision.StayInActiveView:
                    GlobalState.SetValue<bool>("/martiniWeb/syncInProgess", false);
                    break;
            }

            // After the dialog closes, device setup help is considered only outside the device
            // flow started from sync, with a connected remote and a Wi-Fi redundancy capable
            // product. It is skipped when the user chose to return to the gallery.
            if (!GlobalState.GetValue<bool>("/martiniWeb/IsDeviceFlowFromSync") && IsRemoteConnected && GlobalState.Product.HasCapability(SupportedCapability.WifiRedundancyCapable))
            {
                if (message.SyncConflictUserDecision != SyncConflictUserDecision.ReturnToGallery)
                {
                    PrepareNeedsSetupDevices(GlobalState.Account.Devices);
                    if (GetContinuedSetUpHelpDevicesCount() > 0)
                    {
                        ShowDeviceSetupHelpView();
                    }
                    else
                    {
                        HideDeviceSetupHelpView();
                    }
                }

            }

        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        ///     Prepares the needs setup devices.
        /// </summary>
        /// <param name="devices">The devices.</param>
        private void PrepareNeedsSetupDevices(ObservableCollection<Device> devices)
        {
            // The top-most busy indicator covers this whole preparation and is hidden at the end
            // on every path. After GetContinuedSetUpHelpDevices runs on the account devices,
            // ContinuedSetUpHelpDevices is inspected.
            UIStateHelper.ShowTopMostBusy();
            GetContinuedSetUpHelpDevices(devices);
            if (ContinuedSetUpHelpDevices.Count > 0)
            {
                // Help is still needed if any device is NoGood or NotSetup, or if not every device
                // has HealedSetupState 1; an existing selection is kept. Otherwise, for example
                // two devices both healed to 1 and neither NoGood nor NotSetup, the button becomes
                // Finish and the activity tab opens.
                if (ContinuedSetUpHelpDevices.Any(a => a.State == (int)DeviceState.NoGood || a.State == (int)DeviceState.NotSetup) || !HasAllNotSetupDevicesFixed())
                {
                    if (SelectedContinuedSetUpHelpDevice == null)
                    {
                        DetermineSelectedDeviceForDeviceSetupHelp();
                    }
                }
                else
                {
                    NextButtonContent = Resources.Tasks_Dashboard_Main_DashBoardView.FinishButtonContent;
                    NavigateToActivityTab();
                }
            }
            else
            {
                HideDeviceSetupHelpView();
            }

            UIStateHelper.HideTopMostBusy();
        }

        /// <summary>
        ///     Determines the selected device for device setup help.
        /// </summary>
        private void DetermineSelectedDeviceForDeviceSetupHelp()
        {
            // Issue devices are skipped, and the first NotSetup device that is neither healed (1)
            // nor skipped (-1) is selected. Every match has the same State and the sort is stable,
            // so ties keep their list order. If nothing matches, the selection stays null.
            foreach (Device device in ContinuedSetUpHelpDevices.Where(a => a.State != (int)DeviceState.Issue).OrderByDescending(a => a.State).ToList())
            {
                if (device.HealedSetupState != 1 && device.HealedSetupState != -1 && device.State == (int)DeviceState.NotSetup)
                {
                    SelectedContinuedSetUpHelpDevice = device;
                    break;
                }
            }
        }

        /// <summary>
        ///     Determines whether [has all not setup devices fixed].
        /// </summary>
        /// <returns></returns>
        private bool HasAllNotSetupDevicesFixed()
        {
            // Returns true for an empty list.
            return ContinuedSetUpHelpDevices.All(d => d.HealedSetupState == 1);
        }

        /// <summary>
        ///     Continued setup fix scenarios for devices
        /// </summary>
        /// <returns></returns>
        private int GetContinuedSetUpHelpDevicesCount()
        {
            // The three device fix flow flags are reset before the check, so no earlier fix flow
            // carries over.
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage", false);
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
            GlobalState.SetValue<bool>("/martiniWeb/changeIRLangFlow", false);
            int needsSetupDevicesCount = ContinuedSetUpHelpDevices.Count;
            // Help is needed when the list is non-empty with a NoGood or NotSetup device, or when
            // any device was skipped. In that case the list count is returned; otherwise the
            // dialog is hidden and 0 is returned.
            if ((needsSetupDevicesCount > 0 && HasAnyDevicesToBeFixed()) || HasAnyDevicesSkipped())
            {
                SetDeviceSetupFixButtonTitle();

                UIStateHelper.HideBusy();
                if (SelectedContinuedSetUpHelpDevice == null)
                {
                    // If no device is selected yet, the fallback is the non-Good device with the
                    // highest SetupState, or null if every device is Good.
                    SelectedContinuedSetUpHelpDevice = ContinuedSetUpHelpDevices.Where(a => a.State != (int)DeviceState.Good).OrderByDescending(a => a.SetupState).FirstOrDefault();
                }
                return needsSetupDevicesCount;
            }
            else
            {
                HideDeviceSetupHelpView();
            }
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage", false);
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
            return 0;
        }

        /// <summary>
        ///     Sets the device setup fix button title.
        /// </summary>
        private void SetDeviceSetupFixButtonTitle()
        {
            // Finish is shown when every device is healed (1) or skipped (-1), and also for an
            // empty list. For example, {1, -1} gives Finish while {1, 0} gives Next.
            if (ContinuedSetUpHelpDevices.All(d => d.HealedSetupState == 1 || d.HealedSetupState == -1))
            {
                NextButtonContent = Resources.Tasks_Dashboard_Main_DashBoardView.FinishButtonContent;
            }
            else
            {
                NextButtonContent = Resources.Tasks_Dashboard_Main_DashBoardView.NextButtonContentText;
            }
        }

        /// <summary>
        ///     Hides the device setup help view.
        /// </summary>
        private void HideDeviceSetupHelpView()
        {
            // Both busy indicators are hidden along with the dialog, so the busy indicator ends
            // hidden on any path that closes help.
            IsContinuedSetUpHelpDialogOpen = false;
            UIStateHelper.HideBusy();
            UIStateHelper.HideTopMostBusy();
        }

        /// <summary>
        ///     Shows the device setup help view.
        /// </summary>
        private void ShowDeviceSetupHelpView()
        {
            ClearDeviceSetupHelpStateVariables();
            // The dialog opens only if the user has not opted to fix devices later. The conflict
            // view is closed at the same time so the two dialogs are not open together. The busy
            // indicators are hidden either way.
            if (!GlobalState.GetValue<bool>("/martiniWeb/hasUserOptedToFixDevicesLater"))
            {
                IsContinuedSetUpHelpDialogOpen = true;
                IsSyncConflictCheckViewOpen = false;
            }
            UIStateHelper.HideBusy();
            UIStateHelper.HideTopMostBusy();
        }

        /// <summary>
        ///     Determines whether [has any devices to be fixed].
        /// </summary>
        /// <returns></returns>
        private bool HasAnyDevicesToBeFixed()
        {
            // This matches the condition PrepareNeedsSetupDevices uses, so both decide "needs
            // fixing" the same way.
            return ContinuedSetUpHelpDevices.Any(a => a.State == (int)DeviceState.NoGood || a.State == (int)DeviceState.NotSetup);
        }

        /// <summary>
        ///     Determines whether [has any devices skipped].
        /// </summary>
        /// <returns></returns>
        private bool HasAnyDevicesSkipped()
        {
            // A skipped device (HealedSetupState -1) keeps the help view relevant even when no
            // device is NoGood or NotSetup.
            return ContinuedSetUpHelpDevices.Any(a => a.HealedSetupState == -1);
        }

        #endregion Private Methods
    }
}
