/*
 * Builds a task's views on demand and places them in layers. ActivateView gets a view from
 * CreateView, which loads the view type from the assembly named by AssemblyName, gets its view
 * model from the service locator, gives that model the controller and state, subscribes to
 * Navigated and initializes the view. ActivateView then hands the view to LayerManager, which
 * either overlays it or substitutes it. Each created view stays in m_Views so RefreshResources can
 * reach it, and a view's navigation is passed on as Navigate with that view's name. AssemblyName,
 * LayerManager and ParentTaskName must be set before any view is activated.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Panels;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Views
{
    /// <summary>
    /// Creates a task's views from its view infos (the view's class from the task's assembly, its
    /// view model from the service locator), puts them into the layers, and reports their
    /// navigations with the view's name.
    /// </summary>
    public class SilverlightControlViewManager : ViewManagerBase
    {
        /// <summary>
        /// Every view CreateView makes is added here and none is removed, so RefreshResources calls
        /// ResourceUpdated on all of them.
        /// </summary>
        private List<View> m_Views = new List<View>();

        public string AssemblyName { get; set; }

        public SilverlightLayerManager LayerManager { get; set; }

        public string ParentTaskName { get; set; }

        /// <summary>
        /// An Overlay (or Overlap) puts the view on a new layer; any other action replaces the
        /// view of the top layer.
        /// </summary>
        public override void ActivateView(string viewName, InteractionInfo.InteractionVisibility fromAction, StateList state, INavigationController controller, string toInAnimation, string currentOutAnimation, Point layeroffset)
        {
            View view = CreateView(viewName, state, controller);
            if (fromAction == InteractionInfo.InteractionVisibility.Overlay || fromAction == InteractionInfo.InteractionVisibility.Overlap)
            {
                LayerManager.Overlay(view, toInAnimation, ParentTaskName, layeroffset);
            }
            else
            {
                LayerManager.SubstituteView(view, toInAnimation, currentOutAnimation, ParentTaskName);
            }
        }

        public override void ActivateView(string viewName, InteractionInfo.InteractionVisibility fromAction, StateList state, INavigationController controller)
        {
            // Passes no animations and a zero offset; the offset matters only in the Overlay or
            // Overlap branch.
            ActivateView(viewName, fromAction, state, controller, null, null, new Point(0, 0));
        }

        public override void TerminateLayer(StateList state, INavigationController iNavigationController, string toInAnimation, string currentOutAnimation)
        {
            // Only the out animation is passed on; state, controller and the in animation play no
            // part.
            LayerManager.TerminateLayer(currentOutAnimation);
        }

        public override void RefreshResources()
        {
            foreach (View view in m_Views)
            {
                view.ResourceUpdated();
            }
        }

        /// <summary>
        /// Throws ArgumentException for a view the task does not configure.
        /// </summary>
        protected View CreateView(string viewName, StateList state, INavigationController controller)
        {
            ViewInfo viewInfo = ViewInfos[viewName];
            if (viewInfo == null)
            {
                throw new ArgumentException("WFM Configuration Error: task " + ParentTaskName + " has no view " + viewName);
            }
            Assembly assembly = Assembly.Load(AssemblyName);
            // Passing true to GetType makes a type name that is missing from the assembly throw
            // instead of returning null, and the cast throws if the created object is not a View.
            View view = (View)Activator.CreateInstance(assembly.GetType(viewInfo.Type, true));
            view.ViewName = viewInfo.Name;
            if (!string.IsNullOrEmpty(viewInfo.ViewModel))
            {
                view.ViewModel = (ViewModel)ServiceLocator.GetInstance().Get(assembly.GetType(viewInfo.ViewModel, true));
            }
            // Checked separately because a view with no configured model may still have none, and
            // then no controller or state is handed over.
            if (view.ViewModel != null)
            {
                view.ViewModel.NavigationController = controller;
                view.ViewModel.State = state;
            }
            // Subscribing before Initialize means a navigation raised during initialization still
            // reaches View_Navigated.
            view.Navigated += View_Navigated;
            view.Initialize();
            m_Views.Add(view);
            return view;
        }

        private void View_Navigated(object sender, NavigateEventArgs e)
        {
            View view = (View)sender;
            Navigate(view.ViewName, e.Condition, e.State);
        }
    }
}
