/*
 * Wraps an asynchronous activity service client and an S3 image upload client behind
 * callback-style methods. Most public methods convert their web-layer arguments to service types
 * with ConversionHelper, attach a completion handler to the client event, log the start, reset the
 * shared AccessTimer, and start the call with a HarmonyWebUserState that carries the caller's
 * state and callback. The matching handler unpacks that state, converts the result back to web
 * types and calls back on success. Otherwise it logs and passes e.Error to
 * ExceptionHelper.RaiseDataAccessException. Icon uploads read ImageStoreInfo and share the batch
 * counters and the details object across every completion of one batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Collections.ObjectModel;

using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

using ServiceOperationId = Calbelia.Harmony.Web.Library.Common.TargetOperation;
using ServiceOperationFailureReasonCode = Calbelia.Harmony.Web.Library.Common.SubType;
using ServiceOperationType = Calbelia.Harmony.Web.Library.Common.UserEventType;
using ServiceRequestTarget = Calbelia.Harmony.Web.Library.Common.TargetType;

using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
using ActivityId = Calbelia.Harmony.Web.Data.Web.ActivityId;
using ActivityType = Calbelia.Harmony.Web.Data.Web.ActivityType;
using DeviceWithCapabilities = Calbelia.Harmony.Web.Data.Web.DeviceWithCapabilities;
using RoleToDeviceMapping = Calbelia.Harmony.Web.Data.Web.RoleToDeviceMapping;
using AbstractActivityRole = Calbelia.Harmony.Web.Data.Web.AbstractActivityRole;
using ImageStoreInfo = Calbelia.Harmony.Web.Data.Web.ImageStoreInfo;
using Grant = Calbelia.Harmony.Web.Data.Web.Grant;
using OperationType = Calbelia.Harmony.Web.Data.Web.OperationType;

using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.Access
{
	/// <summary>
	/// This class provides access to Activity Management Service
	/// </summary>
	public class WebActivityManager : IWebActivityManager
	{
		/// <summary>
		/// Set by Subscribe once the SimpleGetActivitiesCompleted handler has been attached. It is
		/// never cleared, so that handler is attached only once and stays attached for the life of
		/// this instance.
		/// </summary>
		private bool loaded;
        /// <summary>
        /// Backing field for ImageStoreInfo. UploadActivityIcon, GetStorageClass and
        /// GetAccessControlList read the bucket, access key, timestamp, signatures, storage class
        /// and access control list from it, so it must be assigned before any upload starts.
        /// </summary>
        private ImageStoreInfo m_ImageStoreInfo;
        /// <summary>
        /// Number of SaveActivitiesAsync calls whose completion has not arrived yet. When it is
        /// zero, the save completion handler is detached.
        /// </summary>
        private int pendingSaveCount;

		/// <summary>
		/// Supplied by Ninject property injection. Every service call except the icon uploads goes
		/// through this client, so it must be set before any method here is used.
		/// </summary>
		[Inject]
		public IActivityManagerClient ActivityManagerClient { get; set; }

		/// <summary>
		/// Gets or sets the access timer.
		/// </summary>
		/// <value>The access timer.</value>
		[Inject]
		public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// Used only by UploadActivityIcon. Its PutObjectInlineCompleted event is wired by
        /// SubscribeAmazonS3ManagerEvents.
        /// </summary>
        [Inject]
		public IAmazonS3ImageManagerClient AmazonS3ActivityIconManagerClient { get; set; }

        /// <summary>
        /// Plain accessor over m_ImageStoreInfo. UploadActivityIcon reads some values through this
        /// property and others through the field directly, and both refer to the same object.
        /// </summary>
        public ImageStoreInfo ImageStoreInfo
        {
            get
            {
                return m_ImageStoreInfo;
            }
            set
            {
                m_ImageStoreInfo = value;
            }
        }

		/// <summary>
		/// Attaches the SimpleGetActivities handler at most once per instance. The lock makes the
		/// check and the set one step, so two threads calling at once cannot attach the handler
		/// twice and trigger duplicate callbacks. Unlike the other operations, this handler is
		/// never detached.
		/// </summary>
		private void Subscribe()
		{
			lock (this)
			{
				if (!loaded)
				{
					ActivityManagerClient.SimpleGetActivitiesCompleted += new EventHandler<SimpleGetActivitiesCompletedEventArgs>(ActivityManagerClient_SimpleGetActivitiesCompleted);
				}
				loaded = true;
			}
		}

		/// <summary>
		/// The handler is attached through Subscribe before the service call starts, so a fast
		/// completion cannot arrive before anyone is listening for it.
		/// </summary>
		public void SimpleGetActivitiesAsync(AccountId accountId, Action<ObservableCollection<Activity>, ResponseData> callback, object userState)
		{
			Subscribe();
			
			// Maps the web-layer account id to the service proxy's own AccountId type, which is
			// what the client expects.
			Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);

			// Logs the start of the call with the account id flagged as PII. This dereferences
			// accountId.Value, so accountId must not be null.
			ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_SimpleGetActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
				new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true });
			AccessTimer.Reset(); // start the timeout monitor

			// One handler serves every call of this kind. The HarmonyWebUserState pairs this
			// caller's userState with its callback, which lets the handler answer the right
			// caller.
			ActivityManagerClient.SimpleGetActivitiesAsync(id, new HarmonyWebUserState(userState, callback));
		}

		/// <summary>
		/// Gets the callback back by casting state.Callback to the exact delegate type that
		/// SimpleGetActivitiesAsync stored. A callback of any other delegate type would come back
		/// as null.
		/// </summary>
		protected void ActivityManagerClient_SimpleGetActivitiesCompleted(object sender, SimpleGetActivitiesCompletedEventArgs e)
		{
			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<ObservableCollection<Data.Web.Activity>, ResponseData> callback = state.Callback as Action<ObservableCollection<Data.Web.Activity>, ResponseData>;

			if (e.Error == null && !e.Cancelled)
			{
				// When the service returns no collection, the callback receives null, not an empty
				// collection.
				ObservableCollection<Data.Web.Activity> res = null;
				if (e.Result != null)
				{
					res = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.ActivityManager.Activity>, ObservableCollection<Data.Web.Activity>>(e.Result);
				}
				
				// This branch runs only on success, so the ResponseData here carries Cancelled
				// false and a null Error, plus the caller's original userState.
				callback(res, new ResponseData(e.Cancelled, e.Error, state.UserState));
			}
			else
			{
				// The failure path does not invoke the callback. The caller learns of the failure
				// only through the exception raised below.
				ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_SimpleGetActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });

				if (e.Error != null)
				{
					ClientSideLogger.LogException(ServiceOperationId.Client_WebActivityManager_SimpleGetActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, "WebActivitymanager", e.Error);
				}
                // Hands the service error to ExceptionHelper with the ActivityGetError code. The
                // same code is used by every handler in this class, including the save, delete and
                // reset handlers.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
			}
		}

		/// <summary>
		/// Converts each activity individually with ActivityConverter, not with the collection form
		/// of ConversionHelper, and keeps the caller's order in the list that is sent.
		/// </summary>
		public void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, Action<ResponseData> callback, object userState)
		{
			Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);

			ObservableCollection<Data.HarmonyPlatform.ActivityManager.Activity> saveActivities = new ObservableCollection<Data.HarmonyPlatform.ActivityManager.Activity>();

			// activities must not be null. It is enumerated here and its Count is logged below. An
			// empty collection still sends a save request with an empty list.
			foreach (Activity activity in activities)
			{
				Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Activity serviceActivity = ActivityConverter.Convert(activity);
				saveActivities.Add(serviceActivity);
			}

			// Subscribes when the first pending save starts and unsubscribes in the handler when
			// the last pending save completes, so overlapping saves each run the handler once.
			if (pendingSaveCount++ == 0)
			{
				ActivityManagerClient.SaveActivitiesCompleted += ActivityManagerClient_SaveActivitiesCompleted;
			}

			// Logs the account id as PII and the number of activities submitted.
			ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_SaveActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
				new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true }, new NameValuePair() { Name = "Activities Count", Value = activities.Count.ToString() });
			AccessTimer.Reset(); // start the timeout monitor

			// The callback travels inside the user state, so the save handler can call back the
			// right caller even when several saves overlap.
			ActivityManagerClient.SaveActivitiesAsync(id, saveActivities, new HarmonyWebUserState(userState, callback));
		}

		/// <summary>
		/// Detaches itself when the last pending save completes, so each save handles exactly one completion.
		/// </summary>
		protected void ActivityManagerClient_SaveActivitiesCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// Decrementing before anything else keeps the count right even if a later step throws.
			// For example, with two overlapping saves the first completion takes the count from 2
			// to 1 and leaves the handler attached, and the second takes it from 1 to 0 and
			// detaches it.
			if (--pendingSaveCount == 0)
			{
				// A newly built delegate removes the attached one, because delegate equality
				// compares the target instance and the method.
				ActivityManagerClient.SaveActivitiesCompleted -= new EventHandler<AsyncCompletedEventArgs>(ActivityManagerClient_SaveActivitiesCompleted);
			}

			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<ResponseData> callback = state.Callback as Action<ResponseData>;

			if (e.Error == null && !e.Cancelled)
            {
                // Marks the account as needing sync before calling back, so the flag is already
                // set when the callback runs.
                Account.SetAccountSyncRequired(true, false);

				callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
			}
			else
			{
				ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_SaveActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
				if (e.Error != null)
				{
                    ClientSideLogger.LogException(ServiceOperationId.Client_WebActivityManager_SaveActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, "WebActivitymanager", e.Error);
				}
				ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
			}
		}

		/// <summary>
		/// Converts the account id and the whole id collection with ConversionHelper before
		/// attaching the handler and starting the call.
		/// </summary>
		public void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, Action<ResponseData> callback, object userState)
		{
			Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);
			ObservableCollection<Data.HarmonyPlatform.ActivityManager.ActivityId> ids = ConversionHelper.Convert<ObservableCollection<Web.ActivityId>, ObservableCollection<Data.HarmonyPlatform.ActivityManager.ActivityId>>(activityIds);

			// The handler is attached for this call and removes itself when a completion arrives.
			ActivityManagerClient.DeleteActivitiesCompleted += new EventHandler<AsyncCompletedEventArgs>(ActivityManagerClient_DeleteActivitiesCompleted);

			ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_DeleteActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
				new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true }, new NameValuePair() { Name = "Activity ids Count", Value = activityIds.Count.ToString() });
			AccessTimer.Reset(); // start the timeout monitor

			ActivityManagerClient.DeleteActivitiesAsync(id, ids, new HarmonyWebUserState(userState, callback));
		}

		/// <summary>
		/// Detaches first, so the handler is already removed even if the callback or the raised
		/// exception then throws.
		/// </summary>
		protected void ActivityManagerClient_DeleteActivitiesCompleted(object sender, AsyncCompletedEventArgs e)
		{
			ActivityManagerClient.DeleteActivitiesCompleted -= new EventHandler<AsyncCompletedEventArgs>(ActivityManagerClient_DeleteActivitiesCompleted);

			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<ResponseData> callback = state.Callback as Action<ResponseData>;

			if (e.Error == null && !e.Cancelled)
			{
                // As with saves, a successful delete flags the account as needing sync before the
                // caller is notified.
                Account.SetAccountSyncRequired(true, false);

                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
			}
			else
			{
				ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_DeleteActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
				if (e.Error != null)
				{
					ClientSideLogger.LogException(ServiceOperationId.Client_WebActivityManager_DeleteActivitiesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, "WebActivitymanager", e.Error);
				}
				ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
			}
		}

        /// <summary>
        /// Follows the same attach, log, reset timer and call sequence as delete. Only the account
        /// id is sent.
        /// </summary>
        public void ResetActivitiesToDefaultAsync(AccountId accountId, Action<ResponseData> callback, object userState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);

            ActivityManagerClient.ResetActivitiesToDefaultCompleted += ActivityManagerClient_ResetActivitiesToDefaultCompleted;

            ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_ResetActivitiesToDefaultAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
                    new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true });
            AccessTimer.Reset(); // start the timeout monitor

            ActivityManagerClient.ResetActivitiesToDefaultAsync(id, new HarmonyWebUserState(userState, callback));
        }

		protected void ActivityManagerClient_ResetActivitiesToDefaultCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Self-detaching like the delete handler. The success path also flags the account for
            // sync.
            ActivityManagerClient.ResetActivitiesToDefaultCompleted -= new EventHandler<AsyncCompletedEventArgs>(ActivityManagerClient_ResetActivitiesToDefaultCompleted);

            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                Account.SetAccountSyncRequired(true, false);

                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_ResetActivitiesToDefaultAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
                if (e.Error != null)
                {
                    ClientSideLogger.LogException(ServiceOperationId.Client_WebActivityManager_ResetActivitiesToDefaultAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, "WebActivitymanager", e.Error);
                }
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
            }
        }

		/// <summary>
		/// Converts the account id, the activity types and the devices with their capabilities to
		/// service types. All three go to the service in one request.
		/// </summary>
		public void GetActivityRolesAsync(AccountId accountId, ObservableCollection<ActivityType> activityTypes, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, Action<IDictionary<ActivityType, RoleToDeviceMapping>, ResponseData> callback, object userState)
		{
			Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);
			ObservableCollection<Data.HarmonyPlatform.ActivityManager.ActivityType> actTypes = ConversionHelper.Convert<ObservableCollection<Web.ActivityType>, ObservableCollection<Data.HarmonyPlatform.ActivityManager.ActivityType>>(activityTypes);
			ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities> devCaps = ConversionHelper.Convert<ObservableCollection<Web.DeviceWithCapabilities>, ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities>>(devicesWithCapabilities);

			// The handler is attached per call and detaches itself on completion.
			ActivityManagerClient.GetActivityRolesCompleted += ActivityManagerClient_GetActivityRolesCompleted;

			ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetActivityRolesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
				new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true });
			AccessTimer.Reset(); // start the timeout monitor

			ActivityManagerClient.GetActivityRolesAsync(id, actTypes, devCaps, new HarmonyWebUserState(userState, callback));
		}

		protected void ActivityManagerClient_GetActivityRolesCompleted(object sender, GetActivityRolesCompletedEventArgs e)
		{
			// Removed before the result is handled, so an exception from the callback leaves no
			// handler behind.
			ActivityManagerClient.GetActivityRolesCompleted -= new EventHandler<GetActivityRolesCompletedEventArgs>(ActivityManagerClient_GetActivityRolesCompleted);

			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<IDictionary<Data.Web.ActivityType, Data.Web.RoleToDeviceMapping>, ResponseData> callback = state.Callback as Action<IDictionary<Data.Web.ActivityType, Data.Web.RoleToDeviceMapping>, ResponseData>;

			if (e.Error == null && !e.Cancelled)
			{
				Dictionary<Data.Web.ActivityType, Data.Web.RoleToDeviceMapping> actTypes = null;
				if (e.Result != null)
				{
					// Converts the whole dictionary in one call, from the service's activity type
					// to role-to-device mapping pairs into the web-layer types.
					actTypes = ConversionHelper.Convert<Dictionary<Data.HarmonyPlatform.ActivityManager.ActivityType, Data.HarmonyPlatform.ActivityManager.RoleToDeviceMapping>, Dictionary<Web.ActivityType, RoleToDeviceMapping>>(e.Result);
				}

				// actTypes is null when the service returned no dictionary.
				callback(actTypes, new ResponseData(e.Cancelled, e.Error, state.UserState));
			}
			else
			{
				ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetActivityRolesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
				if (e.Error != null)
				{
					ClientSideLogger.LogException(ServiceOperationId.Client_WebActivityManager_GetActivityRolesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, "WebActivitymanager", e.Error);
				}
				ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
			}
		}

		/// <summary>
		/// Sends the account and its devices with capabilities. The service answers with a
		/// collection of activity types.
		/// </summary>
		public void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, Action<ObservableCollection<ActivityType>, ResponseData> callback, object userState)
		{
			Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);
			ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities> devCaps = ConversionHelper.Convert<ObservableCollection<Web.DeviceWithCapabilities>, ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities>>(devicesWithCapabilities);

			ActivityManagerClient.GetRecommendedActivitiesFromDevicesCompleted += ActivityManagerClient_GetRecommendedActivitiesFromDevicesCompleted;

			ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetRecommendedActivitiesFromDevicesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
				new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true });
			AccessTimer.Reset(); // start the timeout monitor

			ActivityManagerClient.GetRecommendedActivitiesFromDevicesAsync(id, devCaps, new HarmonyWebUserState(userState, callback));
		}

		protected void ActivityManagerClient_GetRecommendedActivitiesFromDevicesCompleted(object sender, GetRecommendedActivitiesFromDevicesCompletedEventArgs e)
		{
			ActivityManagerClient.GetRecommendedActivitiesFromDevicesCompleted -= new EventHandler<GetRecommendedActivitiesFromDevicesCompletedEventArgs>(ActivityManagerClient_GetRecommendedActivitiesFromDevicesCompleted);

			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<ObservableCollection<Data.Web.ActivityType>, ResponseData> callback = state.Callback as Action<ObservableCollection<Data.Web.ActivityType>, ResponseData>;

			if (e.Error == null && !e.Cancelled)
			{
				// As in the other getters, a null service result reaches the callback as null.
				ObservableCollection<Data.Web.ActivityType> actTypes = null;
				if (e.Result != null)
				{
                    actTypes = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.ActivityManager.ActivityType>, ObservableCollection<Web.ActivityType>>(e.Result);
				}

				callback(actTypes, new ResponseData(e.Cancelled, e.Error, state.UserState));
			}
			else
			{
				ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetRecommendedActivitiesFromDevicesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
				// This handler logs the service message but does not call LogException before
				// raising.
				ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
			}
		}

		/// <summary>
		/// Accepts any ICollection but copies it into an ObservableCollection, because the
		/// ConversionHelper call below is typed for ObservableCollection. This method sends no
		/// start log entry.
		/// </summary>
		public void ResolvePrimaryDeviceForActivityAsync(ICollection<Web.DeviceWithCapabilities> devicesWithCapabilities, Action<Web.DeviceWithCapabilities, ResponseData> callback, object userState)
		{
			ActivityManagerClient.ResolvePrimaryDeviceForActivityCompleted += ActivityManagerClient_ResolvePrimaryDeviceForActivityCompleted;

			ObservableCollection<Data.Web.DeviceWithCapabilities> devCapsWeb = new ObservableCollection<Data.Web.DeviceWithCapabilities>();
			// ToList takes a snapshot, so the copy reflects the collection at the moment of the
			// call.
			devicesWithCapabilities.ToList().ForEach(dev => devCapsWeb.Add(dev));
			ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities> devCaps = ConversionHelper.Convert<ObservableCollection<Web.DeviceWithCapabilities>, ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities>>(devCapsWeb);

			AccessTimer.Reset(); // start the timeout monitor

			ActivityManagerClient.ResolvePrimaryDeviceForActivityAsync(devCaps, new HarmonyWebUserState(userState, callback));
		}

		protected void ActivityManagerClient_ResolvePrimaryDeviceForActivityCompleted(object sender, ResolvePrimaryDeviceForActivityCompletedEventArgs e)
		{
			ActivityManagerClient.ResolvePrimaryDeviceForActivityCompleted -= new EventHandler<ResolvePrimaryDeviceForActivityCompletedEventArgs>(ActivityManagerClient_ResolvePrimaryDeviceForActivityCompleted);

			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<Data.Web.DeviceWithCapabilities, ResponseData> callback = state.Callback as Action<Data.Web.DeviceWithCapabilities, ResponseData>;

            // Wraps the single result in a collection so it can go through the collection
            // converter, then takes the first element back out. The result is read only when the
            // call succeeded.
            ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities> result = new ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities>();            
            if (e.Error == null && !e.Cancelled)
            {
                result.Add(e.Result);
            }

			// Same success test as above. Inside it, a null result or a failed conversion calls
			// back with a null device instead of raising.
			if (e.Error == null && !e.Cancelled)
            {
                ObservableCollection<Data.Web.DeviceWithCapabilities> devCaps = null;

				if (e.Result != null)
				{
                    devCaps = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.ActivityManager.DeviceWithCapabilities>, ObservableCollection<Data.Web.DeviceWithCapabilities>>(result);
                    
                    // result holds exactly the one device added above, so index 0 is the converted
                    // device whenever the conversion returns a collection.
                    if ((devCaps != null) && (devCaps[0] != null))
                    {
                        callback(devCaps[0], new ResponseData(e.Cancelled, e.Error, state.UserState));
                    }
                    else
                    {
                        // This branch runs only on success, so e.Error is null and the logged
                        // message is null. The callback receives a null device with a success
                        // ResponseData.
                        ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_ResolvePrimaryDeviceForActivityAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : null });
					    callback(null, new ResponseData(e.Cancelled, e.Error, state.UserState));
                    }
				}
                else
                {
                    // This entry is logged under the GetRecommendedActivitiesFromDevicesAsync
                    // operation id, and the callback then gets a null device.
                    ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetRecommendedActivitiesFromDevicesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : null });
                    callback(null, new ResponseData(e.Cancelled, e.Error, state.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetRecommendedActivitiesFromDevicesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);				
			}
		}

		/// <summary>
		/// Ping skips the start log and AccessTimer.Reset. It attaches a self-removing handler and
		/// starts the call.
		/// </summary>
		public void Ping(Action<DateTime, ResponseData> callback, object userState)
		{
			ActivityManagerClient.PingCompleted += ActivityManagerClient_PingCompleted;
			ActivityManagerClient.PingAsync(new HarmonyWebUserState(userState, callback));
		}
		private void ActivityManagerClient_PingCompleted(object sender, PingCompletedEventArgs e)
		{
			ActivityManagerClient.PingCompleted -= new EventHandler<PingCompletedEventArgs>(ActivityManagerClient_PingCompleted);

			HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
			Action<DateTime, ResponseData> callback = state.Callback as Action<DateTime, ResponseData>;

			if (e.Error == null && !e.Cancelled)
            {
                // The result is a DateTime value, so there is no null case to check, unlike the
                // collection results.
                DateTime resultDate = e.Result;
				callback(resultDate, new ResponseData(e.Cancelled, e.Error, state.UserState));
			}
			else
			{
				ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_Ping, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
				ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
			}
		}

		/// <summary>
		/// Returns every activity type together with its abstract roles. The dictionary is rebuilt
		/// entry by entry in the handler.
		/// </summary>
		public void GetActivityTypesAndRolesAsync(AccountId accountId, Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData> callback, object userState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId id = ConversionHelper.Convert<Web.AccountId, Data.HarmonyPlatform.ActivityManager.AccountId>(accountId);

            ActivityManagerClient.GetActivityTypesAndRolesCompleted += ActivityManagerClient_GetActivityTypesAndRolesCompleted;

            ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetActivityTypesAndRolesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.SystemError,
                    new NameValuePair() { Name = "AccountId", Value = accountId.Value.ToString(), IsPiiData = true });
            AccessTimer.Reset(); // start the timeout monitor

            ActivityManagerClient.GetActivityTypesAndRolesAsync(id, new HarmonyWebUserState(userState, callback));
        }
        private void ActivityManagerClient_GetActivityTypesAndRolesCompleted(object sender, GetActivityTypesAndRolesCompletedEventArgs e)
        {
            // Detached first, following the pattern of the other per-call handlers.
            ActivityManagerClient.GetActivityTypesAndRolesCompleted -= new EventHandler<GetActivityTypesAndRolesCompletedEventArgs>(ActivityManagerClient_GetActivityTypesAndRolesCompleted);

            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;

            Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData> callback = state.Callback as Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Unlike the other getters, this handler gives the callback an empty dictionary,
                // not null, when the service returns nothing.
                Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>> actTypes = new Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>();
                if (e.Result != null)
                {
                    // The keys are copied to a list, then each key and its role collection are
                    // converted separately. If two service keys convert to equal web keys,
                    // Dictionary.Add throws ArgumentException.
                    List<HarmonyPlatform.ActivityManager.ActivityType> keys = e.Result.Keys.ToList();
                    for (int i = 0; i < keys.Count; i++)
                    {
                        ActivityType web1 = ConversionHelper.Convert<HarmonyPlatform.ActivityManager.ActivityType, ActivityType>(keys[i]);
                        ObservableCollection<AbstractActivityRole> roles = ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.ActivityManager.AbstractActivityRole>, ObservableCollection<AbstractActivityRole>>(e.Result[keys[i]]);
                        actTypes.Add(web1, roles);
                    }
                }
                callback(actTypes, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetActivityTypesAndRolesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
                if (e.Error != null)
                {
                    ClientSideLogger.LogException(ServiceOperationId.Client_WebActivityManager_GetActivityTypesAndRolesAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, "WebActivitymanager", e.Error);
                }
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
            }
        }        

        /// <summary>
        /// Shared by the uploads of one batch: UploadActivityIcon replaces it at the start of each
        /// batch, so failures from an earlier batch do not count in a later one.
        /// </summary>
        protected AmazonS3ResponseDetails details = new AmazonS3ResponseDetails();
        /// <summary>
        /// Starts one upload batch. The counters and details are reset first, so completions from
        /// this batch are compared only against this batch's expected count.
        /// </summary>
        public void UploadActivityIcon(ObservableCollection<Activity> activityList, Action<ResponseData> callback)
        {
            // Zeroed before uploadCount is recomputed below, so a batch with nothing to upload
            // starts from clean counters.
            uploadCount = 0;
            uploadSucceeded = 0;
            details = new AmazonS3ResponseDetails();
            // uploadCount counts two uploads, the full image and the thumbnail, for every activity
            // with both an ImageKey and ImageData, and each fires its own
            // completion. The completion handler fires the final callback only when the number of
            // completions equals uploadCount exactly.
            uploadCount = (activityList != null) ? activityList.Where(item => item.ImageKey != null && item.ImageData != null).Count() * 2 : 0;
            // Attaches the completion handler before any put is issued. The remove-then-add in
            // that method keeps a single subscription across batches.
            SubscribeAmazonS3ManagerEvents();

            // A null or empty list calls back at once with a success ResponseData, and no upload
            // is sent.
            if (activityList != null && activityList.Count > 0)
            {
                // Marks the shared details as belonging to an upload, not a delete.
                details.IsDeleteAction = false;
               
                // The access control list and storage class are converted once per batch and
                // reused for every put in it.
                List<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant> grantList = GetAccessControlList();

                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass storageclass = GetStorageClass();

                foreach (Activity activity in activityList)
                {
                    // Activities with a key but no ImageData are skipped, and uploadCount does not
                    // count them.
                    if (activity.ImageData != null && activity.ImageKey != null)
                    {
                        // ActualList receives each qualifying activity once, even though two
                        // uploads are issued for it.
                        details.ActualList.Add(activity);

                        string tempKeyName = activity.ImageKey;

                        // Inserts "_small" before the last four characters of the key. For
                        // example, "icon_42.png" has Length 11, so Substring(0, 7) gives "icon_42"
                        // and Substring(7) gives ".png", which yields "icon_42_small.png". The key
                        // must be at least four characters long.
                        string tempKeyNameSmall = activity.ImageKey.Substring(0, activity.ImageKey.Length - 4) + "_small" + activity.ImageKey.Substring(activity.ImageKey.Length - 4);

                        // index is the distance from the last underscore to the first dot. For
                        // "act_17.png", IndexOf(".") is 6 and LastIndexOf("_") is 3, so index is
                        // 3. Substring(4, 2) then gives "17", the text between them.
                        int index = tempKeyName.IndexOf(".", StringComparison.OrdinalIgnoreCase) - tempKeyName.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
                        string baseKeyName = tempKeyName.Substring(tempKeyName.LastIndexOf("_", StringComparison.OrdinalIgnoreCase) + 1, index - 1);

                        // for the actual file
                        System.Collections.Generic.List<Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry> metadata = GetFileMetaData();

                        // The object key is ImageStoreInfo.Path plus "/" plus the image key,
                        // signed with the PutObjectInline signature and the store's timestamp. The
                        // activity itself rides as UserState, so the completion handler can record
                        // which activity each result belongs to.
                        AmazonS3ActivityIconManagerClient.PutObjectInlineAsync(
                            m_ImageStoreInfo.Bucket,
                            ImageStoreInfo.Path + "/" + tempKeyName,
                            metadata.ToArray(),
                            activity.ImageData,
                            activity.ImageData.Length,
                            grantList.ToArray(),
                            storageclass,
                            m_ImageStoreInfo.AccessKey,
                            m_ImageStoreInfo.TimeStamp,
                            m_ImageStoreInfo.Signatures[OperationType.PutObjectInline],
                            null,
                            new HarmonyWebUserState(activity, callback));

                        // for the resized file
                        AmazonS3ActivityIconManagerClient.PutObjectInlineAsync(
                            m_ImageStoreInfo.Bucket,
                            ImageStoreInfo.Path + "/" + tempKeyNameSmall,
                            metadata.ToArray(),
                            activity.ThumbnailImageData,
                            activity.ThumbnailImageData.Length,
                            grantList.ToArray(),
                            storageclass,
                            m_ImageStoreInfo.AccessKey,
                            m_ImageStoreInfo.TimeStamp,
                            m_ImageStoreInfo.Signatures[OperationType.PutObjectInline],
                            null,
                            new HarmonyWebUserState(activity, callback));
                    }
                }
            }
            else
            {
                // no photos to upload.
                callback(new ResponseData(false, null, null));
            }
        }

     

        /// <summary>
        /// Builds a new list on each call, holding a single Content-Type entry.
        /// </summary>
        private static List<Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry> GetFileMetaData()
        {
            List<Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry> metaDataList = new List<Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry>();

            metaDataList.Add(new Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry() { Name = "Content-Type", Value = "image/png" });
            return metaDataList;            
        }

        /// <summary>
        /// Converts the web-layer storage class from m_ImageStoreInfo to the S3 proxy type. This
        /// requires m_ImageStoreInfo to be set.
        /// </summary>
        private Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass GetStorageClass()
        {
            return ConversionHelper.Convert<Web.StorageClass, Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass>(m_ImageStoreInfo.StorageClass);
        }

        /// <summary>
        /// Converts the stored access control list to the S3 proxy Grant type, which is what
        /// PutObjectInlineAsync takes as an array.
        /// </summary>
        private List<Data.HarmonyPlatform.AmazonS3ImageManager.Grant> GetAccessControlList()
        {
            return ConversionHelper.Convert<List<Grant>, List<Data.HarmonyPlatform.AmazonS3ImageManager.Grant>>(m_ImageStoreInfo.AccessControlList);
        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription however many batches run. Removing
        /// a handler that is not attached does nothing.
        /// </summary>
        private void SubscribeAmazonS3ManagerEvents()
        {
            AmazonS3ActivityIconManagerClient.PutObjectInlineCompleted -= new EventHandler<PutObjectInlineCompletedEventArgs>(AmazonS3ActivityIconManagerClient_PutObjectInlineCompleted);
            AmazonS3ActivityIconManagerClient.PutObjectInlineCompleted += new EventHandler<PutObjectInlineCompletedEventArgs>(AmazonS3ActivityIconManagerClient_PutObjectInlineCompleted);
        }

        /// <summary>
        /// Number of completions expected for the current batch, two per activity that has both an
        /// ImageKey and ImageData.
        /// </summary>
        protected int uploadCount = 0;
        /// <summary>
        /// Counts every completion of the current batch, whether the upload succeeded or failed. It
        /// is compared with uploadCount to detect the end of the batch.
        /// </summary>
        protected int uploadSucceeded = 0;

        protected void AmazonS3ActivityIconManagerClient_PutObjectInlineCompleted(object sender, PutObjectInlineCompletedEventArgs e)
        {
            // Incremented before the outcome is checked, so failures also count toward the end of
            // the batch. For example, three activities with images give uploadCount 6, and the
            // sixth completion, of any outcome, ends the batch.
            uploadSucceeded++;
            if (e.Error == null)
            {
                HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
                Activity activity = state.UserState as Activity;
                // Added once per successful upload, so an activity whose full image and thumbnail
                // both succeed appears twice in SucceededList.
                details.SucceededList.Add(activity);
            }
            else
            {
                HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
                Activity activity = state.UserState as Activity;
                ClientSideLogger.Log(ServiceOperationId.Client_WebCommon_UploadAccountPictures, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException,
                     new NameValuePair() { Name = "Service Exception", Value = e.Error.Message }, new NameValuePair() { Name = "Failed Activity Name", Value = activity.Name });
                // The failed activity's name is logged above before it is recorded in FailedList.
                details.FailedList.Add(activity);
            }
            // Only the completion that brings the count exactly to uploadCount finishes the batch.
            // Every earlier completion just records its outcome.
            if (uploadSucceeded == uploadCount)
            {
                HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
                // Replaces the state's UserState with the batch details. The ResponseData below
                // receives this same state object, so the caller sees the details through its
                // UserState.
                state.UserState = details;
                Action<ResponseData> callback = state.Callback as Action<ResponseData>;
                // If any upload in the batch failed, the handler throws
                // ServerCommunicationException with the UploadActivityImage code instead of
                // calling back.
                if (details.FailedList.Count > 0)
                {
                    throw new ServerCommunicationException() { ErrorCode = CustomErrorCodes.UploadActivityImage };
                }
                else
                {
                    // FailedList is empty here, so every completion in the batch, including this
                    // one, had a null Error.
                    callback(new ResponseData(e.Cancelled, e.Error, e.UserState));
                }
            }
        }
                
        /// <summary>
        /// Unlike most calls here, no start entry is logged. The timer is still reset before the
        /// request goes out.
        /// </summary>
        public void GetImageStoreInfoAsync(Action<ImageStoreInfo, ResponseData> callback, object userState)
        {
            ActivityManagerClient.GetImageStoreInfoCompleted += new EventHandler<GetImageStoreInfoCompletedEventArgs>(ActivityManagerClient_GetImageStoreInfoCompleted);
            AccessTimer.Reset();
            ActivityManagerClient.GetImageStoreInfoAsync(new HarmonyWebUserState(userState, callback));
        }
        protected void ActivityManagerClient_GetImageStoreInfoCompleted(object sender, GetImageStoreInfoCompletedEventArgs e)
        {
            // Detaches itself first, like the other per-call handlers.
            ActivityManagerClient.GetImageStoreInfoCompleted -= new EventHandler<GetImageStoreInfoCompletedEventArgs>(ActivityManagerClient_GetImageStoreInfoCompleted);

            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<ImageStoreInfo, ResponseData> callback = state.Callback as Action<ImageStoreInfo, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // The converted info only goes to the callback. Nothing here assigns it to
                // ImageStoreInfo, so the caller must do that before starting an upload.
                Web.ImageStoreInfo info = ConversionHelper.Convert<Data.HarmonyPlatform.ActivityManager.ImageStoreInfo, Data.Web.ImageStoreInfo>(e.Result);
                callback(info, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(ServiceOperationId.Client_WebActivityManager_GetUserPictureStoreInfoAsync, ServiceOperationType.Start, ServiceRequestTarget.WebActivityManager, ServiceOperationFailureReasonCode.WcfCommException, new NameValuePair() { Name = "Service Exception", Value = e.Error.Message });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
            }
        }
        
    }
}
