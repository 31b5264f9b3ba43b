namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views {
    using System.Windows;
    using System.Windows.Controls;
    using Library.Common;
    using Library.WFM.Silverlight.Views;

    public partial class ChangeActivityNameView : View {
        /// <summary>
        /// Only loads the XAML; its buttons hand on to the view model.
        /// </summary>
        public ChangeActivityNameView() {
            InitializeComponent();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e) {
            (ViewModel as ViewModels.ChangeActivityNameViewModel).HandleNextButtonClick();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e) {
            (ViewModel as ViewModels.ChangeActivityNameViewModel).HandlePreviousButtonClick();
        }
    }
}
