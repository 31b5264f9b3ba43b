using System;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    /// <summary>
    /// Event args for ViewChanged event
    /// </summary>
    public class ViewChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Event handler delegate for ViewChanged
        /// </summary>
        /// <param name="sender">Sender object.  For ViewManager, this will be the same ViewManager instance that raised the ViewChanged event.</param>
        /// <param name="e">ViewChangeEventArgs with attribute ViewName.  ViewName will identify the to view, the from view will need to be stored separately</param>
        public delegate void ViewChangeEventHandler(object sender, ViewChangeEventArgs e);

        /// <summary>
        /// Only the target view is carried; the previous view must be tracked by the listener.
        /// </summary>
        public ViewChangeEventArgs(string viewName)
        {
            ViewName = viewName;
        }

        /// <summary>
        /// Name of new view
        /// </summary>
        public string ViewName { get; private set; }

        /// <summary>
        /// Optional animation names, set after construction.
        /// </summary>
        public string ToInTransitionName { get; set; }
        public string CurrentOutTransitionName { get; set; }
    }
}
