namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Values of a device's Transport, the platform's transport flags (TransportType): infrared 1,
    /// Bluetooth HID 32, IP control 64 (as the IP device checks read 0x40), TCP control 128 (0x80).
    /// </summary>
    public static class DeviceTransportType
    {
        public const int IR = 1;
        public const int BluetoothRemote = 32;
        public const int Ethernet = 64;
        public const int Hub = 128;
    }
}
