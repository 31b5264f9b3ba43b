using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;


namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    /// <summary>
    /// view manager handles views. It knows how to create views and navigate amongst them.
    /// </summary>
    public interface IViewManager 
    {
        /// <summary>
        /// Fired every time when a new view is activated.
        /// </summary>
        event ViewChangeEventArgs.ViewChangeEventHandler ViewChanged;

        /// <summary>
        /// Raised when a view in this manager navigates away.
        /// </summary>
        event NavigateEventArgs.NavigateEventHandler Navigated;
		
		/// <summary>
		/// Describes the views this manager can create.
		/// </summary>
		ViewInfoCollection ViewInfos { set; get; }

		/// <summary>
		/// fromAction gives the interaction's visibility; toInAnimation and currentOutAnimation
		/// name the storyboards for the incoming and outgoing views, and layeroffset positions a
		/// new layer.
		/// </summary>
		void ActivateView(string viewName, Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks.InteractionInfo.InteractionVisibility fromAction, 
            StateList state, NavigationController.INavigationController controller, 
            string toInAnimation, string currentOutAnimation, Point layeroffset);

        /// <summary>
        /// Pushes updated resources to managed views, for example after a satellite package loads.
        /// </summary>
        void RefreshResources();

        /// <summary>
        /// Terminates this view layer and activates the prior view layer.
        /// </summary>
        void TerminateLayer(Calbelia.Harmony.Web.Library.WFM.Core.State.StateList state,
            Calbelia.Harmony.Web.Library.WFM.Core.NavigationController.INavigationController iNavigationController,
            string toInAnimation,
            string currentOutAnimation);
    }
}
