/*
 * Declares the asynchronous client contract for deleting an account's devices or activities. Each
 * delete is started by a void ...Async call, and its outcome arrives through the matching
 * ...Completed event. That event carries only the base AsyncCompletedEventArgs, so subscribers
 * learn of cancellation, error and user state but receive no result payload.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface IDeletionManagerClient
    {
        event EventHandler<AsyncCompletedEventArgs> DeleteDevicesCompleted;
        event EventHandler<AsyncCompletedEventArgs> DeleteActivitiesCompleted;
        void DeleteActivitiesAsync(HarmonyPlatform.DeletionManager.AccountId accountId, ObservableCollection<HarmonyPlatform.DeletionManager.ActivityId> activityIds);
        void DeleteActivitiesAsync(HarmonyPlatform.DeletionManager.AccountId accountId, ObservableCollection<HarmonyPlatform.DeletionManager.ActivityId> activityIds, object userState);
        void DeleteDevicesAsync(HarmonyPlatform.DeletionManager.AccountId accountId, ObservableCollection<HarmonyPlatform.DeletionManager.DeviceId> deviceIds);
        void DeleteDevicesAsync(HarmonyPlatform.DeletionManager.AccountId accountId, ObservableCollection<HarmonyPlatform.DeletionManager.DeviceId> deviceIds, object userState);
    }
}
