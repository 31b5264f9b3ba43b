/*
 * Shows an alert with Continue and Cancel buttons. Each button's handler casts ViewModel to
 * MobileActivityAlertViewModel and calls the matching handler, so the view holds no state of its
 * own.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views {
    using Library.WFM.Silverlight.Views;

    public partial class MobileActivityAlertView : View {
        /// <summary>
        /// Only loads the XAML; its buttons hand on to the view model.
        /// </summary>
        public MobileActivityAlertView() {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            (ViewModel as ViewModels.MobileActivityAlertViewModel).HandleCancelButtonClick();
        }

        private void ContinueButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            (ViewModel as ViewModels.MobileActivityAlertViewModel).HandleContinueButtonClick();
        }
    }
}
