// Stand-in for Silverlight's mouse input: MouseEventArgs (GetPosition), MouseButtonEventArgs, MouseWheelEventArgs
// and their handlers. No mouse is attached, so these are raised only by code.
namespace System.Windows.Input
{
    public partial class MouseEventArgs : RoutedEventArgs
    {
        public MouseEventArgs() { }

        public MouseEventArgs(Point position)
        {
            Position = position;
        }

        internal Point Position { get; private set; }

        /// <summary>The position relative to the element; with nothing laid out, relative positions equal the position.</summary>
        public Point GetPosition(UIElement relativeTo)
        {
            return Position;
        }
    }

    public sealed partial class MouseButtonEventArgs : MouseEventArgs
    {
        public MouseButtonEventArgs() { }

        public MouseButtonEventArgs(Point position) : base(position) { }

        public bool Handled { get; set; }

        public int ClickCount { get; set; }
    }

    public sealed partial class MouseWheelEventArgs : MouseEventArgs
    {
        public MouseWheelEventArgs(int delta)
        {
            Delta = delta;
        }

        public int Delta { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);
}
