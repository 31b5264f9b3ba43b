/*
 * Extension helpers that search the visual tree up or down by type or by name, plus small
 * collection, hashing, formatting and validation conveniences. Upward searches call
 * VisualTreeHelper.GetParent recursively and end when the parent is null or is not a
 * FrameworkElement. Downward searches enumerate children through GetVisualChildren, and
 * GetLogicalChildrenOfType and GetChildrenOfType are built on it. The three validation helpers
 * share state through the element's Tag binding. SetValidation must run first, so that
 * RaiseValidationError and ClearValidationError find a binding expression whose data item is a
 * FrameworkElementValidator.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Common.Utils;

namespace Calbelia.Harmony.Web.Library.Common
{
    public static class ExtensionMethods
    {

        /// <summary>
        /// The element itself counts as a match, so the search starts at the element and not at its
        /// parent. When GetParent returns null or a non-FrameworkElement, the recursive call gets
        /// null and returns null at the first check.
        /// </summary>
        public static FrameworkElement GetParentOfType(this FrameworkElement element, Type parentType)
        {
            if (element == null) return null;

            // IsAssignableFrom lets derived types match, so asking for Control finds a Button.
            if (parentType.IsAssignableFrom(element.GetType()))
                return element;
            else
                return (VisualTreeHelper.GetParent(element) as FrameworkElement).GetParentOfType(parentType);
        }

        /// <summary>
        /// Unlike GetParentOfType, this starts at the parent, so the element's own name is never
        /// compared. Names are compared ordinally and case-sensitively.
        /// </summary>
        public static FrameworkElement GetNamedParent(this FrameworkElement element, string parentName)
        {
            if (element == null || string.IsNullOrEmpty(parentName)) return null;

            FrameworkElement elementManager = VisualTreeHelper.GetParent(element) as FrameworkElement;

            if (elementManager != null && !string.IsNullOrEmpty(elementManager.Name) && string.Equals(elementManager.Name, parentName))
            {
                return elementManager;
            }
            else
            {
                // At the root, elementManager is null, and the extension call on null returns null
                // from the first check, which ends the climb.
                return elementManager.GetNamedParent(parentName);
            }
        }

        /// <summary>
        /// Searches all descendants depth-first, not only direct children. Each child is compared
        /// before the search descends into it, and the first match found wins.
        /// </summary>
        public static FrameworkElement GetNamedImmediateChild(this FrameworkElement element, string childName)
        {
            if (element == null || string.IsNullOrEmpty(childName)) return null;

            foreach (var child in GetVisualChildren(element))
            {
                FrameworkElement parent = child as FrameworkElement;
                if (parent != null && parent.Name == childName)
                    return parent;

                // A child that is not a FrameworkElement becomes null here, and the call returns
                // null at once.
                parent = (child as FrameworkElement).GetNamedImmediateChild(childName);
                if (parent != null)
                    return parent;
            }
            return null;
        }

        /// <summary>
        /// Every element GetLogicalChildrenOfType yields already matches childType, so the first
        /// one is added and the method returns. The list gains at most one element per call, and
        /// nothing when there is no match or element is null.
        /// </summary>
        public static void GetChildrenOfType(this FrameworkElement element, Type childType, List<FrameworkElement> foundChildren)
        {
            var immediateChildren = element.GetLogicalChildrenOfType(childType);

            foreach (var child in immediateChildren)
            {
                if (childType.IsAssignableFrom(child.GetType()))
                {
                    foundChildren.Add(child);
                    return;
                }

                child.GetChildrenOfType(childType, foundChildren);
            }
        }

        /// <summary>
        /// Finds all logical elements of the specified type using depth-first iteration.
        /// </summary>
        public static IEnumerable<FrameworkElement> GetLogicalChildrenOfType(this FrameworkElement parent, Type childType)
        {
            if (parent == null)
                yield break;

            // Side effect: the parent gets a GUID name if it has none.
            EnsureName(parent);

            // A stack pops the last-pushed child first, so siblings are visited in reverse index
            // order.
            var queue = new Stack<FrameworkElement>(parent.GetVisualChildren().OfType<FrameworkElement>());
            while (queue.Count > 0)
            {
                FrameworkElement current = queue.Pop();
                if (childType.IsAssignableFrom(current.GetType()))
                {
                    yield return current;
                    // A match is not descended into, so a ScrollViewer nested inside a matching
                    // ScrollViewer is never yielded.
                    continue;
                }
                foreach (var child in current.GetVisualChildren().OfType<FrameworkElement>())
                {
                    queue.Push(child);
                }
            }
        }

        /// <summary>
        /// Lazily yields the direct visual children by index. The count is read once, before the
        /// first child is yielded.
        /// </summary>
        internal static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject parent)
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(parent, i);
            }
        }

        /// <summary>
        /// An existing name is kept, and only a null or empty name is replaced.
        /// </summary>
        internal static void EnsureName(FrameworkElement element)
        {
            if (string.IsNullOrEmpty(element.Name))
            {
                element.Name = Guid.NewGuid().ToString();
            }
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> col)
        {
            return new ObservableCollection<T>(col);
        }

        /// <summary>
        /// Computes the hash of the input. Returns an empty string if input is null or empty
        /// </summary>
        public static string ComputeHash(this string input)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;
            return EncryptionUtils.ComputeHash(input);
        }
    

        /// <summary>
        /// Binds the element's Tag to a new validator holding the message; RaiseValidationError
        /// shows it and ClearValidationError takes it away.
        /// </summary>
        public static void SetValidation(this FrameworkElement frameworkElement, string message)
        {
            // TwoWay lets UpdateSource push into the validator. ValidatesOnExceptions turns an
            // exception from that write into a validation error, and NotifyOnValidationError
            // raises BindingValidationError for it.
            var binding = new Binding("ValidationTarget")
            {
                Source = new FrameworkElementValidator(message),
                Mode = BindingMode.TwoWay,
                ValidatesOnExceptions = true,
                NotifyOnValidationError = true
            };
            // This replaces whatever value or binding Tag held before.
            frameworkElement.SetBinding(FrameworkElement.TagProperty, binding);
        }

        /// <summary>
        /// Does nothing on an element that SetValidation was not called on.
        /// </summary>
        public static void RaiseValidationError(this FrameworkElement frameworkElement)
        {
            // The cast below assumes this binding came from SetValidation; a Tag binding to any
            // other source makes it throw.
            BindingExpression exp = frameworkElement.GetBindingExpression(FrameworkElement.TagProperty);
            if (exp != null)
            {
                ((FrameworkElementValidator)exp.DataItem).ShowErrorMessage = true;
                // Writing back to the source is what makes the validation pipeline re-evaluate
                // with the flag just set.
                exp.UpdateSource();
            }
        }

        /// <summary>
        /// Mirrors RaiseValidationError with the flag false, so the next source update no longer
        /// reports the error.
        /// </summary>
        public static void ClearValidationError(this FrameworkElement frameworkElement)
        {
            BindingExpression exp = frameworkElement.GetBindingExpression(FrameworkElement.TagProperty);
            if (exp != null)
            {
                ((FrameworkElementValidator)exp.DataItem).ShowErrorMessage = false;
                exp.UpdateSource();
            }
        }

        /// <summary>
        /// Runs the action on each item, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> col, Action<T> action)
        {
            // Runs eagerly, unlike LINQ operators; an exception from the action stops the loop at
            // that item.
            foreach (T item in col)
            {
                action(item);
            }
        }

        /// <summary>
        /// The format string with its placeholders filled, as string.Format does.
        /// </summary>
        public static string StringFormat(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
