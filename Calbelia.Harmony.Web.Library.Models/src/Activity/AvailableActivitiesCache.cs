/*
 * Keeps the account's available activity types in GlobalState under two /temp keys and refreshes
 * them through the user account director. ReloadAvailableActivityTypes either stores empty
 * collections at once when the account has no devices, or starts an asynchronous request. That
 * request's completion handler stores the recommended activities on the dispatcher, publishes
 * AvailableActivitiesChangedMessage, and then calls the caller's callback, which travels as the
 * request's user state. The static getters only read those keys back and never start a load.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using System;
using System.Collections.ObjectModel;
using System.Text;
using DeviceCapabilityHelper = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.DeviceCapabilityHelper;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    /// <summary>
    /// Caches the activity types available for the devices of the account
    /// </summary>
    public class AvailableActivitiesCache
    {
        /// <summary>
        /// Set by Ninject property injection rather than through a constructor.
        /// </summary>
        [Inject]
        public IWebActivityManager ActivityManager { get; set; }

        /// <summary>
        /// Issues the recommended-activities request, so it must be injected before
        /// ReloadAvailableActivityTypes runs for an account with devices.
        /// </summary>
        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        /// <summary>
        /// The callback runs synchronously on the no-device path but later on the dispatcher on the
        /// request path. It must be non-null when there are no devices, because it is invoked
        /// directly.
        /// </summary>
        public void ReloadAvailableActivityTypes(Action callback)
        {
            // The device count comes from the account's device list, while the request builds its
            // list from GlobalState.Devices through a different helper.
            ObservableCollection<DeviceWithCapabilities> uc = DeviceUtilities.ConvertToDevicesWithCapabilities(GlobalState.Account.Devices);

            if (uc.Count == 0)
            {
                // Both keys are reset to empty collections, so the getters return empty lists
                // instead of data left over from an earlier load.
                var availableActivityTypes1 = new ObservableCollection<ActivityType>();
                GlobalState.SetValue("/temp/availableActivityTypes", availableActivityTypes1);
                GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", new ObservableCollection<RecommendedActivity>());
                callback.Invoke();
            }
            else
            {
                GetRecommendedActivities(callback);
            }
        }

        public static ObservableCollection<ActivityType> GetAvailableActivityTypes()
        {
            // ReloadAvailableActivityTypes writes this key only on the no-device path; its request
            // path updates the recommended key instead.
            return GlobalState.GetValue<ObservableCollection<ActivityType>>("/temp/availableActivityTypes");
        }

        public static ObservableCollection<RecommendedActivity> GetAvailableRecommendedActivityTypes()
        {
            return GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes");
        }

        private void GetRecommendedActivities(Action callback)
        {
            ObservableCollection<DeviceWithCapabilities> uc = DeviceCapabilityHelper.GetUserDevicesWithCapabilities(GlobalState.Devices);
            // The callback is passed as the request's user state, so the completion handler can
            // recover it from ResponseData.UserState.
            UserAccountDirector
                .GetRecommendedActivityTypesAsync(
                    GlobalState.Account.Id,
                    uc,
                    GetRecommendedActivityTypesCompleted, callback);
        }

        /// <summary>
        /// Recommended activities have been loaded
        /// </summary>
        /// <param name="recommendedActivities">The recommended activities.</param>
        /// <param name="responseData">The response data.</param>
        /// <exception cref="System.Exception">Thrown when the request failed or was cancelled.</exception>
        private void GetRecommendedActivitiesCompleted(ObservableCollection<Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityType> recommendedActivities, ResponseData responseData)
        {
            if (responseData.Error != null)
            {
                throw responseData.Error;
            }

            if (responseData.Cancelled)
            {
                throw new Exception("Get recommended activities was cancelled");
            }


            // Converts the platform activity types into the web ActivityType collection; unlike
            // the other handler, it stores and publishes on the calling thread.
            ObservableCollection<ActivityType> typeCollection = ConversionHelper.Convert<ObservableCollection<Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityType>, ObservableCollection<ActivityType>>(recommendedActivities);
            GlobalState.SetValue("/temp/availableActivityTypes", typeCollection);
            Messenger.Publish(new AvailableActivitiesChangedMessage());

            // A user state that is null or not an Action is skipped without error.
            Action callback = responseData.UserState as Action;
            callback?.Invoke();
        }


        private void GetRecommendedActivityTypesCompleted(ObservableCollection<RecommendedActivity> recommendedActivities, ResponseData responseData)
        {
            // Errors and cancellation are rethrown before any state changes, so the stored
            // collection stays as it was and the callback is not called.
            if (responseData.Error != null)
            {
                throw responseData.Error;
            }

            if (responseData.Cancelled)
            {
                throw new Exception("Get recommended activities was cancelled");
            }

            // The new collection is stored before the message is published, so subscribers reading
            // GetAvailableRecommendedActivityTypes see fresh data, and the callback runs last on
            // the same thread.
            SmartDispatcher.BeginInvoke(() =>
            {
                GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", recommendedActivities);
                Messenger.Publish(new AvailableActivitiesChangedMessage());

                Action callback = responseData.UserState as Action;
                callback?.Invoke();
            });
        }
    }
}
