/*
 * Turns clicks on a device panel's links into messages. Each handler publishes one new request
 * object through Messenger and returns. It passes nothing from the sender or event args, so what a
 * click does depends entirely on whatever subscribes to that message type.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class Harmony800DevicesUserControl : StatefulUserControl
    {
        public Harmony800DevicesUserControl()
        {
            // InitializeComponent loads the paired markup, so the links these handlers serve exist
            // only after it runs.
            InitializeComponent();
        }

        private void FavouriteChannelsLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new ManageFavoriteChannelRequest());
        }

        private void CustomizeRemoteLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new MolsonSettingsNavigationRequest());
        }

        private void DeleteDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new DeviceDeleteRequest());
        }

        private void DeviceDongleLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new SlideOutKeyboardDongleSwitchRequest());
        }

        private void LearnIrLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new LearnIrRequest());
        }

        private void DeviceLanguageLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new SlideOutKeyboardLanguageSwitchRequest());
        }

        /// <summary>
        /// Unlike the other handlers, this one is public, so code outside the control can also
        /// raise the rename request by calling it.
        /// </summary>
        public void RenameDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new RenameDevice());
        }
    }
}
