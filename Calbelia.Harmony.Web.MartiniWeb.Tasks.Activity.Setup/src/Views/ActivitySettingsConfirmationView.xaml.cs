using System.Windows;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    /// <summary>
    /// Implements the Add Activity Confirmation View
    /// </summary>
    public partial class ActivitySettingsConfirmationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivitySettingsConfirmationView"/> class.
        /// </summary>
        public ActivitySettingsConfirmationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Activates the specified activate.
        /// </summary>
        /// <param name="activate">The activate.</param>
        public override void Activate(bool activate)
        {
            // The base activation runs first in both cases. The handlers below then follow the new
            // state.
            base.Activate(activate);
            // BlockUI and ReleaseUI are attached while the view is active and detached when it is
            // not, so this view suspends or resumes the UI only while active. Removing a newly
            // created delegate works because delegates for the same target and method compare
            // equal.
            if (activate == true)
            {
                (this.ViewModel as ActivitySettingsConfirmationViewModel).BlockUI += new System.EventHandler(this.ActivitySettingsConfirmationViewModel_BlockUI);
                (this.ViewModel as ActivitySettingsConfirmationViewModel).ReleaseUI += new System.EventHandler(this.ActivitySettingsConfirmationViewModel_ReleaseUI);
                (this.ViewModel as ActivitySettingsConfirmationViewModel).OnShowActivityUpdateConfimationPopup += new System.EventHandler<System.EventArgs>(this.ActivitySettingsConfirmationView_OnShowActivityUpdateConfimationPopup);
            }
            else
            {
                (this.ViewModel as ActivitySettingsConfirmationViewModel).BlockUI -= new System.EventHandler(this.ActivitySettingsConfirmationViewModel_BlockUI);
                (this.ViewModel as ActivitySettingsConfirmationViewModel).ReleaseUI -= new System.EventHandler(this.ActivitySettingsConfirmationViewModel_ReleaseUI);
                (this.ViewModel as ActivitySettingsConfirmationViewModel).OnShowActivityUpdateConfimationPopup -= new System.EventHandler<System.EventArgs>(this.ActivitySettingsConfirmationView_OnShowActivityUpdateConfimationPopup);
            }
        }

        /// <summary>
        /// ActivitySettingsConfirmationViews the on show activity update confimation popup.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ActivitySettingsConfirmationView_OnShowActivityUpdateConfimationPopup(object sender, System.EventArgs e)
        {
            // The view model has no access to the popup control, so it raises an event and the
            // view opens the dialog.
            ActivityUpdateConfirmationPopupControl.OpenDialog();
        }

        private void UpdateActivityAndProfileButton_Click(object sender, RoutedEventArgs e)
        {
            ActivityUpdateConfirmationPopupControl.CloseDialog();
            (this.ViewModel as ActivitySettingsConfirmationViewModel).HandleUpdateAcitivityStateAndProfileClick();
        }

        #region Event Handlers

        /// <summary>
        /// When the cancellation is aborted.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void CancelConfirmControl_CancelAborted(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// When the cancellation is confirmed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event argument.
        /// </param>
        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            // Inside an integration flow, cancelling ends the whole operation. Otherwise the
            // navigation controller resolves the page for "cancel".
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                this.Navigate(ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "cancel"));
            }
        }

        /// <summary>
        /// Handles what happens when Cancel button is clicked.
        /// </summary>
        /// <param name="sender">
        /// The cancel button object which carried this event.
        /// </param>
        /// <param name="e">
        /// The Events argument.
        /// </param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // This page always asks for confirmation, whether or not the wizard is in guided mode.
            this.CancelConfirmControl.OpenConfirmationDialog();
        }

        /// <summary>
        /// handles what happens when previous button is clicked
        /// </summary>
        /// <param name="sender">object carrying the event. Previous Button</param>
        /// <param name="e">Event Arguments</param>
        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            // The target page for "previous" comes from the navigation controller, not from this
            // view.
            this.Navigate(ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "previous"));
        }

        /// <summary>
        /// Handels the UI related resource when block UI event recives
        /// </summary>
        /// <param name="sender">Object carrying the event</param>
        /// <param name="e">Event Argument</param>
        private void ActivitySettingsConfirmationViewModel_BlockUI(object sender, System.EventArgs e)
        {
            // Each suspension here must be balanced by a ReleaseUI event from the view model,
            // which calls ResumeUI.
            UIStateHelper.SuspendUI();
        }

        /// <summary>
        /// Handels the UI related resource when release UI event recives
        /// </summary>
        /// <param name="sender">Object carrying the event</param>
        /// <param name="e">Event Argument</param>
        private void ActivitySettingsConfirmationViewModel_ReleaseUI(object sender, System.EventArgs e)
        {
            // Undoes the suspension made by the BlockUI handler.
            UIStateHelper.ResumeUI();
        }

        #endregion
    }
}
