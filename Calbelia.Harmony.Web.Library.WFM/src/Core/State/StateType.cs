/*
 * Three state scopes: global, task and interaction.
 */
namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    public enum StateType
    {
        GlobalState,
        TaskState,
        InteractionState
    }
}
