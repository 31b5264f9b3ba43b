/*
 * Code-behind for the activity summary step. The constructor links the embedded summary user
 * control's view model into the page's view model. Guided control events open the cancel dialog,
 * go back, add an activity, or choose a Next destination from the remote type, product
 * capabilities, enabled activities and home-control devices, groups and scenes. Buttons in the
 * activity confirmation dialog close it and may jump to sync.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views
{
	public partial class SummaryOfActivitiesView : View
	{
		#region Constructors
		public SummaryOfActivitiesView()
		{
			InitializeComponent();

			// Runs after InitializeComponent, which creates the named
			// SummaryOfActivitiesUserControl this method reads.
			InitializeUserControlViewModel();
		}
		#endregion
		
		#region Private Methods
		private void InitializeUserControlViewModel()
		{
			// When ViewModel is set it must be a SummaryOfActivitiesViewModel, or the cast gives
			// null and the assignment throws.
			if (ViewModel != null)
			{
				(ViewModel as SummaryOfActivitiesViewModel).SummaryOfActivitiesUserControlViewModel = SummaryOfActivitiesUserControl.ViewModel
					as UserControls.ViewModels.SummaryOfActivitiesUserControlModel;
			}
		}
		#endregion


		private void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
		{
			switch (e.Value)
			{
				case "Cancel":
					CancelConfirmControl.OpenConfirmationDialog();
					return;
				case "Previous":
					NavigateToPrevious();
					break;
				case "Next":
					// Branches are tested in order: Touch or Ultimate hub, then Harmony 350, then
					// Molson, then Android favorite mapping, and otherwise the controller resolves
					// next.
					if((GlobalState.IsActiveRemoteHarmonyTouch() || (GlobalState.ActiveRemote.Mode == (int)RemoteMode.Hub && GlobalState.IsHarmonyUltimateConfiguration)))
					{
						// Needs at least one activity that is both of Favorite type and enabled.
						if (GlobalState.Account.Activities.Any((a) => a.Type == ActivityType.Favorite && a.State == ActivityState.enabled))
						{
							if (GlobalState.Product.HasCapability(SupportedCapability.HcDeviceDeleting))
							{
								// Because && binds tighter than ||, this reads as (devices
								// non-null and non-empty) or scenes non-empty; for example no
								// devices but one scene still leads to hcMapView. The break leaves
								// the switch and skips FavNext.
								if (GlobalState.GetHCDevicesAndGroups(false) != null && GlobalState.GetHCDevicesAndGroups(false).Count > 0 || GlobalState.GetScenes("").Count > 0)
								{
									base.Navigate("hcMapView");
									break;
								}
							}
							// Reached when the HC deleting capability is missing or there are no
							// HC devices, groups or scenes.
							base.Navigate("FavNext");
						}
						else if (!GlobalState.GetValue<bool>("martiniWeb/WifiConnected") && GlobalState.IsActiveRemoteHarmonyTouch() && GlobalState.IsHarmonyExtenderConfiguration)
							Navigate("WiFiAlertView");
						else
						{
						    // Same device and scene test as the favorite branch, but without HC
						    // deleting support, or with nothing to map, it goes to skipToSync.
						    if (GlobalState.Product.HasCapability(SupportedCapability.HcDeviceDeleting))
						    {
						        if ((GlobalState.GetHCDevicesAndGroups(false) != null && GlobalState.GetHCDevicesAndGroups(false).Count > 0) || (GlobalState.GetScenes("").Count > 0))
						            Navigate("hcMapView");
						        else
						            Navigate("skipToSync");
						    }
                            else
						    Navigate("skipToSync");
						}

					}
					else if(GlobalState.IsActiveRemoteHarmony350())
                    {
                        // On a Harmony 350 the volume button map is shown only when the account
                        // devices are valid.
                        if(GlobalState.IsValidAccountDevices())
                            Navigate("volumebuttonmap");
                        else
                            Navigate("next");
                    }
					else if (GlobalState.IsActiveRemoteMolson() && GlobalState.Product.HasCapability(SupportedCapability.FavoriteActivityMapping))
					{
						// For Molson any enabled activity counts, whatever its type.
						if (GlobalState.Account.Activities.Any((a) => a.State == ActivityState.enabled))
							Navigate("MolsonActivityMap");
						else
							Navigate("skipToSync");
					}
					else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.AndroidFavoriteMapping))
					{
						// When verification is possible the view model decides where to go;
						// otherwise an enabled favorite leads to FavNext and anything else to
						// skipToSync.
						if (ActivityModeMapController.CanVerifyActivityMapNavigation)
						{
							(ViewModel as SummaryOfActivitiesViewModel).VerifyActivityMapNavigation();
						}
						else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.AndroidFavoriteMapping))
						{
							if (GlobalState.Account.Activities.Any((a) => a.Type == ActivityType.Favorite && a.State == ActivityState.enabled)) Navigate("FavNext");
							else
							{
								Navigate("skipToSync");
							}
						}
					}
					else
					{
						// Remotes that match none of the branches above get the destination that
						// the controller resolves for next.
						Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "next"));
					}
					break;

				case "AddNew":
					Navigate("AddGenericActivity");
					break;
			}
		}

		private void NavigateToPrevious()
		{
			// Example: 0 migrated and 2 discarded activities skips the activity intro and goes to
			// previousSkipActivityIntro; only both counts at 0 gives previous.
			if (GlobalState.MemberWebDevices_MigratedActivitiesCount > 0 || GlobalState.MemberWebDevices_DiscardedActivitiesCount > 0)
				Navigate("previousSkipActivityIntro");
			else
				Navigate("previous");
		}
		
		private void CancelConfirmControl_CancelAborted(object sender, System.EventArgs e)
		{
			
		}

		private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
		{
			// The flag is set before logout runs, the same order used when cancelling from the
			// activities intro.
			StateFactory.GetStateInstance(StateType.GlobalState).SetState("DoNotLogin",true);
			new SharedEvents().logout();
		}

		private void TempNext_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			// The element is hidden while Control is held as the pointer enters and shown again on
			// any other entry.
			if (Keyboard.Modifiers == ModifierKeys.Control)
			{
				(sender as FrameworkElement).Opacity = 0;
			}
			else
				(sender as FrameworkElement).Opacity = 1;
		}

		private void TempNext_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Uses the key skipsync, which is a different key from skipToSync used elsewhere in
			// this view.
			Navigate("skipsync");
		}

		private void AddActivity_Click(object sender, EventArgs e)
		{
			// Only closes the dialog, leaving the user on this page.
			ActivityConfirmControl.CloseDialog();
		}

		private void Sync_Click(object sender, EventArgs e)
		{
			// The dialog is closed before navigating to sync.
			ActivityConfirmControl.CloseDialog();
			Navigate("skipToSync");
		}

	}
}
