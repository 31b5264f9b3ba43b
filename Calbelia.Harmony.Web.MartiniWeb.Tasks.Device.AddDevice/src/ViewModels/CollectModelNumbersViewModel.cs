/*
 * Runs the add-device step that collects model numbers. On activation it either routes straight
 * onward for accounts that have already finished device and activity setup, or, on Wi-Fi products
 * with IP device scanning, starts a hub IP scan; when SupportsIPDeviceScanningUsingEhop is
 * present, the hub is provisioned and synced first. The scan runs asynchronously through a lazily
 * built HBusCommunicator, and each completion handler detaches itself and hands off to the next
 * step. The Next button and the scan completion meet through IPScanStatus and IsNextButtonClicked,
 * and whichever comes second performs the navigation. Unplugging the remote or deactivating
 * detaches the handlers and cancels deferred scans.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Ninject.Core;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class CollectModelNumbersViewModel : ViewModel
    {
        /// <summary>
        /// Set when Next is pressed before the scan reply arrives, so the reply handler knows not
        /// to mark the scan as merely finished. Deactivated clears it.
        /// </summary>
        private bool IsNextButtonClicked;
        private IGuidableViewModel m_ControlModel;
        /// <summary>
        /// Holds the devices from the last scan reply that had at least one device. A failed or
        /// empty reply leaves this field unchanged, so NavigationNext still sees a list from an
        /// earlier reply.
        /// </summary>
        private ObservableCollection<UIScannedDevice> IPDevicesfromHub;

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        /// <summary>
        /// Holds success once the scan has finished, or once no scan is needed because there is no
        /// active unit. Holds in_progress while a Next click waits for the scan reply.
        /// CheckIPScanStatus navigates only in the in_progress case.
        /// </summary>
        protected OperationStatus IPScanStatus { get; set; }



        public IGuidableViewModel ControlModel
        {
            get
            {
                return m_ControlModel;
            }
            set
            {
                if (m_ControlModel != value)
                {
                    m_ControlModel = value;
                    this.RaisePropertyChanged("ControlModel");
                }
            }
        }
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        #region Properties
        private HBusCommunicator m_HBusCommunicator;

        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Built on first access around whatever RemoteCommunicator holds at that moment,
                // and never rebuilt afterwards. Every hub provision, sync and scan call in this
                // class therefore goes through one instance.
                return this.m_HBusCommunicator ?? (this.m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        #endregion

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        protected override void StateListChanged()
        {
            // Activated, HookRemoteEvents and the scan methods dereference RemoteCommunicator
            // without null checks, so it must already be filled in before they run. An existing
            // value is kept.
            if (RemoteCommunicator == null)
            {
                RemoteCommunicator = ServiceLocator.GetInstance().Get<RemoteCommunicator>();
            }
        }

        protected override void Activated()
        {
            base.Activated();

            // The usage log is sent before any navigation below, so it is recorded even when the
            // view immediately moves on.
            this.PushInfoLog();

            this.HookRemoteEvents();
            // Drops any deferred scan left from an earlier activation before a new scan may be
            // queued.
            DeferredExecutionManager.CancelAllDeferredActions();
            this.TaskName = Library.Common.Utils.TaskNames.AddDevice;

            // Check if the view is invoked from Device harmony and activity page
            // and device is done. 

            if (GetStateValue<bool>(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone"))
            {

              // Get the reference of the global state object 
                Account displayAccount = GlobalState.DisplayAccountInfo;

              // to return the current product family 
              RemoteInfoConstants.ProductFamily productFamily = RemoteInfoConstants.ProductFamily.None;

                // check if the global state object is not null

                if (displayAccount != null)
                {
                   
                    // An account with no activities skips the product-family checks and goes
                    // straight to "next".
                    if (displayAccount.Activities.Count > 0)
                    {
                        // get the current product family
                        productFamily = GlobalState.ProductIdentifierToProductFamily(
                            displayAccount.OriginalProductIdentifier);

                        // check if the product family is defy , contour2 or active remote 350 and 
                        // the account has more than 8 devices or no activities

                        if (productFamily == RemoteInfoConstants.ProductFamily.Defy ||
                            productFamily == RemoteInfoConstants.ProductFamily.Contour2 ||
                            GlobalState.IsActiveRemoteHarmony350() &&
                           (GlobalState.Account.Devices.Count > 8 ||
                              GlobalState.Account.Activities.Count == 0))

                        {
                            // move to the next view
                            this.Navigate(this.NavigationController.ResolveNavigation(this, "next"));
                        }
                        else if (GlobalState.Product.HasCapability(SupportedCapability.SupportsIPDeviceScanning) &&
                                 GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
                        {
                            // Reached only on Wi-Fi products with IP scanning that did not take
                            // the first branch. It picks between the soft-keyboard notice and
                            // "next". Other products go to the activity summary instead.
                            this.CheckDeviceInActivityHasTextEntryRole(GlobalState.DisplayAccountInfo);
                        }
                        else
                        {
                            this.Navigate(this.NavigationController.ResolveNavigation(this, "activitysummary"));
                        }
                    }
                    else
                    {
                        this.Navigate(this.NavigationController.ResolveNavigation(this, "next"));
                    }
                }
                else
                {
                    // if the global state object is null
                    // navigate to next view
                    this.Navigate(this.NavigationController.ResolveNavigation(this, "next"));
                }
               
            }
            else
            {
                // Start scanning only if the product has capability of IP Scanning.
                if (GlobalState.Product.HasCapability(SupportedCapability.SupportsIPDeviceScanning) &&
                    GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
                {
                    // With no active unit no scan can run. The status is set to success so that a
                    // later Next click navigates at once instead of waiting for a reply that will
                    // never come.
                    if (RemoteCommunicator.ActiveUnit != null)
                    {
                        if (GlobalState.IsHCCapabilitySupported(SupportedCapability.SupportsIPDeviceScanningUsingEhop))
                        {
                            // The busy indicator stays up through provisioning and sync. It is
                            // hidden by the sync completion handler, or by the provision handler
                            // if provisioning fails.
                            UIStateHelper.ShowBusy();
                            this.ProvisionHub();
                        }
                        else
                        {
                            StartHubIPDevicesScan();
                        }

                    }
                    else
                    {
                        this.IPScanStatus = OperationStatus.success;
                    }
                }
            }
        }

        #region public Methods
        /// <summary>
        /// Submits one client-side log entry describing the product and web host at the start of
        /// setup. Any exception is swallowed so that logging can never stop activation.
        /// </summary>
        protected void PushInfoLog()
        {
            try
            {
                string strUserFlowInfo = @"User Started Setup In MH For Product - {0} On {1}";

                Account account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");

                if (account != null && string.IsNullOrEmpty(account.Email) == false)
                {
                    // Accounts whose email contains this fixed domain string produce no log entry
                    // at all.
                    if (account.Email.ToLower().Contains("@qa-testers.example"))
                    {
                        return;
                    }
                }

                // Falls back to id 0 when there is no account or the account has no id.
                var accountId = new AccountId { Value = account != null && account.Id != null ? account.Id.Value : 0 };
                var clientLogList = new ObservableCollection<ClientSideLogEntry>
                {                    
                    new ClientSideLogEntry()
                    {
                        UserEventType = UserEventType.TaskAction,
                        UserTargetType = TargetType.WFMActivityController,
                        UserTargetOperation = TargetOperation.GETHOUSEHOLDCAPABILITIES_COMPLETED,
                        UserSubType = SubType.End,
                        Parameters = new Dictionary<string, string>() 
                        {
                            {"ProductIdentifier", GlobalState.Product.ProductIdentifier },
                            {"WebHost", HtmlPage.Document.DocumentUri.Host },
                            {"UserFlowInfo", string.Format(strUserFlowInfo, GlobalState.Product.ProductIdentifier, HtmlPage.Document.DocumentUri.Host) },
                        }
                    }
                };
                
                this.WebUserAccountDirector.SubmitUserDataLogsAsync(accountId, clientLogList, ClientSideLogger.AccountEmail,
                    1,
                    this.WebUserAccountDirector_SubmitUserDataLogsCompleted,
                    null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The completion is ignored; the callback exists only to satisfy the async call.
        /// </summary>
        protected void WebUserAccountDirector_SubmitUserDataLogsCompleted(ResponseData response)
        {
        }

        #endregion

        #region private Methods

        ///<summary>
        /// Provision the hub
        ///</summary>
        private void ProvisionHub()
        {
            // With hub security, provisioning is skipped and the hub is synced directly with RF
            // hot mode off. Otherwise provisioning runs first, and its completion handler starts
            // the sync.
            if (GlobalState.Product.HasCapability(SupportedCapability.SupportsHubSecurity))
            {
                HBusCommunicator.IsRFHotMode = false;
                HBusCommunicator.OnInitiateHubSyncCompleted += hbusCommunicator_OnInitiateHubSyncCompleted;
                HBusCommunicator.InitiateHubSync();
            }
            else
            {
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.SupportsHubSecurity);
                HBusCommunicator.OnHubProvisionCompleted += hbusCommunicator_OnHubProvisionCompleted;
                HBusCommunicator.InitiateHubProvision(RemoteMode.Hub, 180000);
            }
        }

        /// <summary>
        /// Called when the hub provisioning has completed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="args">event args</param>
        void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            // Detaching first means a later ProvisionHub call attaches exactly one handler again
            // rather than stacking them.
            HBusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_OnHubProvisionCompleted;
            ClientSideLogger.Log(TargetOperation.HUB_PROVISINOING_SUCCEEDED,
                                                              UserEventType.TaskAction,
                                                              TargetType.ActivityManifest, SubType.Information,
                                                              new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel:OnHubProvisionCompleted" });
            // Only error code 200 with data continues to the sync. Any other reply ends
            // provisioning, but still requests household capabilities and starts the scan, so the
            // flow goes on without a sync.
            if (args.ErrorCode == 200 && args != null && args.Data != null)
            {

                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.SupportsHubSecurity);
                HBusCommunicator.OnInitiateHubSyncCompleted += hbusCommunicator_OnInitiateHubSyncCompleted;
                HBusCommunicator.InitiateHubSync();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HUB_PROVISINOING_SUCCEEDED,
                                                   UserEventType.TaskAction,
                                                   TargetType.ActivityManifest, SubType.Information,
                                                   new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel:OnHubProvisionFailed" },
                                                   new NameValuePair() { Name = "Error", Value = args.ErrorCode.ToString() });
                UIStateHelper.HideBusy();
                UserAccountDirector.GetHouseholdCapabilitiesAsync(GetHouseholdCapabilitiesCompleted);
                StartHubIPDevicesScan();
            }
        }

        protected void GetHouseholdCapabilitiesCompleted(JsonResponseData result, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.GETHOUSEHOLDCAPABILITIES_COMPLETED,
                                UserEventType.TaskAction,
                                TargetType.UserAccountDirector, SubType.Information,
                                new NameValuePair() { Name = "Comment", Value = "CollectModelNumbersViewModel: GetHouseholdCapabilitiesCompleted called" },
                                new NameValuePair() { Name = "Exception", Value = ex != null ? ex.ToString() : string.Empty });

            // The product-capabilities request is queued through SmartDispatcher and sent only
            // when GlobalState has an account with an id; without one, nothing further happens.
            SmartDispatcher.BeginInvoke(() =>
            {
                if (GlobalState.Account != null && GlobalState.Account.Id != null)
                {
                    UserAccountDirector.GetProductCapabilitiesAsync(
                                                new global::Calbelia.Harmony.Web.Data.Web.UserAccountDirector.ProductCapabilitiesRequest()
                                                {
                                                    accountId = Convert.ToInt64(GlobalState.Account.Id.Value)
                                                }
                                                , GetProductCapabilitiesCompleted, null);
                }
            });
        }

        /// <summary>
        /// Only writes a log entry, success or error depending on whether the response came back
        /// without error or cancellation. The capabilities result itself is not used here.
        /// </summary>
        protected void GetProductCapabilitiesCompleted(global::Calbelia.Harmony.Web.Data.Web.UserAccountDirector.ProductCapabilitiesResponse productCapabilitiesResponse, ResponseData response)
        {
            if (response != null && response.Error == null && response.Cancelled == false)
            {
                ClientSideLogger.Log(TargetOperation.GET_CAPABILITY,
                    UserEventType.TaskAction,
                    TargetType.WFMActivityController, SubType.Information,
                    new NameValuePair() { Name = "Comment", Value = "CollectModelNumbersViewModel: GetProductCapabilitiesCompleted" });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GET_CAPABILITY,
                    UserEventType.TaskAction,
                    TargetType.WFMActivityController, SubType.Information,
                    new NameValuePair() { Name = "Error", Value = "CollectModelNumbersViewModel: GetProductCapabilities Error" });
            }
        }

        /// <summary>
        /// Called when the hub sync has completed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">event args</param>
        void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.HUB_SYNC_COMPLETED,
                                   UserEventType.TaskAction,
                                   TargetType.ActivityManifest,
                                   SubType.Information, new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel:OnInitiateHubSyncCompleted" });
            // The sync result does not gate what follows. A non-200 code is only logged, then
            // household capabilities are requested and the IP scan starts either way.
            HBusCommunicator.OnInitiateHubSyncCompleted -= hbusCommunicator_OnInitiateHubSyncCompleted;
            UIStateHelper.HideBusy();
            if (e.ErrorCode != 200)
            {
                ClientSideLogger.Log(TargetOperation.HUB_PROVISINOING_SUCCEEDED,
                UserEventType.TaskAction,
                TargetType.ActivityManifest, SubType.Information,
                new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel:OnHubProvisionFailed" },
                    new NameValuePair() { Name = "Error", Value = e.ErrorCode.ToString() });
            }
            UserAccountDirector.GetHouseholdCapabilitiesAsync(GetHouseholdCapabilitiesCompleted);
            StartHubIPDevicesScan();

        }


        public void HandleBackButtonClick()
        {
            // Returning to the Wi-Fi connection view takes the "wpsprevious" route ahead of every
            // other rule.
            String strPreviousView = GlobalState.GetValue<String>("temp/previousview");
            if (!String.IsNullOrEmpty(strPreviousView) && strPreviousView.Equals("WifiConnectionUsingView"))
            {
                this.Navigate(this.NavigationController.ResolveNavigation(this, "wpsprevious"));
            }
            else if (GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow") ||
                GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
            {
                // In replacement or guided flows, the controller-pairing view is chosen only when
                // all five conditions hold: hub security, manual or guided setup support, no
                // active remote pairings, not an Ultimate Hub, and not a home-control product.
                // Failing any one falls back to "previous".
                if (GlobalState.Product.HasCapability(SupportedCapability.SupportsHubSecurity) &&
                    GlobalState.Product.HasCapability(SupportedCapability.SupportsManualOrGuidedSetup) &&
                    GlobalState.ActiveRemotePairings.Count() == 0 &&
                    !GlobalState.IsActiveRemoteHarmonyUltimateHub() &&
                    !GlobalState.IsHomeControlProduct)
                {
                    this.Navigate("paircontroller");
                }
                else
                {
                    this.Navigate(this.NavigationController.ResolveNavigation(this, "previous"));
                }
            }
            else
            {
                this.Navigate(this.NavigationController.ResolveNavigation(this, "previous"));
            }
        }

        public void HandleCopySettingsClick()
        {
            // Products without copy-settings support get a capability popup through the messenger
            // instead of navigation, and the event is logged as assist mode.
            if (GlobalState.Product.HasCapability(SupportedCapability.SupportsCopySettings))
            {
                this.Navigate("ImportHarmony");
            }
            else
            {
                #region Logging
                ClientSideLogger.Log(TargetOperation.AssistModeUsed, 
                                          UserEventType.TaskAction, 
                                          TargetType.MyHarmonyWebApplication, 
                                          SubType.End, 
                                          new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel : MW Assist -> Non Supported Remotes" });
                #endregion
                Messenger.Publish<OpenPopupBasedOnCapability>(new OpenPopupBasedOnCapability());                
            }
        }

        /// <summary>
        /// This method will check whether the given device have at least one 
        /// roll as TextEnterActivity. If it will find then it show the SoftKeyboardNotification Screen
        /// otherwise it will continue with the same flow.
        /// </summary>
        /// <param name="accountInfo">Varible of type Account.</param>
        private void CheckDeviceInActivityHasTextEntryRole(Account accountInfo)
        {
            try
            {
                bool IsTextEntryActivtyExist = false;

                ObservableCollection<Activity> activityList = accountInfo.Activities;
                foreach (Activity activity in activityList)
                {
                    KeyboardTextEntryActivityRole KeyboardEntryRole = activity.Roles.OfType<KeyboardTextEntryActivityRole>().FirstOrDefault<KeyboardTextEntryActivityRole>() as KeyboardTextEntryActivityRole;
                    if (KeyboardEntryRole != null)
                    {
                        IsTextEntryActivtyExist = true;
                        break;
                    }
                }

                if (IsTextEntryActivtyExist)
                {
                    this.Navigate("SoftKeyboardNotification");
                }
                else
                {
                    this.Navigate(this.NavigationController.ResolveNavigation(this, "next"));
                }
            }
            catch
            {
                this.Navigate(this.NavigationController.ResolveNavigation(this, "next"));
            }
        }


        public void HandleNextButtonClick()
        {
            // The interaction state is built before the branch because only the non-scanning path
            // uses it here; NavigationNext builds its own.
            IState deviceCatalogState = SetState();
            ClientSideLogger.Log(TargetOperation.WIRELESSTYPE_SELECTED, UserEventType.TaskAction, TargetType.MyHarmonyWebApplication,
                       SubType.End, new NameValuePair { Name = "comment", Value = "CollectModelNumbersViewModel : HandleNextButtonClick" },
                       new NameValuePair { Name = "log", Value = "WebURI.IS_WIFI_CONNECTED : " + Convert.ToString(GlobalState.GetValue<bool>("martiniWeb/WifiConnected")) },
                       new NameValuePair { Name = "log", Value = "SupportedCapability.SupportsIPDeviceScanning : " + Convert.ToString(GlobalState.Product.HasCapability(SupportedCapability.SupportsIPDeviceScanning)) });


            // Start scanning only if the product has capability of IP Scanning.
            if (GlobalState.Product.HasCapability(SupportedCapability.SupportsIPDeviceScanning) &&
                GlobalState.GetValue<bool>("martiniWeb/WifiConnected"))
            {
                UIStateHelper.ShowBusy();

                // The scan already finished, so navigation happens now. Otherwise the click is
                // recorded and the status is set to in_progress, and the scan reply handler
                // navigates later while the busy indicator stays up.
                if (this.IPScanStatus == OperationStatus.success)
                {
                    this.NavigationNext();
                }
                else
                {


                    IsNextButtonClicked = true;
                    this.IPScanStatus = OperationStatus.in_progress;
                }
            }
            else
            {
                this.Navigate("next", deviceCatalogState);
            }
        }

        /// <summary>
        /// Hides the busy indicator shown by the Next click. It then routes to the IP-device list
        /// when the last scan found devices, to the z-scan view when the product supports it, and
        /// to "next" otherwise.
        /// </summary>
        void NavigationNext()
        {
            UIStateHelper.HideBusy();
            IState deviceCatalogState = SetState();

            // Make sure that there are IP Devices
            if (IPDevicesfromHub != null && IPDevicesfromHub.Count > 0)
            {
                // Clears any earlier device-search match so the IP-device view starts without a
                // preselected device.
                GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);

                this.Navigate("IpDeviceScanningView", deviceCatalogState);
            }
            else
            {
                // Is it an opportunity for z-scan
                if (GlobalState.IsProductSupportsMooseHead &&
                    GlobalState.Product.HasCapability(SupportedCapability.SupportsRemoteSetupZScan))
                {
                    // This flag tells later views that the device is being added through z-scan
                    // after an empty IP scan. The z-scan route is taken without the interaction
                    // state that the other two routes pass.
                    SetStateValue<bool>(StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow", true);
                    this.Navigate("ZScanView");
                }
                else
                    this.Navigate("next", deviceCatalogState);
            }
        }

        /// <summary>
        /// Returns an interaction state with AddDeviceIfNoDevices set to true, which is handed to
        /// the next view on navigation.
        /// </summary>
        private static IState SetState()
        {
            IState deviceCatalogState = StateFactory.GetStateInstance(StateType.InteractionState, null);
            deviceCatalogState.SetState("AddDeviceIfNoDevices", true);
            return deviceCatalogState;
        }

        private void StartHubIPDevicesScan()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.SupportsHubSecurity))
            {
                HBusCommunicator.IsRFHotMode = false;
            }
            // The scan is requested at once only when a unit is attached and the communicator is
            // idle. Otherwise the request is queued with DeferredExecutionManager, gated by
            // CanExecuteDeferredAction.
            if (RemoteCommunicator.ActiveUnit != null && this.RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HUB_SCAN_STARTED,
                                        UserEventType.TaskAction,
                                        TargetType.WFMActivityController,
                                        SubType.Start,
                                        new NameValuePair(){Name = "comment", Value="CollectModelNumbersViewModel:GetHubIPScanResults"});
                HBusCommunicator.OnGetHubIPScanResultsCompleted += this.HBusCommunicator_OnGetHubIPScanResultsCompleted;
                HBusCommunicator.GetHubIPScanResults();
            }
            else
            {
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        ClientSideLogger.Log(TargetOperation.HUB_SCAN_STARTED,
                                                                UserEventType.TaskAction,
                                                                TargetType.WFMActivityController,
                                                                SubType.Start,
                                                                new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel: Deferring GetHubIPScanResults" });
                        // Conditions are checked again when the deferred action runs, because the
                        // unit may have been unplugged or become busy while it waited.
                        if (RemoteCommunicator.ActiveUnit != null && this.RemoteCommunicator.Operating == false)
                        {
                            HBusCommunicator.OnGetHubIPScanResultsCompleted += this.HBusCommunicator_OnGetHubIPScanResultsCompleted;
                            HBusCommunicator.GetHubIPScanResults();
                        }
                    },
                    () => this.CanExecuteDeferredAction(), 2);
            }
        }

        /// <summary>
        /// Allows the deferred scan only when a unit is attached, it is not the wrong remote, the
        /// communicator is not operating, and it has no live subscribers.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return this.RemoteCommunicator.ActiveUnit != null &&
                   GlobalState.IsWrongRemotePlugged(this.RemoteCommunicator.ActiveUnit) == false &&
                   this.RemoteCommunicator.Operating == false && this.RemoteCommunicator.HasLiveSubscribers() == false;
        }

        void HBusCommunicator_OnGetHubIPScanResultsCompleted(object sender, JsonPostResponseEventArgs<HubIPScannedResult> e)
        {
            ClientSideLogger.Log(TargetOperation.HUB_SCAN_STARTED,
                                                  UserEventType.TaskAction,
                                                  TargetType.WFMActivityController,
                                                  SubType.Information,
                                                  new NameValuePair() { Name = "comment", Value = "CollectModelNumbersViewModel:HBusCommunicator_OnGetHubIPScanResultsCompleted" });
            // RF hot mode is switched back on and the handler detached before the result is
            // examined, so this happens even for a failed scan.
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnGetHubIPScanResultsCompleted -= this.HBusCommunicator_OnGetHubIPScanResultsCompleted;
            IState deviceCatalogState = SetState();

            // After a Next click the status stays in_progress, so CheckIPScanStatus below
            // navigates. Without a click the status becomes success, and the later Next click
            // navigates directly.
            if (IsNextButtonClicked == false)
            {
                this.IPScanStatus = OperationStatus.success;
            }

            // The Count check runs before ConvertType and the Data check runs first, so a reply
            // with no data or zero devices never converts anything; a null ScannedDevices is
            // treated the same way.
            if ( e.ErrorCode == 200 && e.Data != null && e.Data.ScannedDevices != null && e.Data.ScannedDevices.Count > 0)
            {
                var result = e.Data;
                this.IPDevicesfromHub = ConvertType(result);
                if (IPDevicesfromHub != null && IPDevicesfromHub.Count > 0)
                {
                    // martiniWeb/IPList is only overwritten by a non-empty list, so an empty
                    // result leaves any earlier list in GlobalState.
                    GlobalState.SetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList", IPDevicesfromHub);
                }
                this.CheckIPScanStatus();

            }
            else
            {
                this.CheckIPScanStatus();
            }

        }

        private void CheckIPScanStatus()
        {
            if (this.IPScanStatus == OperationStatus.in_progress)
            {
                this.NavigationNext();
            }
        }


        /// <summary>
        /// Handlers are detached only when an import finished or the user moved back in the IP
        /// scan, or when Next was clicked. Otherwise the unplug and scan-result handlers stay
        /// attached after the view leaves.
        /// </summary>
        protected override void Deactivated()
        {
            if (GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan") || this.IsNextButtonClicked)
            {
                UnHookRemoteEvents();
            }

            this.IsNextButtonClicked = false;
        }

        /// <summary>
        /// Maps each key/value entry of the scan result to a UIScannedDevice, copying the device
        /// fields, unchecked, and storing the entry key as DeviceKey. A null device collection
        /// gives an empty list rather than null.
        /// </summary>
        private static ObservableCollection<UIScannedDevice> ConvertType(HubIPScannedResult scanResult)
        {
            var scannedIPDevices = new ObservableCollection<UIScannedDevice>();
            if (scanResult.ScannedDevices != null)
            {
                foreach (var scannedDevice in scanResult.ScannedDevices)
                {
                    scannedIPDevices.Add(new UIScannedDevice()
                    {
                        DeviceClass = scannedDevice.Value.DeviceClass,
                        FriendlyName = scannedDevice.Value.FriendlyName,
                        IpAddress = scannedDevice.Value.IpAddress,
                        Manufacturer = scannedDevice.Value.Manufacturer,
                        ModelName = scannedDevice.Value.ModelName,
                        SerialNumber = scannedDevice.Value.SerialNumber,
                        ServiceType = scannedDevice.Value.ServiceType,
                        Usn = scannedDevice.Value.Usn,
                        IsItemChecked = false,
                        DeviceKey = scannedDevice.Key
                    });
                }
            }
            return scannedIPDevices;
        }
        private void UnHookRemoteEvents()
        {
            // Cancelling first stops a queued scan from attaching a result handler after the
            // others have been removed.
            DeferredExecutionManager.CancelAllDeferredActions();
            this.RemoteCommunicator.UnitUnPlugged -= this.RemoteCommunicator_UnitUnPlugged;
            HBusCommunicator.OnGetHubIPScanResultsCompleted -= this.HBusCommunicator_OnGetHubIPScanResultsCompleted;
        }

        private void HookRemoteEvents()
        {
            this.RemoteCommunicator.UnitUnPlugged += this.RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// Unplugging the unit drops the pending and deferred scan and the unplug subscription
        /// itself, so no scan reply is acted on afterwards.
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            this.UnHookRemoteEvents();
        }
        #endregion
    }
}
