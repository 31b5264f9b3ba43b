/*
 * Code-behind for the add-device step that asks whether more devices should be added, turning the
 * string results of its guided controls into the next navigation target. Activate can redirect
 * straight to adding devices when the account holds none, and then enables IP scanning through the
 * view model. A "Done" result chooses among IP mapping, IP device scanning, a ZScan step, device
 * grouping and the view model's ResolveNextNavigation. That choice depends on product capabilities
 * and on GlobalState flags, some of which this code sets so that later passes take a different
 * branch. Cancel-style results open a confirmation, and confirming it logs out.
 */
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models;
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    using Data = Calbelia.Harmony.Web.Data;

    public partial class GuidedFlowDoYouWantMoreDeviceView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GuidedFlowDoYouWantMoreDeviceView"/> class.
        /// </summary>
        public GuidedFlowDoYouWantMoreDeviceView()
        {
            InitializeComponent();

            // ViewModel may not be assigned yet during construction, so the added-device control's
            // model is linked only when it is. A model that is not a DeviceAddedUserControlModel
            // is stored as null.
            if (ViewModel != null)
            {
                ((GuidedFlowDoYouWantMoreDeviceViewModel)ViewModel).DeviceAddedUserControlModel = this.deviceAddedUserControl.ViewModel as DeviceAddedUserControlModel;
            }

            Loaded += GuidedFlowDoYouWantMoreDeviceView_Loaded;
        }

        /// <summary>
        /// Creates the confirmation control opened by the DoneWithNoDevices and NavigateCancel
        /// results, so it must exist before either result arrives.
        /// </summary>
        protected void InitializeProgrammaticComponents()
        {
            CancelConfirmControl = new CancelConfirmationControl();
        }
       
        private void GuidedFlowDoYouWantMoreDeviceView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Activates the specified activate.
        /// </summary>
        /// <param name="activate">if set to <c>true</c> [activate].</param>
        public override void Activate(bool activate)
        {
            base.Activate(activate);
            if (activate)
            {
                // The redirect happens only when the AddDeviceIfNoDevices flag or
                // IsNavigationToDevicePageSet is true and all three device collections are empty.
                // For example, one home automation device with zero of the others keeps the user
                // on this view.
                if (this.ViewModel.State[StateType.GlobalState].GetState<bool>("AddDeviceIfNoDevices") ||
                    GlobalState.IsNavigationToDevicePageSet)
                {
                    if (GlobalState.Devices.Count == 0 &&
                        GlobalState.HomeAutomationDevices.Count == 0 &&
                        GlobalState.NonSupportedHomeAutomationDevices.Count == 0)
                    {
                        // The navigation flag is cleared before redirecting so a later activation
                        // is not redirected because of it. RemoveInput travels in the interaction
                        // state passed with the navigation.
                        GlobalState.IsNavigationToDevicePageSet = false;
                        IState state = StateFactory.GetStateInstance(StateType.InteractionState);
                        state.SetState<bool>("RemoveInput", true);
                        Navigate("addMoreDevices", state);
                    }
                }
                (this.ViewModel as GuidedFlowDoYouWantMoreDeviceViewModel).EnableIPScan();
            }
        }

        /// <summary>
        /// Handles the OperationComplete event of the GuidedControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs{String}"/> instance containing the event data.</param>
        void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            // Results not listed here cause no navigation, and neither does "NavigatePrevious".
            switch (e.Value)
            {
                case "AddMoreDevices":
                    IState state = StateFactory.GetStateInstance(StateType.InteractionState);
                    state.SetState<bool>("RemoveInput", true);
                    // Besides passing RemoveInput with the navigation, AddMoreDevices records in
                    // GlobalState that the add-device button was clicked.
                    GlobalState.SetValue<bool>("martiniWeb/IsAddDeviceButtonClicked", true);

                    Navigate("addMoreDevices", state);
                    break;
                case "Done":
                    // The IP-mapping path needs the product's IPControl capability plus both the
                    // WifiConnected and IsImportDoneorBackinIPScan flags. Otherwise a non-empty
                    // scanned IPList is tried next, and failing that the plain fallback chain
                    // runs.
                    if (GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.IPControl) && GlobalState.GetValue<bool>("martiniWeb/WifiConnected") && GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan"))
                    {
                        List<Data.Web.Device> ipMapDeviceList = new List<Data.Web.Device>();

                        // The candidates for IP mapping are account devices with IP or TCP control
                        // capability that either have no auto-detected device or for which
                        // IsIPMapRequired returns true.
                        ipMapDeviceList = GlobalState.Account.Devices.Where(device => (GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) || GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority)) && (device.AutoDetectedDevice == null || GlobalState.IsIPMapRequired(device))).ToList<Data.Web.Device>();
                        if (GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.Bluetooth))
                        {
                            // On Bluetooth-capable products, Bluetooth devices with a positive
                            // ParentDeviceId are dropped. A null ParentDeviceId makes the > 0 test
                            // false, so such devices stay. ToList takes a snapshot, so removing
                            // items from ipMapDeviceList does not disturb the enumeration.
                            foreach (Data.Web.Device sd in ipMapDeviceList.Where(d => (GlobalState.HasDeviceCapability(d, DeviceCapabilityType.BluetoothDevice) && d.ParentDeviceId > 0 && d.ParentDeviceId != null)).ToList())
                            {
                                ipMapDeviceList.Remove(sd);
                            }
                        }
                        // IP mapping is offered at most once per guided flow. The flag is set
                        // before navigating, so a later Done goes on to the other choices even if
                        // candidates remain.
                        if (ipMapDeviceList.Count > 0 && !GlobalState.GetValue<bool>("martiniWeb/IsIRIPMappingDoneAlreadyInGuidedFlow"))
                        {
                            IState ipState = StateFactory.GetStateInstance(StateType.InteractionState);
                            ipState.SetState<List<Data.Web.Device>>("IPMapDeviceList", ipMapDeviceList);
                            GlobalState.SetValue<bool>("martiniWeb/IsIRIPMappingDoneAlreadyInGuidedFlow", true);
                            Navigate("IPMapView", ipState);
                        }
                        else
                        {
                            // ZScan takes priority over device grouping, and grouping takes
                            // priority over ResolveNextNavigation. The same order applies in the
                            // fallback chain below.
                            if (GlobalState.IsProductSupportsMooseHead && GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.MooseHeadCECOffAvailable) && GlobalState.GetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone"))
                            {
                                NavigateToZScan();
                            }
                            else if (GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.DeviceGroups) &&
                               GlobalState.HasMultipleHCDevicesForGrouping())
                            {
                                Navigate("AddGroup");
                            }
                            else
                            {
                                string navigation = (this.ViewModel as GuidedFlowDoYouWantMoreDeviceViewModel).ResolveNextNavigation();
                                Navigate(navigation);
                            }
                        }
                    }
                    else if (GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList") != null && GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList").Count > 0)
                    {
                        ObservableCollection<UIScannedDevice> ipDevicesfromHub = GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList");
                        // Filtering and the navigation that follows are queued through
                        // SmartDispatcher.BeginInvoke instead of running inline in this handler.
                        // The queued work filters the IPList read just above.
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            (this.ViewModel as GuidedFlowDoYouWantMoreDeviceViewModel).FilterScannedDevice(ipDevicesfromHub);
                            ObservableCollection<UIScannedDevice> scannedDevicesForNetrics = (this.ViewModel as GuidedFlowDoYouWantMoreDeviceViewModel).ScannedDevicesForNetrics;
                            // If filtering leaves any devices, the devices-and-activities flag is
                            // cleared and the scanning view is shown. Otherwise the user goes to
                            // ZScan or "next". HideBusy runs before the scanning and "next"
                            // navigations but not before NavigateToZScan.
                            if (scannedDevicesForNetrics != null && scannedDevicesForNetrics.Count > 0)
                            {
                                GlobalState.SetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone", false);
                                UIStateHelper.HideBusy();
                                Navigate("IpDeviceScanningView");
                            }
                            else
                            {
                                if (GlobalState.IsProductSupportsMooseHead && GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.MooseHeadCECOffAvailable) && GlobalState.GetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone"))
                                {
                                    NavigateToZScan();
                                }
                                else
                                {
                                    UIStateHelper.HideBusy();
                                    Navigate("next");
                                }
                            }
                        });
                    }
                    else
                    {
                        // Guided flows on the product whose identifier equals "104" go to the
                        // device mode map view ahead of any ZScan or grouping choice.
                        if (GlobalState.GetValue<bool>("/martiniWeb/isGuided") && GlobalState.Product.ProductIdentifier.Equals("104"))
                        {
                            Navigate("DeviceModeMapView");
                        }

                        else if (GlobalState.IsProductSupportsMooseHead && GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.MooseHeadCECOffAvailable) && GlobalState.GetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone"))
                        {
                            NavigateToZScan();
                        }
                        else
                        {
                            if (GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.DeviceGroups) &&
                                GlobalState.HasMultipleHCDevicesForGrouping())
                            {
                                Navigate("AddGroup");
                            }
                            else
                            {
                                string navigation = (this.ViewModel as GuidedFlowDoYouWantMoreDeviceViewModel).ResolveNextNavigation();
                                Navigate(navigation);
                            }

                        }
                    }
                    break;
                case "DoneWithNoDevices":
                    this.CancelConfirmControl.OpenConfirmationDialog();
                    break;
                case "NavigatePrevious":
                    break;
                case "NavigateCancel":
                    this.CancelConfirmControl.OpenConfirmationDialog();
                    break;
                case "renameDevice":
                    // The device from RenameDevice.SelectedDevice is stored both in GlobalState
                    // under /temp/selectedDevice and on the DeviceStore obtained from the service
                    // locator. That store is then passed to the rename target inside a new
                    // StateBase.
                    var deviceStore = ServiceLocator.GetInstance().Get<DeviceStore>();
                    GlobalState.SetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/selectedDevice", RenameDevice.SelectedDevice);
                    deviceStore.Device = RenameDevice.SelectedDevice;
                    var renameState = new StateBase();
                    renameState.SetState<DeviceStore>("temp/deviceStore", deviceStore);
                    // Multi-zone devices on zone-capable products go to the zone rename flow in
                    // AddDevice mode. Every other device goes to the single-device rename.
                    if (GlobalState.IsProductSupportsMultiZone && GlobalState.IsMultiZoneDevice(deviceStore.Device))
                    {
                        renameState.SetState<ZoneMode>("martiniWeb/ZonesFlowMode", ZoneMode.AddDevice);
                        Navigate("renameZones", renameState);
                    }
                    else
                        Navigate("renameDevice", renameState);
                    break;

                case "AddComputerDevice":
                    Navigate("addComputer");
                    break;

            }

        }

        /// <summary>
        /// Clearing the devices-and-activities flag makes every ZScan condition in the Done
        /// handling false until something sets the flag again. The MooseHead-after-IP-scan flag is
        /// set in global state through the view model before navigating.
        /// </summary>
        private void NavigateToZScan()
        {
            GlobalState.SetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone", false);
            (this.ViewModel as GuidedFlowDoYouWantMoreDeviceViewModel).SetStateValue<bool>(Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow", true);
            Navigate("ZScanView");
        }

        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // A confirmed cancel logs out rather than navigating to a cancel target.
            new SharedEvents().logout();
        }
      
        private void TempNext_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Entering the element while Ctrl is held sets its opacity to 0, hiding it. Entering
            // without Ctrl restores full opacity.
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                (sender as System.Windows.FrameworkElement).Opacity = 0;
            }
            else
            {
                (sender as System.Windows.FrameworkElement).Opacity = 1;
            }
        }

        private void TempNext_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicking the element navigates to "skipsync" whatever its current opacity.
            Navigate("skipsync");
        }

        private void HandleIPScanPopupSkipClicked(object sender, RoutedEventArgs e)
        {
            // Skip only closes the IP scan popup and leaves the user on this view, whereas Scan
            // Now navigates to the scanning view.
            IPScanPopup.CloseDialog();
        }

        private void HandleIPScanPopupScanNowClicked(object sender, RoutedEventArgs e)
        {
            Navigate("IpDeviceScanningView");
        }
    }
}
