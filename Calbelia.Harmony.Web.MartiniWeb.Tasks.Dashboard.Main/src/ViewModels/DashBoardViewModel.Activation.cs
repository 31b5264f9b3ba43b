/*
 * Runs each time the dashboard view model becomes active. It resets flow flags kept in
 * GlobalState, then may hand control to a language-picker sync, a Wi-Fi flow, the remote gallery
 * or the sync overlay and stop there. Otherwise it subscribes to messages, hooks events, picks how
 * sync progress is set up, and checks for preview discovery, a firmware popup and
 * discontinued-product support. The discontinued-product path runs in a chain: Activated requests
 * the customer support policy, GetCustomerSupportPolicyCompleted builds a message URL and starts a
 * download, and the download callback fills placeholders and shows the popup whose click handlers
 * open links. These steps share m_discontinuedProduct and m_customerSupportPolicy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Analytics;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Common;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using System.Net;
using System.IO.IsolatedStorage;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class DashBoardViewModel: ViewModel
    {
        /// <summary>
        /// Every exit from this method, including each early return, calls base.Activated first, so
        /// a new exit path should do the same.
        /// </summary>
        protected override void Activated()
        {

            // In OOH mode the active unit is given the serial number and skin of the remote being
            // checked. Under a Harmony Ultimate configuration that is the surface remote for the
            // account, not ActiveRemote.
            if (Engine.RemoteCommunicator.RemoteCommunicator.IsOOH)
            {
                Calbelia.Harmony.Web.Data.Web.Remote RemoteToCheck;
                if (GlobalState.IsHarmonyUltimateConfiguration)
                {
                    RemoteToCheck = GlobalState.GetSurfaceInHarmonyUltimateConfiguration(GlobalState.Account);
                }
                else
                {
                    RemoteToCheck = GlobalState.ActiveRemote;
                }
                
                // The "as" cast gives null when the active unit is not an OOHUnit, and in that
                // case the guid and skin setters are skipped.
                var oOHUnit = RemoteCommunicator.ActiveUnit as OOHUnit;
                if (oOHUnit != null)
                {
                    oOHUnit.setGuid(RemoteToCheck.SerialNumber);
                    oOHUnit.setSkin(RemoteToCheck.SkinId.ToString());
                }
            }

            // These GlobalState values outlive the view, so they are reset on every activation.
            // Without this, a flow left part-way elsewhere would still be flagged when the
            // dashboard loads.
            GlobalState.SetValue("/temp/hcRelogin", false);

            GlobalState.SetValue("martiniWeb/IsMooseHeadUpgradeFlow", false);

            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);

            GlobalState.SetValue("temp/replacespriteflow", false);

            // Device lists found by earlier pairing or OAuth scans are dropped, so a later scan
            // starts from an empty state.
            GlobalState.SetValue<List<Device>>("martiniweb/scannedHCPairDevices", null);
            
            GlobalState.SetValue<List<Device>>("martiniweb/scannedHCOAuthDevices", null);
            
            GlobalState.SetValue<List<Device>>("martiniweb/scannedHEPairDevices", null);

            // A new empty dictionary replaces any per-device feature lists built during an earlier
            // visit.
            GlobalState.AccountAppDevicesWithFeatures = new Dictionary<DeviceId, System.Collections.ObjectModel.ObservableCollection<DeviceFeature>>();

            GlobalState.InConnectHubForFWUpdateMode = false;

            GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.None;
            // RefreshRemoteStateInfo is only called when no state info exists for the active
            // remote. It creates entries for any remotes that have none.
            if (GlobalState.ActiveRemoteStateInfo == null)
            {
                RefreshRemoteStateInfo();
            }

            
                 

            // On return from the language picker with the state POINTING_TO_HUB and a unit
            // connected, the state is set to NOT_PICKING_LANGUAGE and a sync starts with
            // m_RollBackStatusWhenLanguagePicked, skipping the rest of activation. With no unit
            // connected, the state becomes NONE and activation continues.
            if (GlobalState.ProductSupportsLanguagePicker && GlobalState.GetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker") == RemoteLanguagePickerState.POINTING_TO_HUB)
            {
                if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit!=null)
                {
                    GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.NOT_PICKING_LANGUAGE);
                    base.Activated();
                    HandleSyncClick(m_RollBackStatusWhenLanguagePicked);
                    return;
                }
                GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.NONE);
            }

            // The overlay shows only for a Harmony 350 active remote when the temp flag asks for
            // it and the device-added overlay is not already up.
            if(!GlobalState.IsTempletonDeviceAddedOverlay && GlobalState.IsActiveRemoteHarmony350() && GlobalState.GetValue<bool>("/temp/DisplayTempletonOverlay"))
            {
                DisplayOverlay();
            }
            
            // A "Returning User" event is sent, tagged with the product's model name.
            GoogleAnalyticsTracker.TrackEvent("Product",
                                GlobalState.Product.HarmonyModelName,
                                "Returning User");

            //This is to handle Hub to Mount transition. When we do a hub swap, we are expecting this controller to re-populate
            provisionController = (ProvisionController)ServiceLocator.GetInstance().Get(typeof(ProvisionController));
            // The provision controller is fetched from the service locator and given this view
            // model's State, so both work on the same state object.
            provisionController.State = this.State;
            
            GlobalState.SetValue<bool>("martiniWeb/IsCosmoUpgradeFlow", false);

            // IsNotaKeyboardUser is true when there is no product, when the product identifier is
            // not "97.101", or when the keyboard upgrade flag is set. It is false only for an
            // un-upgraded "97.101" product.
            IsNotaKeyboardUser = (GlobalState.Product == null || !GlobalState.Product.ProductIdentifier.Equals("97.101") || GlobalState.KeyboardUpgradedProduct == true);

            // For products that can sync without Wi-Fi, /temp/forceToWifi decides what happens
            // next. WIFI_SETUP opens the wifiList view, and AUTO_SYNC_AFTER_WIFI starts a sync at
            // once. Both return before /temp/forceToWifi is reset to None further down, so the
            // value stays set.
            if (GlobalState.Product.HasCapability(SupportedCapability.SupportsSyncNoWifiFlow))
            {
                //redirect to Wifi screen
                if (GlobalState.GetValue<WifiSetupRecoveryState>("/temp/forceToWifi") == WifiSetupRecoveryState.WIFI_SETUP)
                {
                    base.Navigate("wifiList");
                    base.Activated();
                    return;
                }
                //Auto sync the product
                else if (GlobalState.GetValue<WifiSetupRecoveryState>("/temp/forceToWifi") == WifiSetupRecoveryState.AUTO_SYNC_AFTER_WIFI)
                {
                    HandleSyncClick(true);
                    base.Activated();
                    return; //we exit here since we HandleSyncClick already handles start time and sync progress request etc.
                }
            }

            // Subscribe to click event
            Messenger.Subscribe<ChangeSyncButtonStateRequest>(this.HandleChangeSyncButtonStateRequest);
            // Popup view state changes are passed to HandlePopupViewStateChangeRequest while the
            // dashboard is active.
            Messenger.Subscribe<Library.Core.Controls.PopupViewStateChangeRequest>(this.HandlePopupViewStateChangeRequest);

            // The view is made clickable again and the sync overlay is hidden. The overlay can be
            // shown again later in this method.
            IsHitTestVisible = true;
            ShowSyncOverlay = false;

            //Fix to retain the time select state for browser back navigation even without device flow
            GlobalState.SetValue("/martiniWeb/IsDeviceFlowFromSync", false);

            //Fix to avoid replacement support link flow being entered even for subsequent teachIR attempts.
            GlobalState.SetValue("/teachIR/Failure/3rdAttempt", false);

            // The close icon path is built from ImagePathPrefix, so it follows whatever image
            // folder that prefix points to.
            CrossImage = ImagePathPrefix + "Close-Enabled.png";

            // The null is cast so that SetValue's generic type resolves to Dictionary<Device,
            // bool>, which clears any saved activity input selection.
            GlobalState.SetValue("temp/AcitivtyInputSelected", (Dictionary<Device, bool>)null);

            //if there is no sync time available for hub and it is in 3.5 then it is a new hub from open box, so clear conflict check.
            if (GlobalState.Product.HasCapability(SupportedCapability.syncConflictDisableWhenConnectHub) && GlobalState.Account.ActiveRemote != null && string.IsNullOrWhiteSpace(GlobalState.Account.ActiveRemote.LastSyncDate))
            {
                //Still the remote object will carry sync time. So not updatiing there. But we ll update that while updating cloud info after sync.
                GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = true;
            }

            // Menu items are rebuilt on every activation, before any tab navigation is published.
            SetMenuItems();

            // isRemoteJustSelected works as a one-shot flag. It is cleared at once, so only the
            // first activation after a remote is picked sets the title, subscribes events and
            // chooses a tab.
            if (GlobalState.GetValue<bool>("/martiniWeb/isRemoteJustSelected"))
            {
                GlobalState.SetValue<bool>("/martiniWeb/isRemoteJustSelected", false);

                SetRemoteTitle();

                SubscribeEvents();

                // The Settings tab opens only when all of these hold: an Ultimate configuration,
                // settings enabled, and a true entry for this account in AccountsWithFWUpgrade.
                // For example, account id 42 with the map {42: true} goes to Settings. With {42:
                // false}, or with 42 missing, it goes to Home.
                if (GlobalState.IsHarmonyUltimateConfiguration && DashboardMenuManager.IsSettingsEnabled() && GlobalState.AccountsWithFWUpgrade!=null &&
                            GlobalState.Account!=null && GlobalState.Account.Id!=null && GlobalState.AccountsWithFWUpgrade.ContainsKey(Convert.ToInt64(GlobalState.Account.Id.Value)) && GlobalState.AccountsWithFWUpgrade[Convert.ToInt64(GlobalState.Account.Id.Value)])
                {
                    Messenger.Publish(new DashBoardTabNavigationRequest (DashboardTabName.Settings));
                }
                else
                { 
                    Messenger.Publish(new DashBoardTabNavigationRequest (DashboardTabName.Home));
                }

            }

            // DS events are hooked on each activation. m_UnHookInActiveModeDSEvents is then set to
            // false.
            HookDSEvents();

            SyncConflictBlockerMode = false;
            m_UnHookInActiveModeDSEvents = false;

            // Replacement, guided, reset-link and sync-in-progress flags are cleared, so no such
            // flow is treated as active when the dashboard opens.
            GlobalState.SetValue<bool>("/martiniWeb/isReplacementFlow", false);
            GlobalState.SetValue<bool>("/martiniWeb/isGuided", false);
            GlobalState.SetValue<bool>("/martiniWeb/isResetHLinkFlow", false);
            GlobalState.SetValue<bool>("/martiniWeb/syncInProgess", false);

            // The Wi-Fi recovery request is consumed here, so the next activation does not
            // redirect again.
            GlobalState.SetValue<WifiSetupRecoveryState>("/temp/forceToWifi", WifiSetupRecoveryState.None);
            // RollbackToGalleryAfterSync is also consumed once. It is cleared before going to the
            // remote gallery, so coming back to the dashboard does not loop back to the gallery.
            if (GlobalState.ActiveRemoteStateInfo != null && GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync)
            {
                GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = false;
                this.NavigateToRemoteGallery();
                base.Activated();
                return;
            }

            //Handle the HubFlow - Only worked for blackHatwithJack Flow. 
            //Turns off Busy IF there is no valid devices. This is to avoid infinite busy when someone install and
            //leave the app at the screen from which we left BlackHatWithJack flow
            if (GlobalState.GetValidDevices().Count() == 0)
            {
                // Both the normal and the top-most busy indicators are hidden.
                UIStateHelper.HideBusy();
                UIStateHelper.HideTopMostBusy();
            }


            // When the sync overlay is required and not yet completed, it is shown and activation
            // ends. Neither the progress-config download nor CheckAccountSyncRequired runs in that
            // case. When the product has customized sync progress and no config is stored yet, the
            // config is downloaded instead, and this branch does not call
            // CheckAccountSyncRequired.
            if (GlobalState.ActiveRemoteStateInfo != null && !GlobalState.ActiveRemoteStateInfo.IsOverlayCompleted && this.IsOverlayRequired)
            {
                ShowSyncOverlay = true;
                base.Activated();
                return;
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.CustomizedSyncProgress) && string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig")))
            {
                //Download sync progress bar from URI.              
                DownloadSyncProgressBarConfig();
            }
            else
            {
                // This branch logs whether the stored sync progress config is empty, then checks
                // whether the account needs a sync.
                ClientSideLogger.Log(TargetOperation.IntializeSyncProgressConfig,
                    UserEventType.View,
                    TargetType.SyncProgressView,
                    SubType.Success,
                    new NameValuePair { Name = "Comment", Value = "WebURI.SyncProgressConfig - Is Null ? - " + string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig")).ToString() });
                CheckAccountSyncRequired();
            }

            //check and initiate preview device discovery
            if (GlobalState.GetValue<int>("/martiniWeb/previewMode") > 4 && GlobalState.ActiveRemote.Mode == 3)
            {
                // Preview discovery is checked only when the previewMode value is above 4 and the
                // active remote's Mode is 3.
                this.CheckForPreviewDiscovery();
            }
            //for hub that has updates available, put up a fw upgrade popup every time the user gets to this page. The popup will not 
            //be provided if the user has no action to perform on the product like, finish syncing, refreshing configuration.
            //In second notification to firmware upgrade, we will check based on accountID (in a different collection) so as not to annoy user when the view refreshes. 
            //restart will reset that collection.
            if (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode != 0 && GlobalState.IsFirmwareUpdateAvailable && GlobalState.Account!=null)
            {
                // The firmware popup shows at most once per account id while the list in
                // martiniWeb/FirmwarePopupAccountId exists. For example, with the list [7],
                // account 7 gets no popup. Account 9 makes the list [7, 9] and gets the popup. If
                // the list is missing, it is created holding the current account id.
                if (GlobalState.GetValue<List<long>>("martiniWeb/FirmwarePopupAccountId") == null ||
                    !GlobalState.GetValue<List<long>>("martiniWeb/FirmwarePopupAccountId").Any(accId => GlobalState.Account.Id.Value != null && accId == Convert.ToInt64(GlobalState.Account.Id.Value)))
                {
                    if (GlobalState.GetValue<List<long>>("martiniWeb/FirmwarePopupAccountId") == null)
                    {
                        GlobalState.SetValue<List<long>>("martiniWeb/FirmwarePopupAccountId", new List<long> { Convert.ToInt64(GlobalState.Account.Id.Value) });
                    }
                    else
                    {
                        GlobalState.GetValue<List<long>>("martiniWeb/FirmwarePopupAccountId").Add(Convert.ToInt64(GlobalState.Account.Id.Value));
                    }
                    ShowFirmwareUpgradeAvailable = true;
                }               
            }

            // The discontinued-product check runs only when the guided flag read through
            // base.GetStateValue is false.
            if (!base.GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided"))
            {
                // When the remote's skin is a discontinued product and the expanded alert has not
                // been shown yet, the matching product is stored and the support policy is
                // requested. The result arrives in GetCustomerSupportPolicyCompleted.
                if (GlobalState.DiscontinuedProducts.Any(product => product.SkinId == GlobalState.ActiveRemote.SkinId) && !GlobalState.IsDiscontinuedProductExpandedShown)
                {
                    m_discontinuedProduct = GlobalState.DiscontinuedProducts.Where(x => x.SkinId == GlobalState.CurrentRemote.SkinId).FirstOrDefault();
                    UserAccountDirector.GetCustomerSupportPolicyByAccountIdAsync(GlobalState.Account.Id, GetCustomerSupportPolicyCompleted, null);
                }
            }

            base.Activated();
        }

        /// <summary>
        /// Callback for the support policy request. It stores the policy, logs it, and starts
        /// downloading the delink message text whose URL depends on warranty status.
        /// </summary>
        protected void GetCustomerSupportPolicyCompleted(GetCustomerSupportPolicyByAccountIdResponse customerSupportPolicy, ResponseData responseData)
        {
            // The work is queued through SmartDispatcher, so the busy indicator and the bound
            // properties change on the dispatcher's thread.
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                m_customerSupportPolicy = customerSupportPolicy;
                // The analytics type is "Existing User " followed by either "Within warranty" or "
                // Without warranty". The second text carries its own leading space.
                LogAnalytics(m_discontinuedProduct.LogName, "Existing User " + (m_customerSupportPolicy.HardwareSupportStatus ? "Within warranty" : " Without warranty"));

                string DeLinkMessageBaseURL = "AppCompatability/DeLinkMessage";
                ServiceDescription serviceDesc;
                string strDeLinkMessage=string.Empty;
                DiscontinuedSupportAlertExpandedContent1 = string.Empty;
                // The base address comes from the platform's REST service table. If the key is
                // absent, the string stays empty before the bucket path is appended.
                if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(DeLinkMessageBaseURL, out serviceDesc))
                {
                    strDeLinkMessage = serviceDesc.Address.ToString();
                }
                // The product's S3 path is picked by warranty: the _ww path for hardware still
                // under support, the _wow path otherwise.
                if (m_customerSupportPolicy.HardwareSupportStatus)
                {
                    strDeLinkMessage = strDeLinkMessage + m_discontinuedProduct.S3BucketPath_ex_device_ww;
                }
                else
                {
                    strDeLinkMessage = strDeLinkMessage + m_discontinuedProduct.S3BucketPath_ex_device_wow;
                }

                // A new GUID as a query value makes each request URL different from the last.
                strDeLinkMessage = strDeLinkMessage + "?guid=" + Guid.NewGuid().ToString();

                // A new WebClient is created on each call. Its completion handler is attached
                // before DownloadStringAsync, so the result goes to
                // m_expandedContentClient_DownloadStringCompleted.
                m_expandedContentClient = new WebClient();

                m_expandedContentClient.DownloadStringCompleted +=
                       new DownloadStringCompletedEventHandler(m_expandedContentClient_DownloadStringCompleted);

                m_expandedContentClient.DownloadStringAsync(new Uri(strDeLinkMessage));

            });
           
        }

        /// <summary>
        /// Builds the text of the expanded discontinued-support popup from the downloaded template.
        /// After an error or an empty result, the template is an empty string, so the popup text
        /// ends up empty.
        /// </summary>
        private void m_expandedContentClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            string strOutputString = string.Empty;
            if (e.Error == null)
            {
                if (!string.IsNullOrEmpty(e.Result))
                {
                    strOutputString = e.Result.ToString();
                }
            }
            if(m_customerSupportPolicy.HardwareSupportStatus)
            {
                DiscontinuedSupportAlertExpandedContent1 = string.Format(Tasks_Dashboard_Main_DashBoardView.DiscontinuedSupportAlertExpandedContentWarranty1,
                    m_discontinuedProduct.ProductName,
                    m_discontinuedProduct.ReplacementProduct,
                    m_customerSupportPolicy.EOLDate,
                    m_customerSupportPolicy.PromoCode);
            }
            else if(!m_discontinuedProduct.OutOfWarrantyFreeReplacement)
            {
                DiscontinuedSupportAlertExpandedContent1 = string.Format(Tasks_Dashboard_Main_DashBoardView.DiscontinuedSupportAlertExpandedContentOutOfWarranty1,
                    m_discontinuedProduct.ProductName,
                    m_discontinuedProduct.ReplacementProduct,
                    m_customerSupportPolicy.EOLDate,
                    m_customerSupportPolicy.PromoCode,
                    m_customerSupportPolicy.Discount);
            }
            else
            {
                DiscontinuedSupportAlertExpandedContent1 = string.Format(Tasks_Dashboard_Main_DashBoardView.DiscontinuedSupportAlertExpandedContentOutOfWarrantyFreeReplacement,
                    m_discontinuedProduct.ProductName,
                    m_discontinuedProduct.ReplacementProduct,
                    m_customerSupportPolicy.EOLDate,
                    m_discontinuedProduct.MoreInfoUrl);
            }
            // Placeholders in the template are swapped for policy and product values. "@code"
            // becomes PromoCode, "wwform" WarrantyFormLink, "@date" EOLDate and "@percentage"
            // Discount, each replaced by an empty string when null. "exwwcustomercare" becomes the
            // customer care URL, and both "@exwowurl" and "@ccurl" become MoreInfoUrl. For
            // example, with PromoCode "SAVE10", "Use @code" becomes "Use SAVE10".
            strOutputString = strOutputString.Replace("@code",m_customerSupportPolicy.PromoCode == null ? "" : m_customerSupportPolicy.PromoCode.ToString()).Replace("wwform", m_customerSupportPolicy.WarrantyFormLink == null ? "" : m_customerSupportPolicy.WarrantyFormLink).Replace("exwwcustomercare",m_discontinuedProduct.HarmonyCustomerCareUrl).Replace("@date", m_customerSupportPolicy.EOLDate == null ? "" : m_customerSupportPolicy.EOLDate).Replace("@exwowurl", m_discontinuedProduct.MoreInfoUrl).Replace("@ccurl", m_discontinuedProduct.MoreInfoUrl).Replace("@percentage", m_customerSupportPolicy.Discount == null ? "" : m_customerSupportPolicy.Discount);
            
            // The popup text is set to the filled-in template.
            DiscontinuedSupportAlertExpandedContent1 = strOutputString;

            // Setting this flag shows the expanded popup. It stays open until
            // HandleDiscontinuedSupportAlertExpandedOKClick clears it.
            ShowDiscontinuedSupportAlertExpandedPopup = true;
        }

       /// <summary>
       /// Opens a link for the popup button whose Tag is given. Under hardware support, "0" opens
       /// the warranty form and "1" opens customer care. Otherwise, "0" opens the company page, and
       /// "1" or "2" opens customer care. When free out-of-warranty replacement applies, all three
       /// of those open MoreInfoUrl instead. Any other Tag opens nothing.
       /// </summary>
       public void HandleDiscontinuedSupportAlertExpandedContentClick(string Tag)
        {
            if(m_customerSupportPolicy.HardwareSupportStatus)
            {
                if(Tag == "0")
                {
                    ExternalBrowserWindowOpener.Open(string.Format(m_customerSupportPolicy.WarrantyFormLink));
                }
                if(Tag == "1")
                {
                    ExternalBrowserWindowOpener.Open(string.Format(m_discontinuedProduct.HarmonyCustomerCareUrl));
                }
                
            }
            else
            {
                if (Tag == "0")
                {
                    string MoreInfoURL = string.Format(m_discontinuedProduct.GotoCalbeliaUrl);
                    if (m_discontinuedProduct.OutOfWarrantyFreeReplacement)
                    {
                        MoreInfoURL = string.Format(m_discontinuedProduct.MoreInfoUrl);
                    }
                    ExternalBrowserWindowOpener.Open(MoreInfoURL);
                }
                if(Tag == "1")
                {
                    string URL = string.Format(m_discontinuedProduct.HarmonyCustomerCareUrl);
                    if (m_discontinuedProduct.OutOfWarrantyFreeReplacement)
                    {
                        URL = string.Format(m_discontinuedProduct.MoreInfoUrl);
                    }
                    ExternalBrowserWindowOpener.Open(URL);
                }
                if (Tag == "2")
                {
                    string URL = string.Format(m_discontinuedProduct.HarmonyCustomerCareUrl);
                    if (m_discontinuedProduct.OutOfWarrantyFreeReplacement)
                    {
                        URL = string.Format(m_discontinuedProduct.MoreInfoUrl);
                    }
                    ExternalBrowserWindowOpener.Open(URL);
                }
            }
        }

        /// <summary>
        /// Marks the expanded alert as shown, so later activations skip the discontinued-product
        /// lookup, and then hides the popup.
        /// </summary>
        public void HandleDiscontinuedSupportAlertExpandedOKClick()
        {
           
            GlobalState.IsDiscontinuedProductExpandedShown = true;
            ShowDiscontinuedSupportAlertExpandedPopup = false;
        }

        /// <summary>
        /// Sends a setup event with a JSON payload of the form {"typeOfMessage": type}. Nothing is
        /// sent while the session is impersonated.
        /// </summary>
        private void LogAnalytics(string name, string type)
        {
            //Only Log for non-admin users
            if (GlobalState.GetValue<bool>("IsImpersonated"))
            {
                return;
            }
            var payload = new JObject();
            payload.Add(new JProperty("typeOfMessage", type));
            RestPlatformCommunicator.SubmitSetupEvent(name, "setup",   payload);
        }

        /// <summary>
        /// Refresh remote info to make state up to date
        /// </summary>
        public void RefreshRemoteStateInfo()
        {
            // The stored collection is reused when present; otherwise a new one is created.
            // Existing entries keep their state, and only remote ids without an entry get a new
            // RemoteStateInfo. Because of the Contains check, a remote id seen under two accounts
            // is added once. The collection is written back even when nothing was added.
            RemotesStateInfo remotesStateInfo = (RemotesStateInfo)GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");
            remotesStateInfo = (remotesStateInfo != null) ? remotesStateInfo : new RemotesStateInfo();

            foreach (Calbelia.Harmony.Web.Data.Web.Account account in GlobalState.Accounts)
            {
                foreach (Calbelia.Harmony.Web.Data.Web.Remote remote in account.Remotes)
                {
                    if (!remotesStateInfo.Contains(remote.Id))
                    {
                        remotesStateInfo.Add(new RemoteStateInfo() { RemoteId = remote.Id });
                    }
                }
            }

            GlobalState.SetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo", remotesStateInfo);
        }

        #region Device Discovery Handling in Preview mode
        /// <summary>
        /// Check if device discovery is to be invoked on loading the dashboard. 
        /// Three criteria for doing device discovery on dashboard in preview mode - 
        ///     1. If the user has already started a preview mode discovery, (set using flag in global state) navigate to discovery view if user had not cancelled
        ///     2. If the user has not reached the invoke device discovery screen yet, that should be done once per skin (set using account list in global state)
        ///     3. If the above two are not true, then check the remote connection status and navigate to connect screen if necessary
        /// </summary>
        public void CheckForPreviewDiscovery()
        {
            // A discovery flow already in progress either goes back to the gallery, when its
            // status is IS_CANCELLED, or resumes by asking the hub for provision info.
            if (GlobalState.GetValue<bool>("martiniWeb/PreviewDiscoveryFlow"))
            {
                if (GlobalState.GetValue<string>("martiniWeb/PreviewDiscoveryConnectStatus") == IS_CANCELLED)
                {
                    this.NavigateToRemoteGallery();
                }
                else
                {
                    this.GetHubProvisionInfo();
                }
            }
            else if (GlobalState.GetValue<List<long>>("martiniWeb/PreviewDiscoveryAccounts") == null ||
                !GlobalState.GetValue<List<long>>("martiniWeb/PreviewDiscoveryAccounts").Any(accId => GlobalState.Account.Id.Value != null && accId == Convert.ToInt64(GlobalState.Account.Id.Value)))
            {
                // The flow is flagged as started, with an empty status, before any connection
                // attempt, so a later activation takes the resume branch above.
                GlobalState.SetValue<bool>("martiniWeb/PreviewDiscoveryFlow", true);
                GlobalState.SetValue<string>("martiniWeb/PreviewDiscoveryConnectStatus", string.Empty);

                // Provision info is requested only when a unit is attached and it is the right
                // remote. Otherwise the connectivity view opens so the user can connect.
                if (this.RemoteCommunicator.ActiveUnit != null && !GlobalState.IsWrongRemotePlugged(this.RemoteCommunicator.ActiveUnit))
                {
                    this.GetHubProvisionInfo();
                }
                else
                {
                    this.NavigateToConnectivityView();
                }
            }
        }

        /// <summary>
        /// Issue provision call to the attached hub on dashboard loading in preview mode
        /// </summary>
        public void GetHubProvisionInfo()
        {
            // The panel is blocked while provision info is fetched. RF hot mode is on only for
            // products without the sync-without-Wi-Fi capability. The completion handler is
            // subscribed before the request so the result is caught.
            this.IsPanelBlock = true;
            this.HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.SupportsSyncNoWifiFlow);
            this.HBusCommunicator.OnGetHubProvisionInfoCompleted += this.hBusCommunicator_OnGetHubProvisionInfoCompleted;
            HBusCommunicator.GetHubProvisionInfo();
        }

        #endregion Device Discovery Handling in Preview mode
    }
}
