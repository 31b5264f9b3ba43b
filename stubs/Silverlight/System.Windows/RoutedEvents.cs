// Stand-in for Silverlight's System.Windows.RoutedEventArgs and RoutedEventHandler.
using System;

namespace System.Windows
{
    public partial class RoutedEventArgs : EventArgs
    {
        /// <summary>
        /// Silverlight sets this to the element the event began on; RaiseEvent here leaves it as
        /// the caller gave it.
        /// </summary>
        public object OriginalSource { get; internal set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}
