using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class DelaySettingsView : View
    {
        /// <summary>
        /// Loads the XAML; the fields are bound to the view model's delays, and the buttons and
        /// the two confirmations hand on to its handlers.
        /// </summary>
        public DelaySettingsView()
        {
            InitializeComponent();
        }

        private DelaySettingsViewModel DelaySettingsViewModel
        {
            get { return ViewModel as DelaySettingsViewModel; }
        }

        private void PowerOnDelayTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            DelaySettingsViewModel.HandlePowerOnDelayValueChanged();
        }

        /// <summary>
        /// The clicked button names the delay to restore; the confirmation asks first.
        /// </summary>
        private void RestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            DelaySettingsViewModel.CurrentRestoreButton(sender, e);
            RestoreDefaultConfirmControl.OpenDialog();
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            RestoreDefaultConfirmControl.CloseDialog();
            DelaySettingsViewModel.RestoreDefaultDelayAction();
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            RestoreDefaultConfirmControl.CloseDialog();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        /// <summary>
        /// The dashboard's settings of a device (the returning user's flow) leave through the view
        /// model's cancel, which puts back a delay restored on this visit; the add device flows
        /// end the task.
        /// </summary>
        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            if (GlobalState.IsReturningUserFlow)
            {
                DelaySettingsViewModel.CancelButton_Click();
            }
            else
            {
                DelaySettingsViewModel.HandleCancelConfirmed();
            }
        }

        private void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
            DelaySettingsViewModel.HandleCancelAborted();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            DelaySettingsViewModel.HandlePreviousAction();
        }

        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            DelaySettingsViewModel.HandleFinishAction();
        }
    }
}
