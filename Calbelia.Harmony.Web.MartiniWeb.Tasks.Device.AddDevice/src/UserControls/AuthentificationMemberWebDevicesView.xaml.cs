/*
 * Code-behind for a sign-in step in which the user enters a login and password so their account's
 * remotes can be fetched. Button clicks, key presses and password edits are forwarded to the view
 * model held in ViewModel, which does the actual work. When that view model signals that account
 * info has been retrieved, the number of entries in GlobalState.MigratableAccounts decides which
 * of its three follow-up actions runs.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Library.Core.Controls;
    using Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;

    public partial class AuthentificationMemberWebDevicesView : GuidedContentUserControl
    {
        public AuthentificationMemberWebDevicesView()
        {
            // The named controls exist only after InitializeComponent, so it must run before any
            // of them are touched.
            this.InitializeComponent();
            this.TextBoxLogin.Loaded += new RoutedEventHandler(this.TextBoxLogin_Loaded);
            this.TextBoxLogin.Text = string.Empty;
            this.PasswordInput.Password = string.Empty;
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).Status = string.Empty;
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).OnAccountInfoRetrieved -= this.AuthentificationMemberWebDevicesViewModel_OnAccountInfoRetrievalCompleted;
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).OnAccountInfoRetrieved += this.AuthentificationMemberWebDevicesViewModel_OnAccountInfoRetrievalCompleted;
        }

        private void TextBoxLogin_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs each time the login box is loaded, so a reused view opens with focus on the
            // login and with empty fields and status.
            this.TextBoxLogin.Focus();
            this.TextBoxLogin.Text = string.Empty;
            this.PasswordInput.Password = string.Empty;
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).Status = string.Empty;
        }

        private void AuthentificationMemberWebDevicesViewModel_OnAccountInfoRetrievalCompleted(object sender, EventArgs e)
        {
            // With one account the user confirms the single result, with more than one the flow
            // moves on to choose, and with zero it takes the no-remotes path.
            if (GlobalState.MigratableAccounts.Count == 1)
            {
                (this.ViewModel as AuthentificationMemberWebDevicesViewModel).SingleAccountInfoNavigationConfirmation();
            }
            else if (GlobalState.MigratableAccounts.Count > 1)
            {
                (this.ViewModel as AuthentificationMemberWebDevicesViewModel).NavigateAction();
            }
            else
            {
                (this.ViewModel as AuthentificationMemberWebDevicesViewModel).NoRemotesAction();
            }
        }

        /// <summary>
        /// Copies the password into the view model on every change, so the view model always holds
        /// the current value.
        /// </summary>
        private void PasswordInput_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).Password = this.PasswordInput.Password;
        }

        private void LoginToMemeberWeb(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).HandleImportClick();
        }

        private void MultiRemoteOkClick(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).HandleMultiRemoteOk();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AuthentificationMemberWebDevicesViewModel).CloseView();
        }

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the import button, but only once something is typed in the login
            // box.
            if (e.Key == Key.Enter)
            {
                if (!string.IsNullOrEmpty(TextBoxLogin.Text))
                {
                    // A Silverlight TextBox pushes its bound Text to the source only on lost focus
                    // by default, so the binding is flushed here to let the view model see the
                    // typed login before the import runs.
                    var expression = (sender as Control).GetBindingExpression(TextBox.TextProperty);
                    // The expression is null when the sender's Text has no binding.
                    if (expression != null)
                        expression.UpdateSource();
                    (this.ViewModel as AuthentificationMemberWebDevicesViewModel).HandleImportClick();
                }
            }
        }
    }
}
