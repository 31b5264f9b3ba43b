// Stand-in for Silverlight's System.Windows.VisualStateManager, VisualStateGroup and VisualState: GoToState
// finds the state among the groups set on the control (or on its template's or content's root) and begins its storyboard.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace System.Windows
{
    public partial class VisualStateManager : DependencyObject
    {
        public static readonly DependencyProperty VisualStateGroupsProperty =
            DependencyProperty.RegisterAttached("VisualStateGroups", typeof(IList), typeof(VisualStateManager), null);

        public static IList GetVisualStateGroups(FrameworkElement obj)
        {
            // a template's root looked up by a name the template doesn't hold is null: it has no groups
            if (obj == null)
                return new Collection<VisualStateGroup>();
            var list = (IList)obj.GetValue(VisualStateGroupsProperty);
            if (list == null)
            {
                list = new Collection<VisualStateGroup>();
                obj.SetValue(VisualStateGroupsProperty, list);
            }
            return list;
        }

        /// <summary>True when a group of the control (or of its content's root) holds a state of that name.</summary>
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            foreach (FrameworkElement holder in new[] { control, FirstChild(control) })
            {
                if (holder == null)
                    continue;
                var groups = (IList)holder.GetValue(VisualStateGroupsProperty);
                if (groups == null)
                    continue;
                foreach (VisualStateGroup group in groups)
                    foreach (VisualState state in group.States)
                        if (state.Name == stateName)
                        {
                            group.GoTo(state, holder);
                            return true;
                        }
            }
            return false;
        }

        static FrameworkElement FirstChild(Control control)
        {
            foreach (DependencyObject d in control.TreeChildren)
                return d as FrameworkElement;
            return null;
        }
    }

    public sealed partial class VisualStateGroup : DependencyObject
    {
        readonly Collection<VisualState> states = new Collection<VisualState>();

        public string Name { get; set; }

        public IList States { get { return states; } }

        public VisualState CurrentState { get; private set; }

        internal void GoTo(VisualState state, FrameworkElement scope)
        {
            if (CurrentState != null && CurrentState != state && CurrentState.Storyboard != null)
                CurrentState.Storyboard.Stop();
            CurrentState = state;
            if (state.Storyboard != null)
            {
                if (state.Storyboard.NameScopeOwner == null)
                    state.Storyboard.NameScopeOwner = scope;
                state.Storyboard.Begin();
            }
        }
    }

    public sealed partial class VisualState : DependencyObject
    {
        public string Name { get; set; }

        public Storyboard Storyboard { get; set; }
    }
}
