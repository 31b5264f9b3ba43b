using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

using Ninject.Core;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.MartiniWeb.Common;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class PairControllerViewModel : ViewModel
    {
        ProvisionController provisionController;
        #region private Fields

        /// <summary>
        /// Holds the single pairing found by CheckStatusOn_GetDeviceInfoCompleted; it is rebuilt on
        /// each match and read by SuccessTimer_Tick when the save is sent.
        /// </summary>
        private ObservableCollection<PairingInfo> PairingInfoList;
        /// <summary>
        /// Last result of GetGlobalRemoteAsync, stored by GetGlobalRemoteAsyncCompleted and passed
        /// back as the user-state argument of the next lookup.
        /// </summary>
        private GlobalRemote globalRemote;
        /// <summary>
        /// Polling timer: HandleConnectedRemote sets it to 3 seconds with CheckDeviceInfo as the
        /// tick handler, and CheckDeviceInfo stops it once a query can start.
        /// </summary>
        private DispatcherTimer Timer = new DispatcherTimer();
        /// <summary>
        /// Set to 30 seconds by SetOverlayTimer; its tick decides whether the pairing overlay is
        /// shown.
        /// </summary>
        private DispatcherTimer OverlayTimer = new DispatcherTimer();
        /// <summary>
        /// Delays the pairing save by 3 seconds after a match; NextClick stops it, so pressing Next
        /// before it ticks skips the save.
        /// </summary>
        private DispatcherTimer SuccessTimer = new DispatcherTimer();
        /// <summary>
        /// Device index of the pairing to remove; "0" means none, and HandleUnPairHubRequest resets
        /// it to "0" after sending the request.
        /// </summary>
        private string spriteSlottoUnpair = "0";
        /// <summary>
        /// Backing field of HBusCommunicator, created lazily on first read.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Gets or sets an external remote communicator creation service
        ///     Auto-filled by ViewModel Manager
        /// </summary>
        /// <value>External remote communicator creation service.</value>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        #endregion

        #region Untracked properties

        private Remote InitialRemote { get; set; }
        private List<string> ExpectedPairedSkinIds { get; set; }
        private bool SkipIfHasPairing { get { return true; } }

        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Created on first access from the injected RemoteCommunicator, so this getter
                // must not run before injection has filled that property.
                if (m_HBusCommunicator == null)
                {
                    m_HBusCommunicator = new HBusCommunicator(this.RemoteCommunicator);
                }

                return m_HBusCommunicator;
            }
            set
            {
                m_HBusCommunicator = value;
                this.RaisePropertyChanged("HBusCommunicator");
            }
        }

        #endregion

        #region Mapping Properties

        private bool m_IsNextButtonEnabled = false;
        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }

            set
            {
                m_IsNextButtonEnabled = value;
                this.RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        private Visibility m_IsBackButtonVisible = Visibility.Collapsed;
        /// <summary>
        /// Determines if next button is visible
        /// </summary>
        public Visibility IsBackButtonVisible
        {
            get
            {
                return m_IsBackButtonVisible;
            }

            set
            {
                m_IsBackButtonVisible = value;
                this.RaisePropertyChanged("IsBackButtonVisible");
            }
        }

        /// <summary>
        /// Button title/label
        /// </summary>
        public string BackButton
        {
            get
            {
                // String.Format with String.Empty fills any {0} placeholder in the resource text
                // with nothing.
                return String.Format(Tasks_Dashboard_Main_PairController.BackButton, String.Empty);
            }
        }

        private bool m_ShowProgressText = true;
        /// <summary>
        /// Determines whether text will be displayed
        /// </summary>
        public bool ShowProgressText
        {
            get
            {
                return m_ShowProgressText;
            }

            set
            {
                m_ShowProgressText = value;
                this.RaisePropertyChanged("ShowProgressText");
            }
        }

        private bool m_ShowPairSuccessText = false;
        /// <summary>
        /// Determines whether text will be displayed
        /// </summary>
        public bool ShowPairSuccessText
        {
            get
            {
                return m_ShowPairSuccessText;
            }

            set
            {
                m_ShowPairSuccessText = value;
                this.RaisePropertyChanged("ShowPairSuccessText");
            }
        }

        private bool m_IsRemoteDisconnected = false;
        public bool IsRemoteDisconnected
        {
            get
            {
                return m_IsRemoteDisconnected;
            }

            set
            {
                m_IsRemoteDisconnected = value;
                this.RaisePropertyChanged("IsRemoteDisconnected");
            }
        }

        private bool m_IsGuidedFlow = false;
        public bool IsGuidedFlow
        {
            get
            {
                // The getter reads the "/martiniWeb/isGuided" global-state flag on every access;
                // the setter only writes m_IsGuidedFlow and raises the change notification.
                return GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/isGuided");
            }

            set
            {
                m_IsGuidedFlow = value;
                this.RaisePropertyChanged("IsGuidedFlow");
            }
        }

        private bool m_IsSetVisiblePair = false;
        public bool IsSetVisiblePair
        {
            get
            {
                return m_IsSetVisiblePair;
            }

            set
            {
                m_IsSetVisiblePair = value;
                this.RaisePropertyChanged("IsSetVisiblePair");
            }
        }

        private bool m_ShowAlertPopUp = false;
        public bool ShowAlertPopUp
        {
            get
            {
                return m_ShowAlertPopUp;
            }

            set
            {
                m_ShowAlertPopUp = value;
                this.RaisePropertyChanged("ShowAlertPopUp");
            }
        }

        /// <summary>
        /// Title/label for this view
        /// </summary>
        public string Title
        {
            get
            {
                // Any {0} placeholder in the title resource is filled with an empty string.
                return String.Format(Tasks_Dashboard_Main_PairController.Title, String.Empty);
            }
        }

        /// <summary>
        /// Updater text for this view
        /// </summary>
        public string TitleText
        {
            get
            {
                // Checked in priority order: the guided flag wins over the upgrade flag, and the
                // plain TitleText resource is used when neither is set.
                if (IsGuidedFlow)
                {
                    return Tasks_Dashboard_Main_PairController.GuidedTitleText;
                }
                
                if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
                {
                    return Tasks_Dashboard_Main_PairController.TitleTextForCosmoUpgradeFlow;
                }
                return Tasks_Dashboard_Main_PairController.TitleText;
            }
        }

        string m_BorderMargin;
        public string BorderMargin
        {
            get
            {
                return m_BorderMargin;
            }
            set
            {
                m_BorderMargin = value;
                this.RaisePropertyChanged("BorderMargin");
            }
        }

        private Visibility m_SkipNowButtonState = Visibility.Collapsed;
        public Visibility SkipNowButtonState
        {
            get
            {
                return m_SkipNowButtonState;
            }
            set
            {
                m_SkipNowButtonState = value;
                this.RaisePropertyChanged("SkipNowButtonState");
            }
        }
        bool isReplacementFlow = false;

        public bool IsReplacementFlow
        {
            get
            {
                return isReplacementFlow;
            }
            set
            {
                // Notification fires only on an actual change, so assigning the same value twice
                // raises PropertyChanged once.
                if (isReplacementFlow != value)
                {
                    isReplacementFlow = value;
                    this.RaisePropertyChanged("IsReplacementFlow");
                }
            }
        }

        bool showCancelButton = true;

        public bool ShowCancelButton
        {
            get
            {
                return showCancelButton;
            }
            set
            {
                // Same change-only notification rule as IsReplacementFlow.
                if (showCancelButton != value)
                {
                    showCancelButton = value;
                    this.RaisePropertyChanged("ShowCancelButton");
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// When returning to activated
        /// will want to attempt the multipairingHelper
        /// keyboard/mouse/smartremote detection there
        /// </summary>
        protected override void Activated()
        {
            // Each activation restarts the pairing check from scratch: pending deferred actions
            // are cancelled, the unplug handler is reattached, Next is disabled, and connectivity
            // decides between waiting for a unit and polling it.
            BorderMargin = "-20, 5, -20, 45";
            base.Activated();
            
            
            DeferredExecutionManager.CancelAllDeferredActions();
            
            // Removing before adding keeps exactly one UnitUnPlugged subscription even when the
            // view is activated repeatedly; Deactivated removes it again.
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.UnitUnPlugged += new EventHandler(RemoteCommunicator_UnitUnPlugged);
            //Hide Next button and display appropriate text initially
            IsNextButtonEnabled = false;
            CheckConnectivity();
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // An unplug cancels queued deferred work and switches to waiting for UnitInitialized,
            // which restarts polling once a unit comes back.
            DeferredExecutionManager.CancelAllDeferredActions();
            
            HandleDisconnectedRemote();
        }

        protected void CheckConnectivity()
        {
            // A null ActiveUnit means nothing is plugged in; the view then shows the disconnected
            // state and waits for UnitInitialized instead of starting the poll timer.
            if (RemoteCommunicator.ActiveUnit == null)
            {
                HandleDisconnectedRemote();

                return;
            }
           
            HandleConnectedRemote();
           

        }

        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            IsRemoteDisconnected = false;
            // Only a successful initialization detaches this handler and starts polling; after an
            // error the subscription stays, so the next successful initialization still reaches
            // here.
            if (e.Error == null)
            {
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;

                HandleConnectedRemote();
                IsRemoteDisconnected = false;
            }
            else
            {
                IsRemoteDisconnected = false;
            }
        }

        private void HandleConnectedRemote()
        {
            // Removing then adding CheckDeviceInfo keeps one Tick handler, although TryAgain,
            // HandleOKButtonClicked and UnitInitialized can all call this again; the first check
            // runs 3 seconds after Start.
            Timer.Interval = TimeSpan.FromMilliseconds(3000);
            Timer.Tick -= new EventHandler(CheckDeviceInfo);
            Timer.Tick += CheckDeviceInfo;

            Timer.Start();
        }     

        private void HandleDisconnectedRemote()
        {
            // Raises the disconnected flag and subscribes to UnitInitialized;
            // RemoteCommunicator_UnitInitialized detaches it after a successful initialization.
            IsRemoteDisconnected = true;

            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
        }

        private void CheckDeviceInfo(object sender, EventArgs e)
        {
            // While another operation is running it is cancelled and the timer keeps running, so
            // the check is retried on the next 3-second tick rather than queued behind it.
            if (RemoteCommunicator.Operating)
            {
                RemoteCommunicator.CancelCurrentOperation();
                return;
            }

            // Stopping here makes the timer a one-shot trigger; further polling continues through
            // the completion handlers, not through Tick.
            Timer.Stop();
            if (RemoteCommunicator.ActiveUnit != null)
            {
                // Replacement and upgrade flows first verify the unit against the server's global
                // remote record; other flows go straight to reading pairings.
                if (GlobalState.CosmoUpgradedProduct || GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow") || GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
                {
                    // Units whose Skin is "97" are looked up by their Guid; others must first
                    // report a serial number over HBusCommunicator, handled in
                    // hbusCommunicator_OnGetHubSerialInfoCompleted.
                    if (IsHarmonyHub(this.RemoteCommunicator.ActiveUnit))
                    {
                        WebRemoteManager.GetGlobalRemoteAsync(RemoteCommunicator.ActiveUnit.Guid,
                                      (responseRemote, responseData) => { GetGlobalRemoteAsyncCompleted(responseRemote, responseData); }, globalRemote);
                    }
                    else
                    {
                        HBusCommunicator.OnGetHubSysInfoCompleted -= hbusCommunicator_OnGetHubSerialInfoCompleted;
                        HBusCommunicator.OnGetHubSysInfoCompleted += hbusCommunicator_OnGetHubSerialInfoCompleted;

                        HBusCommunicator.GetHubSysInfo();
                    }                    
                }
                else
                {
                    // The handler detaches itself on completion, so each BeginGetDeviceInfo is
                    // matched by one subscription here.
                    this.RemoteCommunicator.GetDeviceInfoCompleted +=
                               new EventHandler<DesktopServiceEventArgs>(CheckStatusOn_GetDeviceInfoCompleted);
                    this.RemoteCommunicator.BeginGetDeviceInfo();
                }
            }
        }

        private static bool IsHarmonyHub(IUnit unit)
        {
            // Compares the unit's Skin string with "97"; a null unit yields false.
            return unit != null && unit.Skin == "97";
        }

        private void hbusCommunicator_OnGetHubSerialInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            // Detaching first makes this a one-shot handler for the GetHubSysInfo call made in
            // CheckDeviceInfo.
            HBusCommunicator.OnGetHubSysInfoCompleted -= hbusCommunicator_OnGetHubSerialInfoCompleted;

            // ErrorCode 200 means the serial number is available, and it becomes the key for the
            // global remote lookup.
            if (args.ErrorCode == 200)
            {
                WebRemoteManager.GetGlobalRemoteAsync(args.Data.SerialNumber,
                                                 (responseRemote, responseData) => { GetGlobalRemoteAsyncCompleted(responseRemote, responseData); }, 
                                                  this.globalRemote);
                return;
            }

            // A timeout reruns the connectivity check, which starts the 3-second poll again if a
            // unit is still active.
            if (args.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT)
            {
                CheckConnectivity();
                return;
            }

            // Only error codes other than REMOTE_DISCONNECTED are logged; in every error case
            // except the timeout, no further query is started from here.
            if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                ClientSideLogger.Log(TargetOperation.HubFirmwareUpdate, UserEventType.UserStep, TargetType.ClientApp, SubType.Error,
                                   new NameValuePair()
                                   {
                                       Name = "PairControllerViewModel:hbusCommunicator_OnGetHubSerialInfoCompleted",
                                       Value = args.ErrorCode.ToString()
                                   });
            }
        }

        void GetGlobalRemoteAsyncCompleted(GlobalRemote responseRemote, ResponseData responseData)
        {
            // Stored even when null, so the next lookup receives the latest value as user state.
            globalRemote = responseRemote;
            
            // Without an original product identifier there is nothing to compare against the
            // account, so pairings are read directly.
            if (responseRemote == null || string.IsNullOrEmpty(responseRemote.OriginalProductIdentifier))
            {
                this.RemoteCommunicator.GetDeviceInfoCompleted +=
                                           new EventHandler<DesktopServiceEventArgs>(CheckStatusOn_GetDeviceInfoCompleted);
                this.RemoteCommunicator.BeginGetDeviceInfo();

                return;
            }

            // While the alert is visible, further lookup results are ignored;
            // HandleOKButtonClicked clears the flag and restarts polling.
            if (ShowAlertPopUp)
            {
                // already showing alert message
                return;
            }

            // The alert is raised when no remote in the account shares the identifier, e.g. a
            // server record "X1" against account remotes "A" and "B"; a match continues to the
            // pairing check.
            if (GlobalState.Account.Remotes.FirstOrDefault(remote => 
                remote.OriginalProductIdentifier == responseRemote.OriginalProductIdentifier) == null)
            {
                ShowAlertPopUp = true;
                IsSetVisiblePair = false;
            }
            else
            {
                ShowAlertPopUp = false;
                this.RemoteCommunicator.GetDeviceInfoCompleted +=
                                           new EventHandler<DesktopServiceEventArgs>(CheckStatusOn_GetDeviceInfoCompleted);
                this.RemoteCommunicator.BeginGetDeviceInfo();
            }
        }

        private void CheckStatusOn_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Unsubscribed first so that the resubscriptions below attach one handler per request
            // instead of stacking copies.
            this.RemoteCommunicator.GetDeviceInfoCompleted -=
                CheckStatusOn_GetDeviceInfoCompleted;

            // With an error or without a "Response" property nothing is re-requested, so polling
            // ends until TryAgain, HandleOKButtonClicked or a new activation restarts it.
            if (e.Error == null && RemoteCommunicator.ActiveUnit.Properties != null &&
                    RemoteCommunicator.ActiveUnit.Properties.ContainsKey("Response"))
            {
                // The raw Response property is reduced to supported pairings before any counting.
                List<Pairing> PairedDevicesList = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (PairedDevicesList.Count == 0)
                {
                    // With no pairing yet, the request is issued again at once, and this repeats
                    // for as long as IsSetVisiblePair stays false.
                    if (!IsSetVisiblePair)
                    {
                        this.RemoteCommunicator.GetDeviceInfoCompleted +=
                        new EventHandler<DesktopServiceEventArgs>(CheckStatusOn_GetDeviceInfoCompleted);
                        this.RemoteCommunicator.BeginGetDeviceInfo();
                    }
                }
                else if (PairedDevicesList.Count > 0)
                {

                    // Each EquadId must parse as an int, or int.Parse throws; the first pairing
                    // whose converted product identifier is "98" is taken as the match, and the
                    // rest are ignored.
                    Pairing pairingData = PairedDevicesList.Where(rr => Library.Models.ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(rr.EquadId)) == "98").FirstOrDefault();
                    if (pairingData != null)
                    {
                        // The busy indicator stays up through the save and the remote refresh;
                        // SavePairingsCompleted or GetRemoteAsyncCompleted hides it.
                        UIStateHelper.ShowBusy();
                        IsNextButtonEnabled = true;
                        ShowProgressText = false;
                        ShowPairSuccessText = true;
                        this.RaisePropertyChanged("ShowPairSuccessText");
                        this.RaisePropertyChanged("ShowProgressText");
                        // Both timers stop so that neither a new poll nor the overlay can replace
                        // the success state while the save is pending.
                        Timer.Stop();
                        OverlayTimer.Stop();

                        //to save pairing
                        PairingInfoList = new ObservableCollection<PairingInfo>();
                        // SurfaceId becomes RFID and EquadId is stored in its string form; only
                        // this one pairing is sent to SavePairingsAsync.
                        PairingInfoList.Add(new PairingInfo { RFID = pairingData.SurfaceId, EquadID = Convert.ToString(pairingData.EquadId) });

                        SuccessTimer.Interval = TimeSpan.FromMilliseconds(3000);
                        // Remove-then-add keeps one Tick handler if a match is reported more than
                        // once.
                        SuccessTimer.Tick -= new EventHandler(SuccessTimer_Tick);
                        SuccessTimer.Tick += SuccessTimer_Tick;

                        SuccessTimer.Start();
                    }
                    else
                    {
                        // Pairings exist but none matches, so the query repeats under the same
                        // IsSetVisiblePair rule as the empty case.
                        if (!IsSetVisiblePair)
                        {
                            this.RemoteCommunicator.GetDeviceInfoCompleted +=
                                                      new EventHandler<DesktopServiceEventArgs>(CheckStatusOn_GetDeviceInfoCompleted);
                            this.RemoteCommunicator.BeginGetDeviceInfo();
                        }
                    }
                }
            }
        }

        private void SuccessTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the save fire once per timer start.
            SuccessTimer.Stop();

            // The save targets GlobalState.ActiveRemote, not the unit Guid or serial number used
            // for the global remote lookup.
            RemoteId remoteInfo = GlobalState.ActiveRemote.Id;
            WebRemoteManager.SavePairingsAsync(remoteInfo, PairingInfoList, SavePairingsCompleted, null);
        }

        private void NavigateNewFlow()
        {
            // All timers stop and the overlay is hidden, so no poll or overlay tick fires once
            // navigation has begun.
            SuccessTimer.Stop();
            Timer.Stop();
            OverlayTimer.Stop();
            IsSetVisiblePair = false;

            DeferredExecutionManager.CancelAllDeferredActions();

            // In the upgrade flow, navigation waits for the Wi-Fi status reply, which picks
            // between activityMapping and next_Wifi; in the guided flow nothing is navigated from
            // here.
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
                HBusCommunicator.OnGetWifiNetworkStatusCompleted += hbusCommunicator_OnGetWifiNetworkStatusCompleted;
                HBusCommunicator.IsRFHotMode = false;
                HBusCommunicator.GetWifiNetworkStatus(180000);
            }
            else
            {
                if (!IsGuidedFlow)
                {
                    Navigate("next_Wifi");
                }
            }
        }


        private void hbusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            // One-shot handler for the status request made in NavigateNewFlow.
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= hbusCommunicator_OnGetWifiNetworkStatusCompleted;
            
            ClientSideLogger.Log(TargetOperation.HubConfigurationDetected, UserEventType.UserStep, TargetType.ClientApp, Library.Common.SubType.Error,
                                   new NameValuePair()
                                   {
                                       Name = "comment",
                                       Value = "PairControllerViewModel:OnGetWifiNetworkStatusCompleted"
                                   });

            // Hides the busy indicator shown in NavigateNewFlow before navigating.
            UIStateHelper.HideBusy();

            // A connected client network skips the Wi-Fi setup step; any other result, including
            // errors, goes to next_Wifi.
            if (IsWiFiConnected(e))
            {
                Navigate("activityMapping");
                return;
            }

            Navigate("next_Wifi");
        }

        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            // All four conditions must hold; for example, ErrorCode 200 with Status
            // "disconnected", or with a null ClientNetwork, returns false.
            return e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && e.Data.ClientNetwork.Status == "connected";
        }

        protected virtual void RemoteCommunicator_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            // Only detaches itself; derived classes can override it to act on the result.
            this.RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;
        }

        private void UpdateAccountwithRemoteInfo(RemoteId remoteInfo)
        {
            // Stopped again so that a late tick cannot submit a second save while the remote is
            // being re-read.
            SuccessTimer.Stop();
            WebRemoteManager.GetRemoteAsync(remoteInfo, GetRemoteAsyncCompleted, null);
        }

        private void GetRemoteAsyncCompleted(Remote responseRemote, ResponseData responseData)
        {
            // Any error, null response data or null remote leaves the account untouched, and the
            // method returns without navigating or hiding the busy indicator.
            if (responseData != null && responseData.Error == null && responseRemote != null)
            {
                Account acct = GlobalState.Account;
                // Ids are compared as Int64 values through AbstractId; First throws
                // InvalidOperationException if the account holds no remote with that id.
                acct.Remotes.Remove(acct.Remotes.Where(Item => Convert.ToInt64(((AbstractId)Item.Id).Value) == Convert.ToInt64(((AbstractId)responseRemote.Id).Value)).First());
                acct.Remotes.Add(responseRemote);
                // The refreshed remote is also published under a per-id key, e.g. id 42 gives
                // "/martiniWeb/account/remote/42".
                GlobalState.SetValue<Remote>(string.Format("/martiniWeb/account/remote/{0}", ((AbstractId)responseRemote.Id).Value), responseRemote);
                UIStateHelper.HideBusy();
                NavigateNewFlow();
            }
        }

        protected void SavePairingsCompleted(ResponseData result)
        {
            SuccessTimer.Stop();
            // A failed save only hides the busy indicator; the success text remains and nothing is
            // retried.
            if (result.Error == null)
            {
                
                // On success the active remote is re-read, so the account reflects the saved
                // pairing before moving on.
                UpdateAccountwithRemoteInfo(GlobalState.ActiveRemote.Id);
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            // Detaches the device-info, initialization, unplug and Wi-Fi status handlers and stops
            // all three timers, so those sources no longer reach this view after it is left.
            RemoteCommunicator.GetDeviceInfoCompleted -= CheckStatusOn_GetDeviceInfoCompleted;
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= hbusCommunicator_OnGetWifiNetworkStatusCompleted;

            Timer.Stop();
            OverlayTimer.Stop();
            SuccessTimer.Stop();
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            // Whenever the state list changes, the visible state returns to the initial progress
            // text, and the active remote at that moment is recorded in InitialRemote.
            IsRemoteDisconnected = false;
            IsNextButtonEnabled = false;
            ShowProgressText = true;
            ShowPairSuccessText = false;

            InitialRemote = GlobalState.ActiveRemote;
        }

        #endregion

        #region Navigational Handlers

        /// <summary>
        /// HandleCancelAction
        /// Navigate to previous screen
        /// </summary>
        public void HandleCancelAction()
        {
            /* Exclusion Case:
            Add Remote - Replace Hub - Enter Hub Location - 
            Replace Hub - Learn activity Screens - Hub Unplug - Pair Hub -> Cancel
            Problem: Here instead of previous - will go to previous of the replace flow screen
            
            Guided Flow has required same exclusion case, because it is user specific mix n match flow
            Right now only harmony smart control replace hub - and Gurided Flow has Exclusion case implemented
            But, not using same here to ease minor nagivation
            */
            string prevView = GlobalState.GetValue<string>("temp/previousview");
            // Guided users go to "wifi" when in a replacement flow or when the previous view was
            // WifiSetupCompleteView; e.g. guided with prevView "WifiSetupCompleteView" and no
            // replacement gives "wifi", while everyone else goes to "previous".
            bool isGuided = GlobalState.GetValue<bool>("/martiniWeb/isGuided");
            if ((IsReplacementFlow && isGuided) ||
                 (isGuided && !string.IsNullOrEmpty(prevView)
                           && prevView.Equals("WifiSetupCompleteView")))
            {
                 Navigate("wifi");  // home.MyRemote.WifiSetup.MyHub.PairingController
                return;                
            }
            Navigate("previous");
            
        }

        /// <summary>
        /// HandleSignOutClicked
        /// Route ICommand to the sign out command
        /// </summary>
        public void HandleSignOutClicked()
        {
            // Sign-out is handed to a new SharedEvents instance; this view keeps no state for it.
            SharedEvents events = new SharedEvents();
            events.logout();
        }

        /// <summary>
        /// Navigate to next screen
        /// </summary>
        internal void NextClick()
        {
            // Stopping SuccessTimer means a pairing found less than 3 seconds earlier is not saved
            // when Next is pressed; navigation happens only when GlobalState.Product is set.
            SuccessTimer.Stop();
            if (GlobalState.Product != null)
            {
                NavigateNewFlow();   
            }
        }

        /// <summary>
        /// Navigate to previous screen
        /// </summary>
        internal void BackClick()
        {
            // The overlay is hidden and any running communicator operation is cancelled before
            // leaving through back_Wifi.
            IsSetVisiblePair = false;
            RemoteCommunicator.CancelCurrentOperation();
            Navigate("back_Wifi");
        }

        /// <summary>
        /// Finish the flow
        /// </summary>
        public void FinishAction()
        {
            // Clears the guided flag before finishing, so IsGuidedFlow and TitleText read it as
            // false afterwards.
            GlobalState.SetValue<bool>("/martiniWeb/isGuided", false);
            Navigate("finish");
        }

        public void HandleSkipnowAction()
        {
            // Skip-now behaves exactly like Next, including the GlobalState.Product check.
            NextClick();
        }

        private static void LogErrorAndThrowException(ResponseData responseData)
        {      
            // Logs the error message and the cancellation flag, then throws an Exception carrying
            // the same message, so it never returns normally; responseData.Error must be non-null.
            ClientSideLogger.Log(TargetOperation.GlobalProductQueryFailure, UserEventType.UserStep, TargetType.Server, Library.Common.SubType.Warning,
                                        new NameValuePair() { Name = "Error", Value = responseData.Error.Message },
                                        new NameValuePair() { Name = "data.Error", Value = responseData.Error.Message },
                                        new NameValuePair() { Name = "data.Cancelled", Value = responseData.Cancelled.ToString() });
            throw new Exception(responseData.Error.Message);
        }

        internal void SetOverlayTimer()
        {
            // The overlay check first runs 30 seconds after Start and repeats at that interval
            // until DisplayOverlayPage stops the timer.
            OverlayTimer.Interval = TimeSpan.FromMilliseconds(30000);
            OverlayTimer.Tick += DisplayOverlayPage;
            OverlayTimer.Start();
        }

        private void DisplayOverlayPage(object sender, EventArgs e)
        {
            // If the replace-hub overlay is already displayed, the pairing overlay stays hidden
            // and the timer keeps running, so the check repeats every 30 seconds.
            if (!GlobalState.IsReplaceHubOverlayDisplay)
            {
                // Setting IsSetVisiblePair to true also ends the device-info polling loop, because
                // CheckStatusOn_GetDeviceInfoCompleted re-requests only while it is false.
                IsSetVisiblePair = true;
                IsNextButtonEnabled = false;
                ShowPairSuccessText = false;
                ShowProgressText = false;
                OverlayTimer.Tick -= DisplayOverlayPage;
                OverlayTimer.Stop();
                BorderMargin = "-20, 5, -20, 45";
            }
            else
            {
                IsSetVisiblePair = false;
            }
        }

        /// <summary>
        /// Cancels the current remote operation and restarts the pairing check
        /// </summary>
        internal void TryAgain()
        {
            IsSetVisiblePair = false;
            bool isPairController = GlobalState.GetValue<bool>("martiniWeb/IsPairController");
            // Skip is offered only in a guided flow that is neither a replacement flow nor the
            // pair-controller case; e.g. guided true, replacement false and IsPairController false
            // gives Visible.
            bool showSkipButton = !GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow")
                                && GlobalState.GetValue<bool>("/martiniWeb/isGuided")
                                && !isPairController;
            SkipNowButtonState = showSkipButton ? Visibility.Visible : Visibility.Collapsed;

            // Cancelling now lets the first tick, 3 seconds later, start a fresh query instead of
            // spending that tick on the cancel.
            if (RemoteCommunicator.Operating)
            {
                RemoteCommunicator.CancelCurrentOperation();
            }

            IsNextButtonEnabled = false;
            ShowPairSuccessText = false;
            ShowProgressText = true;
            HandleConnectedRemote();
         
        }

        /// <summary>
        /// In the smart control upgrade flow, logs the cancellation before navigating to the cancel page
        /// </summary>
        public void CancelButton_Click()
        {
            // In the upgrade flow, navigation to "cancel" happens only after the log submission
            // completes.
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                UpdateLog();
                return;
            }

            Navigate("cancel");
        }

        public void UpdateLog()
        {
            Account account = GetStateValue<Account>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/account");
            // A missing account, or an account without an id, is logged under account id 0.
            AccountId accountId = new AccountId { Value = (account == null || account.Id == null) ? 0 : account.Id.Value };

            ObservableCollection<ClientSideLogEntry> userLogEntries = new ObservableCollection<ClientSideLogEntry>();

            ClientSideLogEntry entry = new ClientSideLogEntry();

            entry.UserTargetOperation = TargetOperation.ExitFWUpgradeFlow;
            entry.UserEventType = UserEventType.UserStep;
            entry.UserTargetType = TargetType.Hub;
            entry.UserSubType = Library.Common.SubType.Info;

            // The entry carries a fixed comment and the current product's display name, so
            // GlobalState.Product must be set.
            entry.Parameters.Add("Comment:", "PairControllerViewModel :Harmony Smart Control Remote upgrade-- Cancelled");
            entry.Parameters.Add("Product :", GlobalState.Product.DisplayName);

            userLogEntries.Add(entry);

            Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
            // The busy indicator shown before the call is hidden in the completion handler, which
            // navigates to "cancel" whatever the response.
            WebUserAccountDirector.SubmitUserDataLogsAsync(accountId, userLogEntries,
                                                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.AccountEmail, 1,
                                                WebUserAccountDirector_SubmitUserDataLogsCompleted, null);
        }

        protected void WebUserAccountDirector_SubmitUserDataLogsCompleted(ResponseData response)
        {
            Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
            Navigate("cancel");
        }

        public void CheckForHubWithPairing()
        {
            // A running operation is cancelled first so that the device-info request can start.
            if (RemoteCommunicator.Operating)
            {
                RemoteCommunicator.CancelCurrentOperation();
            }

            // Without an active unit there is nothing to unpair, and the view cancels straight
            // away.
            if (RemoteCommunicator.ActiveUnit != null)
            {
                Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
                RemoteCommunicator.GetDeviceInfoCompleted +=
                                           new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetDeviceInfoCompleted);
                RemoteCommunicator.BeginGetDeviceInfo();
            }
            else
            {
                Navigate("cancel");
            }
        }

        private void RemoteCommunicator_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            // One-shot handler for the request made in CheckForHubWithPairing.
            RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;

            if (e.Error == null)
            {
                List<Pairing> PairedDevicesList = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);

                if (PairedDevicesList != null && PairedDevicesList.Count > 0)
                {
                    // The first pairing whose EquadId converts to product identifier "98" supplies
                    // the device index to unpair; with none, spriteSlottoUnpair keeps its current
                    // value.
                    Pairing hubPairing = PairedDevicesList.Where(d => Library.Models.ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(d.EquadId)) == "98").FirstOrDefault();
                    if (hubPairing != null)
                    {
                        spriteSlottoUnpair = hubPairing.DeviceIndex;
                    }
                }
            }

            // "0" is the no-slot marker, so only a found, non-zero index triggers unpairing;
            // otherwise the busy indicator is hidden and the view cancels.
            if (spriteSlottoUnpair != "0")
            {
                HandleUnPairHubRequest();
            }
            else
            {
                UIStateHelper.HideBusy();
                Navigate("cancel");
            }
        }

        private void HandleUnPairHubRequest()
        {
            ClientSideLogger.Log(TargetOperation.UnPairingv5Hub, UserEventType.UserStep, TargetType.Hub, Library.Common.SubType.Info,
                                       new NameValuePair() { Name = "Comment", Value = "ActivityModeMapViewModel: HandleCancelClicked() -> HandleUnPairHubRequest" });
            try
            {
                // RF hot mode is on unless the product identifier is "97";
                // OnInitiateRFUnPairingCompleted switches it back on afterwards.
                if (!GlobalState.Product.ProductIdentifier.Equals("97"))
                {
                    HBusCommunicator.IsRFHotMode = true;
                }
                else
                {
                    HBusCommunicator.IsRFHotMode = false;
                }

                HBusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                // The stored index must convert to an int; a failure throws into the catch block,
                // which cleans up and cancels, and the slot is reset to "0" only after the request
                // was sent.
                HBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(spriteSlottoUnpair), "99");
                spriteSlottoUnpair = "0";
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.UnPairingv5Hub, UserEventType.UserStep, TargetType.Hub, Library.Common.SubType.Info,
                                       new NameValuePair() { Name = "Comment", Value = "ActivityModeMapViewModel: HandleCancelClicked()-> RFUnPairing" },
                                       new NameValuePair() { Name = "IsRemoteConnected", Value = RemoteCommunicator.ActiveUnit != null ? "true" : "false" },
                                       new NameValuePair() { Name = "Exception", Value = ex.Message },
                                       new NameValuePair() { Name = "Stack Trace", Value = ex.StackTrace });
                // Detaching here keeps the completion handler from firing later for a request that
                // failed to start.
                HBusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                UIStateHelper.HideBusy();
                Navigate("cancel");
            }
        }

        private void OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // The view always ends at "cancel"; ErrorCode 200 with a unit still connected is
            // logged as success, and any other outcome as failure.
            UIStateHelper.HideBusy();
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
            HBusCommunicator.IsRFHotMode = true;
            if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit!=null)
            {
                ClientSideLogger.Log(TargetOperation.UnPairingv5HubSuccess, UserEventType.UserStep, TargetType.Hub, Library.Common.SubType.Warning,
                                                      new NameValuePair() { Name = "Comment", Value = "ActivityModeMapViewModel: HandleCancelClicked() : OnInitiateRFUnPairingCompleted" });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.UnPairingv5HubFailure, UserEventType.UserStep, TargetType.ClientApp, Library.Common.SubType.Info,
                                       new NameValuePair() { Name = "comment", Value = "ActivityModeMapViewModel: HandleCancelClicked(): Initiate RF UnPairing Failed" });
            }
            Navigate("cancel");
        }

        public void HandleOKButtonClicked()
        {
            // The alert flag is cleared before polling restarts, because
            // GetGlobalRemoteAsyncCompleted ignores results while it is set; the 30-second overlay
            // timer starts alongside.
            ShowAlertPopUp = false;
            SetOverlayTimer();
            HandleConnectedRemote();
        }

        internal void SkipNowClick()
        {
            RemoteCommunicator.CancelCurrentOperation();
            // Replacement takes precedence: replacement gives replacement_skipnow, guided without
            // replacement gives skipnow, and neither gives skip.
            if (GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow") || GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow"))
                {
                    Navigate("replacement_skipnow");
                }
                else
                    Navigate("skipnow");
            }
            else
            {
                Navigate("skip");
            }
        }
        #endregion
    }
}
