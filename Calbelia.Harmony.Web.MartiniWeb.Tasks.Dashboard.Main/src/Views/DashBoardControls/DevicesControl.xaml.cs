/*
 * Runs the dashboard's devices panel. It swaps the content of a single container between a prompt
 * to pick a device, a no-devices view and the device view whenever the view model reports a new
 * selection. It also turns messenger requests (delete, Z-Wave delete, button customization,
 * favorites, settings, learn IR, keyboard switches, thermostat popups) into popup openings,
 * GlobalState writes or string-named navigation requests. Activate subscribes nine message
 * handlers and Deactivate unsubscribes the same nine, so those handlers receive messages only
 * between the two calls. Several flows pass the chosen device through GlobalState keys rather than
 * inside the published message.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Threading;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class DevicesControl : StatefulUserControl, IDashBoardControl
    {
        #region Instances

        /// <summary>
        /// Filmstrip icon currently highlighted, or null when none is. It is compared by reference
        /// in DeviceIcon_MouseLeftButtonDown, so clicking the already selected icon changes
        /// nothing.
        /// </summary>
        private DeviceIcon m_selectedDevice;

        #endregion

        #region Constructor

        public DevicesControl()
        {
            InitializeComponent();

            // Each selection change re-runs SetContentForDevicesUserControlContainer with the new
            // device, so the container always reflects the view model's current selection.
            DevicesControlViewModel.SelectedDeviceChanged += DevicesControlViewModel_SelectedDeviceChanged;

            // When the removal popup reports a deleted device, the account device list is reloaded
            // so the filmstrip and the container logic see the new count.
            RemoveDeviceConfirmPopup.ViewModelObject.OnDeviceRemoved += delegate(object obj, EventArgs e)
            {
                // The reload is queued through SmartDispatcher instead of running directly inside
                // the popup's event callback.
                SmartDispatcher.BeginInvoke(() => 
                {
                     DevicesControlViewModel.UpdateAccountDevices();
                });
            };
            // Sets the initial content from whatever is selected at construction time. With
            // nothing selected this picks either the prompt or the no-devices view.
            SetContentForDevicesUserControlContainer(DevicesControlViewModel.SelectedDevice);
        }

        #endregion

        #region Public Properties

        public DevicesControlViewModel DevicesControlViewModel
        {
            // Yields null if ViewModel is not a DevicesControlViewModel. Most members below
            // dereference this property without checking it.
            get { return ViewModel as DevicesControlViewModel; }
        }
       
        #endregion
        #region private method

        /// <summary>
        /// Set device user control based of selected device.
        /// </summary>
        /// <param name="device">selected device.</param>
        private void SetContentForDevicesUserControlContainer(Device device)
        {
            // There are three outcomes. A null device with devices present shows the prompt (for
            // example, AccountDevices.Count is 3 and nothing is selected, giving
            // AskToSelectDeviceUserControl). A null device with zero devices shows
            // NoDevicesUserControl. Any non-null device shows the device view.
            if (device == null)
            {
                if (DevicesControlViewModel.AccountDevices.Count > 0)
                {
                    AskToSelectDeviceUserControl askToSelectDeviceUserControl = new AskToSelectDeviceUserControl();
                    askToSelectDeviceUserControl.DevicesControlViewModel = DevicesControlViewModel;
                    DeviceUserControlContainer.Content = askToSelectDeviceUserControl;
                }
                else
                {
                    NoDevicesUserControl noDevicesUserControl = new NoDevicesUserControl();
                    noDevicesUserControl.DevicesControlViewModel = DevicesControlViewModel;
                    DeviceUserControlContainer.Content = noDevicesUserControl;
                }
            }
            else
            {
                // The device argument is not handed to the view here; only whether it is null
                // decides the branch. The view comes from a new locator created on each call.
                var serviceLocator = new TaskServiceLocator(); //Creating a task level service locator
                UserControl deviceView = serviceLocator.DevicesUserControl;
                DeviceUserControlContainer.Content = deviceView;
            }
        }

        /// <summary>
        /// Handles molson settings navigation request..
        /// </summary>
        /// <param name="obj">request object</param>
        public void HandleMolsonSettingsNavigationRequest(Messages.MolsonSettingsNavigationRequest obj)
        {
            // Multi-zone, controllable Sonos and HEOS devices each go to the view model's settings
            // navigation, but only when the matching product support flag is set. Every other
            // device goes through InvokeSettingsView, which reads the device's Id and so needs a
            // selected device.
            var devicesControlViewModel = ViewModel as DevicesControlViewModel;
            var deviceSelected = devicesControlViewModel.SelectedDevice;
            if ((GlobalState.IsProductSupportsMultiZone && GlobalState.IsMultiZoneDevice((deviceSelected)))
                || (GlobalState.ProductSupportsSonosGrouping && GlobalState.IsControllableSonos((deviceSelected))
               )
                || (GlobalState.ProductSupportsHEOS && GlobalState.IsHEOSDevice(deviceSelected)))
            {
                DevicesControlViewModel.NavigateToSettings();
            }
            else
            {
                InvokeSettingsView(deviceSelected);
            }
        }

        /// <summary>
        /// Sets the selected device in state.
        /// </summary>
        /// <param name="device">The device.</param>
        protected void SetSelectedDeviceInState(Device device)
        {
            // A null device leaves any value previously stored under /temp/selectedDevice in
            // place.
            if (device != null)
                GlobalState.SetValue("/temp/selectedDevice", device);
        }

        /// <summary>
        /// Invokes the settings view.
        /// </summary>
        /// <param name="deviceSelected">The device selected.</param>
        private void InvokeSettingsView(Device deviceSelected)
        {
            // The selected device and the EntertainmentSettings flow path are stored in
            // GlobalState before the feature lookup is started for the device's Id. The two keys
            // are used exactly as written, one with a leading slash and one without.
            SetSelectedDeviceInState(deviceSelected);
            GlobalState.SetValue("temp/adddevice/adddeviceflowpath", DeviceFlow.EntertainmentSettings);
            DevicesControlViewModel.GetUserFeature(deviceSelected.Id);
        }

        /// <summary>
        /// Handles the manage favorite channel request.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void HandleManageFavoriteChannelRequest(ManageFavoriteChannelRequest obj)
        {
            // Unlike button customization, the device travels inside the navigation state under
            // "ChannelChangingDevice", not through GlobalState.
            var state = new StateBase();
            state.SetState<Device>("ChannelChangingDevice", DevicesControlViewModel.SelectedDevice);
            Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Favorites, state));
        }

        /// <summary>
        /// Handles Button Customization request.
        /// </summary>
        /// <param name="request">The request.</param>
        public void HandleButtonCustomizeRequest(ButtonCustomizationRequest request)
        {
            // With no devices the request is dropped silently. The device stored comes from the
            // request, not from the view model's selection, and the published StateBase is empty.
            if(DevicesControlViewModel.HasDevices)
            {
                StateBase state = new StateBase();
                GlobalState.SetValue<Device>("ButtonCustomizationDevice", request.Device);
                Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Buttons, state));
            }
        }

        /// <summary>
        /// Clicking a different icon deselects the previous filmstrip icon, clears the popup's
        /// selected item, then records and selects the new icon, so at most one icon in either
        /// place stays highlighted.
        /// </summary>
        protected void DeviceIcon_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var selectedIcon = sender as DeviceIcon;
            if (m_selectedDevice != selectedIcon)
            {
                if (m_selectedDevice != null)
                {
                    //Handling of icons in filmstrip.
                    m_selectedDevice.DoDeselect();
                }

                if (DevicesControlViewModel.PopupSelectedDevice != null)
                {
                    //Handling of icons in popup.
                    DevicesControlViewModel.PopupSelectedDevice.IsSelected = false;
                }
                m_selectedDevice = selectedIcon;
                selectedIcon.DoSelect();
            }
        }

        /// <summary>
        /// Clears both the locally tracked icon and the view model's own selection, and nulls the
        /// field so the next click is treated as a new selection.
        /// </summary>
        private void ResetSelection()
        {
            if (m_selectedDevice != null)
            {
                m_selectedDevice.DoDeselect();
                m_selectedDevice = null;
            }
            DevicesControlViewModel.ResetSelection();
        }

        /// <summary>
        /// Same steps as HandleButtonCustomizeRequest but without the HasDevices check; the
        /// destination reads the device from the "ButtonCustomizationDevice" key.
        /// </summary>
        private void NavigateToButtonCustomizationPage(Device selectedDevice)
        {
            StateBase state = new StateBase();
            GlobalState.SetValue<Device>("ButtonCustomizationDevice", selectedDevice);
            Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Buttons, state));
        }

        /// <summary>
        /// The interaction state is ignored; activation only wires the message handlers.
        /// </summary>
        public void Activate(IState interactionState)
        {
            SubscribeToEvents();
        }

        public void Deactivate()
        {
            UnsubscribeFromEvents();
        }

        #endregion
        #region private method

        /// <summary>
        /// Unsubscribe from events.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            // Mirrors SubscribeToEvents handler for handler; a handler subscribed there but not
            // removed here would keep receiving messages after Deactivate.
            Messenger.Unsubscribe<TouchUserControlRequest>(HandleViewThermostatsRequest);
            Messenger.Unsubscribe<DeviceDeleteRequest>(HandleDeviceDeleteRequest);
            Messenger.Unsubscribe<ZwaveDeletePopupRequest>(HandleZWaveDeviceDeletePopupRequest);
            Messenger.Unsubscribe<ButtonCustomizationRequest>(HandleButtonCustomizeRequest);
            Messenger.Unsubscribe<ManageFavoriteChannelRequest>(HandleManageFavoriteChannelRequest);
            Messenger.Unsubscribe<MolsonSettingsNavigationRequest>(HandleMolsonSettingsNavigationRequest);
            Messenger.Unsubscribe<SlideOutKeyboardDongleSwitchRequest>(HandleSlideOutKeyboardSwitchNavigationRequest);
            Messenger.Unsubscribe<LearnIrRequest>(HandleLearnIrRequest);
            Messenger.Unsubscribe<SlideOutKeyboardLanguageSwitchRequest>(HandleSlideOutKeyboardLanguageNavigationRequest);
        }

        /// <summary>
        /// subscribe to events.
        /// </summary>
        private void SubscribeToEvents()
        {
            Messenger.Subscribe<TouchUserControlRequest>(HandleViewThermostatsRequest);
            Messenger.Subscribe<DeviceDeleteRequest>(HandleDeviceDeleteRequest);
            Messenger.Subscribe<ZwaveDeletePopupRequest>(HandleZWaveDeviceDeletePopupRequest);
            Messenger.Subscribe<ButtonCustomizationRequest>(HandleButtonCustomizeRequest);
            Messenger.Subscribe<ManageFavoriteChannelRequest>(HandleManageFavoriteChannelRequest);
            Messenger.Subscribe<MolsonSettingsNavigationRequest>(HandleMolsonSettingsNavigationRequest);
            Messenger.Subscribe<SlideOutKeyboardDongleSwitchRequest>(HandleSlideOutKeyboardSwitchNavigationRequest);
            Messenger.Subscribe<SlideOutKeyboardLanguageSwitchRequest>(HandleSlideOutKeyboardLanguageNavigationRequest);
            Messenger.Subscribe<LearnIrRequest>(HandleLearnIrRequest);
        } 
        #endregion


        #region event handler

        /// <summary>
        ///Handle device delete.
        /// </summary>
        /// <param name="obj">object.</param>
        public void HandleDeviceDeleteRequest(DeviceDeleteRequest obj)
        {
            // The popup targets the view model's selected device; nothing is read from the message
            // itself.
            RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice = DevicesControlViewModel.SelectedDevice;
            RemoveDeviceConfirmPopup.OpenDialog();
        }

        /// <summary>
        ///Handle zwave device delete.
        /// </summary>
        /// <param name="obj">object.</param>
        public void HandleZWaveDeviceDeletePopupRequest(ZwaveDeletePopupRequest obj)
        {
            // If the popup has no view model the request is ignored. Here the device comes from
            // the message rather than from the selection.
            if (ZwaveDeviceDeletePopup.ViewModelObject != null)
            {
                ZwaveDeviceDeletePopup.ViewModelObject.SelectedDevice = obj.Device;

                ZwaveDeviceDeletePopup.OpenDialog();
            }
        }

        /// <summary>
        /// Handle light on thermostat request.
        /// </summary>
        public void HandleViewThermostatsRequest(TouchUserControlRequest obj)
        {
            // A null message is ignored. Every request type except EditZDevice first overwrites
            // the Nest device list and name, so the thermostat popups bind to the values carried
            // by this message.
            if (obj != null)
            {
                if (obj.Request != TouchUserControlRequest.RequestType.EditZDevice)
                {
                    DevicesControlViewModel.NestDevices = obj.NestDevices;
                    DevicesControlViewModel.NestName = obj.NestName;
                }
                switch (obj.Request)
                {
                    case TouchUserControlRequest.RequestType.RefreshThermostats:
                        // Bindings are refreshed before the dialog opens so the refresh popup
                        // shows the values just assigned.
                        DevicesControlViewModel.UpdatePopupBindings();
                        PopupNestHouseRefresh.OpenDialog();
                        break;
                    case TouchUserControlRequest.RequestType.ViewThermostats:
                        PopupNestHouseView.OpenDialog();
                        break;
                    case TouchUserControlRequest.RequestType.EditZDevice:
                        if (EditZDevicePopup.ViewModelObject != null)
                        {
                            // Completion of the edit is handled by the view model through this
                            // subscription, made before the dialog opens so the completion message
                            // can reach it.
                            Messenger.Subscribe<ZDeviceEditCompleted>(((DevicesControlViewModel)ViewModel).HandleZDeviceEditCompleted);
                            EditZDevicePopup.ViewModelObject.SelectedDevice = DevicesControlViewModel.SelectedDevice;
                            EditZDevicePopup.OpenDialog();
                        }
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Handles SlideOut Keyboard Dongle switch navigation
        /// </summary>
        /// <param name="obj">Object.</param>
        public void HandleSlideOutKeyboardSwitchNavigationRequest(SlideOutKeyboardDongleSwitchRequest obj)
        {
            // Navigation is by string route name; the target registered for "dongleui" handles the
            // switch.
            Messenger.Publish(new WFMNavigationRequest("dongleui"));
        }
        
        /// <summary>
        /// Handles SlideOut Keyboard Language switch navigation
        /// </summary>
        /// <param name="obj">Object.</param>
        public void HandleSlideOutKeyboardLanguageNavigationRequest(SlideOutKeyboardLanguageSwitchRequest obj)
        {
            Messenger.Publish(new WFMNavigationRequest("extraCharset"));
        }
        /// <summary>
        /// On Add Deveice icon click
        /// </summary>
        private void AddDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            // Resets the device-fix flags so an add-device flow does not inherit them from an
            // earlier fix flow.
            ClearStateVariables();
            UIStateHelper.ShowBusy();
            // The home automation tab routes to AddHomeControl, and the return keeps addDevice
            // from also being published. The busy indicator shown above stays on in both paths.
            if (DevicesControlViewModel.TabSelectedTabIndex == (int)DeviceTabIndex.HomeAutomation)
            {
                Messenger.Publish(new WFMNavigationRequest("AddHomeControl"));
                return;
            }
            Messenger.Publish(new WFMNavigationRequest("addDevice"));
           
        }

        private static void ClearStateVariables()
        {
            GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
            GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrectLanguage", false);
        }
      
        /// <summary>
        /// Handles Remote Sync Request
        /// </summary>
        private void RemoteToolbar_SyncClicked(object sender, EventArgs e)
        {
            Messenger.Publish(new WFMNavigationRequest("remoteSync"));
        }

        private void DeviceView_OnFavouriteChannels(object sender, Library.Common.EventArgs<Device> e)
        {
        }

        private void DeviceView_OnFaqs(object sender, EventArgs e)
        {
            string supportSiteUrl = GlobalState.GetValue<string>("/martiniWeb/martiniSupportSiteUrl");
            // Calls the OpenSupportPage JavaScript function in the hosting page. The UI culture
            // name is appended directly to the configured base, for example "en-US".
            HtmlPage.Window.Invoke("OpenSupportPage", supportSiteUrl + Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// Handles on add device event.
        /// </summary>
        /// <param name="sender">Sender for this event.</param>
        /// <param name="e">Data with this event.</param>
        private void NoDevicesUserControl_OnAddDevice(object sender, EventArgs e)
        {
            Messenger.Publish(new WFMNavigationRequest("addDevice"));
        }

        /// <summary>
        /// Event fire when selected device changed,
        /// It refreshes the user control.
        /// </summary>
        public void DevicesControlViewModel_SelectedDeviceChanged(object sender, Library.Common.EventArgs<Device> e)
        {
            // A null value falls into the prompt or no-devices branch of the container logic.
            Device currentDevice = e.Value;
            SetContentForDevicesUserControlContainer(currentDevice);
        }
        #endregion

        
        /// <summary>
        /// Handles button learn ir request.
        /// </summary>
        /// <param name="request">The request.</param>
        public void HandleLearnIrRequest(LearnIrRequest request)
        {
            var devicesControlViewModel = ViewModel as DevicesControlViewModel;
            var deviceSelected = devicesControlViewModel.SelectedDevice;
            // Only the multi-zone check applies here; unlike the settings path, Sonos and HEOS
            // devices are not singled out.
            if(GlobalState.IsProductSupportsMultiZone && GlobalState.IsMultiZoneDevice(deviceSelected))
            {
                DevicesControlViewModel.NavigateToLearnIR();
            }else
            {
                DevicesControlViewModel.HandleLearnIrRequest();
            }
        }

        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            LinkLauncher.LaunchContactUsPage(true);
        }

      
        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new WFMNavigationRequest("NavigateRecovery"));
        }

        private void tcAddDevices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Falls back to tab index 0 when the tab control reference is null.
            DevicesControlViewModel.TabSelectionChanged(tcAddDevices!=null?tcAddDevices.SelectedIndex:0);
        }

        private void HandleIPScanPopupSkipClicked(object sender, RoutedEventArgs e)
        {
            var analyticPayload = new JObject();
            var deviceArray = new JArray();

            // Device ids are added only with data consent. Without consent the payload is just
            // {"action":"IRIP Conversion"}.
            if (GlobalState.DataConsent)
            {
                foreach (var ipDevice in DevicesControlViewModel.IpDevicesWithNoIp)
                {
                    deviceArray.Add(ipDevice.DeviceId);
                }

                analyticPayload.Add("deviceIds", deviceArray);
            }

            analyticPayload.Add("action", "IRIP Conversion");

            DevicesControlViewModel.RestPlatformCommunicator.SubmitSetupEvent("IR-IP Map Skip", "device", analyticPayload);

            // The popup closes once the skip event has been submitted.
            IPScanPopup.CloseDialog();
        }

        private void HouseOkButton_Click(object sender, RoutedEventArgs e)
        {
            PopupNestHouseView.CloseDialog();
        }

        private void ErrorPopupOkButton_Click(object sender, RoutedEventArgs e)
        {
            DevicesControlViewModel.ErrorPopup = false;
        }

        private void NestCancelButton_Click(object sender, RoutedEventArgs e)
        {
            PopupNestHouseRefresh.CloseDialog();
        }

        private void NestRefreshButton_Click(object sender, RoutedEventArgs e)
        {
            PopupNestHouseRefresh.CloseDialog();
            // The refresh dialog closes first even if there is no view model. Then the selected
            // device is stored under /temp/addDevice for the addNest navigation.
            if (DevicesControlViewModel != null)
            {
                GlobalState.SetValue("/temp/addDevice", DevicesControlViewModel.SelectedDevice);
                DevicesControlViewModel.Navigate("addNest");
            }
        }

        private void LinkTextBlock_LinkClick(object sender, RoutedEventArgs e)
        {
            ExternalBrowserWindowOpener.Open(GlobalState.CompatibleDevicesSupport,"_new");
        }

        private void DeviceSelectionOkButton_Click(object sender, RoutedEventArgs e)
        {
            // In the ChangePowerInputDelay flow, the first checked available device goes to the
            // settings view; with none checked nothing is invoked. Any other flow goes to learn
            // IR.
            if (DevicesControlViewModel.State.Interaction.GetState<string>("martiniWeb/ZonesSettingsFlow") == "ChangePowerInputDelay")
            {
                var foundDevice = DevicesControlViewModel.AvailableDevices.FirstOrDefault(dev => dev.IsSelected);
                if (foundDevice != null)
                {
                    //Switch to settings flow
                    InvokeSettingsView(foundDevice);
                }
            }
            else
            {
                DevicesControlViewModel.HandleLearnIrRequest();
            }
            // The device selection panel closes whichever branch ran.
            DevicesControlViewModel.IsDeviceSelectionForSettings = false;
        }

        private void DeviceSelectionCancelButton_Click(object sender, RoutedEventArgs e)
        {
            DevicesControlViewModel.IsDeviceSelectionForSettings = false;
        }

        private void chkDevice_Checked(object sender, RoutedEventArgs e)
        {
            // Keeps the radio list to a single selection. Every other available device whose Id
            // value string differs from the checked one is unchecked; for example, checking B (id
            // 2) while A (id 1) is selected sets A to false. Devices with a null Id or null Id
            // value are skipped and keep their state, and a device whose Id string equals the
            // checked one's is left selected.
            var chkDevice = sender as RadioButton;
            if (chkDevice != null)
            {
                var selectedDevice = chkDevice.DataContext as Device;
                if (selectedDevice != null)
                {
                    foreach (Device device in DevicesControlViewModel.AvailableDevices)
                    {
                        if (device != null && device.Id != null && (((AbstractId) device.Id).Value != null) && (selectedDevice.Id != null) && ((AbstractId) selectedDevice.Id).Value != null)
                        {
                            if (((AbstractId) device.Id).Value.ToString() != ((AbstractId) selectedDevice.Id).Value.ToString())
                            {
                                device.IsSelected = false;
                            }
                        }
                    }
                }
            }
        }

    }
}
