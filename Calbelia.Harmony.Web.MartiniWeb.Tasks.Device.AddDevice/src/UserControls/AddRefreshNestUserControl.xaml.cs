/*
 * Code-behind that forwards the user's actions to an AddRefreshNestUserControlModel. The two
 * credential boxes ask the model to validate on each key event, a radio button marks its bound
 * House as opted, and each dialog button calls one Handle method on the model. The model is
 * reached by casting the inherited ViewModel property on every call, so these handlers need
 * ViewModel to be of that type.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using System.Diagnostics.CodeAnalysis;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class AddRefreshNestUserControl : StatefulUserControl
    {
        public AddRefreshNestUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts only when the sender is a RadioButton whose DataContext is a House. ResetHomeOpts
        /// runs before the new IsOpted value is written, and HouseNextButton is enabled after that.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if ((sender is RadioButton) && (((RadioButton)sender).DataContext is House))
            {
                // IsChecked is a nullable bool, so a null (indeterminate) state skips the update.
                if (((RadioButton)sender).IsChecked.HasValue)
                {
                    if (this.ViewModel is AddRefreshNestUserControlModel)
                    {
                        (this.ViewModel as AddRefreshNestUserControlModel).ResetHomeOpts();
                    }
                    (((RadioButton)sender).DataContext as House).IsOpted = ((RadioButton)sender).IsChecked.Value;
                    HouseNextButton.IsEnabled = true;
                }
            }

        }

        private void userNameBox_KeyEvent(object sender, KeyEventArgs e)
        {
            try
            {
                // A key whose name is one character, such as Key.A giving "A", passes the literal
                // "true" in place of the user name. A longer name, such as "Back", passes the
                // box's current text. The empty catch swallows every exception, including a null
                // ViewModel.
                if (e.Key.ToString().Count<char>() == 1)
                {
                    (ViewModel as AddRefreshNestUserControlModel).ValidateCredentials("true", passwordBox.Text);
                }
                else
                {
                    (ViewModel as AddRefreshNestUserControlModel).ValidateCredentials(userNameBox.Text, passwordBox.Text);
                }
            }
            catch { }

        }

        private void passwordBox_KeyEvent(object sender, KeyEventArgs e)
        {
            try
            {
                // Mirrors the user name handler, but here the literal "true" replaces the
                // password.
                if (e.Key.ToString().Count<char>() == 1)
                {
                    (ViewModel as AddRefreshNestUserControlModel).ValidateCredentials(userNameBox.Text, "true");
                }
                else
                {
                    (ViewModel as AddRefreshNestUserControlModel).ValidateCredentials(userNameBox.Text, passwordBox.Text);
                }
            }
            catch { }
        }


        /// <summary>
        /// The button handlers have no try block, so any exception from the model propagates.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddRefreshNestUserControlModel).HandleNextClick();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddRefreshNestUserControlModel).HandleCancelClick();
        }

        private void HouseNextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddRefreshNestUserControlModel).HandleHouseOkClick();
        }

        private void HouseCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddRefreshNestUserControlModel).HandleHouseCancelClick();
        }

        private void RetrieveFailOkButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddRefreshNestUserControlModel).HandleRetrieveFailOkClick();
        }

        private void FinishedOkButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddRefreshNestUserControlModel).HandleFinishedOkClick();
        }
    }
}
