/*
 * Stands in for the activity manager service client by raising each completion event synchronously
 * inside the call that starts it, so a handler must be attached before a method is called. Saved
 * activities live in the injected MockDataModel, keyed by the account value converted to Int64.
 * SaveActivitiesAsync replaces that entry and sets ConfigurationChanged, DeleteActivitiesAsync
 * removes from it, and SimpleGetActivitiesAsync reads it back. GetActivitiesAsync and
 * GetActivityTypesAndRolesAsync ignore stored data and answer with one fixed Watch Tv activity
 * whose id is 5. Every raised completion carries no error and is not cancelled.
 */
using System;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;
using System.Collections.ObjectModel;
using System.Linq;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Its only state is the injected model, so it must be resolved through Ninject before any
    /// save, delete or simple get, since those dereference MockDataModel.
    /// </summary>
    public class MockActivityManager : IActivityManagerClient
    {
        /// <summary>
        /// Filled by Ninject field injection; saved activities are kept there.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        #region IActivityManagerClient Members

        public event EventHandler<GetActivitiesCompletedEventArgs> GetActivitiesCompleted;

        /// <summary>
        /// Passes a null user state, so handlers see null as the event arguments' UserState.
        /// </summary>
        public void GetActivitiesAsync(AccountId accountId, ObservableCollection<DeviceId> devicesInAccount)
        {
            GetActivitiesAsync(accountId, devicesInAccount, null);
        }

        public void GetActivitiesAsync(AccountId accountId, ObservableCollection<DeviceId> devicesInAccount, object userState)
        {
            // The activity is the first element of the result array and is built anew on each
            // call, so a handler may change it without affecting later answers; the device list is
            // not read.
            this.GetActivitiesCompleted(this, new GetActivitiesCompletedEventArgs(new object[] { new Activity() { AccountId = accountId, Id = new ActivityId() { Value = 5L }, Name = "Watch Tv", Roles = new ObservableCollection<AbstractActivityRole>(), Type = ActivityType.WatchTV } }, null, false, userState));
        }

        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveActivitiesCompleted;

        public void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities)
        {
            SaveActivitiesAsync(accountId, activities, null);
        }

        /// <summary>
        /// Keeps the saved activities as the account's activities in MockDataModel, which later
        /// SimpleGetActivitiesAsync calls answer with.
        /// </summary>
        public void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, object userState)
        {
            // A null list stores an empty collection; otherwise the items are copied into a new
            // collection, so later adds or removes on the caller's collection do not reach the
            // stored one, though the Activity objects themselves are shared. The indexer
            // assignment replaces any earlier save for the same account: saving [A, B] and then
            // [C] leaves only [C].
            MockDataModel.ManagedActivities[Convert.ToInt64(accountId.Value)] = new ObservableCollection<Activity>(activities ?? new ObservableCollection<Activity>());
            // MockCompileManagerClient's IsUserConfigChangedAsync and IsRemoteSyncRequiredAsync
            // report this flag through the model they are given.
            MockDataModel.ConfigurationChanged = true;
            this.SaveActivitiesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
        }

        #endregion

        #region DefaultImplementation

        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted;

        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted;

        public event EventHandler<AsyncCompletedEventArgs> DeleteActivitiesCompleted;

        public event EventHandler<AsyncCompletedEventArgs> ResetActivitiesToDefaultCompleted;

        public void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds)
        {
            DeleteActivitiesAsync(accountId, activityIds, null);
        }

        /// <summary>
        /// A null id list, or an account with nothing saved, removes nothing, yet the completion is
        /// still raised.
        /// </summary>
        public void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, object userState)
        {
            ObservableCollection<Activity> saved;
            if (activityIds != null && MockDataModel.ManagedActivities.TryGetValue(Convert.ToInt64(accountId.Value), out saved))
            {
                // ToList takes a snapshot first, because removing from saved while the lazy Where
                // still enumerates it would throw. Ids are matched with object.Equals on their
                // values, which accepts nulls on either side, and activities with no Id are never
                // removed. Example: saved ids 5 and 7 with activityIds [7, 7] leaves only 5.
                foreach (Activity activity in saved.Where(a => a.Id != null && activityIds.Any(id => Equals(id.Value, a.Id.Value))).ToList())
                {
                    saved.Remove(activity);
                }
            }
            this.DeleteActivitiesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
        }

        public void ResetActivitiesToDefaultAsync(AccountId accountId)
        {
            // Stored activities are left as they are; only the completion is raised.
            this.ResetActivitiesToDefaultCompleted(this, new AsyncCompletedEventArgs(null, false, null));
        }

        public void ResetActivitiesToDefaultAsync(AccountId accountId, object userState)
        {
            this.ResetActivitiesToDefaultCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
        }
        #endregion

        public event EventHandler<GetActivityRolesCompletedEventArgs> GetActivityRolesCompleted;

        public void GetActivityRolesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities)
        {
            GetActivityRolesCompleted(this, new GetActivityRolesCompletedEventArgs(null, null, false, null));
        }

        public void GetActivityRolesAsync(AccountId accountId, ObservableCollection<ActivityType> activityTypes, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState)
        {
            GetActivityRolesCompleted(this, new GetActivityRolesCompletedEventArgs(null, null, false, null));
        }


        public event EventHandler<GetRecommendedActivitiesFromDevicesCompletedEventArgs> GetRecommendedActivitiesFromDevicesCompleted;

        public void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities)
        {
            GetRecommendedActivitiesFromDevicesCompleted(this, new GetRecommendedActivitiesFromDevicesCompletedEventArgs(null, null, false, null));
        }

        public void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState)
        {
            System.Collections.ObjectModel.ObservableCollection<ActivityType> supportedTypes = new System.Collections.ObjectModel.ObservableCollection<ActivityType>();
            supportedTypes.Add(ActivityType.WatchTV);

            // The result is a list holding only WatchTV, whatever devices are passed.
            GetRecommendedActivitiesFromDevicesCompleted(this, new GetRecommendedActivitiesFromDevicesCompletedEventArgs(new object[] { supportedTypes }, null, false, userState));
        }

        public event EventHandler<ResolvePrimaryDeviceForActivityCompletedEventArgs> ResolvePrimaryDeviceForActivityCompleted;

        public void ResolvePrimaryDeviceForActivityAsync(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities)
        {
            ResolvePrimaryDeviceForActivityCompleted(this, new ResolvePrimaryDeviceForActivityCompletedEventArgs(null, null, false, null));
        }

        public void ResolvePrimaryDeviceForActivityAsync(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState)
        {
            ResolvePrimaryDeviceForActivityCompleted(this, new ResolvePrimaryDeviceForActivityCompletedEventArgs(null, null, false, userState));
        }

        public event EventHandler<PingCompletedEventArgs> PingCompleted;

        public void PingAsync()
        {
        }

        public void PingAsync(object userState)
        {
        }

        public event EventHandler<SimpleGetActivitiesCompletedEventArgs> SimpleGetActivitiesCompleted;

        public void SimpleGetActivitiesAsync(AccountId accountId)
        {
            SimpleGetActivitiesAsync(accountId, null);
        }

        /// <summary>
        /// Answers with the activities last saved for the account; an account with none saved gets
        /// the Watch Tv activity, wrapped in a collection because this event's result is a list
        /// rather than a single activity as in GetActivitiesAsync.
        /// </summary>
        public void SimpleGetActivitiesAsync(AccountId accountId, object userState)
        {
            // Reads the same account-keyed store that SaveActivitiesAsync and
            // DeleteActivitiesAsync change, and places the collection as the first result element.
            this.SimpleGetActivitiesCompleted(this, new SimpleGetActivitiesCompletedEventArgs(new Object[] { MockDataModel.GetManagedActivities(accountId) }, null, false, userState));
        }

        public event EventHandler<GetActivityTypesAndRolesCompletedEventArgs> GetActivityTypesAndRolesCompleted;

        public void GetActivityTypesAndRolesAsync(AccountId accountId)
        {
            GetActivityTypesAndRolesAsync(accountId, null);
        }

        public void GetActivityTypesAndRolesAsync(AccountId accountId, object userState)
        {
            // Answers with the same fixed activity as GetActivitiesAsync, not with saved data.
            this.GetActivityTypesAndRolesCompleted(this, new GetActivityTypesAndRolesCompletedEventArgs(new object[] { new Activity() { AccountId = accountId, Id = new ActivityId() { Value = 5L }, Name = "Watch Tv", Roles = new ObservableCollection<AbstractActivityRole>(), Type = ActivityType.WatchTV } }, null, false, userState));
        }

        public event EventHandler<GetImageStoreInfoCompletedEventArgs> GetImageStoreInfoCompleted;
        public void GetImageStoreInfoAsync(object userState)
        {
            // A new info is built on each call. TimeStamp is today's date at midnight local time
            // rather than the current time, and the access control list and signatures are left
            // null.
            ImageStoreInfo newInfo = new ImageStoreInfo
            {
                AccessControlList = null,
                AccessKey = "YOUR_ACCESS_KEY_ID",
                Bucket = "rcbu-test-amr",
                Signatures = null,
                StorageClass = StorageClass.STANDARD,
                TimeStamp = System.DateTime.Today
            };

            this.GetImageStoreInfoCompleted(this, new GetImageStoreInfoCompletedEventArgs(new object[] { newInfo }, null, false, userState));
        }
    }
}
