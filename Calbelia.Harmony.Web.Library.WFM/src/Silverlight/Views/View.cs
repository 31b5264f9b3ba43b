using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Views
{
    /// <summary>
    /// The base of every task view: shows one view model, raises Navigated with the conditions it
    /// or its view model navigates with, plays its transitions and passes activation on to its
    /// view model and child controls.
    /// </summary>
    public class View : UserControl, IView, IGuidableView
    {
        public event NavigateEventArgs.NavigateEventHandler Navigated;

        public event EventHandler<EventArgs> TransitionCompleted;

        /// <summary>
        /// Raised after the view became active, for the child controls.
        /// </summary>
        public event EventHandler Activated;

        /// <summary>
        /// Raised after the view became inactive, for the child controls.
        /// </summary>
        public event EventHandler Deactivated;

        /// <summary>
        /// Raised when the view is about to show, for the child controls.
        /// </summary>
        public event EventHandler ViewActivating;

        public string ViewName { get; set; }

        public bool IsActivated { get; private set; }

        /// <summary>
        /// Whether the view is shown in the guided setup flow ("/martiniWeb/isGuided" in the
        /// global state of its view model).
        /// </summary>
        protected bool IsGuided
        {
            get
            {
                return ViewModel != null && ViewModel.State != null && ViewModel.State[Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState] != null
                    && ViewModel.State[Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState].GetState<bool>("/martiniWeb/isGuided");
            }
        }

        #region ViewModel DP
        /// <summary>
        /// The view model is the view's DataContext, and its navigation requests are the view's.
        /// </summary>
        public ViewModel ViewModel
        {
            get { return (ViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ViewModel), typeof(View), new PropertyMetadata(OnViewModelChanged));

        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            View view = (View)d;
            ViewModel oldViewModel = e.OldValue as ViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.NavigateRequested -= view.ViewModel_NavigateRequested;
            }
            ViewModel newViewModel = e.NewValue as ViewModel;
            if (newViewModel != null)
            {
                newViewModel.NavigateRequested += view.ViewModel_NavigateRequested;
            }
            view.DataContext = e.NewValue;
        }

        private void ViewModel_NavigateRequested(object sender, NavigateEventArgs e)
        {
            Navigate(e.Condition, e.State);
        }
        #endregion

        /// <summary>
        /// Called once the view manager has given the view its name and view model.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Tells the view model and the child controls that the view shows (true) or no longer
        /// shows (false).
        /// </summary>
        public virtual void Activate(bool activate)
        {
            IsActivated = activate;
            if (activate)
            {
                if (ViewModel != null)
                {
                    ViewModel.CoreActivated();
                }
                if (Activated != null)
                {
                    Activated(this, EventArgs.Empty);
                }
            }
            else
            {
                if (ViewModel != null)
                {
                    ViewModel.CoreDeactivated();
                }
                if (Deactivated != null)
                {
                    Deactivated(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Called after the view was deactivated.
        /// </summary>
        public virtual void OnDeactivated()
        {
        }

        /// <summary>
        /// Called when the view is about to show, before its view model is told.
        /// </summary>
        protected virtual void Activating()
        {
        }

        public virtual void ResourceUpdated()
        {
        }

        /// <summary>
        /// Plays the storyboard kept in the view's resources under the key; TransitionCompleted is
        /// raised when it completes, or at once when there is none.
        /// </summary>
        public void StartTransition(string storyboardKey)
        {
            Storyboard storyboard = null;
            if (!string.IsNullOrEmpty(storyboardKey) && Resources != null && Resources.Contains(storyboardKey))
            {
                storyboard = Resources[storyboardKey] as Storyboard;
            }
            if (storyboard == null)
            {
                Opacity = 1;
                RaiseTransitionCompleted();
                return;
            }
            EventHandler completed = null;
            completed = (s, e) =>
            {
                storyboard.Completed -= completed;
                RaiseTransitionCompleted();
            };
            storyboard.Completed += completed;
            storyboard.Begin();
        }

        private void RaiseTransitionCompleted()
        {
            EventHandler<EventArgs> handler = TransitionCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Navigates carrying the view model's interaction state on.
        /// </summary>
        public void Navigate(string condition)
        {
            IState state = ViewModel != null && ViewModel.State != null ? ViewModel.State.Interaction : null;
            Navigate(condition, state ?? StateFactory.GetStateInstance(StateType.InteractionState, null));
        }

        /// <summary>
        /// An empty condition navigates nowhere: the view stays (as where a view model resolves no next view, e.g.
        /// the outside application's flow ended).
        /// </summary>
        public void Navigate(string condition, IState state)
        {
            if (Navigated != null && !string.IsNullOrEmpty(condition))
            {
                Navigated(this, new NavigateEventArgs(this, condition, state));
            }
        }

        internal void CoreActivating()
        {
            Activating();
            if (ViewModel != null)
            {
                ViewModel.CoreActivating();
            }
            if (ViewActivating != null)
            {
                ViewActivating(this, EventArgs.Empty);
            }
        }

        internal void CoreActivate()
        {
            Opacity = 1;
            Activate(true);
        }

        internal void CoreDeactivate()
        {
            Activate(false);
            OnDeactivated();
        }
    }
}
