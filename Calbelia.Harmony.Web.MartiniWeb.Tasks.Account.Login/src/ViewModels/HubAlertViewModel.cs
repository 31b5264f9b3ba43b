/*
 * Drives a login-time alert about pairings already stored on a hub. On activation it picks its
 * display texts from GlobalState pairing flags, and on Continue it removes a leftover Juniper or
 * keyboard pairing before navigating to the "welcome" step. Removal first reads device info,
 * through RemoteCommunicator when the active unit's skin is "97" and through HBusCommunicator
 * otherwise. It then finds a pairing slot by product identifier and asks HBusCommunicator to
 * unpair that slot. Device-info requests are queued through DeferredExecutionManager and gated by
 * CanExecuteDeferredAction, and each completion handler detaches itself before it acts on the
 * result.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    using Ninject.Core;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.Library.Models;

    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
    using Calbelia.Harmony.Web.Driver;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;

    public class HubAlertViewModel : ViewModel
    {
        /// <summary>
        /// Filled by Ninject field injection. Device-info requests and CanExecuteDeferredAction
        /// read it, and the lazily built HBusCommunicator is created from it.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator;

        LoginController LoginController { get; set; }

        private string m_HubPairText;
        public string HubPairText
        {
            get
            {
                return m_HubPairText;
            }
            set
            {
                m_HubPairText = value;
                RaisePropertyChanged("HubPairText");
            }
        }

        private string m_HubUsageText;
        public string HubUsageText
        {
            get
            {
                return m_HubUsageText;
            }
            set
            {
                m_HubUsageText = value;
                RaisePropertyChanged("HubUsageText");
            }
        }

        private string m_ContinueSetupText;
        public string ContinueSetupText
        {
            get
            {
                return m_ContinueSetupText;
            }
            set
            {
                m_ContinueSetupText = value;
                RaisePropertyChanged("ContinueSetupText");
            }
        }

        private string m_SureInfoText;
        public string SureInfoText
        {
            get
            {
                return m_SureInfoText;
            }
            set
            {
                m_SureInfoText = value;
                RaisePropertyChanged("SureInfoText");
            }
        }
        
        private string m_CancelButtonText;
        public string CancelButtonText
        {
            get
            {
                return m_CancelButtonText;
            }
            set
            {
                m_CancelButtonText = value;
                RaisePropertyChanged("CancelButtonText");
            }
        }

        private string m_ContinueButtonText;
        public string ContinueButtonText
        {
            get
            {
                return m_ContinueButtonText;
            }
            set
            {
                m_ContinueButtonText = value;
                RaisePropertyChanged("ContinueButtonText");
            }
        }

        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// Created on first read from the RemoteCommunicator value current at that moment, so the
        /// first read must come after injection. The setter replaces the instance without the lazy
        /// check.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (m_HBusCommunicator == null)
                {
                    m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                }

                return m_HBusCommunicator;
            }

            set
            {
                m_HBusCommunicator = value;
                RaisePropertyChanged("HBusCommunicator");
            }
        }

        /// <summary>
        /// Set true by Cancel when only one account exists, and set false when Cancel navigates
        /// away with several accounts.
        /// </summary>
        private bool m_IsConfirmationOpen;
        public bool IsConfirmationOpen
        {
            get
            {
                return m_IsConfirmationOpen;
            }
            set
            {
                m_IsConfirmationOpen = value;
                RaisePropertyChanged("IsConfirmationOpen");
            }
        }

        /// <summary>
        /// Reads the global flag on every get. This class raises no change notification for it,
        /// even where it clears the flag.
        /// </summary>
        public bool IsKeyboardPairingAlert
        {
            get
            {
                return GlobalState.IsHubWithKeyboardPairing;
            }
        }

        #region View Event Handlers 

        protected override void Activated()
        {
            base.Activated();
            // The Juniper flag is checked first, so when both flags are set the Juniper texts are
            // shown.
            if (GlobalState.IsSpriteHubWithJuniperPairing)
            {
                HubPairText = HubAlertView.ConnectHubInstructions1;
                HubUsageText = HubAlertView.ConnectHubInstructions2;
                ContinueSetupText = HubAlertView.ConnectHubInstructions3;
                // This choice matches HandleCancelButtonClicked. With Accounts.Count 2 the plain
                // cancel text is shown and a click navigates "cancel". With Count 1 the
                // cancel-and-sign-out text is shown and a click opens the confirmation.
                CancelButtonText = GlobalState.Accounts.Count > 1 ? HubAlertView.CancelButtonText : HubAlertView.CancelandSignoutText;

            }
            else if(GlobalState.IsHubWithKeyboardPairing)
            {
                HubPairText = HubAlertView.KeyboardPairText;
                HubUsageText = HubAlertView.KeyboardUsageText;
                ContinueSetupText = string.Empty; 
                CancelButtonText = GlobalState.Accounts.Count > 1 ? HubAlertView.CancelButtonText : HubAlertView.CancelandSignoutText;
            }
            else
            {
                HubPairText = HubAlertView.HubPairText;
                HubUsageText = HubAlertView.HubUsageText;
                ContinueSetupText = HubAlertView.ContinueText;
                // SureInfoText is assigned only in this branch. The other branches keep whatever
                // value it already holds, which starts as null.
                SureInfoText = HubAlertView.SureInfoText;
                CancelButtonText = HubAlertView.CancelButtonText;
            }
            ContinueButtonText = HubAlertView.ContinueButtonText;
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }

        /// <summary>
        /// Several accounts lead straight back through the "cancel" navigation. With a single
        /// account the confirmation opens instead of navigating.
        /// </summary>
        public void HandleCancelButtonClicked()
        {
            if (GlobalState.Accounts.Count > 1)
            {
                base.Navigate(base.NavigationController.ResolveNavigation(this, "cancel"));
                IsConfirmationOpen = false;
            }
            else
            {
                IsConfirmationOpen = true;
            }
        }

        public void HandleContinueButtonClicked()
        {
            // BeginCleanJuniperPairing only schedules work. Unless the keyboard flag is also set,
            // control reaches the "welcome" navigation below without waiting for the unpairing.
            if (GlobalState.IsSpriteHubWithJuniperPairing)
            {
                //If there is a paired device, delete it just before going to diddle(Sprite remote pairing is created as "!Juniper-Kord!")
                BeginCleanJuniperPairing();
            }
            if(GlobalState.IsHubWithKeyboardPairing)
            {                
                //If there is a keyboard paired with Hub , we want to delete it in firmware before configuration
                BeginCleanKeyboardPairing();               
                // The keyboard path navigates only from its completion handlers, after no keyboard
                // pairing remains or a lookup fails.
                return;
            }
            base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome"));            
        }

        private void BeginCleanJuniperPairing()
        {
            // Outside a skin "97" unit nothing is scheduled, so the Juniper pairing stays and the
            // flag stays set.
            if (IsAlreadyConnectedRemoteHarmonyHub())
            {
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        // The handler removes this subscription itself when the response arrives.
                        this.RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetDeviceInfoCompleted;
                        this.RemoteCommunicator.BeginGetDeviceInfo();
                    },
                    () => { return this.CanExecuteDeferredAction(); },
                    2);
            }
        }

        private void BeginCleanKeyboardPairing()
        {
            Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy(); //This needed to avoid race-condition between DashBoardViewModel's  isRFHotMode set to false and pressing a key in keyboard in "isRFHotMode =true scenario".

            // A skin "97" unit reads pairings through RemoteCommunicator. Any other unit queries
            // the hub through HBusCommunicator.
            if (IsAlreadyConnectedRemoteHarmonyHub())
            {
                DeferredExecutionManager.Execute(
                 () =>
                 {
                     // Removing before adding keeps a single subscription. This method runs again
                     // after each successful keyboard unpairing, and a second subscription would
                     // run the handler twice per response.
                     this.RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetKeyboardPairingsCompleted;
                     this.RemoteCommunicator.GetDeviceInfoCompleted += RemoteCommunicator_GetKeyboardPairingsCompleted;
                     this.RemoteCommunicator.BeginGetDeviceInfo();
                 },
                 () => { return this.CanExecuteDeferredAction(); },
                 2);
            }
            else
            {
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        this.HBusCommunicator.OnGetHubDeviceInfoCompleted -= RemoteCommunicator_GetKeyboardRFUnPairingsCompleted;
                        this.HBusCommunicator.OnGetHubDeviceInfoCompleted += RemoteCommunicator_GetKeyboardRFUnPairingsCompleted;
                        // Hot mode is switched on for this request, and the completion handler
                        // switches it off again.
                        HBusCommunicator.IsRFHotMode = true;
                        this.HBusCommunicator.GetHubDeviceInfo();
                    },
                    () => { return this.CanExecuteDeferredAction(); },
                    2);
            }
        }

        /// <summary>
        /// Handles hub device info for the HBusCommunicator path. It unpairs the first keyboard
        /// slot found, or clears the keyboard flag, hides busy and goes to "welcome" when there is
        /// none, the data is missing or ErrorCode is not 200.
        /// </summary>
        private void RemoteCommunicator_GetKeyboardRFUnPairingsCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> e)
        {
            ClientSideLogger.Log(TargetOperation.DashBoard, UserEventType.DataModel, TargetType.Models, SubType.ReturnCommand,
                                 new NameValuePair()
                                 { Name = "Comment", Value = "DashBoardViewModel : RemoteCommunicator_GetKeyboardRFUnPairingsCompleted" });

            HBusCommunicator.IsRFHotMode = false;
            HBusCommunicator.OnGetHubDeviceInfoCompleted -= RemoteCommunicator_GetKeyboardRFUnPairingsCompleted;

            if (e.ErrorCode == 200)
            {
                if ((e.Data != null) && (e.Data.Devices != null))
                {
                    //Filter out Keyboard devices.
                    int deviceSlot = HBusCommunicator.GetPairingSlot(e.Data.Devices, "101");
                    // Only a slot greater than zero counts as found. Zero or a negative value
                    // takes the no-pairing route.
                    if (deviceSlot > 0)
                    {
                        ClientSideLogger.Log(TargetOperation.DashBoard, UserEventType.DataModel, TargetType.Models, SubType.GeneralInformation,
                                 new NameValuePair()
                                 { Name = "Comment", Value = "HubAlertViewModel : Sprite pairing found in JRF hub" });

                        HBusCommunicator.OnInitiateRFUnPairingCompleted += HBusCommunicator_OnInitiateRFKBUnPairingCompleted;
                        // This path sets hot mode true for the unpairing, while the
                        // RemoteCommunicator path sets it false before the same call. Both
                        // completion handlers set it back to true.
                        HBusCommunicator.IsRFHotMode = true;
                        this.HBusCommunicator.InitiateRFUnPairing(deviceSlot, "101");
                    }
                    else 
                    {
                        // Clearing the flag makes a later Continue skip keyboard cleanup, and
                        // IsKeyboardPairingAlert then reads false.
                        GlobalState.IsHubWithKeyboardPairing = false;
                        UIStateHelper.HideBusy();

                        base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome"));                        
                    }
                }
                else
                {
                    GlobalState.IsHubWithKeyboardPairing = false;
                    UIStateHelper.HideBusy();

                    base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome"));         
                }
            }
            else
            {
                GlobalState.IsHubWithKeyboardPairing = false;
                UIStateHelper.HideBusy();

                base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome")); 
            }
        }

        #endregion

        /// <summary>
        /// Deferred device-info work is allowed only when an active unit exists and is not the
        /// wrong remote, the communicator is idle with no live subscribers, and this view is still
        /// open. This is checked even for the HBusCommunicator branch.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return (RemoteCommunicator.ActiveUnit != null) &&
                    (!GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit)) &&
                    (!RemoteCommunicator.Operating) &&
                    (!RemoteCommunicator.HasLiveSubscribers()) &&
                    this.IsViewOpen;
        }

        /// <summary>
        /// Requires a communicator, an active unit and the skin value "97". Any other skin selects
        /// the HBusCommunicator route.
        /// </summary>
        private bool IsAlreadyConnectedRemoteHarmonyHub()
        {
            return (RemoteCommunicator != null) &&
                    (RemoteCommunicator.ActiveUnit != null) &&
                    (RemoteCommunicator.ActiveUnit.Skin.Equals("97"));
        }

        private void RemoteCommunicator_GetKeyboardPairingsCompleted(object sender, DesktopServiceEventArgs e)
        {
            this.RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetKeyboardPairingsCompleted;

            // When the request reports an error, only the busy state is cleared: no navigation
            // happens, so the user can press Continue again.
            if (e.Error != null)
            {
                UIStateHelper.HideBusy();
            }
            if (e.Error == null)
            {                                
                // The pairing list is read from the active unit's "Response" property, which the
                // device-info request filled, not from the event args.
                List<Pairing> pairings = Library.Models.ModelNameUtil.FilterOutUnsupportedPairings(this.RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (pairings != null && pairings.Count > 0)
                {
                    //Filter out Keyboard devices.
                    Pairing pairingKEL = pairings.Where(remote => (Library.Models.ModelNameUtil.ConvertEquadIdToProductIdentifier(Int32.Parse(remote.EquadId)) == "101")).FirstOrDefault();
                    // Only the first pairing mapping to product "101" is removed on each pass. Any
                    // others are found when BeginCleanKeyboardPairing runs again after success.
                    if (null != pairingKEL)
                    {
                        // DeviceIndex becomes the slot number passed to InitiateRFUnPairing
                        // together with the same product identifier.
                        int deviceSlot = Convert.ToInt32(pairingKEL.DeviceIndex);

                        HBusCommunicator.OnInitiateRFUnPairingCompleted += HBusCommunicator_OnInitiateRFKBUnPairingCompleted;
                        HBusCommunicator.IsRFHotMode = false;
                        this.HBusCommunicator.InitiateRFUnPairing(deviceSlot, "101");
                    }
                    else
                    {
                        GlobalState.IsHubWithKeyboardPairing = false;
                        UIStateHelper.HideBusy();

                        base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome"));                        
                    }
                }
                else
                {
                    GlobalState.IsHubWithKeyboardPairing = false;
                    UIStateHelper.HideBusy();

                    base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome"));                    
                }
            }
        }

        /// <summary>
        /// Handles device info for Juniper cleanup. On an error nothing happens, and the busy state
        /// is left as it is.
        /// </summary>
        private void RemoteCommunicator_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            this.RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;

            if (e.Error == null)
            {
                List<Pairing> pairings = Library.Models.ModelNameUtil.FilterOutUnsupportedPairings(this.RemoteCommunicator.ActiveUnit.Properties["Response"]);
                if (pairings != null && pairings.Count > 0)
                {
                    //Filter out Juniper devices.
                    Pairing pairingJEL = pairings.Where(remote => (Library.Models.ModelNameUtil.ConvertEquadIdToProductIdentifier(Int32.Parse(remote.EquadId)) == "99")).FirstOrDefault();
                    // When no pairing maps to "99", or the list is empty, only busy is hidden.
                    // There is no navigation and IsSpriteHubWithJuniperPairing stays set.
                    if(null != pairingJEL)
                    {
                        int deviceSlot = Convert.ToInt32(pairingJEL.DeviceIndex);

                        //No explicit retry is planned to communicator's InitiateRFUnPairing.
                        //There is no known use case that we would need to try more than once because if the sprite is already paired to another remote
                        //it will not show up its eqaud id in the "Response" of "GetdeviceInfo". But just in case we do that, we will just "hide busy", 
                        //so that no infinte loop with busy ui. At least in the next connection session, we will not get the remote showing up in response.
                        HBusCommunicator.OnInitiateRFUnPairingCompleted += HBusCommunicator_OnInitiateRFUnPairingCompleted;                        
                        // Hot mode is off during the unpairing, and the completion handler
                        // restores it to true.
                        HBusCommunicator.IsRFHotMode = false;
                        this.HBusCommunicator.InitiateRFUnPairing(deviceSlot, "99");
                    }
                    else
                    {
                        UIStateHelper.HideBusy();
                    }
                }
                else
                {
                    UIStateHelper.HideBusy();
                }
            }
        }

        /// <summary>
        /// Detaching, restoring hot mode and clearing the Juniper flag happen at once, before the
        /// result is checked. A failed unpairing therefore also clears the flag.
        /// </summary>
        void HBusCommunicator_OnInitiateRFUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {            
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= HBusCommunicator_OnInitiateRFUnPairingCompleted;
            HBusCommunicator.IsRFHotMode = true;
            GlobalState.IsSpriteHubWithJuniperPairing = false; // make the else..if confition below run only once. Sprite hubs can go throguh this same code path if the alert pop is dismissed by cancel.            

            // The result is acted on inside SmartDispatcher.BeginInvoke. ErrorCode 200 counts as
            // success and leads to "welcome".
            SmartDispatcher.BeginInvoke(() =>
            {
                if (e.ErrorCode == 200)
                {
                    ClientSideLogger.Log(TargetOperation.RemoteActivity, UserEventType.RemotePeripheralConnectionStatus, TargetType.RemotePeripheral, SubType.Pair,
                        new NameValuePair() { Name = "comment", Value = "HubAlertViewModel : HBusCommunicator_OnInitiateRFUnPairingCompleted - Hub Unpairing completed" });
                    UIStateHelper.HideBusy();
                    base.Navigate(base.NavigationController.ResolveNavigation(this, "welcome"));
                 }
                else
                {
                    ClientSideLogger.Log(TargetOperation.RemoteActivity, UserEventType.RemotePeripheralConnectionStatus, TargetType.RemotePeripheral, SubType.Pair,
                        new NameValuePair() { Name = "comment", Value = "HubAlertViewModel : Hub Unpairing Failed..!!!" });
                    // On failure the view stays open with busy hidden, and no retry is made here.
                    UIStateHelper.HideBusy();
                 }
            });
        }

        /// <summary>
        /// Completion of one keyboard unpairing. Success restarts the lookup, so pairings are
        /// removed one at a time until none remain.
        /// </summary>
        void HBusCommunicator_OnInitiateRFKBUnPairingCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= HBusCommunicator_OnInitiateRFKBUnPairingCompleted;
            HBusCommunicator.IsRFHotMode = true;
           
            SmartDispatcher.BeginInvoke(() =>
            {
                if (e.ErrorCode == 200)
                {
                    ClientSideLogger.Log(TargetOperation.RemoteActivity, UserEventType.RemotePeripheralConnectionStatus, TargetType.RemotePeripheral, SubType.Pair,
                        new NameValuePair() { Name = "comment", Value = "HubAlertViewModel : HBusCommunicator_OnInitiateRFKBUnPairingCompleted - Hub Unpairing completed" });
                    // Example with two keyboard pairings: the first pass unpairs one and comes
                    // back here, and the second pass unpairs the other. The third pass finds none,
                    // clears the flag and navigates to "welcome".
                    BeginCleanKeyboardPairing();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.RemoteActivity, UserEventType.RemotePeripheralConnectionStatus, TargetType.RemotePeripheral, SubType.Pair,
                        new NameValuePair() { Name = "comment", Value = "HubAlertViewModel : Hub Unpairing Failed in Keyboard..!!!" });
                    // IsHubWithKeyboardPairing stays true after a failure, so pressing Continue
                    // again restarts the keyboard cleanup.
                    UIStateHelper.HideBusy();
                }
            });
        }       
    }
}
