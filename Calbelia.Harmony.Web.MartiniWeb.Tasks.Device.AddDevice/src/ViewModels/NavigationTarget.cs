namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// The outcomes the firmware upgrade step navigates by (their names are the outcome names).
    /// </summary>
    public enum NavigationTarget
    {
        cancel,
        skip,
        sync,
        pairRemote,
        addnest,
        mobilesetup,
        glUpgradeMobileSetup,
        HCcontinueOnMobileSetup,
        connectRemoteAndHubInfoView,
        IPDeviceScanningView,
        ZScanView
    }
}
