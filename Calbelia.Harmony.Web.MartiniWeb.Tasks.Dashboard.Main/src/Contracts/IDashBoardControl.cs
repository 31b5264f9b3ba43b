/*
 * Declares the activation pair for a dashboard control; Activate receives the current interaction
 * state.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.State;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts
{
    public interface IDashBoardControl
    {
        void Activate(IState interactionState);
        void Deactivate();
    }
}
