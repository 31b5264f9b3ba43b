/*
 * Wraps the user account director service client's remote settings, device command, device
 * replacement, account product, sync registration and recommended activity calls in a callback
 * style for the web data layer. Each public method turns Web data types into their HarmonyPlatform
 * counterparts with ConversionHelper, attaches the matching completed handler to the shared
 * UserAccountDirectorClient, and starts the async call with a HarmonyWebUserState that carries the
 * caller's callback and state. Each handler detaches itself first, unwraps that state, and casts
 * the stored callback back to the exact Action type its start method stored. On success the
 * handler converts the result back and invokes the callback. On error or cancellation it logs to
 * ClientSideLogger and raises a data access exception with ReadFromServerFailed instead of calling
 * back.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;

using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
using RemoteId = Calbelia.Harmony.Web.Data.Web.RemoteId;
using RemoteSettings = Calbelia.Harmony.Web.Data.Web.RemoteSettings;
using RemoteSetting = Calbelia.Harmony.Web.Data.Web.RemoteSetting;
using UpdateCommandResult = Calbelia.Harmony.Web.Data.Web.UpdateCommandResult;
using AddCommandOperation = Calbelia.Harmony.Web.Data.Web.AddCommandOperation;
using DeviceWithCapabilities = Calbelia.Harmony.Web.Data.Web.DeviceWithCapabilities;
using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Web implementation of IWebUserAccountDirector.
    /// </summary>
    public partial class WebUserAccountDirector : IWebUserAccountDirector
    {
        #region IWebUserAccount Members
        #region Service related operations

        /// <summary>
        /// Completion handler for GetRemoteSettings. The callback is read as
        /// Action&lt;RemoteSettings, ResponseData&gt;, so the call that started the operation must
        /// have stored a callback of exactly that type in the HarmonyWebUserState, or the cast
        /// yields null.
        /// </summary>
        protected void UserAccountDirectorClient_GetRemoteSettingsCompleted(object sender, GetRemoteSettingsCompletedEventArgs e)
        {
            // detach the async completed event for being polite
            UserAccountDirectorClient.GetRemoteSettingsCompleted -= UserAccountDirectorClient_GetRemoteSettingsCompleted;

            // The service echoes back the state object passed to the async call; the as cast gives
            // null if that object was not a HarmonyWebUserState.
            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;

            var callback = userState.Callback as Action<RemoteSettings, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // On success the caller never receives null settings. A null service result is
                // replaced by an empty RemoteSettings, and any other result is converted from the
                // HarmonyPlatform type to the Web type.
                RemoteSettings remoteSetting = null;
                if (e.Result != null)
                {
                    remoteSetting = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings, RemoteSettings>(e.Result);
                }
                else
                {
                    remoteSetting = new RemoteSettings();
                }
                // On this path Cancelled is false and Error is null, so the ResponseData mainly
                // carries back the caller's original state object.
                callback(remoteSetting, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                //log exception in client side logger
                ClientSideLogger.Log(TargetOperation.GetRemoteSettings, UserEventType.HandleException, TargetType.UserAccount, SubType.ServiceCallCompleted,
                    new NameValuePair
                    {
                        Name = "Service Exception",
                        Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                    });
                //raise internal exception
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
        }

        /// <summary>
        /// The three inputs are converted to their HarmonyPlatform forms before the call. The
        /// callback only receives a ResponseData, because the save operation returns no data to the
        /// caller.
        /// </summary>
        public void SaveRemoteSettingsAsync(AccountId accountId,RemoteId remoteId,ObservableCollection<RemoteSetting> remoteSettings, Action<ResponseData> callback, object userState)
        {
            // The whole collection is converted in one call rather than item by item.
            ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting> settings = ConversionHelper.Convert<ObservableCollection<RemoteSetting>,ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>>(remoteSettings);
            HarmonyPlatform.UserAccountDirector.AccountId account = ConversionHelper.Convert<AccountId, HarmonyPlatform.UserAccountDirector.AccountId>(accountId);
            HarmonyPlatform.UserAccountDirector.RemoteId remote = ConversionHelper.Convert<RemoteId, HarmonyPlatform.UserAccountDirector.RemoteId>(remoteId);

            // Attach callback for exit event
            UserAccountDirectorClient.SaveRemoteSettingsCompleted += UserAccountDirectorClient_SaveRemoteSettingsCompleted;
            
            // make async call
            UserAccountDirectorClient.SaveRemoteSettingsAsync(account,remote,settings, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion handler for SaveRemoteSettings. The callback is cast to
        /// Action&lt;ResponseData&gt;, which matches what SaveRemoteSettingsAsync stored.
        /// </summary>
        protected void UserAccountDirectorClient_SaveRemoteSettingsCompleted(object sender, SaveRemoteSettingsCompletedEventArgs e)
        {
            // detach the async completed event for being polite
            UserAccountDirectorClient.SaveRemoteSettingsCompleted -= UserAccountDirectorClient_SaveRemoteSettingsCompleted;

            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;

            var callback = userState.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Success gives the caller only the status and its own state. Failure skips the
                // callback and surfaces as a raised exception after logging under
                // SaveRemoteSettingsServiceCall and TargetType.Remote.
                callback(new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                //log exception in client side logger
                ClientSideLogger.Log(TargetOperation.SaveRemoteSettingsServiceCall, UserEventType.HandleException, TargetType.Remote, SubType.ServiceCallCompleted,
                    new NameValuePair
                    {
                        Name = "Service Exception",
                        Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                    });
                //raise internal exception
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
        }

        /// <summary>
        /// Logs the outgoing call, subscribes the completion handler, then rebuilds the operation
        /// bag in service types before starting the call. The handler is attached before the call
        /// starts, so the completion cannot arrive unobserved.
        /// </summary>
        public void UpdateDeviceCommandsAsync(DeviceManagerOperation operation, Action<UpdateCommandResult, ResponseData> callback, object userState)
        {
            ClientSideLogger.Log(TargetOperation.UpdateDeviceCommands, UserEventType.HandleException, TargetType.UserAccount, SubType.ServiceCall,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "UserAccountDirector:UpdateDeviceCommands"
                });

            // attach callback for exit event
            UserAccountDirectorClient.UpdateDeviceCommandsCompleted += OnUpdateDeviceCommandsCompleted;

            // The operation must actually be a Web.OperationBag. Any other DeviceManagerOperation
            // makes this cast null, and reading ParentAccount below then throws.
            Web.OperationBag operationBag = operation as Web.OperationBag;

            // The service-side bag starts with the converted parent account and an empty Items
            // collection, which the loop below fills.
            HarmonyPlatform.UserAccountDirector.OperationBag item = new HarmonyPlatform.UserAccountDirector.OperationBag()
            {
                ParentAccount = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId>(operationBag.ParentAccount),
                Items = new ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation>(),
            };

            // Items keep their original order. An empty source bag sends a bag with no items.
            foreach (var opr in operationBag.Items)
            {
                // Each item is cast to AddCommandOperation with as, so an item of another
                // operation type reaches Convert as null.
                var o = ConversionHelper.Convert<AddCommandOperation, HarmonyPlatform.UserAccountDirector.AddCommandOperation>(opr as AddCommandOperation);
                item.Items.Add(o);
            }

            // make async call
            UserAccountDirectorClient.UpdateDeviceCommandsAsync(item, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion handler for UpdateDeviceCommands; the callback type matches the
        /// Action&lt;UpdateCommandResult, ResponseData&gt; stored by UpdateDeviceCommandsAsync.
        /// </summary>
        protected void OnUpdateDeviceCommandsCompleted(object sender, UpdateDeviceCommandsCompletedEventArgs e)
        {
            // detach the async completed event for being polite
            UserAccountDirectorClient.UpdateDeviceCommandsCompleted -= OnUpdateDeviceCommandsCompleted;

            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;

            var callback = userState.Callback as Action<UpdateCommandResult, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Unlike the remote settings handler, a null service result is not replaced with a
                // default. The caller can therefore receive a null UpdateCommandResult alongside a
                // successful ResponseData.
                UpdateCommandResult remoteSetting = null;
                if (e.Result != null)
                {
                    remoteSetting = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult, UpdateCommandResult>(e.Result);
                }

                callback(remoteSetting, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                //log exception in client side logger
                ClientSideLogger.Log(TargetOperation.UpdateDeviceCommands, UserEventType.HandleException, TargetType.UserAccount, SubType.ServiceCallCompleted,
                    new NameValuePair
                    {
                        Name = "Service Exception",
                        Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                    });

                //raise internal exception
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
        }

        //Async Approach
        public void ReplaceUserDeviceAsync(AccountId accountId, DeviceId existingDeviceId, DeviceId replacementDeviceId, Action<ResponseData> callback, object userState)
        {
            // Subscribes to the completion event before the call starts so that the completion
            // cannot be missed.
            UserAccountDirectorClient.ReplaceUserDeviceCompleted += UserAccountDirectorClient_ReplaceUserDeviceCompleted;
            // Only touches the loaded flag; it does not attach any further handlers.
            SubscribeReplaceUserDeviceEvents();
            // This service operation takes the three ids as strings. Each id's Value is formatted
            // with ToString, so the caller's id objects must be non-null.
            UserAccountDirectorClient.ReplaceUserDeviceAsync(accountId.Value.ToString(), existingDeviceId.Value.ToString(), replacementDeviceId.Value.ToString(), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Sets the shared loaded field to true while holding a lock on this instance. Once the
        /// flag is true, later calls change nothing.
        /// </summary>
        private void SubscribeReplaceUserDeviceEvents()
        {
            lock (this)
            {
                if (!loaded)
                {
                    loaded = true;
                }
            }
        }

        /// <summary>
        /// Completion handler for ReplaceUserDevice. It uses plain AsyncCompletedEventArgs because
        /// the operation returns no result.
        /// </summary>
        protected void UserAccountDirectorClient_ReplaceUserDeviceCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // detach Replace User Device completed event
            UserAccountDirectorClient.ReplaceUserDeviceCompleted -= UserAccountDirectorClient_ReplaceUserDeviceCompleted;

            // gather metadata from the async call
            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;

            // retrieve callback
            var callback = userState.Callback as Action<ResponseData>;

            // Only the success path reaches the caller's callback; failures are logged under
            // ReplaceUserDeviceServiceCall and turned into a data access exception.
            if (e.Error == null && !e.Cancelled)
            {
                // Call caller's callback function
                callback(new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                //log exception to client side logger
                ClientSideLogger.Log(TargetOperation.ReplaceUserDeviceServiceCall, UserEventType.HandleException, TargetType.UserAccount, SubType.ServiceCallCompleted,
                    new NameValuePair
                    {
                        Name = "Service Exception",
                        Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                    });


                // throw Data Access Exception with below mentioned error code if errored
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
        }
        /// <summary>
        /// Converts every account id, logs the call, and starts GetAccountsProducts. The result is
        /// a dictionary keyed by remote id that the completion handler passes to the callback.
        /// </summary>
        public void GetAccountsProducts_LoginAsync(ObservableCollection<AccountId> accountIds, Action<Dictionary<RemoteId, Web.UserAccountDirector.ProductInfo>, ResponseData> callback, object asyncState)
        {
            // add callback for async completion event
            UserAccountDirectorClient.GetAccountsProductsCompleted += UserAccountDirectorClient_GetAccountsProducts_LoginCompleted;

            // Builds a new collection of service-side ids in the same order as the input. An empty
            // input sends an empty list.
            ObservableCollection<HarmonyPlatform.UserAccountDirector.AccountId> newAccountIds = new ObservableCollection<HarmonyPlatform.UserAccountDirector.AccountId>();
            foreach (AccountId accountId in accountIds)
            {
                HarmonyPlatform.UserAccountDirector.AccountId newAccountId = ConversionHelper.Convert<AccountId, HarmonyPlatform.UserAccountDirector.AccountId>(accountId);
                newAccountIds.Add(newAccountId);
            }

            ClientSideLogger.Log(TargetOperation.GetAccountsProducts, UserEventType.HandleException, TargetType.UserAccount, SubType.ServiceCall,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "UserAccountDirector:GetAccountsProducts"
                });

            // make async call
            UserAccountDirectorClient.GetAccountsProductsAsync(newAccountIds, new HarmonyWebUserState(asyncState, callback));
        }

        /// <summary>
        /// Completion handler for GetAccountsProducts. It is private, unlike the other handlers,
        /// and it converts the whole result dictionary in one step.
        /// </summary>
        private void UserAccountDirectorClient_GetAccountsProducts_LoginCompleted(object sender, GetAccountsProductsCompletedEventArgs e)
        {
            // detach the async completed event for being polite
            UserAccountDirectorClient.GetAccountsProductsCompleted -= UserAccountDirectorClient_GetAccountsProducts_LoginCompleted;

            // gather metadata from the async call
            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;

            // retrieve callback
            var callback = userState.Callback as Action<Dictionary<RemoteId, Web.UserAccountDirector.ProductInfo>, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Both keys and values are converted from the HarmonyPlatform types to the Web
                // types. No null check on e.Result is made before the conversion.
                var productInfo = ConversionHelper.Convert<Dictionary<HarmonyPlatform.UserAccountDirector.RemoteId, HarmonyPlatform.UserAccountDirector.ProductInfo>, Dictionary<RemoteId, Web.UserAccountDirector.ProductInfo>>(e.Result);
                // Call caller's callback function
                callback(productInfo, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                //log exception in client side logger
                ClientSideLogger.Log(TargetOperation.GetAccountsProducts, UserEventType.HandleException, TargetType.UserAccount, SubType.ServiceCallCompleted,
                    new NameValuePair
                    {
                        Name = "Service Exception",
                        Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                    });

                //raise internal exception
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
        }

        /// <summary>
        /// Ids arrive here as plain strings and are passed to the service unchanged. The callback's
        /// second argument is a nullable DateTime that the completion handler derives from the
        /// caller's state.
        /// </summary>
        public void RegisterSuccessfulSyncAsync(string accountId, string remoteId, Action<ResponseData, DateTime?> callback, object userState)
        {
            // Attaches a new delegate instance. The completion handler can still remove it with
            // another new EventHandler for the same method, because delegates with the same target
            // and method compare equal.
            UserAccountDirectorClient.RegisterSuccessfulSyncCompleted += new EventHandler<AsyncCompletedEventArgs>(UserAccountDirectorClient_RegisterSuccessfulSyncCompleted);
            // Logging is wrapped so that a failure while writing the log entry is itself logged
            // under SubType.Log, and the service call below still goes ahead.
            try
            {
                ClientSideLogger.Log(TargetOperation.RegisterSuccessfulSyncServiceCall, UserEventType.HandleException, TargetType.Remote, SubType.ServiceCall,
                    new NameValuePair
                        {
                            Name = "comment",
                            Value = "UserAccountDirector:RegisterSuccessfulSync"
                        },
                    new NameValuePair
                        {
                            Name = "accountId",
                            Value = accountId,
                            IsPiiData = true
                        },
                    new NameValuePair
                        {
                            Name = "remoteId",
                            Value = remoteId,
                            IsPiiData = true
                        });
            }
            catch (Exception ex)
            {
                // Only the exception message is recorded here; the account and remote ids are not
                // logged again on this path.
                ClientSideLogger.Log(TargetOperation.RegisterSuccessfulSyncServiceCall, UserEventType.HandleException, TargetType.Remote, SubType.Log,
                    new NameValuePair
                    {
                        Name = "comment",
                        Value = "UserAccountDirector:RegisterSuccessfulSync;Log"
                    },
                    new NameValuePair
                    {
                        Name = "Exception Message",
                        Value = ex.Message
                    });
            }
            // Runs whether or not the logging above threw.
            UserAccountDirectorClient.RegisterSuccessfulSyncAsync(accountId, remoteId, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion handler for RegisterSuccessfulSync; its error and success branches are
        /// written in the opposite order to the other handlers.
        /// </summary>
        protected void UserAccountDirectorClient_RegisterSuccessfulSyncCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // detach Register Successful Sync completed event
            UserAccountDirectorClient.RegisterSuccessfulSyncCompleted -= new EventHandler<AsyncCompletedEventArgs>(UserAccountDirectorClient_RegisterSuccessfulSyncCompleted);
            // gather metadata from the async call
            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;
            // The callback type must match the Action<ResponseData, DateTime?> stored by
            // RegisterSuccessfulSyncAsync.
            var callback = userState.Callback as Action<ResponseData, DateTime?>;

            // On error or cancellation it logs both a comment entry and the service exception
            // message, then raises the data access exception without calling back.
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.RegisterSuccessfulSyncServiceCall, UserEventType.HandleException, TargetType.Remote, SubType.ServiceCallCompleted,
                    new NameValuePair
                        {
                            Name = "comment",
                            Value = "UserAccountDirector:UserAccountDirectorClient_RegisterSuccessfulSyncCompleted"
                        },
                    new NameValuePair
                        {
                            Name = "Service Exception",
                            Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                        });
                // throw Data Access Exception with below mentioned error code if errored
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
            else
                callback(new ResponseData(e.Cancelled, e.Error, userState.UserState), userState.UserState as DateTime?);


        }

        /// <summary>
        /// Logs the call, converts the account id and the device list, packs them into a single
        /// GetRecommendedActivitiesRequest, and starts the call. The callback receives the
        /// service's own HarmonyPlatform ActivityType collection, not a converted Web type.
        /// </summary>
        public void GetRecommendedActivitiesAsync(AccountId accountId, ObservableCollection<DeviceWithCapabilities>
            devicesWithCapabilities, Action<ObservableCollection<HarmonyPlatform.UserAccountDirector.ActivityType>, ResponseData> callback, object userState)
        {
            ClientSideLogger.Log(TargetOperation.GetRecommendedActivitiesServiceCall, UserEventType.HandleException, 
                TargetType.UserAccount, SubType.ServiceCall,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "UserAccountDirector:GetRecommendedActivities"
                });

            var account = ConversionHelper.Convert<AccountId,
                HarmonyPlatform.UserAccountDirector.AccountId>(accountId);
            var devicesWithCapabilitiesNew = ConversionHelper.Convert
                <ObservableCollection<DeviceWithCapabilities>, 
                ObservableCollection<HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities>>
                (devicesWithCapabilities);

            // The request object bundles both converted values because this service operation
            // takes one request argument instead of separate parameters.
            var req = new GetRecommendedActivitiesRequest
            {
                AccountId = account,
                DevicesWithCapabilities = devicesWithCapabilitiesNew
            };
            
            // Call non static service methods:
            // Attach async callback
            UserAccountDirectorClient.GetRecommendedActivitiesCompleted +=
                UserAccountDirectorClient_GetRecommendedActivitiesCompleted;
            // The handler is attached just before the call and detaches itself as its first step.
            UserAccountDirectorClient.GetRecommendedActivitiesAsync(req, new HarmonyWebUserState(userState, callback));

        }

        /// <summary>
        /// Completion handler for GetRecommendedActivities. A completion entry is logged before the
        /// outcome is checked, so a failed call produces both this entry and the exception entry
        /// below.
        /// </summary>
        public void UserAccountDirectorClient_GetRecommendedActivitiesCompleted(object sender, GetRecommendedActivitiesCompletedEventArgs e)
        {
            // detach the async completed event for being polite
            UserAccountDirectorClient.GetRecommendedActivitiesCompleted -=
                UserAccountDirectorClient_GetRecommendedActivitiesCompleted;

            ClientSideLogger.Log(TargetOperation.GetRecommendedActivitiesServiceCall, UserEventType.HandleException, 
                TargetType.UserAccount, SubType.ServiceCallCompleted,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "UserAccountDirector:GetRecommendedActivities Completed"
                });

            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;
            // The callback type must match the one stored by GetRecommendedActivitiesAsync; no
            // conversion is applied to the activity collection.
            var callback = userState.Callback as Action<ObservableCollection<HarmonyPlatform.UserAccountDirector.ActivityType>, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // The result is read only on the success path; on a failure reading it would throw.
                var result = e.Result;
                // The callback receives the Data member of the response object, not the response
                // itself.
                callback(result.Data, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                //log exception to client side logger
                ClientSideLogger.Log(TargetOperation.GetRecommendedActivitiesServiceCall, UserEventType.HandleException,
                    TargetType.UserAccount, SubType.ServiceCallCompleted,
                    new NameValuePair
                    {
                        Name = "Service Exception",
                        Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                    });

                // throw Data Access Exception with below mentioned error code if errored
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ReadFromServerFailed);
            }
        }
        #endregion Service related operations

        #endregion
    }
}
