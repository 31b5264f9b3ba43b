// Stand-in for Silverlight's ScrollViewer: offsets kept within what can be scrolled; with nothing laid out the
// extent and viewport are those set by code (0 otherwise), so nothing can scroll unless they are.
namespace System.Windows.Controls
{
    public enum ScrollBarVisibility { Disabled = 0, Auto = 1, Hidden = 2, Visible = 3 }

    public sealed partial class ScrollViewer : ContentControl
    {
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyProperty.RegisterAttached("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), new PropertyMetadata(ScrollBarVisibility.Visible));

        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            DependencyProperty.RegisterAttached("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), new PropertyMetadata(ScrollBarVisibility.Disabled));

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        public double HorizontalOffset { get; private set; }

        public double VerticalOffset { get; private set; }

        public double ExtentWidth { get; internal set; }

        public double ExtentHeight { get; internal set; }

        public double ViewportWidth { get; internal set; }

        public double ViewportHeight { get; internal set; }

        public double ScrollableWidth { get { return Math.Max(0.0, ExtentWidth - ViewportWidth); } }

        public double ScrollableHeight { get { return Math.Max(0.0, ExtentHeight - ViewportHeight); } }

        /// <summary>
        /// The offset changes at once here, while Silverlight's ScrollViewer updates
        /// HorizontalOffset and VerticalOffset only after its next layout pass.
        /// </summary>
        public void ScrollToHorizontalOffset(double offset)
        {
            HorizontalOffset = Math.Max(0.0, Math.Min(ScrollableWidth, offset));
        }

        public void ScrollToVerticalOffset(double offset)
        {
            VerticalOffset = Math.Max(0.0, Math.Min(ScrollableHeight, offset));
        }
    }
}
