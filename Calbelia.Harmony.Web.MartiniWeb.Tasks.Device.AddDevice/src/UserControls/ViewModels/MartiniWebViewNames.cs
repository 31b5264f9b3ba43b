namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The interaction conditions of the add device task (WFMTaskConfig.xml) that the device
    /// added step navigates by.
    /// </summary>
    public static class MartiniWebViewNames
    {
        public const string addHue = "addHue";
        public const string addNest = "addNest";
        public const string IpDeviceScanningView = "IpDeviceScanningView";
        public const string addDevice = "addDevice";
        public const string AddHomeControl = "AddHomeControl";
        public const string connectRemoteAndHubInfoView = "connectRemoteAndHubInfoView";
    }
}
