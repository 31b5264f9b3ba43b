/*
 * Code-behind that turns clicks on a devices panel into messages. Each handler publishes one
 * request object on the shared Messenger and does nothing else, so the response is left to
 * whatever subscribes to that message type. The two delete handlers first clear a flag on the view
 * model when it is a DevicesControlViewModel, so the flag starts cleared before each delete
 * request goes out. Several links share a message type and differ only by properties set on it.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class HarmonyTouchDevicesUserControl : StatefulUserControl
    {
        public HarmonyTouchDevicesUserControl()
        {
            InitializeComponent();
        }

        private void CustomizeRemoteLink_Click(object sender, RoutedEventArgs e)
        {
            // The customize, zone-settings and Sonos power-settings links all publish this same
            // settings navigation request, so subscribers cannot tell them apart.
            Messenger.Publish(new MolsonSettingsNavigationRequest());
        }

        private void DeleteDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            // The type check skips the reset when the view model is null or of another type, but
            // the delete request is still published either way.
            if (ViewModel is DevicesControlViewModel)
                ((DevicesControlViewModel) ViewModel).DeleteEmptyHCActivityHandled = false;
            Messenger.Publish(new DeviceDeleteRequest());
        }

        private void LearnIrLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new LearnIrRequest());
        }

        public void RenameDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new RenameDevice());
        }

        private void EditAutomationDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            // The RequestType value set here is what tells subscribers which request this is.
            Messenger.Publish(new TouchUserControlRequest { Request = TouchUserControlRequest.RequestType.EditZDevice });
        }

        private void ZonesInDevice_Click(object sender, RoutedEventArgs e)
        {
            // This reuses the rename message, and IsMultiZone set to true is all that separates it
            // from the plain rename link.
            Messenger.Publish(new RenameDevice { IsMultiZone = true });
        }

        private void ChangeZoneSettings_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new MolsonSettingsNavigationRequest());
        }

        private void DeleteZones_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new DeleteMultiZoneDevice());
        }

        private void SonosSpeakers_Click(object sender, RoutedEventArgs e)
        {
            // IsSonos set to true separates this from the other two publishers of the rename
            // message.
            Messenger.Publish(new RenameDevice { IsSonos = true });
        }
        
        private void SonosRefresh_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new SonosRefreshNavigationRequest());
        }

        private void SonosChangePowerSettings_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new MolsonSettingsNavigationRequest());
        }

        private void SonosDeleteDevice_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same clear-then-publish order as the other delete handler.
            if (ViewModel is DevicesControlViewModel)
                ((DevicesControlViewModel)ViewModel).DeleteEmptyHCActivityHandled = false;
            Messenger.Publish(new DeviceDeleteRequest());
        }
    }
}
