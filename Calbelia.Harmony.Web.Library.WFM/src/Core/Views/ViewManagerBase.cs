using System;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{

    public class ViewManagerBase : IViewManager
    {
        private ViewInfoCollection m_viewInfos = new ViewInfoCollection();

        /// <summary>
        /// Event raised when navigation from one view to the next is completed.
        /// </summary>
        public event EventHandler<EventArgs<string>> TransitionCompleted = (s, e) =>
        {
            Silverlight.Data.UIStateHelper.HideBusy();
        };

        /// <summary>
        /// Event raised when navigation to a given view is requested.
        /// </summary>
        public event NavigateEventArgs.NavigateEventHandler Navigated;

        /// <summary>
        /// Event raised when a newly navigated view is ready to show.
        /// </summary>
        public event ViewChangeEventArgs.ViewChangeEventHandler ViewChanged;

        /// <summary>
        /// List of views to manage
        /// </summary>
        public virtual ViewInfoCollection ViewInfos
        {
            get { return m_viewInfos; }
            set { m_viewInfos = value; }
        }

        /// <summary>
        /// Activates a view
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="fromAction"></param>
        /// <param name="state"></param>
        /// <param name="controller"></param>
        public virtual void ActivateView(string viewName, InteractionInfo.InteractionVisibility fromAction, StateList state, INavigationController controller)
        {
        }

        /// <summary>
        /// Useful for NavigateToTask where it navigates via a Navigated event,
        /// assuming the state is passed in
        /// </summary>
        protected void Navigate(string from, string condition, IState state)
        {
            // Raising does nothing when there are no listeners.
            if (Navigated != null)
            {
                Navigated(this, new NavigateEventArgs(from, condition, state));
            }
        }

        /// <summary>
        /// Notify listeners that a view change event has occurred
        /// </summary>
        /// <param name="e">ViewChangeEventArgs object to populate with appropriate parameters.</param>
        protected void ViewChange(ViewChangeEventArgs e)
        {
            if (ViewChanged != null)
            {
                ViewChanged(this, e);
            }
        }

        /// <summary>
        /// Notify listeners that a view transition is completed. TaskManagers can be listening for this
        /// so that they don't accidentally clear the view before the teack animations are done.
        /// </summary>
        /// <param name="args"></param>
        protected void TransitionComplete(string args)
        {
            // Safe to invoke without a null check because the default handler above is always
            // subscribed.
            TransitionCompleted(this, new EventArgs<string>(args));
        }

        /// <summary>
        /// Overload with animation names and layer offset; the base does nothing.
        /// </summary>
        public virtual void ActivateView(string viewName, Core.Configuration.Tasks.InteractionInfo.InteractionVisibility fromAction, Core.State.StateList state, Core.NavigationController.INavigationController controller, string toInAnimation, string currentOutAnimation, Point layeroffset)
        {
        }

        /// <summary>
        /// The base has no views to refresh.
        /// </summary>
        public virtual void RefreshResources()
        {
        }

        /// <summary>
        /// The base has no layers to terminate.
        /// </summary>
        public virtual void TerminateLayer(StateList state, INavigationController iNavigationController, string toInAnimation, string currentOutAnimation)
        {
        }
    }
}
