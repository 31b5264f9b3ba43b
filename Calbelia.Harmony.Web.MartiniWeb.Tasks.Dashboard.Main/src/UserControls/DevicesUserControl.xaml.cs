/*
 * Code-behind for a device panel: each link handler publishes one request message through the
 * shared Messenger instead of acting on the page itself, so what happens next is up to whatever
 * subscribes to that message type. No constructor arguments or properties are set on the messages
 * here.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class DevicesUserControl : UserControl
    {
        public DevicesUserControl()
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

        public void RenameDeviceLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This handler is public, unlike the others, so code holding the control can also
            // trigger the rename request directly.
            Messenger.Publish(new RenameDevice());
        }
    }
}
