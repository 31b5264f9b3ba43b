using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Contract for activities and the device roles that go with them. Most methods pass the
    /// caller's userState back through the callback, so one handler can tell apart several calls
    /// that are in flight at once.
    /// </summary>
    public interface IWebActivityManager
    {
        /// <summary>
        /// Gets the Utc Time from the webservice for the 
        /// Ping method.
        /// </summary>
        /// <param name="callback">Callback includes DateTime object and ResponsData.</param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        void Ping(Action<DateTime,ResponseData> callback, object userState);
        
        /// <summary>
        /// This method gets the activities for a given account.
        /// </summary>
        /// <param name="accountId">Account identifier where the remote lives.</param>
        /// <param name="callback">Response with ObservableCollection of Acitivitys and ResponseData.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void SimpleGetActivitiesAsync(AccountId accountId, Action<ObservableCollection<Activity>, ResponseData> callback, object userState);

        /// <summary>
        /// This method save a collection of activities for a given account id.
        /// </summary>
        /// <param name="accountId">Account identifier where the remote lives.</param>
        /// <param name="activities">Collection of activities to be saved.</param>
        /// <param name="callback">Response ewith ResponseData.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>

        void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, Action<ResponseData> callback, object userState);

        /// <summary>
        /// This method deletes a collection of activities for a given collection of acitivy ids.
        /// </summary>
        /// <param name="accountId">Account identifier where the remote lives.</param>
        /// <param name="activityIds">Collection of acitivty identifiers to be deleted.</param>
        /// <param name="callback">Response ewith ResponseData.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, Action<ResponseData> callback, object userState);

        /// <summary>
        /// Reset the account to its default set of activities.
        /// </summary>
        /// <param name="accountId">Account identifier where the remote lives.</param>
        /// <param name="callback">Response ewith ResponseData.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void ResetActivitiesToDefaultAsync(AccountId accountId, Action<ResponseData> callback, object userState);

        /// <summary>
        /// This method gets the compatible roles for each devices, and their most appropriate role (aka primaryDevice).
        /// </summary>
        /// <param name="accountId">AccountId that contains the context in which this request belongs to. The account is used to determine if global
        ///                         devices can be considered - ie when LOCAL or ALL is passed in ActivityTypes.</param>
        /// <param name="activityTypes">Acitvity types we are interested in seeing the Roles for.</param>
        /// <param name="devicesWithCapabilities">The global device identifiers with their capabilities.</param>
        /// <param name="callback">Callback will receive the primary device role to use, as well as the list of alternatives,
        ///                        as well as response data.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void GetActivityRolesAsync(AccountId accountId, ObservableCollection<ActivityType> activityTypes, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities,
            Action<IDictionary<ActivityType, RoleToDeviceMapping>,ResponseData> callback, object userState);

        /// <summary>
        /// This method gets a suggestive list of default activity acitvity types based on a list with devices with their capabilities.
        /// </summary>
        /// <param name="accountId">AccountId that contains the context in which this request belongs to. The account is used to determine if global
        ///                         devices can be considered - ie when LOCAL or ALL is passed in ActivityTypes.</param>
        /// <param name="devicesWithCapabilities">The global device identifiers with their capabilities.</param>
        /// <param name="callback">Callback will receive the primary device role to use, as well as the list of alternatives,
        ///                        as well as response data.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, 
            Action<ObservableCollection<ActivityType>, ResponseData> callback, object userState);

        /// <summary>
        /// This method gets a suggestive global device identifier to use as the primary device for the given set of devices with their capabilties.
        /// </summary>
        /// <param name="devicesWithCapabilities">The devices with their capabilities.</param>
        /// <param name="callback">Callback will receive the primary device to use, as well as response data.</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void ResolvePrimaryDeviceForActivityAsync(ICollection<DeviceWithCapabilities> devicesWithCapabilities,
            Action<DeviceWithCapabilities, ResponseData> callback, object userState);

        /// <summary>
        /// This method returns a combined dictionary of both the activity types and related roles to use with them.
        /// This call is essentially a combined version of GetRecommendedActivitiesFromDevices and GetActivityRoles with
        /// some extra fields (primarydevice, alternatives).
        /// </summary>
        /// <param name="accountId">AccountId that contains the context in which this request belongs to. The account is used to determine if global
        ///                         devices can be considered - ie when LOCAL or ALL is passed in ActivityTypes.</param>
        /// <param name="callback">Callback will receive the dictionary of linked activity types and recommended roles</param>
        /// <param name="userState">User provided state. This is returned as the result of the callback.</param>
        void GetActivityTypesAndRolesAsync(AccountId accountId, Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData> callback, object userState);
        /// <summary>
        /// Gets the image store information asynchronously; the caller's userState is passed back
        /// with the result.
        /// </summary>
        void GetImageStoreInfoAsync(Action<ImageStoreInfo, ResponseData> callback, object userState);
        /// <summary>
        /// Uploads the icons of the given activities. Unlike the other members, this takes no
        /// userState, so the callback alone has to identify the call.
        /// </summary>
        void UploadActivityIcon(ObservableCollection<Activity> activityList, Action<ResponseData> callback);
    }
}
