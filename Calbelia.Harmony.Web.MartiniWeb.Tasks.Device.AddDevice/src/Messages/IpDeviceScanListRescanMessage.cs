/*
 * A message with no payload, told apart from others only by its type.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class IpDeviceScanListRescanMessage : MessageBase
    {
    }
}
