/*
 * Extension methods that search the Silverlight visual tree through VisualTreeHelper.
 * FindChildOfType walks down depth-first to the first descendant whose type is exactly T, and
 * FindParentOfType climbs the parent chain to the nearest ancestor assignable to T.
 */
using System.Windows;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public static class SilverlightControlExtensions
    {
        public static T FindChildOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int index = 0; index < VisualTreeHelper.GetChildrenCount(element); index++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, index);
                // Exact type equality, so a subclass of T is not matched here, unlike
                // FindParentOfType, which uses is.
                if (child.GetType() == typeof(T))
                {
                    return (T)child;
                }

                // Depth-first: this child's whole subtree is searched before its next sibling, so
                // a deep match under an earlier child wins over a direct later child.
                T descendant = FindChildOfType<T>(child);
                if (descendant != null)
                {
                    return descendant;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Returns object rather than T, so callers must cast; returns null when no ancestor is
        /// assignable to T.
        /// </summary>
        public static object FindParentOfType<T>(this DependencyObject element) where T : class
        {
            DependencyObject parent = VisualTreeHelper.GetParent(element);
            if (parent == null)
            {
                return null;
            }

            if (parent is T)
            {
                return parent as T;
            }

            return FindParentOfType<T>(parent);
        }
    }
}
