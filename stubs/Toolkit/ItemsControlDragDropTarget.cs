// Stand-in for the Silverlight Toolkit's ItemsControlDragDropTarget<TItemsControl, TItemContainerType> and
// ItemDragEventArgs (System.Windows.Controls): a content control around an items control that takes item drags.
// Nothing drags here but code; the insertion index is that of the item container under the pointer's source.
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
