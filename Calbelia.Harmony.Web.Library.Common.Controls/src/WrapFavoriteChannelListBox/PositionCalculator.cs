/*
 * Computes where grid cells sit in a paged wrap layout, where every ScreenColumns columns form one
 * screen-width page. GetPosition gives a cell's top-left point. GetItemPositionInfo gives an
 * index's hit rectangle, which the drag target tests with inclusive start and exclusive end
 * bounds.
 */
using System.Windows;

using Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox;

namespace Calbelia.Harmony.Web.Library.Common.Controls.WrapFavoriteChannelListBox
{
    /// <summary>
    /// Hit rectangle for the item at Index, in the same coordinates as GetPosition.
    /// </summary>
    public class ItemPositionInfo
    {
        public double XStartPosition { get; set; }
        public double XEndPosition { get; set; }
        public int Index { get; set; }
        public double YStartPosition { get; set; }
        public double YEndPosition { get; set; }
    }

    public class WrapFavoriteListBoxGridPositionCalculator : FavoriteListBoxGridPositionCalculator
    {
        public WrapFavoriteListBoxGridPositionCalculator(double panelWidth, double panelHeight, int columnCount, int rowCount, int screenColumns, int screenRows, int screenMargin, int screenTopMargin, int screenBottomMargin, double maxCellWidth, double maxCellHeight, int cellPadding) : base(panelWidth, panelHeight, columnCount, rowCount, screenColumns, screenRows, screenMargin, screenTopMargin, screenBottomMargin, maxCellWidth, maxCellHeight, cellPadding)
        {}

        public override Point GetPosition(int cellColumn, int cellRow)
        {
            // The integer division already floors. For example, with ScreenColumns 4, column 9
            // lies on page 2 at column 1 of that page.
            var page = System.Convert.ToInt32(System.Math.Floor((double)(cellColumn / ScreenColumns)));
            // With CellPadding 10, CellWidth 100 and ScreenMargin 20, column 9 gives 5 + 100 + 20
            // + 2 × screen width + 20. Here 5 is half the padding and 20 is the padding for two
            // columns.
            double x = (CellPadding > 0 ? CellPadding /2 : CellPadding ) + ((cellColumn % ScreenColumns) * CellWidth) + (CellPadding * ((cellColumn % ScreenColumns)+1)) +  (page * GetScreenWidth()) + ScreenMargin ;
            // Rows never page, so y grows by one cell plus one padding per row.
            double y = ScreenTopMargin + (cellRow * CellHeight) + (CellPadding *  cellRow) ;
            return new Point(x, y);
        }

        public ItemPositionInfo GetItemPositionInfo(int index)
        { 
            var cell = GetCellFromCellIndex(index);
            var cellColumn = cell.Column;
            var cellRow = cell.Row;

            var itemPositionInfo = new ItemPositionInfo { Index = index };

            int page = System.Convert.ToInt32(System.Math.Floor((double)(cellColumn / ScreenColumns)));
            // CellPadding is an int, so halving truncates: a padding of 5 gives an offset of 2.
            int offset = (CellPadding > 0 ? CellPadding / 2 : CellPadding);

            itemPositionInfo.XStartPosition = offset + ((cellColumn % ScreenColumns) * CellWidth) + (CellPadding * ((cellColumn % ScreenColumns) + 1)) + (page * GetScreenWidth()) +
                                           ScreenMargin;
            
            // Width is cell plus full padding, so on one page each rectangle ends where the next
            // one starts.
            itemPositionInfo.XEndPosition = itemPositionInfo.XStartPosition + CellWidth + CellPadding;
            
            double y = ScreenTopMargin + (cellRow * CellHeight) + (CellPadding * cellRow);

            // Shifted up by the half-padding offset, so the vertical band covers the gap above the
            // cell as well.
            itemPositionInfo.YStartPosition = y - offset;
            itemPositionInfo.YEndPosition = itemPositionInfo.YStartPosition + CellHeight + CellPadding;

            return itemPositionInfo;
        }
    }
}
