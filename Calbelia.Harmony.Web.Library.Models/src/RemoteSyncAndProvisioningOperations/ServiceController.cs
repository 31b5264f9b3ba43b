/*
 * Turns a queue of DSRequest objects into asynchronous HTTP calls and gathers their replies into
 * one encoded batch string. Run resets the per-batch state, counts each dequeued request as
 * outstanding and hands it to SendRequest. SendRequest picks a communicator from the verb and the
 * shape of the URI, rewriting that URI against base addresses from GlobalState, the platform
 * service table or the Services map. Success callbacks, directly or after a follow-up download,
 * profile merge or firmware check, end in ProcessResponse, which records a ServiceResponse and,
 * once the outstanding count reaches zero, enqueues the serialized batch on m_ResponseQueue.
 * Several failure paths call RaiseSyncCompleted instead. The counter, the response collection and
 * the response queue are guarded by the lock object the caller passes to the constructor, and
 * m_RequestQueue, m_ResponseQueue and the injected managers must be assigned before Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Text;
using Newtonsoft.Json;
using Ninject.Core;
using System.Windows;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public class ServiceController
    {
        /// <summary>
        /// URI of the request most recently passed to SendRequest, which GetRequestBaseUri reads. It
        /// holds whatever was sent last, so each callback takes its own request's URI from its user state.
        /// </summary>
        private string m_Uri;
        /// <summary>
        /// Base address for content-service calls; whole-Uri concatenation uses its ToString form,
        /// while the PUT paths take only its scheme and host.
        /// </summary>
        private Uri m_ContentBaseUrl;
        private string m_AuthToken;
        /// <summary>
        /// Only its scheme and host are used when content-image URIs are rewritten.
        /// </summary>
        private Uri m_ContentImageBaseUrl;
        /// <summary>
        /// Double quotes stripped from both ends of request URIs before they are parsed.
        /// </summary>
        private char[] m_CharsToTrim = new char[] { '\"' };
        /// <summary>
        /// Marker inside a service address; GetRequestBaseUri keeps the address up to and including
        /// it.
        /// </summary>
        private const string m_JsonConstant = "json2";
        private List<string> responses = new List<string>();
        /// <summary>
        /// Finished batches land here as encoded strings; it is assigned from outside and enqueued
        /// under m_locker.
        /// </summary>
        public Queue<StringBuilder> m_ResponseQueue;
        /// <summary>
        /// Shared with the caller and guarding waitingResponses, responseCollection and
        /// m_ResponseQueue; C# locks are reentrant, so the nested lock in ProcessResponse re-enters
        /// the monitor it already holds.
        /// </summary>
        private readonly object m_locker;
        /// <summary>
        /// Requests waiting to be sent; Run reads its Count before anything else and drains it, so
        /// it must be assigned first.
        /// </summary>
        public Queue<DSRequest> m_RequestQueue;
        /// <summary>
        /// One args instance, reused by every RaiseSyncCompleted call.
        /// </summary>
        private DSOperationCompletedEventArgs m_SyncEventArgs;
        /// <summary>
        /// Written into each completed batch string as sessionId.
        /// </summary>
        public Guid m_SessionID;
        /// <summary>
        /// Number of sent requests whose reply has not yet reached ProcessResponse; raised in Run
        /// and lowered only in ProcessResponse.
        /// </summary>
        private int waitingResponses;
        /// <summary>
        /// Raised only through RaiseSyncCompleted, so subscribers always see Success false.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> OnDSSyncCompleted;
        /// <summary>
        /// Its Value is overwritten by SetRemoteId; nothing here creates the instance, so it must
        /// be supplied from outside.
        /// </summary>
        public RemoteId RemoteId;
        private IDictionary<string, ServiceDescription> m_Services;

        /// <summary>
        /// IRemoteCommunicator instance
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public IRemoteCommunicator RemoteCommunicator
        {
            get;
            set;
        }

        /// <summary>
        /// IWebRemoteManager instance
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public IWebRemoteManager WebRemoteManager
        {
            // Supplies the software update service address and the firmware check used for sus:
            // URIs.
            get;
            set;
        }

        /// <summary>
        /// IRestPlatformCommunicator instance
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public IRestPlatformCommunicator RestPlatformCommunicator
        {
            // Carries the platform REST GET, POST and PUT calls and the amazonaws image fetches.
            get;
            set;
        }

        /// <summary>
        /// IWebCompileManager instance
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public IWebCompileManager WebCompileManager
        {
            // Used here only to download the compiled binary named by a response body containing
            // DownloadUrl.
            get;
            set;
        }


        /// <summary>
        /// IWebContentManager instance
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public IWebContentManager ContentManager
        {
            // Carries content-service gets and puts, content-image fetches and dynamite-scheme
            // gets.
            get;
            set;
        }

        /// <summary>
        /// GetRequestBaseUri searches these values by Name, so this must be set before any POST,
        /// non-content PUT or plain platform GET is sent.
        /// </summary>
        public IDictionary<string, ServiceDescription> Services
        {
            get
            {
                return m_Services;
            }
            set
            {
                m_Services = value;
            }
        }

        /// <summary>
        /// Reads three base settings from GlobalState; new Uri throws if the base or image setting
        /// is missing or not an absolute URI, so those settings must exist before construction.
        /// </summary>
        public ServiceController(object locker)
        {
            m_locker = locker;
            m_ContentBaseUrl = new Uri(GlobalState.GetValue<string>("/martiniWeb/BaseURLPath"));
            m_AuthToken = GlobalState.GetValue<string>("/martiniWeb/AUTHKEYPath");
            m_ContentImageBaseUrl = new Uri(GlobalState.GetValue<string>("/martiniWeb/ImageURLPath"));
            m_SyncEventArgs = new DSOperationCompletedEventArgs();
        }

        /// <summary>
        /// Starts a batch: resets per-batch state, then sends every queued request without waiting
        /// for replies, which arrive later through the callbacks.
        /// </summary>
        public void Run()
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: Run" }, new NameValuePair() { Name = "m_RequestQueue.Count", Value = m_RequestQueue.Count.ToString() });
            DSRequest request = null;

            //Clear previous Responses
            responses.Clear();
            // ProcessResponse emits the batch when this falls back to zero.
            waitingResponses = 0;

            // The collection is created on the first run and reused afterwards, cleared under the
            // lock because ProcessResponse changes it under the same lock.
            if (responseCollection == null)
            {
                //Create new Response Collection again
                responseCollection = new ServiceResponseCollection();
                responseCollection.responses = new List<ServiceResponse>();
            }
            else
            {
                lock (m_locker)
                {
                    responseCollection.responses.Clear();
                }
            }

            if (m_RequestQueue.Count > 0)
            {
                while (m_RequestQueue.Count > 0)
                {
                    request = m_RequestQueue.Dequeue();
                    lock (m_locker)
                    {
                        // Counted before the send, so the decrement in ProcessResponse for this
                        // reply has a matching increment.
                        waitingResponses++;
                    }
                    // SendRequest can throw, for example from GetRequestBaseUri or the dynamite
                    // lookup; that ends the loop and leaves the later requests in the queue.
                    this.SendRequest(request);
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Common completion callback for most sends; its user state is the request's original URI
        /// string. Some replies are post-processed according to that URI or the body before
        /// ProcessResponse, an exception goes to RaiseSyncCompleted, and when neither a result nor
        /// an exception is present nothing happens.
        /// </summary>
        private void GetOrPostRequestOperationCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            if (jsonResponseData != null && jsonResponseData.Result != null)
            {
                //To avoid DLL unwanted logs made it as a string to Trim some part off
                string RawResponseData = jsonResponseData.Result.ToString();
                string strUri = "";
                if (null != jsonResponseData.Request && jsonResponseData.Request.RequestUri != null)
                {
                    strUri = jsonResponseData.Request.RequestUri.ToString();
                }

                // For 304 the log shows the user state instead of the body.
                if (jsonResponseData.StatusCode == System.Net.HttpStatusCode.NotModified)
                {
                    ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Error, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetOrPostRequestOperationCompleted" }, new NameValuePair() { Name = "StatusCode", Value = jsonResponseData.StatusCode.ToString() }, new NameValuePair() { Name = "Requested URI", Value = strUri }, new NameValuePair() { Name = "Response.Result", Value = jsonResponseData.UserState.ToString() + " : " + HttpStatusCode.NotModified.ToString() });
                }
                else
                {
                    // The logged body is cut to its first 500 characters.
                    ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Error, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetOrPostRequestOperationCompleted" }, new NameValuePair() { Name = "StatusCode", Value = jsonResponseData.StatusCode.ToString() }, new NameValuePair() { Name = "Requested URI", Value = strUri }, new NameValuePair() { Name = "Response.Result", Value = RawResponseData != null && RawResponseData.Length <= 500 ? RawResponseData : RawResponseData.Substring(0, 500) });
                }

                // A body mentioning DownloadUrl is a compile job: the binary is downloaded first,
                // with this response object as the download's user state, so ProcessResponse is
                // reached from DownloadCommandListBinaryCompleted instead of here.
                if (RawResponseData.Contains("DownloadUrl"))
                {
                    var compileRequest = JsonConvert.DeserializeObject<CompileRequest>(RawResponseData);
                    WebCompileManager.DownloadCommandAsync(compileRequest, this.DownloadCommandListBinaryCompleted, jsonResponseData);
                    return;
                }
                else if (jsonResponseData.UserState.ToString().ToLower().Contains("content-image") || jsonResponseData.UserState.ToString().ToLower().Contains("amazonaws"))
                {
                    // The body is treated as a byte array and replaced by Base64 text, so
                    // ProcessResponse can store it as a string.
                    if (!string.IsNullOrEmpty(jsonResponseData.Result.ToString()))
                    {
                        jsonResponseData.Result = Convert.ToBase64String(jsonResponseData.Result as byte[]);
                    }
                }
                else if (jsonResponseData.UserState.ToString().Contains("harmony://AddRemoteByCertificate"))
                {
                    // The remote id is extracted, but the reply still falls through to
                    // ProcessResponse so the caller receives it too.
                    SetRemoteId(jsonResponseData);
                }
                else if (jsonResponseData.UserState.ToString().ToUpper().Contains("CONTENT") && jsonResponseData.UserState.ToString().ToUpper().Contains("USER"))
                {
                    // Content user-profile replies also update locale and country in GlobalState
                    // before being recorded.
                    SetContentCountryDetails(jsonResponseData);
                }

                ProcessResponse(jsonResponseData);
            }
            else if (ex != null)
            {
                // The request URI is logged only when both the response and its request exist.
                ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Error, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetOrPostRequestOperationCompleted" }, new NameValuePair() { Name = "Response.Result :", Value = ex.Message }, new NameValuePair() { Name = "Request URI :", Value = jsonResponseData != null && jsonResponseData.Request != null ? jsonResponseData.Request.RequestUri.ToString() : "" }, new NameValuePair() { Name = "StackTrace", Value = ex.StackTrace });
                RaiseSyncCompleted();
            }
        }

        /// <summary>
        /// Runs after the compiled-binary download. Only a complete compilation with binary data
        /// yields a reply, Base64-encoded into the original response object; anything else raises
        /// the failure event.
        /// </summary>
        private void DownloadCommandListBinaryCompleted(CompileRequest compileRequest, ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Error, new NameValuePair() { Name = "Comment", Value = "ServiceController: DownloadCommandListBinaryCompleted" });
            if (compileRequest != null && compileRequest.CompilationPollingStatus == CompilationPollingStatus.Complete && compileRequest.BinaryConfiguration != null)
            {
                string base64string = Convert.ToBase64String(compileRequest.BinaryConfiguration);
                // Recovers the JsonResponseData passed as user state in
                // GetOrPostRequestOperationCompleted.
                JsonResponseData response = responseData.UserState as JsonResponseData;
                response.Result = base64string;
                //Send result back to requester
                lock (m_locker)
                {
                    ProcessResponse(response);
                }
            }
            else
            {
                RaiseSyncCompleted();
            }
        }

        /// <summary>
        /// Chooses target and communicator from the verb, compared case-insensitively, and from the
        /// URI, rewriting the URI into a real address; each async call passes the trimmed original
        /// URI as user state so the reply can be tagged with it. Verbs other than GET, POST and PUT
        /// send nothing.
        /// </summary>
        private void SendRequest(DSRequest request)
        {
            // Content-image requests are left out of the log.
            if (null != request && null != request.URI && request.URI.Contains("content-image:") == false)
            {
                ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: SendRequest" }, new NameValuePair() { Name = "Request Uri", Value = request.URI });
            }
            string uri = string.Empty;
            // Stored in the field because GetRequestBaseUri reads it instead of taking a
            // parameter.
            m_Uri = request.URI.Trim(m_CharsToTrim);

            // The GET checks run in order and the first match wins; the image checks must come
            // before the CONTENT check because content-image also contains CONTENT once
            // upper-cased.
            if (request.Verb.ToUpper().Equals("GET"))
            {
                if (m_Uri.Contains("amazonaws"))
                {
                    // amazonaws URIs are already full addresses and are fetched unchanged.
                    RestPlatformCommunicator.GetAmazonImage(m_Uri, request.ETag, this.GetOrPostRequestOperationCompleted, m_Uri);
                    return;
                }

                if (m_Uri.Contains("content-image"))
                {
                    uri = string.Concat(new string[] { m_ContentImageBaseUrl.Scheme, "://", m_ContentImageBaseUrl.Host, "/",
                   m_Uri.Substring(m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, m_Uri.Length - (m_Uri.IndexOf("//") + 2))});
                    ContentManager.GetImage(uri, request.ETag, this.GetOrPostRequestOperationCompleted, m_Uri);
                    return;
                }
                //Check for content call
                if (m_Uri.ToUpper().Contains("CONTENT"))
                {
                    // Keyed content calls carry a key after a semicolon: the last / segment before
                    // the ; names the type, and the text after the last : following it is the key,
                    // URL-encoded. A URI ending in /user;id:42 gives the content base followed by
                    // /user;42. A URI without ; throws IndexOutOfRangeException.
                    if (m_Uri.ToUpper().Contains("DEVICE") || m_Uri.ToUpper().Contains("USER") || m_Uri.ToUpper().Contains("CONFIG"))
                    {
                        var uriWithKeys = (m_Uri.Trim(m_CharsToTrim).Split(';'));
                        var uriType = uriWithKeys[0].Split('/').Last();
                        var uriKey = uriWithKeys[1].Split(':').Last();
                        uri = string.Concat(new object[]{m_ContentBaseUrl, "/", uriType, ";", HttpUtility.UrlEncode(uriKey) });
                    }
                    else
                    {
                        //All other Content calls
                        var uriWithEnd = m_Uri.Trim(m_CharsToTrim).Split('/');
                        // Other content calls keep only the last two path segments, so a URI
                        // ending in /a/b becomes the content base followed by /a/b.
                        uri = string.Concat(new object[] { m_ContentBaseUrl, "/", uriWithEnd[uriWithEnd.Length - 2], "/", uriWithEnd[uriWithEnd.Length - 1] });
                    }

                    ContentManager.Get(uri, request.ETag, this.GetOrPostRequestOperationCompleted, m_Uri);
                    return;
                }

                //We have an URI with DynamitePlatform scheme
                if (m_Uri.ToUpper().StartsWith("DYNAMITE://"))
                {
                    try
                    {
                        // After the 11-character scheme prefix, the first two segments form the
                        // key into the platform's REST service table and the remaining segments
                        // fill the address's placeholders.
                        string[] tempArr = m_Uri.Remove(0, "DYNAMITE://".Count()).Split('/');
                        string serviceKey = string.Empty;

                        serviceKey = string.Concat(tempArr[0], "/", tempArr[1]);

                        //Get the baseAddress
                        string[] addressCollection = HarmonyPlatformServices.Instance.RestApiServices[serviceKey].Address.Split('{');

                        // Placeholder values start at the third URI segment.
                        int tempArrIndex = 2;


                        //substitute all {} in the service address with the matching segments of the request URI

                        for (int i = 0; i < addressCollection.Count(); i++)
                        {
                            // Splitting the address on { leaves each placeholder name at the start
                            // of a piece ending in }; the name is cut off and replaced by the next
                            // URI segment. For address base/{id}/x/{name} and segments a, b, 7,
                            // foo, the pieces base/, id}/x/, name} become base/, 7/x/, foo and
                            // join to base/7/x/foo. Fewer segments than placeholders throws.
                            int indexOfRightBracket = addressCollection[i].IndexOf("}", StringComparison.OrdinalIgnoreCase);
                            if (indexOfRightBracket >= 0)
                            {
                                //remove that partial string                           
                                addressCollection[i] = addressCollection[i].Remove(0, indexOfRightBracket + 1);
                                // Insert the appropriate URI value
                                addressCollection[i] = addressCollection[i].Insert(0, tempArr[tempArrIndex]);
                                //increment array index
                                tempArrIndex = tempArrIndex + 1;
                            }
                        }

                        uri = string.Join(string.Empty, addressCollection);

                        ContentManager.Get(uri, request.ETag, this.GetOrPostRequestOperationCompleted, m_Uri);
                    }
                    catch (Exception ex)
                    {
                        ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: SendRequest" }, new NameValuePair() { Name = "Request Uri", Value = request.URI }, new NameValuePair() { Name = "Exception Message", Value = ex.Message }, new NameValuePair() { Name = "StackTrace", Value = ex.StackTrace });
                        // Rethrown after logging, so the failure reaches the caller of Run.
                        throw;
                    }
                }
                else
                {
                    // sus: URIs go to the software update service: its address up to product, then
                    // the text after //, plus the query string DSOperationHelper adds.
                    if (m_Uri.ToUpper().Contains("SUS:"))
                    {
                        //call sus, get latest firmware
                        uri = GetSusUri(m_Uri) + m_Uri.Substring(m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, m_Uri.Length - (m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2));
                        // The user state is the request URI, which LatestFirmwareCheckCompleted tags
                        // the reply with.
                        WebRemoteManager.GetLatestFirmwareImageUpdate(DSOperationHelper.AddSusQueryString(uri), this.LatestFirmwareCheckCompleted, m_Uri);
                        return;
                    }
                    // Plain platform GET: the base address ending at json2 from GetRequestBaseUri,
                    // then the text after //.
                    uri = GetRequestBaseUri() + "/" + m_Uri.Substring(m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, m_Uri.Length - (m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2));
                    RestPlatformCommunicator.Get(uri.ToString(), request.ETag, this.GetOrPostRequestOperationCompleted, m_Uri);
                    return;
                }
            }
            else if (request.Verb.ToUpper().Equals("POST"))
            {
                // POST always targets the platform base address and sends the request body as it
                // is.
                uri = GetRequestBaseUri() + "/" + m_Uri.Substring(m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, m_Uri.Length - (m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2));
                RestPlatformCommunicator.Post(uri, request.ETag, request.Resource, this.GetOrPostRequestOperationCompleted, m_Uri);
                return;
            }
            else if (request.Verb.ToUpper().Equals("PUT"))
            {
                // Content user-profile PUTs are not sent directly; GetUserProfile first reads the
                // stored profile so the two can be merged.
                if (m_Uri.ToUpper().Contains("CONTENT"))
                {
                    if (m_Uri.ToUpper().Contains("USER"))
                    {
                        GetUserProfile(request);
                        return;
                    }
                    // The body is URL-decoded and every backslash is stripped before the content
                    // PUT.
                    request.Resource = HttpUtility.UrlDecode(request.Resource);
                    request.Resource = request.Resource.Replace(@"\", "");
                    uri = m_ContentBaseUrl.Scheme + "://" + m_ContentBaseUrl.Host + "/" + m_Uri.Substring(m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, m_Uri.Length - (m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2));
                    ContentManager.Put(uri.ToString(), request.ETag, request.Resource, this.GetOrPostRequestOperationCompleted, m_Uri);
                    return;
                }
                // Non-content PUTs are only URL-decoded, keeping backslashes, and go to the
                // platform base address.
                request.Resource = HttpUtility.UrlDecode(request.Resource);
                uri = GetRequestBaseUri() + "/" + m_Uri.Substring(m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, m_Uri.Length - (m_Uri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2));
                RestPlatformCommunicator.Put(uri.ToString(), request.ETag, request.Resource, this.GetOrPostRequestOperationCompleted, m_Uri);
            }

        }

        /// <summary>
        /// Collects the ServiceResponse objects of the current batch; null until the first Run.
        /// </summary>
        private ServiceResponseCollection responseCollection;
        /// <summary>
        /// Records one reply and, when it is the last outstanding one, emits the batch. Each
        /// completion path calls it once per reply, and it is the only place waitingResponses is
        /// lowered.
        /// </summary>
        private void ProcessResponse(JsonResponseData jsonResponseData)
        {
            lock (m_locker)
            {
                waitingResponses--;

                //Create new Response
                ServiceResponse response = new ServiceResponse();
                response.BodyType = jsonResponseData.ContentType;
                // The request's original URI, taken from the user state, lets the consumer match
                // each reply to its request.
                response.Uri = jsonResponseData.UserState.ToString();
                response.Etag = jsonResponseData.ETag;
                // Numeric status as text; NotModified, for example, becomes 304.
                response.StatusCode = Convert.ToInt32(jsonResponseData.StatusCode).ToString();
                response.CacheControl = jsonResponseData.CacheControl;

                //String content
                if (jsonResponseData.UserState.ToString().Contains("CommandList")
                        || jsonResponseData.UserState.ToString().Contains("content-image")
                        || jsonResponseData.UserState.ToString().Contains("amazonaws")
                        || jsonResponseData.UserState.ToString().ToUpper().Contains("CLOUDFRONT.NET")
                    )
                {
                    // These replies are stored as plain strings, including the Base64 text set
                    // earlier for images and command binaries.
                    response.Resource = jsonResponseData.Result.ToString();
                }
                else
                {
                    // Object content
                    if (jsonResponseData.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        // Other replies are parsed into a JObject only on 200, with dates left as
                        // text; for any other status Resource stays unset.
                        response.Resource = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(jsonResponseData.Result.ToString(), new JsonSerializerSettings() { DateParseHandling = DateParseHandling.None });
                    }
                }

                responseCollection.responses.Add(response);

                // This check is inside the lock. It relies on the decrement above, which must stay
                // before it.
                if (waitingResponses == 0) //All requests have responses
                {
                    // The batch string carries the session id and the URL-encoded JSON of all
                    // collected responses.
                    StringBuilder response2 = new StringBuilder();
                    response2.Append("vnd.calbelia.proxy/vnd.calbelia.response?write");
                    response2.Append("&sessionId=");
                    response2.Append(m_SessionID);
                    response2.Append("&responses=");
                    response2.Append(HttpUtility.UrlEncode(JsonConvert.SerializeObject(responseCollection)));

                    //Clear the collection to create new for another call
                    responseCollection.responses.Clear();
                    //Enqueue response
                    lock (m_locker)
                    {
                        // This nested lock re-enters the monitor already held by the outer lock.
                        m_ResponseQueue.Enqueue(response2);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the platform base address for m_Uri, the URI of the latest SendRequest, so it must
        /// run right after m_Uri is set. The last path segment is matched against service names,
        /// and the chosen service's address is cut just after json2.
        /// </summary>
        private string GetRequestBaseUri()
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetRequestBaseUri" });
            try
            {
                string RequestBase = string.Empty;
                string[] DataA = m_Uri.Trim(m_CharsToTrim).Split('/');

                //get service name from URI
                String ServiceName = DataA.Last().ToString();

                //MapList calls use the service whose name is contained in the method name
                if (ServiceName.Contains("MapList"))
                {
                    // A MapList segment matches the first service whose name it contains, ignoring
                    // case; dictionary order decides between several matches.
                    RequestBase = Services.FirstOrDefault((service) => ServiceName.ToLower().Contains(service.Value.Name.ToLower())).Value.Address;
                }
                else
                {
                    // Otherwise the segment must equal a service name, ignoring case.
                    RequestBase = Services.FirstOrDefault((service) => service.Value.Name.ToLower().Equals(ServiceName.ToLower())).Value.Address;
                }

                // An address of the form .../json2/Foo becomes .../json2.
                RequestBase = RequestBase.Substring(0, RequestBase.IndexOf(m_JsonConstant, StringComparison.OrdinalIgnoreCase) + m_JsonConstant.Length);
                return RequestBase;
            }
            catch (Exception ex)
            {
                // With no match, FirstOrDefault returns an empty pair whose null Value throws;
                // that and any other failure is logged and reported as a DSException with
                // MiscAddressTagMissing.
                ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetRequestBaseUri" }, new NameValuePair() { Name = "Exception", Value = ex.Message }, new NameValuePair() { Name = "StackTrace", Value = ex.StackTrace }, new NameValuePair() { Name = "Inner Exception", Value= ex.InnerException != null ? ex.InnerException.ToString() : "No Inner Exception." });
                throw new DSException { ErrorCode = CustomErrorCodes.MiscAddressTagMissing };
            }
        }

        /// <summary>
        /// Returns the software update service address up to, but not including, the first product
        /// in any case; if product is absent, Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetSusUri(string uri)
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetSusUri" });
            var susUri = WebRemoteManager.SoftwareUpdateServiceAddress;
            susUri = susUri.Substring(0, susUri.IndexOf("product", StringComparison.OrdinalIgnoreCase));
            return susUri;
        }

        /// <summary>
        /// Reads the id from the text after the last colon with closing braces removed, so a body
        /// ending in :12345} gives 12345; non-numeric text makes Convert.ToInt64 throw.
        /// </summary>
        private void SetRemoteId(JsonResponseData jsonResponseData)
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: SetRemoteId" });
            if (!string.IsNullOrEmpty(jsonResponseData.Result.ToString()))
            {
                var str = jsonResponseData.Result.ToString().Split(':').Last().Replace("}", "");
                RemoteId.Value = Convert.ToInt64(str);
            }
        }

        /// <summary>
        /// First half of a user-profile PUT: fetches the stored household profile so
        /// GetUserProfileCompleted can merge into it. The DSRequest itself is the user state,
        /// giving the callback the body, ETag and URI to send.
        /// </summary>
        private void GetUserProfile(DSRequest request)
        {
            //GetUserProfile
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetUserProfile" });
            RemoteContext remoteContext = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");
            if (remoteContext != null)
            {
                string UserProfileUri = string.Empty;
                // The profile URI is URL-encoded and used as the key after ;, under the request
                // URI's second-to-last segment.
                UserProfileUri = HttpUtility.UrlEncode(remoteContext.HouseholdUserProfileUri.OriginalString);
                var uriWithEnd = request.URI.Trim(m_CharsToTrim).Split('/');
                var endPiece = uriWithEnd[uriWithEnd.Length - 2];
                UserProfileUri = string.Concat(m_ContentBaseUrl, "/", endPiece, ";", UserProfileUri);

                // No ETag is sent for this read.
                ContentManager.Get(UserProfileUri, null, this.GetUserProfileCompleted, request);
            }
            else
            {
                // Without a remote context the PUT is abandoned and failure is signalled.
                RaiseSyncCompleted();
            }
        }

        /// <summary>
        /// Second half of the user-profile PUT. Parses the stored profile and the pending body;
        /// when both hold preferences for the ControlsRoku device, only the stations of the first
        /// preference entry are copied from the body into the stored profile, which is written back
        /// with its other fields kept. Otherwise the body is written as sent.
        /// </summary>
        private void GetUserProfileCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            //GetUserProfileCompleted
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetUserProfileCompleted" });
            if (jsonResponseData != null && jsonResponseData.Result != null && jsonResponseData.UserState != null)
            {
                var newJsonData = string.Empty;
                var oldJsonData = DSOperationHelper.JsonToDictionary<UserProfile>(jsonResponseData.Result.ToString());

                var request = jsonResponseData.UserState as DSRequest;
                // Same decoding as a direct content PUT.
                request.Resource = HttpUtility.UrlDecode(request.Resource);
                request.Resource = request.Resource.Replace(@"\", "");
                var mergeJsonData = DSOperationHelper.JsonToDictionary<UserProfile>(request.Resource);

                // The merge targets the device in the ControlsRoku (set-top box) role of the tuning-default activity of
                // that ActivityType.
                Calbelia.Harmony.Web.Data.Web.Activity RokuActivity = GlobalState.Account.Activities.FirstOrDefault(a => a.IsTuningDefault == true && a.Type == ActivityType.Roku);
                Calbelia.Harmony.Web.Data.Web.Device roku = Activity.ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ControlsRoku, RokuActivity);

                // The device id, as a string, is the key into both preference maps.
                if (roku != null && mergeJsonData.preferences.ContainsKey(roku.DeviceId.ToString())
                    && oldJsonData.preferences.ContainsKey(roku.DeviceId.ToString()))
                {
                    var newpreference = mergeJsonData.preferences[roku.DeviceId.ToString()];
                    var oldpreference = oldJsonData.preferences[roku.DeviceId.ToString()];
                    if (oldpreference != null && oldpreference.Count > 0)
                    {
                        if (oldpreference.FirstOrDefault().Value != null)
                        {
                            if (newpreference != null && newpreference.Count > 0 && newpreference.Count > 0)
                            {
                                oldpreference.FirstOrDefault().Value.stations = newpreference.FirstOrDefault().Value.stations;
                                newJsonData = DSOperationHelper.DictionaryToJson(oldJsonData);
                            }
                        }
                    }

                }

                // Still empty means the merge did not take place.
                if (string.IsNullOrEmpty(newJsonData))
                {
                    newJsonData = DSOperationHelper.DictionaryToJson(mergeJsonData);
                }

                string trimmedUri = request.URI.Trim(m_CharsToTrim);
                // The target is the content host plus the text after // of the original URI.
                string UserProfileUri = trimmedUri.Substring(trimmedUri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2, trimmedUri.Length - (trimmedUri.IndexOf("//", StringComparison.OrdinalIgnoreCase) + 2));
                string uri = m_ContentBaseUrl.Scheme + "://" + m_ContentBaseUrl.Host + "/" + UserProfileUri;

                // The original URI is the user state, so the reply goes through
                // GetOrPostRequestOperationCompleted and ProcessResponse like any other request.
                ContentManager.Put(uri, request.ETag, newJsonData, this.GetOrPostRequestOperationCompleted, request.URI);
                return;
            }
            else if (ex != null)
            {
                ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Error, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetUserProfileCompleted" }, new NameValuePair() { Name = "Response.Result", Value = ex.Message });
            }
            // Reached on error, or when the response lacked a result or a user state.
            RaiseSyncCompleted();
        }

        /// <summary>
        /// Reports a failed batch to subscribers, with Success false and an error description whose
        /// Line1 is empty.
        /// </summary>
        private void RaiseSyncCompleted()
        {
            m_SyncEventArgs.Success = false;
            m_SyncEventArgs.Exception = new DsErrorDescription { Line1 = "" };

            if (OnDSSyncCompleted != null)
            {
                OnDSSyncCompleted(this, m_SyncEventArgs);
            }
        }

        private void SetContentCountryDetails(JsonResponseData jsonResponseData)
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: SetContentCountryDetails" });
            // Only 200 replies update GlobalState.
            if ((int)jsonResponseData.StatusCode == (int)System.Net.HttpStatusCode.OK)
            {
                if (jsonResponseData != null && jsonResponseData.Result != null)
                {
                    var data = DSOperationHelper.JsonToDictionary<UserProfile>(jsonResponseData.Result.ToString());
                    if (data != null && data.location != null)
                    {
                        // The locale is overwritten by each such reply, but the supported country
                        // is set only while none is stored yet.
                        GlobalState.SetValue<string>("/martiniWeb/ContentCountryLocale", data.location.locale);
                        if (GlobalState.GetValue<ContentCountry>("/martiniWeb/ContentFavoriteSupportedCountry") == null)
                        {
                            GlobalState.SetValue<ContentCountry>("/martiniWeb/ContentFavoriteSupportedCountry", GetContentCountry(data.location.country));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks the code up in the supported-countries map from GlobalState, mapping uk in any
        /// case to GB first; returns null for empty input, a missing map or an unknown code.
        /// </summary>
        private ContentCountry GetContentCountry(string countryType)
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: GetContentCountry" });
            ContentCountry contentCountry = null;
            if (!string.IsNullOrEmpty(countryType))
            {
                var contentCountryDictionary = GlobalState.GetValue<Dictionary<string, ContentCountry>>("/martiniWeb/ContentFavoriteSupportedAllCountries");
                if (null != contentCountryDictionary)
                {
                    if (countryType.ToLower().Equals("uk"))
                        countryType = "GB";

                    if (contentCountryDictionary.ContainsKey(countryType))
                    {
                        contentCountry = contentCountryDictionary.FirstOrDefault(o => o.Key.Equals(countryType)).Value;
                    }
                }
            }

            return contentCountry;
        }

        /// <summary>
        /// Completion of the sus: firmware check. Builds a JsonResponseData so the reply goes
        /// through ProcessResponse like an HTTP one: 200 with the firmware image as JSON, 204 when
        /// no image came back, 400 on error.
        /// </summary>
        private void LatestFirmwareCheckCompleted(RemoteFirmware firmwareVersion, ResponseData data)
        {
            ClientSideLogger.Log(TargetOperation.ServiceController, UserEventType.MethodCall, TargetType.FrameWork, SubType.Information, new NameValuePair() { Name = "Comment", Value = "ServiceController: LatestFirmwareCheckCompleted" });
            var response = new JsonResponseData();
            // The reply is tagged with the URI of the request it answers, passed as user state.
            response.UserState = data.UserState;
            if (data != null && data.Error == null)
            {
                if (firmwareVersion != null && firmwareVersion.FirmwareImage != null)
                {
                    response.Result = DSOperationHelper.DictionaryToJson(firmwareVersion.FirmwareImage);
                    response.StatusCode = System.Net.HttpStatusCode.OK;
                }
                else
                {
                    response.StatusCode = System.Net.HttpStatusCode.NoContent;
                }
            }
            else
            {
                response.StatusCode = System.Net.HttpStatusCode.BadRequest;
            }

            //Send result back to requester
            lock (m_locker)
            {
                // With 204 or 400, ProcessResponse leaves Resource unset because the status is not
                // 200.
                ProcessResponse(response);
            }
        }
        #endregion
    }
}
