/*
 * Shows the associated element only while its enclosing ListBoxItem is the selected item of the
 * nearest ListBox, and collapses it otherwise. Attaching only subscribes to Loaded; on Loaded the
 * behaviour walks up the visual tree to find the ListBoxItem, which is then cached, and from it
 * the ListBox, which is searched again on every access. It then evaluates visibility once and
 * again on every SelectionChanged. If no ListBox is found at load time, no handler is attached and
 * the element keeps whatever visibility it had.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Behaviours
{
    public class ActivitySelectedItemBehaviour : Behavior<FrameworkElement>
    {
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Checking for the ListBox before subscribing avoids a null reference, but it also
            // means an element outside any ListBox is never re-evaluated.
            if (ListBoxElement != null)
            {
                SelectActivity();
                ListBoxElement.SelectionChanged += ListBoxElement_SelectionChanged;
            }
        }

        void ListBoxElement_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectActivity();
        }

        private void SelectActivity()
        {
            if (ListBoxElement != null && ListBoxElement.Items.Count > 0)
            {
                // With nothing selected, the first item counts as selected. For example, with
                // three items and no selection, only the element inside the first item's container
                // is shown. ContainerFromItem returns null when no container exists for that item,
                // and the element is then collapsed.
                DependencyObject selectedContainer = ListBoxElement.ItemContainerGenerator.ContainerFromItem(ListBoxElement.SelectedItem ?? ListBoxElement.Items[0]);
                if (selectedContainer != null && selectedContainer.Equals(ListBoxItemElement))
                {
                    this.AssociatedObject.Visibility = Visibility.Visible;
                    return;
                }
                else
                {
                    this.AssociatedObject.Visibility = Visibility.Collapsed;
                    return;
                }
            }

            // Reached when no ListBox is found or the ListBox has no items.
            this.AssociatedObject.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            if (this.AssociatedObject != null)
            {
                // The visual-tree walks need the element to be in the tree, so the first
                // evaluation waits for Loaded rather than running here.
                this.AssociatedObject.Loaded += AssociatedObject_Loaded;
            }
        }
        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>Override this to unhook functionality from the AssociatedObject.</remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();
        }

        /// <summary>
        /// Caches the found container. A failed lookup leaves this null, so the walk is repeated on
        /// the next access.
        /// </summary>
        ListBoxItem listBoxItem;

        public ListBoxItem ListBoxItemElement
        {
            get
            {
                if (listBoxItem != null)
                {
                    return listBoxItem;
                }

                FrameworkElement e = this.AssociatedObject;
                FrameworkElement parent = this.AssociatedObject;

                while (e != null)
                {
                    // The walk stops when the parent is missing or is not a FrameworkElement,
                    // because the `as` cast yields null.
                    e = VisualTreeHelper.GetParent(e) as FrameworkElement;
                    if (e != null && e is ListBoxItem)
                    {
                        parent = e;
                        break;
                    }
                }
                // If no ancestor matched, parent is still the associated object, so the result is
                // null unless that object is itself a ListBoxItem.
                listBoxItem = parent as ListBoxItem;
                return listBoxItem;
            }
        }

        private ListBox ListBoxElement
        {
            get
            {
                // The search starts from the item, so a missing item gives a null ListBox.
                FrameworkElement e = ListBoxItemElement;
                FrameworkElement parent = ListBoxItemElement;

                while (e != null)
                {
                    e = VisualTreeHelper.GetParent(e) as FrameworkElement;
                    if (e != null && e is ListBox)
                    {
                        parent = e;
                        break;
                    }
                }

                return parent as ListBox;
            }
        }
    }

}
