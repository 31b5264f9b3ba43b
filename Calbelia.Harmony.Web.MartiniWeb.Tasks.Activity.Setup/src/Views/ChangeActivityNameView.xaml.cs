/*
 * Lets the user change an activity's name. Each handler casts ViewModel to
 * ChangeActivityNameViewModel and forwards the call, passing along the sender and event args where
 * the handler has them. Cancel is the one exception: it goes through a confirmation control, and
 * only that control's confirmed event reaches the view model.
 */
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

        /// <summary>
        /// If ViewModel is not a ChangeActivityNameViewModel, the as-cast yields null and this call
        /// throws NullReferenceException.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e) {
            (ViewModel as ViewModels.ChangeActivityNameViewModel).HandleNextButtonClick();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e) {
            (ViewModel as ViewModels.ChangeActivityNameViewModel).HandlePreviousButtonClick();
        }

        /// <summary>
        /// Cancel asks first; a confirmed cancel is the view model's.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e) {
            (ViewModel as ViewModels.ChangeActivityNameViewModel).CancelConfirmControl_CancelConfirmed(sender, e);
        }

        /// <summary>
        /// This view passes the key event on unchanged and does no key filtering of its own.
        /// </summary>
        private void ActivityNameTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            (ViewModel as ViewModels.ChangeActivityNameViewModel).ActivityNameTextBox_KeyDown(sender, e);
        }
    }
}
