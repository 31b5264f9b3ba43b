/*
 * Holds the bindable state for a remote sync screen, and part of the sync flow, in one view model.
 * Each property setter stores its value and raises PropertyChanged. The RemoteStatus setter drives
 * the flow. It clears retry counters on Ready, ignores changes once a Touch Plus hub is connected
 * or its sync has finished, and sets completion text when progress reaches 100. When
 * CanReadyToSync allows it, the setter starts either button map regeneration or SyncRemote.
 * Services arrive by Ninject property injection, so RemoteUpdateManager is built lazily on first
 * read, after injection has filled them.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

/// <summary>
/// File Name: RemoteSyncUserControlModel.cs
/// Description: View Model for RemoteSyncUserControl User Control
/// </summary>

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Constants = Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel, INotifyPropertyChanged, Library.WFM.Core.Views.IGuidableOperation
    {
        /// <summary>
        /// Progress is a percentage. The RemoteStatus and IsRemoteConnected setters compare
        /// ProgressValue with this value to detect a finished sync, and SyncProgress divides by it
        /// to format the percent text.
        /// </summary>
        const int MaximumProgressValue = 100;
        private const string LocaleIdNotImplemented = "Not Implemented";
        private const string IS_WIFI_ENABLED = "IsWiFiEnabled";
        HttpProxy httpProxy;
        bool m_IsRemoteReady;
        int previousDownloadState;
        ObservableCollection<RemoteSetting> remoteSettings;
        public const int maxRetryAttempt = 6;
        /// <summary>
        /// Set back to 0 by the RemoteStatus setter whenever the status becomes Ready, so each
        /// ready cycle counts its retries from zero.
        /// </summary>
        public int retryTimeoutCounter = 0;
        public const int maxFWUpgradeTimeOut = 60;
        /// <summary>
        /// Also cleared on Ready in the RemoteStatus setter, along with retryTimeoutCounter and
        /// isSyncAlreadyCalled.
        /// </summary>
        public int retryFWStatusPollingCounter = 0;
        public event EventHandler<EventArgs<DsErrorDescription>> OnDesktopServicesError;
        public event EventHandler<EventArgs<string>> OnCompilationError;
        public event EventHandler<EventArgs> OnDownloadComplete;
        public event EventHandler<EventArgs<Exception>> OnUnhandledException;
        public event EventHandler<EventArgs<SyncFailureType>> OnHubSyncFailure;
        public DownloadContentPercentage contentPercentage;

        /// <summary>
        /// Built by a field initializer with both arguments null. Initializers run during
        /// construction, before Ninject fills the injected properties, so none of those services
        /// can reach this instance here.
        /// </summary>
        RemoteDiagnosticsManager RemoteDiagnosticsManager = new RemoteDiagnosticsManager(null, null);
        protected Account m_Account;
        /// <summary>
        /// Ninject sets the injected properties after the constructor returns. They are null in the
        /// constructor and in field initializers, which is why RemoteUpdateManager reads them only
        /// on first access.
        /// </summary>
        [Ninject.Core.Inject]
        public IWebAccountManager AccountManager { get; set; }
        protected ObservableCollection<long> m_AccountRemoteIds;
        [Ninject.Core.Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }
        [Ninject.Core.Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }
        [Ninject.Core.Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }
        [Ninject.Core.Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        /// <summary>
        /// Has the same interface type as UserAccountDirector but is injected separately; this one
        /// is the instance the lazy RemoteUpdateManager receives.
        /// </summary>
        [Ninject.Core.Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }
        [Ninject.Core.Inject]
        public IWebCompileManager WebCompileManager { get; set; }
        [Ninject.Core.Inject]
        public IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }
        public Dispatcher UIThreadDispatcher { get; set; }
        public DsErrorDescription ErrorDescription { get; set; }
        public bool CommError { get; set; }
        public bool IsUpgradingHarmonyTouchWithWifi;
        public bool IsUpgradingHarmonyTouchWithoutWifi;
        public bool IsUpgradingHarmonyTouchUnit;
        string m_CompilerErrorFaqUri;
        private int spriteSlotToUnpair;
        private int jrfSlotToUnpair;
        /// <summary>
        /// Reset to false when RemoteStatus becomes Ready, so a new ready state allows another sync
        /// call.
        /// </summary>
        private bool isSyncAlreadyCalled = false;

        public string CorouselSpriteButtonText2
        {
            get
            {
                // Inserts the current product's display name into the localized carousel text, so
                // the text follows whichever product GlobalState holds when the binding reads it.
                return string.Format(MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.Corousel_SpriteButton_Text2, GlobalState.Product.DisplayName);
            }
        }

        /// <summary>
        /// Get or set  CompilerErrorFaqUri 
        /// </summary>

        public string CompilerErrorFaqUri
        {
            get
            {
                return m_CompilerErrorFaqUri;
            }
            set
            {
                // Skips both the store and the notification when the value is unchanged, so
                // rebinding the same URI raises no event.
                if (m_CompilerErrorFaqUri != value)
                {
                    m_CompilerErrorFaqUri = value;
                    RaisePropertyChanged("CompilerErrorFaqUri");
                }
            }
        }



        /// <summary>
        /// Get or set  RemoteStatus 
        /// </summary>
        Constants.RemoteStatus m_RemoteStatus;

        /// <summary>
        /// Central state switch of the screen. Setting a value may change titles, button states and
        /// progress visibility, and may start a sync, in the order traced below.
        /// </summary>
        public Constants.RemoteStatus RemoteStatus
        {
            get
            {
                return m_RemoteStatus;
            }

            set
            {
                // Only a real change does anything. Assigning the current status again is a no-op,
                // so it can never trigger a second SyncRemote.
                if (m_RemoteStatus != value)
                {
                    // The counters are cleared before any of the early returns below. Even when a
                    // later guard discards the new status, a Ready report still resets them.
                    if (value == Constants.RemoteStatus.Ready)
                    {
                        isSyncAlreadyCalled = false;
                        retryTimeoutCounter = 0;
                        retryFWStatusPollingCounter = 0;
                    }

                    // Once the active unit is a hub connected in a Touch Plus account, or the
                    // Touch Plus sync has completed, every status change is dropped. The value is
                    // not stored and no notification is raised.
                    if ((this.IsHubConnectedInHarmonyTouchPlusAccount(RemoteCommunicator.ActiveUnit)) || this.m_HarmonyTouchPlusSyncCompleted)
                    {
                        return;
                    }
                    // At 100 percent the completion title is chosen. On a button-remapping product
                    // with an active Harmony Touch, the hub firmware flag picks the title: false
                    // gives RemoteHubUpgradeTitle, true gives RemoteUpgradeTitle. Any other
                    // product gets SyncCompleted, and the description is the same in every case.
                    if (ProgressValue == MaximumProgressValue)
                    {
                        if (GlobalState.Product.HasCapability(SupportedCapability.ButtonRemapping) && GlobalState.IsActiveRemoteHarmonyTouch())
                        {
                            if (!GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired"))
                            {
                                Title = Tasks_Remote_RemoteSync_RemoteSyncUserControl.RemoteHubUpgradeTitle;
                            }
                            else
                            {
                                Title = Tasks_Remote_RemoteSync_RemoteSyncUserControl.RemoteUpgradeTitle;
                            }
                        }
                        else
                        {
                            Title = Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted;

                        }
                        Description = Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleteDescription;
                    }
                    // After completion on a product without sprite images, only Completed is
                    // accepted. For example, an UnPlugged report arriving at 100 percent returns
                    // here, leaving the stored status and the button states as they were.
                    if (ProgressValue == MaximumProgressValue && !GlobalState.Product.HasCapability(SupportedCapability.SpriteImages))
                    {
                        // Products with EzplusEzmacroEzsim, or an Ultimate configuration, show the
                        // maximum progress value. This is set before the switch, so it happens
                        // even when the status is then rejected.
                        if (GlobalState.Product.HasCapability(SupportedCapability.EzplusEzmacroEzsim) || GlobalState.IsHarmonyUltimateConfiguration)
                        {
                            IsMaxProgressValueVisible = true;
                        }
                        switch (value)
                        {
                            case Constants.RemoteStatus.Completed:
                                break;
                            default:
                                return;
                        }

                    }
                    // The status is stored and announced before CanReadyToSync runs, so bindings
                    // and that check both see the new value before a sync may start.
                    m_RemoteStatus = value;
                    RaisePropertyChanged("RemoteStatus");

                    // When a sync can start, Cancel is disabled and Next enabled. A remote
                    // upgrading from MP firmware on a product with sprite images or
                    // EzplusEzmacroEzsim regenerates button maps instead of syncing directly;
                    // every other case calls SyncRemote.
                    if (CanReadyToSync())
                    {
                        CancelButtonState = GuidedFlowCommandState.Disabled;
                        NextButtonState = GuidedFlowCommandState.Enabled;
                        // The entry for the active remote is checked for null before its upgrade
                        // flag is read.
                        if (remotesStateInfo[GlobalState.ActiveRemote.Id] != null && remotesStateInfo[GlobalState.ActiveRemote.Id].IsHTouchUpgradingFromMpFw)
                        {
                            if (GlobalState.Product.HasCapability(SupportedCapability.SpriteImages) || GlobalState.Product.HasCapability(SupportedCapability.EzplusEzmacroEzsim))
                            {
                                RegenerateButtonMaps();
                            }
                            else
                            {
                                SyncRemote();
                            }
                        }
                        else
                        {
                            SyncRemote();
                        }
                    }
                    else if (value == Constants.RemoteStatus.UnPlugged)
                    {
                        // When unplugged, the user can cancel out but not advance. The Next button
                        // stays disabled until a later status passes CanReadyToSync.
                        CancelButtonState = GuidedFlowCommandState.Enabled;
                        NextButtonState = GuidedFlowCommandState.Disabled;
                    }
                }
            }
        }

        /// <summary>
        /// Get or set  ReadyForUpdate 
        /// </summary>
        bool m_RemoteReadyForUpdate;

        /// <summary>
        /// Only this class can set the value, and every assignment notifies, even when the value is
        /// unchanged.
        /// </summary>
        public bool RemoteReadyForUpdate
        {
            get
            {
                return m_RemoteReadyForUpdate;
            }

            private set
            {
                m_RemoteReadyForUpdate = value;
                RaisePropertyChanged("RemoteReadyForUpdate");
            }
        }

        /// <summary>
        /// Get or set  SyncProgress 
        /// </summary>

        public string SyncProgress
        {
            get
            {
                //Changed. RTL in Hebrew.
                //Done based on that only percentage symbol(%) and button number ("Button number showing in commands with DownloadResourceUrl count") has RTL (Like {20%}) so when added progress percentage(20%)
                //with  value in other statements(like ",Downloading Command image...") then % and button number not occurring in proper position.

                string perStr = (m_ProgressValue / 100f).ToString("P0", System.Threading.Thread.CurrentThread.CurrentCulture);

                // The localized SyncProgress resource receives the already formatted percentage as
                // its single argument.
                return string.Format(MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncProgress, perStr);
            }
        }



        string m_ProgressBarMargin;

        public string ProgressBarMargin
        {
            get
            {
                return m_ProgressBarMargin;
            }

            set
            {
                // Unchanged values return early, so no redundant notification reaches the view.
                if (m_ProgressBarMargin == value)
                {
                    return;
                }
                m_ProgressBarMargin = value;
                RaisePropertyChanged("ProgressBarMargin");
            }
        }


        int m_ProgressValue;

        public int ProgressValue
        {
            get
            {
                return m_ProgressValue;
            }

            set
            {
                if (m_ProgressValue == value)
                {
                    return;
                }
                // SyncProgress is derived from m_ProgressValue and has no setter, so it is
                // announced here as well. Without this, the bound percent text would lag behind
                // the bar.
                m_ProgressValue = value;
                RaisePropertyChanged("ProgressValue");
                RaisePropertyChanged("SyncProgress");
            }
        }



        public Calbelia.Harmony.Web.Data.Web.Remote CurrrentActiveRemote
        {
            get
            {
                // Reading this goes through the RemoteUpdateManager getter, so the first read
                // creates the manager if none exists yet.
                return RemoteUpdateManager.ActiveRemote;
            }
        }
        string m_hubInfoText;
        public string HubInfoText
        {
            get
            {
                return m_hubInfoText;
            }
            set
            {
                m_hubInfoText = value;
                RaisePropertyChanged("HubInfoText");
            }
        }
        bool m_isGuidedFlow;

        public bool IsGuidedFlow
        {
            get
            {
                return m_isGuidedFlow;
            }

            set
            {
                m_isGuidedFlow = value;
                RaisePropertyChanged("IsGuidedFlow");
            }
        }
        bool m_IsTempletonRemote;

        public bool IsTempletonRemote
        {
            get
            {
                return m_IsTempletonRemote;
            }

            set
            {
                m_IsTempletonRemote = value;
                RaisePropertyChanged("IsTempletonRemote");
            }
        }


        string m_TempletonRemoteMargin;

        public string TempletonRemoteMargin
        {
            get
            {
                return m_TempletonRemoteMargin;
            }

            set
            {
                m_TempletonRemoteMargin = value;
                RaisePropertyChanged("TempletonRemoteMargin");
            }
        }


        public string UserControlTitle
        {
            get
            {
                // The guided-flow title is returned when m_isGuidedFlow is true; otherwise the
                // standard title.
                if (m_isGuidedFlow)
                {
                    return Tasks_Remote_RemoteSync_RemoteSyncUserControl.GuidedFlowTitle;
                }
                return Tasks_Remote_RemoteSync_RemoteSyncUserControl.Title;
            }
        }
        Calbelia.Harmony.Web.Library.Models.RemoteUpdate.RemoteUpdateManager m_RemoteUpdateManager;

        /// <summary>
        /// Built on first read from the injected services and the IsGuidedFlow value at that
        /// moment. The bool is copied in, so later changes to IsGuidedFlow do not reach an existing
        /// manager until it is cleared to null and rebuilt.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (m_RemoteUpdateManager == null)
                {
                    // Must not be reached before injection completes, or the manager receives null
                    // services.
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, State, WebRemoteManager, WebUserAccountDirector, 
                        WebCompileManager, AccountManager, IsGuidedFlow);
                }
                return m_RemoteUpdateManager;
            }

            set
            {
                // Events are disconnected only when an existing manager is cleared to null.
                // Assigning a different non-null manager replaces the field without disconnecting
                // the old one.
                if (value == null && m_RemoteUpdateManager != null)
                {
                    DisconnectRemoteUpdateManagerEvents();
                }
                m_RemoteUpdateManager = value;
            }
        }


        bool isImpersonated = false;

        public bool IsImpersonated
        {
            get
            {
                return this.isImpersonated;
            }
            set
            {
                this.isImpersonated = value;
                RaisePropertyChanged("IsImpersonated");
            }
        }

        bool enableCompileEZSim = false;

        public bool EnableCompileEZSim
        {
            get
            {
                return this.enableCompileEZSim;
            }
            set
            {
                this.enableCompileEZSim = value;
                RaisePropertyChanged("EnableCompileEZSim");
            }
        }

        bool enableDownloadEZSim = false;

        public bool EnableDownloadEZSim
        {
            get
            {
                return this.enableDownloadEZSim;
            }
            set
            {
                this.enableDownloadEZSim = value;
                RaisePropertyChanged("EnableDownloadEZSim");
            }
        }

        string simulationDownloadUrl;

        public string SimulationDownloadUrl
        {
            get
            {
                return this.simulationDownloadUrl;
            }
            set
            {
                this.simulationDownloadUrl = value;
                RaisePropertyChanged("SimulationDownloadUrl");
            }
        }

        bool _enableCorosel = false;
        /// <summary>
        /// For LE-type remotes the carousel is forced off whatever value is assigned, and the
        /// notification still fires, so the view reads false.
        /// </summary>
        public bool EnableCorosel
        {
            get
            {
                return this._enableCorosel;
            }
            set
            {
                this._enableCorosel = value;
                if (IsLERemoteSync)
                    this._enableCorosel = false;
                RaisePropertyChanged("EnableCorosel");
            }
        }

        bool _enableCoroselForSpriteImage1 = false;
        public bool EnableCoroselForSpriteImage1
        {
            get
            {
                return this._enableCoroselForSpriteImage1;
            }
            set
            {
                this._enableCoroselForSpriteImage1 = value;
                RaisePropertyChanged("EnableCoroselForSpriteImage1");
            }
        }

        bool _hasHubSyncFailed = false;
        public bool HasHubSyncFailed
        {
            get
            {
                return _hasHubSyncFailed;
            }
            set
            {
                _hasHubSyncFailed = value;
                RaisePropertyChanged("HasHubSyncFailed");
            }
        }

        string _hubSyncErrorPopupHeaderText;
        public string HubSyncErrorPopupHeaderText
        {
            get
            {
                return _hubSyncErrorPopupHeaderText;
            }
            set
            {
                _hubSyncErrorPopupHeaderText = value;
                RaisePropertyChanged("HubSyncErrorPopupHeaderText");
            }
        }

        string _hubSyncErrorPopupContentLine1;
        public string HubSyncErrorPopupContentLine1
        {
            get
            {
                return _hubSyncErrorPopupContentLine1;
            }
            set
            {
                _hubSyncErrorPopupContentLine1 = value;
                RaisePropertyChanged("HubSyncErrorPopupContentLine1");
            }
        }

        string _hubSyncErrorPopupContentLine2;
        public string HubSyncErrorPopupContentLine2
        {
            get
            {
                return _hubSyncErrorPopupContentLine2;
            }
            set
            {
                _hubSyncErrorPopupContentLine2 = value;
                RaisePropertyChanged("HubSyncErrorPopupContentLine2");
            }
        }

        string _retryButtonText;
        public string RetryButtonText
        {
            get
            {
                return _retryButtonText;
            }
            set
            {
                _retryButtonText = value;
                RaisePropertyChanged("RetryButtonText");
            }
        }

        string m_RemoteNotConnectedInfoMargin;

        public string RemoteNotConnectedInfoMargin
        {
            get
            {
                return m_RemoteNotConnectedInfoMargin;
            }
            set
            {
                m_RemoteNotConnectedInfoMargin = value;
                RaisePropertyChanged("RemoteNotConnectedInfoMargin");
            }
        }

        bool _hubSyncErrorCancelAvailable;
        public bool HubSyncErrorCancelAvailable
        {
            get
            {
                return _hubSyncErrorCancelAvailable;
            }
            set
            {
                _hubSyncErrorCancelAvailable = value;
                RaisePropertyChanged("HubSyncErrorCancelAvailable");
            }
        }

        bool _hubSyncErrorResetWifiAvailable;
        public bool HubSyncErrorResetWifiAvailable
        {
            get
            {
                return _hubSyncErrorResetWifiAvailable;
            }
            set
            {
                _hubSyncErrorResetWifiAvailable = value;
                RaisePropertyChanged("HubSyncErrorResetWifiAvailable");
            }
        }

        bool _isProgressAvailable;
        public bool IsProgressAvailable
        {
            get
            {
                return _isProgressAvailable;
            }
            set
            {
                _isProgressAvailable = value;
                RaisePropertyChanged("IsProgressAvailable");
            }
        }


        bool m_IsHarmonyTouchRemote = false;
        public bool IsHarmonyTouchRemote
        {
            get
            {
                return this.m_IsHarmonyTouchRemote;
            }
            set
            {
                m_IsHarmonyTouchRemote = value;
                RaisePropertyChanged("IsHarmonyTouchRemote");
            }
        }

        public SaveFileDialog FileDialog { get; set; }

        bool m_isRemoteConnected;
        public bool IsRemoteConnected
        {
            get
            {
                return m_isRemoteConnected;
            }
            set
            {
                // Uses the same guards as the RemoteStatus setter. The value is ignored once a
                // Touch Plus hub is connected or synced, and also after a 100 percent sync on a
                // product without sprite images.
                if ((this.IsHubConnectedInHarmonyTouchPlusAccount(RemoteCommunicator.ActiveUnit)) || this.m_HarmonyTouchPlusSyncCompleted)
                {
                    return;
                }
                if (ProgressValue == MaximumProgressValue && !GlobalState.Product.HasCapability(SupportedCapability.SpriteImages))
                {
                    return;
                }
                m_isRemoteConnected = value;
                RaisePropertyChanged("IsRemoteConnected");
                // A connected remote disables Cancel while work can proceed; losing the connection
                // enables it again so the user can leave.
                if (m_isRemoteConnected)
                {
                    CancelButtonState = GuidedFlowCommandState.Disabled;
                }
                else
                {
                    CancelButtonState = GuidedFlowCommandState.Enabled;
                }
            }
        }

        public bool IsPopupOpened { get; set; }

        bool m_IsDownloading;
        string m_statusText;
        public string StatusText
        {
            get
            {
                return m_statusText;
            }

            set
            {
                m_statusText = value;
                RaisePropertyChanged("StatusText");
            }
        }

        ObservableCollection<string> m_rotatingTextList;

        public ObservableCollection<string> RotatingTextList
        {
            get
            {
                return this.m_rotatingTextList;
            }
            set
            {
                m_rotatingTextList = value;
                RaisePropertyChanged("RotatingTextList");
            }
        }

        SyncProgressMode m_startProgress;

        public SyncProgressMode StartProgress
        {
            get
            {
                return m_startProgress;
            }

            set
            {
                m_startProgress = value;
                RaisePropertyChanged("StartProgress");
            }
        }

        ObservableCollection<DownloadContentDetail> m_DownloadContentDetailList;

        public ObservableCollection<DownloadContentDetail> DownloadContentDetailList
        {
            get
            {
                return m_DownloadContentDetailList;
            }

            set
            {
                m_DownloadContentDetailList = value;
                RaisePropertyChanged("DownloadContentDetailList");
            }
        }

        bool m_IsSupportedCertificateRemote = false;

        public bool IsSupportedCertificateRemote
        {
            get
            {
                return this.m_IsSupportedCertificateRemote;
            }
            set
            {
                this.m_IsSupportedCertificateRemote = value;
                RaisePropertyChanged("IsSupportedCertificateRemote");

            }
        }
        bool m_HideReturnUserSyncTipsForTempleton;

        public bool HideReturnUserSyncTipsForTempleton
        {
            get
            {
                return m_HideReturnUserSyncTipsForTempleton;
            }

            set
            {
                m_HideReturnUserSyncTipsForTempleton = value;
                RaisePropertyChanged("HideReturnUserSyncTipsForTempleton");
            }
        }
        /// <summary>
        /// Get or set the Rating
        /// </summary>

        ObservableCollection<Rating> m_RatingList;

        public ObservableCollection<Rating> RatingList
        {
            get
            {
                return m_RatingList;
            }

            set
            {
                m_RatingList = value;
                RaisePropertyChanged("RatingList");
            }
        }

        string m_RatingComment;

        public string RatingComment
        {
            get
            {
                return m_RatingComment;
            }

            set
            {
                m_RatingComment = value;
                RaisePropertyChanged("RatingComment");
            }
        }

        bool m_IsFirstRemoteGuidedFlow = false;

        public bool IsFirstRemoteGuidedFlow
        {
            get
            {
                return m_IsFirstRemoteGuidedFlow;
            }

            set
            {
                // LE-type remotes force the flag to true after the assignment. Every assignment,
                // true or false, also enables the Next button.
                m_IsFirstRemoteGuidedFlow = value;
                if (IsLERemoteSync)
                {
                    m_IsFirstRemoteGuidedFlow = true;
                }
                RaisePropertyChanged("IsFirstRemoteGuidedFlow");
                NextButtonState = GuidedFlowCommandState.Enabled;
            }
        }

        private bool IsLERemoteSync
        {
            get
            {
                // Returns false when no product is set. Otherwise it is true only if the product
                // identifier appears in LE_TYPE_REMOTES.
                return GlobalState.Product != null && RemoteInfoConstants.LE_TYPE_REMOTES.Contains(GlobalState.Product.ProductIdentifier);
            }
        }



        bool m_IsMaxProgressValueVisible = false;

        public bool IsMaxProgressValueVisible
        {
            get
            {
                return m_IsMaxProgressValueVisible;
            }

            set
            {
                m_IsMaxProgressValueVisible = value;
                RaisePropertyChanged("IsMaxProgressValueVisible");
            }
        }

        string m_Title;

        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                // ReferenceEquals on strings skips the update only for the same instance. An equal
                // string held in a different instance is stored and notified again.
                if (ReferenceEquals(Title, value))
                    return;
                m_Title = value;
                RaisePropertyChanged("Title");
            }
        }

        string m_Description;

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                // Same instance check as Title: only the identical string object suppresses the
                // notification.
                if (ReferenceEquals(Description, value))
                    return;
                m_Description = value;
                RaisePropertyChanged("Description");
            }
        }


        bool m_IsSyncHasError;

        public bool IsSyncHasError
        {
            get
            {
                return m_IsSyncHasError;
            }
            // Only this class can flag a sync error; each assignment notifies the view.
            private set
            {
                m_IsSyncHasError = value;
                RaisePropertyChanged("IsSyncHasError");
            }
        }

        /// <summary>
        /// Get the item source based on the account is isMultiplePairingAccount or not
        /// </summary>

        public bool IsMultiplePairingAccount
        {
            get
            {
                // True when GlobalState reports that remotes other than touch-type ones are
                // available.
                return !GlobalState.OnlyTouchTypeRemoteAvailable;
            }
        }




        string m_TroubleReachingInternetContent;

        public string TroubleReachingInternetContent
        {
            get
            {
                return this.m_TroubleReachingInternetContent;
            }
            set
            {
                m_TroubleReachingInternetContent = value;
                RaisePropertyChanged("TroubleReachingInternetContent");
            }
        }
        /// <summary>
        /// Notifies on every assignment, including repeats of the same code.
        /// </summary>
        public string SyncErrorCode { get { return this.m_SyncErrorCode; } set { m_SyncErrorCode = value; RaisePropertyChanged("SyncErrorCode"); } }

        bool m_IsUnsupportedPairingInJRFHubAlertPopupOpen;

        public bool IsUnsupportedPairingInJRFHubAlertPopupOpen
        {
            get
            {
                return m_IsUnsupportedPairingInJRFHubAlertPopupOpen;
            }

            set
            {
                m_IsUnsupportedPairingInJRFHubAlertPopupOpen = value;
                RaisePropertyChanged("IsUnsupportedPairingInJRFHubAlertPopupOpen");
            }
        }

        public string UnsupportedPairingInJRFHubAlertPopupText2
        {
            get
            {
                // Returns the localized text directly; there is no backing field, so nothing can
                // change it at run time.
                return MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.UnsupportedPairingInJRFHubAlertPopupText2;
            }
        }

        GuidedFlowCommandState m_PreviousButtonState;

        bool m_IsSyncFailed;
        GuidedFlowCommandState m_CancelButtonState;
        string m_CoroselBaseImagePath;
        string m_CoroselImagePath1;
        string m_CoroselImagePath2;
        string m_CoroselImagePath3;
        string m_CoroselImagePath4;
        string m_CoroselImagePath5;
        string m_CoroselImagePath6;
        string m_CoroselImagePath7;
        string m_CoroselImagePath8;
        string m_CoroselSpriteImagePath1;
        string m_CoroselSpriteImagePath2;
        string m_CoroselSpriteImagePath3;
        string m_AppStorePath;
        string m_ColumnValue;
        string m_SpanValue;

        Library.Common.RelayCommand m_OKCommand;
        string m_RemoteImageMargin;
        string m_SyncTipsMargin;
        string m_GooglePlayPath;

        int m_HubFirmwareProgressValue;
        /// <summary>
        /// Read by the RemoteStatus and IsRemoteConnected setters. Once it is true, both setters
        /// discard every incoming value.
        /// </summary>
        bool m_HarmonyTouchPlusSyncCompleted;
        HubFirmwareUpdateStatus m_HubFirmwareUpgradeStatus;
        bool m_isHubFirmwareUpdateRequired;
        string m_HarmonyTouchPlusFirstColumnWidth;
        string m_HarmonyTouchPlusSecondColumnWidth;
        string m_HarmonyTouchPlusRemoteMargin;
        string m_HarmonyTouchPlusRemoteHorizontalAlignment;
        string m_HarmonyTouchPlusRemoteBorderThickness;
        string m_HarmonyTouchPlusUpgradeCompleteTitle;
        string m_HarmonyTouchPlusStatusMargin;
        bool m_IsHarmonyTouchPlusTitleVisible;

        HBusCommunicator hbusCommunicator;
        LoginController loginController;
        DSController dsController;
        public event EventHandler<EventArgs> ResetSyncProgressBar;

        /// <summary>
        /// Starts as null; the nullable type keeps "no id" apart from every real id value.
        /// </summary>
        private long? hubRemoteId = null;
    }
}
