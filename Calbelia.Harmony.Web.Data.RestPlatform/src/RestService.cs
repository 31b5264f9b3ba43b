namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Browser;
    using System.Text;
    using System.Windows.Browser;
    using Library.Common;
    using Web;

    /// <summary>
    /// This class is used to Implement all web communication methods like Get, Post, Put
    /// </summary>
    public class RestService : IRestService
    {
        /// <summary>
        /// This handles HTTP GET requests
        /// </summary>
        /// <typeparam name="T">This is the return type of Generic class</typeparam>
        /// <param name="url">This is the url of the http request</param>
        /// <param name="callBack"> This is the return type of http request</param>
        public void Get<T>(string url, Action<T, HttpStatusCode> callBack) where T : class
        {
            // http communication prefixes with the Http url
            var uri = new Uri(url + "?datetime=" + HttpUtility.UrlEncode(DateTime.Now.ToString()));
            // The ClientHttp stack is registered for this scheme and host before the WebClient is
            // created, so the request uses that stack instead of the browser stack. Without it,
            // custom headers are not sent the same way.
            WebRequest.RegisterPrefix(uri.Scheme + "://" + uri.Host, WebRequestCreator.ClientHttp);
            // A new WebClient is made for each call, so the handlers and headers of one call never
            // reach another.
            var client = new WebClient();
            client.Encoding = Encoding.UTF8;
            var appLanguages = RestHelper.GetLanguages();
            if (!string.IsNullOrEmpty(appLanguages))
            {
                // The language header is sent only when some language is known. An empty value
                // leaves the header out.
                client.Headers["Calbelia-Accept-Language"] = appLanguages;
            }

            // The API key header is set on every call, even when the value is null or empty.
            client.Headers["Calbelia-API-Key"] = RestHelper.GetContentAuthToken();
            // The page DOM can only be read on the UI thread, so the Authorization header is added
            // through the dispatcher. The download below is queued after this work, so it starts
            // once the header is set.
            SmartDispatcher.BeginInvoke(() =>
            {
                // For admin operation, the Authorization is added in application level, we need to pass for REST Get operations also
                var authorization = HtmlPage.Document.GetProperty(ValueConstants.AuthorizationEntry);
                if (authorization != null)
                {
                    client.Headers[ValueConstants.AuthorizationEntry] = authorization.ToString();
                }
            });
            // Guid is added to identify whether that same call is success of failure in Analytics 
            var id = Guid.NewGuid().ToString();
            // A fresh id is made for each call. The same value goes in the request header and the
            // analytics log, so a server-side failure can be matched to this log entry.
            client.Headers[ValueConstants.TransactionIdEntry] = id;
            ClientSideLogger.Log(TargetOperation.CallRestApi, UserEventType.DisplayPanel, TargetType.HttpRequest, SubType.Clicked, new[] { new NameValuePair { Name = ValueConstants.TransactionIdEntry, Value = id }, new NameValuePair { Name = ValueConstants.ActionEntry, Value = url } });

            client.DownloadStringCompleted += (sender, e) =>
            {
                // This is called whenever response is sucessful
                if (e.Error == null && !e.Cancelled)
                {
                    // A null result still counts as a failure for the caller. It gets NoContent,
                    // the same as a transport error.
                    if (e.Result != null)
                    {
                        // Response result is deserialized and send back to the caller
                        callBack(JsonSerializer.JsonToDictionary<T>(e.Result), HttpStatusCode.OK);
                    }
                    else
                    {
                        // This log entry tells a null body apart from a transport error, which
                        // otherwise look the same to the caller.
                        ClientSideLogger.Log(TargetOperation.JsonError, UserEventType.DisplayPanel, TargetType.Exception, SubType.Error, new[] { new NameValuePair { Name = ValueConstants.CommentEntry, Value = "RestService: Get Null" }, new NameValuePair { Name = "Error", Value = "Result is null" } });
                        callBack(default(T), HttpStatusCode.NoContent);
                    }
                }
                else
                {
                    // Error in the resutl are handled here
                    ClientSideLogger.Log(TargetOperation.JsonError, UserEventType.DisplayPanel, TargetType.Exception, SubType.Error, new[] { new NameValuePair { Name = ValueConstants.CommentEntry, Value = "RestService: Get Error" }, new NameValuePair { Name = "Error", Value = e.Error.Message }, new NameValuePair { Name = "InnerError", Value = e.Error.InnerException != null ? e.Error.InnerException.Message : string.Empty } });
                    // Every error and cancellation is reported to the caller as NoContent with a
                    // null result. On cancellation alone e.Error can be null, so e.Error.Message
                    // above would throw.
                    callBack(default(T), HttpStatusCode.NoContent);
                }
            };

            // Http call is initiated here
            SmartDispatcher.BeginInvoke(() => client.DownloadStringAsync(uri, callBack));
        }
        
        /// <summary>
        /// This handles HTTP GET requests
        /// </summary>
        /// <param name="jsonRequestDetail">Http Request Info</param>
        /// <param name="callBack">Callback method where the response is bubbled in the caller</param>
        public void Get(JsonRequestDetail jsonRequestDetail, Action<JsonResponseData, Exception> callBack)
        {
            // Guid is added to identify whether that same call is success of failure in Analytics 
            RestHelper.AddGuidToUrl(jsonRequestDetail);

            // An empty method argument is passed here, unlike Post, which passes its method name.
            // The method is set further down.
            var request = HttpWebRequestHandler.Create(jsonRequestDetail, string.Empty);

            // For cached request if any previous response is there, the eTag is last response eTag
            if (!string.IsNullOrEmpty(jsonRequestDetail.Etag))
            {
                // If-None-Match lets the server answer 304 when the cached ETag still matches, so
                // there is no need to send the body again.
                request.Headers[HttpRequestHeader.IfNoneMatch] = jsonRequestDetail.Etag; 
            }

            var id = Guid.NewGuid().ToString();
            // This id also goes into the analytics log below, so one request can be traced.
            request.Headers[ValueConstants.TransactionIdEntry] = id;

            // For Web cloud call only, we add Authorization. This is called because we need to wait till the web cloud Authorization finishes in Javascript
            if (jsonRequestDetail.ServiceType.Equals(ServiceType.WebCloud))
            {
                // Only WebCloud calls read the page's Authorization. The read is queued on the UI
                // thread, and BeginGetResponse is queued after it, so the header is present when
                // the request starts.
                SmartDispatcher.BeginInvoke(() =>
                {
                    var authorization = HtmlPage.Document.GetProperty(ValueConstants.AuthorizationEntry);
                    if (authorization != null)
                    {
                        request.Headers[ValueConstants.AuthorizationEntry] = authorization.ToString();
                    }
                });
            }
            
            // The URL is logged as empty rather than null, so the log entry is always complete.
            ClientSideLogger.Log(TargetOperation.CallRestApi, UserEventType.DisplayPanel, TargetType.HttpRequest, SubType.Clicked, new[] { new NameValuePair { Name = ValueConstants.TransactionIdEntry, Value = id }, new NameValuePair { Name = ValueConstants.ActionEntry, Value = jsonRequestDetail.Url ?? string.Empty } });
            // GET has no body, so the response is requested at once. There is no request stream
            // step.
            request.Method = ValueConstants.Get;

            // This is async wait function
            SmartDispatcher.BeginInvoke(() => request.BeginGetResponse(ResponseCallback, new HttpWebResponseData { Request = request, CallBack = callBack, UserState = jsonRequestDetail.UserState, JsonResponseType = jsonRequestDetail.JsonResponseType }));
        }

        /// <summary>
        /// This handles HTTP PUT requests
        /// </summary>
        /// <param name="jsonRequestDetail">Http Request Info</param>
        /// <param name="data">Http send data, can be byte or string</param>
        /// <param name="callBack">Callback method where the response is bubbled in the caller</param>
        public void Put(JsonRequestDetail jsonRequestDetail, object data, Action<JsonResponseData, Exception> callBack)
        {
            // An empty method argument is passed here. PUT is set just below.
            var request = HttpWebRequestHandler.Create(jsonRequestDetail, string.Empty);

            // For cached request if any previous response is there, the eTag is last response eTag
            if (!string.IsNullOrEmpty(jsonRequestDetail.Etag))
            {
                // If-Match (not If-None-Match) makes the PUT apply only when the server copy still
                // has the same ETag, so a newer change is not overwritten.
                request.Headers[HttpRequestHeader.IfMatch] = jsonRequestDetail.Etag; 
            }

            request.Method = ValueConstants.Put;
            var id = Guid.NewGuid().ToString();
            request.Headers[ValueConstants.TransactionIdEntry] = id;

            // For admin operation, the Authorization is added in application level, we need to pass for REST operations
            SmartDispatcher.BeginInvoke(() =>
            {
                var authorization = HtmlPage.Document.GetProperty(ValueConstants.AuthorizationEntry);
                if (authorization != null)
                {
                    // This is set on the UI thread after queuing.
                    // BeginGetRequestStream below is queued after it.
                    request.Headers[ValueConstants.AuthorizationEntry] = authorization.ToString();
                }
            });
            ClientSideLogger.Log(TargetOperation.CallRestApi, UserEventType.DisplayPanel, TargetType.HttpRequest, SubType.Clicked, new[] { new NameValuePair { Name = ValueConstants.TransactionIdEntry, Value = id }, new NameValuePair { Name = ValueConstants.ActionEntry, Value = jsonRequestDetail.Url ?? string.Empty } });

            // Set content type in Http Header based on MIME type
            RestHelper.SetContentType(request, jsonRequestDetail);
            // PUT and POST have a body, so the request stream is opened first. RequestReady writes
            // the body and then asks for the response.
            SmartDispatcher.BeginInvoke(() => request.BeginGetRequestStream(RequestReady, new HttpWebRequestData { Request = request, Data = data, CallBack = callBack, UserState = jsonRequestDetail.UserState, JsonResponseType = jsonRequestDetail.JsonResponseType }));
        }

        /// <summary>
        /// This handles HTTP POST requests
        /// </summary>
        /// <param name="jsonRequestDetail">Http Request Info</param>
        /// <param name="data">Http send data, can be byte or string</param>
        /// <param name="callBack">Callback method where the response is bubbled in the caller</param>
        public void Post(JsonRequestDetail jsonRequestDetail, object data, Action<JsonResponseData, Exception> callBack)
        {
            // The POST method name is passed both to the factory and to request.Method.
            var request = HttpWebRequestHandler.Create(jsonRequestDetail, ValueConstants.Post);
            request.Method = ValueConstants.Post;
            var id = Guid.NewGuid().ToString();
            request.Headers[ValueConstants.TransactionIdEntry] = id;

            // For admin operation, the Authorization is added in application level, we need to pass for REST operations
            SmartDispatcher.BeginInvoke(() =>
            {
                var authorization = HtmlPage.Document.GetProperty(ValueConstants.AuthorizationEntry);
                if (authorization != null)
                {
                    request.Headers[ValueConstants.AuthorizationEntry] = authorization.ToString();
                }
            });
            ClientSideLogger.Log(TargetOperation.CallRestApi, UserEventType.DisplayPanel, TargetType.HttpRequest, SubType.Clicked, new[] { new NameValuePair { Name = ValueConstants.TransactionIdEntry, Value = id }, new NameValuePair { Name = ValueConstants.ActionEntry, Value = jsonRequestDetail.Url ?? string.Empty } });

            // Set content type in Http Header based on MIME type
            RestHelper.SetContentType(request, jsonRequestDetail);
            SmartDispatcher.BeginInvoke(() => request.BeginGetRequestStream(RequestReady, new HttpWebRequestData { Request = request, Data = data, CallBack = callBack, UserState = jsonRequestDetail.UserState, JsonResponseType = jsonRequestDetail.JsonResponseType }));
        }

        /// <summary>
        /// This is called when a request from the client is ready to process. It sends data in the request stream.
        /// </summary>
        /// <param name="asyncResult">the result of the async call</param>
        private void RequestReady(IAsyncResult asyncResult)
        {
            // AsyncState is always the HttpWebRequestData built by Put or Post.
            var data = asyncResult.AsyncState as HttpWebRequestData;

            var request = data.Request;

            try
            {
                // request data is sent via the stream
                var stream = request.EndGetRequestStream(asyncResult);

                // The posting data can be Byte or string, Mainly bytes are used to post binary data like wallpaper etc
                if (data.Data is byte[])
                {
                    var byteData = (byte[])data.Data;
                    // Byte arrays are written raw, with no encoding step.
                    stream.Write(byteData, 0, byteData.Length);
                }
                else
                {
                    // Any other payload is written as text through its ToString. Disposing the writer
                    // also closes the stream.
                    using (var writer = new StreamWriter(stream))
                    {
                        writer.Write(data.Data);
                    }
                }

                // The stream must be closed before BeginGetResponse, or the request body is not
                // finished.
                stream.Close();

                // Responses from the REST services are interpreted here
                request.BeginGetResponse(ResponseCallback, new HttpWebResponseData { Request = request, CallBack = data.CallBack, UserState = data.UserState, JsonResponseType = data.JsonResponseType });
            }
            catch (Exception ex)
            {
                data.CallBack(new JsonResponseData { Request = request, UserState = data.UserState }, ex);
            }
        }

        /// <summary>
        /// This is called when a response to a request is ready to process. It reads data in the response stream.
        /// </summary>
        /// <param name="asyncResult">the result of the async call</param>
        private void ResponseCallback(IAsyncResult asyncResult)
        {
            // AsyncState comes from Get or RequestReady, and both pass HttpWebResponseData.
            var reqAsyncData = asyncResult.AsyncState as HttpWebResponseData;
            var request = reqAsyncData.Request;

            // It is called as the END method to async request
            var callBack = reqAsyncData.CallBack;
            try
            {
                var response = request.EndGetResponse(asyncResult) as HttpWebResponse;

                // Response stream is read here
                using (response)
                {
                    // If ResponseType is set to be byte, it is received as byte, Mainly bytes are used Image binary response
                    object result;
                    // Byte mode reads the raw body, for example images. Any other mode reads the
                    // body as text.
                    if (reqAsyncData.JsonResponseType == JsonResponseType.Byte)
                    {
                        result = JsonSerializer.StreamToByte(response.GetResponseStream());
                    }
                    else
                    {
                        // The body is read in full even when the status is not 200 or 201.
                        result = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    }

                    // Result is set as the byte or string based on above condition
                    var jsonResponseData = new JsonResponseData { Request = reqAsyncData.Request, Result = response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Created ? result : string.Empty, UserState = reqAsyncData.UserState, StatusCode = response.StatusCode };
                    // Response headers are read only on the client HTTP stack, which
                    // SupportsCookieContainer is used to detect here. Any error reading them is
                    // ignored, so the caller gets those fields as null.
                    if (reqAsyncData.Request.SupportsCookieContainer)
                    {
                        // ETag, Content Type, Cache Control are set to the response
                        try
                        {
                            jsonResponseData.ETag = response.Headers[ValueConstants.ETagEntry];
                            jsonResponseData.ContentType = RestHelper.ExtractContentType(response.Headers[HttpRequestHeader.ContentType]);
                            jsonResponseData.CacheControl = RestHelper.ExtractCacheControl(response.Headers["Cache-Control"]);
                        }
                        catch
                        {
                        }
                    }

                    // ETag, Content Type, Cache Control are sent back to the caller
                    callBack(jsonResponseData, null);
                }
            }
            catch (WebException we)
            {
                // Http Exceptions are handled here
                var response = (HttpWebResponse)we.Response;
                // An HTTP error with a response keeps the real status code. A failure with no
                // response, such as a network failure, is reported as NotFound.
                callBack(new JsonResponseData { Request = reqAsyncData.Request, Result = string.Empty, UserState = reqAsyncData.UserState, StatusCode = response != null ? response.StatusCode : HttpStatusCode.NotFound }, we);
            }
            catch (Library.Common.CustomExceptions.ApplicationException applicationEx)
            {
                // Application exceptions are thrown again on the response thread and never reach
                // the callback.
                throw applicationEx;
            }
            catch (Exception ex)
            {
                // System Exceptions are handled here
                callBack(new JsonResponseData { Request = reqAsyncData.Request, UserState = reqAsyncData.UserState }, ex);
            }
        }        
    }
}
