/*
 * Routes the user from the "select a device" prompt to other dashboard pages. Each link handler
 * publishes a navigation or action message through Messenger and does no navigation itself. Two
 * handlers read a DevicesControlViewModel that is assigned after construction. The IP-scan link
 * first clears a stored device match in GlobalState, then publishes its request.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class AskToSelectDeviceUserControl : UserControl
    {
        /// <summary>
        /// Assigned by the owning view after construction. The manage-device handler reads it
        /// without a null check, so it must be set before that link can be clicked.
        /// </summary>
        public DevicesControlViewModel DevicesControlViewModel;

        public AskToSelectDeviceUserControl()
        {
            InitializeComponent();
        }

        private void ManageDeviceHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Tab index 1 requests the "AddHomeControl" page. Every other index, including 0,
            // requests "addDevice".
            if (this.DevicesControlViewModel.TabSelectedTabIndex == 1)
            {
                Messenger.Publish(new WFMNavigationRequest("AddHomeControl"));
            }
            else
            {
                Messenger.Publish(new WFMNavigationRequest("addDevice"));
            }
        }

        private void ManageIPScanDeviceHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The stored match at this state path is cleared to null before the IP-scan-only
            // navigation message is published.
            GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);
            Messenger.Publish(new IpScanNavigationRequest() { NavigateToIpScanOnly = true });
        }

        private void AddMoreDevice_Click(object sender, RoutedEventArgs e)
        {
            if (this.DevicesControlViewModel != null)
            {
                try
                {
                    // The Device is the DataContext of the clicked link's parent StackPanel. If
                    // the sender is not a HyperlinkButton or its parent is not a StackPanel, the
                    // cast yields null and the dereference throws. The empty catch ignores that
                    // exception, so nothing further happens.
                    this.DevicesControlViewModel.SelectedControllableSpeaker = ((sender as HyperlinkButton).Parent as StackPanel).DataContext as Device;
                    this.DevicesControlViewModel.AddMoreDevice_Click(this, new RoutedEventArgs());
                }
                catch{ }
            }
        }
    }
}
