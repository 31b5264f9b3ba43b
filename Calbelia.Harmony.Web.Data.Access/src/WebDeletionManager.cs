/*
 * Sends account-scoped delete requests for activities and devices to an injected deletion-service
 * client, and turns each completion into a caller callback or a raised data-access exception. Each
 * request method converts the web-layer ids to the service's own id types and wraps the caller's
 * state and callback in a HarmonyWebUserState. It then attaches a per-call completion handler,
 * logs the start and resets the injected timer before sending. Each completion handler reads the
 * callback back out of that state and flags the account as needing a sync. It then either answers
 * the caller or logs and raises an exception.
 */
using Calbelia.Harmony.Web.Library.Common;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
namespace Calbelia.Harmony.Web.Data.Access
{
    using  Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
    using Ninject.Core;

    /// <summary>
    /// Both operations share one injected client, so the state object sent with each request is
    /// what ties a completion back to its caller.
    /// </summary>
    public class WebDeletionManager : Interfaces.IWebDeletionManager
    {
        #region Injected Members
        /// <summary>
        /// Ninject sets this property after construction; no method here checks it for null, so it
        /// must be injected before any call.
        /// </summary>
        [Inject]
        public Data.HarmonyPlatform.Service.IDeletionManagerClient deletionManagerClient { get; set; }

        [Inject]
        public WebDispatcherTimer AccessTimer { get; set; }
        #endregion

        #region IWebDeletionManager Methods

