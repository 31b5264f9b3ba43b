/*
 * Drives the dashboard's upgrade panel: it exposes bindable flags, texts and image paths read from
 * GlobalState, and it runs the click handlers that start upgrade flows. When the state list
 * changes, it checks whether a preview firmware image exists for stream users and then raises
 * IsLatestSoftwareAvailable. The add-remote and add-hub handlers set
 * GlobalState.CurrentUpgradeFlowMode, mark the user as a stream user and POST the active remote to
 * an opt-in stream; the POST completion then branches on that mode. In standalone flows with a
 * connected unit, the chain runs Wi-Fi status, then remote firmware lookup, then hub firmware
 * update, and ends on a navigation chosen from each answer.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using RemoteInfoConstants = Calbelia.Harmony.Web.Data.Web.RemoteInfoConstants;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    /// <summary>
    /// View model whose state lives mostly in GlobalState; it keeps only the lazily built
    /// communicators, the preview flag and the last remote firmware result.
    /// </summary>
    public class GenericUpgradeControlViewModel : ViewModel
    {
        /// <summary>
        /// Stream names sent to the opt-in endpoint; PutActiveRemoteToOptinStream picks one from
        /// the previewMode setting.
        /// </summary>
        private const string SUS_PREVIEW_STREAM = "preview";
        private const string SUS_PREVIEW_SITE_STREAM = "previewsite";
        /// <summary>
        /// Values compared against Remote.Mode to tell hub-mode remotes from IR-mode remotes in the
        /// visibility flags and in HandleAddHarmonyHub.
        /// </summary>
        private const int RemoteModeHub = 0;
        private const int RemoteModeIR = 3;

        /// <summary>
        /// Backing fields for the lazily created managers below; a setter can replace them, for
        /// example with a test double.
        /// </summary>
        private RemoteUpdateManager m_RemoteUpdateManager;
        private HBusCommunicator m_HBusCommunicator;

        /// <summary>
        /// Read once when the view model is built and used as the prefix of every image path, so it
        /// must end in a path separator for the "Images/..." suffixes to join correctly.
        /// </summary>
        private string assetPath = GlobalState.GetValue<string>("/martiniWeb/assetPath");
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IWebCompileManager WebCompileManager { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        [Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// Built on first read around the injected RemoteCommunicator, so RemoteCommunicator must
        /// already be injected before the first access.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
            set
            {
                m_HBusCommunicator = value;
                RaisePropertyChanged("HBusCommunicator");
            }
        } 

        /// <summary>
        /// Built on first use from the injected managers and State; every firmware URI and firmware
        /// lookup in this class goes through this one instance.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get { return m_RemoteUpdateManager ?? (m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator,State,WebRemoteManager,WebUserAccountDirector,WebCompileManager,AccountManager)); }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }

        /// <summary>
        /// True for users who are not stream users; for stream users it is true only after
        /// OnGetOfflineRemoteFirmwareVersionCompleted has found a firmware image.
        /// </summary>
        public bool IsLatestSoftwareAvailable
        {
            get { return !GlobalState.GetValue<bool>("/martiniWeb/streamUser") || m_PreviewFWAvailable; }
        }

        public bool ShowSoftwareUpdate
        {
            get { return GlobalState.GetValue<bool>("/martiniWeb/previewStreamAvailable"); }
        }

        public bool IsIRProduct
        {
            get { return GlobalState.IsIRRemote; }
        }

        public bool ShowLCDHubUpdateFeature
        {
            get { return GlobalState.IsHarmonyUltimateConfiguration; }
        }

        /// <summary>
        /// Shown only for an IR-mode active remote whose product supports the extender; with no
        /// active remote it is false.
        /// </summary>
        public bool ShowHomeHubExtenderUpgrade
        {
            get { return GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == RemoteModeIR && GlobalState.IsProductSupportsHomeHubExtender; }
        }

        /// <summary>
        /// The firmware image is used for the Ultimate configuration or standalone-upgradeable
        /// products, and the software image is used otherwise.
        /// </summary>
        public string UpgradeFirmwareImagePath
        {
            get
            {
                return GlobalState.IsHarmonyUltimateConfiguration || GlobalState.StandaloneUpgradeableProduct
                    ? string.Format("{0}Images/upgrade-firmware.png", assetPath)
                    : string.Format("{0}Images/upgrade-software.png", assetPath);
            }
        }

        /// <summary>
        /// Falls back to the generic remote text when there is no product or its display name is
        /// null or empty, so the format string always gets one argument.
        /// </summary>
        public string UpgradeDescText
        {
            get
            {
                if(GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.DisplayName))
                    return String.Format(Tasks_Dashboard_Main_GenericUpgradeControl.UpgradeDescText, GlobalState.Product.DisplayName);
                else
                    return String.Format(Tasks_Dashboard_Main_GenericUpgradeControl.UpgradeDescText, Tasks_Dashboard_Main_GenericUpgradeControl.HarmonyRemoteText);
            }
        }

        public string UpgradeTitleText
        {
            get
            {
                if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.DisplayName))
                    return String.Format(Tasks_Dashboard_Main_GenericUpgradeControl.UpgradeTitleText, GlobalState.Product.DisplayName);
                else
                    return String.Format(Tasks_Dashboard_Main_GenericUpgradeControl.UpgradeTitleText, Tasks_Dashboard_Main_GenericUpgradeControl.HarmonyRemoteText);
            }
        }

        public string HomeHubExtenderImagePath
        {
            get { return string.Format("{0}Images/upgrade-extender.png", assetPath); }
        }

        public string HarmonyRemoteImagePath
        {
            get { return string.Format("{0}Images/upgrade-remote.png", assetPath); }
        }

        public string HarmonyHubImagePath
        {
            get { return string.Format("{0}Images/upgrade-hub.png", assetPath); }
        }

        public string HarmonySmartKeyboardImagePath
        {
            get { return string.Format("{0}Images/upgrade-keyboard.png", assetPath); }
        }

        /// <summary>
        /// Needs an active remote and a product with the CLOUD capability, and the remote must be
        /// in hub mode; any missing piece hides the hub upgrade.
        /// </summary>
        public bool ShowHarmonyHubUpgrade
        {
            get
            {
                return GlobalState.ActiveRemote != null && GlobalState.Product != null &&
                    GlobalState.Product.HasCapability(SupportedCapability.CLOUD, false)
                    && GlobalState.ActiveRemote.Mode == RemoteModeHub;
            }
        }

        /// <summary>
        /// Visible for any IR-mode active remote, without a product check, unlike the hub and
        /// keyboard flags.
        /// </summary>
        public bool ShowHarmonyRemoteUpgrade
        {
            get { return GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == RemoteModeIR; }
        }

        /// <summary>
        /// The null checks come before the member reads, so a missing product or active remote
        /// yields false.
        /// </summary>
        public bool ShowHarmonySmartKeyboardUpgrade
        {
            get { return GlobalState.Product != null && GlobalState.ProductSupportsKeyboardUpgrade &&
                       GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == RemoteModeIR; }
        }

        public bool ShowUpgradeText
        {
            get { return GlobalState.IsUpgradeTabAvailable; }
        }

        public bool IsHomeHubExtenderAdded
        {
            get { return GlobalState.Product != null && GlobalState.IsProductSupportsMooseHead; }
        }

        private bool m_PreviewFWAvailable;
        private RemoteFirmware _remoteFirmware;

        /// <summary>
        /// Runs when the state list changes: it resets the pairing capability marker, refreshes the
        /// extender flag and starts a new preview firmware check.
        /// </summary>
        protected override void StateListChanged()
        {
            GlobalState.SupportedCapabilityInPairing = -1;
            RaisePropertyChanged("IsHomeHubExtenderAdded");
            CheckPreviewFWUpgrade();
        }

        protected override void Activated()
        {
            base.Activated();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }

        /// <summary>
        /// Resets the preview flag first, so that a failed or skipped check leaves
        /// IsLatestSoftwareAvailable false for stream users; non-stream users return early without
        /// showing the busy indicator.
        /// </summary>
        private void CheckPreviewFWUpgrade()
        {
            m_PreviewFWAvailable = false;
            if (!GlobalState.GetValue<bool>("/martiniWeb/streamUser"))
                return;
            UIStateHelper.ShowBusy();
            Web.Data.Web.Remote remote = null;
            remote = GlobalState.ActiveRemote;
            // Queries only when there is an active remote whose computed serial contains a hyphen
            // and the account has an id; otherwise the busy indicator shown above is hidden right
            // away, so ShowBusy and HideBusy stay paired.
            if (remote != null && remote.ComputedProductSerial.Contains("-") && GlobalState.Account.Id != null)
            {
                // Builds a PRODUCTION firmware request from the remote's skin id and computed
                // serial, with an empty current version; the answer arrives in
                // OnGetOfflineRemoteFirmwareVersionCompleted.
                string requestURI = RemoteUpdateManager.GetSUSFirmwareRequestURI(string.Empty, FirmwareImageType.PRODUCTION, remote.SkinId.ToString(), remote.ComputedProductSerial, false, true, "", "");
                RemoteUpdateManager.GetLatestFirmwareImageUpdate(requestURI, OnGetOfflineRemoteFirmwareVersionCompleted);
            }
            else
                UIStateHelper.HideBusy();
        }

        /// <summary>
        /// The callback can arrive off the UI thread, so the busy indicator, the flag and the
        /// change notification are updated through SmartDispatcher; a null firmware means nothing
        /// newer was found.
        /// </summary>
        public void OnGetOfflineRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                m_PreviewFWAvailable = (remoteFirmware != null);
                RaisePropertyChanged("IsLatestSoftwareAvailable");
            });
        }

        /// <summary>
        /// Products with NATIVEMODE go to the blocking view; others set the upgrade-flow marker
        /// first, so the MooseHead upgrade view sees it on arrival.
        /// </summary>
        public void HandleClickHomeHubExtender()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.NATIVEMODE, false))
                Navigate("MooseHeadUpgradeBlock");
            else
            {
                GlobalState.SetValue("martiniWeb/IsMooseHeadUpgradeFlow", true);
                Navigate("MooseHeadUpgrade");
            }

        }

        public void HandleLearnMoreHomeHubExtender()
        {
            SmartDispatcher.BeginInvoke(() => HtmlPage.Window.Navigate(new Uri(GlobalState.GetValue<string>("/martiniweb/HarmonyExtenderSupportLink")), "_blank"));
        }

        /// <summary>
        /// Marks the user as a stream user before the opt-in POST; the completion then branches on
        /// whatever CurrentUpgradeFlowMode is already set.
        /// </summary>
        public void HandleClickSoftwareUpdate()
        {
            GlobalState.SetValue("/martiniWeb/streamUser", true);
            PutActiveRemoteToOptinStream();
        }

        /// <summary>
        /// Clears the firmware result from an earlier run, so that CheckAndStartHubFirmwareUpdate
        /// does not act on an old answer.
        /// </summary>
        public void HandleAddHarmonyRemote()
        {
            _remoteFirmware = null;
            // The Ultimate configuration takes priority and returns early; without it, only
            // NATIVEMODE products start a flow, and any other product leaves this click with no
            // effect.
            if (GlobalState.IsHarmonyUltimateConfiguration)
            {
                GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.STANDALONE_FIRMWARE_REMOTE;
                GlobalState.SetValue("/martiniWeb/streamUser", true);
                PutActiveRemoteToOptinStream();
                return;
            }

            // Uses the configured-remote flow mode, which makes the POST completion go to
            // connectRemoteForFW instead of the Wi-Fi chain.
            if (GlobalState.Product.HasCapability(SupportedCapability.NATIVEMODE, false))
            {
                GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.MOOSEHEAD_CONFIGURED_FIRMWARE_REMOTE;
                GlobalState.SetValue("/martiniWeb/streamUser", true);
                PutActiveRemoteToOptinStream();
            }
        }

        /// <summary>
        /// Starts the standalone hub flow only for a CLOUD product whose account has a non-IR
        /// active remote and that is not in an extender configuration; in every other case the
        /// click does nothing.
        /// </summary>
        public void HandleAddHarmonyHub()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.CLOUD, false)
                && GlobalState.Account.ActiveRemote != null && GlobalState.Account.ActiveRemote.Mode != RemoteModeIR && !GlobalState.IsHarmonyExtenderConfiguration)
            {
                GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.STANDALONE_HUB;
                GlobalState.SetValue("/martiniWeb/streamUser", true);
                PutActiveRemoteToOptinStream();
            }
        }

        public void HandleLearnMoreHarmonyRemote()
        {
            SmartDispatcher.BeginInvoke(() => HtmlPage.Window.Navigate(new Uri(GlobalState.GetValue<string>("/martiniweb/UpgradesSupportLink")), "_blank"));
        }

        public void HandleLearnMoreHarmonyHub()
        {
            SmartDispatcher.BeginInvoke(() => HtmlPage.Window.Navigate(new Uri(GlobalState.GetValue<string>("/martiniweb/UpgradesSupportLink")), "_blank"));
        }

        /// <summary>
        /// With a CLOUD product and no connected unit, the user is first sent to connect the hub
        /// and remote; in all other cases the user goes to the mobile setup view.
        /// </summary>
        public void HandleAddHarmonySmartKeyboard()
        {
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.CLOUD, false) && RemoteCommunicator.ActiveUnit == null)
                NavigateToConnectRemoteAndHubView();
            else
                Navigate("glUpgradeMobileSetup");
        }

        public void HandleLearnMoreHarmonySmartKeyboard()
        {
            SmartDispatcher.BeginInvoke(() => HtmlPage.Window.Navigate(new Uri(GlobalState.GetValue<string>("/martiniweb/UpgradesSupportLink")), "_blank"));
        }

        /// <summary>
        /// Registers the active remote with the preview stream, then continues the upgrade flow in
        /// webClient_UploadStringCompleted.
        /// </summary>
        private void PutActiveRemoteToOptinStream()
        {
            Web.Data.Web.Remote remote = null;
            remote = (GlobalState.ActiveRemote != null) ? GlobalState.ActiveRemote : null;
            // Without a usable remote, serial or account id, the completion handler is called
            // directly with nulls; it does not read its arguments, so the flow goes on the same
            // way without the POST.
            if (remote != null && remote.ComputedProductSerial.Contains("-") && GlobalState.Account.Id != null)
            {
                // A previewMode of 20 or less selects "preview" and a previewMode of 21 or more
                // selects "previewsite"; when the setting is not set, GetValue's result decides.
                var streamType = GlobalState.GetValue<int>("/martiniWeb/previewMode") <= 20 ? SUS_PREVIEW_STREAM : SUS_PREVIEW_SITE_STREAM;
                string requestURI = RemoteUpdateManager.GetSUSStreamStatusURI(string.Empty, FirmwareImageType.PRODUCTION, remote.SkinId.ToString(), remote.ComputedProductSerial, streamType);
                // The service key header is attached to each request, and a new WebClient is
                // created on every call, so handlers are never attached twice to one client.
                var webClient = new WebClient { Headers = { ["Calbelia-SUS-Key"] = "<SUS_SERVICE_KEY>" } };
                webClient.UploadStringCompleted += webClient_UploadStringCompleted;
                webClient.UploadStringAsync(new Uri(requestURI), "POST");
            }
            else
                webClient_UploadStringCompleted(null, null);
        }

        /// <summary>
        /// The POST result is not inspected; the next step depends only on CurrentUpgradeFlowMode,
        /// which the click handler set before the POST.
        /// </summary>
        private void webClient_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            // Standalone flows need a connected unit: without one the user is sent to the connect
            // view, and with one the Wi-Fi check starts the firmware chain.
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.STANDALONE_HUB || GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.STANDALONE_FIRMWARE_REMOTE)
            {
                    if (RemoteCommunicator.ActiveUnit == null)
                        NavigateToConnectRemoteAndHubView();
                    else
                        BeginGetWifiNetworkStatus();
            }
            else if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.MOOSEHEAD_CONFIGURED_FIRMWARE_REMOTE)
            {
                // Sets the flag before navigating, so the connect view opens in firmware-update
                // mode.
                GlobalState.InConnectHubForFWUpdateMode = true;
                Navigate("connectRemoteForFW");
            }
            else
            {
                // Any other mode, including none set by a handler here, ends by asking the sync
                // conflict view to close with a sync-now decision.
                Messenger.Publish(new SyncConflictCheckViewCloseRequest(SyncConflictUserDecision.SyncNow));
            }
        }

        /// <summary>
        /// First step of the standalone chain. It logs the request, turns off RF hot mode for
        /// NATIVEMODE products, and subscribes before it issues the request, so the completion
        /// cannot be missed.
        /// </summary>
        private void BeginGetWifiNetworkStatus()
        {
            ClientSideLogger.Log(TargetOperation.CONNECT_WIFI_OP, eventType: UserEventType.UIActivity, targetType: TargetType.WIFI,
                subType: SubType.USER_INPUT, nameValuePairs: new NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: RemoteCommunicator_GetWifiStatusCompleted" });
            if (GlobalState.Product.HasCapability(SupportedCapability.NATIVEMODE, false))
                HBusCommunicator.IsRFHotMode = false;

            UIStateHelper.ShowBusy();
            HBusCommunicator.OnGetWifiNetworkStatusCompleted += HBusCommunicator_OnGetWifiNetworkStatusCompleted;
            // The completion handler below restores RF hot mode and removes itself, so each
            // request gets exactly one callback.
            HBusCommunicator.GetWifiNetworkStatus(180000);
        }

        /// <summary>
        /// Restores RF hot mode on every result, including for products where it was never turned
        /// off, and unsubscribes before branching.
        /// </summary>
        private void HBusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= HBusCommunicator_OnGetWifiNetworkStatusCompleted;

            bool wifiConnected = IsWiFiConnected(e);
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.CONNECT_WIFI_OP, eventType: Calbelia.Harmony.Web.Library.Common.UserEventType.UIActivity,
                targetType: Calbelia.Harmony.Web.Library.Common.TargetType.WIFI, subType: Calbelia.Harmony.Web.Library.Common.SubType.WIDGET_RESPONSE,
                nameValuePairs: new Calbelia.Harmony.Web.Library.Common.NameValuePair[] 
                                 { 
                                         new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: HBusCommunicator_OnGetWifiNetworkStatusCompleted" },
                                         new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Comment", Value = "IsWiFiConnected(e) = " + wifiConnected.ToString() }
                                 });


            // A connected hub continues to the remote firmware lookup; otherwise the error code
            // chooses between the connect view and the Wi-Fi list.
            if (wifiConnected)
            {
                CheckRemoteLatestFirmware();
            }
            else
            {
                // Unreachable, timeout and generic HBus errors suggest the hub itself cannot be
                // reached, so the user is sent to reconnect; any other failure, such as a hub that
                // answered but is not on Wi-Fi, leads to the network list.
                if (e.ErrorCode == HBusErrorCodes.UNREACHABLE_HUB || e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT || e.ErrorCode == HBusErrorCodes.HBUS_ERROR)
                {
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.CONNECT_WIFI_OP, eventType: Calbelia.Harmony.Web.Library.Common.UserEventType.UIActivity,
                        targetType: Calbelia.Harmony.Web.Library.Common.TargetType.WIFI, subType: Calbelia.Harmony.Web.Library.Common.SubType.WIDGET_RESPONSE,
                        nameValuePairs: new Calbelia.Harmony.Web.Library.Common.NameValuePair[] 
                                 { 
                                         new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: UNREACHABLE_HUB - Navigating to ConnectRemoteAsndHubInfoView"  },
                                         new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + wifiConnected.ToString() }
                                 });
                    UIStateHelper.HideBusy();
                    NavigateToConnectRemoteAndHubView();
                }
                else
                {
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.CONNECT_WIFI_OP, eventType: Calbelia.Harmony.Web.Library.Common.UserEventType.UIActivity,
                        targetType: Calbelia.Harmony.Web.Library.Common.TargetType.WIFI, subType: Calbelia.Harmony.Web.Library.Common.SubType.WIDGET_RESPONSE,
                        nameValuePairs: new Calbelia.Harmony.Web.Library.Common.NameValuePair[] 
                                 { 
                                         new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: Navigating to WifiNetworksListView"  },
                                         new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + wifiConnected.ToString() }
                                 });
                    NavigateToWifiNetworksListView();
                }
            }
        }

        /// <summary>
        /// Second step of the chain; it needs RemoteCommunicator.ActiveUnit to be non-null, which
        /// the Wi-Fi check path has already required.
        /// </summary>
        private void CheckRemoteLatestFirmware()
        {
            UIStateHelper.ShowBusy();
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.REMOTE_FIRMWARE_VERSION, eventType: Calbelia.Harmony.Web.Library.Common.UserEventType.UIActivity,
                            targetType: Calbelia.Harmony.Web.Library.Common.TargetType.WIFI, subType: Calbelia.Harmony.Web.Library.Common.SubType.WIDGET_RESPONSE,
                            nameValuePairs: new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: CheckRemoteLatestFirmware" });
            // Asks for a REMOTE firmware image using the connected unit's current firmware
            // version, skin and guid; the answer comes to OnGetRemoteFirmwareVersionCompleted.
            string requestURI = RemoteUpdateManager.GetSUSFirmwareRequestURI(RemoteCommunicator.ActiveUnit.FirmwareVersion, FirmwareImageType.REMOTE, RemoteCommunicator.ActiveUnit.Skin, RemoteCommunicator.ActiveUnit.Guid);
            RemoteUpdateManager.GetLatestFirmwareImageUpdate(requestURI, OnGetRemoteFirmwareVersionCompleted);

        }

        /// <summary>
        /// Stores the lookup result, where null means no remote update is needed, and then always
        /// moves on to the hub update check, whatever the remote answer was.
        /// </summary>
        public void OnGetRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.LATEST_UPDATE, eventType: UserEventType.UIActivity,
                            targetType: TargetType.WIFI, subType: SubType.WIDGET_RESPONSE,
                            nameValuePairs: new[] 
                                 { 
                                         new NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: OnGetRemoteFirmwareVersionCompleted"  },
                                         new NameValuePair{ Name = "IsRemoteFirmwareUpdateRequired", Value = (remoteFirmware != null).ToString()}
                                 });

            _remoteFirmware = remoteFirmware;
            CheckAndStartHubFirmwareUpdate();
        }

        private void CheckAndStartHubFirmwareUpdate()
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.INITIATE_HUB_UPDATE, eventType: Calbelia.Harmony.Web.Library.Common.UserEventType.UIActivity,
                targetType: Calbelia.Harmony.Web.Library.Common.TargetType.HUB, subType: Calbelia.Harmony.Web.Library.Common.SubType.USER_INPUT,
                nameValuePairs: new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "comment", Value = "GenericeUpgradeControlViewModel:InitiateHubFirmwareUpdate" });
            // Third step: it subscribes before initiating the update, so the completion handler
            // receives the hub's reply.
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            HBusCommunicator.InitiateHubFirmwareUpdate(false);
        }

        /// <summary>
        /// Unsubscribes and hides the busy indicator shown earlier in the chain, then picks the
        /// final view from the hub reply and the stored remote result.
        /// </summary>
        private void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            UIStateHelper.HideBusy();
            // A hub reply with status 2, or a pending remote firmware image, leads to
            // firmwareUpgrade; only when neither applies does the flow go to pairRemoteUpgrade.
            if (e.Data != null && e.Data.Status == 2)
            {
                Navigate("firmwareUpgrade");
            }
            else if (_remoteFirmware != null)
            {
                Navigate("firmwareUpgrade");
            }
            else
            {
                Navigate("pairRemoteUpgrade");
            }
        }

        /// <summary>
        /// True only with a connected unit that is the expected remote and that is idle, with no
        /// live subscribers.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return RemoteCommunicator.ActiveUnit != null &&
                   !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit) &&
                   !RemoteCommunicator.Operating &&
                   !RemoteCommunicator.HasLiveSubscribers();
        }

        /// <summary>
        /// Connected means HTTP-style code 200, non-null data and a client network whose status is
        /// exactly "connected"; for example, code 200 with status "disconnected" gives false.
        /// </summary>
        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            return e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && e.Data.ClientNetwork.Status == "connected";
        }

        /// <summary>
        /// Cancels pending deferred actions before leaving; the standalone hub flow goes to noPair
        /// and every other mode goes to connectHubAndRemote.
        /// </summary>
        private void NavigateToConnectRemoteAndHubView()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.STANDALONE_HUB)
                Navigate("noPair");
            else
                Navigate("connectHubAndRemote");
        }

        /// <summary>
        /// Hides the busy indicator and cancels deferred actions before showing the Wi-Fi list, so
        /// nothing queued runs after navigation.
        /// </summary>
        private void NavigateToWifiNetworksListView()
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.WIFI_NETWORK_LIST, eventType: Calbelia.Harmony.Web.Library.Common.UserEventType.UIActivity,
                targetType: Calbelia.Harmony.Web.Library.Common.TargetType.WIFI, subType: Calbelia.Harmony.Web.Library.Common.SubType.COMPONENT_LIFECYCLE,
                nameValuePairs: new Calbelia.Harmony.Web.Library.Common.NameValuePair { Name = "Comment", Value = "GenericeUpgradeControlViewModel: NavigateToWifiNetworksListView" });
            UIStateHelper.HideBusy();
            DeferredExecutionManager.CancelAllDeferredActions();
            Navigate("wifiList");
        }
    }
}
