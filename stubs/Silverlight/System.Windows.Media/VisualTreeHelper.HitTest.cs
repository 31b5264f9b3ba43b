// Stands in for Silverlight's VisualTreeHelper hit testing: nothing is drawn, so no element is under any point.
using System.Collections.Generic;

namespace System.Windows.Media
{
    public static partial class VisualTreeHelper
    {
        public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point intersectingPoint, UIElement subtree)
        {
            return new List<UIElement>();
        }
    }
}
