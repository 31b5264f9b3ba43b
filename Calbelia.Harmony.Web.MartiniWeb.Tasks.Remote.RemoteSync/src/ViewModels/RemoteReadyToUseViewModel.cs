using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// The view model for the RemoteReadyToUseView page: the page shows the set-up slides of the
    /// active remote, which its view builds; leaving it is the flow's navigation.
    /// </summary>
    public class RemoteReadyToUseViewModel : ViewModel
    {
    }
}
