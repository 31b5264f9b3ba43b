/*
 * Drives the dashboard's firmware-upgrade path: button handlers for the upgrade and alert popups
 * clear their popup flags, then either publish a SyncNow request or start a chain of asynchronous
 * calls. UpgradeFirmware marks the user as a stream user and may post the active remote's serial
 * to the update service. Its completion handler then routes on GlobalState.CurrentUpgradeFlowMode,
 * which can lead to a Wi-Fi status query on the connected unit. That query in turn leads to a
 * firmware lookup, a connect view or the Wi-Fi list. Each HBus handler is attached just before its
 * request and detaches itself when it fires.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public partial class DashBoardViewModel : ViewModel
    {
        private int DeviceIndex = 2;
        private bool m_IsNotaKeyboardUser = true;
        private bool m_RollBackStatusWhenLanguagePicked = true;
        private string ImagePathPrefix = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/";

        private string assetPath = GlobalState.GetValue<string>("/martiniWeb/assetPath");

        private string HTouchSlottoUnpair = "0";
        private bool IsrollbackToGalleryAfterSync = true;

        /// <summary>
        /// Detaching first means repeated calls leave one subscription of each unit handler. The
        /// order matters: UnHookDSEvents re-attaches the view-inactive handlers, so
        /// UnHookDSViewInactiveEvents must run after it to leave them detached.
        /// </summary>
        private void HookDSEvents()
        {
            UnHookDSEvents();
            UnHookDSViewInactiveEvents();

            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
        }

        /// <summary>
        /// This does more than unhook: it attaches the view-inactive handlers, so it swaps one set
        /// of subscriptions for the other.
        /// </summary>
        private void UnHookDSEvents()
        {
            HookDSViewInactiveEvents();

            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
        }

        public void HandleWrongTouchConnectedAlertContinueClicked()
        {
            // The work is queued with SmartDispatcher.BeginInvoke, so this method returns before
            // the busy indicator shows or unpairing starts.
            SmartDispatcher.BeginInvoke(() =>
                                {
                                    UIStateHelper.ShowBusy();

                                    HBusCommunicator.IsRFHotMode = false;
                                    // The handler is subscribed before the request starts and
                                    // removes itself on completion, so each click adds one
                                    // subscription that lasts for one response.
                                    HBusCommunicator.OnInitiateRFUnPairingCompleted += HBusCommunicator_OnInitiateRFUnPairingCompleted;
                                    HBusCommunicator.InitiateRFUnPairing(slotToUnpair, 99.ToString());
                                });
        }

        private void HBusCommunicator_OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // Detaching first stops a later unpairing call from firing this handler twice. RF hot
            // mode was turned off before the request and is restored here.
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= HBusCommunicator_OnInitiateRFUnPairingCompleted;
            HBusCommunicator.IsRFHotMode = true;
            IsWrongTouchConnectedErrorPopupOpen = false;

            UIStateHelper.ResumeUI();
            UIStateHelper.HideBusy();

            // Only a 200 result continues to the sync view; any other code shows the error popup
            // instead.
            if (e.ErrorCode == 200)
            {
                NavigateToSpecificRemoteSyncView();
            }
            else
            {
                IsErrorDisplayPopupOpen = true;
            }
        }

        /// <summary>
        /// Cancelling closes the popup and resumes the UI without sending any unpairing request.
        /// </summary>
        public void HandleWrongTouchConnectedAlertCancelClicked()
        {
            IsWrongTouchConnectedErrorPopupOpen = false;
            UIStateHelper.ResumeUI();
        }

        public void HandleNotConnectedAlertCancelClicked()
        {
            IsTouchNotConnectedErrorPopupOpen = false;
        }

        public void HandleOKButtonClicked()
        {
            ShowAlertPopUp = false;
        }

        public void HandleMugUpgradeAborted()
        {
            IsRMAMugUpgrade = false;
        }

        /// <summary>
        /// A null unit yields false rather than throwing.
        /// </summary>
        private static bool IsHarmonyHub(IUnit unit)
        {
            return unit != null && unit.Skin == "97";
        }

        public void HandleSkipFirmwareUpgrade()
        {
            ShowFirmwareUpgradeAvailable = false;
        }

        public void HandleFirmwareUpgrade()
        {
            ShowFirmwareUpgradeAvailable = false;
            // The flag is set before publishing, so whatever handles the SyncNow request can
            // already read it.
            GlobalState.SetValue("martiniWeb/FirmwareUpgradeSyncFlow", true);
            Messenger.Publish(new SyncConflictCheckViewCloseRequest(SyncConflictUserDecision.SyncNow));
        }

        public void UpgradeFirmware()
        {
            GlobalState.SetValue("/martiniWeb/streamUser", true);
            PutActiveRemoteToOptinStream();
        }

        /// <summary>
        /// The status is posted only when there is an active remote, its serial contains a hyphen,
        /// and the account has an id. Otherwise the completion handler is called directly with
        /// nulls. That handler never reads its arguments, so either path, and a failed post,
        /// continue the same way.
        /// </summary>
        private void PutActiveRemoteToOptinStream()
        {
            Remote currentRemote = null;
            currentRemote = GlobalState.ActiveRemote;
            if (currentRemote != null && currentRemote.ComputedProductSerial.Contains("-") && GlobalState.Account.Id != null)
            {
                // A previewMode of 20 or less picks SUS_PREVIEW_STREAM, and anything above picks
                // the site stream. For example, 20 gives the preview stream and 21 gives the site
                // stream.
                string streamType = GlobalState.GetValue<int>("/martiniWeb/previewMode") <= 20 ? SUS_PREVIEW_STREAM : SUS_PREVIEW_SITE_STREAM;
                string susURL = RemoteUpdateManager.GetSUSStreamStatusURI(string.Empty, FirmwareImageType.Nova, currentRemote.SkinId.ToString(), currentRemote.ComputedProductSerial, streamType);
                WebClient webClient = new WebClient() { Headers = { ["Calbelia-SUS-Key"] = "YOUR_SUS_API_KEY" } };

                // The handler is attached before the asynchronous upload starts, so the completion
                // cannot be missed.
                webClient.UploadStringCompleted += webClient_UploadStringCompleted;
                webClient.UploadStringAsync(new Uri(susURL), "POST");
            }
            else
            {
                webClient_UploadStringCompleted(null,null);
            }
        }
        
        /// <summary>
        /// Routing depends only on the upgrade mode. Incremental and broken-remote modes go to a
        /// connect view when no unit is attached, or check Wi-Fi otherwise. Hub mode sets the hub
        /// flag and opens connectRemoteForFW. Any other mode falls back to a SyncNow request.
        /// </summary>
        private void webClient_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.IncFirmwareUpgradeMode || GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.BrokenRemoteUpgradeMode)
            {
                if (RemoteCommunicator.ActiveUnit is null)
                {
                    NavigateToConnectRemoteAndHubView();
                }
                else
                {
                    BeginGetWifiNetworkStatus();
                }
            }
            else if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.HubUpgradeMode)
            {
                GlobalState.InConnectHubForFWUpdateMode = true;
                Navigate("connectRemoteForFW");
            }
            else
            {
                Messenger.Publish(new SyncConflictCheckViewCloseRequest(SyncConflictUserDecision.SyncNow));
            }
        }

        private void NavigateToConnectRemoteAndHubView()
        {
            // Pending deferred actions are cancelled first so none stays queued once the view
            // changes.
            DeferredExecutionManager.CancelAllDeferredActions();
            // Incremental mode goes to noPair; every other mode, including broken-remote, goes to
            // connectHubAndRemote.
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.IncFirmwareUpgradeMode)
            {
                Navigate("noPair");
            }
            else
            {
                Navigate("connectHubAndRemote");
            }
        }

        private void BeginGetWifiNetworkStatus()
        {
            ClientSideLogger.Log(TargetOperation.GALLERY_SYNC_HUB_INFO_CHECK, UserEventType.Action, TargetType.F, SubType.U, new NameValuePair { Name = "Comment", Value = "DashboardViewModel: RemoteCommunicator_GetWifiStatusCompleted" });

            // RF hot mode is turned off only for products with PRIVATE_MODE, but the completion
            // handler turns it back on in every case.
            if (GlobalState.Product.HasCapability(SupportedCapability.PRIVATE_MODE, false)) 
            {
                HBusCommunicator.IsRFHotMode = false;
            }

            UIStateHelper.ShowBusy();

            HBusCommunicator.OnGetWifiNetworkStatusCompleted += HBusCommunicator_OnGetWifiNetworkStatusCompleted;
            // The timeout passed is 180 * 1000 = 180000.
            HBusCommunicator.GetWifiNetworkStatus(180 * 1000);
        }

        private void HBusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {            
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= HBusCommunicator_OnGetWifiNetworkStatusCompleted;
            // There are three outcomes: a connected network moves on to the firmware check; an
            // unreachable hub, a timeout or an HBus error goes to the connect view; any other
            // result opens the Wi-Fi list.
            bool isWiFiConnected = IsWiFiConnected(e);
                        
            ClientSideLogger.Log(TargetOperation.GALLERY_SYNC_HUB_INFO_CHECK, UserEventType.Action, TargetType.F, SubType.H, new NameValuePair { Name = "Comment", Value = "DashboardViewModel: HBusCommunicator_OnGetWifiNetworkStatusCompleted" }, new NameValuePair { Name = "Comment", Value = "IsWiFiConnected(e) = " + isWiFiConnected.ToString() });

            if (isWiFiConnected)
            {
                // The busy indicator is left showing here because the firmware check keeps it up
                // while it runs.
                CheckRemoteLatestFirmware();
            }
            else if (e.ErrorCode == HBusErrorCodes.UNREACHABLE_HUB || e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT || e.ErrorCode == HBusErrorCodes.HBUS_ERROR)
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.GALLERY_SYNC_HUB_INFO_CHECK, UserEventType.Action, TargetType.F, SubType.H, new NameValuePair { Name = "Comment", Value = "DashboardViewModel: UNREACHABLE_HUB - Navigating to ConnectRemoteAsndHubInfoView" }, new NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + isWiFiConnected.ToString() });
                
                NavigateToConnectRemoteAndHubView();
            }
            else
            {
                // navigate to WifiList
                ClientSideLogger.Log(TargetOperation.GALLERY_SYNC_HUB_INFO_CHECK, UserEventType.Action, TargetType.F, SubType.H, new NameValuePair { Name = "Comment", Value = "DashboardViewModel: Navigating to WifiNetworksListView" }, new NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + isWiFiConnected.ToString() });

                NavigateToWifiNetworksListView();
            }
        }

        /// <summary>
        /// This needs RemoteCommunicator.ActiveUnit to be non-null. The request is built from the
        /// unit's firmware version, skin and Guid, and the result arrives in
        /// OnGetRemoteFirmwareVersionCompleted.
        /// </summary>
        private void CheckRemoteLatestFirmware()
        {
            UIStateHelper.ShowBusy();

            ClientSideLogger.Log(TargetOperation.CHECK_REMOTE_LATEST_FIRMWARE, UserEventType.Action, TargetType.F, SubType.H, new NameValuePair { Name = "Comment", Value = "DashboardViewModel: CheckRemoteLatestFirmware" });

            string susURL = RemoteUpdateManager.GetSUSFirmwareRequestURI(RemoteCommunicator.ActiveUnit.FirmwareVersion, FirmwareImageType.Release, RemoteCommunicator.ActiveUnit.Skin, RemoteCommunicator.ActiveUnit.Guid, false, false, "", "");
            RemoteUpdateManager.GetLatestFirmwareImageUpdate(susURL, OnGetRemoteFirmwareVersionCompleted, false, null);
        }

        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            // Each null along the path yields false instead of throwing. The status must equal
            // "connected" exactly, since the comparison is ordinal.
            return e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && e.Data.ClientNetwork.Status == "connected";
        }

        private void NavigateToWifiNetworksListView()
        {
            ClientSideLogger.Log(TargetOperation.GALLERY_SYNC_NAV_TO_WIFILIST, UserEventType.Action, TargetType.F, SubType.N, new NameValuePair { Name = "Comment", Value = "DashboardViewModel: NavigateToWifiNetworksListView" });

            // The busy indicator is hidden and deferred actions are cancelled so the list view
            // opens without a spinner or leftover queued work.
            UIStateHelper.HideBusy();
            DeferredExecutionManager.CancelAllDeferredActions();

            Navigate("wifiList");
        }

        public void HandleSkip312FirmwareUpgrade()
        {
            Show312FirmwareUpdateAvailable = false;
            // Skipping clears WasThereA312PopUpFlowBefore in global state. Accepting leaves the
            // flag as it is and starts the sync with HandleSyncClick(true).
            GlobalState.SetValue(WasThereA312PopUpFlowBefore, false);
        }

        public void Handle312FirmwareUpgrade()
        {
            Show312FirmwareUpdateAvailable = false;
            HandleSyncClick(true);
        }
	}
}
