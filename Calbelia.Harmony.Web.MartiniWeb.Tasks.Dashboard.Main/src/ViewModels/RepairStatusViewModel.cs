/*
 * Runs the remote repair and reconnect screen: activation either resumes a pending sync view,
 * waits for a remote to be plugged in, or checks firmware state and connectivity. A connected
 * remote leads to a firmware version check, a firmware update, or NavigateNext. For HailFrequency
 * replacement flows, the flow then runs a provisioning check. Its completion starts a device-info
 * query that records pairing slots and calls NavigateFurther, which shows a block message, unpairs
 * through HBusCommunicator, or navigates on. The steps share GlobalState keys, the slot and
 * firmware-done fields, and event handlers that are removed before being added or that remove
 * themselves when they fire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class RepairStatusViewModel : Web.Library.WFM.Silverlight.Views.ViewModel
    {
        /// <summary>
        /// Holds the device index of the first pairing whose product identifier converts to "98",
        /// as a string. "0" means nothing to unpair, and it goes back to "0" once its unpair
        /// request has been sent.
        /// </summary>
        private string SpriteSlottoUnpair = "0";
        /// <summary>
        /// Holds the device index of the first pairing whose identifier converts to "99", or "0".
        /// HandleUnPairHubRequest unpairs it first, but only when SpriteSlottoUnpair is also set.
        /// </summary>
        private string JRFSlottoUnpair = "0";
        /// <summary>
        /// Becomes true only in FirmwareUpdateOnlyCompleted on the non-Cosmo path, and goes back to
        /// false when a firmware update starts. While true, busy show and hide also cover the
        /// top-most busy indicator.
        /// </summary>
        private bool m_firmwareUpgradeDone;
        /// <summary>
        /// Assigned only in Activated for HailFrequency products. CheckAlreadyProvisioned uses it,
        /// so that method depends on that activation branch having run.
        /// </summary>
        private Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations.ProvisionController provisionController;
        private RemoteUpdateManager m_RemoteUpdateManager;
        private bool m_ShowBlockMessageForPairedHub;
        private bool m_IsRemoteConnected;
        private bool m_IsFirmwareUpdateRequired;
        /// <summary>
        /// Backing field for the lazy HBusCommunicator property. HandleUnPairHubRequest replaces it
        /// with a fresh instance on every call.
        /// </summary>
        private HBusCommunicator hBusCommunicator;
        /// <summary>
        /// Fallback unpair index. If device info returns two pairings and no "99"/"98" pair is
        /// found, HandleUnPairHubRequest unpairs index 2. A single pairing overwrites it with that
        /// pairing's index.
        /// </summary>
        private int deviceIndex = 2;

        #region Construction and Initialization
        /// <summary>
        /// Picks one of three paths: resume a stored sync view after a successful language-picker
        /// visit, wait for a plugged unit (HailFrequency), or apply the further-navigation and
        /// firmware state and then check connectivity.
        /// </summary>
        protected override void  Activated()
        {
            base.Activated();
            // All three conditions must hold: the product supports the picker, the picker reported
            // Success, and a sync view name is stored.
            if (GlobalState.ProductSupportsLanguagePicker && GlobalState.GetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker") == RemoteLanguagePickerState.Success && !String.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncView")))
            {
                // Setting the state to Failure and clearing SyncView afterwards means a later
                // activation does not redirect to the same view again.
                GlobalState.SetValue("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.Failure);
                Navigate(GlobalState.GetValue<string>("martiniWeb/SyncView"));
                GlobalState.SetValue<string>("martiniWeb/SyncView", null);
            }
            else
            {
                // by default take the flow as if we are taking remote out of box or through hlink, 
                // meaning we haven't got a HUb with pairing service info
                GlobalState.SetValue<bool>("temp/ispairedhub", false);
                // Both flags start false. NavigateFurther reads isprovisionedhub, and
                // HandleAllowRMAFlowClick reads temp/ispairedhub, which GetDeviceInfoCompleted may
                // later set to true.
                GlobalState.SetValue<bool>("/martiniWeb/isprovisionedhub", false);
                // HailFrequency products skip the firmware and connectivity checks here.
                // Everything continues from RemoteCommunicator_UnitInitialized once a unit is
                // initialized.
                if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
                {
                    // The controller is resolved from the service locator and given this view
                    // model's State, so both work on the same state.
                    provisionController = (ProvisionController)ServiceLocator.GetInstance().Get(typeof(ProvisionController));
                    provisionController.State = this.State;
                    //condition placed because of the repair status view getting loaded twice when unit is initialized
                    RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                    RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;

                    // Removing before adding leaves a single subscription of each handler, even
                    // when Activated runs again without a matching Deactivated.
                    RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
                    RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
                    // The view starts in the disconnected layout until a unit initializes.
                    IsRemoteConnected = false;
                    return;
                }

                // A non-empty FurtherNavigationCondition in global state wins over every firmware
                // and connectivity check.
                var navTarget = base.GetStateValue<string>(Library.WFM.Core.State.StateType.GlobalState, "FurtherNavigationCondition");
                if (!string.IsNullOrEmpty(navTarget))
                {
                    Navigate(navTarget);
                    return;
                }
                var newSetting = base.GetStateValue<bool?>(Library.WFM.Core.State.StateType.GlobalState, "FirmwareUpdated");
                // A missing value counts as "update required". For example, null gives true,
                // FirmwareUpdated=true gives false, and FirmwareUpdated=false gives true.
                IsFirmwareUpdateRequired = newSetting.HasValue ? !newSetting.Value : true;
                //Do the same thing for global state
                GlobalState.SetValue<bool>("/temp/firmwareUpdated", !IsFirmwareUpdateRequired);

                // Runs only after the firmware flag is set, because CheckConnectivity reads
                // IsFirmwareUpdateRequired to decide whether to handle the connected remote.
                CheckConnectivity();
            }
        }

        protected override void Deactivated()
        {
            // Unit event handlers come off so a remote plugged in while another view is active
            // does not drive this view model.
            base.Deactivated();
            if (RemoteCommunicator != null)
            {
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            }
            // The RemoteUpdateManager getter creates a manager if none exists yet, so Deactivate
            // always has an instance to call.
            RemoteUpdateManager.Deactivate();
        }
        #endregion

        #region Managers
        /// <summary>
        /// Property injection: these three services are set on the instance, not passed through a
        /// constructor, and the lazy managers below read them.
        /// </summary>
        [Inject]
        public Engine.RemoteCommunicator.IRemoteCommunicator RemoteCommunicator { get; set; }
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        public RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                // Built on first use from the injected communicator and managers, with the
                // remaining arguments null/false. The setter can swap in another instance.
                if (m_RemoteUpdateManager == null)
                {
                    m_RemoteUpdateManager = new RemoteUpdateManager(this.RemoteCommunicator, null, WebRemoteManager, WebUserAccountDirector, null, false);
                }
                return m_RemoteUpdateManager;
            }
            set { m_RemoteUpdateManager = value; }
        }
        #endregion

        /*
         * If the repair Flow is initiated from Set Activities or Key Layout view, then 
         * this view manages the initializationof HUb and making a query to get Hub info.
         */
        #region shooping for current unit info for the new Hub
        public void CheckForHubWithPairing()
        { 
            /*
             * Initiate the setup service info query first. To be done only for New Unit flow, not for dash board connect reamote flow
             * Handle the unit event and initiate navigation from there. We need to unsubscribe to the event registration once
             * the navigation has been completed
             */

            if (RemoteCommunicator.Operating)
            {
                // Any running unit operation is cancelled so the device-info query does not
                // overlap it.
                RemoteCommunicator.CancelCurrentOperation();
            }

            // With no active unit there is nothing to query. Busy is hidden and navigation
            // continues unblocked.
            if (RemoteCommunicator.ActiveUnit != null)
            {
                // Subscribed on each call. The completion handler unsubscribes itself first, so
                // subscriptions do not pile up across calls.
                RemoteCommunicator.GetDeviceInfoCompleted += new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetDeviceInfoCompleted);
                RemoteCommunicator.BeginGetDeviceInfo();
            }
            else
            {
                UIStateHelper.HideBusy();
                // The top-most busy indicator was only shown by CheckAlreadyProvisioned after a
                // firmware upgrade, so it is hidden only in that case.
                if (m_firmwareUpgradeDone)
                {
                    UIStateHelper.HideTopMostBusy();
                }
                NavigateFurther(false);
            }
        }

        /// <summary>
        /// Turns the device-info response into slot indexes and a block decision. An error, or a
        /// null or empty pairing list, falls through to unblocked navigation at the end.
        /// </summary>
        void RemoteCommunicator_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            UIStateHelper.HideBusy();
            if (m_firmwareUpgradeDone)
            {
                UIStateHelper.HideTopMostBusy();
            }
            RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;
            if (e.Error == null)
            {
                // Pairings come from the active unit's "Response" property after unsupported ones
                // are filtered out.
                var pairings = ModelNameUtil.FilterOutUnsupportedPairings(RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (pairings != null && pairings != null && pairings.Count > 0)
                {
                    Pairing alivePairing = null;
                    // Only the first pairing whose EquadId converts to "99" is recorded. Any later
                    // matches are ignored.
                    alivePairing = pairings.FirstOrDefault(
                        pairing => pairing != null && 
                            ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(pairing.EquadId)) == "99");
                    if (alivePairing != null)
                    {
                        // remember the deviceIndex for RF Unpairing the JRF Virtual Sprite.
                        JRFSlottoUnpair = alivePairing.DeviceIndex;
                    }

                    // The same lookup for "98". The result reuses alivePairing, so the "99" match
                    // is no longer held after this point.
                    alivePairing = pairings.FirstOrDefault(
                        pairing => pairing != null && 
                            ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(pairing.EquadId)) == "98");
                    if (alivePairing != null)
                    {
                        // remember the deviceIndex for RF Unpairing the Sprite Vritual Sprite.
                        SpriteSlottoUnpair = alivePairing.DeviceIndex;
                    }

                    // DeviceIndex is recorded even if the identifier check below fails. A single
                    // pairing at index 4 makes any later fallback unpair target 4.
                    if (pairings.Count == 1)
                    {
                        // only one unit is paired.
                        // We will not prompt this unit for removal if the remote is already paired to this unit.
                        DeviceIndex = Convert.ToInt32(pairings[0].DeviceIndex); // remember the deviceIndex of the foot print remote for RF Unpairing
                        // This is a substring Contains on the account's original identifier
                        // string. On a match, the flow navigates unblocked and returns before
                        // temp/ispairedhub is touched.
                        if (GlobalState.Account.OriginalProductIdentifier.Contains(ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(pairings[0].EquadId))))
                        {
                            // Navigation is queued through SmartDispatcher, not run directly
                            // inside the completion event handler.
                            SmartDispatcher.BeginInvoke(
                            delegate()
                            {
                                NavigateFurther(false);
                            }); 
                            return;
                        }
                    }

                    // Upgraded flow: blocking depends only on whether a "98" slot was found. For
                    // example, slot "3" gives ispairedhub false and NavigateFurther(false); no
                    // "98" slot gives true and a blocked navigation.
                    if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow == true)
                    {
                        /*
                        * Either there can be a hub already setup with the Sprite, but its RF setup (by app) is not complete, 
                        * or we could have a remote already paired to a hub. In either case, we can't simply Unpair the unit. We need
                        * to show a message.
                        */
                        bool setting = false;
                        bool isBlockNavigateFurther = false;
                        if (SpriteSlottoUnpair != "0")
                        {
                            // its a PIMento setup but not recognized by the service
                            setting = false;
                            isBlockNavigateFurther = false;
                        }
                        else
                        {
                            // this is a pimento setup in which remote is already paired blocking the navigation
                            setting = true;
                            isBlockNavigateFurther = true;
                        }
                        // HandleAllowRMAFlowClick reads this flag later to decide whether to
                        // unpair the hub.
                        GlobalState.SetValue("temp/ispairedhub", setting);
                        SmartDispatcher.BeginInvoke(
                        delegate()
                        {
                            NavigateFurther(isBlockNavigateFurther);
                        });
                    }
                    else
                    {
                        /*
                         * Either there can be a hub already setup with the Sprite, but its RF setup (by app) is not complete, 
                         * or we could have a remote already paired to a hub. In either case, we can't simply Unpair the unit. We need
                         * to show a message.
                         */
                        GlobalState.SetValue("temp/ispairedhub", true);
                        // Outside the upgraded flow, any non-empty pairing list that did not
                        // return above always blocks. The user then picks HandleAllowRMAFlowClick
                        // or HandleBlockRMAFlowClick.
                        SmartDispatcher.BeginInvoke(
                        delegate()
                        {
                            NavigateFurther(true);
                        });
                    }
                    // Returning here keeps the fallback unblocked navigation below from also
                    // running.
                    return;
                }
            }
            // connection error, not connected to sprite, no device id
            SmartDispatcher.BeginInvoke(
            delegate()
            {
                // Reached on a query error, or when the filtered pairing list is null or empty.
                NavigateFurther(false);
            });
           
        }
        #endregion


        #region Properties

        public bool ShowBlockMessageForPairedHub
        {
            get { return m_ShowBlockMessageForPairedHub; }
            // Raises the change notification on every set. The two properties below notify only
            // when the value actually changes.
            set { m_ShowBlockMessageForPairedHub = value; RaisePropertyChanged("ShowBlockMessageForPairedHub"); }
        }

        public bool IsRemoteConnected
        {
            get { return m_IsRemoteConnected; }
            set {
                // Equal values are ignored, so repeated connectivity checks do not keep raising
                // notifications.
                if (m_IsRemoteConnected != value)
                {
                    m_IsRemoteConnected = value;
                    RaisePropertyChanged("IsRemoteConnected");
                 }
            }
        }

        public bool IsFirmwareUpdateRequired
        {
            get { return m_IsFirmwareUpdateRequired; }
            set {
                if (m_IsFirmwareUpdateRequired != value)
                {
                    m_IsFirmwareUpdateRequired = value;
                    RaisePropertyChanged("IsFirmwareUpdateRequired");
                }
            }
        }

        public string RemoteImagePath
        {
            // The resource template gets two arguments: the asset path from global state, and the
            // product's model name with the account's ProImageString suffix appended.
            get { return string.Format(Resources.Tasks_Dashboard_Main_HomeControl.RemoteImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"), GlobalState.Product.HarmonyModelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote)); }
        }

        public string HelpDocumentId
        {
            get 
            {
                // HailFrequency products get an empty id whatever the connection state. Other
                // products get the connected or the disconnected document id.
                if (IsRemoteConnected)
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return Resources.RepairStatusView.HelpDocumentId;
                    }
                }
                else
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return Resources.RepairStatusView.HelpDocumentId_Disconnected;
                    }
                }
            }
        }
        public string Title
        {
            get {
                // HailFrequency products use a fixed title. Others format the title resource with
                // the product display name.
                if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
                {
                    return Resources.RepairStatusView.ConnectTitleForPimento;
                }
                else
                {
                    return string.Format(Resources.RepairStatusView.Title, GlobalState.Product.DisplayName);
                }
            }
        }

        public string WelcomeTextDisconnected
        {
            // Returns the same resource for every product.
            get { return Resources.RepairStatusView.WelcomeTextDisconnectedForPimento; }
        }

        public string RemoteDisconnected
        {
            get 
            {
                // Same HailFrequency split as Title, choosing between two disconnected messages.
                if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
                {
                    return Resources.RepairStatusView.HarmonySmartControlDisconnected;
                }
                else
                {
                    return Resources.RepairStatusView.SecondLineDisconnected;
                }
            }
        }

        public string NextText
        {
            get { return Resources.RepairStatusView.NextTextForPimento; }
        }

        public string HelpLabel
        {
            get
            {
                // The help label is shown only while a remote is connected. Otherwise it is empty.
                if (IsRemoteConnected)
                {
                    return Resources.RepairStatusView.HelpLabel;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// HBusCommunicator is used to query the remote to check if it USB or RF connected.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Created once with the constructor overload that matches the product type.
                // HandleUnPairHubRequest later overwrites the field, and this getter then returns
                // that instance.
                if (hBusCommunicator == null)
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
                    {
                        // this is pimento talking over CDC
                        hBusCommunicator = new HBusCommunicator(this.RemoteCommunicator, false);
                    }
                    else
                    {
                        // this is cosmo talking over USB
                        hBusCommunicator = new HBusCommunicator(this.RemoteCommunicator);
                    }
                }
                return hBusCommunicator;
            }
        }

        public int DeviceIndex
        {
            get
            {
                // Defaults to 2 and is changed only by GetDeviceInfoCompleted when exactly one
                // pairing exists.
                return deviceIndex;
            }
            set
            {
                deviceIndex = value;
                RaisePropertyChanged("DeviceIndex"); // no need to notify but for the sake of code consistency
            }
        }
        #endregion
        #region Navigation

        /// <summary>
        /// For HailFrequency products, the pairing query only starts here. In the upgraded flow the
        /// replacement or reset branch below is skipped.
        /// </summary>
        public void NavigateNext()
        {
            // Non-HailFrequency products clear the firmware state and go to "next".
            if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false))
            {
                if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow == true)
                {
                    CheckForHubWithPairing();
                    return;
                }
                
                // In the replacement flow, the provisioning check runs first and then chains into
                // the pairing query.
                if(GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/isReplacementFlow"))
                {
                    CheckAlreadyProvisioned();
                }
                else
                {
                    // Outside the replacement and upgraded flows, the reset flag is recorded for
                    // later views before navigating to "pimNext".
                    GlobalState.SetValue<bool>("/martiniWeb/isResetHLinkFlow", true);
                    Navigate("pimNext");
                }
            }
            else
            {
                CleanupFirmware();
                Navigate("next");
            }
        }
        #endregion


        #region CheckAlreadyProvisioned
        
        /// <summary>
        /// Starts provisioning validation and routes its completion into CheckForHubWithPairing.
        /// The busy indicators shown here are hidden there.
        /// </summary>
        private void CheckAlreadyProvisioned()
        {
            // this method is called multiple times as window switching
            // between repair state view and firmware download view twice
            // due to firmware update and check for already provisioned on
            // another vm if it found out firmware is old and needs upgrade
            UIStateHelper.ShowBusy();

            // After a firmware upgrade, the top-most busy indicator is shown as well, and
            // CheckForHubWithPairing hides it.
            if (m_firmwareUpgradeDone)
            {
                UIStateHelper.ShowTopMostBusy();
            }
            // Stays true while validation runs and is cleared in
            // provisionController_ProvisionCompleted.
            GlobalState.SetValue<bool>("temp/checkforprovisioned", true);
            if (RemoteCommunicator.Operating)
            {
                RemoteCommunicator.CancelCurrentOperation();
            }
            // C# delegates compare by target and method, so removing a fresh delegate drops an
            // earlier subscription. Removing first keeps repeated calls from stacking handlers.
            provisionController.GetProvisionInfoCompleted -= new EventHandler<DSOperationCompletedEventArgs>(provisionController_ProvisionCompleted);
            provisionController.GetProvisionInfoCompleted += new EventHandler<DSOperationCompletedEventArgs>(provisionController_ProvisionCompleted);
            provisionController.ValidateProvisioning(RemoteCommunicator);
        }

        /// <summary>
        /// Whatever the validation result in e, the flag is cleared, any running operation is
        /// cancelled, and the pairing query starts.
        /// </summary>
        void provisionController_ProvisionCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            GlobalState.SetValue<bool>("temp/checkforprovisioned", false);
            if (RemoteCommunicator.Operating)
            {
                RemoteCommunicator.CancelCurrentOperation();
            }
            CheckForHubWithPairing();
            
        }
        #endregion

        #region Navigate methods

        public void NavigateFurther(bool blockNavigation)
        {
            // Either an explicit block or a provisioned-hub flag shows the block message in place
            // of navigating.
            if (blockNavigation || GlobalState.GetValue<bool>("/martiniWeb/isprovisionedhub"))
            {
                if (RemoteCommunicator.Operating)
                {
                    RemoteCommunicator.CancelCurrentOperation();
                }

                this.ShowBlockMessageForPairedHub = true;
            }
            else
            {
                // The choice depends on the first account remote's original identifier. "97" goes
                // to unpairing (upgraded flow) or "pimNext". Anything else goes to the
                // pair-controller view.
                if (GlobalState.Account.Remotes != null && GlobalState.Account.Remotes.FirstOrDefault().OriginalProductIdentifier == "97")
                {
                    if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow == true)
                    {
                        HandleUnPairHubRequest();
                    }
                    else
                    {
                        Navigate("pimNext");
                    }
                }
                else
                {
                    Navigate("next_PairControllerView");
                }
            }
            
        }

        public void NavigateCancel()
        {
            // Clears the firmware subscription and cached server version before leaving.
            CleanupFirmware();
            Navigate("cancel");
        }
        #endregion


        #region UI event handling

        public void HandleBlockRMAFlowClick()
        {
            // Hides the block message and abandons the repair.
            this.ShowBlockMessageForPairedHub = false;
            Navigate("cancel");
        }

        /// <summary>
        /// Hides the block message and continues. A paired hub is unpaired first. Otherwise
        /// navigation follows the current product's identifier, not the account remote's.
        /// </summary>
        public void HandleAllowRMAFlowClick()
        {
            this.ShowBlockMessageForPairedHub = false;
            //new unit flow
            if (GlobalState.GetValue<bool>("temp/ispairedhub"))
            {
                HandleUnPairHubRequest();
            }
            else
            {
                if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "97")
                {
                    Navigate("pimNext");
                }
                else
                {
                    Navigate("next_PairControllerView");
                }
            }
        }

        #region Hub UnPairing related functions

        private void HandleUnPairHubRequest()
        {
            // Each unpair attempt is logged before it starts.
            ClientSideLogger.Log(TargetOperation.RemoteMasterSyncStarted, UserEventType.UserInteraction, TargetType.Action, SubType.Failed, new NameValuePair { Name = "Comment", Value = "RepairStatusViewModel: HandleAllowRMAFlowClick() -> HandleUnPairHubRequest" });
            
            /**
                 * If the Sprite is paired to a Hub, then its OK to just remove the Hub with Force Unpair call
                 * that immediately delete the Hub data. In such case, then we need to complete the remote setups, 
                 * so we need another request after the UnPair call.
                 */
            try
            {
                // A new communicator in non-hot (CDC) mode is built for every unpair attempt. Its
                // completion event drives any second unpair and the final navigation.
                hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                hBusCommunicator.IsRFHotMode = false;   //cdc communication
                hBusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                //virtual sprite is paired to Host Hub  first unpair as host hub has to unpair sprite as well to unpair JRF completely
                if (JRFSlottoUnpair != "0" && SpriteSlottoUnpair != "0")
                {
                    // unpairing JRF paired with Hub to make Hub ready to pair JRF again (return to start)
                    hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(JRFSlottoUnpair), "99");
                    JRFSlottoUnpair = "0";
                }
                else
                {
                    hBusCommunicator.InitiateRFUnPairing(DeviceIndex, "99");
                }
            }
            catch (Exception ex)
            {
                    // A synchronous failure is logged together with the connection state. The
                    // handler is removed through the property, which returns the same instance
                    // created above.
                    ClientSideLogger.Log(TargetOperation.RemoteMasterSyncStarted, UserEventType.UserInteraction, TargetType.Action, SubType.Failed,
                        new NameValuePair { Name = "Comment", Value = "RepairStatusViewModel: HandleAllowRMAFlowClick() -> RFUnPairing" },
                        new NameValuePair { Name = "IsRemoteConnected", Value = RemoteCommunicator.ActiveUnit != null ? "true" : "false" },
                        new NameValuePair { Name = "Exception", Value = ex.Message },
                        new NameValuePair { Name = "Stack Trace", Value = ex.StackTrace });

                    HBusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                    return;
            }
            
        }

        /// <summary>
        /// Completion of each unpair request. A pending Sprite slot triggers one more unpair before
        /// the result is evaluated.
        /// </summary>
        private void OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // The handler removes itself and adds itself back only if another unpair follows.
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);

            //virtual sprite and host hub is paired . Unpairing Virtual sprite
            if (SpriteSlottoUnpair != "0")
            {
                // Blocking navigation till Unpair Virtual sprite is complete
                hBusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                // The Sprite slot is reset to "0" after the request, so the next completion skips
                // this branch and evaluates the result. The first request's error code is not
                // checked here.
                hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(SpriteSlottoUnpair), "99");
                SpriteSlottoUnpair = "0";
                return;
            }
            // The communicator goes back to RF hot mode before the outcome is handled.
            hBusCommunicator.IsRFHotMode = true; //rf communication
            // Success needs error code 200 and a unit that is still attached.
            if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit != null)
            {
                ClientSideLogger.Log(TargetOperation.RemoteMasterSyncFinished, UserEventType.UserInteraction, TargetType.Action, SubType.Started, new NameValuePair { Name = "Comment", Value = "RepairStatusViewModel: HandleAllowRMAFlowClick() : OnInitiateRFUnPairingCompleted" });
                if (GlobalState.Account.Remotes != null && GlobalState.Account.Remotes.FirstOrDefault().OriginalProductIdentifier == "97")
                {
                    if (GlobalState.IsUpgradedRemoveSmartControlRemoteFlow == true)
                    {
                        // The upgraded-flow flag is cleared before syncing, so later checks in
                        // this flow take the non-upgraded path.
                        GlobalState.SetValue<bool>("martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow", false);
                        GlobalState.NavigateToSync(this, "remoteSync");
                    }
                    else
                    {
                        Navigate("pimNext");
                    }
                }
                else
                {
                    Navigate("next_PairControllerView");
                }
            }
            else
            {
                // A failure is only logged. No navigation happens, so the view stays where it is.
                ClientSideLogger.Log(TargetOperation.CommunicatingWithUnit, UserEventType.UserInteraction, TargetType.Device, SubType.Failed, new NameValuePair { Name = "comment", Value = "RepairStatusViewModel: HandleAllowRMAFlowClick(): Initiate RF UnPairing Failed" });
            }
        }
        #endregion

        #endregion

        #region HandleConnectivityChanges

        /// <summary>
        /// Clearing firmwareVersionOnServer in global state means a later pass queries the version
        /// again instead of reusing it.
        /// </summary>
        private void CleanupFirmware()
        {
            // Removing the version-check handler keeps a pending firmware check from acting after
            // this view has been left.
            RemoteUpdateManager.LatestFirmwareVersionChecked -= new EventHandler<Calbelia.Harmony.Web.Library.Common.EventArgs<RemoteFirmware>>(RemoteUpdateManager_LatestFirmwareVersionChecked);
            // Clean-up after firmware update import
            SetStateValue<RemoteFirmware>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/firmwareVersionOnServer", null);
        }

        protected void CheckConnectivity()
        {
            // With no unit, or the wrong remote plugged in, the view subscribes to plug events and
            // shows as disconnected.
            if (RemoteCommunicator.ActiveUnit == null || GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;

                RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
                RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
                IsRemoteConnected = false;
            }
            else
            {
                
                // Both branches mark the view connected. Only a required firmware update goes on
                // automatically. Otherwise the view waits for NavigateNext.
                if (IsFirmwareUpdateRequired == false)
                {
                    IsRemoteConnected = true;
                }
                else
                {
                    IsRemoteConnected = true;
                    HandleConnectedRemote();
                }
            }
        }

        /// <summary>
        /// A one-shot handler. A wrong remote is ignored, but UnitUnPlugged stays subscribed, and
        /// its handler re-runs CheckConnectivity, which subscribes again.
        /// </summary>
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            RemoteCommunicator.UnitInitialized -= new EventHandler<Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);

            // The unit from the event arguments is checked here. HandleConnectedRemote then works
            // from RemoteCommunicator.ActiveUnit.
            if (!GlobalState.IsWrongRemotePlugged(e.Unit))
            {
                HandleConnectedRemote();
            }
        }

        /// <summary>
        /// The branches are checked in order: the Cosmo upgrade flag, a HailFrequency replacement,
        /// bootloader firmware, then plain NavigateNext. The view shows as disconnected while a
        /// version check is pending.
        /// </summary>
        protected void HandleConnectedRemote()
        {
            if ((RemoteCommunicator.ActiveUnit != null))
            {
                IsRemoteConnected = true;

                RemoteFirmware remoteFirmware = GlobalState.GetValue<RemoteFirmware>("/martiniWeb/firmwareVersionOnServer");
                if (GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "martiniWeb/IsCosmoUpgradeFlow"))
                {
                    IsRemoteConnected = false;
                    RemoteUpdateManager.LatestFirmwareVersionChecked += new EventHandler<Library.Common.EventArgs<RemoteFirmware>>(RemoteUpdateManager_LatestFirmwareVersionChecked);
                    // The check result arrives in
                    // RemoteUpdateManager_LatestFirmwareVersionChecked, which routes Cosmo to
                    // StartFirmwareUpdateForCosmo.
                    RemoteUpdateManager.GetLatestRemoteFirmwareVersion(false, true);
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false)
                    && GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/isReplacementFlow"))
                {
                    IsRemoteConnected = false;
                    // Do the firmware CHECK and if required then do the firmware UPGRADE
                    RemoteUpdateManager.LatestFirmwareVersionChecked += new EventHandler<Library.Common.EventArgs<RemoteFirmware>>(RemoteUpdateManager_LatestFirmwareVersionChecked);
                    // Same version check. Its handler goes straight to StartFirmwareUpdate for
                    // replacement flows.
                    RemoteUpdateManager.GetLatestRemoteFirmwareVersion(false, true);
                }
                else if (RemoteCommunicator.ActiveUnit.FirmwareType == Driver.Unit.FirmwareType.BootLoader)
                {
                    // A unit in bootloader mode updates at once if firmware data is already
                    // cached. Otherwise the version is fetched first.
                    if (remoteFirmware != null && remoteFirmware.FirmwareData != null)
                    {
                        StartFirmwareUpdate();
                    }
                    else
                    {
                        RemoteUpdateManager.LatestFirmwareVersionChecked += new EventHandler<Library.Common.EventArgs<RemoteFirmware>>(RemoteUpdateManager_LatestFirmwareVersionChecked);
                        RemoteUpdateManager.GetLatestRemoteFirmwareVersion(false);
                    }
                }
                else
                {
                    NavigateNext();
                }
            }
            else
            {
                IsRemoteConnected = false;
            }
        }

        protected void RemoteUpdateManager_LatestFirmwareVersionChecked(object sender, Library.Common.EventArgs<RemoteFirmware> e)
        {
            // The handler removes itself, since every subscription above is for a single check.
            RemoteUpdateManager.LatestFirmwareVersionChecked -= new EventHandler<Library.Common.EventArgs<RemoteFirmware>>(RemoteUpdateManager_LatestFirmwareVersionChecked);
            if (GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "martiniWeb/IsCosmoUpgradeFlow"))
            {
                IsRemoteConnected = false;
                StartFirmwareUpdateForCosmo();
                return;
            }
            // For HailFrequency replacement flows, StartFirmwareUpdate decides between flashing
            // and provisioning from the cached server version.
            if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false)
                && GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/isReplacementFlow"))
            {
            
                StartFirmwareUpdate();
                return;
            }
            // The connected flag is queued through SmartDispatcher, while IsFirmwareUpdateRequired
            // below is set directly.
            SmartDispatcher.BeginInvoke(() =>
            {
                IsRemoteConnected = true;
            });

            // A non-null firmware result means an update is needed. For example, e.Value == null
            // gives false and nothing more happens here.
            IsFirmwareUpdateRequired = e.Value != null;

            if (IsFirmwareUpdateRequired == true)
            {
                StartFirmwareUpdate();
            }
        }

        /// <summary>
        /// Uses the server firmware cached in global state. If a version exists, the firmware view
        /// is shown. Otherwise the flow goes straight to the pair-controller view.
        /// </summary>
        protected void StartFirmwareUpdateForCosmo()
        {
            // Do the FirmwareGathering, since the remote needs Firmware Update.
            RemoteFirmware remoteFirmware = GetStateValue<RemoteFirmware>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/firmwareVersionOnServer");


            // Pending deferred actions are cancelled and the upgrade-done flag reset before a new
            // update pass starts.
            DeferredExecutionManager.CancelAllDeferredActions();
            m_firmwareUpgradeDone = false;
            SmartDispatcher.BeginInvoke(() =>
            {
                IsRemoteConnected = true;
            });
            if (remoteFirmware != null)
            {
                SmartDispatcher.BeginInvoke(
                        delegate()
                        {
                            // Subscribing before navigating means a completion message published
                            // after the switch reaches FirmwareUpdateOnlyCompleted.
                            Messenger.Subscribe<FirmwareUpdateOnlyCompletedMessage>(FirmwareUpdateOnlyCompleted);
                            Navigate("firmware");
                        }); 
            }
            else
            {
                NavigateNextForCosmo();
            }
        }

        private void NavigateNextForCosmo()
        {
            // Navigation is queued through SmartDispatcher, whichever thread calls this.
            SmartDispatcher.BeginInvoke(() =>
           {
               Navigate("paircontroller");
           });
        }

        void hbusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -= new EventHandler<JsonPostResponseEventArgs<JsonNetworkStatus>>(hbusCommunicator_OnGetWifiNetworkStatusCompleted);
            ClientSideLogger.Log(TargetOperation.GettingHubData, UserEventType.UserInteraction, TargetType.Device, SubType.Completed, new NameValuePair { Name = "comment", Value = "RepairStatusViewModel:OnGetWifiNetworkStatusCompleted" });
            IsRemoteConnected = true;
            if (IsWiFiConnected(e))
            {
                Navigate("activityMapping");
            }
            else
            {
                Navigate("next_Wifi");
            }
        }

        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            return e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && e.Data.ClientNetwork.Status == "connected";
        }

        protected void StartFirmwareUpdate()
        {
            // HailFrequency replacement: cached firmware leads to the firmware view with a
            // completion subscription, and null skips straight to the provisioning check. Other
            // products navigate to "firmware" without subscribing.
            if (GlobalState.Product.HasCapability(SupportedCapability.HailFrequency,false)
                && GetStateValue<bool>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/isReplacementFlow"))
            {
                
                RemoteFirmware remoteFirmware = GetStateValue<RemoteFirmware>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/firmwareVersionOnServer");
                DeferredExecutionManager.CancelAllDeferredActions();
                m_firmwareUpgradeDone = false;
                if (remoteFirmware != null)
                {
                    SmartDispatcher.BeginInvoke(
                        delegate()
                        {
                            Messenger.Subscribe<FirmwareUpdateOnlyCompletedMessage>(FirmwareUpdateOnlyCompleted);
                            Navigate("firmware");
                        }); 

                }
                else
                {
                    CheckAlreadyProvisioned();
                }
            }
            else
            {
                Navigate("firmware");
            }
        }

        /// <summary>
        /// Runs once per subscription: Cosmo flows go on to the pair-controller view, and other
        /// flows record the upgrade and start the provisioning check.
        /// </summary>
        public void FirmwareUpdateOnlyCompleted(FirmwareUpdateOnlyCompletedMessage e)
        {
            // Unsubscribe the subscriber and publish completion
            Messenger.Unsubscribe<FirmwareUpdateOnlyCompletedMessage>(FirmwareUpdateOnlyCompleted);
            if(GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                IsRemoteConnected = true;
                NavigateNextForCosmo();
                return;
            }
            // we will complete provisioning after we come back from firmware update
            m_firmwareUpgradeDone = true;
            SmartDispatcher.BeginInvoke(() =>
            {
                IsRemoteConnected = true;
            });
            CheckAlreadyProvisioned();
        }

        /// <summary>
        /// Removes all three handlers, then re-runs CheckConnectivity. With no active unit, that
        /// subscribes the unit events again and marks the view disconnected.
        /// </summary>
        protected void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            RemoteCommunicator.UnitInitialized -= new EventHandler<Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            RemoteCommunicator.UnitUnPlugged -= new EventHandler(RemoteCommunicator_UnitUnPlugged);
            RemoteUpdateManager.LatestFirmwareVersionChecked -= new EventHandler<Library.Common.EventArgs<RemoteFirmware>>(RemoteUpdateManager_LatestFirmwareVersionChecked);
            CheckConnectivity();
        }

        #endregion
    }
}
