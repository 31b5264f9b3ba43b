using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class DeviceCommandRepeatsView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceCommandRepeatsView()
        {
            // The slider is bound to the view model's repeats; the buttons and the two
            // confirmations hand on to its handlers.
            this.InitializeComponent();
        }

        #endregion

        private DeviceCommandRepeatsViewModel DeviceCommandRepeatsViewModel
        {
            get { return ViewModel as DeviceCommandRepeatsViewModel; }
        }

        private void MinRepeatsRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            DeviceCommandRepeatsViewModel.CurrentRestoreButton(sender, e);
            RestoreDefaultConfirmControl.OpenDialog();
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            RestoreDefaultConfirmControl.CloseDialog();
            DeviceCommandRepeatsViewModel.RestoreDefaultDelayAction();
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
        /// model's cancel; the add device flows end the task.
        /// </summary>
        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            if (GlobalState.IsReturningUserFlow)
            {
                DeviceCommandRepeatsViewModel.CancelButton_Click();
            }
            else
            {
                DeviceCommandRepeatsViewModel.HandleCancelConfirmed();
            }
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            DeviceCommandRepeatsViewModel.HandlePreviousAction();
        }

        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            DeviceCommandRepeatsViewModel.HandleFinishAction();
        }
    }
}
