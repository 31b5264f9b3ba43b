/*
 * Runs the sync step of a remote or hub setup wizard. It picks one of three layouts (RF remote,
 * hub with no remote state, or the default guided remote) and keeps only that layout's guided
 * control and sync user control. The same three-way test, in the same order, chooses which
 * control's RemoteSyncUserControlModel to wire, activate, rate, and forward alert clicks to.
 * Guided-control results arrive as strings in GuidedControl_OperationComplete, which starts a
 * delay timer, asks to cancel, or navigates. Desktop-services errors either open the alert popup
 * or throw an ApplicationException, and HandleExceptionDialogClosedMessage resumes the model once
 * that exception dialog closes.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.Controls.UserControls;
    using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Core.Views;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using ApplicationException = Library.Common.CustomExceptions.ApplicationException;
    using DataAccessExceptionHelper = Calbelia.Harmony.Web.Data.Access.Utils.ExceptionHelper;

    public partial class RemoteSyncView : View
    {
        #region Private Fields

        /// <summary>
        /// True for the Ultimate configuration, the Extender configuration, or the
        /// Touch/Ultimate-one upgrade flow. It is set once in the constructor and selects the RF
        /// remote layout in every later branch.
        /// </summary>
        private bool m_IsRightRemoteConnected;

        /// <summary>
        /// One-shot timer that holds back the end of a sync for 1750 ms after the guided control
        /// reports "SyncComplete".
        /// </summary>
        private DispatcherTimer m_DelayCompleteTimer;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Chooses the layout, removes the controls it does not use, wires the view model, and
        /// prepares the completion timer. The layout test must run before SetupViewModel, because
        /// SetupViewModel branches on m_IsRightRemoteConnected.
        /// </summary>
        public RemoteSyncView()
        {
            InitializeComponent();

            // These are the same three flags NavigateCancel reads again when it runs, so the two
            // checks agree only while the flags stay unchanged.
            m_IsRightRemoteConnected = GlobalState.IsHarmonyUltimateConfiguration ||
                                       GlobalState.IsHarmonyExtenderConfiguration ||
                                       GlobalState.IsTouchOrUltimateOneUpgradeFlow;

            // The first branch leaves RFRemoteGuidedControl as it is and hides the other two. The
            // NoRemoteState branch shows only HubGuidedControl. The last branch leaves
            // GuidedControl as it is and hides the other two.
            if (m_IsRightRemoteConnected)
            {
                //Reset the visibility of Syncring old controls to Collapsed
                GuidedControl.Visibility = Visibility.Collapsed;
                // Any control given Collapsed here is removed from LayoutRoot by the loop below.
                HubGuidedControl.Visibility = Visibility.Collapsed;
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
                    {
                // The hub layout is chosen only when the product reports the NoRemoteState
                // capability. The false argument is passed on each of these capability checks
                // throughout the class.
                HubGuidedControl.Visibility = Visibility.Visible;
                GuidedControl.Visibility = Visibility.Collapsed;
                RFRemoteGuidedControl.Visibility = Visibility.Collapsed;
            }
            else
            {
                HubGuidedControl.Visibility = Visibility.Collapsed;
                RFRemoteGuidedControl.Visibility = Visibility.Collapsed;
            }
            // Only the chosen layout's control syncs: a collapsed one, loaded, would start a second sync of its own
            // model on the same remote, whose answers the two would take from each other.
            foreach (UIElement layout in new UIElement[] { GuidedControl, RFRemoteGuidedControl, HubGuidedControl }.Where(c => c.Visibility == Visibility.Collapsed))
            {
                // The loop enumerates a new array, not LayoutRoot.Children, so removing children
                // while it runs does not change the sequence being enumerated.
                LayoutRoot.Children.Remove(layout);
            }

            // SetupViewModel does nothing while ViewModel is null.
            SetupViewModel();

            m_DelayCompleteTimer = new DispatcherTimer();
            // The interval is 1750 milliseconds. The Tick handler stops the timer first, so each
            // Start produces exactly one tick.
            m_DelayCompleteTimer.Interval = new TimeSpan(0, 0, 0, 0, 1750);
            m_DelayCompleteTimer.Tick += new EventHandler(m_DelayCompleteTimer_Tick);
        }

        /// <summary>
        /// Completes a sync after the delay: it stops the timer, clears the sync-in-progress flag,
        /// marks the active remote as just synced, and makes Next unavailable.
        /// </summary>
        void m_DelayCompleteTimer_Tick (object sender, EventArgs e)
        {
            m_DelayCompleteTimer.Stop();
            // This key must match the one cleared in CancelConfirmControl_CancelConfirmed
            // character for character, or the two paths would track different flags.
            GlobalState.SetValue<bool>("/martiniWeb/syncInProgess", false);
            if (GlobalState.ActiveRemoteStateInfo != null)
            {
                // This is skipped when no active remote state is loaded; only the global flag is
                // cleared then.
                GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = true;
            }

            ((RemoteSyncViewModel)this.ViewModel).RemoteSyncUserControlModel.NextButtonState = GuidedFlowCommandState.Unavailable;
        }
        /// <summary>
        /// Chooses where to go after the user presses Next on a finished sync. The recovery and
        /// hub-mode firmware flows return early, before IsSyncRepairFlow is cleared and before the
        /// account bookkeeping runs. Each flow flag is reset before navigating, so the next sync
        /// does not take the same branch again.
        /// </summary>
        private void NavigateSyncComplete()
        {
            if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                // Records "done" in the task state for Touch+ and the Touch/Ultimate-one upgrade
                // flow. NavigateCancel writes "cancel" to the same key.
                ViewModel.State.Task.SetState<string>("temp/syncstate", "done");
            }

            // Saves the rating on the model of the control this layout created. The other two
            // control fields are not assigned for this layout.
            if (m_IsRightRemoteConnected)
            {
                ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).SaveRating();
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
            {
                ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).SaveRating();
            }
            else
            {
                ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).SaveRating();
            }

            // The recovery flow takes priority over the hub-mode firmware flow when both flags are
            // set.
            if (GlobalState.GetValue<bool>("martiniWeb/IsSyncRecoveryFlow"))
            {
                GlobalState.SetValue<bool>("martiniWeb/IsSyncRecoveryFlow", false);
                Navigate("remoteReadyToUseAfterSyncRecovery");
                return;
            }

            if (GlobalState.GetValue<bool>("martiniWeb/IsHubModeFirmwareUpgradeFlow"))
            {
                GlobalState.SetValue<bool>("martiniWeb/IsHubModeFirmwareUpgradeFlow", false);
                Navigate("hubModeFirmwareUpdateView");
                return;
            }

            // This is reached only when neither early-exit flow applied.
            GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", false);

            // In the non-guided path, a sync that is not a firmware-upgrade sync marks the active
            // remote to roll back to the gallery, unless the TLS firmware upgrade caused it.
            // Otherwise the FirmwareUpgradeSyncFlow flag is cleared. The else branch also runs
            // when no active remote state exists.
            if (!IsGuided)
            {
                if (!GlobalState.GetValue<bool>("martiniWeb/FirmwareUpgradeSyncFlow") && GlobalState.ActiveRemoteStateInfo != null)
                {
                    if (!((RemoteSyncViewModel)ViewModel).IsTlsDeprecatedAndHenceFirmwareUpgrade)
                    {
                        GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;
                    }
                }
                else
                {
                    GlobalState.SetValue<bool>("martiniWeb/FirmwareUpgradeSyncFlow", false);
                }

                // Any exception here is swallowed, for example a non-numeric id that
                // Convert.ToInt64 cannot parse, so navigation continues either way.
                try
                {
                    // Account id "42" converts to 42 and passes the > 0 test, and the entry for
                    // key 42 is then set to false. Id "0" skips the update.
                    if (GlobalState.Account.Id != null && Convert.ToInt64(GlobalState.Account.Id.Value) > 0 && GlobalState.AccountsWithFWUpgrade != null && GlobalState.AccountsWithFWUpgrade.ContainsKey(Convert.ToInt64(GlobalState.Account.Id.Value)))
                    {
                        GlobalState.AccountsWithFWUpgrade[Convert.ToInt64(GlobalState.Account.Id.Value)] = false;
                    }
                }
                catch
                {
                }

            }

            // The first matching flag chooses the destination, in this order: hub removed, remote
            // removed, Touch/Ultimate-one upgrade, then the plain syncComplete view.
            if (GlobalState.IsUpgradedRemoveHubFlow)
            {
                Navigate("remoteReadyToUseAfterHubOrRemoteRemovalView");
            }
            else if (GlobalState.IsUpgradedRemoveRemoteFlow)
            {
                Navigate("hubReadyToUseAfterCleaningView");
            }
            else if (GlobalState.IsTouchOrUltimateOneUpgradeFlow)
                this.Navigate("remoteReadyToUseView");
            else
            {
                // A fresh task state carries ReturnFromFirmwareUpgrade into the syncComplete view.
                IState newState = StateFactory.GetStateInstance(StateType.TaskState, null);
                newState.SetState<bool>("ReturnFromFirmwareUpgrade", ((RemoteSyncViewModel)ViewModel).IsTlsDeprecatedAndHenceFirmwareUpgrade);
                Navigate("syncComplete", newState);
            }
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Builds the view model and exactly one sync user control with its own
        /// RemoteSyncUserControlModel, using the same three-way test as the constructor. It then
        /// loads the remote state if none is active, creates the cancel confirmation control, and
        /// wires events through SetupViewModel.
        /// </summary>
        protected void InitializeProgrammaticComponent()
        {
            ViewModel = new RemoteSyncViewModel();
            if (m_IsRightRemoteConnected)
            {
                RFRemoteSyncUserControl = new RFRemoteSyncUserControl();
                RFRemoteSyncUserControl.ViewModel = new RemoteSyncUserControlModel();
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
            {
                HubSyncUserControl = new HubSyncUserControl();
                HubSyncUserControl.ViewModel = new RemoteSyncUserControlModel();
            }
            else
            {
                RemoteSyncUserControl = new RemoteSyncUserControl();
                RemoteSyncUserControl.ViewModel = new RemoteSyncUserControlModel();
            }

            // Reloads the active remote state for the current account when none is set. Later
            // steps such as the timer tick and NavigateSyncComplete read it.
            if (GlobalState.ActiveRemoteStateInfo == null)
            {
                ((RemoteSyncViewModel)ViewModel).RefreshRemoteStateInfoForCurrentAccount();
            }

            CancelConfirmControl = new CancelConfirmationControl();
            SetupViewModel();
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Subscribes the chosen layout's completion and unhandled-exception handlers on activation
        /// and removes them on deactivation. Activate and deactivate calls must alternate: each +=
        /// adds another handler, so a repeated activation would deliver every event twice.
        /// </summary>
        public override void Activate(Boolean activate)
        {
            base.Activate(activate);

            // Any open alert is closed both when the view is entered and when it is left.
            AlertPopupControl.CloseDialog();

            if (activate)
            {
                if (m_IsRightRemoteConnected)
                {
                    RFRemoteGuidedControl.OperationComplete += GuidedControl_OperationComplete;
                    ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).OnUnhandledException += RemoteSyncView_OnUnhandledException;
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
                {
                    HubGuidedControl.OperationComplete += GuidedControl_OperationComplete;
                    ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).OnUnhandledException += RemoteSyncView_OnUnhandledException;
                }
                else
                {
                    GuidedControl.OperationComplete += GuidedControl_OperationComplete;
                    ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).OnUnhandledException += RemoteSyncView_OnUnhandledException;
                }
            }
            else
            {
                if (m_IsRightRemoteConnected)
                {
                    RFRemoteGuidedControl.OperationComplete -= GuidedControl_OperationComplete;
                    ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).OnUnhandledException -= RemoteSyncView_OnUnhandledException;
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
                {
                    HubGuidedControl.OperationComplete -= GuidedControl_OperationComplete;
                    ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).OnUnhandledException -= RemoteSyncView_OnUnhandledException;
                }
                else
                {
                    GuidedControl.OperationComplete -= GuidedControl_OperationComplete;
                    ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).OnUnhandledException -= RemoteSyncView_OnUnhandledException;
                }
            }
        }

        /// <summary>
        /// Queues the model's exception through SmartDispatcher and raises it as a global event on
        /// the view model, so the exception does not propagate in the model's caller.
        /// </summary>
        protected void RemoteSyncView_OnUnhandledException(object sender, EventArgs<Exception> e)
        {
            SmartDispatcher.BeginInvoke(() => this.ViewModel.RaiseGlobalEvent(e.Value));
        }

        /// <summary>
        /// Points RemoteSyncViewModel at the chosen control's model and subscribes its error and
        /// download-complete events. Calling this again adds the handlers a second time.
        /// </summary>
        protected void SetupViewModel()
        {
            if (ViewModel != null)
            {
                if (m_IsRightRemoteConnected)
                {
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel = RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel;
                    ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).OnDesktopServicesError += GuidedFlowRemoteSyncView_OnDesktopServicesError;
                    ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).OnDownloadComplete += CancelConfirmControl_CancelConfirmed;
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
                {
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel = HubSyncUserControl.ViewModel as RemoteSyncUserControlModel;
                    ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).OnDesktopServicesError += GuidedFlowRemoteSyncView_OnDesktopServicesError;
                    ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).OnDownloadComplete += CancelConfirmControl_CancelConfirmed;
                }
                else
                {
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel = RemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel;
                    ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).OnDesktopServicesError += GuidedFlowRemoteSyncView_OnDesktopServicesError;
                    ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).OnDownloadComplete += CancelConfirmControl_CancelConfirmed;
                }
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Turns a desktop-services error into UI. Errors without a Line1 are ignored. A
        /// "Communication" error on a remote product opens the alert popup. A keyed hub error is
        /// raised as a hub exception. Any other error is checked against the download list before
        /// the popup opens.
        /// </summary>
        void GuidedFlowRemoteSyncView_OnDesktopServicesError(object sender, EventArgs<DsErrorDescription> e)
        {
            if (e.Value != null && !string.IsNullOrEmpty(e.Value.Line1))
            {
                // When the product has the HarmonyTouchPlus capability and the RF control's model
                // reports the Touch+ sync completed, the message and header are replaced with the
                // hub communication texts.
                if (GlobalState.Product.HasCapability(SupportedCapability.HarmonyTouchPlus, false) && ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).HarmonyTouchPlusSyncCompleted)
                {
                    e.Value.Line1 = Tasks_Remote_RemoteSync_RemoteSyncView.HubCommunicationLine1;
                    AlertPopupControl.HeaderText = Tasks_Remote_RemoteSync_RemoteSyncView.HubCommunicationHeader;
                }

                // Disabling Cancel and enabling Next leaves the user a single way forward after
                // the popup.
                if (e.Value.DsErrorKey != null && e.Value.DsErrorKey.Equals("Communication") && !GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
                {
                    AlertPopupContent.ErrorDescription = e.Value;
                    AlertPopupControl.OpenDialog();
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel.CancelButtonState = GuidedFlowCommandState.Unavailable;
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel.NextButtonState = GuidedFlowCommandState.Enabled;
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false) && !string.IsNullOrEmpty(e.Value.DsErrorKey))
                {
                    // The subscription is made before the exception is raised so that
                    // HandleExceptionDialogClosedMessage receives the close message. That handler
                    // then unsubscribes itself.
                    Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);

                    DataAccessExceptionHelper.RaiseHubException(e.Value.DsErrorKey, Library.Common.CustomExceptions.CustomErrorCodes.HubSyncFailed, true);
                }
                else
                {
                    // The list is checked for the first errored item in a fixed order: firmware,
                    // provisioning, mapping, then hub client (Touch+ only). Each match throws,
                    // which ends the handler, so the popup below never opens. If both the firmware
                    // and mapping items failed, only FWDLDownLoadFailed is thrown.
                    RemoteSyncUserControlModel remoteSyncUserControlModel = ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel as RemoteSyncUserControlModel;
                    if (remoteSyncUserControlModel.DownloadContentDetailList != null)
                    {
                        //FWDL error
                        if ((remoteSyncUserControlModel.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.Firmware
                                                                                                    && dc.DownloadContentStatus == DownloadContentStatus.Error)) != null)
                        {
                            // Requests remote logs and blocks deactivation until the exception
                            // dialog closes. HandleExceptionDialogClosedMessage clears
                            // BlockDeactivation.
                            GlobalState.SetValue<bool>("/martiniweb/readremotelogs", true);
                            remoteSyncUserControlModel.BlockDeactivation = true;
                            Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                            throw new ApplicationException()
                            {
                                ErrorCode = Library.Common.CustomExceptions.CustomErrorCodes.FWDLDownLoadFailed,
                                UIKeepAlive = true
                            };

                        }

                        //FWDL provisioning error
                        else if ((remoteSyncUserControlModel.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.Provisioning
                                                                                                        && dc.DownloadContentStatus == DownloadContentStatus.Error)) != null)
                        {
                            // Provisioning errors are checked only when no firmware item failed.
                            GlobalState.SetValue<bool>("/martiniweb/readremotelogs", true);
                            remoteSyncUserControlModel.BlockDeactivation = true;
                            Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                            throw new ApplicationException()
                            {
                                ErrorCode = Library.Common.CustomExceptions.CustomErrorCodes.FWDLProvisioningFailed,
                                UIKeepAlive = true
                            };
                        }
                        //mapping error
                        else if ((remoteSyncUserControlModel.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.Mapping
                                                                                                        && dc.DownloadContentStatus == DownloadContentStatus.Error)) != null)
                        {
                            // Mapping errors are checked only when neither firmware nor
                            // provisioning failed.
                            GlobalState.SetValue<bool>("/martiniweb/readremotelogs", true);
                            remoteSyncUserControlModel.BlockDeactivation = true;
                            Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                            throw new ApplicationException()
                            { 
                                ErrorCode = Library.Common.CustomExceptions.CustomErrorCodes.FWMappingFailed,
                                UIKeepAlive = true 
                            };
                        }
                        //Touch+ hub client error
                        if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
                        {
                            // For Touch+ and the upgrade flow, the logs flag is set even when no
                            // hub client item failed and the code then falls through to the popup.
                            GlobalState.SetValue<bool>("/martiniweb/readremotelogs", true);
                            //Hub client error
                            if ((remoteSyncUserControlModel.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.HubClient
                                                                                                        && dc.DownloadContentStatus == DownloadContentStatus.Error)) != null)
                            {
                                // A hub client download error is reported with the
                                // HubClientDownloadTimeout code.
                                remoteSyncUserControlModel.BlockDeactivation = true;
                                Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                                throw new ApplicationException()
                                {
                                    ErrorCode = Library.Common.CustomExceptions.CustomErrorCodes.HubClientDownloadTimeout,
                                    UIKeepAlive = true
                                };
                            }
                        }
                    }
                    // This is reached when the list is null or none of the checked types is in
                    // error. The user gets the same popup as for "Communication".
                    AlertPopupContent.ErrorDescription = e.Value;
                    AlertPopupControl.OpenDialog();
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel.CancelButtonState = GuidedFlowCommandState.Unavailable;
                    ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel.NextButtonState = GuidedFlowCommandState.Enabled;
                }
            }
        }

        /// <summary>
        /// Runs once per exception dialog: it unsubscribes first, so later dialogs do not call it
        /// again. It then releases BlockDeactivation and passes an OK to the chosen model. The hub
        /// layout also runs its sync-error cancel action.
        /// </summary>
        public void HandleExceptionDialogClosedMessage(ExceptionDialogClosedMessage obj)
        {
            //unsubscribe from the message
            Library.Common.Messenger.Unsubscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);

            RemoteSyncUserControlModel remoteSyncUserControlModel = ((RemoteSyncViewModel)ViewModel).RemoteSyncUserControlModel as RemoteSyncUserControlModel;

            // The as-cast yields null if the view model's RemoteSyncUserControlModel is not that
            // type, and the release is skipped then.
            if (remoteSyncUserControlModel != null)
            {
                remoteSyncUserControlModel.BlockDeactivation = false;
            }

            if (m_IsRightRemoteConnected)
            {
                ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).OnAlertPopupOKClicked();
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
            {
                ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).OnAlertPopupOKClicked();
                ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).HubSyncErrorCancelButtonAction();
            }
            else
            {
                ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).OnAlertPopupOKClicked();
            }
        }

        /// <summary>
        /// Routes the guided control's result strings. Any value other than these four is ignored.
        /// </summary>
        protected void GuidedControl_OperationComplete(object sender, Calbelia.Harmony.Web.Library.Common.EventArgs<string> e)
        {
            switch (e.Value)
            {
                case "Cancel":
                // Only opens the dialog; the cancel itself happens in
                // CancelConfirmControl_CancelConfirmed.
                CancelConfirmControl.OpenConfirmationDialog();
                break;

                case "SyncComplete":
                    // Navigation does not happen here. The timer tick makes Next unavailable, and
                    // navigation happens only on a later "Next".
                    m_DelayCompleteTimer.Start();
                    break;

                case "ComplationError":
                    // A completion error leaves the wizard through the cancel path.
                    NavigateCancel();
                    break;

                case "Next":
                    // Moves on to the destination chosen by NavigateSyncComplete.
                    this.NavigateSyncComplete();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Hides the confirmation control and leaves the sync running.
        /// </summary>
        protected void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
            CancelConfirmControl.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Also receives the model's OnDownloadComplete event, so a finished download clears the
        /// in-progress flag and goes through NavigateCancel as well.
        /// </summary>
        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            GlobalState.SetValue<bool>("/martiniWeb/syncInProgess", false);

            NavigateCancel();
        }

        /// <summary>
        /// Leaves the sync through "cancelSync". It writes "cancel" to the task state for the same
        /// configurations that select the RF layout, clears the gallery rollback, and resets every
        /// upgrade-flow flag.
        /// </summary>
        private void NavigateCancel()
        {
            if (GlobalState.IsHarmonyUltimateConfiguration || GlobalState.IsHarmonyExtenderConfiguration ||
                GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                ViewModel.State.Task.SetState<string>("temp/syncstate", "cancel");
            }

            if (GlobalState.ActiveRemoteStateInfo != null)
            {
                // Clearing the rollback stops a cancelled sync from returning to the gallery,
                // which NavigateSyncComplete would otherwise request.
                GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = false;
            }

            //Setting the state corresponding to touch or ultimate remote one flow to false to avoid entering the flow again
            GlobalState.SetValue<bool>("martiniWeb/IsTouchOrUltimateOneUpgradeFlow", false);
            // The hub-removal and remote-removal flags are also cleared, so NavigateSyncComplete
            // cannot pick their destinations later.
            GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveHubFlow", false);
            GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveRemoteFlow", false);
            GlobalState.SetValue<bool>("martiniWeb/IsTouchOrUltimateOneUpgradedWithSmartControl", false);
            GlobalState.SetValue<bool>("martiniWeb/IsTouchToSmartControlUpgradeFlow", false);
            Navigate("cancelSync");
        }

        /// <summary>
        /// Closes the popup and forwards the OK to the chosen model. Unlike the exception-dialog
        /// path, it does not release BlockDeactivation and does not run the hub cancel action.
        /// </summary>
        void AlertPopupContent_OnOk(object sender, EventArgs e)
        {
            AlertPopupControl.CloseDialog();
            if (m_IsRightRemoteConnected)
            {
                ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).OnAlertPopupOKClicked();
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.NoRemoteState, false))
            {
                ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).OnAlertPopupOKClicked();
            }
            else
            {
                ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).OnAlertPopupOKClicked();
            }
        }

        /// <summary>
        /// Yes only dismisses the popup and the sync continues.
        /// </summary>
        void AlertPopupContent_OnYes(object sender, System.EventArgs e)
        {
            AlertPopupControl.CloseDialog();
        }

        /// <summary>
        /// No dismisses the popup and cancels the sync through NavigateCancel.
        /// </summary>
        void AlertPopupContent_OnNo(object sender, System.EventArgs e)
        {
            AlertPopupControl.CloseDialog();
            NavigateCancel();

        }
        #endregion Protected Methods
    }
}
