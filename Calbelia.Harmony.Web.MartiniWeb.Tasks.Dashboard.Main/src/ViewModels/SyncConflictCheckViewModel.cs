/*
 * Drives a sync-conflict check screen. An InitiateSyncConflictCheckRequest message starts it: the
 * code checks whether the plugged-in unit matches the account's active remote, then either shows a
 * warning (wrong model, or the unit already belongs to an account) or starts provisioning through
 * a lazily built RemoteUpdateManager. Provisioning results come back as events. A re-provisioning
 * completion is handled at once. A provision-verified notice starts an HttpProxy job, and a
 * successful job is finished after a 1750 ms DispatcherTimer delay. Every success path reaches
 * OnSyncConflictResolved, which ends in a handler that marks the conflict handled and publishes a
 * close request. Each close request unhooks the events first.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// Three flags, IsSyncRequired, BlockerMode and IsRemoteConnected, drive the derived
    /// DefaultMode and IsReverseSyncMode. The setter of each flag raises change notices for both
    /// derived properties so bindings stay consistent.
    /// </summary>
    public class SyncConflictCheckViewModel : ViewModel
    {
        private bool _isRemoteConnected;
        /// <summary>
        /// InitializeTimer replaces this timer on each initiate request. Its Tick subscription is
        /// removed in several places so that a pending tick cannot run the completion path again.
        /// </summary>
        private DispatcherTimer _delayCompleteTimer;
        private RemoteUpdateManager _remoteUpdateManager;
        private HttpProxy _httpProxy;
        private string _title;
        private string _cautionText;
        private bool _isErrorDialogOpen;
        /// <summary>
        /// Holds the last successful HttpProxy result. OnSyncConflictResolved reads
        /// HavingPutCommands from it to choose between fetching updated device data and finishing
        /// at once.
        /// </summary>
        private DSOperationCompletedEventArgs dsOperationCompletedEventArgs;
        private string m_PopUpCancelConfirmation;
        private bool _isExistingRemoteInAccountConnected;
        private string _incorrectRemoteText;
        private string _remoteDisconnectedBlockerInfo;
        private string _syncRequiredInfo1;
        private string _noSyncRequiredInfo1;
        private bool _looseChangesAccepted;
        private string m_ConnectRemoteDisconnectHubText;
        private bool _isSyncRequired;
        /// <summary>
        /// Component-relative prefix shared by every image path built in this class.
        /// </summary>
        private string remoteImagePathPrefix = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/";
        private bool _blockerMode;
        private bool m_IsHubConnectedInJrfNonWifiModePopupOpen;
        private System.Windows.Media.Imaging.BitmapImage m_ConnectRemoteImagePath;
        private System.Windows.Media.Imaging.BitmapImage m_DisconnectHubImagePath;

        /// <summary>
        /// Injected properties are still null here because property injection happens after
        /// construction, so only the Messenger is used. Unsubscribing first stops the handler from
        /// being registered twice for this instance.
        /// </summary>
        public SyncConflictCheckViewModel()
        {
            Messenger.Unsubscribe<InitiateSyncConflictCheckRequest>(HandleSyncConflictCheckInitiateRequest);
            Messenger.Subscribe<InitiateSyncConflictCheckRequest>(HandleSyncConflictCheckInitiateRequest);
        }

        #region Injected Properties

        /// <summary>
        /// Ninject sets this after construction. Many handlers dereference it without a null check,
        /// so they rely on injection having completed.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator
        {
            get;
            set;
        }

        [Inject]
        public Data.Access.IWebRemoteManager WebRemoteManager
        {
            get;
            set;
        }

        [Inject]
        public Data.Access.Interfaces.IWebUserAccountDirector WebUserAccountDirector
        {
            get;
            set;
        }

        [Inject]
        public Data.Access.IWebAccountManager WebAccountManager
        {
            get;
            set;
        }

        [Inject]
        public LoginController LoginController
        {
            get;
            set;
        }

        /// <summary>
        /// Built on first read from the injected services, with null passed for two arguments and
        /// false for the last. The first read must therefore come after injection, or the manager
        /// captures null services. The setter lets a different instance replace the lazily built
        /// one.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (_remoteUpdateManager == null)
                {
                    _remoteUpdateManager = new RemoteUpdateManager(this.RemoteCommunicator, null, this.WebRemoteManager, this.WebUserAccountDirector, null, false);
                }

                return _remoteUpdateManager;
            }

            set
            {
                _remoteUpdateManager = value;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter calls InitializeResources because Title is chosen from this flag, so the
        /// title changes whenever connection state changes. It also raises change notices for the
        /// two derived modes that read this flag.
        /// </summary>
        public bool IsRemoteConnected
        {
            get
            {
                return _isRemoteConnected;
            }

            set
            {
                _isRemoteConnected = value;
                InitializeResources();
                RaisePropertyChanged("IsRemoteConnected");
                RaisePropertyChanged("IsReverseSyncMode");
                RaisePropertyChanged("DefaultMode");
            }
        }
        /// <summary>
        /// True unless reverse-sync or blocker mode applies. With BlockerMode true,
        /// IsReverseSyncMode is false and DefaultMode is !false &amp;&amp; !true = false, so
        /// blocker mode leaves both derived modes false.
        /// </summary>
        public bool DefaultMode
        { get { return !IsReverseSyncMode && !BlockerMode; } }

        /// <summary>
        /// Example: IsSyncRequired false, IsRemoteConnected true, BlockerMode false gives true
        /// here, and DefaultMode becomes false. If the account needs a sync, the unit is
        /// disconnected, or blocker mode is on, the result is false.
        /// </summary>
        public bool IsReverseSyncMode
        { get { return !IsSyncRequired && IsRemoteConnected && !BlockerMode; } }

        public bool IsExistingRemoteInAccountConnected
        {
            get
            {
                return _isExistingRemoteInAccountConnected;
            }
            set
            {
                _isExistingRemoteInAccountConnected = value;
                RaisePropertyChanged("IsExistingRemoteInAccountConnected");
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        public string CautionText
        {
            get
            {
                return _cautionText;
            }

            set
            {
                _cautionText = value;
                RaisePropertyChanged("CautionText");
            }
        }

        public bool IsErrorDialogOpen
        {
            get
            {
                return _isErrorDialogOpen;
            }

            set
            {
                _isErrorDialogOpen = value;
                RaisePropertyChanged("IsErrorDialogOpen");
            }
        }

        public string IncorrectRemoteText
        {
            get
            {
                return _incorrectRemoteText;
            }

            set
            {
                _incorrectRemoteText = value;
                RaisePropertyChanged("IncorrectRemoteText");
            }
        }

        public string RemoteDisconnectedBlockerInfo
        {

            get
            {
                return _remoteDisconnectedBlockerInfo;
            }
            set
            {
                _remoteDisconnectedBlockerInfo = value;
                RaisePropertyChanged("RemoteDisconnectedBlockerInfo");
            }
        }
        public string SyncRequiredInfo1
        {

            get
            {
                return _syncRequiredInfo1;
            }
            set
            {
                _syncRequiredInfo1 = value;
                RaisePropertyChanged("SyncRequiredInfo1");
            }
        }
        public string NoSyncRequiredInfo1
        {

            get
            {
                return _noSyncRequiredInfo1;
            }
            set
            {
                _noSyncRequiredInfo1 = value;
                RaisePropertyChanged("NoSyncRequiredInfo1");
            }
        }

        public bool LooseChangesAccepted
        {

            get
            {
                return _looseChangesAccepted;
            }
            set
            {
                _looseChangesAccepted = value;
                RaisePropertyChanged("LooseChangesAccepted");
            }
        }

        public string ConnectRemoteDisconnectHubText
        {
            get
            {
                return m_ConnectRemoteDisconnectHubText;
            }
            set
            {
                m_ConnectRemoteDisconnectHubText = value;
                RaisePropertyChanged("ConnectRemoteDisconnectHubText");
            }
        }

        /// <summary>
        /// Set from GlobalState.Account.SyncRequired on each initiate request. It feeds both
        /// derived modes, so their notices are raised as well.
        /// </summary>
        public bool IsSyncRequired
        {
            get { return _isSyncRequired; }
            set
            {
                _isSyncRequired = value;
                RaisePropertyChanged("IsSyncRequired");
                RaisePropertyChanged("IsReverseSyncMode");
                RaisePropertyChanged("DefaultMode");
            }
        }

        /// <summary>
        /// Comes from the initiate message. ProvisionUnitAndResolveSyncConflict checks it and
        /// returns early when it is set, and UnitInitialized closes the view instead of
        /// provisioning while it holds.
        /// </summary>
        public bool BlockerMode
        {
            get { return _blockerMode; }
            set
            {
                _blockerMode = value;
                RaisePropertyChanged("BlockerMode");
                RaisePropertyChanged("IsReverseSyncMode");
                RaisePropertyChanged("DefaultMode");
            }
        }

        public bool IsHubConnectedInJrfNonWifiModePopupOpen
        {
            get
            {
                return m_IsHubConnectedInJrfNonWifiModePopupOpen;
            }
            set
            {
                m_IsHubConnectedInJrfNonWifiModePopupOpen = value;
                RaisePropertyChanged("IsHubConnectedInJrfNonWifiModePopupOpen");
            }
        }

        /// <summary>
        /// Compares the product identifier as a string. The two listed identifiers select the Elite
        /// image and any other identifier selects the 99 image.
        /// </summary>
        public string RemoteImagePath
        {
            get
            {
                if (GlobalState.Product.ProductIdentifier.Equals("112") || GlobalState.Product.ProductIdentifier.Equals("106.111"))
                    return remoteImagePathPrefix + "ConnectRemote_Elite.png";
                else
                    return remoteImagePathPrefix + "ConnectRemote_99.png";
            }
        }

        /// <summary>
        /// Recomputed on each read. When IsActiveRemoteHarmonyElitePlus is true the result is the
        /// prefix plus "welcome-ConnectRemoteHCElite.png"; otherwise it is the prefix plus
        /// "welcome-ConnectRemote.png".
        /// </summary>
        private string connectRemoteImageUri
        {
            get
            {
                return string.Format("{0}welcome-ConnectRemote" + (GlobalState.IsActiveRemoteHarmonyElitePlus() ? "HCElite" : string.Empty) + ".png", remoteImagePathPrefix);
            }
            set { connectRemoteImageUri = value; }
        }

        /// <summary>
        /// Recomputed on each read. The "HC" suffix is added only when
        /// GlobalState.IsHomeControlProduct is true, giving "welcome-DisconnectHubImageHC.png"
        /// instead of "welcome-DisconnectHubImage.png".
        /// </summary>
        private string disconnectHubImageUri
        {
            get
            {
                return string.Format("{0}welcome-DisconnectHubImage" + (GlobalState.IsHomeControlProduct ? "HC" : string.Empty) + ".png", remoteImagePathPrefix);
            }
            set { connectRemoteImageUri = value; }
        }

        /// <summary>
        /// Filled only in the skin "97" branches of IsMatchingRemoteModelConnected and
        /// RemoteCommunicator_UnitInitialized, just before the hub popup opens.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ConnectRemoteImagePath
        {
            get
            {
                return m_ConnectRemoteImagePath;
            }
            set
            {
                m_ConnectRemoteImagePath = value;
                RaisePropertyChanged("ConnectRemoteImagePath");
            }
        }

        public System.Windows.Media.Imaging.BitmapImage DisconnectHubImagePath
        {
            get
            {
                return m_DisconnectHubImagePath;
            }
            set
            {
                m_DisconnectHubImagePath = value;
                RaisePropertyChanged("DisconnectHubImagePath");
            }
        }

        #endregion

        #region Private and Protected Methods

        /// <summary>
        /// Pairs with UnHookEvents, and the entry points call UnHookEvents before HookEvents so
        /// handlers are not attached twice. The LoginController completion event is how
        /// OnSyncConflictResolved learns that the device-data refresh has finished.
        /// </summary>
        private void HookEvents()
        {
            RemoteUpdateManager.OnDSReProvisioningCompleted += RemoteUpdateManager_OnDSReProvisioningCompleted;
            RemoteUpdateManager.OnDSProvisionVerified += RemoteUpdateManager_OnDSProvisionVerified;
            LoginController.UpdateGlobalStateValuesCompleted += LoginController_UpdateGlobalStateValuesCompleted;
            HookRemoteUnitEvents();
        }

        private void UnHookEvents()
        {
            RemoteUpdateManager.OnDSReProvisioningCompleted -= RemoteUpdateManager_OnDSReProvisioningCompleted;
            RemoteUpdateManager.OnDSProvisionVerified -= RemoteUpdateManager_OnDSProvisionVerified;
            LoginController.UpdateGlobalStateValuesCompleted -= LoginController_UpdateGlobalStateValuesCompleted;
            UnhookRemoteUnitEvents();
        }

        /// <summary>
        /// Unit plug, initialize and unplug events keep the connection flags in step with the
        /// hardware while the screen is open.
        /// </summary>
        protected void HookRemoteUnitEvents()
        {
            this.RemoteCommunicator.UnitPlugged += this.RemoteCommunicator_UnitPlugged;
            this.RemoteCommunicator.UnitInitialized += this.RemoteCommunicator_UnitInitialized;
            this.RemoteCommunicator.UnitUnPlugged += this.RemoteCommunicator_UnitUnplugged;
        }

        protected void UnhookRemoteUnitEvents()
        {
            this.RemoteCommunicator.UnitPlugged -= this.RemoteCommunicator_UnitPlugged;
            this.RemoteCommunicator.UnitInitialized -= this.RemoteCommunicator_UnitInitialized;
            this.RemoteCommunicator.UnitUnPlugged -= this.RemoteCommunicator_UnitUnplugged;
        }

        /// <summary>
        /// Subscribes to the _httpProxy instance current at the time of the call.
        /// OnDSProvisionVerified creates a new proxy and calls this before Start, so the completion
        /// cannot fire before the handler is attached.
        /// </summary>
        protected void HookBackgroundWorkerEvents()
        {
            _httpProxy.Completed += new EventHandler<DSOperationCompletedEventArgs>(this.HttpProxyCompleted);
            _httpProxy.Cancelled += new EventHandler(this.HttpProxyCancelled);
        }

        /// <summary>
        /// Acts only when the description has a non-empty Line1; both callers fill Line1 before
        /// calling. All events are unhooked so that provisioning or unit events cannot change state
        /// while the error dialog is open. HandleErrorOKClick hooks them again.
        /// </summary>
        protected void RaiseDesktopServicesError(DsErrorDescription value)
        {
            if (value != null && !string.IsNullOrEmpty(value.Line1))
            {
                this.UnHookEvents();
                Title = Resources.SyncConflictCheckView.RemoteCommunicationErrorTitle;
                IsErrorDialogOpen = true;
            }
        }

        /// <summary>
        /// Unhooks before leaving so this view model stops reacting to unit events once the user
        /// goes to the gallery.
        /// </summary>
        public void HandleIsExistingRemoteInAccountConnectedAborted()
        {
            this.UnHookEvents();
            IsExistingRemoteInAccountConnected = false;
            Messenger.Publish(new RemoteGalleryNavigateRequest());
        }

        /// <summary>
        /// Retries only when the plugged-in model matches. It runs the same existing-account check
        /// as the initiate request before provisioning again. Events are re-hooked in every case
        /// because RaiseDesktopServicesError unhooked them. _delayCompleteTimer must already exist,
        /// so an initiate request must have run before this.
        /// </summary>
        public void HandleErrorOKClick()
        {
            if (IsMatchingRemoteModelConnected())
            {
                if (!GlobalState.ActiveRemote.ComputedProductSerial.Contains(RemoteCommunicator.ActiveUnit.Guid) && IsSameRemoteAlreadyAddedIntoAccount())
                {
                    IsRemoteConnected = false;
                    IsExistingRemoteInAccountConnected = true;
                }
                else
                {
                    ProvisionUnitAndResolveSyncConflict();
                }
            }
            //doing again to hook events for error scenario
            HookEvents();
            //Since other events are hooked, syncing has succeeded but completion event is not firing
            _delayCompleteTimer.Tick -= DelayCompleteTimer_Tick;
            // Removing before adding leaves exactly one Tick handler, even if the handler was
            // still attached.
            _delayCompleteTimer.Tick += DelayCompleteTimer_Tick;
            IsErrorDialogOpen = false;
        }

        /// <summary>
        /// Order matters here. BlockerMode is set first, then the timer and texts are rebuilt.
        /// IsRemoteConnected is computed next, and that call can open the hub popup as a side
        /// effect. Events are then re-hooked before any provisioning starts. A null message keeps
        /// the previous BlockerMode.
        /// </summary>
        public void HandleSyncConflictCheckInitiateRequest(InitiateSyncConflictCheckRequest message)
        {
            UIStateHelper.HideBusy();
            if (message != null)
            {
                BlockerMode = message.BlockerMode;
            }
            this.InitializeTimer();
            this.InitializeResources();
            GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = false;
            this.IsRemoteConnected = IsMatchingRemoteModelConnected();
            this.IsSyncRequired = GlobalState.Account.SyncRequired;
            LooseChangesAccepted = false;
            //Patch to hook events once again after coming from gallery
            UnHookEvents();
            HookEvents();
            // Reading ActiveUnit.Guid here is safe only because IsRemoteConnected was just set
            // true, which requires a non-null ActiveUnit, and && short-circuits otherwise. A unit
            // whose GUID is not in the active remote's serial but is found in an account gets the
            // warning instead of provisioning.
            if (this.IsRemoteConnected && !GlobalState.ActiveRemote.ComputedProductSerial.Contains(RemoteCommunicator.ActiveUnit.Guid) && IsSameRemoteAlreadyAddedIntoAccount())
            {
                this.IsRemoteConnected = false;
                this.IsExistingRemoteInAccountConnected = true;
            }
            else if (this.IsRemoteConnected)
            {
                this.ProvisionUnitAndResolveSyncConflict();
            }
        }

        /// <summary>
        /// Removes its own subscription, so it handles a single device-info reply. When the
        /// "Response" property still yields pairings after unsupported ones are filtered out, the
        /// warning texts are shown instead of provisioning. An error reply or an empty or null
        /// pairing list goes straight to provisioning.
        /// </summary>
        private void RemoteCommunicator_GetDeviceInfoCompleted(object sender, Driver.DesktopServiceEventArgs e)
        {

            this.RemoteCommunicator.GetDeviceInfoCompleted -= this.RemoteCommunicator_GetDeviceInfoCompleted;
            ClientSideLogger.Log(TargetOperation.LoadingDeviceInfo, UserEventType.OperationSystem, TargetType.Setup, SubType.DevelopmentMode, new NameValuePair() { Name = "Comment", Value = "SyncConflictCheckViewModel : RemoteCommunicator_GetDeviceInfoCompleted" });
            UIStateHelper.HideTopMostBusy();
            if (e.Error == null)
            {
                var pairings = ModelNameUtil.FilterOutUnsupportedPairings(this.RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (pairings != null && pairings.Count > 0)
                {
                    this.IsRemoteConnected = false;
                    this.IsExistingRemoteInAccountConnected = true;
                    CautionText = Resources.SyncConflictCheckView.AlertHeader;
                    IncorrectRemoteText = Resources.SyncConflictCheckView.UpgradedJuniperConnectedWarningText1;
                }
                else
                {
                    ProvisionUnitAndResolveSyncConflict();
                }
            }
            else
            {
                ProvisionUnitAndResolveSyncConflict();
            }
        }

        /// <summary>
        /// Sets the device-flow flag to true before closing with SyncNow; HandleConflictLaterClick
        /// sets the same flag to false.
        /// </summary>
        public void HandleSyncClick()
        {
            GlobalState.SetValue<bool>("/martiniWeb/IsDeviceFlowFromSync", true);
            PublishCloseRequest(SyncConflictUserDecision.SyncNow);
        }

        public void HandleConflictLaterClick()
        {
            GlobalState.SetValue<bool>("/martiniWeb/IsDeviceFlowFromSync", false);
            PublishCloseRequest(SyncConflictUserDecision.IgnoreChanges);
        }
        public void HandleCancelToGalleryClick()
        {
            PublishCloseRequest(SyncConflictUserDecision.ReturnToGallery);
        }

        public void HandleLooseChangesAcceptedClick()
        {
            LooseChangesAccepted = true;
        }

        /// <summary>
        /// Returns true when the account's active remote serial equals the unit GUID. Otherwise the
        /// result depends on the active remote's mode. In HUB mode it is true when any PORTABLE
        /// remote in the account has that serial. In BROADCASTER mode it is true when a CLIENT
        /// remote has that serial and a HubRemoteId equal to the active remote's Id. Any other
        /// mode, or a null active remote, returns false.
        /// </summary>
        private bool IsSameUnitAlreadyInHousehold(Data.Web.Account account)
        {
            bool isSameUnitAdded = false;
            Data.Web.Remote connected = account.ActiveRemote;
            if (account.ActiveRemote != null && account.ActiveRemote.ComputedProductSerial.Equals(RemoteCommunicator.ActiveUnit.Guid))
            {
                isSameUnitAdded = true;
            }
            else if(account.ActiveRemote != null)
            {
                switch (account.ActiveRemote.Mode)
                {
                    case (int)Data.Web.REMOTE_MODE.HUB:
                        // This is a full-string Equals on the serial, while the callers test the
                        // active remote's ComputedProductSerial with Contains.
                        isSameUnitAdded = account.Remotes.Any(r => r.ComputedProductSerial.Equals(RemoteCommunicator.ActiveUnit.Guid) && r.Mode == (int)Data.Web.REMOTE_MODE.PORTABLE);
                        break;
                    case (int)Data.Web.REMOTE_MODE.BROADCASTER:
                        isSameUnitAdded = account.Remotes.Any(r => r.ComputedProductSerial.Equals(RemoteCommunicator.ActiveUnit.Guid) && r.HubRemoteId == Convert.ToInt64(connected.Id.Value) && r.Mode == (int)Data.Web.REMOTE_MODE.CLIENT);
                        break;
                }

            }
            return isSameUnitAdded;
        }

        /// <summary>
        /// Checks every account in GlobalState.Accounts. When several match, the last matching
        /// account's remote name is the one used. The caution and incorrect-remote texts are
        /// changed only when a match is found, so their earlier values stay otherwise. Example: the
        /// unit is found under an account whose remote is named A, and the current account's remote
        /// is B; CautionText then names A and IncorrectRemoteText names A and B.
        /// </summary>
        private bool IsSameRemoteAlreadyAddedIntoAccount()
        {
            bool isSameRemoteAlreadyAddedIntoAccount = false;
            string connectedRemoteName = string.Empty;
            string accountRemoteName = string.Empty;
            GlobalState.Accounts.ToList().ForEach(account =>
            {
                if (IsSameUnitAlreadyInHousehold(account))
                {
                    isSameRemoteAlreadyAddedIntoAccount = true;
                    connectedRemoteName = GlobalState.GetRemoteName(account);
                }

            });
            if (isSameRemoteAlreadyAddedIntoAccount)
            {
                accountRemoteName = GlobalState.GetRemoteName(GlobalState.Account);
                this.CautionText = string.Format(Resources.SyncConflictCheckView.CautionText, connectedRemoteName);
                IncorrectRemoteText = string.Format(Resources.SyncConflictCheckView.AlreadyExistingRemoteText, connectedRemoteName, accountRemoteName);
            }
            return isSameRemoteAlreadyAddedIntoAccount;
        }

        /// <summary>
        /// Creates a fresh timer and attaches one Tick handler. DelayCompleteTimer_Tick stops the
        /// timer, so each Start produces a single tick after 1750 ms.
        /// </summary>
        private void InitializeTimer()
        {
            _delayCompleteTimer = new DispatcherTimer();
            _delayCompleteTimer.Interval = TimeSpan.FromMilliseconds(1750);
            _delayCompleteTimer.Tick += DelayCompleteTimer_Tick;
        }

        /// <summary>
        /// The busy indicator shown here is hidden in
        /// LoginController_UpdateGlobalStateValuesCompleted. When put commands were reported,
        /// completion waits for the LoginController event after GetUpdatedDeviceData. Otherwise the
        /// handler is called directly with null arguments, which it ignores.
        /// </summary>
        private void OnSyncConflictResolved()
        {
            UIStateHelper.ShowBusy();
            if (dsOperationCompletedEventArgs != null && dsOperationCompletedEventArgs.HavingPutCommands)
            {
            GlobalState.SetValue<bool>("/martiniWeb/syncConflicProfileUpdatetHandled", true);
            this.LoginController.GetUpdatedDeviceData();
            GlobalState.SetValue<bool>("/martiniWeb/hasUserOptedToFixDevicesLater", false);
            }
            else
            {
                LoginController_UpdateGlobalStateValuesCompleted(null, null);
            }

        }

        /// <summary>
        /// Returns early, only hiding the busy indicator, when the account needs a sync or blocker
        /// mode is set; in those cases the user must decide instead. Otherwise it needs an active
        /// unit. The manager is deactivated and activated again before
        /// UpdateProvisionSupportedRemote(false), and the result comes back through
        /// OnDSReProvisioningCompleted or OnDSProvisionVerified.
        /// </summary>
        private void ProvisionUnitAndResolveSyncConflict()
        {
            ClientSideLogger.Log(TargetOperation.OpeningView, UserEventType.OperationSystem, TargetType.Setup, SubType.Miscellaneous, new NameValuePair() { Name = "ProvisionUnitAndResolveSyncConflict" });
            if (GlobalState.Account.SyncRequired || BlockerMode)     {
                SmartDispatcher.BeginInvoke(() => { UIStateHelper.HideBusy(); });
                return;
            }

            if (null != this.RemoteCommunicator && null != this.RemoteCommunicator.ActiveUnit)
            {
                // Skin "99" with firmware starting "1.1" sets Conflict_Sync_InProgress to true.
                // Every other unit resets it to false, so the flag never keeps a value from a
                // previous unit.
                if (this.RemoteCommunicator.ActiveUnit.Skin.Equals("99") && this.RemoteCommunicator.ActiveUnit.FirmwareVersion.StartsWith("1.1"))
                {
                    ClientSideLogger.Log(TargetOperation.OpeningView, UserEventType.OperationSystem, TargetType.Setup, SubType.Miscellaneous, new NameValuePair() { Name = "ProvisionUnitAndResolveSyncConflict: TouchSyncConflictInProgress", Value = "True" });
                    GlobalState.SetValue<bool>("martiniWeb/Conflict_Sync_InProgress", true);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.OpeningView, UserEventType.OperationSystem, TargetType.Setup, SubType.Miscellaneous, new NameValuePair() { Name = "ProvisionUnitAndResolveSyncConflict: TouchSyncConflictInProgress", Value = "false" });
                    GlobalState.SetValue<bool>("martiniWeb/Conflict_Sync_InProgress", false);
                }

                // Setting this also refreshes Title to the synchronization-wait text through
                // InitializeResources.
                this.IsRemoteConnected = true;
                this.RemoteUpdateManager.Deactivate();
                this.RemoteUpdateManager.Activate();
                this.RemoteUpdateManager.UpdateProvisionSupportedRemote(false);
            }
            else
            {
                SmartDispatcher.BeginInvoke(() => { UIStateHelper.HideBusy(); });
                return;
            }
        }

        /// <summary>
        /// Rebuilds every text that depends on connection state or on the account's remote name.
        /// The IsRemoteConnected setter calls it again so Title follows the flag.
        /// </summary>
        private void InitializeResources()
        {
            Title = this.IsRemoteConnected ? Resources.SyncConflictCheckView.SyncronizationWaitMainTitle : Resources.SyncConflictCheckView.RemoteNotConnectedMainTitle;
            ConnectRemoteDisconnectHubText = string.Format(Resources.SyncConflictCheckView.ConnectRemoteDisconnectHubText, GlobalState.Product.DisplayName);
            string accountRemoteName = GlobalState.GetRemoteName(GlobalState.Account);
            SyncRequiredInfo1 = string.Format(Resources.SyncConflictCheckView.SyncRequired_Info1, accountRemoteName);
            NoSyncRequiredInfo1 = string.Format(Resources.SyncConflictCheckView.NoSyncRequired_Info1, accountRemoteName);
            RemoteDisconnectedBlockerInfo = string.Format(Resources.SyncConflictCheckView.RemoteDisconnectedBlockerInfo, accountRemoteName);
        }

        /// <summary>
        /// Has side effects. A skin "97" unit, with an active remote that is not in BROADCASTER
        /// mode and the GlobalState product check passing, loads both popup images, opens the hub
        /// popup and returns false. Any other unit matches when its Skin string equals the active
        /// remote's SkinId converted to a string. No active unit gives false.
        /// </summary>
        private bool IsMatchingRemoteModelConnected()
        {
            if (this.RemoteCommunicator.ActiveUnit != null && GlobalState.ActiveRemote.Mode != (int)Data.Web.REMOTE_MODE.BROADCASTER && GlobalState.IsHarmonyTouchPlus() && this.RemoteCommunicator.ActiveUnit.Skin.Equals("97"))
            {
                ConnectRemoteImagePath = new Data.Web.RemoteManager.BackgroundImage()
                {
                    ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(connectRemoteImageUri, UriKind.RelativeOrAbsolute)),
                    ImageKey = "ConnectRemoteImage",
                }.ImageSource;

                DisconnectHubImagePath = new Data.Web.RemoteManager.BackgroundImage()
                {
                    ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(disconnectHubImageUri, UriKind.RelativeOrAbsolute)),
                    ImageKey = "DisconnectHubImage",
                }.ImageSource;
                IsHubConnectedInJrfNonWifiModePopupOpen = true;

                return false;
            }
            else if (this.RemoteCommunicator != null && this.RemoteCommunicator.ActiveUnit != null)
            {
                return this.RemoteCommunicator.ActiveUnit.Skin.Equals(GlobalState.ActiveRemote.SkinId.ToString());
            }
            else
            {
                return false;
            }
        }

        protected void HttpProxyCancelled(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes the UnitInitialized handler so a re-plug during the completion delay does not
        /// start provisioning again. On success the result is stored and the delay timer starts. On
        /// failure the UI updates run through SmartDispatcher.
        /// </summary>
        protected void HttpProxyCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            this.RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(this.RemoteCommunicator_UnitInitialized);
            if (e.Exception == null && e.Success)
            {
                this.dsOperationCompletedEventArgs = e;
                _delayCompleteTimer.Start();
            }
            else
            {
                SmartDispatcher.BeginInvoke(
                   () =>
                   {
                       // A missing description or an empty Line1 is filled with the generic sync
                       // error text, so RaiseDesktopServicesError always opens the dialog.
                       // Example: Success false with a null Exception yields a new description
                       // whose Line1 is SyncErrorDescription.
                       IsRemoteConnected = false;
                       if (e.Exception == null)
                       {
                           e.Exception = new DsErrorDescription();
                       }

                       if (string.IsNullOrEmpty(e.Exception.Line1))
                       {
                           e.Exception.Line1 = Resources.SyncConflictCheckView.SyncErrorDescription;
                       }
                       //Since other events are hooked, syncing has failed but completion event is firing and dialogue showing broken results
                       _delayCompleteTimer.Tick -= DelayCompleteTimer_Tick;
                      this.RaiseDesktopServicesError(e.Exception);
                   });
            }
        }

        /// <summary>
        /// Stops the timer first so it fires only once. It then deactivates the manager and
        /// completes resolution, just as the immediate success paths do.
        /// </summary>
        protected void DelayCompleteTimer_Tick(object sender, EventArgs e)
        {
            _delayCompleteTimer.Stop();
            this.RemoteUpdateManager.Deactivate();
            this.OnSyncConflictResolved();
        }

        /// <summary>
        /// The success branch matches HttpProxyCompleted's, but completes at once without the timer
        /// delay. The failure branch fills in a missing description the same way so the error
        /// dialog always opens.
        /// </summary>
        protected void RemoteUpdateManager_OnDSReProvisioningCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            if (e.Exception == null && e.Success)
            {
                this.RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(this.RemoteCommunicator_UnitInitialized);
                this.RemoteUpdateManager.Deactivate();
                this.OnSyncConflictResolved();
            }
            else
            {
                IsRemoteConnected = false;
                if (e.Exception == null)
                {
                    e.Exception = new DsErrorDescription();
                }

                if (string.IsNullOrEmpty(e.Exception.Line1))
                {
                    e.Exception.Line1 = Resources.SyncConflictCheckView.SyncErrorDescription;
                }

                this.RaiseDesktopServicesError(e.Exception);
            }
        }

        /// <summary>
        /// When the unit reports it is already provisioned, a background HttpProxy job runs under a
        /// new session GUID and the remote language. Its completion goes to HttpProxyCompleted. A
        /// null argument or a unit that is not yet provisioned skips the job and completes at once.
        /// </summary>
        protected void RemoteUpdateManager_OnDSProvisionVerified(object sender, DSOperationCompletedEventArgs e)
        {
            if (e != null && e.IsAlreadyProvisioned)
            {
                _httpProxy = new HttpProxy();
                _httpProxy.SessionId = System.Guid.NewGuid();
                _httpProxy.CurrentCultureInfo = GlobalState.RemoteLanguage;
                _httpProxy.BackgroundOperationType = BackgroundWorkerOperationType.ProvisionVerified;
                this.HookBackgroundWorkerEvents();
                _httpProxy.Start();
            }
            else
            {
                this.RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(this.RemoteCommunicator_UnitInitialized);
                this.RemoteUpdateManager.Deactivate();
                this.OnSyncConflictResolved();
            }
        }

        protected void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
        }

        /// <summary>
        /// An error or a null unit marks the view disconnected. When the skin matches, the
        /// existing-account check runs first. Blocker mode then closes the view, and otherwise
        /// provisioning runs only while SyncConflictHandled is false. A mismatched skin opens the
        /// hub popup only in the skin "97" case; any other mismatch leaves the state as it was.
        /// </summary>
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (e.Error == null && e.Unit != null)
            {
                if (e.Unit.Skin.Equals(GlobalState.ActiveRemote.SkinId.ToString()))
                {
                    if (!GlobalState.ActiveRemote.ComputedProductSerial.Contains(e.Unit.Guid) && IsSameRemoteAlreadyAddedIntoAccount())
                    {
                        IsRemoteConnected = false;
                        IsExistingRemoteInAccountConnected = true;
                    }
                    else
                    {
                        IsRemoteConnected = true;
                        if (BlockerMode)
                        {
                            PublishCloseRequest(SyncConflictUserDecision.StayInActiveView);
                        }
                        else if(!GlobalState.ActiveRemoteStateInfo.SyncConflictHandled)
                        {
                            this.ProvisionUnitAndResolveSyncConflict();
                        }
                    }
                }
                else if(null != e.Unit && GlobalState.ActiveRemote.Mode != (int)Data.Web.REMOTE_MODE.BROADCASTER && GlobalState.IsHarmonyTouchPlus() && e.Unit.Skin.Equals("97"))
                {
                    ConnectRemoteImagePath = new Data.Web.RemoteManager.BackgroundImage()
                    {
                        ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(connectRemoteImageUri, UriKind.RelativeOrAbsolute)),
                        ImageKey = "ConnectRemoteImage",
                    }.ImageSource;

                    DisconnectHubImagePath = new Data.Web.RemoteManager.BackgroundImage()
                    {
                        ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(disconnectHubImageUri, UriKind.RelativeOrAbsolute)),
                        ImageKey = "DisconnectHubImage",
                    }.ImageSource;
                    IsHubConnectedInJrfNonWifiModePopupOpen = true;

                }
            }
            else
            {
                IsRemoteConnected = false;
            }
        }

        /// <summary>
        /// True only when a unit is active and the communicator reports no operation in progress.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return (this.RemoteCommunicator.ActiveUnit != null && !this.RemoteCommunicator.Operating);
        }

        /// <summary>
        /// Clears SyncConflictHandled so the next UnitInitialized provisions again. It also resets
        /// every connection-dependent flag, which closes the warning and the hub popup.
        /// </summary>
        protected void RemoteCommunicator_UnitUnplugged(object sender, EventArgs e)
        {
            Title = Resources.SyncConflictCheckView.RemoteNotConnectedMainTitle;
            this.RemoteUpdateManager.Deactivate();
            GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = false;
            IsRemoteConnected = false;
            IsExistingRemoteInAccountConnected = false;
            IsHubConnectedInJrfNonWifiModePopupOpen = false;
        }

        /// <summary>
        /// Removes the timer's Tick handler so a tick still pending cannot run resolution a second
        /// time. Marking the conflict handled stops UnitInitialized from provisioning again. The
        /// busy indicator shown in OnSyncConflictResolved is hidden here.
        /// </summary>
        protected void LoginController_UpdateGlobalStateValuesCompleted(object sender, EventArgs e)
        {
            _delayCompleteTimer.Tick -= DelayCompleteTimer_Tick;
            GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = true;
            UIStateHelper.HideBusy();
            PublishCloseRequest(SyncConflictUserDecision.StayInActiveView);
        }

        /// <summary>
        /// Unhooks all events before publishing so this instance stops reacting once the view
        /// closes. The constructor's Messenger subscription stays in place, so a later initiate
        /// request hooks everything again.
        /// </summary>
        private void PublishCloseRequest(SyncConflictUserDecision syncConflictUserDecision)
        {
            this.UnHookEvents();
            Messenger.Publish(new SyncConflictCheckViewCloseRequest(syncConflictUserDecision));
        }

        #endregion
    }
}
