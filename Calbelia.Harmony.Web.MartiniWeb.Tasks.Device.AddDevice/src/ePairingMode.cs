namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    /// <summary>
    /// How the active remote reaches the devices (Remote.Mode, a raw int); the numbers are those of
    /// RemoteInfoConstants.ActiveRemoteMode.
    /// </summary>
    public static class ePairingMode
    {
        /// <summary>
        /// A remote on its own, reaching the devices by infrared only, with no hub.
        /// </summary>
        public const int IR = (int)global::Calbelia.Harmony.Web.Data.Web.RemoteInfoConstants.ActiveRemoteMode.Controller;
    }
}
