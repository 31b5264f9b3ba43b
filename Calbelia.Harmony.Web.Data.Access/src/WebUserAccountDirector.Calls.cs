/*
 * Implements the activity, remote, user-search and REST calls of WebUserAccountDirector. The
 * client-backed calls share one pattern: attach a completion handler on UserAccountDirectorClient,
 * start the call with a HarmonyWebUserState wrapping the caller's callback and state, then convert
 * the result in the handler and call back. The activity handlers raise a data-access exception on
 * failure instead of calling back, while the remote and search handlers detach at once and pass
 * failures to the callback. The REST calls find an address by operation name through
 * GetRestAddress and send JSON through RestPlatformCommunicator.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UAD = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
using RemoteId = Calbelia.Harmony.Web.Data.Web.RemoteId;
using RemoteInfo = Calbelia.Harmony.Web.Data.Web.RemoteInfo;
using JsonResponseData = Calbelia.Harmony.Web.Data.Web.JsonResponseData;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// The calls of IWebUserAccountDirector that the other parts of the class do not hold: reading
    /// the account's activities and the completion of saving them, adding remotes, the secure user
    /// search, and the REST calls named by the operation names declared with the class.
    /// </summary>
    public partial class WebUserAccountDirector
    {
        #region Activities

        /// <summary>
        /// Reads the account's activities; the callback gets them converted to web activities.
        /// </summary>
        public void SimpleGetActivitiesAsync(AccountId accountId, Action<ObservableCollection<Activity>, ResponseData> callback, object userState)
        {
            SubscribeSimpleGetActivities();
            // The callback rides in the user state, since the one long-lived handler has no other
            // way to tell concurrent calls apart.
            UserAccountDirectorClient.SimpleGetActivitiesAsync(ConversionHelper.Convert<AccountId, UAD.AccountId>(accountId), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Attached once by Subscribe or SubscribeSimpleGetActivities and left attached; on an error
        /// or a cancellation a data-access exception is raised instead of calling back.
        /// </summary>
        private void UserAccountDirectorClient_SimpleGetActivitiesCompleted(object sender, UAD.SimpleGetActivitiesCompletedEventArgs e)
        {
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<ObservableCollection<Activity>, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // A successful call with no result list calls back with null, not an empty
                // collection; the whole collection is converted in one ConversionHelper call.
                ObservableCollection<Activity> activities = null;
                if (e.Result != null)
                {
                    activities = ConversionHelper.Convert<ObservableCollection<UAD.Activity>, ObservableCollection<Activity>>(e.Result);
                }
                callback(activities, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // On this path the callback is not invoked; the error reaches the caller only
                // through ExceptionHelper.RaiseDataAccessException with the ActivityGetError code.
                ClientSideLogger.Log(TargetOperation.Generic, UserEventType.Service, TargetType.EMService, SubType.Failure,
                    new NameValuePair { Name = "comment", Value = "WebUserAccountDirector:SimpleGetActivitiesCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
            }
        }

        /// <summary>
        /// A saved activity list leaves the account needing a sync before the callback runs; on an
        /// error or a cancellation a data-access exception is raised instead.
        /// </summary>
        private void UserAccountDirectorClient_SaveActivitiesCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The handler stays attached while other saves are pending and is detached when the
            // last one completes; the count goes down first, so a failing save that raises below
            // is still counted.
            if (--pendingSaveActivitiesCount == 0)
                UserAccountDirectorClient.SaveActivitiesCompleted -= UserAccountDirectorClient_SaveActivitiesCompleted;
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // The account is marked as needing a sync before the callback, so code run by the
                // callback already sees the flag.
                Account.SetAccountSyncRequired(true, false);
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Generic, UserEventType.Service, TargetType.EMService, SubType.Failure,
                    new NameValuePair { Name = "comment", Value = "WebUserAccountDirector:SaveActivitiesCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // Failed saves raise with the same ActivityGetError code as failed reads.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.ActivityGetError);
            }
        }

        #endregion

        #region Remotes

        public void AddRemoteAsync(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber,
            Action<RemoteId, ResponseData> callback, object userState)
        {
            // Attached for each call and detached by the handler on completion.
            UserAccountDirectorClient.AddRemoteCompleted += UserAccountDirectorClient_AddRemoteCompleted;
            UserAccountDirectorClient.AddRemoteAsync(ConversionHelper.Convert<AccountId, UAD.AccountId>(accountId), usbVid, usbPid, remoteSkin, serialNumber,
                new HarmonyWebUserState(userState, callback));
        }

        private void UserAccountDirectorClient_AddRemoteCompleted(object sender, UAD.AddRemoteCompletedEventArgs e)
        {
            UserAccountDirectorClient.AddRemoteCompleted -= UserAccountDirectorClient_AddRemoteCompleted;
            // e.Result is passed only for a successful call; otherwise null reaches
            // CallBackWithRemoteId, which then gives a null RemoteId.
            CallBackWithRemoteId(e, e.Error == null && !e.Cancelled ? e.Result : null, "AddRemoteCompleted");
        }

        public void AddRemoteToAccountAsync(RemoteInfo remoteInfo, Action<RemoteId, ResponseData> callback, object userState)
        {
            UserAccountDirectorClient.AddRemoteToAccountCompleted += UserAccountDirectorClient_AddRemoteToAccountCompleted;
            // RemoteInfo goes through its own converter rather than ConversionHelper.
            UserAccountDirectorClient.AddRemoteToAccountAsync(Web.UserAccountDirector.RemoteInfoToUserAccountDirectorRemoteInfoConverter.Convert(remoteInfo),
                new HarmonyWebUserState(userState, callback));
        }

        private void UserAccountDirectorClient_AddRemoteToAccountCompleted(object sender, UAD.AddRemoteToAccountCompletedEventArgs e)
        {
            UserAccountDirectorClient.AddRemoteToAccountCompleted -= UserAccountDirectorClient_AddRemoteToAccountCompleted;
            CallBackWithRemoteId(e, e.Error == null && !e.Cancelled ? e.Result : null, "AddRemoteToAccountCompleted");
        }

        /// <summary>
        /// The callback gets the new remote's id, or null with the error of a failed call.
        /// </summary>
        private void CallBackWithRemoteId(AsyncCompletedEventArgs e, UAD.RemoteId result, string call)
        {
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<RemoteId, ResponseData>;
            // A null result stays null without calling ConversionHelper.
            RemoteId remoteId = result != null ? ConversionHelper.Convert<UAD.RemoteId, RemoteId>(result) : null;
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.Generic, UserEventType.Service, TargetType.EMService, SubType.Failure,
                    new NameValuePair { Name = "comment", Value = "WebUserAccountDirector:" + call },
                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
            }
            // A failure is logged but still reported through the callback, which is skipped when
            // the user state carries no callback of this type.
            if (callback != null)
            {
                callback(remoteId, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
        }

        /// <summary>
        /// Hands the platform's SearchResult to the callback unconverted; the challenge bytes are
        /// passed through as given.
        /// </summary>
        public void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge, Action<UAD.SearchResult, ResponseData> callback, object userState)
        {
            UserAccountDirectorClient.SecureSearchUserCompleted += UserAccountDirectorClient_SecureSearchUserCompleted;
            UserAccountDirectorClient.SecureSearchUserAsync(serialNumber, email, challenge, new HarmonyWebUserState(userState, callback));
        }

        private void UserAccountDirectorClient_SecureSearchUserCompleted(object sender, UAD.SecureSearchUserCompletedEventArgs e)
        {
            UserAccountDirectorClient.SecureSearchUserCompleted -= UserAccountDirectorClient_SecureSearchUserCompleted;
            var state = e.UserState as HarmonyWebUserState;
            var callback = state.Callback as Action<UAD.SearchResult, ResponseData>;
            if (callback != null)
            {
                // Failures are not logged here; the callback alone carries the error, with a null
                // result.
                callback(e.Error == null && !e.Cancelled ? e.Result : null, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
        }

        #endregion

        #region REST calls

        /// <summary>
        /// The address registered for the operation, or empty when none is.
        /// </summary>
        private static string GetRestAddress(string operationName, out ServiceType serviceType)
        {
            ServiceDescription restApi;
            // Eqa is the service type returned when no REST address is registered, together with
            // an empty address.
            serviceType = ServiceType.Eqa;
            // Looks the operation name up in the shared HarmonyPlatformServices registry; a hit
            // switches the type to REST.
            if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(operationName, out restApi))
            {
                serviceType = ServiceType.REST;
                return restApi.Address.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the capabilities of the signed-in user's household (its accounts' hub capabilities, such as the
        /// home hub extender's moose_head) and keeps them by account under WebURI.ACCOUNT_CAPABILITIES, where
        /// GlobalState.IsProductSupportsMooseHead reads them, before the callback.
        /// </summary>
        public void GetHouseholdCapabilitiesAsync(Action<JsonResponseData, Exception> callback)
        {
            ServiceType serviceType;
            string url = GetRestAddress(HouseholdCapabilitiesOperationName, out serviceType);
            // The request names one account: the signed-in account's id as a string, or "0" when
            // there is no account or it has no id; for id 42 the body is {"accountIds":["42"]}.
            var request = new JObject(new JProperty("accountIds", new JArray(GlobalState.Account != null && GlobalState.Account.Id != null ? GlobalState.Account.Id.Value.ToString() : "0")));
            RestPlatformCommunicator.Post(url, string.Empty, request.ToString(Formatting.None), serviceType, (result, ex) =>
            {
                // Capabilities are stored only when the call succeeded and returned a string;
                // otherwise GlobalState keeps its earlier value, and the callback still gets the
                // result and exception as received.
                if (ex == null && result != null && result.Result is string)
                {
                    GlobalState.SetValue(WebURI.ACCOUNT_CAPABILITIES, Calbelia.Harmony.Web.Data.RestPlatform.JsonSerializer.JObjectConvertForHouseholdCapabilities((string)result.Result));
                }
                // Called after the store, so the callback can already read the new capabilities
                // from GlobalState.
                callback(result, ex);
            }, null);
        }

        /// <summary>
        /// Stores the hub capabilities of the account.
        /// </summary>
        public void PutHubCapabilitiesAsync(string accountId, Web.UserAccountDirector.UserHubCapabilities userHubCapabilities, Action<JsonResponseData, Exception> callback)
        {
            ServiceType serviceType;
            string url = GetRestAddress(PutCapabilitiesOperationName, out serviceType);
            if (string.IsNullOrEmpty(url))
            {
                // No REST address registered (the program's own mock platform): the UserAccountDirector client's
                // PutCapabilities stores them.
                EventHandler<UAD.PutCapabilitiesCompletedEventArgs> completed = null;
                // Declared before it is assigned so the lambda can detach itself by reference on
                // its first completion.
                completed = (sender, e) =>
                {
                    UserAccountDirectorClient.PutCapabilitiesCompleted -= completed;
                    // Reshapes the completion to the REST callback: the result wrapped in
                    // JsonResponseData, null after an error, with the error passed as the
                    // exception.
                    callback(new JsonResponseData { Result = e.Error == null ? e.Result : null }, e.Error);
                };
                UserAccountDirectorClient.PutCapabilitiesCompleted += completed;
                // No user state is passed; the lambda captures the callback instead.
                UserAccountDirectorClient.PutCapabilitiesAsync(accountId, ConversionHelper.Convert<Web.UserAccountDirector.UserHubCapabilities, UAD.UserHubCapabilities>(userHubCapabilities), null);
                return;
            }
            // JToken.FromObject serializes the capabilities with Json.NET's default settings, so
            // their property names go out as declared.
            var request = new JObject(new JProperty("accountId", accountId), new JProperty("capabilities", JToken.FromObject(userHubCapabilities)));
            // The response goes straight to the caller's callback; nothing is stored.
            RestPlatformCommunicator.Put(url, string.Empty, request.ToString(Formatting.None), serviceType, callback, null);
        }

        /// <summary>
        /// Reads a product by its product identifier (e.g. "97.101").
        /// </summary>
        public void GetProductByProductIdentifierAsync(string productIdentifier, Action<JsonResponseData, Exception> callback)
        {
            ServiceType serviceType;
            string url = GetRestAddress(GetProductByProductIdentifierOperationName, out serviceType);
            // Posted as {"productIdentifier":"97.101"} for that identifier; the response reaches
            // the callback unprocessed.
            var request = new JObject(new JProperty("productIdentifier", productIdentifier));
            RestPlatformCommunicator.Post(url, string.Empty, request.ToString(Formatting.None), serviceType, callback, null);
        }

        /// <summary>
        /// The address through which the content image service serves an outside image as a scene
        /// icon; without that service the source address itself.
        /// </summary>
        public string GetSceneIconUri(string sourceUri)
        {
            ServiceType serviceType;
            string url = GetRestAddress(ExternalImageOperationName, out serviceType);
            // Without the service, or without a source, the source is returned as given, which may
            // be null or empty.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(sourceUri))
            {
                return sourceUri;
            }
            // The escaped source is appended as the uri query parameter, joined with & when the
            // address already has a query; an address ending in ?w=64 gets &uri= followed by the
            // source with spaces as %20 and slashes as %2F.
            return url + (url.Contains("?") ? "&" : "?") + "uri=" + Uri.EscapeDataString(sourceUri);
        }

        #endregion
    }
}
