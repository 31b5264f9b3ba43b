/*
 * Extension methods that search the Silverlight visual tree through VisualTreeHelper: one looks
 * down through descendants, the other up through ancestors, and each returns null when nothing
 * matches.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
namespace Calbelia.Harmony.Web.Library.Controls.Extensions
{
    public static class SilverlightControlExtensions
    {
        /// <summary>
        /// Depth-first search in which each child's whole subtree is searched before its next
        /// sibling; the match is on the exact runtime type, so subclasses of T are skipped.
        /// </summary>
        public static T FindChildOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int childControlIndex = 0; childControlIndex < VisualTreeHelper.GetChildrenCount(element); childControlIndex++)
            {
                DependencyObject childControl = VisualTreeHelper.GetChild(element, childControlIndex);

                // Check if the required type of control has been found.
                if (childControl.GetType() == typeof(T))
                {
                    return (T)(object) childControl;
                }

                // Find child elements' children.
                T requiredControl = FindChildOfType<T>(childControl);

                // Null means this child's subtree had no match, so the loop moves on to the next
                // sibling.
                if (requiredControl != null)
                {
                    return requiredControl;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts at the parent, so the element itself is never returned; the `is` test accepts
        /// subclasses of T.
        /// </summary>
        public static Object FindParentOfType<T>(this DependencyObject element) where T : class
        {
            DependencyObject parent = VisualTreeHelper.GetParent(element);

            if (parent != null)
            {
                if (parent is T)
                {
                    return parent as T;
                }
                else
                {
                    return FindParentOfType<T>(parent);
                }
            }

            return null;
        }
    }
}
