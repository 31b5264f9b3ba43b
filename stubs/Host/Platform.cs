// Stands in for the platform server's UserAccountDirector SOAP service, the calls the program makes on the live
// client even under hpmock=true and for which it has no mock of its own: SubmitUserDataLogs (LogErrorModel.UpdateLog,
// the submitted logs) keeps each log it is sent, GetAdminConfig (Page.checkIntermittent) answers the service outage
// flag and message from the host's setting (--outage=message, or Outage). The discovery answer
// (Site/Services/Discovery.svc) names it at {site}Services/UserAccountDirector.svc.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace Host
{
    public static class Platform
    {
        const string Path = "/Services/UserAccountDirector.svc";
        const string Action = "http://tempuri.org/IUserAccountDirector/";

        /// <summary>The service outage message GetAdminConfig answers; none: no outage.</summary>
        public static string Outage;

        /// <summary>The logs SubmitUserDataLogs was sent (each request's body), oldest first.</summary>
        public static readonly List<string> Logs = new List<string>();

        /// <summary>Answers a call to the service and closes the response; false for any other address.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            if (!context.Request.Url.AbsolutePath.Equals(Path, StringComparison.OrdinalIgnoreCase) || context.Request.HttpMethod != "POST")
                return false;
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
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
            byte[] data = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + result + "</s:Body></s:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
            return true;
        }
    }
}
