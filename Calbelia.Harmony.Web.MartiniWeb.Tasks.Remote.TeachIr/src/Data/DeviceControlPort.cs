namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data
{
    /// <summary>
    /// Values of a device's ControlPort as an add device operation stores them: the remote's own
    /// port for a Bluetooth device, else the best port available (hub and mini blasters, 7).
    /// </summary>
    public enum DeviceControlPort
    {
        MultiSensorLeftEar = 1,
        BestRemoteAvailable = 7
    }
}
