using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    /// <summary>
    /// View model of the favourite channels list of the button mapping task. Only the task's service locator names it; nothing reads its members.
    /// </summary>
    public class FavoriteChannelsViewModel : ViewModel
    {
    }
}
