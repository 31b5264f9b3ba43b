/*
 * Runs one step of an add-device flow. It upgrades the remote's firmware, then polls the hub's
 * firmware status until no update is left, then moves to the next view. Activated starts the
 * remote upgrade through RemoteUpdateManager. When that finishes, a product-capabilities reply
 * decides between a remote sync through DSController and the hub firmware loop. In the hub loop,
 * each HBusCommunicator status reply does one of three things: moves the flow on, schedules
 * another status request on the single DispatcherTimer, or opens a failure popup whose Retry and
 * Skip handlers the view calls. When the hub reports no update left, global flags can start a
 * further chain: provision, sync, read the automation config and pair a "moosehead" gateway. Every
 * asynchronous call attaches its completion handler first, and that handler detaches itself.
 * Counter fields carry poll and retry limits from one reply to the next.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
    using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
    using Ninject.Core;
    using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;
    /// <summary>
    /// A classes that models the FirmwareUpgradeView
    /// </summary>
    public class FirmwareUpgradeViewModel : ViewModel
    {
        #region fields
        /// <summary>
        /// module level field for caching previous download state
        /// </summary>
        private int m_PreviousDownloadState;

        /// <summary>
        /// module level field for caching retry count on timeout for hub error
        /// </summary>
        private int m_RetryTimeoutCounter;

        /// <summary>
        /// module level field for caching retry count for FW status
        /// </summary>
        private int m_RetryFWStatusPollingCounter;

        /// <summary>
        /// max re try attempt
        /// </summary>
        private const int maxRetryAttempt = 6;

        /// <summary>
        /// Maximum number of firmware status polls for Firmware Upgrade
        /// </summary>
        private const int maxFWUpgradeTimeOut = 60;

        /// <summary>
        /// Dispatcher for Hub FW upgrade timer
        /// </summary>
        private DispatcherTimer HubFirmwareUpgradeTimer;

        #region RTT constants

        /// <summary>
        /// Gateway type of the hub extender
        /// </summary>
        private const string mooseheadGateway = "moosehead";
        #endregion

        /// <summary>
        /// DSController instance
        /// </summary>
        private DSController dsController;

        /// <summary>
        /// The ImagePath for the image display
        /// </summary>
        private const string imagePrefix = "/Web.MartiniWeb.Tasks.Device.AddDevice;Component/Assets/Images/";
        /// <summary>
        /// Backing field for ImagePath. Callers store imagePrefix plus a file name, which gives a
        /// component resource path inside this assembly that the view can bind to.
        /// </summary>
        private string m_ImagePath;

        /// <summary>
        /// headeText to display the FW upgrade progress
        /// </summary>
        private string m_HeaderText;

        /// <summary>
        /// caches whether progressbar is to be displayed
        /// </summary>
        private bool m_DisplayProgressBar;

        /// <summary>
        /// Communicator instance for remote operations
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;

        /// <summary>
        /// Remote Update Manager instance for Remote Firmware Upgrade
        /// </summary>
        private RemoteUpdateManager m_RemoteUpdateManager;

        /// <summary>
        /// Whether the hub disconnected alert box is open
        /// </summary>
        private bool m_IsHubDisconnectedAlertPopupOpen;

        /// <summary>
        /// Whether the hub firmware upgrade failure alert box is open
        /// </summary>
        private bool m_IsHubFirmwareUpgradeFailureAlertPopupOpen;

        /// <summary>
        /// caches the firmware status message
        /// </summary>
        private string m_FirmwareStatus;

        /// <summary>
        /// caches the information message related to increased update time
        /// </summary>
        private string m_InformationText;

        /// <summary>
        /// caches the firmware upgrade failure message
        /// </summary>
        private string m_FirmwareUpgradeFailureText;

        /// <summary>
        /// Is Moosehead device detected
        /// </summary>
        private bool m_IsMooseheadDetected;
        #endregion

        #region  properties

        /// <summary>
        /// Property for remote info
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator
        {
            // Set by Ninject injection. It must be set before Activated runs, because Activated
            // reads ActiveUnit on it and the lazy HBusCommunicator and RemoteUpdateManager are
            // built from it.
            get;
            set;
        }

        /// <summary>
        /// Remote Manager instance
        /// </summary>
        [Inject]
        public IWebRemoteManager WebRemoteManager
        {
            get;
            set;
        }
       
        /// <summary>
        /// Firmware event property
        /// </summary>
        public event EventHandler<EventArgs> OnStatusChanged;

        /// <summary>
        /// Gets or sets the image path for the image display
        /// </summary>
        public string ImagePath
        {
            get
            {
                return m_ImagePath;
            }

            set
            {
                m_ImagePath = value;
                RaisePropertyChanged("ImagePath");
            }
        }

        /// <summary>
        /// gets or sets the headerText to display progress
        /// </summary>
        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }

            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        /// <summary>
        /// gets or sets weather progressbar is to be shown
        /// </summary>
        public bool DisplayProgressBar
        {
            get
            {
                return m_DisplayProgressBar;
            }

            set
            {
                m_DisplayProgressBar = value;
                RaisePropertyChanged("DisplayProgressBar");
            }
        }

        /// <summary>
        /// Gets the communicator for remote calls
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Built lazily from RemoteCommunicator on first use, then reused. Every attach and
                // detach of HBus completion handlers in this class therefore works on the same
                // instance, so a handler detached in its own callback is really removed.
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }
        
        /// <summary>
        /// Gets or sets the remote update manager
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (m_RemoteUpdateManager == null)
                {
                    // Built on first access from the injected communicator, remote manager and
                    // account director, with two null arguments and a trailing true as shown.
                    // Calling the setter before first access replaces the instance this class
                    // subscribes to.
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager, UserAccountDirector, null, true);
                }
                return m_RemoteUpdateManager;
            }

            set
            {
                m_RemoteUpdateManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the account director
        /// </summary>
        [Inject]
        public IWebUserAccountDirector UserAccountDirector
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the hub disconnected alert box is open
        /// </summary>
        public bool IsHubDisconnectedAlertPopupOpen
        {
            get
            {
                return m_IsHubDisconnectedAlertPopupOpen;
            }

            set
            {
                m_IsHubDisconnectedAlertPopupOpen = value;
                RaisePropertyChanged("IsHubDisconnectedAlertPopupOpen");
            }
        }

        /// <summary>
        /// Gets or sets whether the hub Firmware upgrade failure alert box is open
        /// </summary>
        public bool IsHubFirmwareUpgradeFailureAlertPopupOpen
        {
            get
            {
                return m_IsHubFirmwareUpgradeFailureAlertPopupOpen;
            }

            set
            {
                m_IsHubFirmwareUpgradeFailureAlertPopupOpen = value;
                RaisePropertyChanged("IsHubFirmwareUpgradeFailureAlertPopupOpen");
            }
        }

        /// <summary>
        /// Gets or sets the FirmwareStatus
        /// </summary>
        public string FirmwareStatus
        {
            get
            {
                return m_FirmwareStatus;
            }

            // Besides being displayed, this text acts as state. Case 0 of the status handler
            // compares it with the extender-update text to choose provisioning, so it must be
            // non-null before the first hub status reply arrives.
            set
            {
                m_FirmwareStatus = value;
                RaisePropertyChanged("FirmwareStatus");
            }
        }

        /// <summary>
        /// Gets or sets the InformationText
        /// </summary>
        public string InformationText
        {
            get { return m_InformationText; }
            set
            {
                m_InformationText = value;
                RaisePropertyChanged("InformationText");
            }
        }

        /// <summary>
        /// Gets or sets the FirmwareUpgradeFailureText
        /// </summary>
        public string FirmwareUpgradeFailureText
        {
            get { return m_FirmwareUpgradeFailureText; }
            // Set before IsHubFirmwareUpgradeFailureAlertPopupOpen is raised, so a bound popup
            // shows the matching message when it opens.
            set
            {
                m_FirmwareUpgradeFailureText = value;
                RaisePropertyChanged("FirmwareUpgradeFailureText");
            }
        }

        /// <summary>
        /// Gets or sets If Moosehead device is detected
        /// </summary>
        public bool IsMooseheadDetected
        {
            // Becomes true only in SetHubExtenderFWUpdateSuccessState, after the gateway is found
            // or paired. Nothing in this class sets it back to false.
            get { return m_IsMooseheadDetected; }
            set
            {
                m_IsMooseheadDetected = value;
                RaisePropertyChanged("IsMooseheadDetected");
            }
        }

        /// <summary>
        /// Gets if skip button is visible
        /// </summary>
        public bool IsSkipButtonVisible
        {
            get
            {
                // Read from global state each time it is asked for. No change notification is
                // raised for it here, so the view sees the value at binding time.
                return GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow");
            }
        }

        /// <summary>
        /// Rebind the text for NEXT button
        /// </summary>
        public string NextButtonText
        {
            get
            {
                // The same global flag picks the label. In the moosehead upgrade flow Next reads
                // as the add-devices text, and HandleNextClick then goes to ZScanView.
                return GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow") ? Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.AddDevicesText : Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.NextButtonText;
            }
        }

        /// <summary>
        /// Rebind the text for skip button
        /// </summary>
        public string SkipButtonText
        {
            get
            {
                return Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.SkipButtonText;
            }
        }
        #endregion

        #region WFM methods
        /// <summary>
        /// Handles the StateListChanged event
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        /// <summary>
        /// Handles the Activated event
        /// </summary>
        protected override void Activated()
        {
            // Clears the unplug flag at the start of each activation.
            // NavigateToConnectRemoteAndHubInfoView and the unplug handler set it to true, so only
            // an unplug during this visit leaves it set.
            GlobalState.SetValue<bool>("martiniWeb/IsUnitUnpluggedInFirmwareUpgrade", false);
            // With no active unit nothing is started or hooked. The view goes straight back to the
            // connect step, and HubFirmwareUpgradeTimer stays unset for this visit.
            if (RemoteCommunicator.ActiveUnit == null)
            {
                NavigateToConnectRemoteAndHubInfoView();
            }
            else
            {

                // An empty status keeps case 0 off the provisioning path until a status-4
                // moosehead reply swaps in the extender text.
                FirmwareStatus = string.Empty;
                DisplayProgressBar = true;
                HeaderText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.HeaderText;
                // A fresh timer on each activation. SetDelayTimerAndReinitiateHubFirmwareUpgrade
                // relies on it being non-null.
                HubFirmwareUpgradeTimer = new DispatcherTimer();

                if (GlobalState.IsActiveRemoteHarmonyElitePlus())
                {
                    ImagePath = imagePrefix + "Help_Image_Elite.png";
                }
                else
                {
                    ImagePath = imagePrefix + "Help_ImageHC.png";
                }

                // The remote upgrade is started before the unit events are hooked. A
                // UnitInitialized raised later restarts the hub status query through
                // RemoteCommunicator_UnitInitialized.
                StartRemoteFirmwareUpgrade();
                HookRemoteEvents();
            }
        }
        #endregion

        #region Handlers to Manage Remote Events

        /// <summary>
        /// Starts remote firmware upgrade
        /// </summary>
        private void StartRemoteFirmwareUpgrade()
        {
            if (null != this.OnStatusChanged)
            {
                // Subscribers get null event args, so they can only react to the fact that the
                // status changed.
                OnStatusChanged(this, null);
            }
            InformationText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.InformationText;
            // The "updating" text appears only while global state says an update is required.
            // Otherwise FirmwareStatus stays empty from Activated.
            if (GlobalState.IsFirmwareUpdateRequired)
            {
                FirmwareStatus = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.UpdatingFirmwareText;
            }

            ClientSideLogger.Log(TargetOperation.RemoteUpdateManager, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Start, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel : StartRemoteFirmwareUpgrade" });
            // The completion handler is attached before the operation starts so that an early
            // completion is not missed. The handler detaches itself when it runs.
            RemoteUpdateManager.OnFirmwareUpgradeCompleted += OnRemoteFirmwareUpgradeCompleted;
            RemoteUpdateManager.ConnectRemoteOperationEvents();
            RemoteUpdateManager.UpdateProvisionSupportedRemote(true);
        }

        /// <summary>
        /// Hooks the remote events
        /// </summary>
        private void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// Updates the ui for remote firmware update and HubProvision completion
        /// </summary>
        private void OnRemoteFirmwareUpgradeCompleted(object sender, FirmwareEventArgs e)
        {
            // Detaches first, so a later completion raised by the same manager does not start the
            // capabilities request and the hub chain a second time.
            RemoteUpdateManager.OnFirmwareUpgradeCompleted -= OnRemoteFirmwareUpgradeCompleted;
            ClientSideLogger.Log(TargetOperation.RemoteUpdateManager, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel : OnRemoteFirmwareUpgradeCompleted" });
            // The rest runs on the UI dispatcher. Deferred actions are cancelled and the manager's
            // remote-operation events are disconnected before the outcome is examined.
            SmartDispatcher.BeginInvoke(() =>
                  {
                      DeferredExecutionManager.CancelAllDeferredActions();
                      RemoteUpdateManager.DisconnectRemoteOperationEvents();
                      // Null args count as failure. On failure an ApplicationException carrying
                      // RemoteFirmwareTransferFailed is thrown inside the dispatched delegate, so
                      // it surfaces on the dispatcher, not in the caller of this event handler.
                      if (e != null && e.FirmwareUpdateSuccess)
                      { 
                          // The account id is converted to a 64-bit value for the request. Here it
                          // is read without the null check used in
                          // GetHouseholdCapabilitiesCompleted.
                          UserAccountDirector.GetProductCapabilitiesAsync(new ProductCapabilitiesRequest { accountId = Convert.ToInt64(GlobalState.Account.Id.Value) }, GetProductCapabilitiesCompleted, null);
                      }
                      else
                      {
                          throw new ApplicationException { CustomMessage = "Remote firmware upgrade failed", ErrorCode = CustomErrorCodes.RemoteFirmwareTransferFailed };
                      }
                  });
        }

        /// <summary>
        /// Called with the product-capabilities reply. A missing, failed or cancelled reply is only
        /// logged, and the decision below runs in every case using whatever global product state is
        /// current.
        /// </summary>
        protected void GetProductCapabilitiesCompleted(ProductCapabilitiesResponse productCapabilitiesResponse, ResponseData response)
        {
            ClientSideLogger.Log(TargetOperation.GetCapabilities, UserEventType.Action, TargetType.Configuration, SubType.Complete, new NameValuePair() { Name = "Comment", Value = "FirmwareUpgradeViewModel: GetProductCapabilitiesCompleted" });
            if (response == null || response.Error != null || response.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.GetCapabilities, UserEventType.Action, TargetType.Configuration, SubType.Complete, new NameValuePair() { Name = "Error", Value = "FirmwareUpgradeViewModel: GetProductCapabilities Error" });
            }
            // Worked case: Wi-Fi flag true, product has UpdateProduct, update still required, so
            // InitiateRemoteSync runs and the hub loop is skipped. If any of the three is false,
            // for example IsFirmwareUpdateRequired is false, the hub firmware loop starts with a
            // plain status query.
            if (GlobalState.GetValue<bool>("martiniWeb/WifiConnected") && GlobalState.Product.HasCapability(SupportedCapability.UpdateProduct) && GlobalState.IsFirmwareUpdateRequired)
            {
                InitiateRemoteSync();
            }
            else
            {
                InitiateHubFirmwareUpdate();
            }
        }

        /// <summary>
        /// Initiates Hub firmware upgrade
        /// </summary>
        /// <param name="checkStatus"></param>
        private void InitiateHubFirmwareUpdate(bool checkStatus = false)
        {
            // Guard shared by every entry into the hub loop. Without a communicator or an active
            // unit it navigates back instead of querying. checkStatus is false for the first query
            // and after Retry, and true for timed re-polls and after a status-1 reply.
            if ((RemoteCommunicator == null) || (RemoteCommunicator.ActiveUnit == null))
            {
                NavigateToConnectRemoteAndHubInfoView();
            }
            else
            {
                StartHubFirmwareUpdate(checkStatus);
            }
        }

        /// <summary>
        /// Navigate to connect remote and info view
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            // Everything runs on the UI dispatcher. The in-flight remote operation is cancelled,
            // then two flags are set for the connect view: scan flow and unplugged. Busy is hidden
            // before navigating.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.Navigation, UserEventType.Action, TargetType.None, SubType.Back, new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: NavigateToConnectRemoteAndHubInfoView()" });
                RemoteCommunicator.CancelCurrentOperation();
                GlobalState.SetValue<bool>("martiniWeb/IsIpDevicesScanFlow", true);
                GlobalState.SetValue<bool>("martiniWeb/IsUnitUnpluggedInFirmwareUpgrade", true);
                UIStateHelper.HideBusy();
                Navigate(NavigationTarget.connectRemoteAndHubInfoView.ToString());
            });
        }

        /// <summary>
        /// Initiates the Hub FW update command
        /// </summary>
        /// <param name="checkStatus"></param>
        private void StartHubFirmwareUpdate(bool checkStatus = false)
        {
            ClientSideLogger.Log(TargetOperation.RemoteUpdateManager, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Start, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:InitiateHubFirmwareUpdate" });
            // The reply handler is attached for each request and removes itself on the reply, so
            // each status reply is handled once.
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            HBusCommunicator.InitiateHubFirmwareUpdate(checkStatus);
        }

        /// <summary>
        /// Handles OnInitateHubFirmwareUpdateCompleted event
        /// </summary>
        private void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            // RF hot mode is forced on for every HBus call made after this reply, including the
            // re-poll a timer may schedule.
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:HBusCommunicator_OnInitateHubFirmwareUpdateCompleted" });
            // Data present means the hub answered with a status code. Without Data the reply is
            // treated as an error and ErrorCode drives the retry decisions.
            if (e.Data != null)
            {

                ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "FW Update Status", Value = Convert.ToString(e.Data.Status) });
                switch (e.Data.Status)
                {
                    // No firmware update available
                    case 0:
                        ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel: HubFirmwareUpgradeState - NoFirmwareUpdateAvailable" });
                        // No update is left, so the download marker and the 503 retry count are
                        // reset. The status polling counter is left as it is.
                        m_PreviousDownloadState = 0;
                        m_RetryTimeoutCounter = 0;
                        
                        // Provisioning follows when the last status switched the UI to extender
                        // text, or when in the moosehead upgrade flow. Otherwise guided setup on a
                        // product that supports the extender first checks household capabilities.
                        // Anything else goes straight on.
                        if (FirmwareStatus.Equals(Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.UpdatingExtenderFirmwareText) || GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow"))
                        {
                            UIStateHelper.ShowBusy();
                            ProvisionHub();
                        }
                        else if (GlobalState.IsProductSupportsHomeHubExtender && GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided"))
                        {
                            UserAccountDirector.GetHouseholdCapabilitiesAsync(GetHouseholdCapabilitiesCheckCompleted);
                        }
                        else
                        {
                            NavigateToNext();
                        }

                        break;

                    // returned When the update is available
                    case 1:
                        // Note: this could be a usecase where the Hub is in RF hot and/or the FW was not downloaded.
                        ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel: HubFirmwareUpgradeState - FirmwareUpdateAvailable" });
                        // An available update is requested again at once with checkStatus true,
                        // without the timer delay used for busy states.
                        m_RetryTimeoutCounter = 0;

                        // Trigger FW update request
                        InitiateHubFirmwareUpdate(true);
                        break;

                    // Firmware downloading, installing or upgrading
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // m_RetryFWStatusPollingCounter counts busy replies (2–5) and only Retry
                        // resets it. Worked example: 60 busy replies, each followed by a 10 s
                        // wait, allow about 10 minutes; the 61st busy reply opens the error popup
                        // instead of polling again.
                        if (m_RetryFWStatusPollingCounter < maxFWUpgradeTimeOut)
                        {
                            ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel: HubFirmwareUpgradeState - FirmwareDownloading" });
                            // Any of statuses 2–5 marks a download as in progress. A following
                            // reply without Data can then get one longer retry in the error
                            // branch.
                            m_PreviousDownloadState = 2;
                            m_RetryFWStatusPollingCounter++;
                            // Status 4 with a moosehead package, matched case-insensitively,
                            // switches the UI to extender messaging. That FirmwareStatus value
                            // later sends case 0 into ProvisionHub. PackageId is dereferenced
                            // here, so it must be present on status-4 replies.
                            if (e.Data.Status == 4 && e.Data.PackageId.Equals(mooseheadGateway, StringComparison.OrdinalIgnoreCase))
                            {
                                FirmwareStatus = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.UpdatingExtenderFirmwareText;
                                InformationText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.UpdatingExtenderFirmwareHeaderText;
                                ImagePath = imagePrefix + "HubWithExtender.png";
                            }
                            
                            // Wait for 10 seconds and initiate firmware update request
                            SetDelayTimerAndReinitiateHubFirmwareUpgrade(10000);
                        }
                        else
                        {
                            m_PreviousDownloadState = 0;

                            // Show firmware update error popup
                            ShowFirmwareUpdateErrorPopup(e);
                        }

                        break;

                    default:
                        // Any status outside 0–5 clears the download marker and ends the loop in
                        // the error popup.
                        m_PreviousDownloadState = 0;

                        // Show firmware update error popup
                        ShowFirmwareUpdateErrorPopup(e);
                        break;
                }
            }
            else
            {
                // Error code 503 is retried every 15 s up to six times; case 0 and case 1 reset
                // the count. Worked example: six 503 replies in a row each schedule a retry, and
                // the seventh falls through to the branches below.
                if (e.ErrorCode == 503 && m_RetryTimeoutCounter < maxRetryAttempt)
                {
                    m_RetryTimeoutCounter++;
                    SetDelayTimerAndReinitiateHubFirmwareUpgrade(15000);
                }
                else if (m_PreviousDownloadState == 2 ||
                    m_PreviousDownloadState == 4)
                {
                    m_PreviousDownloadState = 0;

                    SetDelayTimerAndReinitiateHubFirmwareUpgrade(35000);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel: HubFirmwareUpgradeState - Error in hub firmware update" });
                    // Clearing the marker here means the next error reply after Retry cannot take
                    // the 35 s branch unless a busy status comes first.
                    m_PreviousDownloadState = 0;

                    // Show firmware update error popup
                    ShowFirmwareUpdateErrorPopup(e);
                }
            }
        }

        /// <summary>
        /// Determines whether extender can be added or not
        /// </summary>
        /// <param name="result"></param>
        /// <param name="ex"></param>
        protected void GetHouseholdCapabilitiesCheckCompleted(JsonResponseData result, Exception ex)
        {
            // Reached from case 0 in guided setup. The result and any exception are only logged.
            // The decision uses GlobalState.IsProductSupportsMooseHead: provision the hub when it
            // is true, otherwise move on.
            ClientSideLogger.Log(TargetOperation.FetchHouseholdCapability, UserEventType.Action, TargetType.HouseholdViewModel, SubType.Complete, new NameValuePair() { Name = "Comment", Value = "FirmwareUpgradeViewModel: GetHouseholdCapabilitiesCheckCompleted called" }, new NameValuePair() { Name = "Exception", Value = ex != null ? ex.ToString() : string.Empty });
            SmartDispatcher.BeginInvoke(() =>
            {
                if (GlobalState.IsProductSupportsMooseHead)
                {
                    UIStateHelper.ShowBusy();
                    ProvisionHub();
                }
                else
                {
                    NavigateToNext();
                }
            });
        }

        /// <summary>
        /// Navigates to next view either to activity view or mobile setup view
        /// </summary>
        public void NavigateToNext()
        {
            // Raises a change notification named EndHubFirmwareUpdate as a signal to listeners.
            // The unhook that follows stops the timer and detaches the status handler, so no later
            // reply or tick acts on this view model after it navigates.
            RaisePropertyChanged("EndHubFirmwareUpdate");
            UnHookRemoteEvents();
            // The first matching branch wins. Worked example: with the upgrade mode neither
            // pairRemote nor sync, and both a Roku flag and the Nest flag set, the target is
            // IPDeviceScanningView and the Nest flag is left untouched.
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.pairRemote)
            {
                Navigate(NavigationTarget.pairRemote.ToString());
            }
            else if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.sync)
            {
                Navigate(NavigationTarget.sync.ToString());
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.GLSmartKeyboard) && GlobalState.GetValue<bool>("martiniWeb/IsSmartKeyboardUpgradeFlow"))
            {
                Navigate(NavigationTarget.glUpgradeMobileSetup.ToString());
            }
            else if (GlobalState.IsRokuDeviceAddedManually || GlobalState.IsRokuDeviceAddedByScanNow)
            {
                Navigate(NavigationTarget.IPDeviceScanningView.ToString());
            }
            else if (GlobalState.IsNestAddedFlow)
            {
                // The add-nest flag is cleared before navigating so the next pass through this
                // method does not take the Nest branch again.
                GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", false);
                Navigate(NavigationTarget.addnest.ToString());
            }
            else if (GlobalState.GetValue<bool>("martiniWeb/WifiConnected") && GlobalState.Product.HasCapability(SupportedCapability.UpdateProduct) && GlobalState.IsHarmonyTouchPlus())
            {
                // On a Wi-Fi-connected Touch Plus that can update, a pending update turns into a
                // remote sync, whose completion handler does the navigating. Without a pending
                // update the target depends on whether the product is home control.
                if (GlobalState.IsFirmwareUpdateRequired)
                {
                    InitiateRemoteSync();
                }
                else
                {
                    if (GlobalState.IsHomeControlProduct)
                    {
                        Navigate(NavigationTarget.HCcontinueOnMobileSetup.ToString());
                    }
                    else
                    {
                        Navigate(NavigationTarget.mobilesetup.ToString());
                    }                  
                }
                
            }
            else
            {
                    Navigate(NavigationTarget.skip.ToString());
               
            }
        }

        /// <summary>
        /// Called by the view's Next button. The moosehead upgrade flow shows busy and goes to
        /// ZScanView. Otherwise the Roku, home-control and mobile-setup targets are chosen in the
        /// same order as the end of NavigateToNext. The upgrade mode checks are skipped.
        /// </summary>
        public void HandleNextClick()
        {
            if (GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow"))
            {
                UIStateHelper.ShowBusy();
                Navigate(NavigationTarget.ZScanView.ToString());
            }
            else if (GlobalState.IsRokuDeviceAddedManually || GlobalState.IsRokuDeviceAddedByScanNow)
            {
                Navigate(NavigationTarget.IPDeviceScanningView.ToString());
            }
            else if (GlobalState.IsHomeControlProduct)
            {
                Navigate(NavigationTarget.HCcontinueOnMobileSetup.ToString());
            }
            else
            {
                Navigate(NavigationTarget.mobilesetup.ToString());
            }
        }

        /// <summary>
        /// The Skip button always goes to the sync target.
        /// </summary>
        public void HandleSkipClick()
        {
            Navigate(NavigationTarget.sync.ToString());
        }

        /// <summary>
        /// Updates the household capabilities
        /// </summary>
        /// <param name="result"></param>
        /// <param name="ex"></param>
        protected void GetHouseholdCapabilitiesCompleted(JsonResponseData result, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.FetchHouseholdCapability, UserEventType.Action, TargetType.HouseholdViewModel, SubType.Complete, new NameValuePair() { Name = "Comment", Value = "FirmwareUpgradeViewModel: GetHouseholdCapabilitiesCompleted called" }, new NameValuePair() { Name = "Exception", Value = ex != null ? ex.ToString() : string.Empty });
            SmartDispatcher.BeginInvoke(() =>
            {
                // The product-capabilities request is sent only when an account and its id exist.
                // Otherwise the household refresh ends here without a further call.
                if (GlobalState.Account != null && GlobalState.Account.Id != null)
                {
                    UserAccountDirector.GetProductCapabilitiesAsync(new ProductCapabilitiesRequest { accountId = Convert.ToInt64(GlobalState.Account.Id.Value) }, GetProductCapabilitiesAfterHouseHoldCompleted, null);
                }
            });
        }

        /// <summary>
        /// After successfully get household capabilities
        /// </summary>
        /// <param name="productCapabilitiesResponse"></param>
        /// <param name="response"></param>
        protected void GetProductCapabilitiesAfterHouseHoldCompleted(ProductCapabilitiesResponse productCapabilitiesResponse, ResponseData response)
        {
            // The reply only decides which log entry is written. No state is changed and no
            // navigation follows.
            if (response == null || response.Error != null || response.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.GetCapabilities, UserEventType.Action, TargetType.Configuration, SubType.Complete, new NameValuePair() { Name = "Error", Value = "FirmwareUpgradeViewModel: GetProductCapabilities Error" });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetCapabilities, UserEventType.Action, TargetType.Configuration, SubType.Complete, new NameValuePair() { Name = "Comment", Value = "FirmwareUpgradeViewModel: GetProductCapabilitiesCompleted" });
            }
        }

        /// <summary>
        /// Handles the Deactivated event
        /// </summary>
        protected override void Deactivated()
        {
            // Closes the disconnected popup and unhooks the timer and events. The required-update
            // flag is then cleared, so a later visit does not show the updating text or take the
            // sync branch unless global state sets the flag again.
            IsHubDisconnectedAlertPopupOpen = false;
            UnHookRemoteEvents();
            FirmwareStatus = string.Empty;
            GlobalState.IsFirmwareUpdateRequired = false;
        }

        /// <summary>
        /// The delay is in milliseconds; the callers pass 10000, 15000 and 35000. A Tick handler is
        /// attached for each call and removed in the tick itself, so each scheduled delay re-polls
        /// once. The timer comes from Activated and must exist.
        /// </summary>
        private void SetDelayTimerAndReinitiateHubFirmwareUpgrade(double delayValue)
        {
            HubFirmwareUpgradeTimer.Interval = TimeSpan.FromMilliseconds(delayValue);
            HubFirmwareUpgradeTimer.Tick += new EventHandler(HubFirmwareUpgradeTimer_Tick);
            HubFirmwareUpgradeTimer.Start();
        }

        /// <summary>
        /// Timer tick event
        /// </summary>
        private void HubFirmwareUpgradeTimer_Tick(object sender, EventArgs e)
        {
            // Stop timer and initiate Hub FW upgrade
            HubFirmwareUpgradeTimer.Tick -= new EventHandler(HubFirmwareUpgradeTimer_Tick);
            // Stopping makes the timer fire only once per schedule. The re-poll uses checkStatus
            // true, like the reply to status 1.
            HubFirmwareUpgradeTimer.Stop();
            InitiateHubFirmwareUpdate(true);
        }

        /// <summary>
        /// Handler to Manage Remote Unplugged
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // Marks the unplug before navigating back. The navigation helper also sets the flag,
            // on the dispatcher.
            GlobalState.SetValue<bool>("martiniWeb/IsUnitUnpluggedInFirmwareUpgrade", true);
            NavigateToConnectRemoteAndHubInfoView();
        }

        #endregion

        #region Handlers to Manage Hub FW Update

        /// <summary>
        /// This method is to manage the hub unit initialization after remote update complition
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // When the wrong remote is plugged in and the product can update, only the
            // disconnected popup is closed and no query starts. A correct remote restarts the hub
            // loop from a plain status query.
            if (GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.UpdateProduct))
                {
                    IsHubDisconnectedAlertPopupOpen = false;
                }
            }
            else
            {
                InitiateHubFirmwareUpdate();
            }
        }

        /// <summary>
        /// Provision new remote to hub using command
        /// </summary>
        private void ProvisionHub()
        {
            // RF hot mode is on exactly when the product is not IR capable. The same assignment is
            // repeated before each HBus call in the provisioning chain.
            HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.IRCapable);
            HBusCommunicator.OnHubProvisionCompleted += hbusCommunicator_OnHubProvisionCompleted;
            // Provisioning uses IrFailsafeMode with the value 180000 as shown, and its reply is
            // handled in hbusCommunicator_OnHubProvisionCompleted.
            HBusCommunicator.InitiateHubProvision(RemoteMode.IrFailsafeMode, 180000);
        }

        /// <summary>
        /// Handles OnHubProvisionCompleted event
        /// </summary>
        private void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            HBusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_OnHubProvisionCompleted;
            ClientSideLogger.Log(TargetOperation.RemoteUpdateManager, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:OnHubProvisionCompleted" });
            // Success needs error code 200 and reply data. The sync that follows is started with
            // its handler already attached.
            if (args.ErrorCode == 200 && args != null && args.Data != null)
            {
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.IRCapable);
                HBusCommunicator.OnInitiateHubSyncCompleted += hbusCommunicator_OnInitiateHubSyncCompleted;
                HBusCommunicator.InitiateHubSync(null, null, 0);
            }
            else
            {
                // On failure busy is hidden and the generic hub failure popup opens, because a
                // null argument means the popup cannot take the navigate-back path.
                ClientSideLogger.Log(TargetOperation.RemoteUpdateManager, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:OnHubProvisionFailed" }, new NameValuePair() { Name = "Error", Value = args.ErrorCode.ToString() });
                UIStateHelper.HideBusy();
                ShowFirmwareUpdateErrorPopup(null);
            }
        }

        /// <summary>
        /// Handles OnInitiateHubSyncCompleted event
        /// </summary>
        private void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.ActivityUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:OnInitiateHubSyncCompleted" });
            HBusCommunicator.OnInitiateHubSyncCompleted -= hbusCommunicator_OnInitiateHubSyncCompleted;
            // Only error code 200 continues to reading the automation config. Any other code opens
            // the generic failure popup, which also hides busy.
            if (e.ErrorCode == 200)
            {
                HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.IRCapable);
                HBusCommunicator.GetAutomationConfig();
            }
            else
            {
                ShowFirmwareUpdateErrorPopup(null);
            }
        }

        /// <summary>
        /// ProxyResourceGet complete event
        /// </summary>
        private void HBusCommunicator_OnProxyResourceGetCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                // Runs on the UI dispatcher. Null args, a code other than 200, or missing data end
                // in the generic failure popup.
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    ClientSideLogger.Log(TargetOperation.GetAutomationConfig, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Start, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel: HBusCommunicator_OnProxyResourceGetCompleted" });
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);
                    
                    // FirstOrDefault on the gateway dictionary returns a default pair whose Value
                    // is null when no gateway has type moosehead; that null is the "not paired"
                    // test. Unlike the status check, this type comparison is exact and
                    // case-sensitive.
                    if (GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Where(g => g.Value.type.Equals(mooseheadGateway)).FirstOrDefault().Value == null)
                    {
                        // The pairing request carries only the gateway type. The first argument to
                        // PairAutomationDevice is null.
                        PairAutomationGateway gw = new PairAutomationGateway();
                        gw.Gateway = new Gateway
                        {
                            type = mooseheadGateway
                        };
                        HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.IRCapable);
                        HBusCommunicator.OnPairAutomationDeviceCompleted += new EventHandler<JsonPostResponseEventArgs<string>>(HBusCommunicator_OnPairAutomationDeviceCompleted);
                        HBusCommunicator.PairAutomationDevice(null, gw);
                    }
                    else
                    {
                        // A moosehead gateway is already configured, so household capabilities are
                        // refreshed and the ready state is shown without pairing.
                        UserAccountDirector.GetHouseholdCapabilitiesAsync(GetHouseholdCapabilitiesCompleted);

                        SetHubExtenderFWUpdateSuccessState();
                    }
                }
                else
                {
                    ShowFirmwareUpdateErrorPopup(null);
                }
            });
        }

        /// <summary>
        /// Final UI state after the extender is found or paired: busy hidden, ready texts shown,
        /// progress bar off, IsMooseheadDetected set. It also raises EndHubFirmwareUpdate, as
        /// NavigateToNext and sync completion do.
        /// </summary>
        private void SetHubExtenderFWUpdateSuccessState()
        {
            UIStateHelper.HideBusy();
            RaisePropertyChanged("EndHubFirmwareUpdate");
            // The property setter on the next line overwrites this with the prefixed path and
            // raises the notification the view binds to.
            m_ImagePath = "HubExtender_added.png";
            ImagePath = imagePrefix + "HubExtender_added.png";
            FirmwareStatus = string.Empty;
            InformationText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.HubExtenderReadyText;
            HeaderText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.HubExtenderReadyHeaderText;
            IsMooseheadDetected = true;
            DisplayProgressBar = false;
        }

        /// <summary>
        /// Handles the OnPairAutomationDeviceCompleted event handler
        /// </summary>
        private void HBusCommunicator_OnPairAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Runs on the UI dispatcher. Household capabilities are refreshed and busy is hidden
            // whatever the result. Only error code 200 shows the ready state; any other code opens
            // the popup with the extender-not-connected text.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.RemoteUpdateManager, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:OnPairAutomationDeviceCompleted" }, new NameValuePair() { Name = "exception", Value = e.ErrorCode.ToString() });
                UserAccountDirector.GetHouseholdCapabilitiesAsync(GetHouseholdCapabilitiesCompleted);
                HBusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                UIStateHelper.HideBusy();
                if (e.ErrorCode == 200)
                {
                    SetHubExtenderFWUpdateSuccessState();
                }
                else
                {
                    ShowFirmwareUpdateErrorPopup(null, true);
                }
            });
        }
        #endregion

        #region HelperMethods
        /// <summary>
        /// Unhook the remote events
        /// </summary>
        private void UnHookRemoteEvents()
        {
            //To stop retry timer that's checking FW update status
            DeferredExecutionManager.CancelAllDeferredActions();
            // Detaching removes only the handlers this class attached. A second call, from
            // Deactivated after NavigateToNext or Skip, removes nothing further.
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            // Detaching the status handler means a poll already in flight is ignored after
            // leaving. The delay timer is stopped here too.
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            // The timer is null when Activated took the no-unit branch, so the stop and detach are
            // skipped in that case.
            if (HubFirmwareUpgradeTimer != null)
            {
                HubFirmwareUpgradeTimer.Stop();
                HubFirmwareUpgradeTimer.Tick -= HubFirmwareUpgradeTimer_Tick;
            }
        }

        /// <summary>
        /// Shows the firmware update error popup
        /// </summary>
        private void ShowFirmwareUpdateErrorPopup(JsonPostResponseEventArgs<FirmwareUpdateDetail> e, bool IsHubExtenderNotConnected = false)
        {
            // Always hides busy first. The flag picks the extender-not-connected text, which only
            // pairing failure passes; every other caller gets the generic hub failure text.
            ClientSideLogger.Log(TargetOperation.FirmwareUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "comment", Value = "FirmwareUpgradeViewModel:ShowFirmwareUpdateErrorPopup()" });
            UIStateHelper.HideBusy();
            if (IsHubExtenderNotConnected)
            {
                FirmwareUpgradeFailureText = Resources.ZScanView.Error600_Info;
            }
            else
            {
                FirmwareUpgradeFailureText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.HubFirmwareUpgradeFailureAlertPopupContentText;
            }

            // Only a status reply carrying error code 20008 keeps the popup closed and navigates
            // back to the connect step. Null args, as in the provisioning chain, always open the
            // popup.
            if (e != null && e.ErrorCode == 20008)//retryafter
            {
                IsHubFirmwareUpgradeFailureAlertPopupOpen = false;
                NavigateToConnectRemoteAndHubInfoView();

            }
            else
            {
                IsHubFirmwareUpgradeFailureAlertPopupOpen = true;
            }
        }

        /// <summary>
        /// Triggered when the error popup is closed through retry.
        /// </summary>
        public void HandleHubFWUpgradeFailurePopupRetryClicked()
        {
            // Closes the popup and restarts the hub loop with a plain status query. The 503 count
            // and the download marker keep the values the last reply left them.
            ClientSideLogger.Log(TargetOperation.Navigation, UserEventType.Action, TargetType.Configuration, SubType.Back, new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - HandleHubFWUpgradeFailurePopupRetryClicked" });
            IsHubFirmwareUpgradeFailureAlertPopupOpen = false;
            // Retry restarts from a plain status query with the status polling counter reset.
            m_RetryFWStatusPollingCounter = 0;
            InitiateHubFirmwareUpdate();
        }

        /// <summary>
        /// Triggered when the error popup is closed through skip.
        /// </summary>
        public void HandleHubFWUpgradeFailurePopupSkipClicked()
        {
            // Unhooks first so no pending reply or timer tick acts after navigating. Guided setup
            // goes to the skip target, and other setups go to cancel.
            ClientSideLogger.Log(TargetOperation.Navigation, UserEventType.Action, TargetType.Configuration, SubType.Back, new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - HandleHubFWUpgradeFailurePopupSkipClicked" });
            IsHubFirmwareUpgradeFailureAlertPopupOpen = false;
            UnHookRemoteEvents();
            if (GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided"))
            {
                Navigate(NavigationTarget.skip.ToString());
            }
            else
            {
                Navigate(NavigationTarget.cancel.ToString());
            }
        }

        /// <summary>
        /// Shows the syncing text, then resolves DSController from the service locator. It is kept
        /// in a field so the completion handler can detach from the same instance. The handler is
        /// attached before the sync starts.
        /// </summary>
        private void InitiateRemoteSync()
        {
            FirmwareStatus = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.SyncingRemoteText;
            ClientSideLogger.Log(TargetOperation.ActivityUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Start, new NameValuePair() { Name = "Comment", Value = "FirmwareUpgradeViewModel:InitiateRemoteSync" });
            dsController = (DSController)ServiceLocator.GetInstance().Get(typeof(DSController));
            dsController.OnDSSyncCompleted += new EventHandler<DSOperationCompletedEventArgs>(dsController_OnDSSyncCompleted);
            dsController.InitiateRemoteSync();
        }
        private void dsController_OnDSSyncCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // Removal with a new delegate works because delegates with the same target and
                // method compare equal. It runs on the dispatcher before the outcome is read.
                dsController.OnDSSyncCompleted -= new EventHandler<DSOperationCompletedEventArgs>(dsController_OnDSSyncCompleted);
                RaisePropertyChanged("EndHubFirmwareUpdate");
                if (e.Success)
                {
                    // A successful sync clears the required-update and disconnected flags in
                    // global state, then navigates to the cancel target.
                    GlobalState.IsFirmwareUpdateRequired = false;
                    GlobalState.IsRemoteDisconnected = false;
                    ClientSideLogger.Log(TargetOperation.ActivityUpdate, UserEventType.Action, TargetType.FirmwareUpgradeViewModel, SubType.Complete, new NameValuePair() { Name = "Comment", Value = "FirmwareUpgradeViewModel:Sync Completed (dsController_OnDSSyncCompleted)" });
                    Navigate(NavigationTarget.cancel.ToString());
                }
                else
                {
                    // Sync failure reuses the hub failure popup. Its Retry restarts the hub status
                    // loop, not the remote sync.
                    FirmwareUpgradeFailureText = Resources.Tasks_Device_AddDevice_FirmwareUpgradeView.HubFirmwareUpgradeFailureAlertPopupContentText;
                    IsHubFirmwareUpgradeFailureAlertPopupOpen = true;
                }
            });
        }
        #endregion
    }
}
