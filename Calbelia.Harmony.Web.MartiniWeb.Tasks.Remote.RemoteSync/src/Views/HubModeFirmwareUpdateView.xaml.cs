/*
 * Code-behind for a firmware update view whose done button passes control to the view model's
 * DoneButtonAction.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class HubModeFirmwareUpdateView : View
    {
        public HubModeFirmwareUpdateView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relies on ViewModel being a HubModeFirmwareUpdateViewModel when the button is clicked.
        /// </summary>
        private void DoneButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.HubModeFirmwareUpdateViewModel).DoneButtonAction();
        }
    }
}
