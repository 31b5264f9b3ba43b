// Stand-in for the Silverlight Toolkit's drag and drop events (Microsoft.Windows): the routed events an element
// listens to with AddHandler, their arguments and the allowed effects. Nothing drags here but code.
using System.Windows;

namespace Microsoft.Windows
{
    [System.Flags]
    public enum DragDropEffects { None = 0, Copy = 1, Move = 2, Link = 4, Scroll = -2147483648, All = -2147483645 }

    public delegate void DragEventHandler(object sender, DragEventArgs e);

    public partial class DragEventArgs : RoutedEventArgs
    {
        public DragDropEffects AllowedEffects { get; set; }

        public DragDropEffects Effects { get; set; }

        public bool Handled { get; set; }

        public Point GetPosition(UIElement relativeTo)
        {
            return new Point();
        }
    }

    public static partial class DragDrop
    {
        public static readonly RoutedEvent DragEnterEvent = new RoutedEvent("DragEnter");

        public static readonly RoutedEvent DragOverEvent = new RoutedEvent("DragOver");

        public static readonly RoutedEvent DragLeaveEvent = new RoutedEvent("DragLeave");

        public static readonly RoutedEvent DropEvent = new RoutedEvent("Drop");
    }
}
