/*
 * Builds an HttpWebRequest for a JsonRequestDetail and prepares it by service type: logging
 * requests get authentication cookies or the browser network stack, REST requests get language and
 * API key headers, and logging service API requests get their own API key. The header values come
 * from RestHelper, which reads them out of GlobalState.
 */
using System;
using System.Net;
using System.Net.Browser;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    public class HttpWebRequestHandler
    {
        public static HttpWebRequest Create(JsonRequestDetail requestDetail, string httpMethod = "")
        {
            var uri = new Uri(requestDetail.Url);
            var request = (HttpWebRequest)WebRequestCreator.ClientHttp.Create(uri);

            // A logging POST is created again on the browser stack, replacing the client-stack
            // request, so it gets no cookie container or headers here. Other logging methods stay
            // on the client stack and have cookies copied in.
            if (requestDetail.ServiceType == ServiceType.Logging && httpMethod.ToUpper() == "POST")
            {
                request = (HttpWebRequest)WebRequestCreator.BrowserHttp.Create(uri);
            }
            else if (requestDetail.ServiceType == ServiceType.Logging)
            {
                SetCookie(request, uri);
            }
            else if (requestDetail.ServiceType == ServiceType.Rest)
            {
                var acceptableLanguages = RestHelper.GetLanguages();
                // The language header is left off when GetLanguages returns null or empty.
                if (!string.IsNullOrEmpty(acceptableLanguages))
                {
                    request.Headers["Calbelia-Accept-Language"] = acceptableLanguages;
                }
                request.Headers["Calbelia-API-Key"] = RestHelper.GetContentAuthToken();
            }
            else if (requestDetail.ServiceType == ServiceType.LoggingServiceAPI)
            {
                request.Headers["Calbelia-API-Key"] = RestHelper.GetLoggingServiceAPIKey();
            }

            return request;
        }

        /// <summary>
        /// Gives the request a new CookieContainer for its URI, filled from cookie entries whose
        /// lowercased text contains harmonyauth or authtoken.
        /// </summary>
        private static void SetCookie(HttpWebRequest httpWebRequest, Uri uri)
        {
            
            var pageCookies = HtmlPage.Document.Cookies;
            httpWebRequest.CookieContainer = new CookieContainer();

            // When the page's cookies lack harmonyauth, the cookie string stored in GlobalState is
            // split on semicolons and its harmonyauth entries are added. A missing value becomes
            // an empty string, which adds nothing.
            if (!pageCookies.ToLower().Contains("harmonyauth"))
            {
                string[] cookies = (GlobalState.GetValue<string>("/martiniweb/HarmonyAuth") ?? string.Empty).Split(';');
                foreach (string cookie in cookies)
                {
                    if (cookie.ToLower().Contains("harmonyauth"))
                    {
                        httpWebRequest.CookieContainer.SetCookies(uri, cookie);
                    }

                }
            }

            
            string[] cookieHeader = pageCookies.Split(';');
            foreach (var valueToSend in cookieHeader)
            {
                if (valueToSend.ToLower().Contains("harmonyauth") || valueToSend.ToLower().Contains("authtoken"))
                {
                    httpWebRequest.CookieContainer.SetCookies(uri, valueToSend);
                }

            }
        }
    }
}
