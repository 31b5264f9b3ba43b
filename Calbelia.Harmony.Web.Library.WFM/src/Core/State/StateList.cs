using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    /// <summary>
    /// The states a view works with, one per scope (task, global, interaction). A scope not set
    /// reads as a new empty state, kept from then on: the start view of a task has no interaction
    /// state, and its view model reads it all the same.
    /// </summary>
    public class StateList
    {
        private Dictionary<StateType, IState> m_States = new Dictionary<StateType, IState>();

        public IState this[StateType stateType]
        {
            get
            {
                IState state;
                if (!m_States.TryGetValue(stateType, out state))
                {
                    state = new StateBase();
                    m_States[stateType] = state;
                }
                return state;
            }
            set { m_States[stateType] = value; }
        }

        public IState Task
        {
            get { return this[StateType.TaskState]; }
        }

        public IState Interaction
        {
            get { return this[StateType.InteractionState]; }
        }

        public IState Global
        {
            get { return this[StateType.GlobalState]; }
        }
    }
}
