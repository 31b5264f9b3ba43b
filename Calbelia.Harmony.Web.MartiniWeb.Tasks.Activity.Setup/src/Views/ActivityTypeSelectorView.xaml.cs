namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

    /// <summary>
    /// AvailableActivities View implementation class.
    /// </summary>
    public partial class ActivityTypeSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityTypeSelectorView"/> class.
        /// </summary>
        public ActivityTypeSelectorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the cancel is aborted.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// Event argument.
        /// </param>
        private void CancelConfirmControl_CancelAborted(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// When the cancel is confirmed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// Event argument.
        /// </param>
        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            // Inside an integration flow, cancelling ends the whole operation. Otherwise the
            // navigation controller picks the page mapped to the "cancel" action.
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
        /// When the activity selection change.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// Event argument.
        /// </param>
        private void AvailableActivities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ActivityTypeSelectorViewModel)this.ViewModel).SelectedActivity = AvailableActivities.SelectedItem as Web.Data.Web.Activity;
        }

        #region Event Handlers

        /// <summary>
        /// handles what happens when cancel button is clicked
        /// </summary>
        /// <param name="sender">object carrying the event. Cancel Button</param>
        /// <param name="e">Event Arguments</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Only guided mode asks the user to confirm. Otherwise the confirmed handler runs at
            // once, so both paths leave through the same exit logic.
            if (GlobalState.GetValue<bool>("/martiniWeb/isGuided") == true)
            {
                this.CancelConfirmControl.OpenConfirmationDialog();
            }
            else
            {
                this.CancelConfirmControl_CancelConfirmed(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
