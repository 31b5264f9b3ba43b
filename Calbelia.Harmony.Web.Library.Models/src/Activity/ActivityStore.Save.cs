/*
 * Saves the activity being edited and reloads the account's activity list into
 * GlobalState.Account.Activities. SaveActivityAndFeatures runs a chain of async calls: input
 * features are saved, then m_CurrentActivity, then the activities are fetched again. Only after
 * the fetch does it log analytics, adjust the keyboard device's transport flags and call the
 * caller's callback. Each step starts inside the previous step's callback, and the completion
 * handlers throw on an error or a cancelled response. The other methods adjust roles, power order,
 * start screen or button maps on m_CurrentActivity and the account state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
	using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
	using Device = Calbelia.Harmony.Web.Data.Web.Device;
	public partial class ActivityStore
	{
		/// <summary>
		/// Each step waits for the one before it. If a completion handler throws on an error or
		/// cancelled response, the later steps and saveActivityCompletedCallback do not run.
		/// </summary>
		public void SaveActivityAndFeatures(Action saveActivityCompletedCallback)
		{
			SaveUpdatedInputFeatures(delegate(ResponseData updateInputFeaturesData)
			{
				SaveUpdatedInputFeaturesCompleted(updateInputFeaturesData);

				SaveCurrentActivity(delegate(ResponseData saveData)
				{
					SaveActivitiesCompleted(saveData);

					GetActivities(delegate(ObservableCollection<Activity> result, ResponseData getActivityData)
					{
						GetActivitiesCompleted(result, getActivityData);

                        LogAnalyticalData();

                        // The account list has just been reloaded, so the device lookup below sees
                        // the saved state.
                        KeyboardTextEntryActivityRole logicalKeyboardRole = m_CurrentActivity.Roles.OfType<KeyboardTextEntryActivityRole>().FirstOrDefault();
                        if (logicalKeyboardRole != null)
                        {
                            var device = GlobalState.Account.Devices.FirstOrDefault(dv => dv.Id == logicalKeyboardRole.DeviceId);

							TransportType transportType = (TransportType)device.Transport;
                            // The Where query is lazy, so each Count() and FirstOrDefault below
                            // runs the filter again over DeviceCapabilitiesWithPriority.
                            var sourceCapabilities =
								device.DeviceCapabilitiesWithPriority.Where(
                                    x => (x.DeviceType == DeviceType.Source || x.DeviceType == DeviceType.All) && x.DeviceCapability == logicalKeyboardRole.SourceCapability);

                            if (sourceCapabilities.Count() == 0)
                            {
								// Fallback used when no source capability matches the role's
								// SourceCapability. It only keeps Keyboard entries, so the
								// KeyboardTextEntry test below cannot pass on this path.
								sourceCapabilities = device.DeviceCapabilitiesWithPriority.Where(
									x => (x.DeviceType == DeviceType.Source || x.DeviceType == DeviceType.All) && x.DeviceCapability == DeviceCapabilityType.Keyboard);
                            }

                            // The bidirectional flag is added only when exactly one source
                            // capability matched and it is KeyboardTextEntry. With two or more
                            // matches the transport is left as it was.
                            if (sourceCapabilities.Count() == 1)
                            {
                                if (sourceCapabilities.FirstOrDefault(dv => dv.DeviceCapability == DeviceCapabilityType.KeyboardTextEntry) != null)
								{
                                    // ORs the flag into the existing transport bits, keeping the
                                    // other bits. Setting it again leaves the value unchanged.
                                    device.Transport = (int) transportType | (int) TransportType.SupportsBidirectionCommunication;
                                }
							}

                            // UpdateDevice is called whenever a keyboard role exists, even if the
                            // transport was not changed.
                            UpdateDevice(device);
                        }

						saveActivityCompletedCallback();
					});
				});
			});
		}

       /// <summary>
       /// Sends analytics events only for SONOS_ACTIVTY and HEOS_ACTIVITY. Any exception is caught
       /// and dropped by the empty catch, so logging never interrupts the save chain.
       /// </summary>
       private void LogAnalyticalData()
        {
            try
            {
                if (this.ActivityType == ActivityType.SONOS_ACTIVTY || this.ActivityType == ActivityType.HEOS_ACTIVITY)
                {
                    var metaData = this.MetaDataResult;
                    var newActivity = this.GetActivity();
                    var oldActivity = this.GetSaveActivity();
                    // actId stays 0 when the account has no activity of this type.
                    var accountActivityOfType = GlobalState.Account.Activities.Where(a => a.Type == this.ActivityType).FirstOrDefault();
                    long actId = 0;
                    if (accountActivityOfType != null)
                    {
                        actId = accountActivityOfType.ActivityId;
                    }

                    String productName = "";
                    if (this.ActivityType == ActivityType.SONOS_ACTIVTY)
                    {
                        productName = "sonos api";
                    }
                    else if (this.ActivityType == ActivityType.HEOS_ACTIVITY)
                    {
                        productName = "heos api";
                    }

                    JArray devices = new JArray();
                    JArray volumes = new JArray();
                    
                    
                    // Pairs each command enter action that has a TargetLevel with the MusicMeta
                    // entries for the same device. For example, an action for device 42 with
                    // TargetLevel 30 and an entry {deviceId:"42", volumeLevel:25} adds 42 to
                    // devices and 30 to volumes.
                    if (newActivity != null && metaData != null && metaData.MusicMeta != null && metaData.MusicMeta.Count > 0)
                    {
                        foreach (AbstractActivityAction action in newActivity.EnterActions)
                        {
                            Data.Web.ActivityManager.CommandActivityAction commandAction = action as Data.Web.ActivityManager.CommandActivityAction;
                            if (commandAction == null)
                            {
                                continue;
                            }

                            if (!commandAction.TargetLevel.HasValue)
                            {
                                continue;
                            }

                            foreach (JObject jsonDevice in metaData.MusicMeta)
                            {
                                JToken deviceId;
                                JToken volume;

                                if (jsonDevice.TryGetValue("deviceId", out deviceId) && jsonDevice.TryGetValue("volumeLevel", out volume))
                                {
                                    long cliIdLong = 0;

                                    // A deviceId that does not parse leaves cliIdLong at 0.
                                    long.TryParse(deviceId.Value<string>(), out cliIdLong);
                                    int vol = volume.Value<int>();

                                    // The loops are nested, so a device listed in several
                                    // MusicMeta entries with a different volume is added once per
                                    // entry.
                                    if ((long)commandAction.DeviceId.Value == cliIdLong)
                                    {
                                        if (((Data.Web.ActivityManager.CommandActivityAction)action).TargetLevel != vol)
                                        {
                                            devices.Add(cliIdLong);
                                            volumes.Add(((Data.Web.ActivityManager.CommandActivityAction)action).TargetLevel);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (devices.Count > 0)
                    {
                        JObject properties = new JObject();
                        JObject config = new JObject();
                        // Device ids and the activity id are sent only with data consent. The
                        // volume list is always sent.
                        if (GlobalState.DataConsent)
                        {
                            config.Add(new JProperty("devices", devices));

                            properties.Add(new JProperty("activityId", actId));
                        }

                        config.Add(new JProperty("volume", volumes));

                        properties.Add(new JProperty("action", "adjustVolume"));
                        properties.Add(new JProperty("config", config));

                        RestPlatformCommunicator.SubmitSetupEvent("activity enhancement", productName, properties, "analytic");
                    }

                    // Reports the chosen starting channel only when a station is set.
                    if (SelectedStartingChannelInActivity != null && !String.IsNullOrWhiteSpace(SelectedStartingChannelInActivity.station))
                    {
                        JObject properties = new JObject();
                        properties.Add(new JProperty("channel", new JObject(
                                                        new JProperty("number", SelectedStartingChannelInActivity.number),
                                                        new JProperty("station", SelectedStartingChannelInActivity.station),
                                                        new JProperty("name", SelectedStartingChannelInActivity.name)
                                                        )));
                        if (GlobalState.DataConsent)
                        {
                            properties.Add(new JProperty("activityId", actId));
                        }

                        // The saved copy of the activity decides the event name. If it has no
                        // DefaultStationName, the channel is reported as newly set rather than
                        // changed.
                        if (oldActivity == null || String.IsNullOrEmpty(oldActivity.DefaultStationName))
                        {
                            RestPlatformCommunicator.SubmitSetupEvent("set starting channel", productName, properties, "analytic");
                        }
                        else
                        {
                            RestPlatformCommunicator.SubmitSetupEvent("changed starting channel", productName, properties, "analytic");
                        }
                    }


                }
            }
            catch
            {
                
            }
        

        }

        /// <summary>
        /// Saves only m_CurrentActivity, wrapped in a one-item collection. The save response goes
        /// straight to callback.
        /// </summary>
        protected void SaveCurrentActivity(Action<ResponseData> callback)
		{
			ObservableCollection<Activity> activities = new ObservableCollection<Activity>();

            // The start screen is adjusted only when there is an active remote that is not in IR
            // remote mode.
            if (GlobalState.ActiveRemote != null &&
                GlobalState.ActiveRemote.Mode != (int)Data.Web.Mode.IRRemote)
            {
                SetDefaultStartScreen(m_CurrentActivity);
            }

			activities.Add(m_CurrentActivity);

			UserAccountDirector.SaveActivitiesAsync(GlobalState.Account.Id, activities, callback, null);
		}

        /// <summary>
        /// Reads and writes the m_CurrentActivity field. For a PlayGame activity whose game
        /// device's ParentDeviceModel contains NINTENDO_WII, it sets the start screen to the
        /// trackpad default.
        /// </summary>
        private void SetDefaultStartScreen(Data.Web.Activity m_currentActivity)
        {
            if (m_CurrentActivity.Type == ActivityType.PlayGame && m_CurrentActivity.Roles != null)
            {
                PlayGameActivityRole gameRole = m_CurrentActivity.Roles.OfType<PlayGameActivityRole>().FirstOrDefault();
                if (gameRole != null)
                {
                    // The cast assumes the game role's DeviceId has a value.
                    Device gameDevice = GlobalState.Account.GetDeviceById((long)gameRole.DeviceId.Value);
                    if (gameDevice != null && gameDevice.ParentDeviceModel.Contains(NINTENDO_WII))
                    {
                        m_CurrentActivity.StartScreen = DEFAULT_START_SCREEN_TRACKPAD;
                    }
                }
            }
        }

		/// <summary>
		/// Copies PowerOnOrder and PowerOffOrder from the pre-edit activity stored at
		/// "/temp/selectedActivity" onto the matching roles of m_CurrentActivity. Nothing happens
		/// unless both activities exist, have roles and share the same id.
		/// </summary>
		private void RetainExistingPowerOnOffOrder()
		{
            Activity activityBeforeEdit = GlobalState.GetValue<Activity>("/temp/selectedActivity");

            if (activityBeforeEdit == null || m_CurrentActivity == null || activityBeforeEdit.Id == null ||
                !m_CurrentActivity.ActivityId.Equals(Convert.ToInt64(activityBeforeEdit.Id.Value)) ||
                activityBeforeEdit.Roles == null || m_CurrentActivity.Roles == null)
			{
				return;
			}

            AbstractActivityRole newRole = null;

            foreach (AbstractActivityRole role in activityBeforeEdit.Roles)
            {
                // A role matches when it has the same device id and exactly the same runtime type.
                // Roles that are new in the edited activity keep their own order.
                newRole = m_CurrentActivity.Roles.FirstOrDefault(r => Convert.ToInt64(r.DeviceId.Value) == Convert.ToInt64(role.DeviceId.Value) && r.GetType().Equals(role.GetType()));
                if (newRole != null)
                {
                    newRole.PowerOnOrder = role.PowerOnOrder;
                    newRole.PowerOffOrder = role.PowerOffOrder;
                }
            }

			return;
		}

        /// <summary>
        /// Update activity with text entry activity role.
        /// </summary>
        /// <param name="activity">activity</param>
        public void UpdateActivityWithKeyboardTextEntryActivityRole(Activity activity)
        {
            // These activity types never get a keyboard role.
            if (activity.Type == ActivityType.TURN_OFF ||
                activity.Type == ActivityType.PRESS_BUTTONS ||
                activity.Type == ActivityType.WHO_KNOWS)
            {
                return;
            }

            AbstractActivityRole logicalKeyboardRole = null;

            // Check "KeyboardTextEntry" role existed already?
            logicalKeyboardRole = activity.Roles.Where(role => role.GetRoleType() == ActivityRole.LogicalKeyboard).FirstOrDefault();

                // The keyboard role is tied to the activity's default device; with none, the roles
                // are left as they are.
                Device commandDevice = ActivityRolesHelper.GetDefaultDeviceForActivity(activity);
                // Without a default device, any existing logical keyboard role also stays in
                // place.
                if (commandDevice == null)
                {
                    return;
                }

				TransportType primaryRoleDeviceTransportType = (TransportType)commandDevice.Transport;


			// With slating support, a new keyboard role is created only when the default device
			// has a Keyboard capability and at least one TextEntry capability of type Sink or All.
			if (GlobalState.Product.HasCapability(Data.Web.SupportedCapability.SupportsSlating, false))
			{
                IList<PrioritizedDeviceCapability> deviceCap =
                    commandDevice.DeviceCapabilitiesWithPriority;

                PrioritizedDeviceCapability keyboardKableTxt = (from d in deviceCap
                                                                where d.DeviceCapability == DeviceCapabilityType.Keyboard
                                                                select d).FirstOrDefault();

                // If the Keyboard capability is present but there is no TextEntry capability, an
                // existing role is kept as it is.
                if (keyboardKableTxt != null)
                {
                    int count = (from d in deviceCap
                                 where (d.DeviceType == DeviceType.Sink || d.DeviceType == DeviceType.All)
                                 && d.DeviceCapability == DeviceCapabilityType.TextEntry
                                 select d).Count();

                    // Replaces the found role reference with a new role. The new role is only
                    // added if the activity has no KeyboardTextEntryActivityRole yet.
                    if (count > 0)
                    {
                        // Add new role
                        logicalKeyboardRole = new KeyboardTextEntryActivityRole() { DeviceId = commandDevice.Id };
                    }
            }
                else
            {
                    // Remove logical keyboard role if it exists
                    if (logicalKeyboardRole != null)
                    {
                        // A device without a Keyboard capability loses any logical keyboard role.
                        activity.Roles.Remove(logicalKeyboardRole);
                    }
                }
			}
			else if (logicalKeyboardRole != null)
			{
				// Without slating support, the logical keyboard role is always removed.
				activity.Roles.Remove(logicalKeyboardRole);
			}

            // The type check prevents a second keyboard role being added when one is already
            // present. A role found above and not removed is not added twice.
            if (logicalKeyboardRole != null && activity.Roles.OfType<KeyboardTextEntryActivityRole>().Count() == 0)
            {
		        activity.Roles.Add(logicalKeyboardRole);
            }
        }

		/// <summary>
		/// After saving, the activity list is refreshed before callback runs. callback receives the
		/// save response, not the fetch response.
		/// </summary>
		public void SaveActivities(ObservableCollection<Activity> activities, Action<ResponseData> callback)
		{
			UserAccountDirector.SaveActivitiesAsync(GlobalState.Account.Id, activities,
				delegate(ResponseData data)
				{
					SaveActivitiesCompleted(data);

					GetActivities(delegate(ObservableCollection<Activity> result, ResponseData getActivityData)
					{
						GetActivitiesCompleted(result, getActivityData);

						callback(data);
					});
				}, null);
		}

		/// <summary>
		/// Saves the new order without reloading the activity list. The caller's callback travels
		/// in the HarmonyWebUserState and is invoked by SaveActivitiesReorderingCompleted.
		/// </summary>
		public void SaveActivitiesReordering(ObservableCollection<Activity> activities, Action<ResponseData> callback)
		{
			UserAccountDirector.SaveActivitiesAsync(GlobalState.Account.Id, activities,
				SaveActivitiesReorderingCompleted, new HarmonyWebUserState(null, callback));
		}

		/// <summary>
		/// Throws on an error or a cancelled response. Otherwise it calls the callback carried in
		/// the user state.
		/// </summary>
		public void SaveActivitiesReorderingCompleted(ResponseData data)
		{
			if (data.Error != null)
			{
				throw data.Error;
			}

			if (data.Cancelled)
			{
				throw new Exception("Saving of Activity was cancelled");
			}

			if (data != null && data.UserState != null)
			{
				((data.UserState as HarmonyWebUserState).Callback as Action<ResponseData>)(data);
			}
		}

		/// <summary>
		/// Turns a failed or cancelled save into an exception, which stops the callback chain that
		/// called it.
		/// </summary>
		protected void SaveActivitiesCompleted(ResponseData data)
		{
			if (data.Error != null)
			{
				throw data.Error;
			}

			if (data.Cancelled)
			{
				throw new Exception("Saving of Activity was cancelled");
			}
		}


		/// <summary>
		/// Fetches with a null user state. The overload below passes a user state through to the
		/// callback.
		/// </summary>
		public void GetActivities(Action<ObservableCollection<Activity>, ResponseData> callback)
		{
			UserAccountDirector.SimpleGetActivitiesAsync(GlobalState.Account.Id, callback, null);
		}


		public void GetActivities(Action<ObservableCollection<Activity>, ResponseData> callback, object userState)
		{
			UserAccountDirector.SimpleGetActivitiesAsync(GlobalState.Account.Id, callback, userState);
		}

		/// <summary>
		/// Records the id of the newly saved activity, then replaces the account's activity list in
		/// place. Clearing and refilling keeps the same collection instance that others may be
		/// bound to.
		/// </summary>
		public void GetActivitiesCompleted(ObservableCollection<Activity> activities, ResponseData data)
		{
			if (data.Error == null && !data.Cancelled)
			{
				if (GlobalState.Account.Activities == null)
				{
					GlobalState.Account.Activities = new ObservableCollection<Activity>();
				}

				if (activities != null)
				{
					// For example, with current ids {1, 2} and returned ids {1, 2, 3},
					// SavedActivityId becomes 3. When only an existing activity was edited,
					// nothing is new and SavedActivityId is left unchanged.
					Activity activity = null;

					//Use GlobalState.Account.Activities to determine if there are any activities
					//If this is the first time activities are pulled in then GlobalState.Account.Activities will be empty
					//and the first activity in the list will be the newly saved activity
					if (GlobalState.Account.Activities.Count > 0)
					{
						//Check which activities do not exist yet in the current activities
						// and take the first one
						activity = activities.
							FirstOrDefault(a => !GlobalState.Account.Activities.Any(old => old.ActivityId == a.ActivityId));
					}
					else
					{
						//activity is null so take the first in the list
						activity = activities.FirstOrDefault();
					}

					if (activity != null)
					{
						SavedActivityId = activity.ActivityId;
					}
				}

				GlobalState.Account.Activities.Clear();

				foreach (Activity a in activities)
				{
					GlobalState.Account.Activities.Add(a);
				}
				
			}
			else
			{
				if (data.Error != null)
				{
					throw data.Error;
				}

				// A cancelled fetch with no error is also reported as an exception.
				throw new Exception("Getting of Activity was cancelled");
			}
		}

		/// <summary>
		/// Restores the default button maps for the current activity only. The delete list is
		/// empty, and the current remote's global skin id is used.
		/// </summary>
		protected void RestoreButtonMapsToDefault(Action<ResponseData> callback)
		{
			ObservableCollection<AbstractId> commandableAvIds = new ObservableCollection<AbstractId>();
			commandableAvIds.Add(m_CurrentActivity.Id);
            ObservableCollection<AbstractId> activitiesToDelete=new ObservableCollection<AbstractId>();

            UserButtonMappingManager.RestoreToDefaultButtonMapsAsync(activitiesToDelete, commandableAvIds, (long)GlobalState.CurrentRemote.GlobalRemoteSkinId, GlobalState.Account.Id, callback);
		}

		/// <summary>
		/// Returns the copy of the activity as it was before editing. LogAnalyticalData uses it to
		/// tell a set starting channel from a changed one.
		/// </summary>
		public Activity GetSaveActivity()
		{
			return m_SavedActivityCopy;
		}

		/// <summary>
		/// Throws on an error or cancellation of the button map restore and does nothing on
		/// success.
		/// </summary>
		protected void ResetButtonMapsForActivityCompleted(ResponseData data)
		{
			if (data.Error != null)
			{
				throw data.Error;
			}

			if (data.Cancelled)
			{
                throw new Exception("Restoring to Default button maps was cancelled");
			}
		}
	}
}
