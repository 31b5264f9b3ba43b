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
    /// account's devices in MockDataModel, so later reads no longer return them; the model keeps
    /// no activities, so deleting activities only reports success.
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
            var account = MockDataModel.Accounts.FirstOrDefault(a => a.Id.Value == accountId.Value);
            if (account != null && account.Devices != null)
            {
                foreach (var device in account.Devices.Where(d => deviceIds.Any(id => id.Value == d.Id.Value)).ToList())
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
