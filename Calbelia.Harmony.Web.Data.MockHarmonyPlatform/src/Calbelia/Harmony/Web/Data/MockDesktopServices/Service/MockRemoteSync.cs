using System;
using System.Collections.Generic;
using System.Windows.Browser;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Data.MockDesktopServices.Service
{
    /// <summary>
    /// The remote's side of a sync through the desktop service's proxy: it takes the language, starts a session on
    /// the sync request, asks the platform through the client for what it needs (its capability list),
    /// one read at a time, keeps each response the client writes, and asks "Finished" once all are answered.
    /// </summary>
    public class MockRemoteSync
    {
        private const string Ok = "{\"errorCode\":\"200\"}";
        private readonly Queue<JArray> m_Batches = new Queue<JArray>();

        public MockRemoteSync()
        {
            Written = new List<JObject>();
        }

        /// <summary>The language the client set.</summary>
        public string Language { get; private set; }

        /// <summary>Each response the client wrote to the remote in this session, in order.</summary>
        public List<JObject> Written { get; private set; }

        /// <summary>True once the client answered the session's Finished.</summary>
        public bool Finished { get; private set; }

        /// <summary>The remote's answer to a sync protocol operation, the request written as the unit's property;
        /// null for an operation that is no part of the sync.</summary>
        public string Answer(string operationName, string guid, IDictionary<string, string> properties)
        {
            string request = null;
            if (properties != null && !properties.TryGetValue("sync_info", out request))
                properties.TryGetValue("provision_info", out request);
            if (request == null)
                return null;
            if (operationName == "postresponse" && request.StartsWith("vnd.calbelia.setup/vnd.calbelia.setlanguage?language="))
            {
                Language = request.Substring(request.IndexOf('=') + 1).Split('&')[0];
                return Ok;
            }
            if (operationName == "syncremote" && request == "vnd.calbelia.setup/vnd.calbelia.sync")
            {
                Written.Clear();
                Finished = false;
                m_Batches.Clear();
                m_Batches.Enqueue(new JArray(Request("GET", "harmony://Remote/" + guid + "/CapabilityList")));
                m_Batches.Enqueue(new JArray(Request("POST", "harmony://Proxy/Finished")));
                return Ok;
            }
            if (operationName == "getrequest" && request.StartsWith("vnd.calbelia.proxy/vnd.calbelia.request?read"))
            {
                var requests = m_Batches.Count > 0 ? m_Batches.Dequeue() : new JArray();
                return new JObject(new JProperty("errorCode", "200"), new JProperty("result", new JObject(new JProperty("requests", requests)).ToString(Formatting.None))).ToString(Formatting.None);
            }
            if (operationName == "postresponse" && request.StartsWith("Content-Length: "))
                return Ok;
            const string write = "&responses=";
            if (operationName == "postresponse" && request.StartsWith("vnd.calbelia.proxy/vnd.calbelia.response?write"))
            {
                string responses = request.Substring(request.IndexOf(write, StringComparison.Ordinal) + write.Length);
                if (!responses.StartsWith("{"))
                    responses = HttpUtility.UrlDecode(responses);
                foreach (JObject response in JObject.Parse(responses)["responses"])
                {
                    if (((string)response.GetValue("uri", StringComparison.OrdinalIgnoreCase)).Contains("Finished"))
                        Finished = true;
                    else
                        Written.Add(response);
                }
                return Ok;
            }
            return null;
        }

        private static JObject Request(string verb, string uri)
        {
            return new JObject(new JProperty("verb", verb), new JProperty("uri", uri));
        }
    }
}
