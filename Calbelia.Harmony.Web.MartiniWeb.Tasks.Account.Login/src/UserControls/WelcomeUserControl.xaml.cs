/*
 * Runs the welcome step of the login guided flow. It resolves its view model from the task service
 * locator and reacts to that view model's remote-detection events by filling in a shared
 * discrepancy popup and opening or closing it. All named elements are looked up with FindName at
 * the time they are needed. Changes in the connect-to-PC animation toggle a detection hint, and
 * leaving the remote selector turns animation looping back on. The remaining click handlers pass
 * alert interactions straight to the view model.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.UserControls
{
    /// <summary>
    /// welcome user control class
    /// </summary>
    public partial class WelcomeUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Set true when OpenDiscrepancyPopup opens the popup and false when CloseDiscrepancyPopup
        /// closes it.
        /// </summary>
        private bool IsConfirmationDialogOpen;

        /// <summary>
        /// constructor
        /// </summary>
        public WelcomeUserControl()
        {
            InitializeComponent();
            // The view model is fetched from the service locator, and the animation and detection
            // subscriptions below are made only if it is a WelcomeUserControlViewModel.
            this.ViewModel = Tasks.Account.Login.Data.TaskServiceLocator.Get<WelcomeUserControlViewModel>();

            var welcomeViewModel = this.ViewModel as WelcomeUserControlViewModel;

            if (welcomeViewModel != null)
            {
                ConnectToPCAnimation connectToPCAnimation = this.FindName("connectToPCAnimation") as ConnectToPCAnimation;
                connectToPCAnimation.CurrentAnimationChanged += new EventHandler<EventArgs>(currentAnimation_CurrentAnimationChanged);

                welcomeViewModel.OnMemberWebRemoteFound += new EventHandler(welcomeUserControlViewModel_OnMemberWebRemoteFound);
                welcomeViewModel.OnRemoteDetectErrorFound += new EventHandler(welcomeUserControlViewModel_OnRemoteDetectErrorFound);
                welcomeViewModel.OnRemoteUnplugged += new EventHandler(welcomeUserControlViewModel_OnRemoteUnplugged);
            }
        }

        void currentAnimation_CurrentAnimationChanged(object sender, EventArgs e)
        {
            IAnimation currentAnimation = (this.FindName("connectToPCAnimation") as ConnectToPCAnimation).CurrentAnimation;

            // The detection hint shows only for the two named animations, and any other animation
            // collapses it.
            if (currentAnimation.Name == "connectHarmonySmartControlAnimation" || currentAnimation.Name == "connectHarmonyHomeAnimation")
            {
                (this.FindName("HarmonySmartControlDetectText") as TextBlock).Visibility = Visibility.Visible;
            }
            else
            {
                (this.FindName("HarmonySmartControlDetectText") as TextBlock).Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// An unplugged remote closes the discrepancy popup, or it clears the busy indicator if the
        /// popup is not visible.
        /// </summary>
        private void welcomeUserControlViewModel_OnRemoteUnplugged(object sender, EventArgs e)
        {
            this.CloseDiscrepancyPopup();
        }

        /// <summary>
        /// welcome user controlViewModel _ OnMemberWebRemoteFound
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void welcomeUserControlViewModel_OnMemberWebRemoteFound(object sender, EventArgs e)
        {
            (this.FindName("OptionsPanel") as StackPanel).Visibility = Visibility.Visible;

            (this.FindName("WrongDeviceText2") as TextBlock).Text = Tasks_Account_Login_WelcomeUserControl.WrongDeviceText2;
            (this.FindName("WrongDeviceText1") as TextBlock).Text = Tasks_Account_Login_WelcomeUserControl.WrongMemeberWebText1;

            (this.FindName("WrongDeviceText4") as TextBlock).Text = Tasks_Account_Login_WelcomeUserControl.WrongMemberWebText4;            
            
            HyperlinkButton continueButton = this.FindName("MemeberWebDeviceDetectedLink") as HyperlinkButton;
            string noteStringForSriptedButton = Tasks_Account_Login_WelcomeUserControl.WrongMemberWebContinueLinkNoteText;

            // Splits the resource text around one <a>…</a> pair, so "Click <a>here</a> to
            // continue." yields "Click ", a button reading "here", and " to continue.". With
            // default options "." does not match a newline, so multi-line text fails to match.
            Match match = new Regex(@"^(.*)<a>(.*)</a>(.*)$").Match(noteStringForSriptedButton);
            if (match.Success)
            {
                (this.FindName("MemeberWebDeviceDetectedText1") as TextBlock).Text = match.Groups[1].Value;
                continueButton.Content = match.Groups[2].Value;
                (this.FindName("MemeberWebDeviceDetectedText2") as TextBlock).Text = match.Groups[3].Value;
            }
            else
            {
                // Without markup, the whole note becomes the button text and the two surrounding
                // text blocks keep whatever they held before.
                continueButton.Content = noteStringForSriptedButton;
            }
            (this.FindName("MemeberWebDeviceDetectedPanel") as StackPanel).Visibility = Visibility.Visible;

            // The popup opens only after all of its texts and panels have been set.
            this.OpenDiscrepancyPopup();
        }

        /// <summary>
        /// welcome user controlViewModel _ OnRemoteDetectErrorFound
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void welcomeUserControlViewModel_OnRemoteDetectErrorFound(object sender, EventArgs e)
        {
            (this.FindName("OptionsPanel") as StackPanel).Visibility = Visibility.Collapsed;

            (this.FindName("WrongDeviceText1") as TextBlock).Text = Tasks_Account_Login_WelcomeUserControl.NonSupportedDeviceText1;
            (this.FindName("WrongDeviceText2") as TextBlock).Text = Tasks_Account_Login_WelcomeUserControl.NonSupportedDeviceText2;

            // The same popup is reused for unsupported devices, with the options panel collapsed
            // here but made visible in the member-web case.
            this.OpenDiscrepancyPopup();
        }

        private void RemoteSelector_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ConnectToPCAnimation connectToPCAnimation = this.FindName("connectToPCAnimation") as ConnectToPCAnimation;

            // Leaving the selector sets the connect animation to loop again.
            connectToPCAnimation.IsLooping = true;
        }

        private void OpenDiscrepancyPopup()
        {
            Library.Core.Controls.PopupConfirmationControl discrepancyPopup = this.FindName("DiscrepancyDetectedPopup") as Library.Core.Controls.PopupConfirmationControl;
            // If the popup element is not found, nothing opens and the flag stays unchanged.
            if (discrepancyPopup != null)
            {
                this.IsConfirmationDialogOpen = true;
                discrepancyPopup.OpenDialog();
            }
        }

        private void CloseDiscrepancyPopup()
        {
            Library.Core.Controls.PopupConfirmationControl discrepancyPopup = this.FindName("DiscrepancyDetectedPopup") as Library.Core.Controls.PopupConfirmationControl;
            // The popup is closed only when it is visible; otherwise the busy indicator is hidden
            // instead.
            if (discrepancyPopup != null && discrepancyPopup.Visibility == Visibility.Visible)
            {
                this.IsConfirmationDialogOpen = false;
                discrepancyPopup.CloseDialog();
            }
            else
                UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Each of the three handlers passes its own position, "1", "2" or "3", to the same
        /// view-model method.
        /// </summary>
        private void HandleDiscontinuedSupportAlertExpandedContentClick1(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as WelcomeUserControlViewModel).HandleDiscontinuedSupportAlertExpandedContentClick("1");
        }

        private void HandleDiscontinuedSupportAlertExpandedContentClick2(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as WelcomeUserControlViewModel).HandleDiscontinuedSupportAlertExpandedContentClick("2");
        }

        private void HandleDiscontinuedSupportAlertExpandedContentClick3(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as WelcomeUserControlViewModel).HandleDiscontinuedSupportAlertExpandedContentClick("3");
        }

        /// <summary>
        /// Forwards the learn-more click on the discontinued-support alert to the view model.
        /// </summary>
        private void DiscontinuedSupportLearnMoreTextClick(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as WelcomeUserControlViewModel).HandleDiscontinuedSupportLearnMoreClicked();
        }

        /// <summary>
        /// Forwards the end-of-life alert click to the view model.
        /// </summary>
        private void HandleEOLAlertExpandedContentClick(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as WelcomeUserControlViewModel).HandleEOLAlertContentClick();
        }
    }
}
