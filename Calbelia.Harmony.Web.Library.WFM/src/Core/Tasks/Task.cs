/*
 * Runs one configured task on top of a view manager. It owns the task state, keeps a reference to
 * the global state and lazily creates a navigation controller found by reflection. The expected
 * order is: construct (which subscribes to the manager's Navigated event), call Initialize with
 * the global state, then call Start to activate either the start view or an interaction's target.
 * Both the activation path and the error path build a StateList from the task, global and optional
 * interaction state. When the view manager reports a navigation, the task looks up the matching
 * interaction, or falls back to a global-error overlay, and raises TaskNavigated carrying that
 * interaction and whether it ends the task.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using System.Reflection;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Tasks
{
    public class Task
    {
        #region Member Variables
        /// <summary>
        /// Created once, in Initialize, from the task's persistence definition. Later Initialize
        /// calls keep the same instance.
        /// </summary>
        private IState m_TaskState;
        private GlobalErrorCollection m_GlobalErrors;
        private IViewManager m_ViewManager;
        private INavigationController m_NavigationController;
        private TaskDeactivateCompleted m_NotifyDeactivateCompleted;
        #endregion

        #region Events
       
        public delegate void TaskDeactivateCompleted(string taskName);
        /// <summary>
        /// Starts with an empty handler, so raising the event with no subscribers does not throw a
        /// NullReferenceException.
        /// </summary>
        public event TaskNavigatedEventArgs.TaskNavigatedEventHandler TaskNavigated = (s,e) => { };

        #endregion

        #region Constructor
        /// <summary>
        /// Assigning ViewManager through its setter also hooks the Navigated handler.
        /// </summary>
        public Task(TaskInfo taskInfo, IViewManager viewManager, GlobalErrorCollection globalErrors)
        {   
            TaskInfo = taskInfo;
            ViewManager = viewManager;
            this.m_GlobalErrors = globalErrors;
            StartView = ResolveStartView(taskInfo);
        }
        #endregion

        #region Properties

        public IViewManager ViewManager
        {
            get 
            {
                return this.m_ViewManager;
            }
            // Each assignment adds a Navigated handler to the new manager. No handler is removed
            // from a previous one.
            private set
            {
                m_ViewManager = value;
                m_ViewManager.Navigated += new NavigateEventArgs.NavigateEventHandler(ViewManager_Navigated);
            }
        }
        public TaskInfo TaskInfo { get; private set; }
        /// <summary>
        /// If nothing sets this before Initialize, it becomes the task's name.
        /// </summary>
        public string TaskId { get; set; }
        public IState TaskState 
        {    
            get
            {
                return this.m_TaskState;
            }
            private set
            {
                this.m_TaskState = value;
            }
        }
        public IState GlobalState { get; private set; }
        public string AssemblyName { get; set; }

        public string StartView {get; private set; }
        #endregion

        #region WFM Public Methods

        /// <summary>
        /// Must run before Start. SwitchView places TaskState and GlobalState into the state list,
        /// and both are null until this method sets them.
        /// </summary>
        public void Initialize(IState globalState)
        {
            if (TaskId == null)
            {
                TaskId = TaskInfo.Name;
            }

            PersistenceInfo pInfo = TaskInfo.PersistenceDef;
            string keyName = pInfo.ExternalPropertyKey;
            // The case-sensitive match on "GUID" writes the task id into the persistence
            // definition before the state is created. With the default id, task "Orders" stores
            // "Orders".
            if (keyName != null && keyName.Equals("GUID"))
            {
                pInfo.ExternalPropertyValue = this.TaskId;
            }

            //instatiates the task state
            if (TaskState == null)
            {
                // The state is created only when none exists yet, while GlobalState below is
                // replaced on every call.
                TaskState = StateFactory.GetStateInstance(StateType.TaskState, pInfo);
            }

            this.GlobalState = globalState;
        }

        private void ViewManager_ViewChanged(object sender, ViewChangeEventArgs e)
        {
            // Treats a view change as a Substitute activation with a fresh interaction state.
            // Missing transition names fall back to the task's default animations.
            SwitchView(e.ViewName, StateFactory.GetStateInstance(StateType.InteractionState, null), InteractionInfo.InteractionVisibility.Substitute, e.ToInTransitionName ?? TaskInfo.DefaultToInAnimation, e.CurrentOutTransitionName ?? TaskInfo.DefaultCurrentOutAnimation);
        }

        protected void ViewManager_Navigated(object sender, NavigateEventArgs e)
        {
            ToTask toTask;
            // Looks up the configured interaction by the originating view and the condition the
            // view raised.
            InteractionInfo interaction = TaskInfo.GetInteractionInfo(e.From, e.Condition);

            if (interaction != null)
            {
                toTask = interaction.To;

                // StartView changes only when the target has a non-empty location and a non-empty
                // view name. For example, ViewName "Details" makes StartView "Details"; otherwise
                // StartView keeps its previous value.
                if (toTask != null && !string.IsNullOrEmpty(toTask.ToLocation))
                {
                    string viewName = toTask.ViewName;

                    StartView = (String.IsNullOrEmpty(viewName)) ? StartView : viewName;
                }


                InteractionInfo.InteractionVisibility visibility = interaction.FromAction;
            }
            else
            {
                // The host specified a condition without an interaction, so it is
                // treated as an error and shown on top of the existing views.

                toTask = new ToTask(m_GlobalErrors[e.Condition, false]);

                // The error target comes from the global error collection, keyed by the incoming
                // condition. The synthesized interaction keeps that condition and has no
                // LayerOffset.
                interaction = new InteractionInfo { To = toTask, Condition = e.Condition, FromAction = InteractionInfo.InteractionVisibility.Overlay };
            }

            // True only when the target's type is EndTask. A null interaction or null target
            // counts as not ending the task.
            bool bEndTask = ResolveIfEndTask(interaction);

            // The event carries the task name, the state supplied with the navigation and the
            // resolved interaction.
            TaskNavigated(
                this, 
                new TaskNavigatedEventArgs(TaskInfo.Name, e.State, bEndTask, interaction));     
        }

        private static bool ResolveIfEndTask(InteractionInfo interaction)
        {
            
            if (interaction == null || interaction.To == null)
            {
                return false;
            }

            return (interaction.To.ToTypes == InteractionInfo.ToTypes.EndTask);
        }

        private string ResolveStartView(TaskInfo taskInfo)
        {
            return taskInfo.StartView;
        }

        /// <summary>
        /// Passing a null interaction shows the start view through the default interaction from
        /// CreateDefault.
        /// </summary>
        public void Start(IState interactionState, InteractionInfo interaction)
        {
            SwitchView(interactionState, interaction);
        }

        protected void SwitchView(IState interactionState, InteractionInfo interaction)
        {        
            // Uses the target's view name when it is non-empty. Otherwise it uses
            // TaskInfo.StartView, not the StartView property that navigation updates.
            string startView = ResolveViewName(interaction);
            InteractionInfo interactionInfo = ResolveInteractionInfo(interaction);
            StateList taskStateList = ResolveTaskState(interactionState);

            
            // Terminate closes the current layer instead of activating a view, and the resolved
            // view name is not passed on.
            if (interactionInfo.FromAction == InteractionInfo.InteractionVisibility.Terminate)
            {
                //Terminate the layer
                ViewManager.TerminateLayer(taskStateList, NavigationController, interactionInfo.ToInAnimation, interactionInfo.CurrentOutAnimation);
            }
            else
            {

                // A null interaction gives a zero offset. A configured interaction without a
                // LayerOffset passes null.
                ViewManager.ActivateView(startView, interactionInfo.FromAction, taskStateList,
                   NavigationController, interactionInfo.ToInAnimation, interactionInfo.CurrentOutAnimation,
                   interaction == null ? new Point(0, 0) : interaction.LayerOffset);
            }
        }

        private StateList ResolveTaskState(IState interactionState)
        {
            StateList taskStateList = new StateList();
            // The task and global entries are always written, even when they are null.
            taskStateList[StateType.TaskState] =  this.TaskState;
            taskStateList[StateType.GlobalState] = this.GlobalState;

            //and add the interaction state which will be null for the start
            //view and the data for subsequent views
            if (interactionState != null)
            {
                taskStateList[StateType.InteractionState] = interactionState;
            }
            return taskStateList;
        }

        /// <summary>
        /// For task "Orders" the controller type is Calbelia.Harmony.Orders.Controller.NavigationController,
        /// looked up in the task's assembly.
        /// </summary>
        private INavigationController CreateTaskNavigationController()
        {
            INavigationController navigationController = null;
            // All parts are built into one assembly here, so the task's name (its assembly's name
            // in the original packaging) comes from the task info.
            String taskName = TaskInfo.Name;
            // Task "Billing" would look for type
            // "Calbelia.Harmony.Billing.Controller.NavigationController".
            string controllerName = "Calbelia.Harmony." + taskName + ".Controller.NavigationController";

            try
            {
                // The assembly is loaded by AssemblyName, not by the task name. A failed load, a
                // missing type (GetType returns null and CreateInstance then throws) or a throwing
                // constructor all end in the catch below.
                Assembly taskAssembly = Assembly.Load(this.AssemblyName);
                Type type = taskAssembly.GetType(controllerName);
                //any class using this interface MUST have a paramaterless constructor
                navigationController = Activator.CreateInstance(type) as INavigationController;
            }
            catch (Exception )
            {
                navigationController = null;
            }

            // Check if the navigation controller has not been created then
            // use a null navigation controller.
            if (navigationController == null)
            {
                // The "as" cast also yields null when the type does not implement
                // INavigationController. This fallback means callers always receive a controller.
                navigationController = new NullNavigationController();
            }

            return navigationController;
        }

        /// <summary>
        /// Built on first use during an activation and cached for the life of the Task, including
        /// the fallback controller, so a failed lookup is never retried.
        /// </summary>
        protected INavigationController NavigationController
        {
            get
            {
                if (m_NavigationController == null)
                {
                    m_NavigationController = CreateTaskNavigationController();
                }
                return m_NavigationController;
            }
        }

        private InteractionInfo ResolveInteractionInfo(InteractionInfo interaction)
        {
            if (interaction == null)
            {
                interaction = InteractionInfo.CreateDefault(TaskInfo);
            }

            return interaction;
        }

        private string ResolveViewName(InteractionInfo interaction)
        {
            string startView = TaskInfo.StartView;

            if(interaction != null && interaction.To != null && !string.IsNullOrEmpty(interaction.To.ViewName))
            {
                startView = interaction.To.ViewName;
            }
            return startView;
        }

        /// <summary>
        /// Builds the same state list as ResolveTaskState, but always activates with a zero layer
        /// offset and the caller's visibility and animations.
        /// </summary>
        private void SwitchView(string viewName, IState interactionState, InteractionInfo.InteractionVisibility fromAction, string toInAnimation, string currentOutAnimation)
        {            
            StateList taskStateList = new StateList();
            taskStateList[StateType.TaskState] = this.TaskState;
            taskStateList[StateType.GlobalState] = this.GlobalState;

            //and add the interaction state which will be null for the start
            //view and the data for subsequent views
            if (interactionState != null)
            {
                taskStateList[StateType.InteractionState] = interactionState;
            }
            ViewManager.ActivateView(viewName, fromAction, taskStateList, NavigationController, toInAnimation, currentOutAnimation, new Point(0,0));
        }

        public void End(string outAnimation, 
            InteractionInfo.InteractionVisibility fromAction,
            TaskDeactivateCompleted notifyDeactivateComplete)
        {

        }

        /// <summary>
        /// Forwards to the view manager, which must already be set by the constructor.
        /// </summary>
        public void RefreshResources()
        {
            m_ViewManager.RefreshResources();
        }
        #endregion
    }
}
