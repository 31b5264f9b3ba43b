/*
 * Modes a button control switches between; None is the zero default.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    public enum ButtonControlSwitchMode
    {
        None = 0,
        ButtonsGuide,
        RemoteSpecificButtons
    }
}
