/*
 * Wraps the injected IRestService for the UI: each Get, Post or Put builds a JsonRequestDetail
 * from the URL, ETag, service type and user state, then hands the service a lambda that forwards
 * the result and exception to the caller's callback. Overloads without a ServiceType use
 * HarmonyPlatformService. Get(RestOperation) resolves a named operation through the platform's
 * discovered REST services and fills in parameters. SubmitSetupEvent builds analytics events from
 * global state and queues them in GlobalState.SetupEvents; PostSetupEvent then sends the whole
 * queue to the logging service and clears it. RestService must be injected before any request is
 * made.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Ninject.Core;
using System;

namespace Calbelia.Harmony.Web.Data.Access
{
    using State = Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Harmony.Web.Data.HarmonyPlatform;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.RestPlatform;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Windows.Browser;

    /// <summary>
    /// This is the main communications interface between the UI and the calls to the Harmony Platform via REST
    /// </summary>
    public class RestPlatformCommunicator : IRestPlatformCommunicator
    {
        #region Constructor
        #endregion

        #region Properties
        /// <summary>
        /// Property injection: Ninject sets this after construction, so the class has no
        /// constructor dependencies.
        /// </summary>
        [Inject]
        public IRestService RestService { get; set; }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Posts to the Harmony platform service.
        /// </summary>
        public void Post(string url, string eTag, string data, Action<JsonResponseData, Exception> callBack, object userState)
        {
            Post(url, eTag, data, ServiceType.HarmonyPlatformService, callBack, userState);
        }

        public void Post(string url, string eTag, string data, ServiceType serviceType, Action<JsonResponseData, Exception> callBack, object userState)
        {
            var jsonRequestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = eTag,
                ServiceType = serviceType,
                JsonResponseType = JsonResponseType.Generic,
                UserState = userState
            };

            this.RestService.Post(
                jsonRequestDetail,
                data, (result, ex) => this.PostCompleted(result, ex, callBack));
        }
        /// <summary>
        /// Gets from the Harmony platform service.
        /// </summary>
        public void Get(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState)
        {
            Get(url, eTag, ServiceType.HarmonyPlatformService, callBack, userState);
        }

        public void Get(string url, string eTag, ServiceType serviceType, Action<JsonResponseData, Exception> callBack, object userState)
        {
            var jsonRequestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = eTag,
                ServiceType = serviceType,
                JsonResponseType = JsonResponseType.Generic,
                UserState = userState
            };

            this.RestService.Get(
                jsonRequestDetail,
                (result, ex) => this.GetCompleted(result, ex, callBack));
        }

        /// <summary>
        /// Uses the image service type and the Image response type, which tell the REST service to
        /// treat the response as an image rather than generic JSON.
        /// </summary>
        public void GetAmazonImage(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState)
        {
            var jsonRequestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = eTag,
                ServiceType = ServiceType.AmazonImageService,
                JsonResponseType = JsonResponseType.Image,
                UserState = userState
            };

            this.RestService.Get(
                jsonRequestDetail,
                (result, ex) => this.GetCompleted(result, ex, callBack));
        }

        /// <summary>
        /// Gets the specified REST operation.
        /// </summary>
        /// <param name="restOperation">The REST operation.</param>
        /// <param name="callBack">The callback.</param>
        public void Get(RestOperation restOperation, Action<JsonResponseData, Exception> callBack)
        {
            ServiceDescription serviceDescription;
            string serviceURL = string.Empty;
            // Starts as a platform request with no user state; the lookup below may turn it into a
            // generic request.
            JsonRequestDetail jsonRequestDetail = new JsonRequestDetail { ServiceType = ServiceType.HarmonyPlatformService, JsonResponseType = JsonResponseType.Generic };

            // When the operation name is not a known service, the name itself is used as the URL
            // and the request is sent as GenericService.
            if (!HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(restOperation.operationName, out serviceDescription))
            {
                jsonRequestDetail.Url = restOperation.operationName;
                jsonRequestDetail.ServiceType = ServiceType.GenericService;
            }
            else
            {
                serviceURL = serviceDescription.Address.ToString();
            }

            // Placeholders in the template address are replaced only when a parameter list is
            // supplied.
            if (restOperation.parameterList != null)
            {
                // Each key is replaced by its value wherever it appears in the template address;
                // for example, a key "ACCOUNT_ID" with value "42" turns ".../accounts/ACCOUNT_ID"
                // into ".../accounts/42". For an unknown operation the template is empty, so the
                // parameters have no effect on the URL.
                foreach (var parameter in restOperation.parameterList)
                {
                    serviceURL = serviceURL.Replace(parameter.Key, parameter.Value);
                }
            }

            // An unknown operation keeps the literal URL set above.
            if (jsonRequestDetail.ServiceType != ServiceType.GenericService)
            {
                jsonRequestDetail.Url = serviceURL;
            }

            this.RestService.Get(
                jsonRequestDetail,
               (result, ex) => this.GetCompleted(result, ex, callBack));
        }

        /// <summary>
        /// Puts to the Harmony platform service.
        /// </summary>
        public void Put(string url, string eTag, string data, Action<JsonResponseData, Exception> callBack, object userState)
        {
            Put(url, eTag, data, ServiceType.HarmonyPlatformService, callBack, userState);
        }

        public void Put(string url, string eTag, string data, ServiceType serviceType, Action<JsonResponseData, Exception> callBack, object userState)
        {
            var jsonRequestDetail = new JsonRequestDetail
            {
                Url = url, Etag = eTag, ServiceType = serviceType, JsonResponseType = JsonResponseType.Generic, UserState = userState
            };

            this.RestService.Put(
                jsonRequestDetail,
                        data,
               (result, ex) => this.PutCompleted(result, ex, callBack));
        }

        #endregion

        #region External Methods
        /// <summary>
        /// Builds one analytics event on the dispatcher, adds it to the global queue and asks for
        /// the queue to be posted, so each call sends every event still pending. The common fields
        /// are environment (the host of the discovery service address), component, version, UTC
        /// time, category, name and session id. The extra fields depend on eventType. Errors raised
        /// while scheduling are swallowed.
        /// </summary>
        public void SubmitSetupEvent(string name, string category = "setup", JObject data = null, string eventType = "analytic")
        {
            try
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    JObject setupEvent = new JObject();
                    // The Uri constructor throws when the stored discovery address is missing or
                    // not an absolute URI.
                    var envUri = new Uri(State.GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress"));
                    setupEvent.Add(new JProperty("environment", envUri.Host));

                    setupEvent.Add(new JProperty("component", "myharmony"));

                    setupEvent.Add(new JProperty("componentVersion", State.GlobalState.GetValue<string>("/martiniWeb/latestAppVersion")));

                    setupEvent.Add(new JProperty("time", DateTime.UtcNow));

                    setupEvent.Add(new JProperty("category", category));

                    setupEvent.Add(new JProperty("name", name));

                    setupEvent.Add(new JProperty("id", State.GlobalState.GetValue<string>("/martiniWeb/sessionId")));

                    setupEvent.Add(new JProperty("type", "analytic"));

                    // Analytic events carry an account only when the user has given data consent.
                    if (eventType == "analytic")
                    {
                        if (State.GlobalState.DataConsent)
                        {
                            if (State.GlobalState.Account != null)
                            {
                                // With a loaded account its Id is used; otherwise the account id
                                // comes from the sign-in response.
                                setupEvent.Add(new JProperty("account", State.GlobalState.Account.Id.Value.ToString()));
                            }
                            else
                            {
                                setupEvent.Add(new JProperty("account", State.GlobalState.HPSignInResponse.AccountId));
                            }
                        }
                    }
                    else if (eventType == "login")
                    {
                        // Login events add client details (OS, country, browser user agent, app
                        // version) and the household id.
                        setupEvent.Add(new JProperty("osVersion", Environment.OSVersion.ToString()));

                        setupEvent.Add(new JProperty("country", State.GlobalState.Account != null ? State.GlobalState.Account.Properties.CountryType.ToString() : string.Empty));

                        setupEvent.Add(new JProperty("userAgent", HtmlPage.BrowserInformation.UserAgent));

                        // Calls the hosting page's JavaScript function getAppVersion and stores
                        // what it returns.
                        setupEvent.Add(new JProperty("appVersion", HtmlPage.Window.Invoke("getAppVersion")));

                        setupEvent.Add(new JProperty("eventType", eventType));

                        // Without consent the household id is sent as a hash. An empty string is
                        // sent when no account is loaded.
                        setupEvent.Add(new JProperty("household", State.GlobalState.Account != null ? (State.GlobalState.DataConsent ? State.GlobalState.Account.HouseholdId.Value.ToString() : EncryptionUtils.ComputeHash(State.GlobalState.Account.HouseholdId.Value.ToString())) : string.Empty));
                    }
                    else if (eventType == "sync" || eventType == "accountopen")
                    {
                        setupEvent.Add(new JProperty("osVersion", Environment.OSVersion.ToString()));

                        setupEvent.Add(new JProperty("country", State.GlobalState.Account != null ? State.GlobalState.Account.Properties.CountryType.ToString() : string.Empty));

                        setupEvent.Add(new JProperty("userAgent", HtmlPage.BrowserInformation.UserAgent));

                        setupEvent.Add(new JProperty("appVersion", HtmlPage.Window.Invoke("getAppVersion")));

                        setupEvent.Add(new JProperty("eventType", eventType));

                        setupEvent.Add(new JProperty("household", State.GlobalState.Account != null ? (State.GlobalState.DataConsent ? State.GlobalState.Account.HouseholdId.Value.ToString() : EncryptionUtils.ComputeHash(State.GlobalState.Account.HouseholdId.Value.ToString())) : string.Empty));

                        // With consent the raw account id is sent, without it a hash of the id,
                        // and an empty string when no account is loaded.
                        setupEvent.Add(new JProperty("account", State.GlobalState.DataConsent ? (State.GlobalState.Account != null ? State.GlobalState.Account.Id.Value.ToString() : string.Empty) : (State.GlobalState.Account != null ? EncryptionUtils.ComputeHash(State.GlobalState.Account.Id.Value.ToString()) : string.Empty)));

                        // Falls back to OriginalProductIdentifier when ProductIdentifier is null
                        // or empty.
                        setupEvent.Add(new JProperty("product", State.GlobalState.Account != null ? (string.IsNullOrEmpty(State.GlobalState.Account.ProductIdentifier) ? State.GlobalState.Account.OriginalProductIdentifier : State.GlobalState.Account.ProductIdentifier) : string.Empty));

                        // Empty when there is no account or no active remote; isPro below works
                        // the same way and holds the flag as "True" or "False".
                        setupEvent.Add(new JProperty("skinId", State.GlobalState.Account != null ? (State.GlobalState.Account.ActiveRemote != null ? State.GlobalState.Account.ActiveRemote.SkinId.ToString() : string.Empty) : string.Empty));

                        setupEvent.Add(new JProperty("isPro", State.GlobalState.Account != null ? (State.GlobalState.Account.ActiveRemote != null ? State.GlobalState.Account.ActiveRemote.IsProSKU.ToString() : string.Empty) : string.Empty));
                    }

                    if (data != null)
                    {
                        // Caller-supplied properties are added after the built ones; JObject.Add
                        // throws if a name is already present, such as "name" or "time".
                        foreach (JProperty prop in data.Properties())
                        {
                            setupEvent.Add(prop);
                        }
                    }
                    // The event is queued before posting, so an event whose post does not go out
                    // stays queued and is sent with the next one.
                    State.GlobalState.SetupEvents.Add(setupEvent);

                    this.PostSetupEvent();
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Serializes every queued event into one document and posts it to the logging service on
        /// the dispatcher, then empties the queue. Nothing is sent when the queue is empty.
        /// </summary>
        public void PostSetupEvent(bool forcePost = false)
        {
            try
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (State.GlobalState.SetupEvents.Count == 0)
                    {
                        return;
                    }

                    if (State.GlobalState.SetupEvents.Count > 0 || forcePost)
                    {
                        JObject doc = new JObject();
                        doc.Add(new JProperty("events", State.GlobalState.SetupEvents));
                        doc.Add("gdpr", 1);

                        // IsoDateTimeConverter writes each event's "time" value in ISO 8601 form.
                        var jsonData = JsonConvert.SerializeObject(doc, new JsonConverter[] { new Newtonsoft.Json.Converters.IsoDateTimeConverter() });
                        // A new GUID in the g query parameter makes each post's URL unique. The
                        // callback is null, which PostCompleted allows.
                        Post(State.GlobalState.GetValue<string>("/martiniweb/LoggingServiceUrl") + "?g=" + Guid.NewGuid().ToString(), string.Empty, jsonData, ServiceType.LoggingService, null, null);

                        // The queue is cleared right after the request is started; the JSON string
                        // was already built, so clearing it does not change what is sent.
                        State.GlobalState.SetupEvents.RemoveAll();
                    }
                });
            }
            catch
            {
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Posts the completed.
        /// </summary>
        /// <param name="jsonResponseData">The json response data.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="callBack">The call back.</param>
        private void PostCompleted(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack)
        {
            // Post callers such as PostSetupEvent may pass no callback, so a post can finish with
            // no one listening.
            if (callBack != null)
            {
                callBack(jsonResponseData, ex);
            }
        }

        /// <summary>
        /// Gets the completed.
        /// </summary>
        /// <param name="jsonResponseData">The json response data.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="callBack">The call back.</param>
        private void GetCompleted(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack)
        {
            callBack(jsonResponseData, ex); // hard dependency because GetCompleted callback must have value
        }

        /// <summary>
        /// Puts the completed.
        /// </summary>
        /// <param name="jsonResponseData">The json response data.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="callBack">The call back.</param>
        private void PutCompleted(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack)
        {
            callBack(jsonResponseData, ex); // hard dependency because PutCompleted callback must have value
        }
        #endregion
    }
}
