// Stand-in for the Silverlight Toolkit's ItemsControlDragDropTarget<TItemsControl, TItemContainerType> and
// ItemDragEventArgs (System.Windows.Controls): a content control around an items control that takes item drags.
// The left button pressed on one of its items control's items starts a drag (ItemDragStarting); released over an
// element inside the target (the host's PluginInput.Drag), the item moves within the items source to the insertion
// index, that of the item container under the pointer's source (ItemDragCompleted, Move); released elsewhere, it
// stays (None).
using System.Collections;
using System.Windows.Input;
using System.Windows.Media;
using DragEventArgs = Microsoft.Windows.DragEventArgs;
using DragDropEffects = Microsoft.Windows.DragDropEffects;

namespace System.Windows.Controls
{
    public partial class ItemDragEventArgs : EventArgs
    {
        public DragDropEffects Effects { get; set; }
    }

    public delegate void ItemDragEventHandler(object sender, ItemDragEventArgs e);

    public abstract partial class ItemsControlDragDropTarget<TItemsControl, TItemContainerType> : ContentControl
        where TItemsControl : ItemsControl
        where TItemContainerType : FrameworkElement
    {
        public event ItemDragEventHandler ItemDragStarting;

        static ItemsControlDragDropTarget<TItemsControl, TItemContainerType> dragging;

        object draggedItem;

        static ItemsControlDragDropTarget()
        {
            PluginInput.Released += over =>
            {
                var target = dragging;
                dragging = null;
                if (target != null)
                {
                    target.Drop(over);
                }
            };
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            var itemsControl = Content as TItemsControl;
            var container = itemsControl == null ? null : GetItemContainerAncestor(itemsControl, e.OriginalSource);
            if (container != null)
            {
                draggedItem = itemsControl.Items[itemsControl.ItemContainerGenerator.IndexFromContainer(container)];
                dragging = this;
                OnItemDragStarting(new ItemDragEventArgs());
            }
        }

        void Drop(UIElement over)
        {
            var itemsControl = Content as TItemsControl;
            var items = itemsControl == null ? null : itemsControl.ItemsSource as IList;
            var args = new ItemDragEventArgs { Effects = DragDropEffects.None };
            DependencyObject inside = over;
            while (inside != null && inside != this)
            {
                inside = VisualTreeHelper.GetParent(inside);
            }
            int from = items == null ? -1 : items.IndexOf(draggedItem);
            if (inside != null && from >= 0)
            {
                int to = GetDropTargetInsertionIndexOverride(itemsControl, new DragEventArgs { OriginalSource = over, Effects = DragDropEffects.Move });
                // the item leaves its place first, so a later insertion index is one less
                to = Math.Min(from < to ? to - 1 : to, items.Count - 1);
                if (to >= 0 && to != from)
                {
                    items.RemoveAt(from);
                    items.Insert(to, draggedItem);
                }
                args.Effects = DragDropEffects.Move;
            }
            draggedItem = null;
            OnItemDragCompleted(args);
        }

        public event ItemDragEventHandler ItemDragCompleted;

        protected virtual void OnItemDragStarting(ItemDragEventArgs eventArgs)
        {
            var handler = ItemDragStarting;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        protected virtual void OnItemDragCompleted(ItemDragEventArgs args)
        {
            var handler = ItemDragCompleted;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnDragEnter(DragEventArgs args)
        {
        }

        protected virtual void OnDragLeave(DragEventArgs args)
        {
        }

        /// <summary>The index of the container under the drag's source, else the end of the items.</summary>
        protected virtual int GetDropTargetInsertionIndexOverride(TItemsControl dropTarget, DragEventArgs args)
        {
            var container = GetItemContainerAncestor(dropTarget, args.OriginalSource);
            return container != null ? dropTarget.ItemContainerGenerator.IndexFromContainer(container) : dropTarget.Items.Count;
        }

        /// <summary>Nothing is drawn, so there is nothing to scroll.</summary>
        protected virtual void ScrollIntoView(TItemsControl itemsControl, TItemContainerType itemContainer)
        {
        }

        /// <summary>The element itself or its nearest parent that is one of the items control's containers.</summary>
        protected TItemContainerType GetItemContainerAncestor(TItemsControl itemsControl, object source)
        {
            for (var element = source as DependencyObject; element != null; element = VisualTreeHelper.GetParent(element))
            {
                var container = element as TItemContainerType;
                if (container != null && itemsControl.ItemContainerGenerator.IndexFromContainer(container) >= 0)
                {
                    return container;
                }
            }
            return null;
        }
    }
}
