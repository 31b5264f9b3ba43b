namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data
{
    /// <summary>
    /// Values of a device's State as an add device operation stores them (1 and 2 are the states
    /// that the device counts take as present).
    /// </summary>
    public enum DeviceStateConstants
    {
        Online = 1
    }
}
