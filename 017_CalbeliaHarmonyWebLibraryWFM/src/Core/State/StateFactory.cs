using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;

namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    /// <summary>
    /// Creates the state container for a scope; each call gives a new, empty container.
    /// </summary>
    public static class StateFactory
    {
        public static IState GetStateInstance(StateType stateType, PersistenceInfo persistenceInfo = null)
        {
            return new StateBase();
        }
    }
}
