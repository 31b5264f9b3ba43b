/*
 * Code-behind for a wizard page that selects a device for an activity role. Next and Previous are
 * handled by the view model, while Cancel always opens a confirmation dialog first. After
 * confirmation, a flask integration flow ends through FlaskIntegrationHelper; otherwise the page
 * navigates along the "cancel" route resolved by the navigation controller.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    public partial class DeviceSelectorForActivityRoleView : View
    {
        public DeviceSelectorForActivityRoleView()
        {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            //unconditional display of the dialog window
            this.CancelConfirmControl.OpenConfirmationDialog();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as DeviceSelectorForActivityRoleViewModel).HandlePrevious();
        }

        /// <summary>
        /// Aborting the cancel leaves the page as it is.
        /// </summary>
        private void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {

            if(DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                // Returning here means the cancel navigation below is skipped in the flask flow.
                return;
            }

            Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "cancel"));
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as DeviceSelectorForActivityRoleViewModel).HandleNext();
        }
    }
}
