// Stand-in for Silverlight's UIElement (continued): the keyboard, mouse and focus events. Nothing raises them
// but code (no keyboard or mouse is attached), through the Raise... methods; a Control's On... methods run first.
using System.Windows.Input;

namespace System.Windows
{
    public partial class UIElement
    {
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseEventHandler MouseMove;
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseButtonEventHandler MouseRightButtonDown;
        public event MouseWheelEventHandler MouseWheel;
        public event RoutedEventHandler GotFocus;
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// Each Raise method reaches only this element's own handlers and ignores Handled, whereas
        /// in Silverlight the key, button, wheel, move and focus events bubble on to the parent
        /// elements.
        /// </summary>
        internal virtual void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        internal virtual void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        internal virtual void RaiseMouseEnter(MouseEventArgs e) { if (MouseEnter != null) MouseEnter(this, e); }
        internal virtual void RaiseMouseLeave(MouseEventArgs e) { if (MouseLeave != null) MouseLeave(this, e); }
        internal virtual void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal virtual void RaiseMouseLeftButtonDown(MouseButtonEventArgs e) { if (MouseLeftButtonDown != null) MouseLeftButtonDown(this, e); RaiseEvent(MouseLeftButtonDownEvent, e); }
        public static readonly RoutedEvent MouseLeftButtonDownEvent = new RoutedEvent("MouseLeftButtonDown");
        internal virtual void RaiseMouseLeftButtonUp(MouseButtonEventArgs e) { if (MouseLeftButtonUp != null) MouseLeftButtonUp(this, e); }
        internal virtual void RaiseMouseRightButtonDown(MouseButtonEventArgs e) { if (MouseRightButtonDown != null) MouseRightButtonDown(this, e); }
        internal virtual void RaiseMouseWheel(MouseWheelEventArgs e) { if (MouseWheel != null) MouseWheel(this, e); }
        internal virtual void RaiseGotFocus(RoutedEventArgs e) { if (GotFocus != null) GotFocus(this, e); }
        internal virtual void RaiseLostFocus(RoutedEventArgs e) { if (LostFocus != null) LostFocus(this, e); }
    }
}
