namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data
{
    /// <summary>
    /// Values of a device's SetupState as an add device operation stores them.
    /// </summary>
    public enum DeviceSetupConstants
    {
        Success = 1
    }
}
