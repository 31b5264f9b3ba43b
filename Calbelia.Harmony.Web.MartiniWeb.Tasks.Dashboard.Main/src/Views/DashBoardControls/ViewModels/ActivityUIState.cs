/*
 * Activity display states; None is zero, an unset field's default.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    public enum ActivityUIState
    {
        None=0,
        Selected,
        Unselected,
        UncreatableWithDevices
    }
}
