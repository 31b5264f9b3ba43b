using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of browsing for a favourite channel's icon. Only the task's service locator names it; nothing reads its members.
    /// </summary>
    public class BrowseFavouriteChannelIconViewModel : ViewModel
    {
    }
}
