using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Tasks
{
    /// <summary>
    /// Event args for Task Navigated event
    /// </summary>
    public class TaskNavigatedEventArgs : NavigateEventArgs
    {
        /// <summary>
        /// Event handler delegate for Navigated event
        /// </summary>
        /// <param name="sender">Sender object.  For ViewManager, this will be the same ViewManager instance that raised the Navigated event.</param>
        /// <param name="e">NavigateEventArgs with attribute Condition that should match an exit condition defined in Shell.xml.  From is also populated with the name of the task that navigated to trigger the event.</param>
        public delegate void TaskNavigatedEventHandler(object sender, TaskNavigatedEventArgs e);

        /// <summary>
        /// interaction must not be null; its Condition becomes the navigation condition.
        /// </summary>
        public TaskNavigatedEventArgs(string fromTaskName, IState state, bool endTask, InteractionInfo interaction)
            : base(fromTaskName, interaction.Condition, state)
        {
            InteractionInfo = interaction;
            IsEndCurrentTask = endTask;
        }

        public InteractionInfo InteractionInfo { get; private set; }

        public InteractionInfo.InteractionVisibility FromAction
        {
            get
            {
                return InteractionInfo.FromAction;
            }
        }

        public bool IsEndCurrentTask { get; private set; }

        /// <summary>
        /// Attribute to represent a location to which task should navigate.
        /// </summary>
        public string ToLocation
        {
            get
            {
                // Empty when the interaction has no destination.
                if (InteractionInfo.To != null)
                {
                    return InteractionInfo.To.ToLocation;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// View part of a ToLocation in task#view form; empty when there is no destination.
        /// </summary>
        public string StartView
        {
            get
            {
                string taskcID = "";
                string view = "";

                if (string.IsNullOrEmpty(ToLocation))
                {
                    return string.Empty;
                }

                //Need to parse this as its in <taskname>#<view> format
                ToTask.ParseToTask(ToLocation, out taskcID, out view);

                return view;
            }
        }

        /// <summary>
        /// Task part of ToLocation, parsed the same way as StartView.
        /// </summary>
        public string ToTaskName
        {
            get
            {
                string taskcID = "";
                string view = "";

                if (string.IsNullOrEmpty(ToLocation))
                {
                    return string.Empty;
                }

                //Need to parse this as its in <taskname>#<view> format
                ToTask.ParseToTask(ToLocation, out taskcID, out view);

                return taskcID;
            }
        }
    }
}
