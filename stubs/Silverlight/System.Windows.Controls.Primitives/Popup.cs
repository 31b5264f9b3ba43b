// Stand-in for Silverlight's Popup: holds its child (the popup is the child's parent) and offsets; opening and
// closing raise Opened and Closed.
namespace System.Windows.Controls.Primitives
{
    public sealed partial class Popup : FrameworkElement
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(Popup), new PropertyMetadata(false, OnIsOpenChanged));

        public static readonly DependencyProperty ChildProperty =
            DependencyProperty.Register("Child", typeof(UIElement), typeof(Popup), new PropertyMetadata(null, OnChildChanged));

        /// <summary>
        /// In this stub the offsets only hold their values, because nothing is drawn. In
        /// Silverlight, HorizontalOffset and VerticalOffset move the popup's content away from
        /// where it would otherwise be placed.
        /// </summary>
        public static readonly DependencyProperty HorizontalOffsetProperty =
            DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(Popup), new PropertyMetadata(0.0));

        public static readonly DependencyProperty VerticalOffsetProperty =
            DependencyProperty.Register("VerticalOffset", typeof(double), typeof(Popup), new PropertyMetadata(0.0));

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public UIElement Child
        {
            get { return (UIElement)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

        public double HorizontalOffset
        {
            get { return (double)GetValue(HorizontalOffsetProperty); }
            set { SetValue(HorizontalOffsetProperty, value); }
        }

        public double VerticalOffset
        {
            get { return (double)GetValue(VerticalOffsetProperty); }
            set { SetValue(VerticalOffsetProperty, value); }
        }

        public event EventHandler Opened;

        public event EventHandler Closed;

        /// <summary>The popups open now, in the order they opened (VisualTreeHelper.GetOpenPopups).</summary>
        internal static readonly System.Collections.Generic.List<Popup> Open = new System.Collections.Generic.List<Popup>();

        static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var popup = (Popup)d;
            popup.RemoveLogicalChild(e.OldValue);
            popup.AddLogicalChild(e.NewValue);
        }

        static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var popup = (Popup)d;
            lock (Open)
            {
                if ((bool)e.NewValue)
                    Open.Add(popup);
                else
                    Open.Remove(popup);
            }
            var handler = (bool)e.NewValue ? popup.Opened : popup.Closed;
            if (handler != null)
            {
                handler(popup, EventArgs.Empty);
            }
        }
    }
}
