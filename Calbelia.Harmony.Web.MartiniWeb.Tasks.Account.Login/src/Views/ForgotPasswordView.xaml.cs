/*
 * Wires up the forgotten-password view's buttons. Cancel navigates by the outcome "cancel", Next
 * has the view model fetch the password question, and the info popup's OK is passed to the view
 * model.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    /// <summary>
    /// The forgotten password's first step: the e-mail whose security question the next view asks.
    /// </summary>
    public partial class ForgotPasswordView : View
    {
        public ForgotPasswordView()
        {
            InitializeComponent();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Navigate("cancel");
        }

        /// <summary>
        /// The button's ActionCompleted is passed as a callback, so the button finishes only when
        /// the view model calls it back.
        /// </summary>
        private void ButtonNext_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ForgotPasswordViewModel).GetPasswordQuestion(() => this.ButtonNext.ActionCompleted());
        }

        private void InfoPopupOkButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ForgotPasswordViewModel).HandleInfoPopupOkClick();
        }
    }
}
