/*
 * Code-behind for the Watch TV activity introduction step, turning guided control buttons into
 * navigation. Next is resolved through the NavigationController, but Previous uses the fixed key
 * previous. A confirmed cancel either ends a Flask integration flow or navigates by the resolved
 * cancel key.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
	public partial class IntroToWatchTvActivityView : View
	{
		public IntroToWatchTvActivityView()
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
					// Unlike Next, this key is passed straight to Navigate without going through
					// ResolveNavigation.
					Navigate("previous");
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
			
			// A Flask integration flow is terminated through its helper; any other flow navigates
			// by the resolved cancel key.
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
