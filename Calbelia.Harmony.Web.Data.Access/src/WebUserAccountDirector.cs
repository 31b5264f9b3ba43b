/*
 * Bridges the web layer and the UserAccountDirector service client for saving activities,
 * submitting client-side logs, loading household products and loading product capabilities. Each
 * public method converts web-layer types to the service's types, wraps the caller's user state and
 * callback in a HarmonyWebUserState, and starts an asynchronous client call. A matching completion
 * handler unwraps that state, converts the result back and invokes the callback, or logs and
 * raises a data access exception on failure. Log submission takes one of two routes: a JSON POST
 * through the REST communicator, or the client's SubmitUserDataLogs operation. GlobalState
 * supplies the account, data consent and configuration, and a successful capability response also
 * writes the product back into it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json;
using Ninject.Core;
using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
using Device = Calbelia.Harmony.Web.Data.Web.Device;
using JsonResponseData = Calbelia.Harmony.Web.Data.Web.JsonResponseData;
using Product = Calbelia.Harmony.Web.Data.Web.Product;
using ProductCapabilitiesRequest = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.ProductCapabilitiesRequest;
using ProductCapabilitiesResponse = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.ProductCapabilitiesResponse;
using LoggerManager = Calbelia.Harmony.Web.Data.Web.LoggerManager;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// A class that implements IWebUserAccountDirector and allows access to the
    /// WCF service UserAccountDirector.
    /// </summary>
    public partial class WebUserAccountDirector : IWebUserAccountDirector
    {
        /// <summary>
        /// Operation name for the household capability list.
        /// </summary>
        private const string HouseholdCapabilitiesOperationName = "UserAccountDirector/HouseholdCapabilityList";

        /// <summary>
        /// Operation name for the capability list.
        /// </summary>
        private const string PutCapabilitiesOperationName = "UserAccountDirector/CapabilityList";

        /// <summary>
        /// Operation name for the external image.
        /// </summary>
        private const string ExternalImageOperationName = "ContentImageService/ExternalImage";

        /// <summary>
        /// Operation name for getting a product by its product identifier.
        /// </summary>
        private const string GetProductByProductIdentifierOperationName = "ProductsManager/GetProductByProductId";

        /// <summary>
        /// Operation name for the recommended activity types.
        /// </summary>
        private const string RecommendedActivityTypes = "UserAccountDirector/GetRecommendedActivityTypes";

        /// <summary>
        /// Operation name for the customer support policy.
        /// </summary>
        private const string GetCustomerSupportPolicy = "UserAccountDirector/GetCustomerSupportPolicyByAccountId";

        /// <summary>
        /// Operation name for the activity type roles.
        /// </summary>
        private const string ActivityTypeRoles = "UserAccountDirector/GetActivityTypeRoles";

        /// <summary>
        /// Ninject DI for the User Account Director Client.
        /// </summary>
        [InjectAttribute]
        public IUserAccountDirectorClient UserAccountDirectorClient { get; set; }

        /// <summary>
        /// Dispatcher Timer (injected via Ninject)
        /// </summary>
        [InjectAttribute]
        public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// Rest platform communicator (injected via Ninject)
        /// </summary>
        [InjectAttribute]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Indicates if the property is already loaded.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// Incremented on every SaveActivitiesAsync call; only the call that finds it at zero
        /// attaches the save completion handler, so overlapping saves never attach it more than
        /// once.
        /// </summary>
        private int pendingSaveActivitiesCount;

        /// <summary>
        /// Indicates if the MigrateEasyZapperAccountAsync is already loaded.
        /// </summary>
        private static bool loadedMigrateEasyZapperAccount;

        /// <summary>
        /// Indicates if the GetEasyZapperAccountDetail is already loaded.
        /// </summary>
        private static bool loadedGetEasyZapperAccountDetails;

        /// <summary>
        /// Subscribes to the MigrateEasyZapperAccountAsync Completed event.
        /// </summary>
        private void SubscribeMigrateEasyZapperAccount()
        {
            // The lock serialises the check and the set so two callers cannot both see the flag
            // unset and subscribe twice.
            lock (this)
            {
                // The flag is static, so once any instance has subscribed, other instances skip
                // subscribing to their own client.
                if (!loadedMigrateEasyZapperAccount)
                {
                    UserAccountDirectorClient.MigrateEasyZapperAccountCompleted += UserAccountDirectorClient_MigrateEasyZapperAccountCompleted;
                }

                // Set after the check in both cases, so later calls are no-ops.
                loadedMigrateEasyZapperAccount = true;
            }
        }

        /// <summary>
        /// Subscribes to the GetEasyZapperAccountDetailsAsync Completed event.
        /// </summary>
        private void SubscribeGetEasyZapperAccountDetails()
        {
            // Same guarded, subscribe-once pattern as SubscribeMigrateEasyZapperAccount, using its
            // own static flag.
            lock (this)
            {
                if (!loadedGetEasyZapperAccountDetails)
                {
                    UserAccountDirectorClient.GetEasyZapperAccountDetailsCompleted += UserAccountDirectorClient_GetEasyZapperAccountDetailsCompleted;
                }

                loadedGetEasyZapperAccountDetails = true;
            }
        }

        /// <summary>
        /// Subscribes to the completed event.
        /// </summary>
        private void Subscribe()
        {
            lock (this)
            {
                // Shares the loaded flag with SubscribeSimpleGetActivities, so whichever of the
                // two runs first attaches the handler and the other then does nothing.
                if (!loaded)
                {
                    UserAccountDirectorClient.SimpleGetActivitiesCompleted += UserAccountDirectorClient_SimpleGetActivitiesCompleted;
                }

                loaded = true;
            }
        }

        /// <summary>
        /// Subscribe for the SimpleGetActivities event
        /// </summary>
        private void SubscribeSimpleGetActivities()
        {
            lock (this)
            {
                // Uses the same loaded flag and handler as Subscribe, so calling both still
                // attaches the handler only once.
                if (!loaded)
                {
                    UserAccountDirectorClient.SimpleGetActivitiesCompleted += UserAccountDirectorClient_SimpleGetActivitiesCompleted;
                }

                loaded = true;
            }
        }

        /// <summary>
        /// Save Activities async.
        /// </summary>
        /// <param name="accountId">Account Id</param>
        /// <param name="activities">List of activities</param>
        /// <param name="callback">Callback action</param>
        /// <param name="userState">User state object</param>
        public void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, Action<ResponseData> callback, object userState)
        {
            // The account id and every activity are converted to the service's types before the
            // call; the converted list keeps the input order.
            var httpAccountId = accountId.Convert<AccountId, HarmonyPlatform.UserAccountDirector.AccountId>();

            var uadWebActivities = new ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>();
            // An empty activities collection still produces a request with an empty list.
            foreach (var activity in activities)
            {
                var uadWebActivity = Web.UserAccountDirector.ActivityToUserAccountDirectorActivityConverter.Convert(activity);

                uadWebActivities.Add(uadWebActivity);
            }

            // The completion handler is attached for the first pending save and detaches itself
            // after the last one, so overlapping saves each run it once.
            if (pendingSaveActivitiesCount++ == 0)
                UserAccountDirectorClient.SaveActivitiesCompleted += UserAccountDirectorClient_SaveActivitiesCompleted;

            // The activity count is logged before the request is sent, so it is recorded even if
            // the service call later fails.
            ClientSideLogger.Log(TargetOperation.Save, UserEventType.Fail, TargetType.Activity, SubType.General, new[] { new NameValuePair { Name = "UserAccountDirector Activities Count", Value = activities.Count.ToString() } });

            // The HarmonyWebUserState carries both the caller's state and callback, so the shared
            // completion handler can route the result back to the right caller.
            UserAccountDirectorClient.SaveActivitiesAsync(httpAccountId, uadWebActivities, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Submits UserDataLogs 
        /// </summary>
        /// <param name="logType">type of log</param>
        public void SubmitUserDataLogs(LogType logType)
        {
            // When the logger holds no log list, nothing is submitted and no callback runs.
            if (ClientSideLogger.GetLogs() != null)
            {
                var account = GlobalState.Account;
                // Falls back to account id 0 when there is no signed-in account or it has no id.
                var accountId = new AccountId
                                    {Value = account == null || account.Id == null ? 0 : account.Id.Value};

                var clientSideLogEntryCollection = new ObservableCollection<ClientSideLogEntry>();

                var dataConsent = GlobalState.DataConsent;

                // Tech support and save-logs submissions are treated as consented even if the user
                // has not given data consent.
                if (logType == LogType.TechSupport || logType == LogType.Savelogs)
                {
                    dataConsent = true;
                }

                // With consent, each entry's PII parameters are merged into its parameters without
                // overwriting keys already there; for example, parameters {email} plus PII {email,
                // name} gains only name.
                ClientSideLogger.GetLogs().ForEach(item =>
                {
                    if (dataConsent)
                    {
                        foreach (var pair in item.PiiParameters)
                        {
                            if (!item.Parameters.ContainsKey(pair.Key))
                            {
                                item.Parameters.Add(pair.Key, pair.Value);
                            }
                        }
                    }

                    clientSideLogEntryCollection.Add(item);
                });

                // The callback is a no-op and user state is null, so results of this submission
                // are not reported to any caller.
                SubmitUserDataLogsAsync(accountId, clientSideLogEntryCollection, ClientSideLogger.AccountEmail, (int)logType, action => { }, null);
            }
        }

        /// <summary>
        /// Submits UserDataLogs 
        /// </summary>
        /// <param name="logType">type of log</param>
        /// <param name="clientUserDataLogs">Client data logs</param>
        public void CustomSubmitUserDataLogs(LogType logType, ObservableCollection<ClientSideLogEntry> clientUserDataLogs)
        {
            // A null list means nothing is sent.
            if (clientUserDataLogs != null)
            {
                var account = GlobalState.Account;
                var accountId = new AccountId
                                    {Value = account == null || account.Id == null ? 0 : account.Id.Value};

                var clientSideLogEntryCollection = new ObservableCollection<ClientSideLogEntry>();

                // Entries are copied into a new collection unchanged; unlike SubmitUserDataLogs,
                // no PII parameters are merged here.
                clientUserDataLogs.ToList().ForEach(item => clientSideLogEntryCollection.Add(item));

                SubmitUserDataLogsAsync(accountId, clientSideLogEntryCollection, ClientSideLogger.AccountEmail, (int)logType, action => { }, null);
            }
        }

        /// <summary>
        /// Submits UserDataLogs Async
        /// </summary>
        /// <param name="accountId">Mytouch Account Id</param>
        /// <param name="clientUserDataLogs">Client Data logs</param>
        /// <param name="userEmail">User Email</param>
        /// <param name="logType">LogType</param>
        /// <param name="callback">Action to be taken when method returns.</param>
        /// <param name="userState">User state object</param>
        public void SubmitUserDataLogsAsync(AccountId accountId, ObservableCollection<ClientSideLogEntry> clientUserDataLogs, string userEmail, int logType, Action<ResponseData> callback, object userState)
        {
            try
            {
                // Without data consent, every log type except save-logs and tech support is sent
                // with account id 0; for example, a LogType.Error submission without consent
                // carries account 0.
                if (!GlobalState.DataConsent && logType != (int)LogType.Savelogs && logType != (int)LogType.TechSupport)
                {
                    accountId = new AccountId() { Value = 0};
                }

                var httpAccountId = accountId.Convert<AccountId, HarmonyPlatform.UserAccountDirector.AccountId>();

                var uadClientUserDataLogs = new ObservableCollection<HarmonyPlatform.UserAccountDirector.ClientUserDataLog>();

                var errorCode = string.Empty;
                var errorMessage = string.Empty;
                var stackTrace = string.Empty;
                // Defaults to the REST route; a non-empty allowDirectLogglyPosting setting
                // overrides it, so "false" selects the service route and an unparseable value
                // throws into the outer catch, which calls back with null.
                var forceToLoggly = true;

                if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniweb/allowDirectLogglyPosting")))
                {
                    forceToLoggly = Convert.ToBoolean(GlobalState.GetValue<string>("/martiniweb/allowDirectLogglyPosting"));
                }

                foreach (var clientUserDataLog in clientUserDataLogs)
                {
                    // Each entry is converted with all four enums mapped to the service's enums.
                    try
                    {
                        
                        var uadClientUserDataLog = new HarmonyPlatform.UserAccountDirector.ClientUserDataLog
                        {
                            Parameters = clientUserDataLog.Parameters,
                            UserEventDate = clientUserDataLog.UserEventDate,
                            UserEventType = clientUserDataLog.UserEventType.Convert<UserEventType, HarmonyPlatform.UserAccountDirector.UserEventType>(),
                            UserSubType = clientUserDataLog.UserSubType.Convert<SubType, HarmonyPlatform.UserAccountDirector.SubType>(),
                            UserTargetOperation = clientUserDataLog.UserTargetOperation.Convert<TargetOperation, HarmonyPlatform.UserAccountDirector.UserTargetOperation>(),
                            UserTargetType = clientUserDataLog.UserTargetType.Convert<TargetType, HarmonyPlatform.UserAccountDirector.TargetType>(),
                        };

                        uadClientUserDataLogs.Add(uadClientUserDataLog);
                    }
                    catch (ArgumentException)
                    {
                        var uadClientUserDataLog = new HarmonyPlatform.UserAccountDirector.ClientUserDataLog
                        {
                            Parameters = clientUserDataLog.Parameters,
                            UserEventDate = clientUserDataLog.UserEventDate,
                            UserEventType = clientUserDataLog.UserEventType.Convert<UserEventType, HarmonyPlatform.UserAccountDirector.UserEventType>(),
                            UserSubType = clientUserDataLog.UserSubType.Convert<SubType, HarmonyPlatform.UserAccountDirector.SubType>(),
                            UserTargetOperation = HarmonyPlatform.UserAccountDirector.UserTargetOperation.None,
                            UserTargetType = HarmonyPlatform.UserAccountDirector.TargetType.None,
                        };

                        uadClientUserDataLogs.Add(uadClientUserDataLog);
                    }

                    if (forceToLoggly)
                    {
                        // Error details are gathered only for tech support submissions sent by the
                        // REST route.
                        if (logType == (int)LogType.TechSupport)
                        {
                            // Entries are scanned in order until one supplies an error code or a
                            // stack trace; the message alone does not stop the scan, and entries
                            // without parameters are skipped.
                            if (clientUserDataLog.Parameters != null && (string.IsNullOrEmpty(errorCode)) && string.IsNullOrEmpty(stackTrace))
                            {
                                // Keys are lower-cased before comparing, so "ErrorCode" and
                                // "errorcode" both match; LastOrDefault takes the last match
                                // within the entry, and a missing key leaves the default value.
                                errorCode = clientUserDataLog.Parameters.LastOrDefault(f => f.Key.ToLower().Equals("errorcode")).Value;
                                errorMessage = clientUserDataLog.Parameters.LastOrDefault(f => f.Key.ToLower().Equals("message")).Value;
                                stackTrace = clientUserDataLog.Parameters.LastOrDefault(f => f.Key.ToLower().Equals("stacktrace")).Value;
                            }
                        }
                    }
                }

                if (forceToLoggly)
                {
                    // The log endpoint is built from the scheme and host of the hosting page, so
                    // the POST goes back to the same site that served it.
                    var uri = HtmlPage.Document.DocumentUri;
                    var request = new LoggerManager.MHLogRequest<ObservableCollection<ClientSideLogEntry>>
                    {
                        EmailHash = string.IsNullOrEmpty(userEmail) ? string.Empty : EncryptionUtils.ComputeHash(userEmail),
                        AccountId = httpAccountId != null ? Convert.ToString(httpAccountId.Value) : "",
                        EventType = ((LogType)logType).ToString(),
                        MHMessage = clientUserDataLogs,
                        SourceName = "PCClient",
                        MHHost = uri.Host
                    };

                    // The error code, message and stack trace are set only when the scan found
                    // them, leaving the request's own values otherwise.
                    if (!string.IsNullOrEmpty(errorCode))
                    {
                        request.ErrorCode = errorCode;
                    }
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        request.MHExceptionMessage = errorMessage;
                    }
                    if (!string.IsNullOrEmpty(stackTrace))
                    {
                        request.StackTrace = stackTrace;
                    }

                    // Serialised with the LoggerManager converter so the entry collection is
                    // written in the shape the endpoint reads.
                    var serializedClientLogs = JsonConvert.SerializeObject(request, new LoggerManager.CalbeliaObjectConverter());

                    // SubmitUserDataLogsCompleted receives the response, and the same
                    // HarmonyWebUserState rides along so it can find the caller's callback.
                    RestPlatformCommunicator.Post(uri.Scheme + "://" + uri.Host + "/martiniweb/support/PostLogsToLoggly", string.Empty,
                        serializedClientLogs,
                        SubmitUserDataLogsCompleted
                        , new HarmonyWebUserState(userState, callback));
                }
                else
                {
                    // The handler is attached for each call and detaches itself when it runs.
                    UserAccountDirectorClient.SubmitUserDataLogsCompleted += UserAccountDirectorClient_SubmitUserDataLogsCompleted;

                    UserAccountDirectorClient.SubmitUserDataLogsAsync(httpAccountId, uadClientUserDataLogs, userEmail, logType,
                                                                    new HarmonyWebUserState(userState, callback));
                }
            }
            catch
            {
                // Any failure while building or sending the request still reaches the caller, but
                // with null instead of a ResponseData.
                if (callback != null)
                {
                    callback(null);
                }                
            }
        }

        /// <summary>
        /// Use in cases where UserState hasn't been save before making this particular rest call.
        /// This redirects back to the callback handler in the corresponding presenter
        /// that is stored in the global state manager.
        /// </summary>
        /// <param name="result">ReponseData from RestPlatformCommunicator.</param>
        /// <param name="ex">Type of exception depending on failure type.</param>
        protected void SubmitUserDataLogsCompleted(JsonResponseData result, Exception ex)
        {
            // Logs that the REST completion ran, before any result is inspected.
            ClientSideLogger.Log(TargetOperation.PostLogsToLoggly, UserEventType.Fail, TargetType.Activity, SubType.Verbose, new[] { new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: SubmitUserDataLogsCompleted completed" } });

            // The state is the HarmonyWebUserState passed to Post, so the caller's callback is
            // recovered from it.
            var state = result.UserState as HarmonyWebUserState;
            var cb = state.Callback as Action<ResponseData>;

            // A service exception is logged only when an exception comes back together with an OK
            // status code.
            if (ex != null && result.StatusCode == System.Net.HttpStatusCode.OK)
            {
                ClientSideLogger.Log(TargetOperation.SubmitUserDataLogs, UserEventType.Fail, TargetType.Activity, SubType.Verbose, new[] { new NameValuePair { Name = "Service Exception", Value = ex.Message } });
            }

            if(cb != null)
            {
                // Cancelled is always false here, and the third argument is the whole
                // HarmonyWebUserState wrapper, whereas the service-route handler passes the
                // caller's inner user state.
                cb(new ResponseData(false, ex, state));
            }
        }

        /// <summary>
        /// SubmitUserDataLogAsync Service Completed
        /// </summary>
        /// <param name="sender">SubmitUserDataLogAsync</param>
        /// <param name="e">event information</param>
        private void UserAccountDirectorClient_SubmitUserDataLogsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detaches first so the handler attached by SubmitUserDataLogsAsync for this call does
            // not linger on the client.
            UserAccountDirectorClient.SubmitUserDataLogsCompleted -= UserAccountDirectorClient_SubmitUserDataLogsCompleted;

            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<ResponseData>;


            // Errors and cancellation are only logged; the callback below still runs and receives
            // both flags.
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.SubmitUserDataLogs, UserEventType.Fail, TargetType.Activity, SubType.Verbose, new[] { new NameValuePair { Name = "Service Exception", Value = e.Error == null ? "e.Cancelled is true" : e.Error.Message } });
            }

            if (callback != null)
            {
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
        }

        /// <summary>
        /// Get the household products for the specified accounts.
        /// </summary>
        /// <param name="accountIds">List of account Ids</param>
        /// <param name="callback">Callback action to be called after the operation is completed.</param>
        /// <param name="userState">User state object</param>
        public void GetHouseholdProductsAsync(ObservableCollection<AccountId> accountIds, Action<Dictionary<long, Product>, ResponseData> callback, object userState)
        {
            // The whole list of account ids is converted in one call to the service's account id
            // list.
            var httpAccountIds = accountIds.Convert<ObservableCollection<AccountId>, ObservableCollection<HarmonyPlatform.UserAccountDirector.AccountId>>();

            // Attached for each call; the completion handler removes it once it has run.
            UserAccountDirectorClient.GetHouseholdProductsCompleted += UserAccountDirectorClient_GetHouseholdProductsCompleted;

            UserAccountDirectorClient.GetHouseholdProductsAsync(httpAccountIds, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// GetHouseholdPermissions Service Completed
        /// </summary>
        /// <param name="sender">GetHouseholdProductsResponseData</param>
        /// <param name="e">event information</param>
        private void UserAccountDirectorClient_GetHouseholdProductsCompleted(object sender, HarmonyPlatform.UserAccountDirector.GetHouseholdProductsCompletedEventArgs e)
        {
            // Detaches before reading the result so the handler added for this call does not
            // remain subscribed.
            UserAccountDirectorClient.GetHouseholdProductsCompleted -= UserAccountDirectorClient_GetHouseholdProductsCompleted;

            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<Dictionary<long, Product>, ResponseData>;

            // On success the callback runs even when the service returned no result, receiving a
            // null dictionary.
            if (e.Error == null && !e.Cancelled)
            {
                Dictionary<long, Product> products = null;
                if (e.Result != null)
                {
                    // The product dictionary keeps its long keys; only the product values are
                    // converted to web-layer products.
                    products = e.Result.Convert<Dictionary<long, HarmonyPlatform.UserAccountDirector.Product>, Dictionary<long, Product>>();
                }
                callback(products, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Error, UserEventType.Fail, TargetType.Activity, SubType.Verbose, new[] { new NameValuePair { Name = "Service Exception", Value = e.Error == null ? "e.Cancelled was true" : e.Error.Message } });

                // On error or cancellation, no callback is invoked; a data access exception with
                // the retry-fail code is raised instead, with a null inner error when the call was
                // only cancelled.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.SERVICECALLFAILURERETRYFAIL);
            }
        }

        /// <summary>
        /// Get Product Capabilities.
        /// </summary>
        /// <param name="productCapabilitiesRequest">Data Transfer Object for ProductCapabilityRequest.</param>
        /// <param name="callback"> Call back action.</param>
        /// <param name="userState">User State</param>
        public void GetProductCapabilitiesAsync(ProductCapabilitiesRequest productCapabilitiesRequest, Action<ProductCapabilitiesResponse, ResponseData> callback, object userState)
        {
            // The request is converted to the service's request type before sending.
            var uadProductCapabilitiesRequest = productCapabilitiesRequest.Convert<ProductCapabilitiesRequest, HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest>();


            // Attached for each call and removed by the completion handler.
            UserAccountDirectorClient.GetProductCapabilitiesCompleted += UserAccountDirectorClient_GetProductCapabilitiesCompleted;

            UserAccountDirectorClient.GetProductCapabilitiesAsync(uadProductCapabilitiesRequest, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// GetProductCapabilities Service Completed
        /// </summary>
        /// <param name="sender">ProductCapabilities</param>
        /// <param name="e">event information</param>
        private void UserAccountDirectorClient_GetProductCapabilitiesCompleted(object sender, HarmonyPlatform.UserAccountDirector.GetProductCapabilitiesCompletedEventArgs e)
        {
            // Detaches first so each completion only handles its own request.
            UserAccountDirectorClient.GetProductCapabilitiesCompleted -= UserAccountDirectorClient_GetProductCapabilitiesCompleted;

            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<ProductCapabilitiesResponse, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                ProductCapabilitiesResponse productCapabilitiesResponse = null;
                if (e.Result != null)
                {
                    productCapabilitiesResponse = e.Result.Convert<HarmonyPlatform.UserAccountDirector.ProductCapabilitiesResponse, ProductCapabilitiesResponse>();
                }
                // GlobalState is updated only when the response has a product with a name and a
                // product is already set in GlobalState; otherwise the response is passed to the
                // callback without changing GlobalState.
                if (productCapabilitiesResponse != null && productCapabilitiesResponse.Product != null && productCapabilitiesResponse.Product.Name != null && GlobalState.Product != null)
                {
                    GlobalState.Product = productCapabilitiesResponse.Product;                                              
                    // The recommended product identifier follows the product that was just stored.
                    GlobalState.RecommendedProductIdentifier = GlobalState.Product.ProductIdentifier;
                    // The current account's entry is replaced only if AccountProducts already has
                    // it; for example, account 42 with key 42 present gets the new product, and
                    // without that key no entry is added.
                    if (GlobalState.AccountProducts != null && GlobalState.Account != null && GlobalState.Account.Id != null && GlobalState.AccountProducts.ContainsKey(Convert.ToInt64(GlobalState.Account.Id.Value)))
                    {
                        GlobalState.AccountProducts[Convert.ToInt64(GlobalState.Account.Id.Value)] = productCapabilitiesResponse.Product;
                    }
                }

                // The callback receives the converted response, which is null when the service
                // returned no result.
                callback(productCapabilitiesResponse, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CapabilityList, UserEventType.Fail, TargetType.Activity, SubType.Verbose, new[] { new NameValuePair { Name = "Service Exception", Value = e.Error == null ? "e.Cancelled was true" : e.Error.Message } });

                // On failure the callback is not invoked; the error is logged under CapabilityList
                // and a data access exception is raised.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.SERVICECALLFAILURERETRYFAIL);
            }
        }
    }
}
