/*
 * Code-behind for sign-in: each button forwards to the LoginViewModel. The view navigates on its
 * own only to "forgotPassword" or to the outcome the view model raises through LoginCompleted, and
 * that event is handled only while Activate has attached it.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    /// <summary>
    /// The sign-in view. Its view model signs in and raises LoginCompleted with the outcome to go
    /// to; an empty outcome keeps the view (a failed sign-in shows its text).
    /// </summary>
    public partial class LoginView : View
    {
        public LoginView()
        {
            InitializeComponent();
        }

        public override void Activate(bool activate)
        {
            LoginViewModel viewModel = this.ViewModel as LoginViewModel;
            // A view model of another type skips the event wiring, but base activation still runs.
            if (viewModel != null)
            {
                // Detaching first keeps at most one subscription, so activating twice does not
                // navigate twice for one result. After deactivation no handler remains, so a late
                // result no longer navigates from this view.
                viewModel.LoginCompleted -= ViewModel_LoginCompleted;
                if (activate)
                {
                    viewModel.LoginCompleted += ViewModel_LoginCompleted;
                }
            }
            base.Activate(activate);
        }

        private void ViewModel_LoginCompleted(object sender, EventArgs<string> e)
        {
            // A null Value is treated like an empty one and leaves the view in place.
            if (!string.IsNullOrEmpty(e.Value))
            {
                Navigate(e.Value);
            }
        }

        private void SignInButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).Authenticate();
        }

        private void CreateAccountButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).CreateNewAccount();
        }

        private void ClearCreateAccountButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).ClearCreateNewAccount();
        }

        /// <summary>
        /// This link navigates directly by outcome name rather than going through the view model.
        /// </summary>
        private void ForgotPasswordLink_Click(object sender, RoutedEventArgs e)
        {
            Navigate("forgotPassword");
        }

        private void LoginErrorInfoCloseButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).HandleLoginErrorInfoClose();
        }

        private void SendEmailLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).Login_ResetPassword_SendEmail_Click();
        }

        private void LoginResetPwdInfoCloseButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).HandleLoginResetPwdInfoClose();
        }

        private void TryAgainButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).HandleTryAgainClicked();
        }

        /// <summary>
        /// Cancel on the error dialog is left to the view model; nothing here navigates.
        /// </summary>
        private void ErrorDialogCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as LoginViewModel).HandleCancelClicked();
        }
    }
}
