using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;

namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    /// <summary>
    /// Creates the state container for a scope. Without persistence each call gives a new, empty
    /// container; with it, the container kept under the persistence's id (a task's state under
    /// "task:&lt;task name&gt;", so a task started again finds the state it left), for the session
    /// that the global state's creation starts.
    /// </summary>
    public static class StateFactory
    {
        private static Dictionary<string, IState> s_PersistedStates = new Dictionary<string, IState>();

        public static IState GetStateInstance(StateType stateType, PersistenceInfo persistenceInfo = null)
        {
            if (persistenceInfo == null)
            {
                return new StateBase();
            }
            if (stateType == StateType.GlobalState)
            {
                s_PersistedStates = new Dictionary<string, IState>();
            }
            IState state;
            if (!s_PersistedStates.TryGetValue(persistenceInfo.Id, out state))
            {
                state = new StateBase();
                s_PersistedStates[persistenceInfo.Id] = state;
            }
            return state;
        }
    }
}
