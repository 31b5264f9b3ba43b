// Stand-in for Silverlight's VisualTreeHelper.GetOpenPopups: the popups (and so the child windows) open now.
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace System.Windows.Media
{
    public static partial class VisualTreeHelper
    {
        public static IEnumerable<Popup> GetOpenPopups()
        {
            lock (Popup.Open)
                return Popup.Open.ToArray();
        }
    }
}
