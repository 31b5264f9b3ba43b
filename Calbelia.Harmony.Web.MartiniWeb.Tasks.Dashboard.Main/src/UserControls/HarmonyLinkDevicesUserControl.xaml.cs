/*
 * Turns clicks on the device action links into messages published through Messenger. Each message
 * is a new parameterless request. The control holds no state of its own, and the FAQ link handler
 * performs no action.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class HarmonyLinkDevicesUserControl : UserControl
    {
        public HarmonyLinkDevicesUserControl()
        {
            InitializeComponent();
        }

        private void CustomizeRemoteLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new MolsonSettingsNavigationRequest());    
        }

        private void DeleteDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new DeviceDeleteRequest());        
        }

        private void FaqLink_Click(object sender, RoutedEventArgs e)
        {

        }

        private void LearnIrLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new LearnIrRequest());     
        }

        public void RenameDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new RenameDevice());                
        }
    }
}
