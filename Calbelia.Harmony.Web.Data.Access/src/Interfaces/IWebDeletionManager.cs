using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ContentManager;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Deletes activities or devices in batches under one account. The callback receives only
    /// ResponseData, so a caller learns the outcome of the whole batch and not of each identifier.
    /// </summary>
    public interface IWebDeletionManager
    {


        /// <summary>
        /// This method deletes a collection of activities for a given collection of acitivy ids.
        /// </summary>
        /// <param name="accountId">Account identifier where the remote lives.</param>
        /// <param name="activityIds">Collection of acitivty identifiers to be deleted.</param>
        /// <param name="callback">Response ewith ResponseData.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, Action<ResponseData> callback, object userState);

        /// <summary>
        /// This method deletes a collection of devices for a given collection of device ids.
        /// </summary>
        /// <param name="accountId">Account identifier where the remote lives.</param>
        /// <param name="deviceIds">Collection of device identifiers to be deleted.</param>
        /// <param name="callback">Response ewith ResponseData.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void DeleteDevicesAsync(AccountId accountId, ObservableCollection<DeviceId> deviceIds, Action<ResponseData> callback, object userState);
    }
}
