using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    /// <summary>
    /// My harmony authentication user control
    /// </summary>
    public partial class MyharmonyAuthenticationUserControl
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the MyharmonyAuthenticationUserControl class
        /// </summary>
        public MyharmonyAuthenticationUserControl()
        {
            // The component must be initialized before the view model is used, since the view
            // model is reached through this control.
            InitializeComponent();

            ((MyharmonyAuthenticationUserControlViewModel)ViewModel).OnAccountInfoRetrieved -= new EventHandler<EventArgs>(MyharmonyAuthenticationViewModel_OnAccountInfoRetrievalCompleted);
            ((MyharmonyAuthenticationUserControlViewModel)ViewModel).OnAccountInfoRetrieved += new EventHandler<EventArgs>(MyharmonyAuthenticationViewModel_OnAccountInfoRetrievalCompleted);
            // Focus is set once the text box is loaded; calling Focus earlier, in the constructor,
            // would have no visible element to act on.
            TextBoxLogin.Loaded += new RoutedEventHandler(TextBoxLogin_Loaded);
        }
        #endregion Constructor

        #region Control Events
        /// <summary>
        /// Handles Loaded event of the TextBoxLogin
        /// </summary>
        private void TextBoxLogin_Loaded(object sender, RoutedEventArgs e)
        {
            TextBoxLogin.Focus();
        }

        /// <summary>
        /// Handles OnAccountInfoRetrieved event
        /// </summary>
        private void MyharmonyAuthenticationViewModel_OnAccountInfoRetrievalCompleted(object sender, EventArgs e)
        {
            // One migratable account asks the user to confirm, several go to the account picker,
            // and zero, including an empty list, take the no-remotes path.
            if (GlobalState.MigratableAccounts.Count == 1)
            {
                ((MyharmonyAuthenticationUserControlViewModel)ViewModel).SingleAccountInfoNavigationConfirmation();
            }
            else if (GlobalState.MigratableAccounts.Count > 1)
            {
                ((MyharmonyAuthenticationUserControlViewModel)ViewModel).NavigateAction();
            }
            else
            {
                ((MyharmonyAuthenticationUserControlViewModel)ViewModel).NoRemotesAction();
            }
        }

        /// <summary>
        /// Handles password change event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void PasswordInput_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).Password = PasswordInput.Password;
        }

        /// <summary>
        /// Handle login to memberweb event on myharmony screen click.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void LoginToMemeberWeb(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).ResetSocialData();
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).HandleSignInForImportClick();
        }
        /// <summary>
        /// Handle OK event on multiple account screen event to continue import
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void MultiRemoteOkClick(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).ResetSocialData();
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).HandleMultiRemoteOk();
        }
        /// <summary>
        /// Handle Back action click hyperlink
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).ResetSocialData();
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).CloseView();
        }
        /// <summary>
        /// Input Key Down check for key enter to handle click of login link
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Key event args</param>
        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits from either the login box or the password box, but only when a login
            // name has been typed.
            if (e.Key == Key.Enter && !string.IsNullOrEmpty(TextBoxLogin.Text))
            {
                //workaround to update the source if the enter is pressed before the textbox lost focus
                var be = (sender as Control).GetBindingExpression(TextBox.TextProperty);
                // Only a bound text box has a binding expression; the password box has none,
                // because its value reaches the view model through PasswordChanged.
                if (be != null)
                {
                    be.UpdateSource();
                }

                (ViewModel as MyharmonyAuthenticationUserControlViewModel).HandleSignInForImportClick();
            }
        }
        /// <summary>
        /// Handles oauth login for amazon. Calls the oauthSignIn function in view model to open up the authentication dialog.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        private void Login_Amazon_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).HandleLaunchOAuthSignIn("amazon");
        }

        /// <summary>
        /// Handles oauth login for facebook. Calls the oauthSignIn function in view model to open up the authentication dialog.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        private void Login_FaceBook_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).HandleLaunchOAuthSignIn("facebook");
        }

        /// <summary>
        /// Handles oauth login for google. Calls the oauthSignIn function in view model to open up the authentication dialog.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        private void Login_Google_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as MyharmonyAuthenticationUserControlViewModel).HandleLaunchOAuthSignIn("google");
        }

        #endregion Control Events
    }
}
