/*
 * Lets the user reorder the items of a WrapFavoriteChannelListBox by drag and drop while keeping
 * the indices in RestrictDragDropAtIndices in place. When a drag starts, the list's selected
 * container and its index are recorded and the container is dimmed. While dragging, the
 * insertion-index override maps the pointer to an index and stores it in dropItemIndex and
 * hoverItemIndex. It uses the container under the pointer if there is one, and otherwise the
 * panel's item rectangles. On completion the panel and the moved container are flagged for
 * animation, opacity is restored, the dropped item is selected and the index fields go back to -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows;
using DragEventArgs = Microsoft.Windows.DragEventArgs;
using DragDropEffects = Microsoft.Windows.DragDropEffects;

namespace Calbelia.Harmony.Web.Library.Common.Controls.WrapFavoriteChannelListBox
{
    public class BackgroundImageDragDropTarget : ItemsControlDragDropTarget<WrapFavoriteChannelListBox, ListBoxItem>
    {
        /// <summary>
        /// Indices that can neither start a drag nor accept a drop; a drop aimed at one of them
        /// snaps back to the dragged item's own index. The default list object is held in the
        /// property metadata, so every instance that never sets this property reads that same list.
        /// </summary>
        public static readonly DependencyProperty RestrictDragDropAtIndicesProperty = DependencyProperty.Register(
            "RestrictDragDropAtIndices", typeof (List<int>), typeof (BackgroundImageDragDropTarget),
            new PropertyMetadata(new List<int>()));

        /// <summary>
        /// When false, ScrollIntoView skips the base call, so the dragged container is not brought
        /// into view.
        /// </summary>
        public static readonly DependencyProperty IsScrollableProperty = DependencyProperty.Register(
            "IsScrollable", typeof (bool), typeof (BackgroundImageDragDropTarget), new PropertyMetadata(true));

        private ListBoxItem draggedItem;
        /// <summary>
        /// -1 means no drag is in progress; OnItemDragCompleted restores this value.
        /// </summary>
        private int draggedItemIndex = -1;

        /// <summary>
        /// Last computed drop position, which OnItemDragCompleted selects unless the drop was
        /// cancelled.
        /// </summary>
        private int dropItemIndex = -1;
        /// <summary>
        /// Last index the pointer resolved to, reused while the panel animates or when the pointer
        /// is over empty space inside the source.
        /// </summary>
        private int hoverItemIndex = -1;
        /// <summary>
        /// Cleared at completion; it gates both the animating branch and the final fallback of the
        /// insertion-index override.
        /// </summary>
        private bool isDragOver;
        private bool isDragWithinSource;

        public BackgroundImageDragDropTarget()
        {
            DefaultStyleKey = typeof (BackgroundImageDragDropTarget);
        }

        public List<int> RestrictDragDropAtIndices
        {
            get { return (List<int>) GetValue(RestrictDragDropAtIndicesProperty); }
            set { SetValue(RestrictDragDropAtIndicesProperty, value); }
        }

        public bool IsScrollable
        {
            get { return (bool) GetValue(IsScrollableProperty); }
            set { SetValue(IsScrollableProperty, value);}
        }

        protected WrapFavoriteChannelListBox ListBox
        {
            get { return Content as WrapFavoriteChannelListBox; }
        }

        protected override void OnItemDragStarting(ItemDragEventArgs eventArgs)
        {
            // The dragged item is the list's current selection, not the element under the pointer;
            // if it has no container, draggedItemIndex keeps its previous value, -1 after a
            // completed drag.
            draggedItem = ListBox.ItemContainerGenerator.ContainerFromItem(ListBox.SelectedItem) as ListBoxItem;
            if (draggedItem != null)
            {
                draggedItemIndex = ListBox.ItemContainerGenerator.IndexFromContainer(draggedItem);
                draggedItem.Opacity = 0.3;
            }
            // For a restricted index the base handler is skipped, so no drag begins, and the
            // dimming is undone.
            if (!RestrictDragDropAtIndices.Contains(draggedItemIndex))
            {
                base.OnItemDragStarting(eventArgs);
            }
            else
            {
                draggedItem.Opacity = 1;
            }
        }

        /// <summary>
        ///   Called when dragging over the valid drop target to determine where to place the object.
        /// </summary>
        protected override int GetDropTargetInsertionIndexOverride(WrapFavoriteChannelListBox dropTarget,
            DragEventArgs args)
        {
            // Null when the items host is another panel type; each branch that needs the panel
            // checks for this.
            var wrapGrid = ListBox.GetItemsHost() as WrapFavoriteChannelListBoxItemsPanel;
            
            var itemContainerAncestor = GetItemContainerAncestor(dropTarget, args.OriginalSource);
            if (itemContainerAncestor != null)
            {
                var index = ListBox.ItemContainerGenerator.IndexFromContainer(itemContainerAncestor);

                // While the panel animates, containers are moving under the pointer, so the last
                // hover index is kept to stop the target from jumping.
                if (isDragOver && wrapGrid != null && wrapGrid.IsAnimating)
                {
                    index = hoverItemIndex;
                }
                else if (wrapGrid != null &&  wrapGrid.TempPositions != null)
                {
                    // Converts the container index to its position in the panel's temporary
                    // ordering; IndexOf returns -1 if it is absent.
                    index = wrapGrid.TempPositions.IndexOf(index);
                }

                // Forward move onto an unrestricted target: the insertion goes after the target.
                // For example, dragging index 2 over index 5 stores 5 and returns 6.
                if (draggedItem != null && draggedItemIndex <= index && !RestrictDragDropAtIndices.Contains(draggedItemIndex) && !RestrictDragDropAtIndices.Contains(index))
                {
                    dropItemIndex = index;
                    hoverItemIndex = index;
                    return index + 1;
                }
                // Backward move, or no dragged container: the insertion goes at the target index
                // itself.
                if (!RestrictDragDropAtIndices.Contains(index) && !RestrictDragDropAtIndices.Contains(draggedItemIndex))
                {
                    dropItemIndex = index;
                    hoverItemIndex = index;
                    return index;
                }
                // Restricted target: the drop snaps back to the original index. If only the source
                // is restricted, none of these branches match and the geometric search below runs.
                if (RestrictDragDropAtIndices.Contains(index))
                {
                    dropItemIndex = draggedItemIndex;
                    hoverItemIndex = draggedItemIndex;
                    return draggedItemIndex;
                }
            }


            // The pointer is not over a container, for example over padding between cells, so it
            // is resolved against the panel's item rectangles in panel coordinates.
            if (wrapGrid != null)
            {
                var itemPositions = wrapGrid.ItemPositions;
                var mousePosition = args.GetPosition(wrapGrid);

                // Check if the cursor within item actual bounds.
                var itemPositionInfo =
                    itemPositions.Where(
                        item =>
                        mousePosition.X >= item.XStartPosition && mousePosition.X < item.XEndPosition && mousePosition.Y >= item.YStartPosition &&
                        mousePosition.Y < item.YEndPosition).FirstOrDefault();
                if (itemPositionInfo != null)
                {
                    // A restricted cell under the pointer sends the drop back to the dragged
                    // item's original index.
                    if (RestrictDragDropAtIndices.Contains(itemPositionInfo.Index))
                    {
                        dropItemIndex = draggedItemIndex;
                        hoverItemIndex = draggedItemIndex;
                        return draggedItemIndex;
                    }
                    dropItemIndex = itemPositionInfo.Index;
                    hoverItemIndex = itemPositionInfo.Index;
                    return dropItemIndex;
                }

                // Check if the cursor position is to the left of the actual item bounds.
                itemPositionInfo =
                    itemPositions.Where(
                        item =>
                        mousePosition.X <= item.XStartPosition && mousePosition.Y >= item.YStartPosition &&
                        mousePosition.Y < item.YEndPosition).OrderBy(item => item.Index).FirstOrDefault();
                // Left of the items in the pointer's row band: the lowest index in that row is
                // chosen, which is the row's first item.
                if (itemPositionInfo != null)
                {
                    dropItemIndex = itemPositionInfo.Index;
                    hoverItemIndex = itemPositionInfo.Index;
                    return dropItemIndex;
                }

                // Check if the cursor position is to the right of the actual item bounds.
                itemPositionInfo =
                    itemPositions.Where(
                        item =>
                        mousePosition.X >= item.XEndPosition && mousePosition.Y >= item.YStartPosition &&
                        mousePosition.Y < item.YEndPosition).OrderByDescending(item => item.Index).FirstOrDefault();
                // Right of items in the row band: the highest index is chosen, which is the row's
                // last item.
                if (itemPositionInfo != null)
                {
                    dropItemIndex = itemPositionInfo.Index;
                    hoverItemIndex = itemPositionInfo.Index;
                    return dropItemIndex;
                }

                // Check if the cursor position is to the top of the actual item bounds.
                itemPositionInfo =
                    itemPositions.Where(
                        item =>
                        mousePosition.Y <= item.YStartPosition && mousePosition.X >= item.XStartPosition &&
                        mousePosition.X < item.XEndPosition).OrderBy(item => item.Index).FirstOrDefault();
                // Above items in the pointer's column band: the lowest index in that column is
                // chosen.
                if (itemPositionInfo != null)
                {
                    dropItemIndex = itemPositionInfo.Index;
                    hoverItemIndex = itemPositionInfo.Index;
                    return dropItemIndex;
                }


                // Check if the cursor position is to the bottom of the actual item bounds.

                itemPositionInfo =
                       itemPositions.Where(
                           item =>
                           mousePosition.Y >= item.YStartPosition && mousePosition.X >= item.XStartPosition &&
                           mousePosition.X < item.XEndPosition).OrderByDescending(item => item.Index).FirstOrDefault();
                // Items in the column band whose top is at or above the pointer: the highest index
                // among them is chosen.
                if (itemPositionInfo != null)
                {
                    dropItemIndex = itemPositionInfo.Index;
                    hoverItemIndex = itemPositionInfo.Index;
                    return dropItemIndex;
                }
            }

            // No rectangle matched. Outside the source the drop reverts to the original index;
            // inside it, the last hover index is kept.
            if (isDragOver && wrapGrid != null)
            {
                if (!isDragWithinSource)
                {
                    dropItemIndex = draggedItemIndex;
                    hoverItemIndex = draggedItemIndex;
                }
                else
                {
                    dropItemIndex = hoverItemIndex;
                }
                return dropItemIndex;
            }

            // No panel, or isDragOver is false: the drop reverts to the original index.
            hoverItemIndex = draggedItemIndex;
            dropItemIndex = draggedItemIndex;
            return draggedItemIndex;
        }


        /// <summary>
        ///   Called when the <see cref = "P:System.Windows.Controls.ContentControl.Content" /> property has changed.
        /// </summary>
        /// <param name = "oldContent">The old Content value.</param>
        /// <param name = "newContent">The new Content value.</param>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
        }

        /// <summary>
        ///   Called when a drop has been handled.
        /// </summary>
        protected override void OnItemDragCompleted(ItemDragEventArgs args)
        {
            // Stays -1 when no drag was recorded, so the selection check below leaves the
            // selection unchanged.
            int itemIndexToSelect = -1;
            if (draggedItemIndex >= 0)
            {
                // A cancelled drop (Effects None) or one with no computed position selects the
                // original index again.
                itemIndexToSelect = dropItemIndex == -1 || args.Effects == DragDropEffects.None
                                        ? draggedItemIndex
                                        : dropItemIndex;
                // May be null if the container at the new index has not been generated; the else
                // branch then animates the original container instead.
                var selectedItem = ListBox.ItemContainerGenerator.ContainerFromIndex(itemIndexToSelect) as ListBoxItem;
                var wrapGrid = ListBox.GetItemsHost() as WrapFavoriteChannelListBoxItemsPanel;

                if (wrapGrid != null)
                {
                    // Clears the panel's drag visuals and asks it to animate elements on the next
                    // layout pass.
                    WrapFavoriteChannelListBoxItemsPanel.SetAnimateElementsOnDrop(wrapGrid, true);
                    wrapGrid.IsDragOver = false;
                    wrapGrid.HoverItemIndex = -1;
                    wrapGrid.DraggedItemIndex = -1;
                }

                ListBox.IsDragInProgress = true;
                // Records the vertical scroll offset before the items move.
                ListBox.PreviousScrollValue = ListBox.InternalScrollViewer.VerticalOffset;

                if (selectedItem != null)
                {
                    WrapFavoriteChannelListBox.SetAnimateItem(selectedItem, true);
                    // Stores the old index so the animation can start from the item's previous
                    // place.
                    WrapFavoriteChannelListBox.SetPreviousIndex(selectedItem, draggedItemIndex);
                    selectedItem.Opacity = 1;
                    wrapGrid.InvalidateMeasure();
                }
                else
                {
                    var prevSelectedItem =
                        ListBox.ItemContainerGenerator.ContainerFromIndex(draggedItemIndex) as ListBoxItem;
                    if (prevSelectedItem != null)
                    {
                        WrapFavoriteChannelListBoxItemsPanel.SetAnimateElementsOnDrop(ListBox.GetItemsHost(), true);
                        WrapFavoriteChannelListBox.SetAnimateItem(prevSelectedItem, true);
                        prevSelectedItem.Opacity = 1;
                        wrapGrid.InvalidateMeasure();
                    }
                }
            }

            // The selection is applied after the base completion handling.
            base.OnItemDragCompleted(args);

            // The selection changes only for an in-range index that differs from the current one.
            // For example, with 7 items, 6 is selected but 7 leaves the selection as it is.
            ListBox.SelectedIndex = ListBox.SelectedIndex != itemIndexToSelect && itemIndexToSelect >= 0 &&
                                    itemIndexToSelect < ListBox.Items.Count
                                        ? itemIndexToSelect
                                        : ListBox.SelectedIndex;
            // Reset so the next drag starts clean; isDragWithinSource is kept, since enter and
            // leave events maintain it.
            hoverItemIndex = -1;
            dropItemIndex = -1;
            draggedItemIndex = -1;
            isDragOver = false;
        }

        protected override void ScrollIntoView(WrapFavoriteChannelListBox itemsControl, ListBoxItem itemContainer)
        {
            
            if (IsScrollable)
            {
                base.ScrollIntoView(itemsControl, itemContainer);
            }
        }

        protected override void OnDragLeave(DragEventArgs args)
        {
            base.OnDragLeave(args);
            // Read by the insertion-index fallback to choose between reverting and keeping the
            // hover index.
            isDragWithinSource = false;
        }

        protected override void OnDragEnter(DragEventArgs args)
        {
            base.OnDragEnter(args);
            isDragWithinSource = true;
        }
    }
}
