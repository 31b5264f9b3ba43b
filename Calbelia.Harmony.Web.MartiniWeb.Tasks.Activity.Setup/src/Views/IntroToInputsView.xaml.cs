/*
 * Code-behind for the introduction-to-inputs step, mapping guided control buttons to the logical
 * keys previous, next and cancel. The view's NavigationController resolves each key into a
 * destination for the current view model, so no target is fixed in this view. Cancel first opens a
 * confirmation dialog. Once confirmed, a Flask integration flow is ended through its helper
 * instead of being navigated.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
	public partial class IntroToInputsView : View
	{

		public IntroToInputsView()
		{
			InitializeComponent();
		}

		private void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
		{
			switch(e.Value)
			{
				case "Cancel":
					CancelConfirmControl.OpenConfirmationDialog();
					return;
				case "Previous":
					// ResolveNavigation receives the view model along with the key, so the same
					// key can lead to different views depending on that model.
					Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "previous"));
					break;
				case "Next":
					Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "next"));
					break;
			}

		}
		
		private void CancelConfirmControl_CancelAborted(object sender, System.EventArgs e)
		{

		}

		private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
		{
			// In a Flask integration flow the operation is terminated and no cancel navigation
			// happens.
			if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "cancel"));
            }
		}

	}
}
