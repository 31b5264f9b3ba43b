// The host's side of the user's keyboard and mouse, which the plug-in raises on the element under them: a key
// pressed with its modifiers held (KeyDown, then KeyUp, each going up from the element until handled), and a
// right click (MouseRightButtonDown going up the same way); a left click on an element that is no button
// (MouseLeftButtonDown, then MouseLeftButtonUp, going up the same way); a drag: the left button pressed on an element and
// released over another (where a drag-and-drop manager drops what it drags).
namespace System.Windows.Input
{
    public static class PluginInput
    {
        public static void Press(UIElement element, Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            Keyboard.Modifiers = modifiers;
            try
            {
                var down = new KeyEventArgs { Key = key, OriginalSource = element };
                for (UIElement e = element; e != null && !down.Handled; e = e.TreeParent as UIElement)
                    e.RaiseKeyDown(down);
                var up = new KeyEventArgs { Key = key, OriginalSource = element };
                for (UIElement e = element; e != null && !up.Handled; e = e.TreeParent as UIElement)
                    e.RaiseKeyUp(up);
            }
            finally
            {
                Keyboard.Modifiers = ModifierKeys.None;
            }
        }

        /// <summary>The left button released over an element, after a drag.</summary>
        internal static event Action<UIElement> Released;

        public static void Drag(UIElement source, UIElement over)
        {
            var args = new MouseButtonEventArgs { OriginalSource = source };
            for (UIElement e = source; e != null && !args.Handled; e = e.TreeParent as UIElement)
                e.RaiseMouseLeftButtonDown(args);
            Released?.Invoke(over);
        }

        public static void LeftClick(UIElement element)
        {
            var down = new MouseButtonEventArgs { OriginalSource = element };
            for (UIElement e = element; e != null && !down.Handled; e = e.TreeParent as UIElement)
                e.RaiseMouseLeftButtonDown(down);
            var up = new MouseButtonEventArgs { OriginalSource = element };
            for (UIElement e = element; e != null && !up.Handled; e = e.TreeParent as UIElement)
                e.RaiseMouseLeftButtonUp(up);
        }

        public static void RightClick(UIElement element)
        {
            var args = new MouseButtonEventArgs { OriginalSource = element };
            for (UIElement e = element; e != null && !args.Handled; e = e.TreeParent as UIElement)
                e.RaiseMouseRightButtonDown(args);
        }
    }
}
