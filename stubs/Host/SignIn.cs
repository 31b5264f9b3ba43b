// Stands in for the outside sign-in (OAuth) service of the cloud home-control gateways (Nest and the others the
// program asks by type at {time server's site}/{type}/authorization/, 008 WebContentManager), on the host's site.
// A POST opens an authorization and answers its sign-in page (webPage), its poll address (uri) and the state
// "pending"; the user's browser opening the sign-in page signs it in; its poll then answers "authorized" with the
// gateway and the user's one home (structures), which the hub pairs by the completion address.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Host
{
    public static class SignIn
    {
        /// <summary>The sign-in pages of the authorizations opened, oldest first.</summary>
        public static readonly List<string> Pages = new List<string>();

        static readonly Dictionary<string, bool> signedIn = new Dictionary<string, bool>();

        /// <summary>Answers an authorization, its poll or its sign-in page and closes the response; false for any other address.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            if (parts.Length < 2 || (parts[1] != "authorization" && parts[1] != "signin"))
                return false;
            string type = parts[0], site = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            string id = parts.Length > 2 ? parts[2] : null;
            JObject answer = null;
            lock (signedIn)
            {
                if (parts[1] == "authorization" && id == null && context.Request.HttpMethod == "POST")
                {
                    id = Guid.NewGuid().ToString("N");
                    signedIn[id] = false;
                    Pages.Add(site + type + "/signin/" + id);
                }
                else if (id == null || !signedIn.ContainsKey(id))
                    id = null;
                else if (parts[1] == "signin")
                    signedIn[id] = true;
                if (id != null)
                {
                    answer = new JObject
                    {
                        { "completionUri", site + type + "/authorization/" + id + "/complete" },
                        { "lang", context.Request.QueryString["lang"] ?? "en" },
                        { "state", signedIn[id] ? "authorized" : "pending" },
                        { "uri", site + type + "/authorization/" + id },
                        { "webPage", site + type + "/signin/" + id },
                    };
                    if (signedIn[id])
                    {
                        answer["gateway"] = new JObject { { "name", type }, { "type", type }, { "udn", "uuid:" + type + "-" + id }, { "urlBase", site + type + "/" } };
                        answer["structures"] = new JObject { { "structure-" + id, new JObject { { "name", "Home" } } } };
                    }
                }
            }
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
            }
            else
                Platform.Write(context, "application/json; charset=utf-8", answer.ToString());
            return true;
        }
    }
}
