namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    using System;
    using System.Windows;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
    using Calbelia.Harmony.Web.Data.Web;
    using Common;

    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;

    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

    /// <summary>
    /// Active Input Implementation Class
    /// </summary>
    public partial class ActiveInputView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveInputView"/> class.
        /// </summary>
        public ActiveInputView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view manager gives the view its view model after the constructor: Setup needs it, and the named user
        /// control and its link, which InitializeComponent creates.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Setup();
        }

        /// <summary>
        /// Binds viewmodel objects to view objects
        /// </summary>
        private void Setup()
        {
            // The user control's view model is handed to the page view model only when the page
            // has one.
            if (this.ViewModel != null)
            {
                (this.ViewModel as ActiveInputViewModel).ActiveInputUserControlModel = (this.ActiveInputUserControl as StatefulUserControl).ViewModel as ActiveInputUserControlModel;
            }
            // This is wired outside the null check, so the missing-input link opens the popup even
            // without a page view model.
            this.ActiveInputUserControl.MissingInputLink.Click += new RoutedEventHandler(this.MissingInputLink_Click);
        }

        /// <summary>
        /// Missings the input link_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MissingInputLink_Click(object sender, RoutedEventArgs e)
        {
            PopupControl.OpenDialog();
        }

        /// <summary>
        /// Handles the GuidedContent Operation Complete regarding the user action performed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The EventArgs.
        /// </param>
        private void GuidedControl_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            // The guided control reports the pressed button as a string. The cases must match
            // those strings exactly, and any other value is ignored.
            string action = e.Value;
            switch (action)
            {
                case "Cancel":
                    {
                        // Cancel always asks for confirmation here. The confirmed handler then
                        // leaves the wizard or ends the integration flow.
                        this.CancelConfirmControl.OpenConfirmationDialog();
                        break;
                    }

                case "Previous":
                    {
                        // Navigation targets are resolved by the controller from the action name.
                        this.Navigate(ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "previous"));
                        break;
                    }

                case "Next":
                    {
                        this.Navigate(ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "next"));
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        #region Event Handlers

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
            // Inside an integration flow, cancelling ends the whole operation instead of
            // navigating to the page mapped to "cancel".
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                this.Navigate(ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "cancel"));
            }
        }

        #region PopUp Handlers

        /// <summary>
        /// Handles the Click event of the CloseButton control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the popup opened from the missing-input link.
            PopupControl.CloseDialog();
        }

        #endregion

        #endregion
    }
}
