/*
 * Keeps the view model's credential check current as the user types a user name and password. On
 * every key event, both text boxes call ValidateCredentials, and Enter then calls HandleNextClick
 * if CanNextButton is true. The Cancel, Skip and Next buttons forward straight to the view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    public partial class LoginToSpeakerView : View
    {
        public LoginToSpeakerView()
        {
            InitializeComponent();
            this.Setup();
        }

        private void Setup()
        {
        }

        private void userNameBox_KeyEvent(object sender, KeyEventArgs e)
        {
           
            // Any exception from the cast or the view model is caught and dropped. A ViewModel of
            // another type therefore makes a key press do nothing, instead of raising an error.
            try
            {

                // A key whose name is a single character (letters A to Z) passes the literal
                // "true" in place of this box's text. Any other key passes the current text of
                // both boxes.
                if (e.Key.ToString().Count() == 1)
                {

                   (ViewModel as LoginToSpeakerViewModel).ValidateCredentials("true", this.passwordBox.Text);

                }

                else
                {
 
                    (ViewModel as LoginToSpeakerViewModel).ValidateCredentials(this.userNameBox.Text, this.passwordBox.Text);

                }


                
                // Enter submits only when the validation just run leaves CanNextButton set.
                if ((ViewModel as LoginToSpeakerViewModel).CanNextButton && e.Key == Key.Enter)
                {
                    (ViewModel as LoginToSpeakerViewModel).HandleNextClick();
                }

            }
            catch
            {

            }

        }

        private void passwordBox_KeyEvent(object sender, KeyEventArgs e)
        {
            try
            {
                // This mirrors the user-name handler with the roles swapped. Key.A gives "A"
                // (count 1), so "true" is passed as the password. Key.Enter gives "Enter" (count
                // 5), so the text of both boxes is passed.
                if (e.Key.ToString().Count() == 1)
                {

                    (ViewModel as LoginToSpeakerViewModel).ValidateCredentials(this.userNameBox.Text, "true");

                }

                else
                {

                    (ViewModel as LoginToSpeakerViewModel).ValidateCredentials(this.userNameBox.Text, this.passwordBox.Text);

                }

                if ((ViewModel as LoginToSpeakerViewModel).CanNextButton && e.Key == Key.Enter)
                {
                    (ViewModel as LoginToSpeakerViewModel).HandleNextClick();
                }

            }
            catch
            {

            }

        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as LoginToSpeakerViewModel).HandleCancelClick();
        }

        private void SkipButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as LoginToSpeakerViewModel).HandleSkipClick();
        }

        /// <summary>
        /// Unlike the Enter path, this does not check CanNextButton before calling HandleNextClick.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as LoginToSpeakerViewModel).HandleNextClick();
        }

    }
}
