using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    /// <summary>
    /// The states a view works with, one per scope (task, global, interaction); a scope not set
    /// reads as null.
    /// </summary>
    public class StateList
    {
        private Dictionary<StateType, IState> m_States = new Dictionary<StateType, IState>();

        public IState this[StateType stateType]
        {
            get
            {
                IState state;
                m_States.TryGetValue(stateType, out state);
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
