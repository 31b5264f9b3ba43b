/*
 * Code-behind for the step shown after a device is added: it passes link and button clicks to
 * DeviceAddedUserControlModel and runs the remove, edit and Z-Wave popups. The remove button picks
 * a device, then either navigates to the zone deletion screen or opens the confirmation popup.
 * After that popup reports a removal, the view model reloads the account's devices. A
 * ZwaveDeletePopupRequest handler is subscribed when removal starts and unsubscribes itself on its
 * first message.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Engine.RemoteCommunicator;
	using Library.Common;
	using Library.Common.Controls;
	using Library.Models.Device;
	using Library.WFM.Core.State;
	using Library.WFM.Silverlight.Data;
	using Library.WFM.Silverlight.UserControls;
	using MartiniWeb.Common;
	using MartiniWeb.Common.State;

	using Calbelia.Harmony.Web.Data.Web;
	using Dashboard.Main.UserControls;
	using Dashboard.Main.Messages;
	using Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
	using Harmony.Web.Library.Models;

	using Harmony.Web.Library.Models.Device;

	using ViewModels;

	public partial class DeviceAddedUserControl : GuidedContentUserControl
	{
		public DeviceAddedUserControl()
		{
			this.InitializeComponent();
			// The device is chosen in priority order: SelectedDevice first, then the entertainment
			// device, then the home-control device. The last two count only when the product
			// supports home automation. If none matches, the popup's SelectedDevice keeps whatever
			// value it held before.
			this.ViewModelObject.OnRemoveDeviceButtonClicked += (obj, e) =>
			{
				if (ViewModelObject.SelectedDevice != null)
				{
					this.RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice = ViewModelObject.SelectedDevice;
				}
				else if (GlobalState.ProductSupportsHomeAutomation && ViewModelObject.SelectedEntertainmentDevice != null)
				{
					this.RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice = ViewModelObject.SelectedEntertainmentDevice;
				}
				else if (GlobalState.ProductSupportsHomeAutomation && ViewModelObject.SelectedHomeControlDevice != null)
				{
					this.RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice = ViewModelObject.SelectedHomeControlDevice;
				}

				// Subscribing here makes the Z-Wave popup reachable only after a remove click.
				// HandleZWaveDeviceDeletePopupRequest removes this subscription when it runs, so
				// each click arms it for one request.
				Messenger.Subscribe<ZwaveDeletePopupRequest>(this.HandleZWaveDeviceDeletePopupRequest);

				// The multi-zone test uses the device just placed on the confirmation popup, so
				// both branches act on the same device.
				if (GlobalState.IsProductSupportsMultiZone && GlobalState.IsMultiZoneDevice(this.RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice))
				{
					//Navigate to new confirmation screen for deletion from Zone
					var deviceStore = ServiceLocator.GetInstance().Get<DeviceStore>();
					// The device goes to the next screen through a StateBase, stored under
					// "temp/deviceStore", with the zones flow mode set to DeleteZoneDevice.
					deviceStore.Device = this.RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice;
					StateBase state = new StateBase();
					state.SetState<DeviceStore>("temp/deviceStore", deviceStore);
					state.SetState<ZoneMode>("martiniWeb/ZonesFlowMode", ZoneMode.DeleteZoneDevice);					
					this.ViewModelObject.Navigate(@"deleteZoneDevice", state);
				}
				else
				{
					//Open original pop-up
					this.RemoveDeviceConfirmPopup.OpenDialog();
				}
			};

			// Refreshing here keeps the device list in step with the account after the popup
			// deletes a device.
			this.RemoveDeviceConfirmPopup.ViewModelObject.OnDeviceRemoved += (obj, e) => { this.ViewModelObject.UpdateAccountDevices(); };
		}

		/// <summary>
		/// A typed view of the base ViewModel; it is null if the view model is of another type.
		/// </summary>
		public DeviceAddedUserControlModel ViewModelObject
		{
			get { return this.ViewModel as DeviceAddedUserControlModel; }
		}

		private void LinkTextBlock_LinkClick(object sender, RoutedEventArgs e)
		{
			ExternalBrowserWindowOpener.Open(GlobalState.CompatibleDevicesSupport, "_new");
		}

		private void EditAutomationDeviceLink_Click(object sender, RoutedEventArgs e)
		{
			// The view model's edit-completion handler is subscribed before the edit popup opens,
			// so it is in place to receive ZDeviceEditCompleted.
			Messenger.Subscribe<ZDeviceEditCompleted>(this.ViewModelObject.HandleZDeviceEditCompleted);
			this.EditZDeviceConfirmPopup.ViewModelObject.SelectedDevice = this.ViewModelObject.SelectedHomeControlDevice;
			this.EditZDeviceConfirmPopup.OpenDialog();
		}

		private void AddMoreDevice_Click(object sender, RoutedEventArgs e)
		{
			var deviceAddedModel = this.ViewModel as DeviceAddedUserControlModel;
			if (deviceAddedModel == null)
			{
				return;
			}
			try
			{
				// The speaker comes from the DataContext of the hyperlink's parent StackPanel. If
				// any cast fails, the resulting exception is caught and ignored, and the click
				// does nothing.
				deviceAddedModel.SelectedControllableSpeaker = (((sender as HyperlinkButton).Parent as StackPanel).DataContext as Device);
				deviceAddedModel.AddMoreDevice_Click(this, new RoutedEventArgs());
			}
			catch
			{
			}
		}

		private void PairHueLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandlePairHue();
		}

		private void PairLutronLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandlePairLutron();
		}

		private void PairLifxLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandlePairLifx();
		}

		private void PairWemoLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandlePairWemo();
		}

		private void NestAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleNestAuth();
		}

		private void AugustAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleAugustAuth();
		}

		private void InsteonAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleInsteonAuth();
		}

		private void EcobeeAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleEcobeeAuth();
		}

		private void QiviconAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleQiviconAuth();
		}

		private void SmartThingsAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleSmartThingsAuth();
		}

		private void HoneywellAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleHoneywellAuth();
		}

		private void PEQAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandlePEQAuth();
		}

		private void RheemAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleRheemAuth();
		}

		private void HunterDouglasAuthLink_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleHounterDouglasAuth();
		}

		private void GatewaysNextButton_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleHAPromptNextButton();
		}

		private void ScanForDevicesButton_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.HandleScanForDevices();
		}

		private void ErrorPopupOkButton_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModelObject.ErrorPopupOkClick();
		}

		public void HandleZWaveDeviceDeletePopupRequest(ZwaveDeletePopupRequest obj)
		{
			// Unsubscribing first means only one request is handled per remove click. The popup
			// opens only if its view model exists.
			Messenger.Unsubscribe<ZwaveDeletePopupRequest>(this.HandleZWaveDeviceDeletePopupRequest);
			if (ZwaveDevicePopup.ViewModelObject != null)
			{
				ZwaveDevicePopup.ViewModelObject.SelectedDevice = obj.Device;
				ZwaveDevicePopup.OpenDialog();
			}
		}
	}
}
