/*
 * Builds URLs and handles JSON for calls to a remote sync and provisioning service.
 * AddSusQueryString adds a type parameter set to FirmwareImageType.Hub and, when one is configured
 * in global state, a channel. It then passes the URL to AddGuidToUrl, which adds a new guid
 * parameter. The JSON helpers forward to JsonSerializer or unwrap a "result" value from response
 * text.
 */
namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    using System;
    using System.Collections.Generic;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform;
    using Calbelia.Harmony.Web.Data.RestPlatform;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;

    public static class DSOperationHelper    
    {
        private const string SUS_CHANNEL = "channel";
        private const string SUS_TYPE = "type";

        /// <summary>
        /// Returns the second-to-last '/' segment, so "a/b/123/" gives "123"; input without any '/'
        /// gives index -1 and throws.
        /// </summary>
        internal static string GetRemoteId(string uri)
        {
            var remoteUrlparts = uri.Split('/');
            return remoteUrlparts[remoteUrlparts.Length - 2];
        }
        /// <summary>
        /// Keeps the text after the first colon and drops the last character, so {"result":[1]}
        /// becomes [1].
        /// </summary>
        internal static string StripResultProperty(string json)
        {
            int startIndex = json.IndexOf(":", StringComparison.OrdinalIgnoreCase);
            json = json.Substring(startIndex + 1);
            json = json.Substring(0, json.Length - 1); 

            return json;
        }

        /// <summary>
        /// When "result" holds a non-empty string, that string is parsed as JSON and stored back,
        /// so callers get nested values instead of encoded text.
        /// </summary>
        internal static System.Json.JsonValue JsonDecodedResponse(string remoteResponse)
        {
            System.Json.JsonValue response = System.Json.JsonValue.Parse(remoteResponse);
            var data = response["result"];
            if (!string.IsNullOrEmpty((string)data))
            {
                response["result"] = System.Json.JsonValue.Parse((string)data);
            }
            return response;
        }
       
        internal static string DictionaryToJson(object obj)
        {
            return JsonSerializer.DictionaryToJson(obj);
        }
        
        public static T JsonToDictionary<T>(string json) where T : class
        {
            return JsonSerializer.JsonToDictionary<T>(json);
        }

        internal static List<string> CreateJsonString(List<KeyValuePair<string, string>> list)
        {
            List<string> jsonString = new List<string>();
            list.ForEach(key =>
            {
                // Each pair becomes a serialized key, a colon and a serialized value, which is one
                // JSON member without braces.
                jsonString.Add(JsonSerializer.DictionaryToJson(key.Key) + ":" + JsonSerializer.DictionaryToJson(key.Value));
            });

            return jsonString;
        }

        static internal string AddGuidToUrl(string url)
        {
            // A URL that has a query and already contains "guid" anywhere is returned unchanged.
            if (url.Contains("?"))
            {
                if (!url.Contains("guid"))
                {
                    url = url + "&guid=" + (Guid.NewGuid()).ToString();
                }
            }
            else
            {
                url = url + "?guid=" + (Guid.NewGuid()).ToString();
            }
            return url;
        }

        internal static string AddSusQueryString(string url)
        {
            if (!url.Contains("?"))
            {
                url += "?";
            }
            if (!url.Contains(SUS_TYPE))
            {
                // "&" is added only when the URL does not end in "?", so "x?" becomes "x?type=…"
                // and "x?a=1" becomes "x?a=1&type=…".
                if (url.Substring(url.Length - 1, 1) != "?")
                {
                    url += "&";
                }
                url = url + SUS_TYPE + "=" + FirmwareImageType.Hub.ToString();
            }
            // The channel is skipped when the URL already contains "channel" or the
            // "/martiniWeb/SUSChannel" global value is null or empty.
            if (!url.Contains(SUS_CHANNEL) && !string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/SUSChannel")))
                url = url + "&" + SUS_CHANNEL + "=" + GlobalState.GetValue<string>("/martiniWeb/SUSChannel");
            return AddGuidToUrl(url);
        }
    }	
}
