using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Completes every request synchronously: each ...Async method raises its Completed event
    /// before returning, with no error and not cancelled. Deleted devices are taken out of the
    /// account's devices in MockDataModel, and deleted activities out of its activities, so later
    /// reads no longer return them.
    /// </summary>
    public class MockDeletionManagerClient : IDeletionManagerClient
    {
        /// <summary>
        /// Filled by Ninject field injection after construction.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        public event EventHandler<AsyncCompletedEventArgs> DeleteDevicesCompleted;
        public event EventHandler<AsyncCompletedEventArgs> DeleteActivitiesCompleted;

        public void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds)
        {
            DeleteActivitiesAsync(accountId, activityIds, null);
        }

        public void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, object userState)
        {
            // The activities go from those the activity manager holds and from those saved through
            // the user account director (a list GetActivities hands out as it is kept).
            long account = Convert.ToInt64(accountId.Value);
            Func<object, bool> deleted = id => id != null && activityIds.Any(a => a != null && Convert.ToInt64(a.Value) == Convert.ToInt64(id));
            MockDataModel.ManagedActivities[account] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>(
                MockDataModel.GetManagedActivities(new HarmonyPlatform.ActivityManager.AccountId { Value = account }).Where(a => a.Id == null || !deleted(a.Id.Value)));
            var saved = MockDataModel.GetActivities(account);
            foreach (var activity in saved.Where(a => a.Id != null && deleted(a.Id.Value)).ToList())
            {
                saved.Remove(activity);
            }
            MockDataModel.ConfigurationChanged = true;

            if (DeleteActivitiesCompleted != null)
            {
                DeleteActivitiesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        public void DeleteDevicesAsync(AccountId accountId, ObservableCollection<DeviceId> deviceIds)
        {
            DeleteDevicesAsync(accountId, deviceIds, null);
        }

        public void DeleteDevicesAsync(AccountId accountId, ObservableCollection<DeviceId> deviceIds, object userState)
        {
            // the ids are boxed numbers, compared by value
            var account = MockDataModel.Accounts.FirstOrDefault(a => Convert.ToInt64(a.Id.Value) == Convert.ToInt64(accountId.Value));
            if (account != null && account.Devices != null)
            {
                foreach (var device in account.Devices.Where(d => deviceIds.Any(id => Convert.ToInt64(id.Value) == Convert.ToInt64(d.Id.Value))).ToList())
                {
                    account.Devices.Remove(device);
                }
                MockDataModel.ConfigurationChanged = true;
            }

            if (DeleteDevicesCompleted != null)
            {
                DeleteDevicesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }
    }
}
