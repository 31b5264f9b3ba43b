using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of DeviceModeMapView: the device's mode button map. Its view reads nothing from it.
    /// </summary>
    public class DeviceModeMapViewModel : ViewModel
    {
    }
}
