// Stand-in for Silverlight's Control (continued): the On... input methods, run before the element's events.
using System.Windows.Input;

namespace System.Windows.Controls
{
    public partial class Control
    {
        /// <summary>
        /// This stub has only these eight On methods; Silverlight's Control also has others, such
        /// as OnMouseLeftButtonUp, OnMouseWheel and OnLostMouseCapture.
        /// </summary>
        protected virtual void OnKeyDown(KeyEventArgs e) { }
        protected virtual void OnKeyUp(KeyEventArgs e) { }
        protected virtual void OnMouseEnter(MouseEventArgs e) { }
        protected virtual void OnMouseLeave(MouseEventArgs e) { }
        protected virtual void OnMouseMove(MouseEventArgs e) { }
        protected virtual void OnMouseLeftButtonDown(MouseButtonEventArgs e) { }
        protected virtual void OnGotFocus(RoutedEventArgs e) { }
        protected virtual void OnLostFocus(RoutedEventArgs e) { }

        internal override void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); base.RaiseKeyDown(e); }
        internal override void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); base.RaiseKeyUp(e); }
        internal override void RaiseMouseEnter(MouseEventArgs e) { OnMouseEnter(e); base.RaiseMouseEnter(e); }
        internal override void RaiseMouseLeave(MouseEventArgs e) { OnMouseLeave(e); base.RaiseMouseLeave(e); }
        internal override void RaiseMouseMove(MouseEventArgs e) { OnMouseMove(e); base.RaiseMouseMove(e); }
        internal override void RaiseMouseLeftButtonDown(MouseButtonEventArgs e) { OnMouseLeftButtonDown(e); base.RaiseMouseLeftButtonDown(e); }
        internal override void RaiseGotFocus(RoutedEventArgs e) { OnGotFocus(e); base.RaiseGotFocus(e); }
        internal override void RaiseLostFocus(RoutedEventArgs e) { OnLostFocus(e); base.RaiseLostFocus(e); }

    }
}
