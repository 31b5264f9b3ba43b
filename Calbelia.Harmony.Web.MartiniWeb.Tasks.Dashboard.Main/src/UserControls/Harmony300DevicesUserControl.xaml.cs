/*
 * Harmony300 device panel whose link handlers publish request messages through Messenger, in the
 * same way as the general device panel. It also adds a learn-IR link. Each request is created
 * without arguments, so any needed context must come from the subscriber's own state.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class Harmony300DevicesUserControl : UserControl
    {
        public Harmony300DevicesUserControl()
        {
            this.InitializeComponent();
        }

        private void FavouriteChannelsLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new ManageFavoriteChannelRequest());
        }

        private void CustomizeRemoteLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new ButtonCustomizationRequest());
        }

        private void DeleteDeviceLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new DeviceDeleteRequest());
        }

        private void FaqLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void LearnIrLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Besides the Molson panel, this is the only panel in this group that publishes
            // LearnIrRequest.
            Messenger.Publish(new LearnIrRequest());
        }

        public void RenameDeviceLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This handler is public, so code outside the control can raise the same RenameDevice
            // message.
            Messenger.Publish(new RenameDevice());
        }
    }
}
