/*
 * Adds a transaction id and, for most actions, an Authorization header to each outgoing service
 * request, then refuses to send requests that lack the expected authentication cookies.
 * SoapClientEndPointBehavior attaches one inspector to each client it is applied to, and the
 * client runtime calls BeforeSendRequest before each message leaves. The header work and the
 * logging sit inside a catch-all, so a failure there never blocks the request. The cookie check
 * that follows runs outside the catch and throws for every action not on the exempt list.
 * AfterReceiveReply does nothing, so the null correlation state returned by BeforeSendRequest is
 * never used.
 */
using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Windows.Browser;
using System.ServiceModel;
using Calbelia.Harmony.Web.Library.Common;
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery
{
   
    public class ClientCookieInspector : IClientMessageInspector
    {
        /// <summary>
        /// Name used both as the HTTP header key and as the name of the logged value, so the header
        /// and the log entry can be matched.
        /// </summary>
        private const string TRNS_ID_HTTP_HEADER = "TransactionId";

        /// <summary>
        /// Runs the action on the UI dispatcher, since the page document can be read only from that
        /// thread. On the UI thread it runs inline, and waiting there for a queued action would
        /// never finish. From any other thread the action is queued through SmartDispatcher and the
        /// caller blocks until it has run.
        /// </summary>
        private static void InvokeAndWait(Action action)
        {
            if (System.Windows.Deployment.Current.Dispatcher.CheckAccess())
            {
                action();
                return;
            }
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            // The event is set in a finally block, so an action that throws still releases the
            // waiting thread.
            SmartDispatcher.BeginInvoke(() => { try { action(); } finally { done.Set(); } });
            done.WaitOne();
        }
        #region IClientMessageInspector Members

        /// <summary>
        /// Intentionally empty: replies are not inspected, and the state returned by
        /// BeforeSendRequest is ignored.
        /// </summary>
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            try
            {
                // A fresh GUID string is generated for each request, so retries and parallel calls
                // each get their own id.
                string trnsId = Guid.NewGuid().ToString();
                MessageHeader.CreateHeader(TRNS_ID_HTTP_HEADER, request.Headers.Action, trnsId);
                object httpRequestProperty;
                            
                HttpRequestMessageProperty httpRequestMessage;
                // When the message already carries HTTP request properties, they are changed in
                // place; otherwise a new set is built and attached below.
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out httpRequestProperty))
                {
                    httpRequestMessage = httpRequestProperty as HttpRequestMessageProperty;
                    // An id already on the request is left in place, and the log entry below still
                    // records the newly generated one.
                    if (string.IsNullOrEmpty(httpRequestMessage.Headers[TRNS_ID_HTTP_HEADER]))
                    {
                        httpRequestMessage.Headers[TRNS_ID_HTTP_HEADER] = trnsId;
                    }
                    // The match is a case-insensitive substring search on the action. Every action
                    // except the password-change-by-old-password call gets the page's
                    // Authorization value.
                    if (request.Headers.Action.IndexOf("IAccountManager/UpdatePasswordByOldPassword", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        // The page document is read through the dispatcher, and the call waits for
                        // the read so the header is set before the message leaves.
                        InvokeAndWait(() => {
                            // If the page has no Authorization property, no Authorization header
                            // is added.
                            if (HtmlPage.Document.GetProperty("Authorization") != null)
                            {
                                httpRequestMessage.Headers["Authorization"] = HtmlPage.Document.GetProperty("Authorization").ToString();
                            }

                        
                        });
                    }
                }
                else
                {
                    // This branch builds the same headers as the one above, but on a new property
                    // object that must then be added to the message.
                    httpRequestMessage = new HttpRequestMessageProperty();
                    httpRequestMessage.Headers[TRNS_ID_HTTP_HEADER] = trnsId;
                    if (request.Headers.Action.IndexOf("IAccountManager/UpdatePasswordByOldPassword", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        InvokeAndWait(() =>
                        {
                            if (HtmlPage.Document.GetProperty("Authorization") != null)
                            {
                                httpRequestMessage.Headers["Authorization"] = HtmlPage.Document.GetProperty("Authorization").ToString();
                            }

                        
                        });
                    }
                    // Only once the property is in the message's properties does the HTTP
                    // transport send these headers.
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestMessage);
                }

                // Logged before the cookie check below, so requests that are later rejected are
                // still recorded with their transaction id.
                ClientSideLogger.Log(TargetOperation.BEGIN_SERVICE_CALL, UserEventType.INFORMATION, TargetType.HARMONY_SERVICES, SubType.ELEVEN_NINE,
                    new NameValuePair { Name = TRNS_ID_HTTP_HEADER, Value = trnsId },
                    new NameValuePair { Name = "Action", Value = request.Headers.Action }
                    );
            }
            catch { }
            //Exclude failing login calls from authentication
            if (request.Headers.Action.EndsWith("LoginUser") || request.Headers.Action.EndsWith("LogoutUser") || 
                request.Headers.Action.EndsWith("GetGlobalRemote") || 
                request.Headers.Action.EndsWith("SubmitUserDataLogs") || 
                request.Headers.Action.EndsWith("Impersonate") || request.Headers.Action.EndsWith("GetPasswordQuestion") || 
                request.Headers.Action.EndsWith("UpdatePasswordByPasswordAnswer") || request.Headers.Action.EndsWith("SendPasswordResetMail") 
                || request.Headers.Action.EndsWith("SecureControllerHandshake") || request.Headers.Action.EndsWith("SecureSearchUser") || 
                request.Headers.Action.EndsWith("InitiateLogin"))
            {
                // The listed actions are matched by suffix and are exactly the ones allowed to go
                // out before the user holds authentication cookies, such as login and
                // password-reset calls.
                return null;
            }

            // The cookie string is lowercased so the names below match whatever case the server
            // used. For example, "HarmonyAuth=x; AuthToken=y" becomes "harmonyauth=x; authtoken=y"
            // and passes.
            string cookies = HtmlPage.Document.Cookies.ToLower();

            // Both names must appear somewhere in the cookie string. This is a plain substring
            // test, not a parse of individual cookies.
            if (!cookies.Contains("harmonyauth") || !cookies.Contains("authtoken"))
            {
                // Throwing here stops the message from being sent, and the exception reaches the
                // code that started the service call. The exception message carries the action.
                throw new Exception("Cookie Not Available In Request - " + request.Headers.Action);
            }
            return null;
        }

        #endregion
    }
}
