/*
 * Does the same job as the Harmony 800 panel for a smaller set of links, publishing one fresh
 * request message through Messenger per click. It derives from plain UserControl rather than
 * StatefulUserControl and has no handlers for the dongle or language switch requests.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls {
    public partial class HarmonyOneDevicesUserControl : UserControl {
        public HarmonyOneDevicesUserControl() {
            InitializeComponent();
        }

        private void FavouriteChannelsLink_Click(object sender, RoutedEventArgs e) {
            Messenger.Publish(new ManageFavoriteChannelRequest());
        }

        private void CustomizeRemoteLink_Click(object sender, RoutedEventArgs e) {
            Messenger.Publish(new MolsonSettingsNavigationRequest());
        }

        private void LearnIrLink_Click(object sender, RoutedEventArgs e) {
            Messenger.Publish(new LearnIrRequest());
        }

        private void DeleteDeviceLink_Click(object sender, RoutedEventArgs e) {
            Messenger.Publish(new DeviceDeleteRequest());
        }

        private void FaqLink_Click(object sender, RoutedEventArgs e) {
        }

        /// <summary>
        /// This handler is public, so the rename request can also be raised by calling it from
        /// outside the control.
        /// </summary>
        public void RenameDeviceLink_Click(object sender, RoutedEventArgs e) {
            Messenger.Publish(new RenameDevice());
        }
    }
}
