// Stands in for the platform server's UserAccountDirector SOAP service, the calls the program makes on the live
// client even under hpmock=true and for which it has no mock of its own: SubmitUserDataLogs (LogErrorModel.UpdateLog,
// the submitted logs) keeps each log it is sent, GetAdminConfig (Page.checkIntermittent) answers the service outage
// flag and message from the host's setting (--outage=message, or Outage). The discovery answer
// (Site/Services/Discovery.svc) names it at {site}Services/UserAccountDirector.svc.
// It also stands in for the platform's discovery of its JSON services (Discovery.svc's GetJson2Uris, which the sync's
// HttpProxy asks) and for the JSON service the remote asks through the sync's proxy: a remote's capability list, an
// empty one here (this stand-in keeps no remotes). The discovery service's runtime configuration for the web client
// (json/GetRunTimeConfig, which the gallery asks before it offers a firmware update) answers the TLS 1.1 deprecation date.
// The JSON service of the household's capabilities (UserAccountDirector/HouseholdCapabilityList, which the discovery
// answer names) answers, for each account asked, the hub capabilities that the mock platform keeps for it (010
// MockDataModel.HubCapabilities). The device manager's JSON GetManufacturers (at the discovery address with its
// "Discovery" taken out, as ZScanView's instructions ask it) answers the ZigBee and Z-Wave models the mock platform
// lists (010 MockDataModel.ZigBeeZWaveModels).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Linq;
using System.Text;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Newtonsoft.Json.Linq;

namespace Host
{
    public static class Platform
    {
        const string Path = "/Services/UserAccountDirector.svc";
        const string Action = "http://tempuri.org/IUserAccountDirector/";
        const string DiscoveryPath = "/Services/Discovery.svc";
        const string Json2Path = "/Services/json2/";

        /// <summary>The service outage message GetAdminConfig answers; none: no outage.</summary>
        public static string Outage;

        /// <summary>The logs SubmitUserDataLogs was sent (each request's body), oldest first.</summary>
        public static readonly List<string> Logs = new List<string>();

        /// <summary>Answers a call to the service and closes the response; false for any other address.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            if (path.StartsWith(Json2Path, StringComparison.OrdinalIgnoreCase) && path.EndsWith("/CapabilityList", StringComparison.OrdinalIgnoreCase))
            {
                Write(context, "application/json; charset=utf-8", "{\"Capabilities\":[]}");
                return true;
            }
            if (path.Equals(Json2Path + "UserAccountDirector/HouseholdCapabilityList", StringComparison.OrdinalIgnoreCase))
            {
                var platform = ServiceLocator.GetInstance().Get<MockDataModel>();
                var answer = new JArray();
                foreach (JToken id in JObject.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd())["accountIds"] ?? new JArray())
                {
                    UserHubCapabilities kept;
                    platform.HubCapabilities.TryGetValue(long.Parse((string)id), out kept);
                    answer.Add(new JObject { { "AccountId", (string)id }, { "UserHubCapabilities", new JArray((kept == null ? new UserHubCapability[0] : kept.Capabilities.ToArray())
                        .Select(c => new JObject { { "Name", c.Name }, { "Status", c.Status } })) } });
                }
                Write(context, "application/json; charset=utf-8", answer.ToString());
                return true;
            }
            if (path.EndsWith("HarmonyPlatform/DeviceManager.svc/json2/GetManufacturers", StringComparison.OrdinalIgnoreCase))
            {
                Write(context, "application/json; charset=utf-8", new JObject { { "zigbee_zwave", ServiceLocator.GetInstance().Get<MockDataModel>().ZigBeeZWaveModels } }.ToString());
                return true;
            }
            if (path.Equals(DiscoveryPath + "/json/GetRunTimeConfig", StringComparison.OrdinalIgnoreCase))
            {
                Write(context, "application/json; charset=utf-8", "{\"RuntimeConfig\":{\"tls 1.1 deprecation date\":\"31-12-2018\"}}");
                return true;
            }
            if (path.Equals(DiscoveryPath, StringComparison.OrdinalIgnoreCase) && action == "http://tempuri.org/IDiscovery/GetJson2Uris")
            {
                string site = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
                Write(context, "text/xml; charset=utf-8", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetJson2UrisResponse xmlns=\"http://tempuri.org/\">"
                    + "<GetJson2UrisResult xmlns:a=\"http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService\"><a:ServiceDescription>"
                    + "<a:Address>" + site + Json2Path.TrimStart('/') + "Remote/{remoteId}/CapabilityList</a:Address><a:Identifier>CapabilityList</a:Identifier><a:Name>CapabilityList</a:Name>"
                    + "</a:ServiceDescription></GetJson2UrisResult></GetJson2UrisResponse></s:Body></s:Envelope>");
                return true;
            }
            if (!path.Equals(Path, StringComparison.OrdinalIgnoreCase) || context.Request.HttpMethod != "POST")
                return false;
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string result;
            if (action == Action + "SubmitUserDataLogs")
            {
                lock (Logs)
                    Logs.Add(body);
                result = "<SubmitUserDataLogsResponse xmlns=\"http://tempuri.org/\" />";
            }
            else if (action == Action + "GetAdminConfig")
            {
                string outage = Outage;
                result = "<GetAdminConfigResponse xmlns=\"http://tempuri.org/\"><GetAdminConfigResult xmlns:a=\"http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data\">"
                    + "<a:IntermittentServiceDownMessage>" + SecurityElement.Escape(outage ?? "") + "</a:IntermittentServiceDownMessage>"
                    + "<a:IntermittentServiceDownRequired>" + (outage != null ? "true" : "false") + "</a:IntermittentServiceDownRequired>"
                    + "</GetAdminConfigResult></GetAdminConfigResponse>";
            }
            else
            {
                Console.WriteLine("host: no platform answer for " + action);
                context.Response.StatusCode = 404;
                context.Response.Close();
                return true;
            }
            Write(context, "text/xml; charset=utf-8", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + result + "</s:Body></s:Envelope>");
            return true;
        }

        /// <summary>Answers the text of that content type and closes the response.</summary>
        internal static void Write(HttpListenerContext context, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