        /// <summary>
        /// A completion handler is attached per call before the request is sent; it handles only its
        /// own call's completion and then detaches itself, so overlapping calls are each answered once.
        /// </summary>
        public void DeleteActivitiesAsync(AccountId accountId, ObservableCollection<ActivityId> activityIds, Action<ResponseData> callback, object userState)
        {
            // Conversion runs before the try block, so a failure here reaches the caller and
            // nothing is subscribed or sent.
            ObservableCollection<HarmonyPlatform.DeletionManager.ActivityId> activityIdArray = ConversionHelper.Convert<ObservableCollection<ActivityId>, ObservableCollection<HarmonyPlatform.DeletionManager.ActivityId>>(activityIds);
            HarmonyPlatform.DeletionManager.AccountId accountId1 = ConversionHelper.Convert<AccountId, HarmonyPlatform.DeletionManager.AccountId>(accountId);

            var state = new HarmonyWebUserState(userState, callback);
            try
            {
                deletionManagerClient.DeleteActivitiesCompleted += state.HandlerFor<AsyncCompletedEventArgs>(deletionManagerClient_DeleteActivitiesCompleted, h => deletionManagerClient.DeleteActivitiesCompleted -= h);
                // Any exception from attaching the handler, logging or resetting the timer is only
                // logged by the catch below.
                ClientSideLogger.Log(TargetOperation.DeletionManager_BEGIN_DELETE_ACTIVITYS, UserEventType.ServerAPIRequest, TargetType.DeletionManager, SubType.StartApiCall, new NameValuePair { Name = "accountId", Value = accountId.Value.ToString(), IsPiiData = true });
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.DeletionManager_DELETE_ACTIVITYS, UserEventType.ServerAPIRequest, TargetType.DeletionManager, SubType.ApiSyncCallException, new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // The send sits outside the try, so a setup failure above never stops the request from
            // going out.
            deletionManagerClient.DeleteActivitiesAsync(accountId1, activityIdArray, state);
        }

        protected void deletionManagerClient_DeleteActivitiesCompleted(object sender, AsyncCompletedEventArgs e)
        {
            deletionManagerClient.DeleteActivitiesCompleted -= new EventHandler<AsyncCompletedEventArgs>(deletionManagerClient_DeleteActivitiesCompleted);
            
            // Both casts use as, so a state that is not a HarmonyWebUserState, or a callback that
            // is not an Action<ResponseData>, ends in a NullReferenceException when used.
            var webUserState = e.UserState as HarmonyWebUserState;
            var callback = webUserState.Callback as Action<ResponseData>;

            // Indicate that account is out of sync and save the changes.
            Account.SetAccountSyncRequired(true, false);

            // The sync flag above is set before this check, so failed and cancelled deletions also
            // mark the account.
            if (e.Error == null && e.Cancelled == false)
            {
                // Success passes Cancelled false, Error null and the caller's original userState.
                callback.Invoke(new ResponseData(e.Cancelled, e.Error, webUserState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeletionManager_DELETE_ACTIVITYS, UserEventType.ServerAPIRequest, TargetType.DeletionManager, SubType.ApiAsyncCallException, new NameValuePair { Name = "comment", Value = "DeletionManager:deletionManagerClient_DeleteActivitiesCompleted" }, new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });

                // On error or cancel the callback is never invoked; this raised exception is how
                // failure surfaces, and a plain cancel passes a null e.Error.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeleteActivityFailed);
            }
        }

        /// <summary>
        /// Unlike activity deletion, device ids are checked up front, before any conversion,
        /// logging or subscription.
        /// </summary>
        public void DeleteDevicesAsync(AccountId accountId, ObservableCollection<DeviceId> deviceIds, Action<ResponseData> callback, object userState)
        {
            // Rejects a null or empty list, any null entry, a null Value, or a Value that converts
            // to an Int64 of zero or less; ids 12 and 0 fail on the 0. Every case throws the same
            // ArgumentNullException.
            if (deviceIds == null || deviceIds.Count == 0 || deviceIds.Any(device => device == null || device.Value == null || Convert.ToInt64(device.Value) <= 0))
            {
                throw new ArgumentNullException("Deviceid is null");
            }
            ObservableCollection<HarmonyPlatform.DeletionManager.DeviceId> deviceIdArray = ConversionHelper.Convert<ObservableCollection<DeviceId>, ObservableCollection<HarmonyPlatform.DeletionManager.DeviceId>>(deviceIds);
            HarmonyPlatform.DeletionManager.AccountId accountId1 = ConversionHelper.Convert<AccountId, HarmonyPlatform.DeletionManager.AccountId>(accountId);

            var state = new HarmonyWebUserState(userState, callback);
            try
            {
                deletionManagerClient.DeleteDevicesCompleted += state.HandlerFor<AsyncCompletedEventArgs>(deletionManagerClient_DeleteDevicesCompleted, h => deletionManagerClient.DeleteDevicesCompleted -= h);
                ClientSideLogger.Log(TargetOperation.DeletionManager_BEGIN_DELETE_ACTIVITYS, UserEventType.ServerAPIRequest, TargetType.DeletionManager, SubType.StartApiCall, new NameValuePair { Name = "accountId", Value = accountId.Value.ToString(), IsPiiData = true });
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.DeletionManager_DELETE_DEVICE, UserEventType.ServerAPIRequest, TargetType.DeletionManager, SubType.ApiSyncCallException, new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            deletionManagerClient.DeleteDevicesAsync(accountId1, deviceIdArray, state);
        }

        /// <summary>
        /// Same flow as the activity handler: the account is flagged for sync whatever the outcome,
        /// success calls back with the caller's state, and error or cancel is logged and raised.
        /// </summary>
        protected void deletionManagerClient_DeleteDevicesCompleted(object sender, AsyncCompletedEventArgs e)
        {
            deletionManagerClient.DeleteDevicesCompleted -= new EventHandler<AsyncCompletedEventArgs>(deletionManagerClient_DeleteDevicesCompleted);
            
            var webUserState = e.UserState as HarmonyWebUserState;
            var callback = webUserState.Callback as Action<ResponseData>;

            // Indicate that account is out of sync and save the changes.
            Account.SetAccountSyncRequired(true, false);
            
            if (e.Error == null && e.Cancelled == false)
            {
                callback.Invoke(new ResponseData(e.Cancelled, e.Error, webUserState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeletionManager_DELETE_DEVICE, UserEventType.ServerAPIRequest, TargetType.DeletionManager, SubType.ApiAsyncCallException, new NameValuePair { Name = "comment", Value = "DeletionManager:deletionManagerClient_DeleteDevicesCompleted" }, new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeleteActivityFailed);
            }
        }


        #endregion
    }
}
