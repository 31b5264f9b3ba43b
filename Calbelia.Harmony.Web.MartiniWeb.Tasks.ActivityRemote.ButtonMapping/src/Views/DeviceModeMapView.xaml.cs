using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Common.Controls;
using C1.Silverlight;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    public partial class DeviceModeMapView : View
    {
        /// <summary>
        /// The XAML puts the standard and guided button panels in the same grid row, so they
        /// overlap unless one is hidden. Both confirmation controls come after the panel border in
        /// LayoutRoot, so they draw on top of the whole screen.
        /// </summary>
        public DeviceModeMapView()
        {
            // Until this runs, the named elements from the XAML, such as the drop-downs and
            // buttons, are null.
            InitializeComponent();
        }

        protected void CreateAndSetupEmulator()
        {
        }

        private void ActivityModeMapView_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public DeviceModeMapViewModel DeviceModeMapViewModel
        {
            get { return ViewModel as DeviceModeMapViewModel; }
        }

        /// <summary>
        /// OK (Done in the guided set-up) saves the picked devices.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DeviceModeMapViewModel.HandleOkClick();
        }

        /// <summary>
        /// Cancel (Back in the guided set-up) asks first; a confirmed cancel leaves the mode buttons as they were.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            DeviceModeMapViewModel.HandleCancelClick();
        }

    }
}
