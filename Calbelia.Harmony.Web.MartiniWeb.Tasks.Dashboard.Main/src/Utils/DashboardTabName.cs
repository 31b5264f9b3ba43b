/*
 * Dashboard tab identifiers; values are fixed explicitly from 0 to 10, so integer conversions stay
 * stable.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
    public enum DashboardTabName
    {
        Home = 0,
        Device = 1,
        Groups = 2,
        Activity = 3,
        Buttons = 4,
        Favorites = 5,
        Settings = 6,
        Apps = 7,
        Sprite = 8,
        HarmonyTouch = 9,
        Upgrade = 10
    }
}
