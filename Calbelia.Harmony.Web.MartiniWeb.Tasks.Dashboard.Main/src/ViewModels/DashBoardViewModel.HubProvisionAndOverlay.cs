/*
 * Handles the hub provisioning reply and the dashboard overlays, and downloads the sync progress
 * bar config. A provisioning-info reply either starts hub provisioning in discovery mode or
 * records the current account in the "martiniWeb/PreviewDiscoveryAccounts" list. A provisioning
 * result either sends the user to a connectivity view or the remote gallery, or sets the flow
 * flags and publishes a sync-now request. The config download stores its JSON text in GlobalState
 * and then always calls CheckAccountSyncRequired. Each async completion handler detaches itself
 * first, and UI work is marshalled through SmartDispatcher.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Linq;
using Calbelia.Harmony.Web.Driver;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public partial class DashBoardViewModel : ViewModel
    {
        /// <summary>
        /// Callback that called after provisioning info retrieved from the server.
        /// If provisioning exists go to provisioning flow; In case of no provisioning go to importconfig
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event argument containing provisioning related data</param>
        private void hBusCommunicator_OnGetHubProvisionInfoCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> e)
        {
            const string comment = "DashBoardViewModel: hBusCommunicator_OnGetHubProvisionInfoCompleted";
            // Detaches before any other work, so this handler processes one reply and does not run
            // again unless it is subscribed anew.
            HBusCommunicator.OnGetHubProvisionInfoCompleted -= hBusCommunicator_OnGetHubProvisionInfoCompleted;

            // Adding client side logging for testing
            ClientSideLogger.Log(TargetOperation.RemoteManagement, UserEventType.OnLoad, TargetType.View, SubType.Response, new NameValuePair { Name = "comment", Value = comment });

            // Only status 200 counts as success; HBUS_TIMEOUT has its own branch, and every other
            // code falls through to the remote gallery.
            if (e.ErrorCode == 200)
            {
                // The expected server address is the configured discovery service address with
                // "/Discovery.svc" appended, so a setting of "S" compares against
                // "S/Discovery.svc".
                string previewDiscoveryServerAddress = GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress");
                previewDiscoveryServerAddress += "/Discovery.svc";
                // The comparison is ordinal and case-insensitive. A null reply, a null
                // DiscoveryServer, or any other address takes the provisioning path; only an exact
                // match skips it.
                if (e.Data == null || string.Compare(e.Data.DiscoveryServer, previewDiscoveryServerAddress, StringComparison.OrdinalIgnoreCase) != 0) //e.DiscoveryServer will be null if you are not getting DiscoveryServer value from the provisioning response, So in StartProvision flow if a device has different discoveryserveraddress it will go though preview discovery
                {
                    // The RF hot mode flag is set before provisioning starts so that
                    // InitiateHubProvision sees it. The completion handler is attached before the
                    // call so the completion event cannot be missed.
                    HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.RFHotMode, false);
                    HBusCommunicator.OnHubProvisionCompleted += hbusCommunicator_OnHubProvisionCompleted;
                    HBusCommunicator.InitiateHubProvision(RemoteMode.Discovery, 180000);
                }
                else
                {
                    // Matching address: the device already uses the expected discovery server, so
                    // the panel is unblocked, the preview flow flag is cleared, and the account is
                    // recorded.
                    IsPanelBlock = false;
                    ClientSideLogger.Log(TargetOperation.RemoteManagement, UserEventType.OnLoad, TargetType.View, SubType.Response, new NameValuePair { Name = "discovery", Value = e.Data.DiscoveryServer ?? String.Empty });

                    GlobalState.SetValue("martiniWeb/PreviewDiscoveryFlow", false);

                    // The list is created on first use. Later calls append the current account id
                    // through the list that GetValue returns.
                    if (GlobalState.GetValue<List<long>>("martiniWeb/PreviewDiscoveryAccounts") == null)
                    {
                        GlobalState.SetValue("martiniWeb/PreviewDiscoveryAccounts", new List<long> { Convert.ToInt64(GlobalState.Account.Id.Value) });
                    }
                    else
                    {
                        GlobalState.GetValue<List<long>>("martiniWeb/PreviewDiscoveryAccounts").Add(Convert.ToInt64(GlobalState.Account.Id.Value));
                    }

                    UIStateHelper.HideBusy();
                }
            }
            else if (e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT)
            {
                // A timeout is treated as a connectivity problem rather than a server error.
                IsPanelBlock = false;
                NavigateToConnectivityView();
            }
            else
            {
                // Any other error code is logged with its description, and the user is sent to the
                // remote gallery.
                IsPanelBlock = false;
                ClientSideLogger.Log(TargetOperation.RemoteManagement, UserEventType.OnLoad, TargetType.View, SubType.Response, 
                                     new NameValuePair { Name = "comment", Value = comment },
                                     new NameValuePair { Name = "Error Code", Value = e.ErrorCode.ToString() },
                                     new NameValuePair { Name = "Error", Value = e.ErrorDescription ?? String.Empty });

                UIStateHelper.HideBusy();
                NavigateToRemoteGallery();
            }
        }

        /// <summary>
        /// Runs on the dispatcher so logging, hiding the busy indicator and navigation happen on
        /// the UI thread. The target view depends only on the RFHotMode capability: "hubResetView"
        /// when it is present, "connectHubAndRemote" otherwise.
        /// </summary>
        private void NavigateToConnectivityView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                const string comment = "DashBoardViewModel: NavigateToConnectivityView()";
                ClientSideLogger.Log(TargetOperation.RemoteManagement, UserEventType.OnLoad, TargetType.View, SubType.Response, new NameValuePair { Name = "comment", Value = comment });

                UIStateHelper.HideBusy();
                if (GlobalState.Product.HasCapability(SupportedCapability.RFHotMode, false))
                {
                    Navigate("hubResetView");
                }
                else
                {
                    Navigate("connectHubAndRemote");
                }
            });
        }
        /// <summary>
        /// Discovery process should begin from here if the device belongs to preview discovery account id. (This is triggered from OnHubProvisionCompleted event.)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">args</param>
        private void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            // Detaches before dispatching, so a single provisioning result is handled once.
            HBusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_OnHubProvisionCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                const string comment = "DashBoardViewModel:OnHubProvisionCompleted";
                ClientSideLogger.Log(TargetOperation.RemoteOperation, UserEventType.OnLoad, TargetType.Hub, SubType.Success, new NameValuePair { Name = "comment", Value = comment });

                // A null args counts as failure in the same way as a non-200 code.
                if (args == null || args.ErrorCode != 200)
                {
                    // A timeout, or no active unit, leads to the connectivity view. A null args
                    // with an active unit falls to the else branch, where the logged error is
                    // empty.
                    if (RemoteCommunicator.ActiveUnit == null || (args != null && args.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT))
                    {
                        IsPanelBlock = false;
                        NavigateToConnectivityView();
                    }
                    else
                    {
                        IsPanelBlock = false;
                        // Clears the preview discovery flag so later code does not treat the
                        // session as being in that flow.
                        GlobalState.SetValue("martiniWeb/PreviewDiscoveryFlow", false);
                        ClientSideLogger.Log(TargetOperation.RemoteOperation, UserEventType.OnLoad, TargetType.Hub, SubType.Success,
                                                 new NameValuePair { Name = "comment", Value = "DashBoardViewModel:OnHubProvisionFailed" },
                                                 new NameValuePair { Name = "Error", Value = args != null ? args.ErrorCode.ToString() : string.Empty }
                                                 );

                        UIStateHelper.HideBusy();
                        NavigateToRemoteGallery();
                    }
                }
                else
                {
                    // Success records the account exactly as the info callback does. Both success
                    // paths leave PreviewDiscoveryFlow false.
                    if (GlobalState.GetValue<List<long>>("martiniWeb/PreviewDiscoveryAccounts") == null)
                    {
                        GlobalState.SetValue("martiniWeb/PreviewDiscoveryAccounts", new List<long> { Convert.ToInt64(GlobalState.Account.Id.Value) });
                    }
                    else
                    {
                        GlobalState.GetValue<List<long>>("martiniWeb/PreviewDiscoveryAccounts").Add(Convert.ToInt64(GlobalState.Account.Id.Value));
                    }

                    GlobalState.SetValue("martiniWeb/PreviewDiscoveryFlow", false);
                    // Both flags are set before the publish below, so a subscriber to
                    // SyncConflictCheckViewCloseRequest that reads them sees the firmware-upgrade
                    // sync flow.
                    GlobalState.SetValue("martiniWeb/FirmwareUpgradeSyncFlow", true);
                    UIStateHelper.HideBusy();
                    IsPanelBlock = false;
                    // Publishing SyncNow hands control to whoever closes the sync conflict check
                    // view; this handler does no further navigation.
                    Messenger.Publish(new SyncConflictCheckViewCloseRequest(SyncConflictUserDecision.SyncNow));
                }
            });
        }

        /// <summary>
        /// Shows overlay for Temlpeton TouchPlus.
        /// </summary>
        public void DisplayOverlay()
        {
            // Sets only the flag; CloseOverlay clears it and records that the overlay was shown.
            ShowDeviceOverlayForTempleton = true;
        }

        /// <summary>
        /// Downloads the config for sync progress bar.
        /// </summary>
        private void DownloadSyncProgressBarConfig()
        {
            const string comment = "DashboardViewModel:DownloadSyncProgressBarConfig";
            // The busy indicator is shown here, and the download completion always continues into
            // CheckAccountSyncRequired.
            UIStateHelper.ShowBusy();

            // Adding client side logging for testing
            ClientSideLogger.Log(TargetOperation.CheckConfiguration, UserEventType.OnLoad, TargetType.OperationProgressBar, SubType.Request, new NameValuePair { Name = "Comment", Value = comment });

            // Each call creates its own WebClient, wired to webClient_DownloadStringCompleted.
            WebClient webClient = new WebClient();

            webClient.DownloadStringCompleted += webClient_DownloadStringCompleted;

            // The asset path is used as a prefix with no separator added, so it must already end
            // with one. The new Guid makes each request URL differ, which keeps a cached copy of
            // the file from being reused.
            webClient.DownloadStringAsync(new Uri(string.Format("{0}JSON/JRFSyncProgressPercentage.txt?guid={1}", GlobalState.GetValue<string>("/martiniWeb/assetPath"), Guid.NewGuid().ToString())));
        }

        private void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // The work goes through the dispatcher because GlobalState updates and the follow-up
            // sync check are done on the UI thread.
            SmartDispatcher.BeginInvoke(() =>
            {
                const string comment = "DashboardViewModel:OnSyncProgressConfigDownloadCompleted";
                const string failedComment = "DashboardViewModel:Failed - OnSyncProgressConfigDownloadCompleted";

                // Adding client side logging for testing
                ClientSideLogger.Log(TargetOperation.CheckConfiguration, UserEventType.OnLoad, TargetType.OperationProgressBar, SubType.Success, new NameValuePair { Name = "Comment", Value = comment });

                try
                {
                    if (e.Error == null)
                    {
                        // A successful but empty download falls back to the built-in default
                        // percentages, serialized with DownloadContentPercentage as a known type.
                        // A non-empty result is stored as raw text without being parsed here.
                        if (string.IsNullOrEmpty(e.Result))
                        {
                            GlobalState.SetValue("martiniWeb/SyncProgressConfig", JSONParser.ObjectToJson(DefaultDownloadContentPercentageProvider.DefaultDownloadContentPercentage, new List<Type> { (typeof(DownloadContentPercentage)) }));
                        }
                        else
                        {
                            // store the sync progress bar config info as string in global state
                            GlobalState.SetValue("martiniWeb/SyncProgressConfig", e.Result);
                        }

                        // Adding client side logging for testing
                        ClientSideLogger.Log(
                            TargetOperation.CheckConfiguration,
                            UserEventType.OnLoad,
                            TargetType.OperationProgressBar,
                            SubType.Success,
                            new NameValuePair { Name = "Comment", Value = comment + " - GlobalState value updated" },
                            new NameValuePair { Name = "Comment", Value ="WebURI.SyncProgressConfig - Is Null ? - " 
                                                                                                + String.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig")) });
                    }
                    else
                    {
                        // Adding client side logging for testing
                        ClientSideLogger.Log(TargetOperation.CheckConfiguration, UserEventType.OnLoad, TargetType.OperationProgressBar, SubType.Success,
                                                new NameValuePair { Name = "Comment", Value = failedComment },
                                                new NameValuePair { Name = "Exception Message", Value = e.Error.Message },
                                                new NameValuePair { Name = "Exception Stacktrace", Value = e.Error.StackTrace });
                    }
                }
                catch (Exception exception)
                {
                    // Adding client side logging for testing
                    ClientSideLogger.Log(TargetOperation.CheckConfiguration, UserEventType.OnLoad, TargetType.OperationProgressBar, SubType.Success,
                                            new NameValuePair { Name = "Comment", Value = failedComment },
                                                new NameValuePair { Name = "Exception Message", Value = exception.Message },
                                                new NameValuePair { Name = "Exception Stacktrace", Value = exception.StackTrace });
                    // If storing or logging throws, the default config is stored instead, so later
                    // readers still find a value.
                    GlobalState.SetValue("martiniWeb/SyncProgressConfig", JSONParser.ObjectToJson(DefaultDownloadContentPercentageProvider.DefaultDownloadContentPercentage, new List<Type> { (typeof(DownloadContentPercentage)) }));
                }

                // Runs after every outcome (success, download error or exception), so a failed
                // config download never blocks the account sync check.
                CheckAccountSyncRequired();
            });
        }

        public void HandleChangeSyncButtonStateRequest(ChangeSyncButtonStateRequest obj)
        {
            // Hit testing follows the request's IsEnabled value, so a disabled request makes the
            // view ignore input. The change notification is raised under the name "IsViewOpen".
            SmartDispatcher.BeginInvoke(() =>
                                      {
                                          IsHitTestVisible = obj.IsEnabled;
                                          RaisePropertyChanged("IsViewOpen");
                                      });

        }

        public void HandlePopupViewStateChangeRequest(PopupViewStateChangeRequest obj)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // Input is disabled while a popup view is open and enabled again when it closes.
                IsHitTestVisible = !obj.IsViewOpen;
                RaisePropertyChanged("IsViewOpen");
            });

            // This check runs right away, not on the dispatcher. The sync overlay is shown only if
            // it is not already visible, is required, and the active remote has not yet completed
            // it.
            if (!ShowSyncOverlay && IsOverlayRequired && GlobalState.ActiveRemoteStateInfo != null && !GlobalState.ActiveRemoteStateInfo.IsOverlayCompleted)
            {
                ShowSyncOverlay = true;
            }
        }

        /// <summary>
        /// Tears down what the view hooked up. m_UnHookInActiveModeDSEvents chooses which set of DS
        /// events to unhook, both Messenger handlers are unsubscribed, and base.Deactivated runs
        /// last.
        /// </summary>
        protected override void Deactivated()
        {
            IsRMAMugUpgrade = false;

            if (m_UnHookInActiveModeDSEvents)
            {
                UnHookDSViewInactiveEvents();
            }
            else
            {
                UnHookDSEvents();
            }

            Messenger.Unsubscribe<ChangeSyncButtonStateRequest>(HandleChangeSyncButtonStateRequest);
            Messenger.Unsubscribe<PopupViewStateChangeRequest>(HandlePopupViewStateChangeRequest);
            base.Deactivated();
        }

        /// <summary>
        /// Acts only when the touch-plus check passes, active remote state exists and its overlay
        /// is not completed. If the account needs sync and has at least one device, the overlay is
        /// required no matter what the message says. Otherwise the message's IsSyncOverlayRequired
        /// decides: with SyncRequired false, a message value of false leaves IsOverlayRequired
        /// false. When neither the ultimate nor the extender configuration applies,
        /// IsOverlayRequired is left unchanged.
        /// </summary>
        private void SetOverlayDisplay(AccountSyncRequiredMessage msg)
        {
            if (GlobalState.IsHarmonyTouchPlus() &&
                GlobalState.ActiveRemoteStateInfo != null &&
                !GlobalState.ActiveRemoteStateInfo.IsOverlayCompleted &&
                GlobalState.Account.SyncRequired &&
                GlobalState.Account.Devices.Count > 0)
            {
                if (GlobalState.IsHarmonyUltimateConfiguration)
                {
                    IsOverlayRequired = true;
                    SetOverlayImageAndMarginsForUltimateConfiguration();
                }
                else if (GlobalState.IsHarmonyExtenderConfiguration)
                {
                    IsOverlayRequired = true;
                    SetOverlayImageAndMarginsForExtenderConfiguration();
                }
            }
            else if (GlobalState.IsHarmonyTouchPlus() &&
                     GlobalState.ActiveRemoteStateInfo != null &&
                     !GlobalState.ActiveRemoteStateInfo.IsOverlayCompleted)
            {
                if (GlobalState.IsHarmonyUltimateConfiguration)
                {
                    IsOverlayRequired = msg.IsSyncOverlayRequired;
                    SetOverlayImageAndMarginsForUltimateConfiguration();
                }
                else if (GlobalState.IsHarmonyExtenderConfiguration)
                {
                    IsOverlayRequired = msg.IsSyncOverlayRequired;
                    SetOverlayImageAndMarginsForExtenderConfiguration();
                }
            }
        }

        private void SetOverlayImageAndMarginsForExtenderConfiguration()
        {
            // The extender layout uses a fixed arrow image, help text and margin strings that do
            // not depend on the product.
            OverlayImage = ImagePathPrefix + "arrow.png";
            OverlayText = Tasks_Dashboard_Main_DashBoardView.ExtenderModeHelpText;
            OverlayImageMargin = "730,90,0,0";            
            OverlayTextMargin = "245,0,0,0";
        }

        private void SetOverlayImageAndMarginsForUltimateConfiguration()
        {
            // The image name depends on the product. ULTIMATE_ONE takes the elite-plus name plus
            // ProImageString. ULTIMATE_ONE_PLUS takes the elite name. Otherwise the suffix is
            // "HCElitePlus", "HCWhite" or nothing, so a white product that is not elite plus gets
            // "hubmodeoverlayHCWhite.png".
            if (GlobalState.Product.HasCapability(SupportedCapability.SevenInchDisplay, false) && GlobalState.Product.HasCapability(SupportedCapability.TouchPanel, false))
            {
                if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.ULTIMATE_ONE) )
                {
                    OverlayImage = ImagePathPrefix
                                   + "hubmodeoverlayHCElitePlus"
                                   + GlobalState.ProImageString(GlobalState.Account.ActiveRemote)
                                   + ".png";
                }
                else if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.ULTIMATE_ONE_PLUS))
                {
                    OverlayImage = ImagePathPrefix
                                   + "hubmodeoverlayHCElite.png";
                }
                else
                {
                    OverlayImage = ImagePathPrefix
                                   + "hubmodeoverlay"
                                   + (GlobalState.IsActiveRemoteHarmonyElitePlus() ? "HCElitePlus" : GlobalState.Product.IsWhiteProduct ? "HCWhite" : string.Empty)
                                   + ".png";
                }
            }
            else
            {
                // Without both the seven-inch display and touch panel capabilities, only the
                // elite-plus case adds ProImageString. A product that is neither elite plus nor
                // white gets "hubmodeoverlay.png".
                OverlayImage = ImagePathPrefix
                               + "hubmodeoverlay"
                               + (GlobalState.IsActiveRemoteHarmonyElitePlus()
                                      ? "HCElitePlus" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote)
                                      : GlobalState.Product.IsWhiteProduct ? "HCWhite" : string.Empty) 
                               + ".png";
            }

            // Text and margins are the same for every ultimate image chosen above.
            OverlayText = Tasks_Dashboard_Main_DashBoardView.HubModeHelpText;
            OverlayImageMargin = "160,183,0,0";
            OverlayTextMargin = "10,-395,0,0";
        }

        public void CloseAction()
        {
            // Dereferences ActiveRemoteStateInfo without a null check, so it must exist when this
            // is called. Marking the overlay completed stops SetOverlayDisplay and
            // HandlePopupViewStateChangeRequest from showing it again for this remote, and the
            // sync check then continues the flow.
            IsOverlayRequired = false;
            ShowSyncOverlay = false;
            GlobalState.ActiveRemoteStateInfo.IsOverlayCompleted = true;
            CheckAccountSyncRequired();
        }

        public void CloseOverlay()
        {
            // Clears the view flag and sets both GlobalState markers so the device-added overlay
            // is not requested again.
            ShowDeviceOverlayForTempleton = false;
            GlobalState.IsTempletonDeviceAddedOverlay = true;
            GlobalState.SetValue<bool>("/temp/DisplayTempletonOverlay", false);            
        }

        public void Logout()
        {
            // Resolves LoginController through the service locator at call time rather than
            // holding a reference.
            ServiceLocator.GetInstance().Get<LoginController>().Logout(true);
        }
    }
}
