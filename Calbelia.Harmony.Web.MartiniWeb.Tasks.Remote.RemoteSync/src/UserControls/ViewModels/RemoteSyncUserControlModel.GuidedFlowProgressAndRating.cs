/*
 * Holds the part of the remote sync view model that drives the guided-flow buttons, sync and hub
 * firmware progress, hub sync failure popups, and the setup rating. Events from
 * RemoteUpdateManager are attached in one step and detached in another, and their handlers turn
 * failures, progress and compilation errors into bound properties and popups. The Cancel and Next
 * button setters both recompute EnableCorosel, so the order in which they are set decides the
 * final carousel and button state. Global state keys are shared with the rest of the flow:
 * "/martiniweb/HubFirmwareDownloading" is written when a hub firmware download starts and read by
 * the progress handler to route progress values. Navigation leaves through RaiseOperationComplete
 * with a string ("Back", "Next", "Cancel") or through Navigate.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
    using Constants = Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Core.Views;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
    using global::Ninject.Core;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
    using System.Windows.Threading;
    using Calbelia.Harmony.Web.MartiniWeb.Common;

    #endregion

    /// <summary>
    /// RemoteSyncUserControlModel view model
    /// </summary>
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// Gets or sets the previous button state.
        /// </summary>
        /// <value>The state of the previous button.</value>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return this.m_PreviousButtonState;
            }

            set
            {
                // The new value is stored before the change notification so bindings read the
                // updated state.
                this.m_PreviousButtonState = value;
                this.RaisePropertyChanged("PreviousButtonState");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether sync is failed.
        /// </summary>
        /// <value><c>true</c> if sync is failed; otherwise, <c>false</c>.</value>
        public bool IsSyncFailed {
            get
            {
                return this.m_IsSyncFailed;
            }

            set
            {
                // Set by the hub sync failure handler and cleared by the retry action;
                // RemoteSyncCompleted reads it to decide whether to finish the sync.
                this.m_IsSyncFailed = value;
                this.RaisePropertyChanged("IsSyncFailed");
            }
        }
            
        /// <summary>
        /// Gets or sets the state of the cancel button.
        /// </summary>
        /// <value>The state of the cancel button.</value>
        public GuidedFlowCommandState CancelButtonState 
        {
            get
            {
                return this.m_CancelButtonState;
            }

            set
            {
                // Only an actual change runs the side effects below, so assigning the same state
                // again neither raises a notification nor resets the hub text.
                if (this.m_CancelButtonState != value)
                {
                    this.m_CancelButtonState = value;

                    this.RaisePropertyChanged("CancelButtonState");
                    // In the first remote guided flow, making Cancel unavailable also disables
                    // Next; this assignment runs through the NextButtonState setter, which
                    // recomputes EnableCorosel on its own.
                    if (this.IsFirstRemoteGuidedFlow && this.m_CancelButtonState == GuidedFlowCommandState.Unavailable)
                    {
                        this.NextButtonState = GuidedFlowCommandState.Disabled;
                    }

                    // Any move to Unavailable shows the plug-back message and hides progress,
                    // whether or not this is the first guided flow.
                    if (CancelButtonState == GuidedFlowCommandState.Unavailable)
                    {
                        HubInfoText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubPlugBackErrorMessage;
                        IsProgressAvailable = false;
                    }

                    // The carousel is enabled only in a guided flow while both Cancel and Next are
                    // still available; for example Cancel Unavailable with Next Enabled gives
                    // false.
                    this.EnableCorosel = (this.IsGuidedFlow && this.CancelButtonState != GuidedFlowCommandState.Unavailable && this.NextButtonState != GuidedFlowCommandState.Unavailable) ? true : false;
                
                }
            }
        }

        /// <summary>
        /// Raises the operation complete.
        /// </summary>
        /// <param name="e">The eventArgs.</param>
        protected void RaiseOperationComplete(EventArgs<string> e)
        {
            // All navigation outcomes (Back, Next, Cancel and the compilation error) leave the
            // view model through this single event.
            this.OperationComplete(this, e);
        }

        /// <summary>
        /// Gets or sets the OK command.
        /// </summary>
        /// <value>The OK command.</value>
        public RelayCommand OKCommand
        {
            get
            {
                return this.m_OKCommand;
            }

            set
            {
                this.m_OKCommand = value;
                this.RaisePropertyChanged("OKCommand");
            }
        }

        /// <summary>
        /// Remote sync error ok clicked.
        /// </summary>
        public void RemoteSyncErrorOkClicked()
        {
            // Returns the remote to Ready and removes the Cancel and Previous buttons; the Cancel
            // setter then applies its Unavailable side effects.
            this.RemoteStatus = Constants.RemoteStatus.Ready;
            this.CancelButtonState = GuidedFlowCommandState.Unavailable;
            this.PreviousButtonState = GuidedFlowCommandState.Unavailable;
        }

        protected void RemoteUpdateManager_RaiseHubSyncFailure(object sender, EventArgs<SyncFailureType> e)
        {
            // The failure flag is set before subscribers are notified, so they already see
            // IsSyncFailed as true.
            IsSyncFailed = true;
            if(OnHubSyncFailure != null)
            {
                OnHubSyncFailure(this, new EventArgs<SyncFailureType>(e.Value));
            }

            RetryButtonText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.RetryButtonText;

            // Each known failure fills the popup header and two content lines and chooses which
            // popup button appears; any other failure type leaves the popup fields and
            // HasHubSyncFailed untouched.
            switch (e.Value)
            {
                case SyncFailureType.HubWifiConfigureFailed:
                    HubSyncErrorPopupHeaderText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubWifiFailureTitle;
                    HubSyncErrorPopupContentLine1 = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubWifiFailureTextLine1;
                    HubSyncErrorPopupContentLine2 = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubWifiFailureTextLine2;
                    HubSyncErrorCancelAvailable = false;
                    // Wi-Fi and internet failures offer a Wi-Fi reset instead of Cancel.
                    HubSyncErrorResetWifiAvailable = true;
                    HasHubSyncFailed = true;
                    break;
                case SyncFailureType.HubInternetFailed:
                    HubSyncErrorPopupHeaderText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubInternetFailureTitle;
                    HubSyncErrorPopupContentLine1 = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubInternetFailureTextLine1;
                    HubSyncErrorPopupContentLine2 = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubWifiFailureTextLine2;
                    HubSyncErrorCancelAvailable = false;
                    HubSyncErrorResetWifiAvailable = true;
                    HasHubSyncFailed = true;
                    break;
                case SyncFailureType.HubDisconnected:
                    // A disconnected hub also marks the remote as disconnected, and here Cancel is
                    // offered instead of Wi-Fi reset.
                    IsRemoteConnected = false;
                    HubSyncErrorPopupHeaderText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubDisconnectedTitle;
                    HubSyncErrorPopupContentLine1 = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubDisconnectedTextLine1;
                    HubSyncErrorPopupContentLine2 = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubDisconnectedTextLine2;
                    HubSyncErrorCancelAvailable = true;
                    HubSyncErrorResetWifiAvailable = false;
                    HasHubSyncFailed = true;
                    break;
                default:
                    break;
            }
        }

        public void HubSyncErrorResetWifiButtonAction()
        {
            // Closes the popup and the carousel, then writes the global keys that request Wi-Fi
            // reset recovery and turn off the replacement flow before leaving.
            HasHubSyncFailed = false;
            EnableCorosel = false;
            GlobalState.SetValue("/temp/forceToWifi", Library.Common.WifiSetupRecoveryState.ResetWifiSettings);
            GlobalState.SetValue("/martiniWeb/isReplacementFlow", false);
            GlobalState.SetValue("martiniWeb/WifiConnected", false);
            // The guided flow leaves through "cancel", the standalone sync screen through
            // "cancelSync".
            if (IsGuidedFlow)
                Navigate("cancel");
            else
                Navigate("cancelSync");
        }

        public void HubSyncErrorRetryButtonAction()
        {
            // Clears every flag that CanReadyToSync checks for a failed or running sync, so a new
            // sync can start.
            IsSyncFailed = false;
            HasHubSyncFailed = false;
            m_IsDownloading = false;
            isSyncAlreadyCalled = false;
            // Passes through UnPlugged before Ready, so RemoteStatus ends at Ready even if it
            // already held Ready before the retry.
            RemoteStatus = Constants.RemoteStatus.UnPlugged;
            RemoteStatus = Constants.RemoteStatus.Ready;
        }
        public void HubSyncErrorCancelButtonAction()
        {
            HasHubSyncFailed = false;
            // Shows the plug-back text and hides progress directly, as the Cancel setter does when
            // its value changes to Unavailable.
            HubInfoText = Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubPlugBackErrorMessage;
            IsProgressAvailable = false;
            // Order matters: in the first remote guided flow this setter disables Next, and the
            // next line then re-enables it, leaving Next Enabled and the carousel off.
            CancelButtonState = GuidedFlowCommandState.Unavailable;
            NextButtonState = GuidedFlowCommandState.Enabled;
        }

        protected void RemoteUpdateManager_StartProgress(object sender, EventArgs<SyncProgressMode> e)
        {
            // The progress mode is passed on only for products with the MultipleAdvertisements
            // capability; otherwise the event is ignored.
            if (GlobalState.Product.HasCapability(SupportedCapability.MultipleAdvertisements, false))
            {
                StartProgress = e.Value;
            }
        }

        /// <summary>
        /// Handles the ProgressChanged event of the RemoteUpdateManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Library.Common.EventArgs{System.Int32}"/> instance containing the event data.</param>
        protected void RemoteUpdateManager_ProgressChanged(object sender, EventArgs<int> e)
        {
                // The remote progress bar follows these values only when the product lacks
                // HubSyncProgress and the remote is not an extender in a Harmony Ultimate
                // configuration.
                if (!GlobalState.Product.HasCapability(SupportedCapability.HubSyncProgress, false))
                {
                    if (GlobalState.ActiveRemote.Mode != (int)RemoteMode.Extender
                        || !GlobalState.IsHarmonyUltimateConfiguration)
                    {
                        ProgressValue = e.Value;
                    }
                }
                
                // While the global hub firmware flag is set, the same value also drives the hub
                // firmware progress bar; DownloadHubFirmware and
                // IsHubConnectedInHarmonyTouchPlusAccount write this flag.
                if (GlobalState.GetValue<bool>("/martiniweb/HubFirmwareDownloading"))
                {
                    HubFirmwareProgressValue = e.Value;
                }
        }

        protected void RemoteUpdateManager_CompilationErrorOccured(object sender, EventArgs<string> e)
        {
            // The error may be raised off the UI thread; the popup and URL work runs only on the
            // dispatcher thread.
            if (this.UIThreadDispatcher.CheckAccess())
            {
                this.SetCompilerErrorFaqUri();

                IsPopupOpened = true;
                this.OnCompilationError(this, new EventArgs<string>(string.Empty));
            }
            else
            {
                // Re-enters this same handler on the UI thread, where CheckAccess succeeds and the
                // first branch runs.
                this.UIThreadDispatcher.BeginInvoke(() =>
                {
                    this.RemoteUpdateManager_CompilationErrorOccured(sender, e);
                });
            }
        }

        protected void SetCompilerErrorFaqUri()
        {
                string url = GlobalState.GetValue<string>("/martiniWeb/martiniSupportSiteUrl");
                // The UI culture name is appended with no separator, e.g. a base URL ending in "/"
                // plus "en-US" gives ".../en-US".
                this.CompilerErrorFaqUri = url + System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
        }

        /// <summary>
        /// Pairs with DisconnectRemoteUpdateManagerEvents; calling this twice without disconnecting
        /// attaches each handler twice, so every event would be handled twice.
        /// </summary>
        private void ConnectRemoteUpdateManagerEvents()
        {
            this.RemoteUpdateManager.RemoteStatusChanged += RemoteUpdateManager_RemoteStatusChanged;
            // RemoteStatusChanged has two handlers, and both are removed again in the disconnect
            // method.
            this.RemoteUpdateManager.RemoteStatusChanged += RemoteUpdateManager_PluggedEventsHandler;
            this.RemoteUpdateManager.ProgressChanged += RemoteUpdateManager_ProgressChanged;
            this.RemoteUpdateManager.UnHandledDesktopServiceError += RemoteUpdateManager_UnHandledDesktopServiceError;
            this.RemoteUpdateManager.UnhandledException += RemoteUpdateManager_UnhandledException;
            this.RemoteUpdateManager.CompilationErrorOccured += RemoteUpdateManager_CompilationErrorOccured;
            this.RemoteUpdateManager.StartProgress += RemoteUpdateManager_StartProgress;
            this.RemoteUpdateManager.RaiseHubSyncFailure += this.RemoteUpdateManager_RaiseHubSyncFailure;
        }


        private void DisconnectRemoteUpdateManagerEvents()
        {
            this.RemoteUpdateManager.RemoteStatusChanged -= RemoteUpdateManager_RemoteStatusChanged;
            this.RemoteUpdateManager.RemoteStatusChanged -= RemoteUpdateManager_PluggedEventsHandler;
            this.RemoteUpdateManager.ProgressChanged -= RemoteUpdateManager_ProgressChanged;
            this.RemoteUpdateManager.UnHandledDesktopServiceError -= RemoteUpdateManager_UnHandledDesktopServiceError;
            this.RemoteUpdateManager.UnhandledException -= RemoteUpdateManager_UnhandledException;
            this.RemoteUpdateManager.CompilationErrorOccured -= RemoteUpdateManager_CompilationErrorOccured;
            this.RemoteUpdateManager.StartProgress -= RemoteUpdateManager_StartProgress;
            this.RemoteUpdateManager.RaiseHubSyncFailure -= this.RemoteUpdateManager_RaiseHubSyncFailure;
        }

        private void UnSubscribeHBusOperations()
        {
            // Nothing is detached when no hub communicator exists, so this is safe to call before
            // one has been created.
            if (hbusCommunicator != null)
            {
                hbusCommunicator.OnGetHubProvisionInfoCompleted -= this.hbusCommunicator_OnGetHubProvisionInfoCompleted;
                hbusCommunicator.OnHubProvisionCompleted -= this.hbusCommunicator_HubProvisionAsExtenderCompleted;
                hbusCommunicator.OnInitateHubFirmwareUpdateCompleted -= this.hbusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                hbusCommunicator.OnGetHubRFConnectivityStatusCompleted -= this.hbusCommunicator_OnGetHubRFConnectivityStatusCompleted;
                hbusCommunicator.OnGetWifiNetworkStatusCompleted -= this.hbusCommunicator_OnGetWifiNetworkStatusCompleted;
                hbusCommunicator.OnValidatePairingInfoCompleted -= this.hbusCommunicator_OnValidatePairingInfoCompleted;
                hbusCommunicator.OnInitiateHubSyncCompleted -= this.hbusCommunicator_OnInitiateHubSyncCompleted;
            }
        }

        private bool CanReadyToSync()
        {
            // Sync may start only when all of these hold: status Ready, no download running, the
            // right remote connected and not impersonated, the remote neither banished nor locked,
            // and no hub sync failure pending.
            return m_RemoteStatus == Constants.RemoteStatus.Ready
                   && !this.m_IsDownloading
                   && this.IsRemoteConnected
                   && !this.IsImpersonated
                   && this.IsRightRemoteConnected()
                   && !this.IsRemoteBlocked()
                   && !this.HasHubSyncFailed;
        }

        private bool IsRemoteBlocked()
        {
            // Without a communicator the remote is treated as not blocked.
            if (RemoteCommunicator != null)
                return RemoteCommunicator.IsRemoteBanished || RemoteCommunicator.IsRemoteLocked;

            return false;
        }

        protected void RemoteSyncCompleted()
        {
            // Completion is skipped only when the sync failed and the product has
            // MultipleAdvertisements; without that capability it runs even after a failure.
            if (!IsSyncFailed || !GlobalState.Product.HasCapability(SupportedCapability.MultipleAdvertisements, false))        
            {
                if (this.GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account") != null)
                {
                    this.GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account").SyncRequired = false;
                }
                // Fills the progress bar and copies the update readiness from the update manager.
                ProgressValue = MaximumProgressValue;
                this.RemoteReadyForUpdate = this.RemoteUpdateManager.IsReadyForUpdate;

                if (GlobalState.ActiveRemote != null)
                {
                    var remotesStateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");
                    // A missing state list is replaced with a new one, so the lookup below always
                    // has a collection.
                    remotesStateInfo = remotesStateInfo ?? new RemotesStateInfo();

                    // The remote is added first if absent, so the indexer on the next line finds
                    // an entry for its Id.
                    if (!remotesStateInfo.Contains(GlobalState.ActiveRemote.Id))
                    {
                        remotesStateInfo.Add(new RemoteStateInfo { RemoteId = GlobalState.ActiveRemote.Id });
                    }
                    
                    remotesStateInfo[GlobalState.ActiveRemote.Id].SyncConflictHandled = true;
                    // The list is written back so that a newly created collection is stored in
                    // global state.
                    GlobalState.SetValue("/martiniWeb/remotesStateInfo", remotesStateInfo);
                }

                // Requests the account's product capabilities again once the sync has completed;
                // the result arrives in GetProductCapabilitiesCompleted.
                this.UserAccountDirector.GetProductCapabilitiesAsync(new Data.Web.UserAccountDirector.ProductCapabilitiesRequest() { accountId = Convert.ToInt64(GlobalState.Account.Id.Value) },
                    this.GetProductCapabilitiesCompleted, null);
            }
         }

        private bool IsRightRemoteConnected()
        {
            if (this.RemoteCommunicator != null && this.RemoteCommunicator.ActiveUnit != null)
            {
                // The connected unit matches when its skin string equals the active remote's skin
                // Id as text, or when the active remote is an extender in a Harmony Ultimate
                // configuration, whatever the skin.
                return this.RemoteCommunicator.ActiveUnit.Skin == GlobalState.ActiveRemote.SkinId.ToString()
                       || (GlobalState.ActiveRemote.Mode == (int)RemoteMode.Extender
                       && GlobalState.IsHarmonyUltimateConfiguration);
            }

            // No communicator or no active unit counts as the wrong remote, which keeps
            // CanReadyToSync false.
            return false;
        }

        public void Previous()
        {
            // Going back detaches the update manager events before leaving; Next and Cancel keep
            // them attached.
            this.DisconnectRemoteUpdateManagerEvents();
            this.RaiseOperationComplete(new EventArgs<string>("Back"));
        }

        public void Next()
        {
            this.RaiseOperationComplete(new EventArgs<string>("Next"));
        }

        public void Cancel()
        {
            this.RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        public void RaiseCompilationError()
        {
            this.RaiseOperationComplete(new EventArgs<string>("ComplationError"));
        }

        public GuidedFlowCommandState NextButtonState 
        {
            get 
            { 
                return m_NextButtonState; 
            }
            set 
            { 
                m_NextButtonState = value; 
                // The field is set first because the expression reads NextButtonState, so it sees
                // the new value; the carousel is recomputed on every assignment, even an unchanged
                // one.
                this.EnableCorosel = (this.IsGuidedFlow && this.CancelButtonState != GuidedFlowCommandState.Unavailable && this.NextButtonState != GuidedFlowCommandState.Unavailable) ? true : false;
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Handles the OK click of the alert popup.
        /// </summary>
        public void OnAlertPopupOKClicked()
        {            
            // Closes the popup first, then resumes whatever was waiting for the OK click.
            IsPopupOpened = false;
           
            // A remote that became ready while the popup was open is marked connected and set to
            // Ready here, and the flag is cleared so later clicks do not repeat this.
            if (m_IsRemoteReady)
            {
                this.IsRemoteConnected = true;                
                this.RemoteStatus = m_IsRemoteReady ? Constants.RemoteStatus.Ready : RemoteStatus;
                this.m_IsRemoteReady = false;
            }

            // After a Harmony Touch Plus sync, the hub firmware download starts only when the hub
            // check passes; otherwise the firmware step is marked Completed at once.
            if (HarmonyTouchPlusSyncCompleted)
            {
                if (this.IsHubConnectedInHarmonyTouchPlusAccount(RemoteCommunicator.ActiveUnit))
                {
                    DownloadHubFirmware();
                }
                else
                {
                    HubFirmwareUpgradeStatus = Constants.HubFirmwareUpdateStatus.Completed;
                }
            }
        }

        private void PopulateRating()
        {
            RatingList = new ObservableCollection<Rating>();
            // The bounds are inclusive, giving eleven entries numbered 0 to 10, all unselected.
            for (int index = 0; index <= 10; index++)
            {
                RatingList.Add(new Rating { RatingNumber = index, IsSelected = false });
            }
        }

        /// <summary>
        /// Saves the selected setup rating and its comment.
        /// </summary>
        public void SaveRating()
        {
            if (RatingList != null)
            {
                // Nothing is sent when the list is missing or no rating is selected.
                if (RatingList.Any(rating => rating.IsSelected))
                {
                    // Unedited placeholder text is replaced with an empty comment so it is not
                    // saved as the user's comment.
                    if (RatingComment == Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.EnterTextHere)
                    {
                        RatingComment = string.Empty;
                    }
                    // Uses the first selected entry; the number is passed both as the rating and
                    // as user state so the completion handler can store it.
                    byte ratingNumber = (byte)RatingList.FirstOrDefault(rating => rating.IsSelected).RatingNumber;
                    this.AccountManager.AddSetupRatingAsync(ratingNumber, RatingComment, Data.Web.SetupRatingCommentCategoryType.NotRequested, this.AddSetupRating_Completed, ratingNumber);
                }
            }
        }

        protected void AddSetupRating_Completed(ResponseData response)
        {
            var nvpList = new List<NameValuePair>();
            nvpList.Add(new NameValuePair { Name = "Comment", Value = "RemoteSyncUserControlModel:AddSetupRating_Completed" });

            if (response.Error == null && !response.Cancelled)
            {
                // On success the rating comes back through UserState; a null state stores 0.
                GlobalState.Account.LastSetupRating = response.UserState == null ? (byte)0 : (byte)response.UserState;
            }
            else
            {
                // Failures and cancellations add the error text, and the log entry below is
                // written in every case.
                nvpList.Add(new NameValuePair { Name = "Error", Value = Convert.ToString(response.Error) });
            }

            ClientSideLogger.Log(TargetOperation.LogSetupRatingFeedback, UserEventType.Action, TargetType.Page, SubType.Result, nvpList.ToArray());
        }

        public int HubFirmwareProgressValue
        {
            get { return m_HubFirmwareProgressValue; }
            set
            {
                // Driven by RemoteUpdateManager_ProgressChanged while the hub firmware flag is
                // set.
                this.m_HubFirmwareProgressValue = value; this.RaisePropertyChanged("HubFirmwareProgressValue");
            }
        }

        public bool HarmonyTouchPlusSyncCompleted
        {
            get { return m_HarmonyTouchPlusSyncCompleted; }
            set
            {
                // Checked by OnAlertPopupOKClicked and by the hub check to decide on the hub
                // firmware download.
                this.m_HarmonyTouchPlusSyncCompleted = value; this.RaisePropertyChanged("HarmonyTouchPlusSyncCompleted");
            }
        }

        public Constants.HubFirmwareUpdateStatus HubFirmwareUpgradeStatus
        {
            get { return m_HubFirmwareUpgradeStatus; }
            set
            {
                m_HubFirmwareUpgradeStatus = value; this.RaisePropertyChanged("HubFirmwareUpgradeStatus");
            }
        }

        private void DownloadHubFirmware()
        {
            // Setting the flag first makes progress events reach HubFirmwareProgressValue from the
            // start of the download.
            GlobalState.SetValue("/martiniweb/HubFirmwareDownloading", true);
            HubFirmwareUpgradeStatus = Constants.HubFirmwareUpdateStatus.Downloading;
            // Removing before adding keeps exactly one subscription, even when this method runs
            // more than once.
            RemoteUpdateManager.OnFirmwareUpgradeCompleted -= RemoteUpdateManager_OnFirmwareUpgradeCompleted;
            RemoteUpdateManager.OnFirmwareUpgradeCompleted += RemoteUpdateManager_OnFirmwareUpgradeCompleted;
            RemoteUpdateManager.UpdateProvisionSupportedRemote(true);
        }

        private bool IsHubConnectedInHarmonyTouchPlusAccount(Driver.Unit.IUnit activeUnit)
        {
            bool isHubConnected = false;

            // All conditions must hold: a master remote or an upgrade without Wi-Fi, a completed
            // Touch Plus sync, a unit whose skin is "97" or "106", and Wi-Fi not marked connected.
            if (GlobalState.ActiveRemote != null && (GlobalState.ActiveRemote.Mode == (int)RemoteMode.Master || IsUpgradingHarmonyTouchWithoutWifi)
                 && HarmonyTouchPlusSyncCompleted
                 && activeUnit != null
                 && ("97".Equals(activeUnit.Skin)
                        || "106".Equals(activeUnit.Skin))
                 && !GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
            {
                isHubConnected = true;
            }
            else
            {
                isHubConnected = false;
            }

            // The result is also stored as the hub firmware flag, so a false answer stops progress
            // events from reaching the hub firmware bar.
            GlobalState.SetValue("/martiniweb/HubFirmwareDownloading", isHubConnected);
            return isHubConnected;
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // The handler removes itself, so it runs once per subscription, then cancels pending
            // deferred actions and clears the sync error flag.
            this.RemoteCommunicator.UnitUnPlugged -= this.RemoteCommunicator_UnitUnPlugged;
            DeferredExecutionManager.CancelAllDeferredActions();
            IsSyncHasError = false;
        }
    }
}
