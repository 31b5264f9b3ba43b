/*
 * Subclass that takes all its favorite-channel behavior from FavoriteChannelsUserControlBaseModel
 * and adds no members.
 */
using Calbelia.Harmony.Web.Data.Access;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    public class FavoriteChannelsEmeaUserControlModel : FavoriteChannelsUserControlBaseModel
    {

    }
}
