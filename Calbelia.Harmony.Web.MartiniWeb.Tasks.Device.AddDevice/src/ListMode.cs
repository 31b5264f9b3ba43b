namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    /// <summary>
    /// The modes of the active remote (Remote.Mode, a raw int) under which the home control
    /// devices are listed for adding; the numbers are those of RemoteInfoConstants.ActiveRemoteMode.
    /// </summary>
    public static class ListMode
    {
        /// <summary>
        /// A hub: home control devices (Nest, Hue) are added through it.
        /// </summary>
        public const int Media = (int)global::Calbelia.Harmony.Web.Data.Web.RemoteInfoConstants.ActiveRemoteMode.Hub;
    }
}
