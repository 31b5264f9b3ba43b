/*
 * Manages a stack of WFMLayer panels where index 0 is the bottom and TopLayerIndex the current
 * top, each layer showing its view as child 0 of its ContentGrid. SubstituteView swaps the view
 * inside the top layer, Overlay pushes a new layer over an occupied one, and TerminateLayer
 * animates the top view out and then drops back to the layer below. Each transition-completed
 * handler detaches itself, updates the layers and hands the activation or deactivation step to the
 * TransitionBlocker, whose count is set to the number of transitions started. ActiveTasks records
 * the task name shown in each layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Panels
{
    public class SilverlightLayerManager
    {
        protected TransitionBlocker m_blocker { get; set; }

        public IList<WFMLayer> Layers { get; private set; }

        /// <summary>
        /// Maps each layer index to the task name of its view; an empty string marks a layer with
        /// no task.
        /// </summary>
        public Dictionary<int,string> ActiveTasks { get; private set; }

        public int TopLayerIndex { get; private set; }

        private const int firstLayerIndex = 0;

        public WFMLayer TopLayer
        {
            get { return Layers[TopLayerIndex]; }
        }

        public bool TopLayerIsEmpty
        {
            get
            {
                return TopLayer.ContentGrid.Children.Count == 0;
            }
        }

        public bool TopLayerOccupied
        {
            get
            {
                return !TopLayerIsEmpty;
            }
        }

        /// <summary>
        /// Must run before any other member; the layer list is copied, every layer starts with an
        /// empty task and the bottom layer becomes the top.
        /// </summary>
        public void Initialize(IList<WFMLayer> layers)
        {
            Layers = new List<WFMLayer>(layers);
            ActiveTasks = new Dictionary<int, string>();
            InitializeActiveTasks(layers.Count);
            TopLayerIndex = firstLayerIndex;
            m_blocker = new TransitionBlocker();
        }

        /// <summary>
        /// Called when the new view replaces the current view in the top layer
        /// </summary>
        public void SubstituteView(View view,  string toInAnimation, string currentOutAnimation, string nextViewTaskName)
        {
            if (TopLayerIsEmpty)
            {
                TopLayer.Visibility = Visibility.Visible;
                AddViewToTopLayer(view, toInAnimation, nextViewTaskName);
            }
            else
            {
                ReplaceViewInTopLayer(view, toInAnimation, currentOutAnimation, nextViewTaskName);
            }
        }

        /// <summary>
        /// We push a new layer, to put new view on top of it with optional animation
        /// </summary>
        public void Overlay(View view, string  currentInAnimation, string nextViewTaskName, Point layerOffset)
        {
            // When the top layer is empty, as before the first view, the view goes into that layer
            // and no new layer is pushed.
            if (TopLayerOccupied)
            {
                GetViewInTopLayer().CoreDeactivate();
                // The current view is deactivated before the index moves, so the call still
                // reaches the view being covered.
                TopLayerIndex = TopLayerIndex + 1;
                ActivateNewLayer(layerOffset);
                TopLayer.Visibility = Visibility.Visible;
            }
            AddViewToTopLayer(view, currentInAnimation, nextViewTaskName);
        }

        
        private void ActivateNewLayer(Point layerOffset)
        {
            TopLayer.LayerActivated(layerOffset.X, layerOffset.Y);
        }

        /// <summary>
        /// Transitions the view in the top layer out and returns to the layer below
        /// </summary>
        public void TerminateLayer(string currentOutAnimation)
        {
            TerminateTopView(currentOutAnimation);
        }

        
        /// <summary>
        /// This method is called to find view in the lower layer to prevent user from returning back to top layer
        /// </summary>
        public View GetViewInLowerLayer()
        {
            View view = null;
            if (TopLayerIndex != firstLayerIndex)
            {
                // Casts child 0 of the layer below; returns null when the top is already the
                // bottom layer.
                view = (View)Layers[TopLayerIndex - 1].ContentGrid.Children[0];
            }
            return view;
        }


        /// <summary>
        /// This method is called to find lower layer to prevent user from returning back to top layer
        /// </summary>
        public WFMLayer GetLowerLayer()
        {
            WFMLayer layer = null;

            if (TopLayerIndex != firstLayerIndex)
            {
                layer = Layers[TopLayerIndex - 1];
            }

            return layer;
        }

        private void ReplaceViewInTopLayer(View view, string toInAnimation, string currentOutAnimation, string newViewTaskName)
        {
            View previousView = GetViewInTopLayer();

            previousView.TransitionCompleted += previousView_TransitionCompleted;

            view.Opacity = 0;
            // Added at the end, so the outgoing view stays at child 0 and GetViewInTopLayer keeps
            // returning it until previousView_TransitionCompleted removes child 0.
            TopLayer.ContentGrid.Children.Add(view);
            view.CoreActivating();

            view.TransitionCompleted += newView_TransitionCompleted;

            ActiveTasks[TopLayerIndex] = newViewTaskName;
            
            // Two transitions run at once, one out and one in, and each completion handler reports
            // to the blocker.
            m_blocker.SetTransitionBlocker(2);

            previousView.StartTransition(currentOutAnimation);
            view.StartTransition(toInAnimation);
        }

        private void AddViewToTopLayer(View view, string animation, string viewTaskName)
        {
            view.Opacity = 0;

            // Inserted at child 0, the slot every lookup and removal in this class uses.
            TopLayer.ContentGrid.Children.Insert(0, view);  
            view.CoreActivating();

            ActiveTasks[TopLayerIndex] = viewTaskName;


            // With no animation the view is activated at once and the blocker is not touched.
            if (String.IsNullOrEmpty(animation))
            {
                view.CoreActivate();

            }
            else
            {
                m_blocker.SetTransitionBlocker(1);
                view.TransitionCompleted += newView_TransitionCompleted;
                view.StartTransition(animation);
            }
        }

        private void TerminateTopView(string currentOutAnimation)
        {
            // Only the outgoing view animates, so one completion is expected.
            m_blocker.SetTransitionBlocker(1);
            
            var previousView = (View)TopLayer.ContentGrid.Children[0];

            previousView.TransitionCompleted += teminateLayerAndView_TransitionCompleted;

            previousView.StartTransition(currentOutAnimation);
        }
      
        protected void previousView_TransitionCompleted(object sender, EventArgs e)
        {
            var view = (View)sender;
            view.TransitionCompleted -= previousView_TransitionCompleted;

            RemoveViewFromTopLayer();

            m_blocker.TransitionCompleted(view.CoreDeactivate);
        }

        protected void newView_TransitionCompleted(object sender, EventArgs e)
        {
            var newView = (View)sender;
            UIStateHelper.HideBusy();

            newView.TransitionCompleted -= newView_TransitionCompleted;

            m_blocker.TransitionCompleted(newView.CoreActivate);
        }

        protected void teminateLayerAndView_TransitionCompleted(object sender, EventArgs e)
        {
            var previousView = (View)sender;

            UIStateHelper.HideBusy();

            previousView.TransitionCompleted -= teminateLayerAndView_TransitionCompleted;

            RemoveViewFromTopLayer();

            // Cleared before the index drops, so the entry cleared belongs to the layer being
            // removed.
            ActiveTasks[TopLayerIndex] = String.Empty;

            TopLayer.LayerDeactivated();

            // At the bottom layer the index stays 0 and the layer stays visible, so the lookup
            // below returns whatever view remains there, or null.
            DecrementTopLayerIndex();

            // Read after the index drops, so this is the view of the layer now on top.
            var lowerLaterView = GetViewInTopLayer();

            // The deferred step deactivates the removed view before activating the uncovered one.
            m_blocker.TransitionCompleted(() =>
			                              	{
												previousView.CoreDeactivate();
												if (lowerLaterView != null)
												{
													lowerLaterView.CoreActivate();
												}
			                              	});
        }

        public View GetViewInTopLayer()
        {
            if (TopLayer.ContentGrid.Children.Count == 0)
            {
                return null;
            }

            return (View)TopLayer.ContentGrid.Children[0];
        }

        private void RemoveViewFromTopLayer()
        {
            if (TopLayer.ContentGrid.Children != null && TopLayer.ContentGrid.Children.Count > 0)
            {
                TopLayer.ContentGrid.Children.RemoveAt(0);
            }
        }

        private void DecrementTopLayerIndex()
        {
            if (TopLayerIndex != firstLayerIndex)
            {
                // Collapsed before the index moves, so the hidden layer is the one being left.
                TopLayer.Visibility = Visibility.Collapsed;
                TopLayerIndex--;
            }
        }

        protected void InitializeActiveTasks(int layerCount)
	    {
            for (int i = 0; i < layerCount ; i++)
            {
                
                ActiveTasks.Add(i, string.Empty);
            }
	    }
        public List<string> GetAllActiveTasks()
        {
            // Returns each non-empty task name once; e.g. {0:"A", 1:"A", 2:""} yields ["A"].
            return ActiveTasks.Where(taskName => !string.IsNullOrEmpty(taskName.Value)).Select(taskName =>  taskName.Value).Distinct().ToList();
        }
    }
}
