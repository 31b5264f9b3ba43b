/*
 * The state of a guided step's Next, Previous or Cancel button.
 */
namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    public enum GuidedFlowCommandState
    {
        Enabled = 0,
        Disabled,
        Unavailable
    }
}
