/*
 * Forwards Next and Cancel clicks to the HubModeFirmwareUpdateAvailableViewModel in the inherited
 * ViewModel property; the view holds no state itself.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class HubModeFirmwareUpdateAvailableView : View
    {
        /// <summary>
        /// InitializeComponent wires the named panels and buttons declared in the XAML.
        /// </summary>
        public HubModeFirmwareUpdateAvailableView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The as-cast gives null when ViewModel is unset or another type, so the call then throws
        /// NullReferenceException.
        /// </summary>
        private void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.HubModeFirmwareUpdateAvailableViewModel).NextButtonAction();
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.HubModeFirmwareUpdateAvailableViewModel).CancelButtonAction();
        }
    }
}
