/*
 * Routed event arguments with a settable OriginalSource that hides the inherited one.
 */
using System.Windows;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class TextModifiedEventArgs : RoutedEventArgs
    {
        public object OriginalSource { get; set; }
    }
}
