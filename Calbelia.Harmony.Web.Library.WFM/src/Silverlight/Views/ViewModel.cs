using System;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Views
{
    /// <summary>
    /// The base of every view model: holds the view's states (task, global, interaction), asks its
    /// view to navigate with a condition, and is told when its view is activating, activated and
    /// deactivated.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        private StateList m_State;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by Navigate; the view that shows this view model navigates with the condition.
        /// </summary>
        public event NavigateEventArgs.NavigateEventHandler NavigateRequested;

        /// <summary>
        /// Raised after State was set, so that the view models of child controls take the new one.
        /// </summary>
        public event EventHandler NotifyChildControlsOnStateListChange;

        /// <summary>
        /// Setting the states tells the view model (StateListChanged) and then its children.
        /// </summary>
        public StateList State
        {
            get { return m_State; }
            set
            {
                if (m_State != null)
                {
                    Subscribe(m_State, false);
                }
                m_State = value;
                if (m_State != null)
                {
                    Subscribe(m_State, true);
                }
                StateListChanged();
                if (NotifyChildControlsOnStateListChange != null)
                {
                    NotifyChildControlsOnStateListChange(this, EventArgs.Empty);
                }
            }
        }

        public INavigationController NavigationController { get; set; }

        /// <summary>
        /// The task whose view shows this view model (the view models set it when activated; the
        /// wizard step label is worked out from it).
        /// </summary>
        public Calbelia.Harmony.Web.Library.Common.Utils.TaskNames TaskName { get; set; }

        /// <summary>
        /// A child control's view model follows its parent's states.
        /// </summary>
        public void OnParentControlStateListChange(object sender, EventArgs e)
        {
            ViewModel parent = sender as ViewModel;
            if (parent != null)
            {
                State = parent.State;
            }
        }

        public T GetStateValue<T>(StateType stateType, string key)
        {
            IState state = State == null ? null : State[stateType];
            return state == null ? default(T) : state.GetState<T>(key);
        }

        public void SetStateValue<T>(StateType stateType, string key, T value)
        {
            State[stateType].SetState<T>(key, value);
        }

        public void RemoveStateValue(StateType stateType, string key)
        {
            State[stateType].RemoveState(key);
        }

        public T As<T>() where T : ViewModel
        {
            return this as T;
        }

        /// <summary>
        /// Reports an error as the global error condition "Exception:type"; the exception goes
        /// with it in the interaction state under "Exception".
        /// </summary>
        public void RaiseGlobalEvent(Exception exception)
        {
            IState interaction = StateFactory.GetStateInstance(StateType.InteractionState, null);
            interaction.SetState("Exception", exception);
            Navigate("Exception:" + exception.GetType().ToString(), interaction);
        }

        /// <summary>
        /// Navigates carrying the current interaction state on.
        /// </summary>
        public void Navigate(string condition)
        {
            IState interaction = State == null ? null : State.Interaction;
            Navigate(condition, interaction ?? StateFactory.GetStateInstance(StateType.InteractionState, null));
        }

        public void Navigate(string condition, IState state)
        {
            if (NavigateRequested != null)
            {
                NavigateRequested(this, new NavigateEventArgs(GetType().Name, condition, state));
            }
        }

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The view is about to show (before its in transition).
        /// </summary>
        protected virtual void Activating()
        {
        }

        /// <summary>
        /// The view shows.
        /// </summary>
        protected virtual void Activated()
        {
        }

        /// <summary>
        /// The view no longer shows.
        /// </summary>
        protected virtual void Deactivated()
        {
        }

        /// <summary>
        /// State was given a new state list.
        /// </summary>
        protected virtual void StateListChanged()
        {
        }

        /// <summary>
        /// A value of one of the states changed.
        /// </summary>
        protected virtual void StateChanged(StateType stateType, string key)
        {
        }

        internal void CoreActivating()
        {
            Activating();
        }

        internal void CoreActivated()
        {
            IsViewOpen = true;
            Activated();
        }

        internal void CoreDeactivated()
        {
            IsViewOpen = false;
            Deactivated();
        }

        /// <summary>
        /// Whether the view of this view model is shown (activated and not yet deactivated), so
        /// that work finishing later can tell whether the user is still there.
        /// </summary>
        public bool IsViewOpen { get; private set; }

        /// <summary>
        /// Raised when the view model starts work the user must wait for; its view suspends the
        /// UI until ReleaseUI.
        /// </summary>
        public event EventHandler BlockUI;

        /// <summary>
        /// Raised when the work the view model started is done; its view resumes the UI.
        /// </summary>
        public event EventHandler ReleaseUI;

        protected void RaiseBlockUI()
        {
            if (BlockUI != null)
            {
                BlockUI(this, EventArgs.Empty);
            }
        }

        protected void RaiseReleaseUI()
        {
            if (ReleaseUI != null)
            {
                ReleaseUI(this, EventArgs.Empty);
            }
        }

        private void Subscribe(StateList stateList, bool subscribe)
        {
            foreach (StateType stateType in Enum.GetValues(typeof(StateType)))
            {
                IState state = stateList[stateType];
                if (state == null)
                {
                    continue;
                }
                if (subscribe)
                {
                    state.PropertyChanged += OnStatePropertyChanged;
                }
                else
                {
                    state.PropertyChanged -= OnStatePropertyChanged;
                }
            }
        }

        private void OnStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (StateType stateType in Enum.GetValues(typeof(StateType)))
            {
                if (State != null && ReferenceEquals(State[stateType], sender))
                {
                    StateChanged(stateType, e.PropertyName);
                }
            }
        }

        /// <summary>
        /// Leaves the guided setup flow: the views that follow show the returning user's screens.
        /// </summary>
        public void ExitGuidedFlow()
        {
            State[StateType.GlobalState].SetState<bool>("/martiniWeb/isGuided", false);
        }

        /// <summary>
        /// Raises PropertyChanged for the property that the expression reads:
        /// RaisePropertyChanged(() => Name) announces "Name".
        /// </summary>
        protected void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            RaisePropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }
    }
}
