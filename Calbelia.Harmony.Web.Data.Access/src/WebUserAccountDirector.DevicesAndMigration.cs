using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using HarmonyPlatformClient = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using EasyZapperAccount = Calbelia.Harmony.Web.Data.Web.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Web sync service Wrapper
    /// </summary>
    public partial class WebUserAccountDirector : IWebUserAccountDirector
	{
        private int pendingUpdateDevicesCount;
        private int pendingTextingDeviceChangedCount;

        #region Async

        /// <summary>Completed call back method for the PutHubCapabilities operation.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="ex"></param>
        protected void PutHubCapabilitiesCompleted(Calbelia.Harmony.Web.Data.Web.JsonResponseData result, Exception ex) {
			// This is logged on every completion, whether it succeeded or failed, before the
			// status is checked.
			ClientSideLogger.Log(TargetOperation.W_USER_CAPABILITY_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.Comment, new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: PutHubCapabilitiesCompleted called" });
			// A call counts as failed when there is no result at all or the status is anything
			// other than 200. The failure is only logged here, and the callback below still runs
			// for a non-200 result.
			if (result == null || result.StatusCode != System.Net.HttpStatusCode.OK) {
				ClientSideLogger.Log(TargetOperation.W_USER_CAPABILITY_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.Comment,
                    new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: PutHubCapabilities failed" },
                    new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty });
            }
			//Invoke the orginal callback if any.
            if (result != null && (result.UserState as Action<Calbelia.Harmony.Web.Data.Web.JsonResponseData, Exception>) != null) {
				(result.UserState as Action<Calbelia.Harmony.Web.Data.Web.JsonResponseData, Exception>).Invoke(result, ex);
			}
        }//end PutHubCapabilitiesCompleted
        #endregion

        #region Async
        /// <summary>
		/// Start the Sync operation to the HarmonyPlatform service.
        /// </summary>
        /// <param name="operation">the devices.</param>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include 
        ///  a boolean value indicating service call got cancelled.
        ///  an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="userState">The user's state or related data required for the hub operation.</param>
        public void UpdateDevicesAsync(DeviceManagerOperation operation, Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState)
        {
            // The handler is attached before the request is sent, so the completion cannot fire
            // before anything is listening. It is attached once while requests are pending and
            // detaches itself after the last pending completion.
            if (pendingUpdateDevicesCount++ == 0) {
                UserAccountDirectorClient.UpdateDevicesCompleted += UserAccountDirectorClient_UpdateDevicesCompleted;
            }
            // Logging and resetting the timer sit in their own try block, so a failure there is
            // only logged and the service call below is still made.
            try {
                ClientSideLogger.Log(TargetOperation.W_DEVICES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.AccessOperation, new NameValuePair { Name = "OperationType", Value = operation.GetType().ToString() });
                AccessTimer.Reset();
            }
            catch (Exception ex) {
                ClientSideLogger.Log(TargetOperation.W_DEVICE, UserEventType.ClientOperationStarted, TargetType.WebClient, SubType.ErrorMessage, new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // HarmonyWebUserState carries both the caller's userState and the callback through the
            // service call. The completed handler unpacks them, because the event args carry only
            // this one UserState object.
            UserAccountDirectorClient.UpdateDevicesAsync(ConversionHelper.Convert<DeviceManagerOperation, HarmonyPlatformClient.Operation>(operation), new HarmonyWebUserState(userState, callback));
        }

        void UserAccountDirectorClient_UpdateDevicesCompleted(object sender, HarmonyPlatformClient.UpdateDevicesCompletedEventArgs e) {
            // The handler is detached once no UpdateDevicesAsync request is pending, so a single
            // copy serves every completion exactly once.
            if (--pendingUpdateDevicesCount == 0) {
                UserAccountDirectorClient.UpdateDevicesCompleted -= UserAccountDirectorClient_UpdateDevicesCompleted;
            }
            // This relies on every request having been sent with a HarmonyWebUserState. Any other
            // UserState makes hUserState null, and the next line then fails.
            HarmonyWebUserState hUserState = e.UserState as HarmonyWebUserState;
            Action<Dictionary<Guid, AbstractId>, ResponseData> callback = hUserState.Callback as Action<Dictionary<Guid, AbstractId>, ResponseData>;

			if (e.Error == null && !e.Cancelled) {
				Dictionary<Guid, AbstractId> result = null;
				// The account is flagged as needing a sync before the callback runs, so UI code
				// reacting to the result already sees the flag set.
				Account.SetAccountSyncRequired(true, false);
				result = new Dictionary<Guid, AbstractId>();
				// Every key of the service result must be a boxed Guid, because the cast throws
				// for any other key type. Each value is converted from the platform AbstractId to
				// the web-side AbstractId.
				foreach (KeyValuePair<object, HarmonyPlatformClient.AbstractId> kvp in e.Result) {
					result.Add((Guid)kvp.Key, ConversionHelper.Convert<HarmonyPlatformClient.AbstractId, AbstractId>(kvp.Value));
				}
				// The callback is reached only on success, so Cancelled is always false and Error
				// is always null in this ResponseData.
				callback(result, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
            }
            else {
                // When the call is cancelled, e.Error is null, so the log records a fixed text
                // instead of an exception message.
                ClientSideLogger.Log(TargetOperation.W_DEVICES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.Comment, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // On failure a data access exception is raised in place of calling the callback.
                // Callers waiting on the callback get no notification through it.
                ExceptionHelper.RaiseDataAccessException(e.Error,CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
            }
        }

        /// <summary>
        /// Start the text device change to the HarmonyPlatform service.
        /// </summary>
        /// <param name="accountId">Account id on which the the text device change yet to be apply.</param>
        /// <param name="transportTypeOperations">The list of text devices to be changed.</param>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include 
        ///  a boolean value indicating service call got cancelled.
        ///  an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="userState">The user's state or related data required for the hub operation.</param>
        public void OnTextingDeviceChangedAsync(Calbelia.Harmony.Web.Data.Web.AccountId accountId, ObservableCollection<Calbelia.Harmony.Web.Data.Web.TransportTypeOperation> transportTypeOperations, Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState)
        {
            // Same pattern as UpdateDevicesAsync: attach for the first pending request, and the
            // completed handler detaches itself after the last one.
            if (pendingTextingDeviceChangedCount++ == 0) {
                UserAccountDirectorClient.OnTextingDeviceChangedCompleted += UserAccountDirectorClient_OnTextingDeviceChangedCompleted;
            }
            HarmonyPlatformClient.AccountId accountIdObj = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId, HarmonyPlatformClient.AccountId>(accountId);
            ObservableCollection<HarmonyPlatformClient.TransportTypeOperation> transportTypeOperationsObj = new ObservableCollection<HarmonyPlatformClient.TransportTypeOperation>();
            // Each web-side operation is converted one by one into the platform type, keeping the
            // original order.
            foreach (Calbelia.Harmony.Web.Data.Web.TransportTypeOperation toperation in transportTypeOperations) {
                HarmonyPlatformClient.TransportTypeOperation transportTypeOperation = EasyZapperAccount.TransportTypeOperationToUserAccountDirectorTransportTypeOperation.Convert(toperation);
                transportTypeOperationsObj.Add(transportTypeOperation);
            }
            try {
                // Only the type of the first operation is logged. An empty list makes the indexer
                // throw, the catch below logs that, and the request is still sent with an empty
                // collection.
                ClientSideLogger.Log(TargetOperation.W_TEXTING, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.AccessOperation, new NameValuePair { Name = "OperationType", Value = transportTypeOperations[0].GetType().ToString() });
                AccessTimer.Reset();
            }
            catch (Exception ex) {
                ClientSideLogger.Log(TargetOperation.W_TEXTING, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.ErrorMessage, new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            UserAccountDirectorClient.OnTextingDeviceChangedAsync(accountIdObj, transportTypeOperationsObj, new HarmonyWebUserState(userState, callback));
        }

        void UserAccountDirectorClient_OnTextingDeviceChangedCompleted(object sender, HarmonyPlatformClient.OnTextingDeviceChangedCompletedEventArgs e) {
            if (--pendingTextingDeviceChangedCount == 0) {
                UserAccountDirectorClient.OnTextingDeviceChangedCompleted -= UserAccountDirectorClient_OnTextingDeviceChangedCompleted;
            }
            HarmonyWebUserState hUserState = e.UserState as HarmonyWebUserState;
            Action<Dictionary<Guid, AbstractId>, ResponseData> callback = hUserState.Callback as Action<Dictionary<Guid, AbstractId>, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                Dictionary<Guid, AbstractId> result = null;
                // As with device updates, the sync flag is set before the caller sees the result.
                Account.SetAccountSyncRequired(true, false);
                result = new Dictionary<Guid, AbstractId>();
                // Keys must be boxed Guids, or the cast throws.
                foreach (KeyValuePair<object, HarmonyPlatformClient.AbstractId> kvp in e.Result)
                {
                    result.Add((Guid)kvp.Key, ConversionHelper.Convert<HarmonyPlatformClient.AbstractId, AbstractId>(kvp.Value));
                }
                callback(result, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.W_TEXTING, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.Comment, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // Failure raises an exception and skips the callback, the same as
                // UpdateDevicesCompleted.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
            }
        }

        /// <summary>
        /// Start the GetAccountsProducts operation to the HarmonyPlatform service.
        /// </summary>
        /// <param name="accountIds">the account id's.</param>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include 
        ///  a boolean value indicating service call got cancelled.
        ///  an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="asyncState">The user's state or related data required for the hub operation.</param>
        public void GetAccountsProductsAsync(ObservableCollection<Calbelia.Harmony.Web.Data.Web.AccountId> accountIds, Action<Dictionary<Calbelia.Harmony.Web.Data.Web.RemoteId, Calbelia.Harmony.Web.Data.Web.UserAccountDirector.ProductInfo>, ResponseData> callback, object asyncState) {
            // The account ids are converted one by one into the platform AccountId type, keeping
            // their order.
            ObservableCollection<HarmonyPlatformClient.AccountId> accountIdsObj = new ObservableCollection<HarmonyPlatformClient.AccountId>();
            foreach(Calbelia.Harmony.Web.Data.Web.AccountId accountIdObj in accountIds){
                HarmonyPlatformClient.AccountId accountId = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId, HarmonyPlatformClient.AccountId>(accountIdObj);
                accountIdsObj.Add(accountId);
            }
            ClientSideLogger.Log(TargetOperation.W_GET_ACCOUNTS_PRODUCTS, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.AccessOperation, new NameValuePair { Name = "comment", Value = "UserAccountDirector:GetAccountsProducts" });
            // The caller's asyncState and callback are bundled together so the completion can hand
            // them back.
            UserAccountDirectorClient.GetAccountsProductsAsync(accountIdsObj, new HarmonyWebUserState(asyncState, callback));
        }

        /// <summary>
        /// Start the MigrateDevicesAndActivities operation to the HarmonyPlatform service.
        /// </summary>
        /// <param name="request">The data.</param>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include 
        ///  a boolean value indicating service call got cancelled.
        ///  an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="asyncState">The user's state or related data required for the hub operation.</param>
        public void MigrateDevicesAndActivitiesAsync(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest request, Action<Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesResponse, ResponseData> callback, object asyncState) {
            HarmonyPlatformClient.MigrateHarmonyPlatformDevicesAndActivitiesRequest requestObj = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest, HarmonyPlatformClient.MigrateHarmonyPlatformDevicesAndActivitiesRequest>(request);
            ClientSideLogger.Log(TargetOperation.W_MIGRATE_HARMONYPLATFORM_DEVICESANDACTIVITIES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.AccessOperation, new NameValuePair { Name = "comment", Value = "UserAccountDirector:MigrateHarmonyPlatformDevicesAndActivitiesRequest" });

            //Reset no of gateways added in migration
            GlobalState.SetValue<int>("martiniWeb/gatewaysImported", 0);
            // The handler is attached before the call and detaches itself when it first runs.
            UserAccountDirectorClient.MigrateDevicesAndActivitiesCompleted += UserAccountDirectorClient_MigrateDevicesAndActivitiesCompleted;
            UserAccountDirectorClient.MigrateDevicesAndActivitiesAsync(requestObj, new HarmonyWebUserState(asyncState, callback));            
        }

        void UserAccountDirectorClient_MigrateDevicesAndActivitiesCompleted(object sender, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateDevicesAndActivitiesCompletedEventArgs e) {
            UserAccountDirectorClient.MigrateDevicesAndActivitiesCompleted -= UserAccountDirectorClient_MigrateDevicesAndActivitiesCompleted;
            HarmonyWebUserState hUserState = e.UserState as HarmonyWebUserState;
            //Read gateways added in migration from Migration Response
            if (null != e.Error || e.Cancelled) {
                ClientSideLogger.Log(TargetOperation.E_MIGRATE_HARMONYPLATFORM_DEVICESANDACTIVITIES_UPDATED, UserEventType.ClientOperationStarted, TargetType.HarmonyPlatformServiceClient, SubType.Comment, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
                // On error or cancellation, the exception is raised and the method returns without
                // calling the callback. The gateway counter stays at the 0 set before the call.
                return;
            }

            EasyZapperAccount.MigrateHarmonyPlatformDevicesAndActivitiesResponse migrationResponse = ConversionHelper.Convert<HarmonyPlatformClient.MigrateHarmonyPlatformDevicesAndActivitiesResponse, EasyZapperAccount.MigrateHarmonyPlatformDevicesAndActivitiesResponse>(e.Result);
            // A null response or a count of zero or less both store 0. Only a positive count is
            // kept; for example, NoOfGatewaysAdded = 3 stores 3.
            if (null != migrationResponse && migrationResponse.NoOfGatewaysAdded > 0) {
                GlobalState.SetValue<int>("martiniWeb/gatewaysImported", migrationResponse.NoOfGatewaysAdded);
            }
            else {
                GlobalState.SetValue<int>("martiniWeb/gatewaysImported", 0);
            }

            Action<EasyZapperAccount.MigrateHarmonyPlatformDevicesAndActivitiesResponse, ResponseData> socialSignUpDataCallback = hUserState.Callback as Action<EasyZapperAccount.MigrateHarmonyPlatformDevicesAndActivitiesResponse, ResponseData>;
            // The callback runs only on success, so the ResponseData always reports no error and
            // no cancellation.
            socialSignUpDataCallback(migrationResponse, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
        }//end MigrateDevicesAndActivitiesAsync

        /// <summary>
        /// Start the MigrateEasyZapperAccount operation to the HarmonyPlatform service.
        /// </summary>
        /// <param name="request">The data.</param>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include 
        ///  a boolean value indicating service call got cancelled.
        ///  an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="asyncState">The user's state or related data required for the hub operation.</param>
        public void MigrateEasyZapperAccountAsync(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountRequest request, Action<Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountResponse, ResponseData> callback, object asyncState) {
            // The completion wiring is set up before the request is sent.
            SubscribeMigrateEasyZapperAccount();
            HarmonyPlatformClient.MigrateEasyZapperAccountRequest requestObj = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountRequest, HarmonyPlatformClient.MigrateEasyZapperAccountRequest>(request);
            ClientSideLogger.Log(TargetOperation.W_MIGRATE_HARMONYPLATFORM_DEVICESANDACTIVITIES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.AccessOperation, new NameValuePair { Name = "comment", Value = "UserAccountDirector:MigrateEasyZapperAccount" });
            UserAccountDirectorClient.MigrateEasyZapperAccountAsync(requestObj, new HarmonyWebUserState(asyncState, callback));
        }

        /// <summary>
        /// Unlike the device handlers, this handler does not detach itself here.
        /// </summary>
        void UserAccountDirectorClient_MigrateEasyZapperAccountCompleted(object sender, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateEasyZapperAccountCompletedEventArgs e) {
            HarmonyWebUserState hUserState = e.UserState as HarmonyWebUserState;
            Action<EasyZapperAccount.MigrateEasyZapperAccountResponse, ResponseData> callback = hUserState.Callback as Action<EasyZapperAccount.MigrateEasyZapperAccountResponse, ResponseData>;

            // Failure is reported through the callback with a null response and the error in
            // ResponseData, not by raising an exception. Callers must check ResponseData before
            // using the response.
            if (e.Error == null && !e.Cancelled) {
                EasyZapperAccount.MigrateEasyZapperAccountResponse migrationResponse = new EasyZapperAccount.MigrateEasyZapperAccountResponse();
                // The response is copied field by field into the web-side type. A field added to
                // the platform response does not reach the caller unless it is copied here as
                // well.
                migrationResponse.AccountMigrationStatus = e.Result.AccountMigrationStatus;
                migrationResponse.DiscardedDevicesField = e.Result.DiscardedDevices;
                migrationResponse.MigratedDevicesField = e.Result.MigratedDevices;
                migrationResponse.MigratedActivitiesField = e.Result.MigratedActivities;
                migrationResponse.DiscardedActivitiesField = e.Result.DiscardedActivities;
                migrationResponse.Unit = e.Result.Unit;
                callback(migrationResponse, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
            }
            else {
                ClientSideLogger.Log(TargetOperation.W_MIGRATE_HARMONYPLATFORM_DEVICESANDACTIVITIES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.Comment, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // The callback gets null for the response, so a null check is needed on that
                // argument.
                callback(null, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
            }
        }//end MigrateEasyZapperAccountAsync

        /// <summary>
        /// Start the GetEasyZapperAccountDetailsAsync operation to the HarmonyPlatform service.
        /// </summary>
        /// <param name="request">The data.</param>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include 
        ///  a boolean value indicating service call got cancelled.
        ///  an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="asyncState">The user's state or related data required for the hub operation.</param>
        public void GetEasyZapperAccountDetailsAsync(Calbelia.Harmony.Web.Data.Web.UserAccountDirector.GetEasyZapperAccountDetailsRequest request, Action<EasyZapperAccount.EasyZapperAccountResponse, ResponseData> callback, object asyncState) {
            // The completion wiring is set up before the request is sent.
            SubscribeGetEasyZapperAccountDetails();
            HarmonyPlatformClient.GetEasyZapperAccountDetailsRequest requestObj = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.UserAccountDirector.GetEasyZapperAccountDetailsRequest, HarmonyPlatformClient.GetEasyZapperAccountDetailsRequest>(request);
            // This call is logged under the same migration target operation as the migration
            // calls.
            ClientSideLogger.Log(TargetOperation.W_MIGRATE_HARMONYPLATFORM_DEVICESANDACTIVITIES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.AccessOperation, new NameValuePair { Name = "comment", Value = "UserAccountDirector:GetEasyZapperAccountDetailsAsync" });
            UserAccountDirectorClient.GetEasyZapperAccountDetailsAsync(requestObj, new HarmonyWebUserState(asyncState, callback));
        }

        void UserAccountDirectorClient_GetEasyZapperAccountDetailsCompleted(object sender, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetEasyZapperAccountDetailsCompletedEventArgs e) {
            HarmonyWebUserState hUserState = e.UserState as HarmonyWebUserState;
            Action<EasyZapperAccount.EasyZapperAccountResponse, ResponseData> callback = hUserState.Callback as Action<EasyZapperAccount.EasyZapperAccountResponse, ResponseData>;

            if (e.Error == null && !e.Cancelled) {
                // Only these four fields are copied into the web-side response. Anything else in
                // e.Result is dropped.
                EasyZapperAccount.EasyZapperAccountResponse accountResponse = new EasyZapperAccount.EasyZapperAccountResponse();
                accountResponse.AccountAvailable = e.Result.AccountAvailable;
                accountResponse.ActivitiesCount = e.Result.ActivitiesCount;
                accountResponse.DevicesCount = e.Result.DevicesCount;
                accountResponse.Unit = e.Result.Unit;
                callback(accountResponse, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
            }
            else {
                ClientSideLogger.Log(TargetOperation.W_MIGRATE_HARMONYPLATFORM_DEVICESANDACTIVITIES_UPDATED, UserEventType.ClientOperationStarted, TargetType.WebServicesClient, SubType.Comment, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // As with MigrateEasyZapperAccount, failure arrives as a null response and is not
                // raised as an exception.
                callback(null, new ResponseData(e.Cancelled, e.Error, hUserState.UserState));
            }
        }//GetEasyZapperAccountDetailsAsync

        /// <summary>
        /// Start the getRemoteSettings operation to the sync service.
        /// </summary>
        /// <param name="callback">The callback <see cref="Action">Action</see> for UI updates.
        /// The args would include a boolean value indicating service call got cancelled.
        /// an Exception, and the previous UserState object argument.
        /// </param>
        /// <param name="userState">The user's state or related data required for the hub operation.</param>
        public void GetRemoteSettingsAsync(Calbelia.Harmony.Web.Data.Web.AccountId accountId, Calbelia.Harmony.Web.Data.Web.RemoteId remoteId, Action<Calbelia.Harmony.Web.Data.Web.RemoteSettings, ResponseData> callback, object userState)
        {
            // The web-side ids are converted to platform ids before the request is sent.
            HarmonyPlatformClient.AccountId accountIdObj = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId, HarmonyPlatformClient.AccountId>(accountId);
            HarmonyPlatformClient.RemoteId remoteIdObj = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.RemoteId, HarmonyPlatformClient.RemoteId>(remoteId);
            // The handler is attached before the call so the completion is not missed.
            UserAccountDirectorClient.GetRemoteSettingsCompleted += UserAccountDirectorClient_GetRemoteSettingsCompleted;
            UserAccountDirectorClient.GetRemoteSettingsAsync(accountIdObj, remoteIdObj, new HarmonyWebUserState(userState, callback));
        }

        #endregion
	}
}
