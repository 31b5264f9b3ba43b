/*
 * Static helpers for building and reading REST requests. They read settings such as language
 * lists, API keys and base URLs from GlobalState, set request content types, normalise the content
 * type and cache control values of responses, and append a GUID query parameter to request URLs.
 * None of them keep state of their own.
 */
using System;
using System.Linq;
using System.Net;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    public class RestHelper
    {
        /// <summary>
        /// Returns the supported languages on the machine as a string in the format en-US, fr-FR
        /// </summary>
        /// <returns></returns>
        public static string GetLanguages()
        {
            // Any exception while reading or joining the languages makes the method return
            // "en-US".
            try
            {
                var languageString = string.Empty;
                var supportCountry = GlobalState.GetValue<ContentCountry>("/martiniWeb/ContentFavoriteSupportedCountry");
                var contentCountryLocale = GlobalState.GetValue<string>("/martiniWeb/ContentCountryLocale");
                // A stored content country locale takes priority and is returned as it is,
                // ignoring the country's language list.
                if (!string.IsNullOrEmpty(contentCountryLocale)) return contentCountryLocale;

                if (supportCountry != null)
                {
                    // Languages are joined with commas and no spaces, e.g. ["en-US", "fr-FR"]
                    // gives "en-US,fr-FR". An empty list leaves the result empty.
                    foreach (var language in supportCountry.languages.ToList())
                    {
                        if (string.IsNullOrEmpty(languageString))
                        {
                            languageString = language;
                        }
                        else
                        {
                            languageString = languageString + "," + language;
                        }
                    }

                    return languageString;
                }

                // With neither a locale nor a supported country the result is empty, and Create
                // then skips the language header.
                return languageString;
            }
            catch
            {
                return "en-US";
            }
        }

        public static string GetContentAuthToken()
        {
            return GlobalState.GetValue<string>("/martiniWeb/AUTHKEYPath");
        }
        public static string GetLoggingServiceAPIKey()
        {
            return GlobalState.GetValue<string>("/martiniweb/LoggingServiceApiKey");
        }
        public static string GetLoggingServiceUrl()
        {
            return GlobalState.GetValue<string>("/martiniweb/LoggingServiceUrl");
        }
        public static string GetContentBaseUrl()
        {
            return GlobalState.GetValue<string>("/martiniWeb/BaseURLPath");
        }
        public static string GetHomeAutomationServicesBaseURL()
        {
            return GlobalState.GetValue<string>("/martiniWeb/HAServicesBaseUrl");
        }
        public static string GetNestAuthBaseURL()
        {
            var timeServerUrl = new Uri(GlobalState.GetValue<string>("/martiniweb/TimeServerUrl"));
            return timeServerUrl.GetLeftPart(UriPartial.Authority);
        }


        public static void SetContentType(HttpWebRequest httpWebRequest, JsonRequestDetail requestDetail)
        {
            // PNG and JPG request types get their image MIME types. Every other type is sent as
            // application/json.
            if (requestDetail.JsonRequestType == JsonRequestType.Png)
            {
                httpWebRequest.ContentType = RestConstants.ImagePngType;
            }
            else if (requestDetail.JsonRequestType == JsonRequestType.Jpg)
            {
                httpWebRequest.ContentType = RestConstants.ImageJpgType;
            }
            else
            {
                httpWebRequest.ContentType = RestConstants.JsonContentType;
            }
        }

        public static string ExtractContentType(string contentType)
        {

            // Null or empty input is returned unchanged. binary/octet-stream is reported as
            // image/png. Otherwise only the part before the first semicolon is kept, e.g.
            // "application/json; charset=utf-8" gives "application/json".
            if (!string.IsNullOrEmpty(contentType))
            {
                if (contentType == RestConstants.BinaryOctetStream)
                {
                    contentType = RestConstants.ImagePngType;
                }

                else
                {
                    var contentTypeArray = contentType.Split(';');
                    if (contentTypeArray != null && contentTypeArray.Length > 0)
                    {
                        return contentTypeArray[0];
                    }
                }
                
            }
            return contentType;
        }

        public static void AddGuidToUrl(JsonRequestDetail jsonRequestDetail)
        {
            // The detail's Url is changed in place. URLs that already have "?" get "&guid=" unless
            // the text "guid" appears anywhere in them, and others get "?guid=". Each call makes a
            // new GUID, so repeated requests to one address use different URLs.
            if (jsonRequestDetail.Url.Contains("?"))
            {
                if (!jsonRequestDetail.Url.Contains("guid"))
                {
                    jsonRequestDetail.Url = jsonRequestDetail.Url + "&guid=" + Guid.NewGuid().ToString();
                }
            }
            else
            {
                jsonRequestDetail.Url = jsonRequestDetail.Url + "?guid=" + Guid.NewGuid().ToString();
            }

        }

        public static string ExtractCacheControl(string cacheControl)
        {
            // Null, empty and the exact value "private" give an empty string. Anything else, such
            // as "Private" or "private, max-age=60", is returned unchanged.
            if (string.IsNullOrEmpty(cacheControl))
                return string.Empty;
            return string.IsNullOrEmpty(cacheControl) || (!string.IsNullOrEmpty(cacheControl) && cacheControl == RestConstants.CacheControlPrivate) ? string.Empty : cacheControl;
        }
    }
}
