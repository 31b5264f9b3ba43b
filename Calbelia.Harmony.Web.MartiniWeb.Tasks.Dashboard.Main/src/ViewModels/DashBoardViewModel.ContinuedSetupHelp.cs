using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

	/// <summary>
	/// Dashboard View model - Base view model for the dashboard view
	/// </summary>
	public partial class DashBoardViewModel : ViewModel
	{
		/// <summary>
		/// This helper method filters the content collection that contain ContinuedSetup scenario devices
		/// and sets the ContinuedSetUpHelpDevices collection property.
		/// </summary>
		/// <param name="devices">The set of devices</param>
		private void GetContinuedSetUpHelpDevices(ObservableCollection<Device> devices)
		{
			this.ContinuedSetUpHelpDevices = null;
			this.ContinuedSetUpHelpDevices = new ObservableCollection<Device>();

			foreach (Device newDevice in devices)
			{
				// Only devices with SetupState 2 or 3 are considered here; any other device can
				// enter the list only through the session check further down.
				if (newDevice.SetupState == 2 || newDevice.SetupState == 3)
				{
					if (newDevice.State == 3)
					{
						// A device in State 3 is kept only if it was already recorded in this
						// session, so one that was never seen in State 2 does not appear.
						if (GlobalState.DevicesFixedInActiveSession.Contains(newDevice.DeviceId))
						{
							//Sync healed state with current setup state health state as varri the synced healed satte can set to 1 even for 3
							this.ContinuedSetUpHelpDevices.Add(newDevice);
							// The device is added before SetHealedState runs, so it stays listed
							// whatever that call decides. A HealedSetupState set to 1 here moves
							// it into the group shown first below.
							SetHealedState(devices, newDevice);
						}
					}

					if (newDevice.State == 2 && HasValidSetupState(newDevice))
					{
						this.ContinuedSetUpHelpDevices.Add(newDevice);
						// Recording the id keeps the device listed on later calls in this session,
						// even after its State moves to 3. The set is cleared only when navigating
						// back to the remote gallery.
						GlobalState.DevicesFixedInActiveSession.Add(newDevice.DeviceId);
					}
				}

				// This picks up devices recorded earlier in the session that still have
				// HealedSetupState -1. The Contains check stops a device already added above from
				// being listed twice.
				if (newDevice.HealedSetupState.Equals(-1) && GlobalState.DevicesFixedInActiveSession.Contains(newDevice.DeviceId) && !ContinuedSetUpHelpDevices.Contains(newDevice))
				{
					ContinuedSetUpHelpDevices.Add(newDevice);
				}
			}

			// Both queries are lazy and read the collection built above. They run when the new
			// collection is constructed, before the property is replaced.
			var displayEarlierOnLoginDevices = ContinuedSetUpHelpDevices.Where(d => (d.HealedSetupState == 1 || d.HealedSetupState == -1));
			var devicesNeedsSync = ContinuedSetUpHelpDevices.Except(displayEarlierOnLoginDevices).OrderByDescending(d => d.SetupState);

			//This logic is to sort the devices, if the Healed State is 1,-1 alone, shows first followed by the others
			var continuesSetUpHelpDevices = displayEarlierOnLoginDevices.OrderByDescending(d => d.SetupState).ThenBy(d => d.HealedSetupState).Union(devicesNeedsSync);

			// Union keeps the first group's order and drops repeats. For example, (SetupState,
			// HealedSetupState) of (3,1), (3,-1), (2,1), (3,2) ends up as (3,-1), (3,1), (2,1),
			// then (3,2).
			this.ContinuedSetUpHelpDevices = new ObservableCollection<Device>(continuesSetUpHelpDevices);
		}

		/// <summary>
		/// This helper method sorts the continued setup help device list.
		/// </summary>
		/// <returns></returns>
		private IEnumerable<Device> SortContinuedSetupHelpDevices()
		{
			var faultyDevice = this.ContinuedSetUpHelpDevices.Where(d => d.HealedSetupState == 2 && d.SetupState == 2);
			var goneDevice = this.ContinuedSetUpHelpDevices.Where(d => d.HealedSetupState == 1 && d.SetupState == 2);
			var incorrectLangDevice = this.ContinuedSetUpHelpDevices.Where(d => d.HealedSetupState == -1 && d.SetupState == 2);
			var incorrectModelNumberDevice = this.ContinuedSetUpHelpDevices.Where(d => d.HealedSetupState == 3 && d.SetupState == 3);
			var needsSetupDeviceDevice = this.ContinuedSetUpHelpDevices.Where(d => d.HealedSetupState == -1 && d.SetupState == 3);
			var completeSetupDeviceWithHealthStatus3 = this.ContinuedSetUpHelpDevices.Where(d => d.HealedSetupState == 1 && d.SetupState == 1);

			var comparer = new DeviceComparer();
			var inValidResult = needsSetupDeviceDevice.Union(completeSetupDeviceWithHealthStatus3).Distinct(comparer);

			var faultyDevices = incorrectLangDevice.Union(goneDevice).Distinct(comparer);

			var needsSetupDeviceDevices = incorrectModelNumberDevice.Union(faultyDevice).Distinct(comparer);

			// The result order is (3,-1) and (1,1) first, then (2,-1) and (2,1), then (3,3) and
			// (2,2), as (SetupState, HealedSetupState). A device matching none of these six pairs
			// is left out.
			return inValidResult.Union(faultyDevices).Distinct(comparer).Union(needsSetupDeviceDevices).Distinct(comparer);
		}

		private void GetContinuouseHelpDevicesForIncorrectModelNumber(Device newDevice)
		{
			if (newDevice.State != 3)
			{
				this.ContinuedSetUpHelpDevices.Add(newDevice);
			}
		}

		private void GetContinuouseHelpDevicesForIncorrectLanguage(Device newDevice)
		{
			foreach (Device oldDevice in GlobalState.Account.Devices)
			{
				// The test on newDevice does not depend on oldDevice, so newDevice is added once
				// for each account device with State 2 and SetupState 3.
				if (oldDevice.State == 2 && oldDevice.SetupState == 3)
				{
					if (newDevice.State == 1 && newDevice.SetupState == 1)
					{
						this.ContinuedSetUpHelpDevices.Add(newDevice);
					}
				}
			}
		}

		/// <summary>
		/// Healed state is set to 1 in case if the device have the valid setup state HealedSetupState is 1 and SetupState is 2,3
		/// </summary>
		/// <param name="device">The device.</param>
		/// <returns>If the device has valid setup state returns true otherwise false</returns>
		private static bool HasValidSetupState(Device device)
		{
			// A HealedSetupState of -1 never counts as valid, whatever the SetupState.
			return device.HealedSetupState != -1 && (device.SetupState == 3 || device.SetupState == 2);
		}


		/// <summary>
		/// During the discovery sessions its possible that over the time the device which was
		/// identflied as in good condition or goes in bad condition either because of setup state
		/// (3 => 2) or health state (1 => 3) so sets the healed actual state forcefully.
		/// </summary>
		/// <param name="devices">The complete set of devices</param>
		/// <param name="device">Device where healed state to validated</param>
		private static void SetHealedState(ObservableCollection<Device> devices, Device device)
		{
			if (devices.Where(d => d.ContentProfileKey == d.ContentProfileKey || d.ContentProfileKey == (long)device.Id.Value)
			.OrderByDescending(d => (long)d.Id.Value).FirstOrDefault() != null)
			{
				device.HealedSetupState = 1;
			}
		}

		/// <summary>
		/// Handles the account sync required msg. Determines whether the remote sync is required
		/// & handles the further navigation if it is true.
		/// </summary>
		/// <param name="msg"> Message value that is triggered when the remote sync is required. </param>
		public void HandleAccountSyncRequired(AccountSyncRequiredMessage msg)
		{
			this.SetOverlayDisplay(msg);
			Messenger.Publish(new ChangeSyncButtonStateRequest { IsEnabled = true });

			// Checking if the remote is updated with the remote sync tool
			if (GlobalState.ActiveRemoteStateInfo != null && !GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote && GlobalState.Account.SyncRequired && GlobalState.Product.HasCapability(SupportedCapability.PDLibrarySynchronizationKey, false))
			{
				// Checking whether the skin is same for the remote communicator active unit and remote in the account.
				if (this.RemoteCommunicator != null && this.RemoteCommunicator.ActiveUnit != null)
				{
					// The config is pushed directly only when the connected unit reports the same
					// skin as the product in the account.
					if (string.Compare(GlobalState.Product.SkinId.ToString(), this.RemoteCommunicator.ActiveUnit.Skin) == 0)
					{
						// Notify the remote with the sync data.
						NotifyConfigChangeToRemote();
						// Returning here skips SetRemoteSyncRequired, because the change has just
						// been sent to the remote.
						return;
					}
				}

				// Need to send the config update to remote.
				GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote = false;
				// This is reached when no unit is connected or the skins differ, so the remote has
				// to be marked as needing a sync.
				SetRemoteSyncRequired();
			}
			else
			{
				// Need to send the config update to remote.
				SetRemoteSyncRequired();
			}
		}

		/// <summary>
		/// Method for navigate to remote gallery.
		/// </summary>
		public void NavigateToRemoteGallery()
		{
			if (GlobalState.ActiveRemoteStateInfo != null)
			{
				// These flags are reset so the next remote opened starts with a fresh
				// sync-conflict check.
				GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = false;
				GlobalState.ActiveRemoteStateInfo.SyncConflictCancelled = false;
			}

			// Clear the user wireless info the in state.
			SetStateValue<UserWirelessInfo>(StateType.InteractionState, "/martiniWeb/userWirelessInfo", null);

			GlobalState.SetValue("martiniWeb/PreviewDiscoveryFlow", false);
			GlobalState.SetValue("martiniWeb/PreviewDiscoveryConnectStatus", string.Empty);

			UIStateHelper.ShowBusy();
			this.UnSubscribeEvents();
			this.UnHookDSEvents();
			this.UnHookDSViewInactiveEvents();
			this.MenuItems.Clear();

			this.RemoteNameTitle = string.Empty;
			this.m_UnHookInActiveModeDSEvents = true;
			// Clearing this set means the continued-setup list starts empty on the next dashboard
			// visit.
			GlobalState.DevicesFixedInActiveSession.Clear();
			this.Navigate("RemoteGallery");
		}

		/// <summary>
		/// Sets the menu items.
		/// </summary>
		protected void SetMenuItems()
		{
			DashboardMenuManager.ResetDashboardMenuItems();
			this.MenuItems = new ObservableCollection<DashboardMenuItem>(DashboardMenuManager.GetRemoteBasedMenuItems());

			//Buttons Tool changed according product capability
			if (this.MenuItems != null)
			{
				if (GlobalState.IsProductSupportsMultiplePairing)
				{
					// The Buttons tab points to the guide control only for products that support
					// multiple pairing, and back to the plain control otherwise.
					var buttonMenuItemExists = this.MenuItems.FirstOrDefault(dm => dm.Name == DashboardTabName.Buttons && dm.Uri.Equals("ButtonsControl"));
					if (buttonMenuItemExists != null)
					{
						buttonMenuItemExists.Uri = "ButtonsGuideControl";
						// The collection instance is unchanged, so the change is announced
						// explicitly.
						this.RaisePropertyChanged("MenuItems");
					}
				}
				else
				{
					var buttonsGuideMenuItem = this.MenuItems.FirstOrDefault(dm => dm.Name == DashboardTabName.Buttons && dm.Uri.Equals("ButtonsGuideControl"));
					if (buttonsGuideMenuItem != null)
					{
						buttonsGuideMenuItem.Uri = "ButtonsControl";
						this.RaisePropertyChanged("MenuItems");
					}
				}
			}
		}

		/// <summary>
		/// Determines whether [is remote sync required completed] [the specified response].
		/// </summary>
		/// <param name="response">The response.</param>
		/// <param name="data">Response Data</param>
		protected void IsRemoteSyncRequiredCompleted(RemoteSyncRequiredResponse response, ResponseData data)
		{
			// Hide busy
			UIStateHelper.HideBusy();

			// Is the transaction status success?
			if (data != null && !data.Cancelled && data.Error == null)
			{
				// Get the remote sync require info from the respone & set it in global state
				GlobalState.Account.SyncRequired = response.IsRemoteSyncRequired;

				// A new sync requirement lets the conflict view be offered again.
				if (response.IsRemoteSyncRequired && GlobalState.ActiveRemoteStateInfo != null)
				{
					GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = false;
				}

				CheckSyncConflict();
			}
			else
			{
				ApplicationException applicationException = new ApplicationException
				{
					ErrorCode = CustomErrorCodes.DataError,
					CustomMessage = "Error during getting Sync Required Value : " + (data == null ? string.Empty : data.Error == null ? string.Empty : data.Error.Message ?? string.Empty)
				};

				// The busy indicator was already hidden above, so it does not stay on screen when
				// this throws.
				throw applicationException;
			}
		}

		/// <summary>
		/// Sets the remote title.
		/// </summary>
		private void SetRemoteTitle()
		{
			var remote = GlobalState.Account.ActiveRemote;
			// A DisplayIndex of 2 gives "Name (2)". A zero index or no active remote gives only
			// the product name.
			this.RemoteNameTitle = remote != null && remote.DisplayIndex > 0 ? string.Format("{0} ({1})", GlobalState.Product.DisplayName, remote.DisplayIndex) : GlobalState.Product.DisplayName;
		}

		/// <summary>
		/// Check the remote sync requirement.
		/// </summary>
		private void CheckAccountSyncRequired()
		{
			UIStateHelper.ShowBusy();
			// The server is asked only while no sync is known to be required. The busy indicator
			// is then hidden in the completion callback.
			if (!GlobalState.Account.SyncRequired && this.WebCompileManager != null)
			{
				this.WebCompileManager.IsRemoteSyncRequiredAsync(GlobalState.ActiveRemote.Id, this.IsRemoteSyncRequiredCompleted, null);
			}
			else
			{
				UIStateHelper.HideBusy();
				this.CheckSyncConflict();
			}
		}

		/// <summary>
		/// Validates if the sync conflict check view should be loaded
		/// </summary>
		/// <param name="syncConflictBlockerMode"> Flag to send the gate keeper mode to PreviewDiscovery flow </param>
		private void CheckSyncConflict(bool syncConflictBlockerMode = false)
		{
			// Nothing is checked unless the product has the library sync capability or this is an
			// Ultimate configuration.
			if (!GlobalState.Product.HasCapability(SupportedCapability.PDLibrarySynchronizationKey, false) && !GlobalState.IsHarmonyUltimateConfiguration)
			{
				return;
			}

			UIStateHelper.ShowBusy();

			SyncConflictBlockerMode = syncConflictBlockerMode;

			// With no devices there is nothing to reconcile, so the check is treated as cancelled.
			if (GlobalState.Account.Devices == null || GlobalState.Account.Devices.Count <= 0)
			{
				GlobalState.ActiveRemoteStateInfo.RemoteJustSynced = false;
				IsSyncConflictCancelled = true;
				UIStateHelper.HideBusy();
				return;
			}

			// Set this variable to false
			this.m_ValidateSyncConflict = false;

			// Is remote connected
			bool isRemoteConnected = this.IsRemoteConnected && this.RemoteCommunicator.ActiveUnit.Skin.Equals(GlobalState.ActiveRemote.SkinId.ToString());

			// This branch and the Ultimate branch below never both run.
			if (GlobalState.Product.HasCapability(SupportedCapability.PDLibrarySynchronizationKey, false) && !GlobalState.IsHarmonyUltimateConfiguration)
			{
				if (isRemoteConnected && !GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote && GlobalState.Account.SyncRequired)
				{
					this.m_ValidateSyncConflict = true;
					// While the communicator is busy, the push waits until
					// CanExecuteDeferredAction allows it.
					if (RemoteCommunicator.Operating)
					{
						ClientSideLogger.Log(TargetOperation.ClientFlow, UserEventType.KeyEvent, TargetType.Control, SubType.Launch, new NameValuePair { Name = "comment", Value = "DashBoardViewModel: Deferred NotifyConfigChangeToRemote" });
						DeferredExecutionManager.Execute(() => this.NotifyConfigChangeToRemote(), CanExecuteDeferredAction, 3);
					}
					else
					{
						ClientSideLogger.Log(TargetOperation.ClientFlow, UserEventType.KeyEvent, TargetType.Control, SubType.Launch, new NameValuePair { Name = "comment", Value = "DashBoardViewModel: NotifyConfigChangeToRemote" });
						this.NotifyConfigChangeToRemote();
					}

					// The setup help check runs whether the push happened now or was deferred.
					CheckAndLaunchDeviceSetupHelpView();
				}
				else
				{
					this.ValidateAndLaunchSyncConflictView();
				}
			}
			else if (GlobalState.IsHarmonyUltimateConfiguration)
			{
				CheckDeviceStateAndLaunchDeviceSetupHelpView();
			}

			UIStateHelper.HideBusy();
			UIStateHelper.HideTopMostBusy();
		}

		private bool CanExecuteDeferredAction()
		{
			// The deferred push needs a connected unit, no running operation, no live subscribers
			// and the dashboard still open.
			return this.RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating && !RemoteCommunicator.HasLiveSubscribers() && this.IsViewOpen;
		}

		private void CheckDeviceStateAndLaunchDeviceSetupHelpView()
		{
			if (GlobalState.DevicesFixedInActiveSession.Count > 0 || GlobalState.IsHarmonyUltimateConfiguration)
			{
				CheckAndLaunchDeviceSetupHelpView();
			}
		}

		/// <summary>
		/// Validate and launches the SyncConflictCheckView
		/// </summary>
		public void ValidateAndLaunchSyncConflictView()
		{
			UIStateHelper.ShowBusy();
			// Set this variable to false
			this.m_ValidateSyncConflict = false;

			// Sync conflict not yet handled
			if (GlobalState.ActiveRemoteStateInfo.SyncConflictHandled == false && !IsSyncConflictCancelled)
			{
				Messenger.Publish(new SyncProgressValueMessage { });
				if (GlobalState.GetValue<bool>("/martiniweb/syncProgressCompleted") != true && GlobalState.ActiveRemoteStateInfo.RemoteJustSynced == false && !this.IsSyncConflictCheckViewOpen && !IsContinuedSetUpHelpDialogOpen)
				{
					// The conflict view opens only once, and never on top of the continued setup
					// help dialog.
					this.IsSyncConflictCheckViewOpen = true;
				}
			}
			else
			{
				// After user takes his action check if need to show setup for continued setup help devices
				CheckAndLaunchDeviceSetupHelpView();
				UIStateHelper.HideTopMostBusy();
			}

			UIStateHelper.HideBusy();
		}

		/// <summary>
		/// Checks and launch Continuated setup help dialog should be shown.
		/// </summary>
		public void CheckAndLaunchDeviceSetupHelpView()
		{
			UIStateHelper.ShowTopMostBusy();
			if (GlobalState.Product.HasCapability(SupportedCapability.PreviewDevicesLaunchKey, false))
			{
				PrepareNeedsSetupDevices(GlobalState.Account.Devices);

				if (this.GetContinuedSetUpHelpDevicesCount() > 0)
				{
					this.ShowDeviceSetupHelpView();
					// Returning here leaves the help view shown and skips the hide below.
					return;
				}

				this.HideDeviceSetupHelpView();
			}
		}
	}
}
