/*
 * Code-behind for a wizard page that selects an input through an embedded SelectInputUserControl.
 * At construction, it gives the page view model the user control's view model and links the
 * control's missing-input link to a popup, which the close button dismisses. The guided control
 * reports "Cancel", "Previous" or "Next" as a string. These map to a cancel confirmation or to
 * navigation through the navigation controller. Confirmed cancels follow the same flask-flow check
 * as the other wizard pages.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
    public partial class SelectInputView : View
    {
        public SelectInputView()
        {
            InitializeComponent();
            this.Setup();
        }

        private void Setup()
        {
            // Setup runs right after InitializeComponent, so the user control's model is handed
            // over only if ViewModel is already set at that point.
            if(this.ViewModel != null)
            {
                (this.ViewModel as SelectInputViewModel).SelectInputUserControlModel =
                    this.SelectInputUserControl.ViewModel as SelectInputUserControlModel;
            }
            // The link handler is attached whether or not ViewModel was set.
            this.SelectInputUserControl.MissingInputLink.Click += new RoutedEventHandler(MissingInputLink_Click);
        }

        private void MissingInputLink_Click(object sender, RoutedEventArgs e)
        {
            this.PopupControl.OpenDialog();
        }

        private void GuidedControl_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            // The strings are matched exactly and case-sensitively; any other value, including
            // null, falls to the default case and is ignored.
            switch(e.Value)
            {
                case "Cancel":
                    this.CancelConfirmControl.OpenConfirmationDialog();
                    break;

                case "Previous":
                    this.Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "previous"));
                    break;

                case "Next":
                    this.Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "next"));
                    break;

                default:
                    break;
            }
        }

        private void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {            
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // In the flask integration flow, the operation is terminated and no cancel navigation
            // follows.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }

            this.Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel, "cancel"));
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.PopupControl.CloseDialog();
        }
    }
}
