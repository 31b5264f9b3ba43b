using System.Collections.Generic;
using System.Windows;
using Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox;

namespace Calbelia.Harmony.Web.Library.Common.Controls.WrapFavoriteChannelListBox
{
    /// <summary>
    /// Items panel of the WrapFavoriteChannelListBox: the favorite channel grid of
    /// FavoriteListBoxItemsPanel, which while an item is dragged over another shows the dragged
    /// item in the hovered slot, the items in between moved up by one slot, and which keeps the
    /// bounds of each slot for the drop target's hit test.
    /// </summary>
    public class WrapFavoriteChannelListBoxItemsPanel : FavoriteListBoxItemsPanel
    {
        public static readonly DependencyProperty AnimateElementsOnDropProperty =
            DependencyProperty.RegisterAttached("AnimateElementsOnDrop", typeof(bool), typeof(WrapFavoriteChannelListBoxItemsPanel), new PropertyMetadata(false));

        public static bool GetAnimateElementsOnDrop(DependencyObject element)
        {
            return (bool)element.GetValue(AnimateElementsOnDropProperty);
        }

        public static void SetAnimateElementsOnDrop(DependencyObject element, bool value)
        {
            element.SetValue(AnimateElementsOnDropProperty, value);
        }

        public WrapFavoriteChannelListBoxItemsPanel()
        {
            HoverItemIndex = -1;
            DraggedItemIndex = -1;
        }

        public bool IsDragOver { get; set; }

        public int HoverItemIndex { get; set; }

        public int DraggedItemIndex { get; set; }

        /// <summary>
        /// True while items move to new slots; nothing is animated here, so it stays false.
        /// </summary>
        public bool IsAnimating { get; private set; }

        /// <summary>
        /// The container index shown in each slot, as of the last arrange.
        /// </summary>
        public List<int> TempPositions { get; private set; }

        /// <summary>
        /// The bounds of each slot, as of the last arrange.
        /// </summary>
        public List<ItemPositionInfo> ItemPositions { get; private set; }

        protected override FavoriteListBoxGridPositionCalculator CreateCalculator(double width, double height)
        {
            FavoriteListBoxGridPositionCalculator calculator = base.CreateCalculator(width, height);
            return new WrapFavoriteListBoxGridPositionCalculator(calculator.PanelWidth, calculator.PanelHeight, ColumnCount, RowCount, ScreenColumns, ScreenRows,
                ScreenMargin, ScreenTopMargin, ScreenBottomMargin, MaxCellWidth, MaxCellHeight, CellPadding) { PageCount = calculator.PageCount };
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            WrapFavoriteListBoxGridPositionCalculator calculator = (WrapFavoriteListBoxGridPositionCalculator)GridCalculator;
            TempPositions = SlotOrder(Children.Count, IsDragOver, DraggedItemIndex, HoverItemIndex);
            ItemPositions = new List<ItemPositionInfo>();
            for (int slot = 0; slot < TempPositions.Count; slot++)
            {
                ItemPositions.Add(calculator.GetItemPositionInfo(slot));
                Point position = calculator.GetPosition(slot);
                Children[TempPositions[slot]].Arrange(new Rect(position.X, position.Y, calculator.CellWidth, calculator.CellHeight));
            }
            SetAnimateElementsOnDrop(this, false);
            return finalSize;
        }

        /// <summary>
        /// The container index for each slot: in order, or, while dragging, with the dragged
        /// container taken out and put in the hovered slot.
        /// </summary>
        public static List<int> SlotOrder(int count, bool isDragOver, int draggedIndex, int hoverIndex)
        {
            List<int> order = new List<int>();
            for (int i = 0; i < count; i++)
                order.Add(i);
            if (isDragOver && draggedIndex >= 0 && draggedIndex < count && hoverIndex >= 0 && hoverIndex < count)
            {
                order.RemoveAt(draggedIndex);
                order.Insert(hoverIndex, draggedIndex);
            }
            return order;
        }
    }
}
