using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// The view model for the ReturningUserRemoteWaitingForSyncHarmonyLinkView page, shown to a
    /// returning user while the Harmony Link syncs; the page only waits.
    /// </summary>
    public class ReturningUserRemoteWaitingForSyncHarmonyLinkViewModel : ViewModel
    {
    }
}
