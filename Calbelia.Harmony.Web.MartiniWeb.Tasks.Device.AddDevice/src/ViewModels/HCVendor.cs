namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// The home control vendors whose devices the home control page adds by name (the name is
    /// the device's manufacturer and model).
    /// </summary>
    public enum HCVendor
    {
        SmartThings,
        Nest,
        PEQ
    }
}
