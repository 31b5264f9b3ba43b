/*
 * Wraps an injected user feature service client in async calls that take a callback and a caller
 * state. Each request converts web-layer types to service types and subscribes a completion
 * handler. It logs the request and starts the service call with a HarmonyWebUserState that bundles
 * the caller state and the callback. Each handler detaches itself and recovers that state. On
 * success it converts the result back and invokes the callback. On error or cancellation it logs
 * and throws through ExceptionHelper instead. The save and delete handlers also flag the account
 * for a sync.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using CustomExceptions = Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Ninject.Core;
using DeviceId = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId;
using DeviceFeature = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature;
using GlobalDeviceVersionId = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GlobalDeviceVersionId;

namespace Calbelia.Harmony.Web.Data.Access
{
	public class WebUserFeatureManager : Interfaces.IWebUserFeatureManager
	{
		/// <summary>
		/// Both injected properties must be set before any method runs, since every request uses
		/// the client and all but the copy request reset the timer.
		/// </summary>
		[Inject]
		public IUserFeatureManagerClient UserFeatureManagerClient { get; set; }

		[Inject]
		public WebDispatcherTimer UserFeatureTimer { get; set; }

		/// <summary>
		/// Counts get requests started but not yet completed. With two requests in flight, the
		/// count goes 0→1 (subscribes), then 1→2. The completions take it 2→1 (handler kept), then
		/// 1→0 (handler detached).
		/// </summary>
		private int pendingGetUserFeaturesCalls;

		public void GetUserFeaturesAsync(ObservableCollection<long> devicesIdsInAccount,
										 Action<Dictionary<Web.DeviceId, ObservableCollection<Web.DeviceFeature>>, ResponseData>
											callback, object userState)
		{
			// Wraps each raw long id in a service DeviceId. An empty list still sends an empty
			// collection.
			var devices = new ObservableCollection<DeviceId>();
			foreach (var item in devicesIdsInAccount)
			{
				devices.Add(new DeviceId() {Value = item});
			}

			// One subscription serves every call in flight; the handler detaches itself when the
			// last pending call completes.
			if (pendingGetUserFeaturesCalls++ == 0)
				UserFeatureManagerClient.GetUserFeaturesCompleted += UserFeatureManagerClient_GetUserFeaturesCompleted;

			ClientSideLogger.Log(TargetOperation.UserFeatureList, UserEventType.API_START, TargetType.System_JSON_Object_v2, SubType.API_Request,
				new NameValuePair() { Name = "deviceIds", Value = devices.ToString(), IsPiiData = true });

			UserFeatureTimer.Reset();
			// The callback and caller state travel with the request, and the completion handler
			// takes both back from e.UserState.
			UserFeatureManagerClient.GetUserFeaturesAsync(devices, new HarmonyWebUserState(userState, callback));
		}

		protected void UserFeatureManagerClient_GetUserFeaturesCompleted(object sender, GetUserFeaturesCompletedEventArgs e)
		{
			// Unsubscribe after the last pending call so a later call does not fire this handler twice.
			if (--pendingGetUserFeaturesCalls == 0)
				UserFeatureManagerClient.GetUserFeaturesCompleted -= UserFeatureManagerClient_GetUserFeaturesCompleted;
			// Relies on the service returning the HarmonyWebUserState built by
			// GetUserFeaturesAsync as the event's user state.
			var userState = e.UserState as HarmonyWebUserState;
			var callback = userState.Callback as Action<Dictionary<Web.DeviceId, ObservableCollection<Web.DeviceFeature>>, ResponseData>;

			// Only the success path calls back, so the ResponseData it builds always reports no
			// error and no cancellation.
			if (e.Error == null && !e.Cancelled)
			{
				// Stays null when the service returns no result, so the callback receives null
				// rather than an empty dictionary.
				Dictionary<Web.DeviceId, ObservableCollection<Web.DeviceFeature>> result = null;

				if (e.Result != null)
				{
					// Converts the service dictionary of device ids to feature lists into the
					// web-layer dictionary type.
					result =
						ConversionHelper.Convert<Dictionary<DeviceId, ObservableCollection<DeviceFeature>>,
							Dictionary<Web.DeviceId, ObservableCollection<Web.DeviceFeature>>>(e.Result);
				}

				callback.Invoke(result, new ResponseData(e.Cancelled, e.Error, userState.UserState));
			}
			else
			{
				// On failure the callback is never invoked. The caller learns of it only through
				// the exception thrown next.
				ClientSideLogger.Log(TargetOperation.WebUserFeatureIndex, UserEventType.API_START, TargetType.Service_Error, SubType.API_Response_Fail,
					new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

				// A cancellation without an error leaves e.Error null. It is not a FaultException,
				// so this raises a ServerCommunicationException.
				Utils.ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.ServerCommunicationError);
			}
		}

		public void SaveUserFeaturesAsync(ObservableCollection<Web.DeviceFeature> userfeatures,
										  Action<ResponseData> callback, object userState)
		{
			var features = ConversionHelper.Convert<ObservableCollection<Web.DeviceFeature>, ObservableCollection<DeviceFeature>>(userfeatures);

			// Unlike the get request, the save request subscribes once per call and relies on its
			// handler to unsubscribe.
			UserFeatureManagerClient.SaveUserFeaturesCompleted += UserFeatureManagerClient_SaveUserFeaturesCompleted;

			ClientSideLogger.Log(TargetOperation.UserFeatureCreate, UserEventType.API_START, TargetType.Service_Error, SubType.API_Request,
				new NameValuePair { Name = "UserFeatures Count", Value = userfeatures.Count.ToString() });
			UserFeatureTimer.Reset();
			// The caller's callback and state ride along in HarmonyWebUserState, as in the get
			// request.
			UserFeatureManagerClient.SaveUserFeaturesAsync(features, new HarmonyWebUserState(userState, callback));
		}

		protected void UserFeatureManagerClient_SaveUserFeaturesCompleted(object sender, AsyncCompletedEventArgs e)
		{
			UserFeatureManagerClient.SaveUserFeaturesCompleted -= UserFeatureManagerClient_SaveUserFeaturesCompleted;
			var userState = e.UserState as HarmonyWebUserState;
			var callback = userState.Callback as Action<ResponseData>;
			// This runs before the success check, so the account is flagged for sync even when the
			// save failed or was cancelled.
			Web.Account.SetAccountSyncRequired(true, false);

			if (e.Error == null && !e.Cancelled)
			{
				// The callback gets only a ResponseData, since the save returns no data.
				callback.Invoke(new ResponseData(e.Cancelled, e.Error, userState.UserState));
			}
			else
			{
				ClientSideLogger.Log(TargetOperation.UserFeatureCreate, UserEventType.API_START, TargetType.Service_Error, SubType.API_Response_Fail,
					new NameValuePair { Name = "comment", Value = "WebUserFeatureManager:SaveUserFeaturesCompleted" },
					new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

				// Failures raise an exception instead of calling back, as in the get handler.
				Utils.ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.ServerCommunicationError);
			}
		}

		public void DeleteUserFeaturesAsync(ObservableCollection<Web.DeviceFeature> userfeatures,
											Action<ResponseData> callback, object userState)
		{
			// The features are converted to service types, and that converted collection's count
			// is what gets logged.
			var features = ConversionHelper.Convert<ObservableCollection<Web.DeviceFeature>, ObservableCollection<DeviceFeature>>(userfeatures);

			UserFeatureManagerClient.DeleteUserFeaturesCompleted += UserFeatureManagerClient_DeleteUserFeaturesCompleted;

			ClientSideLogger.Log(TargetOperation.UserFeatureDelete, UserEventType.API_START, TargetType.System_JSON_Object_v2, SubType.API_Request,
				new NameValuePair { Name = "UserFeatures Count", Value = features.Count.ToString() });
			UserFeatureTimer.Reset();
			UserFeatureManagerClient.DeleteUserFeaturesAsync(features, new HarmonyWebUserState(userState, callback));
		}

		protected void UserFeatureManagerClient_DeleteUserFeaturesCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// The delete request subscribes once per call, and this handler removes that
			// subscription on each completion.
			UserFeatureManagerClient.DeleteUserFeaturesCompleted -= UserFeatureManagerClient_DeleteUserFeaturesCompleted;
			var userState = e.UserState as HarmonyWebUserState;
			var callback = userState.Callback as Action<ResponseData>;
			// As in the save handler, the sync flag is set whether or not the delete succeeded.
			Web.Account.SetAccountSyncRequired(true, false);

			if (e.Error == null && !e.Cancelled)
			{
				callback.Invoke(new ResponseData(e.Cancelled, e.Error, userState.UserState));
			}
			else
			{
				ClientSideLogger.Log(TargetOperation.WebUserFeatureDelete, UserEventType.API_START, TargetType.Service_Error, SubType.API_Response_Fail,
					new NameValuePair { Name = "comment", Value = "WebUserFeatureManager:SaveUserFeaturesCompleted" },
					new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

				// A cancellation with no error becomes a ServerCommunicationException here too.
				Utils.ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.ServerCommunicationError);
			}
		}

		public void CopyFeaturesFromGlobalDeviceAsync(Web.DeviceId deviceId, Web.GlobalDeviceVersionId globalDeviceVersionId, Action<ObservableCollection<Web.DeviceFeature>, ResponseData> callback, object userState)
		{
			// Converts both identifiers to service types. This request, unlike the others, does
			// not reset the timer.
			var deviceid = deviceId.Convert<Web.DeviceId, DeviceId>();
			var gdviD = globalDeviceVersionId.Convert<Web.GlobalDeviceVersionId, GlobalDeviceVersionId>();

			UserFeatureManagerClient.CopyFeaturesFromGlobalDeviceCompleted += UserFeatureManagerClient_CopyFeaturesFromGlobalDeviceCompleted;

			// The two identifiers are logged as separate entries, and only the device id is
			// flagged as PII.
			ClientSideLogger.Log(TargetOperation.UserFeatureCreate, UserEventType.API_START, TargetType.Service_Error, SubType.API_Request,
				new NameValuePair { Name = "DeviceId", Value = Convert.ToString(deviceId), IsPiiData = true });
			ClientSideLogger.Log(TargetOperation.UserFeatureCreate, UserEventType.API_START, TargetType.Service_Error, SubType.API_Request,
				new NameValuePair { Name = "GlobalDeviceVersionId", Value = Convert.ToString(globalDeviceVersionId) });

			UserFeatureManagerClient.CopyFeaturesFromGlobalDeviceAsync(deviceid, gdviD, new HarmonyWebUserState(userState, callback));
		}

		protected void UserFeatureManagerClient_CopyFeaturesFromGlobalDeviceCompleted(object sender, CopyFeaturesFromGlobalDeviceCompletedEventArgs e)
		{
			// Each completion removes one subscription made by CopyFeaturesFromGlobalDeviceAsync.
			UserFeatureManagerClient.CopyFeaturesFromGlobalDeviceCompleted -= UserFeatureManagerClient_CopyFeaturesFromGlobalDeviceCompleted;
			var userState = e.UserState as HarmonyWebUserState;
			var callback = userState.Callback as Action<ObservableCollection<Web.DeviceFeature>, ResponseData>;

			if (e.Error == null && !e.Cancelled)
			{
				ObservableCollection<Web.DeviceFeature> result = null;

				if (e.Result != null)
				{
					// Maps the copied service features back to web-layer features. A null result
					// reaches the callback as null.
					result = e.Result.Convert<ObservableCollection<DeviceFeature>, ObservableCollection<Web.DeviceFeature>>();
				}

				callback.Invoke(result, new ResponseData(e.Cancelled, e.Error, userState.UserState));
			}
			else
			{
				ClientSideLogger.Log(TargetOperation.WebUserFeatureIndex, UserEventType.API_START, TargetType.Service_Error, SubType.API_Response_Fail,
					new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

				// Failures raise an exception through the same helper, and the callback is never
				// invoked.
				Utils.ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.ServerCommunicationError);
			}
		}
	}
}
