/*
 * Exposes the activity manager client as XxxAsync start methods paired with XxxCompleted events,
 * so results of reads such as GetActivitiesAsync arrive only through the matching event's
 * arguments. Most operations are keyed by an AccountId. Every collection argument is an
 * ObservableCollection, so callers holding arrays or lists must wrap them before calling.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{


    using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;
    using System;
    using System.ComponentModel;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Removes the generated dependency on the Platform SDK
    /// </summary>
    public interface IActivityManagerClient
    {
        event EventHandler<GetActivitiesCompletedEventArgs> GetActivitiesCompleted;
        event EventHandler<SimpleGetActivitiesCompletedEventArgs> SimpleGetActivitiesCompleted;
        /// <summary>
        /// Save, delete and reset completions use plain AsyncCompletedEventArgs and carry no
        /// result; success is judged from Error and Cancelled, and a caller that wants the
        /// resulting activities would have to issue GetActivitiesAsync or SimpleGetActivitiesAsync
        /// afterwards.
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> SaveActivitiesCompleted;
        event EventHandler<AsyncCompletedEventArgs> OpenCompleted;
        event EventHandler<AsyncCompletedEventArgs> CloseCompleted;
        event EventHandler<AsyncCompletedEventArgs> DeleteActivitiesCompleted;
        event EventHandler<AsyncCompletedEventArgs> ResetActivitiesToDefaultCompleted;
        event EventHandler<GetActivityRolesCompletedEventArgs> GetActivityRolesCompleted;
        event EventHandler<GetRecommendedActivitiesFromDevicesCompletedEventArgs> GetRecommendedActivitiesFromDevicesCompleted;
        event EventHandler<ResolvePrimaryDeviceForActivityCompletedEventArgs> ResolvePrimaryDeviceForActivityCompleted;
        event EventHandler<PingCompletedEventArgs> PingCompleted;
        event EventHandler<GetActivityTypesAndRolesCompletedEventArgs> GetActivityTypesAndRolesCompleted;
        event EventHandler<GetImageStoreInfoCompletedEventArgs> GetImageStoreInfoCompleted;

        void PingAsync();
        void PingAsync(object userState);
        /// <summary>
        /// GetActivitiesAsync takes the account's device ids as well as the AccountId, whereas
        /// SimpleGetActivitiesAsync takes only the AccountId; each reports through its own event.
        /// </summary>
        void GetActivitiesAsync(AccountId accountId, ObservableCollection<DeviceId> devicesInAccount);
        void GetActivitiesAsync(AccountId accountId, ObservableCollection<DeviceId> devicesInAccount, object userState);
        void SimpleGetActivitiesAsync(AccountId accountId);
        void SimpleGetActivitiesAsync(AccountId accountId, object userState);
        void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities);
        void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, object userState);
        void ResetActivitiesToDefaultAsync(AccountId accountId);
        void ResetActivitiesToDefaultAsync(AccountId accountId, object userState);
        void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds);
        void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, object userState);
        /// <summary>
        /// GetActivityRolesAsync pairs the activity types with devices described together with
        /// their capabilities; the same DeviceWithCapabilities collection type feeds the
        /// recommendation and primary-device calls below.
        /// </summary>
        void GetActivityRolesAsync(AccountId accountId, ObservableCollection<ActivityType> activityTypes, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities);
        void GetActivityRolesAsync(AccountId accountId, ObservableCollection<ActivityType> activityTypes, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState);
        void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities);
        void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState);
        /// <summary>
        /// ResolvePrimaryDeviceForActivityAsync is the only operation here whose arguments name no
        /// account, only the devices.
        /// </summary>
        void ResolvePrimaryDeviceForActivityAsync(ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities);
        void ResolvePrimaryDeviceForActivityAsync(ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState);
        void GetActivityTypesAndRolesAsync(AccountId accountId);
        void GetActivityTypesAndRolesAsync(AccountId accountId, object userState);
        /// <summary>
        /// GetImageStoreInfoAsync takes nothing but userState and has no overload without it, so
        /// pass null when no correlation is needed.
        /// </summary>
        void GetImageStoreInfoAsync(object userState);

    }
}
