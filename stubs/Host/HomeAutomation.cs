// Stands in for the platform's home automation service (the host page's HomeAutomationServicesUrl), the one call the
// program makes on it under hpmock=true: an account's home automation configuration (GET config;<account uri>), which
// the gallery loads before the dashboard for a product with SupportsHAProtocols. The service holds the configuration the
// account's hub keeps: with dsmock=true, that of the mock desktop service's hub (010 MockHub), as the hub has it now.
using System;
using System.Net;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Host
{
    public static class HomeAutomation
    {
        public const string Path = "/HomeAutomation";

        /// <summary>Answers a request for an account's configuration and closes the response; false for any other address.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "GET" || !context.Request.RawUrl.StartsWith(Path + "/config;", StringComparison.OrdinalIgnoreCase))
                return false;
            MockHub hub = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().Hub;
            Platform.Write(context, "application/json; charset=utf-8", hub.Configuration().ToString());
            return true;
        }
    }
}
