// Stands in for the software update server at the address the host page gives as firmwareVersionConfig
// (ClientBin/FirmwareVersionConfig.xml on the host's site), on which 016 RemoteUpdateManager builds its requests.
// A stream status request (status=stream, with a remote's skin and serial) answers the streams the remote is on
// (current: none) and those it may join (available: the preview stream), as 002 JsonSerializer's
// JObjectConvertForCurrentStreams and JObjectConvertForAvailableStreams read them. The address asked with no query
// (the gallery's check of the remote's firmware version, which names no remote) answers the firmware version the
// host is told (--firmware=4.14.100, or Firmware) as the current and latest sysBuild, as
// JObjectConvertForRemoteFirmwareVersion reads it; told none, it has no answer (404).
using System;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Host
{
    public static class UpdateServer
    {
        const string Path = "/ClientBin/FirmwareVersionConfig.xml";

        /// <summary>The firmware version the server answers for the remote; none: no answer.</summary>
        public static string Firmware;

        /// <summary>Answers a request to the server and closes the response; false for any other address.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            if (!context.Request.Url.AbsolutePath.Equals(Path, StringComparison.OrdinalIgnoreCase))
                return false;
            string firmware = Firmware;
            if (context.Request.QueryString["status"] == "stream")
                Platform.Write(context, "application/json; charset=utf-8", new JObject { { "current", new JArray() }, { "available", new JArray("preview") } }.ToString());
            else if (firmware != null)
                Platform.Write(context, "application/json; charset=utf-8", new JObject { { "current", new JObject { { "sysBuild", firmware } } }, { "latest", new JObject { { "sysBuild", firmware } } } }.ToString());
            else
            {
                Console.WriteLine("host: no firmware version for " + context.Request.Url);
                context.Response.StatusCode = 404;
                context.Response.Close();
            }
            return true;
        }
    }
}
