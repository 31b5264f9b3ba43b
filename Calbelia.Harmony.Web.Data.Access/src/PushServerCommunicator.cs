/*
 * Sends a best-effort manual-sync notification to a push server as a form-encoded POST, using the
 * Begin/End pattern of HttpWebRequest. PushSyncNotification builds the body and starts the request
 * stream, carrying the request and body bytes in a PushServerRequestState.
 * GetPushRequestStreamCallback writes those bytes and starts the response. GetPushResponseCallback
 * reads the response; on a status other than OK it raises OnPushServerException and logs the body.
 * A failure that brings no response ends silently.
 */
using System;
using System.Net;
using System.Text;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Common;

using Ninject.Core;
using System.IO;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class PushServerCommunicator : IPushServerCommunicator
    {
        public const string JabberIDName = "jid";
        public const string MimeTypeName = "mimeType";
        public const string ActionName = "action";
        public const string ManualSyncMimeTypeValue = "vnd.calbelia.harmony/vnd.calbelia.harmony.manualsync";
        public const string ManualSyncActionValue = "start";

        /// <summary>
        /// Injected; supplies the push server address used as the POST target.
        /// </summary>
        [Inject]
        public IRestApiProvider RestApiProvider
        {
            get;
            set;
        }

        public event EventHandler<EventArgs<string>> OnPushServerException;

        public void PushSyncNotification(string jabberId, string discoveryServiceAddress)
        {
            HttpWebRequest webRequest = WebRequest.Create(RestApiProvider.PushServerAddress) as HttpWebRequest;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            webRequest.Accept = "text/json";

            // Create the request data
            string requestData = JabberIDName + "=" + GenerateJabberId(jabberId, discoveryServiceAddress) + "&";
            requestData += MimeTypeName + "=" + ManualSyncMimeTypeValue + "&";
            requestData += ActionName + "=" + ManualSyncActionValue;

            byte[] requestDataBytes = System.Text.Encoding.UTF8.GetBytes(requestData);
            // ContentLength must be set before the request stream is opened, and it counts UTF-8
            // bytes, not characters.
            webRequest.ContentLength = requestDataBytes.Length;

            // Both the request and the body go into the state object, because the callback
            // receives only the IAsyncResult.
            webRequest.BeginGetRequestStream(GetPushRequestStreamCallback, new PushServerRequestState() { Request = webRequest, RequestData = requestDataBytes });
        }

        public void GetPushRequestStreamCallback(IAsyncResult asyncResult)
        {
            PushServerRequestState requestState = asyncResult.AsyncState as PushServerRequestState;
            HttpWebRequest webRequest = requestState.Request;

            // Get the data loaded into the stream
            Stream postStream = webRequest.EndGetRequestStream(asyncResult);
            postStream.Write(requestState.RequestData, 0, requestState.RequestData.Length);
            postStream.Flush();
            // Closing the stream finishes the body, and only then is the response requested.
            postStream.Close();

            // Initiate the post request.
            webRequest.BeginGetResponse(GetPushResponseCallback, webRequest);
        }

        public void GetPushResponseCallback(IAsyncResult asyncResult)
        {
            HttpWebRequest webRequest = asyncResult.AsyncState as HttpWebRequest;
            HttpWebResponse webResponse;
            try
            {
                webResponse = (HttpWebResponse)webRequest.EndGetResponse(asyncResult);
            }
            catch (WebException ex)
            {
                // An HTTP error status surfaces as a WebException that still holds the server's
                // response, so that response is handled like a normal one.
                webResponse = ex.Response as HttpWebResponse;
                if (webResponse == null)
                {
                    // No response from the push server; best effort, so nothing more to do.
                    return;
                }
            }
            if (webResponse.StatusCode != HttpStatusCode.OK)
            {
                StreamReader stream = new StreamReader(webResponse.GetResponseStream());
                String serviceResponse = stream.ReadToEnd();
                // The body is trimmed by StripResultProperty before it is reported or logged.
                serviceResponse = JSONParser.StripResultProperty(serviceResponse);

                if (OnPushServerException != null)
                {
                    OnPushServerException(this, new EventArgs<string>(serviceResponse));
                }

                // Log failure of Manual Sync request to push server
                ClientSideLogger.Log(TargetOperation.ManualSyncRequest, UserEventType.Click, TargetType.PushServer, SubType.Failure,
                        new NameValuePair() { Name = "comment", Value = "PushServer : PushSyncNotification" },
                        new NameValuePair() { Name = "Service Response", Value = serviceResponse });

                // Not worried if this operation fails. Best effort based implementation.
            }

            // This runs on both the OK and the non-OK paths, so the response is released either
            // way.
            webResponse.Close();
        }

        private string GenerateJabberId(string jabberId, string discoveryServiceAddress)
        {
            string hostAddress = this.GetHostAddress(discoveryServiceAddress);
            hostAddress = hostAddress.Replace("//", "");
            return String.Format("{0}::{1}", jabberId, hostAddress);
        }

        private string GetHostAddress(string discoveryServiceAddress)
        {
            return discoveryServiceAddress.Substring(0, discoveryServiceAddress.LastIndexOf("/"));
        }
    }
}
