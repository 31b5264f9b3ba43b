using System;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    /// <summary>
    /// Represent a logical screen for user ineteraction.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Fired when the view is going to be terminated (completed, canceled, etc)
        /// </summary>
        event NavigateEventArgs.NavigateEventHandler Navigated;

        /// <summary>
        /// Raised when a storyboard started through StartTransition finishes.
        /// </summary>
        event EventHandler<EventArgs> TransitionCompleted;

        /// <summary>
        /// View name is used to uniquely identify a view.
        /// </summary>
        string ViewName
        {
            get;
        }

        /// <summary>
        /// Initializes the view instance.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Activate the view so users can see it. If parameter is set to false,
        /// the view is deactivated and becomes invisbile.
        /// </summary>
        /// <param name="activate"></param>
        void Activate(bool activate);

        /// <summary>
        /// Called when localized resources change so the view can reload its text.
        /// </summary>
        void ResourceUpdated();

        /// <summary>
        /// The key names a storyboard resource to play.
        /// </summary>
        void StartTransition(string storyboardKey);
    }
}
