/*
 * Base control that ties a child view model to the lifecycle of the View containing it. On Loaded
 * it finds the nearest ancestor View, copies that view's view-model State into its own ViewModel,
 * subscribes the view model to the parent's state-list changes, and forwards the parent's
 * ViewActivating, Activated and Deactivated events to its view model. Setting the ViewModel
 * property makes it the DataContext and routes its navigation requests to the ancestor View's
 * Navigate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls
{
    public class StatefulUserControl : UserControl
    {
        #region ctor

        public StatefulUserControl()
        {
            AlreadySubscribedToParentEvents = false;
            Loaded += StatefulUserControl_Loaded;
        }
        #endregion

        #region Protected

        /// <summary>
        /// Guards the subscriptions in the Loaded handler, since Loaded can fire again when the
        /// control re-enters the visual tree, which would otherwise attach every handler a second
        /// time.
        /// </summary>
        protected bool AlreadySubscribedToParentEvents { get; set; }
        
        protected void StatefulUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            View parentView = ParentView;
            // With no ancestor View the control stays unwired; a later Loaded can try again
            // because a null lookup is not cached.
            if (parentView == null)
                return;
            
            var parentViewModel = GetParentViewModel(parentView);
            if (AlreadySubscribedToParentEvents == false)
            {
                // ViewModel must be set before load; GetParentViewModel throws
                // ArgumentNullException if the parent has no view model.
                ViewModel.State = parentViewModel.State;
                parentViewModel.NotifyChildControlsOnStateListChange += ViewModel.OnParentControlStateListChange;

                parentView.Activated += parentView_Activated;
                parentView.Deactivated += parentView_Deactivated;
                parentView.ViewActivating += parentView_ViewActivating;
                AlreadySubscribedToParentEvents = true;

                // A view shown with no transition is activated before its children load: a child
                // loading under an already active view is activated once its own Loaded handlers ran.
                if (IsParentViewActivated)
                {
                    Dispatcher.BeginInvoke(CoreActivate);
                }
            }
        }

        /// <summary>
        /// Forwards the parent's activating notice so the view model prepares alongside its view;
        /// with the activated and deactivated handlers below, this keeps the child in step with the
        /// parent.
        /// </summary>
        protected void parentView_ViewActivating(object sender, EventArgs e)
        {
            ViewModel.CoreActivating();
            
        }

        protected void parentView_Activated(object sender, EventArgs e)
        {
            CoreActivate();
        }

        protected void parentView_Deactivated(object sender, EventArgs e)
        {
            CoreDeactivate();
        }

        protected internal void CoreActivate()
        {
            ViewModel.CoreActivated();
        }

        protected internal void CoreDeactivate()
        {
            ViewModel.CoreDeactivated();
        }

        protected View ParentView
        {
            get
            {
                // Caches the first ancestor View found; while none is found, the tree walk repeats
                // on each read.
                if (m_parentView == null)
                {
                    var target = this.GetParentOfType(typeof (View));
                    if (target != null)
                    {
                        m_parentView = (target as View);
                    }
                }

                return m_parentView;
            }
        }

        protected bool IsParentViewActivated
        {
            get { return ParentView != null && ParentView.IsActivated; }
        }

        private View m_parentView;

        #endregion

        #region Private Methods

        private ViewModel GetParentViewModel(View parentView)
        {
            //if the view is null then throw exception
            if (parentView != null)
            {
                // A parent view without a view model is treated as an error rather than skipped.
                var parentViewModel = parentView.ViewModel;
                if (parentViewModel == null)
                {
                    throw new ArgumentNullException("parentView","Parent view is null");
                }

                return parentViewModel;
            }


            throw new ArgumentNullException("parentView", "Parent view is null");
        }
        #endregion

        #region ViewModel DP

        public ViewModel ViewModel
        {
            get { return (ViewModel) GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof (ViewModel),
                                        typeof (StatefulUserControl), new PropertyMetadata(OnViewModelChanged));

        private void RegisterNavigateRequestedEvents()
        {
            if(ViewModel != null)
            {
                ViewModel.NavigateRequested += ViewModel_NavigateRequested;
            }
        }

        private void ViewModel_NavigateRequested(object sender, NavigateEventArgs e)
        {
            // Looks up the ancestor View on each request instead of using the cached ParentView,
            // and does nothing if there is none.
            var view = (View)this.GetParentOfType(typeof(View));
            if (view != null)
            {
                view.Navigate(e.Condition, e.State);
            }
        }

      

    

        public static void OnViewModelChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
        {
            // Runs on every assignment, including null; the new value becomes DataContext and its
            // NavigateRequested event is hooked when it is not null.
            var control = (StatefulUserControl)d;           
            control.DataContext = e.NewValue;
            control.RegisterNavigateRequestedEvents();
        }


        #endregion

        #region ResourceObject DP

        public ResourceObject ResourceObject
        {
            get { return (ResourceObject) GetValue(ResourceObjectProperty); }
            set { SetValue(ResourceObjectProperty, value); }
        }
        public static readonly DependencyProperty ResourceObjectProperty =
            DependencyProperty.Register("ResourceObject", typeof (ResourceObject), typeof (View), null);
        #endregion

        #region keydown override

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Each key press is first passed to KeyDownHelper, then base handling runs.
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);
            base.OnKeyDown(e);
        }

        #endregion

    }
}
