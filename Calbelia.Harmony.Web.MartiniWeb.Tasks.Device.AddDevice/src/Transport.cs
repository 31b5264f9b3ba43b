namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    /// <summary>
    /// A device's transport (Device.Transport, a raw int of the platform's transport bits,
    /// Data.Web.TransportType) as the add-device flow compares it.
    /// </summary>
    public static class Transport
    {
        /// <summary>
        /// Controlled over the home network (IP control).
        /// </summary>
        public const int Wifi = (int)global::Calbelia.Harmony.Web.Data.Web.TransportType.IPControl;
    }
}
