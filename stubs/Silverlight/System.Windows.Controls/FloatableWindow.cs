// Stand-in for the FloatableWindow control (the Silverlight Toolkit's ChildWindow made non-modal, shown
// inside a given layout root): Show puts the window into ParentLayoutRoot's children, Close takes it out
// and raises Closed. Nothing is drawn.
using System;
using System.Windows;

namespace System.Windows.Controls
{
    public partial class FloatableWindow : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(FloatableWindow), null);

        public event EventHandler Closed;

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>The panel the window is shown in.</summary>
        public Panel ParentLayoutRoot { get; set; }

        public void Show()
        {
            Visibility = Visibility.Visible;
            if (ParentLayoutRoot != null && !ParentLayoutRoot.Children.Contains(this))
                ParentLayoutRoot.Children.Add(this);
        }

        public void Close()
        {
            if (ParentLayoutRoot != null)
                ParentLayoutRoot.Children.Remove(this);
            EventHandler h = Closed;
            if (h != null)
                h(this, EventArgs.Empty);
        }
    }
}
