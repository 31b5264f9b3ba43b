/*
 * Code-behind for the introduction-to-activities setup step, driven by the string that the guided
 * control reports in its OperationComplete event. Cancel only opens a confirmation dialog;
 * confirming it sets the global DoNotLogin flag and logs out. Previous picks a navigation key from
 * the active remote type, a stored dongle device and grouping support, while Next hands control to
 * the view model, which reloads the activity cache and navigates on.
 */
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
	public partial class IntroToActivitiesView : View
	{
		public IntroToActivitiesView()
		{
			InitializeComponent();
			this.Loaded += new RoutedEventHandler(View_Loaded);
		}

		private void View_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
		   
		}

		private void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
		{
			// Any value other than Cancel, Previous or Next is ignored.
			switch (e.Value)
			{
				case "Cancel":
					// Nothing navigates here; what happens next depends on the dialog raising
					// CancelConfirmed or CancelAborted.
					CancelConfirmControl.OpenConfirmationDialog();
					return;
				case "Previous":
					// The remote checks run in order and the first match wins, so a Harmony 350
					// remote goes to DeviceModeMapView even if the product also supports grouping.
					if (GlobalState.IsActiveRemoteHarmony800())
					{
						Calbelia.Harmony.Web.Data.Web.Device ravenswoodDevice = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("temp/DashboardDongleDevice");
						// A stored device with a null Id counts the same as no device and leads to
						// previousravenswood.
						if (ravenswoodDevice != null && ravenswoodDevice.Id != null)
						{
							Navigate("previousravenswoodlang");
						}
						else
						{
							Navigate("previousravenswood");
						}
					}

                    else if (GlobalState.IsActiveRemoteHarmony350())
                    {
                        Navigate("DeviceModeMapView");
                    }

					//Martini grouping
					else if ((GlobalState.Product.HasCapability(SupportedCapability.Grouping, false)) && GlobalState.HasMultipleHCDevicesForGrouping())
					{
						// Needs both the grouping capability and more than one HC device for
						// grouping; either one alone falls through to plain previous.
						Navigate("previousgroup");

					}
					else
					{
						Navigate("previous");

					}
					break;
				case "Next":
					(ViewModel as IntroToActivitiesViewModel).ReloadActivityCacheAndNavigateNext();
					break;
			}
		}

				
		private void CancelConfirmControl_CancelAborted(object sender, System.EventArgs e)
		{
			
		}

		private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
		{
			// The flag is written to global state before logout is called, so it is already set
			// while logout runs.
			StateFactory.GetStateInstance(StateType.GlobalState).SetState("DoNotLogin", true);
			new SharedEvents().logout();	
		}

	}
}
