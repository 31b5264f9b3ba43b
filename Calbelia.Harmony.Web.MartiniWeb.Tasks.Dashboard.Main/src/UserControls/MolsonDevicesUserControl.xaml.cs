/*
 * Molson device panel. At construction it picks the customize-remote description according to
 * which remote is active. Its link handlers then publish request messages through Messenger. Here
 * the customize link publishes MolsonSettingsNavigationRequest, where the other device panels
 * publish ButtonCustomizationRequest.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class MolsonDevicesUserControl : UserControl
    {
        public MolsonDevicesUserControl()
        {
            this.InitializeComponent();
            // This must run after InitializeComponent, which creates the named
            // CustomizeRemoteDescription element. The text is chosen only once, so if the active
            // remote changes later, the text does not follow until a new control is built.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                CustomizeRemoteDescription.Text = Tasks_Dashboard_Main_MolsonDevicesUserControl.ManageSettingsDescriptionForTempleton;
            }
            else
            {
                CustomizeRemoteDescription.Text = Tasks_Dashboard_Main_MolsonDevicesUserControl.ManageSettingsDescription;
            }
        }

        private void FavouriteChannelsLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new ManageFavoriteChannelRequest());
        }

        private void CustomizeRemoteLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new MolsonSettingsNavigationRequest());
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
            Messenger.Publish(new LearnIrRequest());
        }

        public void RenameDeviceLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new RenameDevice());
        }
    }
}
