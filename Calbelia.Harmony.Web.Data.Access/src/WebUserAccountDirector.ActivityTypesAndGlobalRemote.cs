/*
 * Connects the web layer to the platform's UserAccountDirector service for activity types and
 * roles, recommended activities, SmartTV menu names, the global remote and the customer support
 * policy. Requests go out in one of two ways: through the event-based UserAccountDirectorClient,
 * where a handler is attached before the async call and detaches itself when it runs, or as JSON
 * posted through RestPlatformCommunicator to an address looked up in HarmonyPlatformServices. In
 * both cases the caller's callback and state travel together in a HarmonyWebUserState. The
 * completion handler casts that state back to the typed Action, converts platform types to web
 * types with Convert, and then either invokes the callback or raises a data-access exception.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Common;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.Data.Access
{
    public partial class WebUserAccountDirector : IWebUserAccountDirector
    {
        /// <summary>
        /// handle the GetActivityTypesAndRolesCompleted event
        /// </summary>
        /// <param name="sender">client object</param>
        /// <param name="e">GetActivityTypesAndRolesCompletedEventArgs with unboxed result</param>
        private void UserAccountDirectorClient_GetActivityTypesAndRolesCompleted(object sender, Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesCompletedEventArgs e)
        {
            // Detaches before doing any work, so each attachment serves a single completion and a
            // later request that attaches again does not also trigger this handler.
            UserAccountDirectorClient.GetActivityTypesAndRolesCompleted -= new EventHandler<Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesCompletedEventArgs>(UserAccountDirectorClient_GetActivityTypesAndRolesCompleted);
            ClientSideLogger.Log(TargetOperation.RetrieveActivityTypeAndRoles, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.End, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetActivityTypesAndRoles Completed" });

            // The callback can only be recovered if the cast to the exact Action signature the
            // request stored succeeds.
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData>;
            // Success requires both no error and no cancellation; anything else goes to the
            // exception path, where the callback is not invoked.
            if (e.Error == null && !e.Cancelled)
            {
                var result = e.Result;
                if (e.Result.Data != null)
                {
                    // The platform dictionary is rebuilt entry by entry so that both the
                    // ActivityType keys and the role collections become web types.
                    Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>> resultOut = new Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>();

                    foreach( var key in e.Result.Data.Keys )
                    {
                        // Dictionary.Add throws if two platform keys convert to the same web
                        // ActivityType.
                        resultOut.Add( key.Convert<Data.HarmonyPlatform.UserAccountDirector.ActivityType, ActivityType>(), e.Result.Data[key].Convert<ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.AbstractActivityRole>, ObservableCollection<AbstractActivityRole>>() );
                    }

                    // ResponseData is given e.UserState, which is the HarmonyWebUserState wrapper
                    // rather than the caller's original state object.
                    callback.Invoke(resultOut, new ResponseData(e.Cancelled, e.Error, e.UserState));
                }
                else
                {
                    // A successful call with no Data still reaches the caller, as a null
                    // dictionary.
                    callback.Invoke(null, new ResponseData(e.Cancelled, e.Error, e.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.RetrieveActivityTypeAndRoles, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.End, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // On error or cancellation the caller hears about it only through this raised
                // exception, which carries the TargetFailedException code; e.Error is null when
                // the call was cancelled.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.TargetFailedException);
            }
        }

        /// <summary>
        /// Get the recommended activity types for a given account id and device list
        /// </summary>
        /// <param name="accountId">AccountId</param>
        /// <param name="devicesWithCapabilities">List of DevicesWithCapabilities</param>
        /// <param name="callback">Action<ObservableCollection<RecommendedActivity>,ResponseData> </param>
        /// <param name="userState">object</param>
        public void GetRecommendedActivityTypesAsync( AccountId accountId, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, Action<ObservableCollection<RecommendedActivity>, ResponseData> callback, object userState )
        {
            try
            {
                // A null account value is logged as an empty string; IsPiiData marks the entry as
                // personal data.
                ClientSideLogger.Log( TargetOperation.GetRecommendedActivities, UserEventType.Details, TargetType.WebDeviceManager, SubType.Begin, new NameValuePair { Name = "AccountId", Value = (accountId.Value ?? string.Empty).ToString(), IsPiiData = true } );
                AccessTimer.Reset();
                ServiceDescription restApi;
                string url = string.Empty;
                // Eqa is the default service type, and it switches to REST only when a REST
                // address is registered under RecommendedActivityTypes.
                ServiceType serviceType = ServiceType.Eqa;
                if( HarmonyPlatformServices.Instance.RestApiServices.TryGetValue( RecommendedActivityTypes, out restApi ) )
                {
                    url = restApi.Address.ToString();
                    serviceType = ServiceType.REST;
                }
                else
                {
                    // No REST address registered (the program's own mock platform): the UserAccountDirector
                    // client's GetRecommendedActivities answers, its types handed on as recommended activities displayed by
                    // their names (as ActivityStore names a type's recommended activity), a Listen to Music of an account
                    // with a HEOS speaker as the HEOS speakers' (RecommendedActivityTypes.ListenToHeos).
                    bool heos = devicesWithCapabilities != null && devicesWithCapabilities.Any(d => d.PrioritizedCapabilities != null && d.PrioritizedCapabilities.Any(c => c.DeviceCapability == DeviceCapabilityType.HEOS));
                    // Each converted type becomes a RecommendedActivity whose SuggestedDisplay is
                    // the enum member's name. For example, ListenToMusic gives "ListenToMusic",
                    // unless any device lists a HEOS capability, in which case it gives
                    // ListenToHeos. A null types collection is passed to the callback as null.
                    GetRecommendedActivitiesAsync(accountId, devicesWithCapabilities, (types, response) => callback(types == null ? null : new ObservableCollection<RecommendedActivity>(
                        types.Convert<ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.ActivityType>, ObservableCollection<ActivityType>>().Select(type => new RecommendedActivity { Type = type,
                            SuggestedDisplay = heos && type == ActivityType.ListenToMusic ? Web.RecommendedActivityTypes.ListenToHeos : Enum.GetName(typeof(ActivityType), type) })), response), userState);
                    // Returning here means the REST post below is never made in this branch, so
                    // url is always a registered address whenever the code reaches it.
                    return;
                }


                // The account id and device list are converted to platform types so the serialized
                // request matches the platform's GetRecommendedActivitiesRequest shape.
                Data.HarmonyPlatform.UserAccountDirector.AccountId accountIdToPlatform = accountId.Convert< AccountId, Data.HarmonyPlatform.UserAccountDirector.AccountId>();
                ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities> devicesWithCapabilitiesToPlatform = devicesWithCapabilities.Convert<ObservableCollection<DeviceWithCapabilities>, ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities>>();

                Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesRequest request = new Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesRequest { AccountId = accountIdToPlatform, DevicesWithCapabilities = devicesWithCapabilitiesToPlatform };

                // The wrapped state comes back as JsonResponseData.UserState in
                // GetRecommendedActivityTypesCompleted, which unwraps the caller's callback from
                // it.
                this.RestPlatformCommunicator.Post(url, "", Newtonsoft.Json.JsonConvert.SerializeObject(request), serviceType, GetRecommendedActivityTypesCompleted, new HarmonyWebUserState(userState, callback));
            }
            catch (Exception ex)
            {
                // Exceptions thrown while building or posting the request are only logged, and the
                // callback is never invoked for them.
                ClientSideLogger.Log( TargetOperation.GetRecommendedActivities, UserEventType.Details, TargetType.Activity, SubType.Error, new NameValuePair { Name = "Exception Message", Value = ex.Message } );
            }
        }

        /// <summary>
        /// Callback that handles the results from a request for recommended activity types
        /// </summary>
        /// <param name="result">The data received from the service</param>
        /// <param name="ex">Any exceptions that have been caught by the rest plaform communicator</param>
        protected void GetRecommendedActivityTypesCompleted(JsonResponseData result, Exception ex)
        {
            try
            {
                // Logged first, before the result is checked, so every completion leaves a trace
                // even when it fails.
                ClientSideLogger.Log(TargetOperation.GetRecommendedActivitiesCompleted, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.End, new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: GetRecommendedActivityTypesCompleted completed"});

                HarmonyWebUserState state = result.UserState as HarmonyWebUserState;
                var callback = state.Callback as Action<ObservableCollection<RecommendedActivity>, ResponseData>;

                // Only HTTP 200 counts as success; a null result or any other status code goes to
                // the else branch.
                if (result != null && result.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // Deserialize the json results
                    try
                    {
                        string value = string.Empty;
                        // The response text is passed through Json2toJsonConverter before it is
                        // parsed.
                        value = Json2toJsonConverter(result.Result.ToString());
                        if (!String.IsNullOrEmpty(value))
                        {
                            // Strips the wrapping object so that only the array is left to
                            // deserialize. For example, {"RecommendedActivities":[...]} loses its
                            // leading property prefix here, and the next line removes the final
                            // closing brace, leaving [...].
                            value = value.Replace("{\"RecommendedActivities\":", "");                                
                            value = value.Remove(value.Length - 1);
                        }
                        
                        // The unwrapped array deserializes directly into web RecommendedActivity
                        // objects, with no Convert step.
                        ObservableCollection<RecommendedActivity> recommendedActivities = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<RecommendedActivity>>(value);
                        // The callback is only invoked when the cast to its expected signature
                        // succeeded; ex is passed along even on success.
                        if (callback != null)
                        {
                            callback(recommendedActivities, new ResponseData(false, ex, state.UserState));
                        }
                    }
                    catch (Exception convertEx)
                    {
                        ClientSideLogger.Log(TargetOperation.DeserializeRecommendedActivitiesResult, UserEventType.Details, TargetType.Activity, SubType.End,
                            new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: GetRecommendedActivityTypesCompleted json conversion failed" },
                            new NameValuePair { Name = "Result Status Code", Value = (result != null) ? result.StatusCode.ToString() : string.Empty },
                            new NameValuePair { Name = "Service Exception", Value = (ex != null) ? ex.Message : "e.Cancelled was true" },
                            new NameValuePair { Name = "Convertion Exception", Value = (convertEx != null) ? convertEx.Message ?? string.Empty : string.Empty });
                        // This exception leaves the inner try and is caught by the outer
                        // ApplicationException handler below.
                        throw new ApplicationException { ErrorCode = CustomErrorCodes.JsonConversionFailed };
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeserializeRecommendedActivitiesResult, UserEventType.Details, TargetType.Activity, SubType.End,
                         new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: GetRecommendedActivityTypesCompleted failed" },
                        new NameValuePair { Name = "Result Status Code", Value = (result != null) ? result.StatusCode.ToString() : string.Empty },
                        new NameValuePair { Name = "Service Exception", Value = (ex != null) ? ex.Message : "e.Cancelled was true" });

                    // The data-access exception is raised inside a delegate queued through
                    // SmartDispatcher.BeginInvoke, so it surfaces from the dispatcher rather than
                    // from this callback; the caller's callback is not invoked.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        ExceptionHelper.RaiseDataAccessException(ex, CustomErrorCodes.TargetFailedException);
                    });
                }
            }
            catch (ApplicationException apEx)
            {
                // The ApplicationException, for example JsonConversionFailed, is rethrown inside a
                // dispatched delegate, so it is raised there instead of propagating out of this
                // completion callback.
                SmartDispatcher.BeginInvoke(() =>
                {
                    throw (apEx);
                });
            }
            catch (Exception thisEx)
            {
                // Any other failure in this handler is logged and then reported as a data-access
                // exception through the dispatcher.
                ClientSideLogger.Log( TargetOperation.GetRecommendedActivities, UserEventType.Details, TargetType.WebDeviceManager, SubType.End,
                        new NameValuePair { Name = "Comment", Value = "Wed device manager: Get Activity Type Roles Completed failed" },
                        new NameValuePair { Name = "Result Status Code", Value = (result != null) ? result.StatusCode.ToString() : string.Empty },
                        new NameValuePair { Name = "Service Exception", Value = (thisEx != null) ? thisEx.Message ?? string.Empty : "e.Cancelled was true" } );
                SmartDispatcher.BeginInvoke(() =>
                {
                    ExceptionHelper.RaiseDataAccessException(thisEx, CustomErrorCodes.TargetFailedException);
                });
            }
        }

        /// <summary>
        /// Asynchronously retrieves the SmartTV menu names from UserAccountDirectorService.
        /// </summary>
        /// <param name="callback">Callback to call when opertion completes</param>
        /// <param name="userState">User state to pass back in the callback</param>
        public void GetSmartTVMenuNamesAsync(Action<Dictionary<string, ObservableCollection<string>>, ResponseData> callback, object userState)
        {
            ClientSideLogger.Log(TargetOperation.RetrieveActivityTypeAndRoles, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.Begin, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetSmartTVMenuNames" });

            // The handler is attached before the call so that it is in place when the client
            // raises its completion event; it detaches itself when it runs.
            UserAccountDirectorClient.GetSmartTVMenuNamesCompleted += UserAccountDirectorClient_GetSmartTVMenuNamesCompleted;
            // The wrapper carries the typed callback; the completion handler casts it back to the
            // same Action signature.
            UserAccountDirectorClient.GetSmartTVMenuNamesAsync( new HarmonyWebUserState(userState, callback) );
        }

        /// <summary>
        /// Handle the GetSmartTVMenuNamesCompleted event.
        /// </summary>
        /// <param name="sender">client object</param>
        /// <param name="e">GetSmartTVMenuNamesCompletedEventArgs with unboxed result</param>
        private void UserAccountDirectorClient_GetSmartTVMenuNamesCompleted(object sender, Data.HarmonyPlatform.UserAccountDirector.GetSmartTVMenuNamesCompletedEventArgs e)
        {
            // Detaches first so each attachment handles only one completion.
            UserAccountDirectorClient.GetSmartTVMenuNamesCompleted -= UserAccountDirectorClient_GetSmartTVMenuNamesCompleted;

            ClientSideLogger.Log(TargetOperation.RetrieveActivityTypeAndRoles, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.End, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetSmartTVMenuNamesCompleted Completed" });

            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<Dictionary<string, ObservableCollection<string>>, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // The platform already returns the same dictionary type the caller expects, so the
                // result is passed through without Convert; a null result reaches the callback as
                // null.
                if (e.Result != null)
                {
                    callback.Invoke(e.Result, new ResponseData(e.Cancelled, e.Error, e.UserState));
                }
                else
                {
                    callback.Invoke(null, new ResponseData(e.Cancelled, e.Error, e.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log( TargetOperation.RetrieveActivityTypeAndRoles, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.End, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // As with activity types and roles, failure is signalled only by this exception,
                // and the callback is not called.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.TargetFailedException);
            }
        }

        /// <summary>
        /// Asynchronously retrieves the GlobalRemote from UserAccountDirectorService.
        /// </summary>
        /// <param name="callback">Callback to call when opertion completes</param>
        /// <param name="userState">User state to pass back in the callback</param>
        public void GetGlobalRemoteAsync(String serialNumber, Action<GlobalRemote, ResponseData> callback, object userState)
        {
            // Only the logging and the timer reset are inside the try, so a logging failure cannot
            // stop the request; exceptions from the request itself propagate to the caller.
            try
            {
                ClientSideLogger.Log(TargetOperation.GetGlobalRemote, UserEventType.Details, TargetType.Remote, SubType.Begin, new NameValuePair() { Name = "comment", Value = "RemoteManager:GetGlobalRemoteAsync" }, new NameValuePair() { Name = "remote serial", Value = serialNumber, IsPiiData = true });
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.GetGlobalRemote, UserEventType.Details, TargetType.Remote, SubType.Error, new NameValuePair() { Name = "comment", Value = "RemoteManager:GetGlobalRemoteAsync;Log" }, new NameValuePair() { Name = "Exception Message", Value = ex.Message });
            }
            
            // The handler must be attached before GetGlobalRemoteAsync, because the completion
            // event is what delivers the result.
            UserAccountDirectorClient.GetGlobalRemoteCompleted += UserAccountDirectorClient_GetGlobalRemoteCompleted;
            UserAccountDirectorClient.GetGlobalRemoteAsync(serialNumber, new HarmonyWebUserState(userState, callback) );
        }

        /// <summary>
        /// Handle the GetGlobalRemoteCompleted event.
        /// </summary>
        /// <param name="sender">client object</param>
        /// <param name="e">GetGlobalRemoteCompletedEventArgs with unboxed result</param>
        protected void UserAccountDirectorClient_GetGlobalRemoteCompleted(object sender, Data.HarmonyPlatform.UserAccountDirector.GetGlobalRemoteCompletedEventArgs e)
        {
            // Detaches at once so each attachment serves one completion.
            UserAccountDirectorClient.GetGlobalRemoteCompleted -= UserAccountDirectorClient_GetGlobalRemoteCompleted;

            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<GlobalRemote, ResponseData>;

            // Unlike the other client-event handlers here, errors and cancellation still reach the
            // callback, as a null GlobalRemote with the error inside ResponseData, and no
            // exception is raised.
            if (e.Error == null && !e.Cancelled)
            {
                GlobalRemote globalRemote = null;
                // e.Result is converted without a null check; the converted platform GlobalRemote
                // becomes the web GlobalRemote handed to the caller.
                globalRemote = e.Result.Convert<Data.HarmonyPlatform.UserAccountDirector.GlobalRemote, GlobalRemote>();
                // ResponseData gets the caller's own state object, unwrapped from the
                // HarmonyWebUserState.
                callback.Invoke(globalRemote, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetGlobalRemote, UserEventType.Details, TargetType.Remote, SubType.End, new NameValuePair() { Name = "comment", Value = "RemoteManager:GetGlobalRemoteCompleted" }, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                callback.Invoke(null, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
        }

        /// <summary>
        /// Get Customer Support Policy
        /// </summary>
        /// <param name="accountId">Account Id</param>
        /// <param name="callback">Get Customer Support Callback method</param>
        /// <param name="userState">user state</param>
        public void GetCustomerSupportPolicyByAccountIdAsync(AccountId accountId, Action<GetCustomerSupportPolicyByAccountIdResponse, ResponseData> callback, object userState)
        {
            try
            {
                ClientSideLogger.Log(TargetOperation.GetCustomerSupportPolicyByAccountId, UserEventType.Details, TargetType.WebUserAccountDirector, SubType.Begin, new NameValuePair { Name = "Account Id", Value = (accountId.Value ?? string.Empty).ToString(), IsPiiData = true });
                AccessTimer.Reset();
                
                ServiceDescription restApi;
                string url = string.Empty;
                ServiceType serviceType = ServiceType.Eqa;
                // When a REST address is registered under GetCustomerSupportPolicy, that address
                // is used and the service type becomes REST; otherwise url stays empty and the
                // type stays Eqa.
                if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(GetCustomerSupportPolicy, out restApi))
                {
                    url = restApi.Address.ToString();
                    serviceType = ServiceType.REST;
                }

                Newtonsoft.Json.Linq.JObject request = new Newtonsoft.Json.Linq.JObject();
                // The request body is a single JSON property whose name is "accountId-" exactly as
                // written, holding accountId.Value.
                request.Add(new Newtonsoft.Json.Linq.JProperty("accountId-", accountId.Value));

                Data.HarmonyPlatform.UserAccountDirector.AccountId accountIdToPlatform = accountId.Convert<AccountId, Data.HarmonyPlatform.UserAccountDirector.AccountId>();

                // The response goes to GetCustomerSupportPolicyByAccountIdAsyncCompleted, along
                // with the caller's callback and state wrapped in HarmonyWebUserState.
                this.RestPlatformCommunicator.Post(url, "", Newtonsoft.Json.JsonConvert.SerializeObject(request), serviceType, GetCustomerSupportPolicyByAccountIdAsyncCompleted, new HarmonyWebUserState(userState, callback));
            }
            catch (Exception ex)
            {
                // Failures while building or posting the request are only logged, so the callback
                // is not invoked for them.
                ClientSideLogger.Log(TargetOperation.GetRecommendedActivities, UserEventType.Details, TargetType.Activity, SubType.Error, new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
        }
    }
}
