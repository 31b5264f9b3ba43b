namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    /// <summary>
    /// The tabs of the devices control's tab control (tcAddDevices), by index: the entertainment
    /// devices first, the home automation devices second.
    /// </summary>
    public enum DeviceTabIndex
    {
        Entertainment = 0,
        HomeAutomation = 1
    }
}
