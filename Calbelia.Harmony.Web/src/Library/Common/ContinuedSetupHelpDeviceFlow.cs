namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The flow a device is set up through, for choosing the setup help recommended after it
    /// (GlobalState.GetRecommendedDeviceSetupState / GetRecommendedDeviceState).
    /// </summary>
    public enum ContinuedSetupHelpDeviceFlow
    {
        device,
        device_droplet,
        droplet_only,
        vizio,
        AddDevice,
        OkLearnButton,
        TeachIrFlow
    }
}
