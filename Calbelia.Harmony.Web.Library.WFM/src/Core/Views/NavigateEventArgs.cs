using System;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    /// <summary>
    /// Event args for Navigated event
    /// </summary>
    public class NavigateEventArgs : EventArgs
    {
        /// <summary>
        /// Event handler delegate for Navigated event
        /// </summary>
        /// <param name="sender">Sender object.  For ViewManager, this will be the same ViewManager instance that raised the Navigated event.</param>
        /// <param name="e">NavigateEventArgs with attribute Condition that should match an exit condition defined in Shell.xml.  From is also populated with the name of the task that navigated to trigger the event.</param>
        public delegate void NavigateEventHandler(object sender, NavigateEventArgs e);

        /// <summary>
        /// from is a task or view name; condition should match an exit condition defined in
        /// Shell.xml.
        /// </summary>
        public NavigateEventArgs(string from, string condition, IState state)
        {
            From = from;
            Condition = condition;
            State = state;
        }

        /// <summary>
        /// Takes the source name from the view; from must not be null.
        /// </summary>
        public NavigateEventArgs(IView from, string condition, IState state)
        {
            From = from.ViewName;
            Condition = condition;
            State = state;
        }

        /// <summary>
        /// Navigate condition
        /// </summary>
        public string Condition { get; private set; }

        /// <summary>
        /// Source of navigation
        /// </summary>
        public string From { get; private set; }

        /// <summary>
        /// State passed with the navigation
        /// </summary>
        public IState State { get; private set; }
    }
}
