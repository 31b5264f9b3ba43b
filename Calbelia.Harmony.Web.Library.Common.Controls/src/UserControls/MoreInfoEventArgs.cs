/*
 * Routed event arguments that carry an observable collection of URI strings to handlers.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public class MoreInfoEventArgs : RoutedEventArgs
    {
        public ObservableCollection<string> Uris { get; set; }
    }
}
