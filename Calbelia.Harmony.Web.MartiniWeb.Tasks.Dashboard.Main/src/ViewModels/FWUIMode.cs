/*
 * Three UI modes: connect pending, FW check and FW update.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public enum FWUIMode
    {
        ConnectPending,
        FWCheck,
        FWUpdate
    }
}
