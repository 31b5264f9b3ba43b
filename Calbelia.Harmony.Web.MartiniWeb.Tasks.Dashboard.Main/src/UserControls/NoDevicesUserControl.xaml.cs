/*
 * Panel shown when no devices exist. Its add link picks a navigation target from the selected tab
 * of a view model that the owner assigns. Its IP-scan link clears the stored device match before
 * requesting the IP scan page.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class NoDevicesUserControl : UserControl
    {
        /// <summary>
        /// The constructor does not set this field. The owner must assign it before the add link is
        /// clicked, or the handler throws a NullReferenceException.
        /// </summary>
        public DevicesControlViewModel DevicesControlViewModel;

        public NoDevicesUserControl()
        {
            this.InitializeComponent();
        }

        private void AddDeviceLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Tab index 1 leads to "AddHomeControl"; any other index, including 0, leads to
            // "addDevice".
            if (DevicesControlViewModel.TabSelectedTabIndex == 1)
            {
                Messenger.Publish(new WFMNavigationRequest("AddHomeControl"));
            }
            else
            {
                Messenger.Publish(new WFMNavigationRequest("addDevice"));
            }
        }

        private void ManageIPScanDeviceHyperlinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The cast gives the null a type for SetValue. Clearing the key first means no earlier
            // match is left stored when the scan page opens.
            GlobalState.SetValue("/martiniWeb/SelectedDeviceMatch", (PublicDeviceSearchMatch)null);
            Messenger.Publish(new IpScanNavigationRequest { NavigateToIpScanOnly = true });
        }
    }
}
