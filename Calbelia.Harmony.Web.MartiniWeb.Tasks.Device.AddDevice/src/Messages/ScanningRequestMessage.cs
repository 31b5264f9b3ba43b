/*
 * A scan request message whose public Type field is set to IPScan by the constructor. Type is a
 * plain string, so any value can be assigned, not only the two constants.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class ScanningRequestMessage : MessageBase
    {
        public const string IPScan = "IPScan";
        public const string ZDeviceScan = "ZDeviceScan";

        public ScanningRequestMessage()
        {
            Type = IPScan;
        }

        public string Type;
    }
}
