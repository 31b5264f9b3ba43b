using Calbelia.Harmony.Web.Data.Access;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    /// <summary>
    /// Feature specific ViewModel for the FavoriteChannelsAmrUserControl of the MartiniWeb.Tasks.Dashboard.Main Task.
    /// </summary>
    public class FavoriteChannelsAmrUserControlModel : FavoriteChannelsUserControlBaseModel
    {

    }
}
