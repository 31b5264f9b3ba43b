using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
    /// <summary>
    /// How a scanned device is controlled; the values are the platform's transport bits
    /// (Data.Web.TransportType), so a combination is sent as its number.
    /// </summary>
    [Flags]
    public enum DeviceTransports
    {
        IR = 1,
        BT_HID = 32,
        IP = 64,
        TCP = 128
    }
}
