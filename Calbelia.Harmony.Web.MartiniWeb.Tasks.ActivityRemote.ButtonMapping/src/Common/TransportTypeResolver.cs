/*
 * Finds which transport a device's named command uses, falling back to IR when the device has no
 * language commands or none of them matches the name.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common
{
    using System;
    using System.Linq;
    using Web.Data.Web;
    using Web.MartiniWeb.Common.State;

    public static class TransportTypeResolver
    {
        public static TransportType DetermineCommandTransportType(string commandName, DeviceId deviceId)
        {
            TransportType resolvedTransport = TransportType.IR;
            Device device = GlobalState.Account.GetDeviceById((long)deviceId.Value);
            if (device.LanguageCommands != null && device.LanguageCommands.Count > 0)
            {
                // The name match uses string Equals, so it is exact and case-sensitive, and if
                // names repeat, the first one in list order wins.
                LanguageCommand lcommand = device.LanguageCommands.Where(lcmd => lcmd.Name.Equals(commandName)).FirstOrDefault();
                if (lcommand != null)
                {
                    resolvedTransport = lcommand.TransportType;
                }
            }

            return resolvedTransport;
        }
    }
}
