using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The view model of the information shown while the thermostat syncs; the control only
    /// shows text.
    /// </summary>
    public class NestSyncInfoUserControlModel : ViewModel
    {
    }
}
