using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of MolsonActivityModeMapView: the activity mode map of a Molson remote. Its view reads nothing from it.
    /// </summary>
    public class MolsonActivityModeMapViewModel : ViewModel
    {
    }
}
