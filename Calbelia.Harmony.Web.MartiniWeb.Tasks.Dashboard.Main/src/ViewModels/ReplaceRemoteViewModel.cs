/*
 * Runs the replace-remote screen, which waits for a new controller to pair with the connected unit
 * and then moves the user on. Activation or Try Again arms a 3000 ms timer. Its single tick looks
 * up the unit's global remote record, either by unit Guid or by a serial number read from hub sys
 * info, and checks the record against the account before polling the hub's device list until a
 * device whose product identifier is "98" appears. A second 3000 ms timer keeps the success text
 * on screen, then navigation goes to Wi-Fi or activity mapping. The cancel path reads the unit's
 * pairings to find a slot to unpair before navigating to "cancel". Flow is chosen by GlobalState
 * keys, and the timers and unit events are released in Deactivated.
 */
using System;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.UnitProperties;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    /// <summary>
    /// View model whose boolean properties drive the screen's progress text, success text, pairing
    /// overlay, alert popup and buttons. Each setter raises change notification on every set, even
    /// when the value is unchanged.
    /// </summary>
    public class ReplaceRemoteViewModel : ViewModel        
    {
        /// <summary>
        /// Filled by Ninject property injection after construction, so neither injected property
        /// can be used from a constructor or a field initializer.
        /// </summary>
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }
        [Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }

        private HBusCommunicator _hBusCommunicator;

        /// <summary>
        /// Created lazily on first read because it wraps the injected RemoteCommunicator, which
        /// does not exist yet when field initializers run. The same instance then holds every HBus
        /// subscription made below.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (_hBusCommunicator == null)
                {
                    _hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                }
                return _hBusCommunicator;
            }
        }

        /// <summary>
        /// Stopped inside its own tick handler, so each SetTimerForPairing call gives exactly one
        /// pairing lookup 3000 ms later. Further polling runs through HBus callbacks, not through
        /// this timer.
        /// </summary>
        private DispatcherTimer Timer = new DispatcherTimer();
        /// <summary>
        /// Fires every 30000 ms to decide whether to show the pairing overlay. It is stopped on
        /// pairing success, when the overlay is shown, and on deactivation.
        /// </summary>
        private DispatcherTimer OverlayTimer = new DispatcherTimer();
        private DispatcherTimer SuccessTimer = new DispatcherTimer();
        /// <summary>
        /// Holds the last record returned by GetGlobalRemoteAsync; it is passed back as the state
        /// argument of the next request.
        /// </summary>
        private GlobalRemote globalRemote;
        private bool m_IsNextButtonEnabled;
        private bool m_IsSetVisiblePair;
        private bool m_ShowProgressText;
        private bool m_ShowPairSuccessText;
        private string m_BackNextbtnMargin;
        private bool m_IsCancelButtonVisible;
        /// <summary>
        /// "0" means no slot to unpair. The cancel path sets it to a pairing's DeviceIndex and
        /// resets it to "0" as soon as the unpair request has been issued.
        /// </summary>
        private string _spriteSlottoUnpair = "0";
        private bool m_ShowAlertPopUp;
        private bool m_IsRemoteDisconnected;

        public bool IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        public bool IsSetVisiblePair
        {
            get { return m_IsSetVisiblePair; }
            set
            {
                m_IsSetVisiblePair = value;
                RaisePropertyChanged("IsSetVisiblePair");
            }
        }

        public bool ShowProgressText
        {
            get { return m_ShowProgressText; }
            set
            {
                m_ShowProgressText = value;
                RaisePropertyChanged("ShowProgressText");
            }
        }

        public bool ShowPairSuccessText
        {
            get { return m_ShowPairSuccessText; }
            set
            {
                m_ShowPairSuccessText = value;
                RaisePropertyChanged("ShowPairSuccessText");
            }
        }

        public string BackNextbtnMargin
        {
            get { return m_BackNextbtnMargin; }
            set
            {
                m_BackNextbtnMargin = value;
                RaisePropertyChanged("BackNextbtnMargin");
            }
        }

        public bool IsCancelButtonVisible
        {
            get { return m_IsCancelButtonVisible; }
            set
            {
                m_IsCancelButtonVisible = value;
                RaisePropertyChanged("IsCancelButtonVisible");
            }
        }

        /// <summary>
        /// Uses the same condition that Activated and TryAgain use to start pairing. It raises no
        /// change notification of its own, so a binding sees whatever the flags hold when it reads
        /// the property.
        /// </summary>
        public string NextButtonText
        {
            get
            {
                if ((GlobalState.CosmoUpgradedProduct && !GlobalState.GetValue<bool>("temp/replacespriteflow")) || GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
                    return Tasks_Dashboard_Main_ReplaceRemoteView.NextButton;
                else
                    return Tasks_Dashboard_Main_ReplaceRemoteView.DoneButton;
            }
        }

        public bool ShowAlertPopUp
        {
            get { return m_ShowAlertPopUp; }
            set
            {
                m_ShowAlertPopUp = value;
                RaisePropertyChanged("ShowAlertPopUp");
            }
        }

		 public bool IsRemoteDisconnected
        {
            get { return m_IsRemoteDisconnected; }
            set
            {
                m_IsRemoteDisconnected = value;
                RaisePropertyChanged("IsRemoteDisconnected");
            }
        }

        /// <summary>
        /// Unhooking before hooking keeps a single copy of each handler when this runs more than
        /// once, since removing a delegate that is not attached does nothing.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            IsNextButtonEnabled = true;
            IsCancelButtonVisible = false;

            UnHookEvents();
            HookEvents();
        }

        private void HookEvents()
        {
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
        }

        private void UnHookEvents()
        {
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
        }

        /// <summary>
        /// Deferred actions from an earlier visit are cancelled first. Pairing starts only in an
        /// upgraded product outside the "temp/replacespriteflow" flow, or in the upgrade flow. In
        /// those cases Next stays disabled until a success in
        /// hBusCommunicator_OnGetHubDeviceInfoCompleted enables it again.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            DeferredExecutionManager.CancelAllDeferredActions();
            IsNextButtonEnabled = true;
            IsCancelButtonVisible = false;

            if ((GlobalState.CosmoUpgradedProduct && !GlobalState.GetValue<bool>("temp/replacespriteflow")) || GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                SetTimerForPairing();
                IsNextButtonEnabled = false;
                ShowProgressText = true;
                ShowPairSuccessText = false;
            }

            // The cancel button appears only in the upgrade flow; CheckForHubWithPairingAndCancel
            // handles it.
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                IsCancelButtonVisible = true;
            }
        }

        void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            HandleDisconnectedRemote();
        }

        /// <summary>
        /// With no error, the handler detaches itself so the pairing timer restarts only once after
        /// the unit comes back. Every branch leaves IsRemoteDisconnected false.
        /// </summary>
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            
            IsRemoteDisconnected = false;
			if (e.Error == null)
            {
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                SetTimerForPairing();
                IsRemoteDisconnected = false;
            }
            else
            {
                IsRemoteDisconnected = false;
            }
        }

        /// <summary>
        /// Called after an HBus timeout or a failed device-info read. With no active unit it takes
        /// the disconnect path; otherwise it retries the whole lookup 3000 ms later.
        /// </summary>
        protected void CheckConnectivity()
        {
            if (RemoteCommunicator.ActiveUnit == null)
            {
                HandleDisconnectedRemote();
            }
            else
            {
                SetTimerForPairing();
            }
        }

        /// <summary>
        /// Stops the pairing timer and detaches the unplug handler, so later unplug events are
        /// ignored until HookEvents runs again from StateListChanged. Navigation happens only when
        /// IsActiveRemoteHarmonyTouchAndSmartControl is true; otherwise the screen stays put and
        /// only IsRemoteDisconnected changes.
        /// </summary>
        private void HandleDisconnectedRemote()
        {
            Timer.Stop();
            ClientSideLogger.Log(TargetOperation.ButtonMapping_BackButtonLoop, UserEventType.Action, TargetType.Button, SubType.Cancel, new NameValuePair[] { new NameValuePair() { Name = "comment", Value = "ReplaceRemoteViewModel: HandleDisconnectedRemote" } });
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            IsRemoteDisconnected = true;
		if (GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl())
            {
                Navigate("connectHubAndRemote");
            }
        }

        private void SetTimerForPairing()
        {
            // Removing the handler before adding it keeps exactly one Tick handler however many
            // times pairing is restarted.
            Timer.Interval = TimeSpan.FromMilliseconds(3000);
            Timer.Tick -= PingForPairingInfo;
            Timer.Tick += PingForPairingInfo;
            Timer.Start();
        }

        /// <summary>
        /// The timer is stopped first so one tick yields one lookup. If none of the three flags is
        /// set, nothing is requested and the timer stays stopped.
        /// </summary>
        private void PingForPairingInfo(object sender, EventArgs e)
        {
            Timer.Stop();
            if ((GlobalState.CosmoUpgradedProduct || GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow") || GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow")) )
            {
                // With this capability, a unit whose skin is "97" is looked up by its Guid, and
                // any other present unit by the serial from hub sys info. With no active unit
                // nothing is requested. Without the capability, the global-remote check is skipped
                // and hub device polling starts at once.
                if (GlobalState.Product.HasCapability(SupportedCapability.TouchCompanionResetSkin))
                {
                    if (IsHarmonyHub(RemoteCommunicator.ActiveUnit))
                    {
                        WebRemoteManager.GetGlobalRemoteAsync(RemoteCommunicator.ActiveUnit.Guid, GetGlobalRemoteAsyncCompleted, globalRemote);
                    }
                    else if(RemoteCommunicator.ActiveUnit != null)
                    {
                        HBusCommunicator.OnGetHubSysInfoCompleted -= hbusCommunicator_OnGetHubSerialInfoCompleted;
                        HBusCommunicator.OnGetHubSysInfoCompleted += hbusCommunicator_OnGetHubSerialInfoCompleted;
                        HBusCommunicator.GetHubSysInfo();
                    }
                }
                else
                {
                    GetHubDeviceInfo();
                }
            }
        }

        /// <summary>
        /// True only for a non-null unit whose Skin string equals "97".
        /// </summary>
        private static bool IsHarmonyHub(Driver.Unit.IUnit unit)
        {
            return unit != null && unit.Skin == "97";
        }

        /// <summary>
        /// Detaching first keeps one callback per request. A timeout goes through
        /// CheckConnectivity. REMOTE_DISCONNECTED does nothing here, and any other code is only
        /// logged, so in both cases polling stops.
        /// </summary>
        private void hbusCommunicator_OnGetHubSerialInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            HBusCommunicator.OnGetHubSysInfoCompleted -= hbusCommunicator_OnGetHubSerialInfoCompleted;
            if (args.ErrorCode == 200)
            {
                WebRemoteManager.GetGlobalRemoteAsync(args.Data.SerialNumber, GetGlobalRemoteAsyncCompleted, globalRemote);
            }
			 else if (args.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT)
            {
                CheckConnectivity();
            }
            else if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            { 
                ClientSideLogger.Log(TargetOperation.Hub_GetSysInfo, UserEventType.Action, TargetType.Button, SubType.Completed, new NameValuePair[] { new NameValuePair() { Name = "ReplaceRemoteViewModel:hbusCommunicator_OnGetHubSerialInfoCompleted", Value = args.ErrorCode.ToString() } });
            }
        }

        /// <summary>
        /// With no record, or a record without an OriginalProductIdentifier, the unit's own
        /// pairings are read instead. While the alert is already showing, a record with an
        /// identifier is ignored.
        /// </summary>
        private void GetGlobalRemoteAsyncCompleted(GlobalRemote responseRemote, ResponseData responseData)
        {
            globalRemote = responseRemote;
            if (responseRemote == null || string.IsNullOrEmpty(responseRemote.OriginalProductIdentifier))
            {
                RemoteCommunicator.GetDeviceInfoCompleted += CheckStatusOn_GetDeviceInfoCompleted;
                RemoteCommunicator.BeginGetDeviceInfo();
            }
            else if (ShowAlertPopUp == false)
            {
                // Unless the RMA flag is set, a record whose OriginalProductIdentifier matches
                // none of the account's remotes raises the alert. Polling then stops until
                // HandleOKButtonClicked restarts the timer.
                if (!GlobalState.IsCosmoUpgradedRMARemote && GlobalState.Account.Remotes.FirstOrDefault(remote => remote.OriginalProductIdentifier == responseRemote.OriginalProductIdentifier) == null)
                {
                    ShowAlertPopUp = true;
                    IsSetVisiblePair = false;
                }
                else
                {
                    ShowAlertPopUp = false;
                    GetHubDeviceInfo();
                }
            }
        }
        /// <summary>
        /// Detaches itself first. Pairings come from the unit's "Response" property after
        /// unsupported ones are filtered out. A failed read falls back to CheckConnectivity.
        /// </summary>
        private void CheckStatusOn_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.GetDeviceInfoCompleted -= CheckStatusOn_GetDeviceInfoCompleted;
            if (e.Error == null)
            {
                List<Pairing> pairing = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (pairing != null && pairing.Count > 0)
                {
                    // The alert is raised only in an upgraded product whose recommended
                    // identifier, derived from the pairings and the unit's skin, differs from the
                    // active remote's OriginalProductIdentifier. Otherwise polling starts, unless
                    // the alert is already up. When no pairings are found, polling always starts.
                    if (ModelNameUtil.GetRecommendedProductIdentifierByPairings(pairing.ToList(), RemoteCommunicator.ActiveUnit.Skin) != GlobalState.Account.ActiveRemote.OriginalProductIdentifier && GlobalState.CosmoUpgradedProduct)
                    {
                        ShowAlertPopUp = true;
                        IsSetVisiblePair = false;
                    }
                    else
                    {
                        if (ShowAlertPopUp == false)
                        {
                            ShowAlertPopUp = false;
                            GetHubDeviceInfo();
                        }
                    }
                }
                else
                {
                    ShowAlertPopUp = false;
                    GetHubDeviceInfo();
                }
            }
            else
            {
                CheckConnectivity();
            }
        }

        /// <summary>
        /// Remove-then-add keeps a single completion handler before each device-info request.
        /// </summary>
        private void GetHubDeviceInfo()
        {
            HBusCommunicator.OnGetHubDeviceInfoCompleted -= hBusCommunicator_OnGetHubDeviceInfoCompleted;
            HBusCommunicator.OnGetHubDeviceInfoCompleted += hBusCommunicator_OnGetHubDeviceInfoCompleted;
            HBusCommunicator.GetHubDeviceInfo();
        }

        /// <summary>
        /// Detaches itself, then reattaches on each retry. Setting IsCosmoUpgradeFlow when the RMA
        /// flag is on changes how SuccessTimer_Tick and FinishStep route afterwards.
        /// </summary>
        private void hBusCommunicator_OnGetHubDeviceInfoCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> e)
        {
            HBusCommunicator.OnGetHubDeviceInfoCompleted -= hBusCommunicator_OnGetHubDeviceInfoCompleted;
            if (GlobalState.IsCosmoUpgradedRMARemote)
            {
                GlobalState.SetValue<bool>("martiniWeb/IsCosmoUpgradeFlow", true);
            }
            if (e.ErrorCode == 200)
            {
                if (e.Data.Devices.Count > 0)
                {
                    // Each EquadID goes through int.Parse, so a non-numeric ID throws here. A
                    // match on "98" counts as a successful pairing.
                    if (e.Data.Devices.Where(rr => ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(rr.EquadID)) == "98").FirstOrDefault() != null)
                    {
                        // On success, Next is enabled, the texts swap, and both the poll and
                        // overlay timers stop. The Touch-to-SmartControl flag is set and the 3000
                        // ms success timer is armed; the busy indicator shown here is hidden when
                        // that timer ticks.
                        UIStateHelper.ShowBusy();
                        IsNextButtonEnabled = true;
                        ShowProgressText = false;
                        ShowPairSuccessText = true;
                        RaisePropertyChanged("ShowPairSuccessText");
                        RaisePropertyChanged("ShowProgressText");
                        Timer.Stop();
                        OverlayTimer.Stop();
                        GlobalState.SetValue<bool>("martiniWeb/IsTouchToSmartControlUpgradeFlow", true);
                        SuccessTimer.Interval = TimeSpan.FromMilliseconds(3000);
                        SuccessTimer.Tick -= SuccessTimer_Tick;
                        SuccessTimer.Tick += SuccessTimer_Tick;
                        SuccessTimer.Start();
                    }
                    else
                    {
                        // Until a match appears, the request is reissued at once with no delay.
                        // The loop stops only when the overlay sets IsSetVisiblePair. Example:
                        // Activated, a 3000 ms wait, the global-remote check, then repeated
                        // device-info calls until success or until the 30000 ms overlay timer
                        // shows the overlay.
                        if (!IsSetVisiblePair)
                        {
                            HBusCommunicator.OnGetHubDeviceInfoCompleted -= hBusCommunicator_OnGetHubDeviceInfoCompleted;
                            HBusCommunicator.OnGetHubDeviceInfoCompleted += hBusCommunicator_OnGetHubDeviceInfoCompleted;
                            HBusCommunicator.GetHubDeviceInfo();
                        }
                    }
                }
                else
                {
                    // An empty device list clears the flag and ends polling with no retry; the
                    // user must use Try Again or OK to restart it.
                    GlobalState.SetValue<bool>("martiniWeb/IsTouchToSmartControlUpgradeFlow", false);
                    return;
                }
            }
            else
            {
                // A failed request is retried exactly like a list without a match, and only while
                // the overlay is hidden.
                if (!IsSetVisiblePair)
                {
                    HBusCommunicator.OnGetHubDeviceInfoCompleted -= hBusCommunicator_OnGetHubDeviceInfoCompleted;
                    HBusCommunicator.OnGetHubDeviceInfoCompleted += hBusCommunicator_OnGetHubDeviceInfoCompleted;
                    HBusCommunicator.GetHubDeviceInfo();
                }
            }
        }

        private void SuccessTimer_Tick(object sender, EventArgs e)
        {
            // This timer is needed so that the user is able to see the "Paired Controller Successfully" message
            // in the Replacing Remote screen. Once the timer ticks, the new screen will be displayed.
            UIStateHelper.HideBusy();
            SuccessTimer.Stop();
            ShowPairSuccessText = true;
            RaisePropertyChanged("ShowPairSuccessText");
            // In the upgrade flow the Wi-Fi status query picks the next page, and the busy
            // indicator stays up until its completion handler runs.
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {               
                UIStateHelper.ShowBusy();
                HBusCommunicator.OnGetWifiNetworkStatusCompleted += hbusCommunicator_OnGetWifiNetworkStatusCompleted;
                HBusCommunicator.GetWifiNetworkStatus(180000);
            }
            else
            {
                Navigate("next_Wifi");
            }
        }
        /// <summary>
        /// Remove-then-add keeps one Tick handler, so calling this again only re-arms the same
        /// 30000 ms interval.
        /// </summary>
        internal void SetOverlayTimer()
        {
            OverlayTimer.Interval = TimeSpan.FromMilliseconds(30000);
            OverlayTimer.Tick -= DisplayOverlayPage;
            OverlayTimer.Tick += DisplayOverlayPage;
            OverlayTimer.Start();
        }
        private void DisplayOverlayPage(object sender, EventArgs e)
        {
            // While the alert popup is showing, the timer is re-armed instead, so the overlay
            // waits at least another 30000 ms after the alert.
            if (ShowAlertPopUp == false)
            {
                BackNextbtnMargin = "0,-20,0,0";  // Added to make space for the Back and Next buttons(as the footer is not visible)

                // Showing the overlay also stops hBusCommunicator_OnGetHubDeviceInfoCompleted from
                // re-requesting. In the other branch the timer is not stopped, so this check
                // repeats every 30000 ms.
                if (!GlobalState.IsReplaceRemoteOverlayDisplay)
                {
                    //When overlaypage is displayed the user has to click Back/Next button
                    IsSetVisiblePair = true;
                    IsNextButtonEnabled = false;
                    ShowPairSuccessText = false;
                    ShowProgressText = false;
                    OverlayTimer.Tick -= DisplayOverlayPage;
                    OverlayTimer.Stop();
                }
                else
                {
                    //Set the visibility to false once the overlay page is displayed
                    IsSetVisiblePair = false;
                }
            }
            else
            {
               SetOverlayTimer();
            }
        }

        /// <summary>
        /// Clearing IsSetVisiblePair lets the device-info retry loop run again. The rest mirrors
        /// Activated, restarting the 3000 ms lookup under the same flags.
        /// </summary>
        internal void TryAgain()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            IsSetVisiblePair = false;
            IsCancelButtonVisible = false;
            IsNextButtonEnabled = true;
            if ((GlobalState.CosmoUpgradedProduct && !GlobalState.GetValue<bool>("temp/replacespriteflow")) || GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                ShowPairSuccessText = false;
                ShowProgressText = true;
                
                SetTimerForPairing();
                IsNextButtonEnabled = false;
            }

            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                IsCancelButtonVisible = true;
            }
        }

        /// <summary>
        /// The upgrade flow asks the hub for Wi-Fi status and goes to "activityMapping" or
        /// "next_Wifi". An upgraded product outside "temp/replacespriteflow" goes straight to
        /// "next_Wifi", and anything else goes to "finish".
        /// </summary>
        public void FinishStep()
        {
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
				HBusCommunicator.OnGetWifiNetworkStatusCompleted += hbusCommunicator_OnGetWifiNetworkStatusCompleted;
                HBusCommunicator.GetWifiNetworkStatus(180000);
            }
			else if (GlobalState.CosmoUpgradedProduct && !GlobalState.GetValue<bool>("temp/replacespriteflow"))
            {
                Navigate("next_Wifi");
            }
            else
            {
                Navigate("finish");
            }
        }

        /// <summary>
        /// Detaches itself and hides the busy indicator shown in SuccessTimer_Tick. A failed or
        /// disconnected result still navigates, to "next_Wifi".
        /// </summary>
        private void hbusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= hbusCommunicator_OnGetWifiNetworkStatusCompleted;
            ClientSideLogger.Log(TargetOperation.Hub_CheckWiFiListner, UserEventType.Action, TargetType.Button, SubType.Completed, new NameValuePair[] { new NameValuePair() { Name = "comment", Value = "PairControllerViewModel:OnGetWifiNetworkStatusCompleted" } });
            UIStateHelper.HideBusy();
            if (IsWiFiConnected(e))
            {
                Navigate("activityMapping");
            }
            else
            {
                Navigate("next_Wifi");
            }
        }

        /// <summary>
        /// Requires code 200, non-null Data and ClientNetwork, and a Status exactly equal to
        /// "connected"; anything else counts as not connected.
        /// </summary>
        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            return e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && (e.Data.ClientNetwork.Status == "connected");
        }
        #region "Handle Cancel of Replace Sprite flow"

        protected virtual void RemoteCommunicator_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;
           
        }
        /// <summary>
        /// Needed because raising the alert ends the lookup chain; dismissing it re-arms the 3000
        /// ms pairing timer.
        /// </summary>
        public void HandleOKButtonClicked()
        {
            ShowAlertPopUp = false;
            SetTimerForPairing();
        }

        /// <summary>
        /// Any running communicator operation is cancelled first so the device-info read can
        /// proceed. With no active unit there is nothing to unpair, so it navigates to "cancel" at
        /// once.
        /// </summary>
        public void CheckForHubWithPairingAndCancel()
        {
            if (RemoteCommunicator.Operating)
            {
                RemoteCommunicator.CancelCurrentOperation();
            }

            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                DeferredExecutionManager.CancelAllDeferredActions();
            }

            if (RemoteCommunicator.ActiveUnit != null)
            {
                UIStateHelper.ShowBusy();
                RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetDeviceInfoCompleted;
                RemoteCommunicator.BeginGetDeviceInfo();
            }
            else
            {
                Navigate("cancel");
            }
        }

        /// <summary>
        /// Detaches itself. On error, or when no pairing converts to "98", the slot keeps its prior
        /// value, normally "0", and the view navigates to "cancel". Example: a pairing whose
        /// EquadId converts to "98" with DeviceIndex "3" sets the slot to "3", and slot 3 is
        /// unpaired.
        /// </summary>
        private void RemoteCommunicator_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;

            if (e.Error == null)
            {
                List<Pairing> pairing = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (pairing != null && pairing.Count > 0)
                {
                    Pairing spritePairing = pairing.Where(d => ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(d.EquadId)) == "98").FirstOrDefault();
                    if (spritePairing != null)
                    {
                        _spriteSlottoUnpair = spritePairing.DeviceIndex;
                    }
                }
            }

            if(_spriteSlottoUnpair!="0")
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
            ClientSideLogger.Log(TargetOperation.Pair_Controllers, UserEventType.Action, TargetType.Control, SubType.Started, new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "ReplaceRemoteViewModel: HandleCancelClicked() -> HandleUnPairHubRequest" } });
            try
            {
                // IsRFHotMode is false only when the product identifier is "97";
                // OnInitiateRFUnPairingCompleted sets it back to true.
                if (!GlobalState.Product.ProductIdentifier.Equals("97"))
                    HBusCommunicator.IsRFHotMode = true;
                else
                    HBusCommunicator.IsRFHotMode = false;
                HBusCommunicator.OnInitiateRFUnPairingCompleted += OnInitiateRFUnPairingCompleted;
                // Convert.ToInt32 on a non-numeric slot throws into the catch. The slot is reset
                // only after the request is issued, so a later cancel starts from "0".
                HBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(_spriteSlottoUnpair), "99");
                _spriteSlottoUnpair = "0";
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.Pair_Controllers, UserEventType.Action, TargetType.Control, SubType.Started, new NameValuePair[] {
                            new NameValuePair() { Name = "Comment", Value = "ReplaceRemoteViewModel: HandleCancelClicked()-> RFUnPairing" },
                            new NameValuePair() { Name = "IsRemoteConnected", Value = RemoteCommunicator.ActiveUnit != null ? "true" : "false" },
                            new NameValuePair() { Name = "Exception", Value = ex.Message },
                            new NameValuePair() { Name = "Stack Trace", Value = ex.StackTrace } });
                // Unsubscribing is harmless if the exception came before the handler was attached;
                // the user still leaves through "cancel".
                HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
                UIStateHelper.HideBusy();
                Navigate("cancel");

            }
        }

        /// <summary>
        /// Success and failure differ only in what is logged: both restore IsRFHotMode to true,
        /// hide busy and navigate to "cancel".
        /// </summary>
        private void OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            UIStateHelper.HideBusy();
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
            HBusCommunicator.IsRFHotMode = true;
            if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit != null)
            {
                ClientSideLogger.Log(TargetOperation.Initiate_RFUnPairing, UserEventType.Action, TargetType.Control, SubType.Cancel, new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "ReplaceRemoteViewModel: HandleCancelClicked() : OnInitiateRFUnPairingCompleted" } });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Initiate_RFUnPairing_Failed, UserEventType.Action, TargetType.Button, SubType.Started, new NameValuePair[] { new NameValuePair() { Name = "comment", Value = "ReplaceRemoteViewModel: HandleCancelClicked(): Initiate RF UnPairing Failed" } });
            }
            Navigate("cancel");
        }

        #endregion

        /// <summary>
        /// Stops all three timers and detaches the unit events so a hidden view no longer polls or
        /// navigates. It also clears the RMA flag that hBusCommunicator_OnGetHubDeviceInfoCompleted
        /// and GetGlobalRemoteAsyncCompleted read.
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();
            Timer.Stop();
            OverlayTimer.Stop();
            SuccessTimer.Stop();
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            GlobalState.IsCosmoUpgradedRMARemote = false;
        }
  
    }
}
