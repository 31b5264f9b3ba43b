/*
 * Maps item indices to pixel positions in a horizontal strip of screens, each ScreenColumns by
 * ScreenRows cells. An index is first turned into a grid column and row, filling each screen row
 * by row before moving on to the next screen. The column then picks both the screen and the slot
 * within it. Screen width is the smaller of a per-page share of PanelWidth and a width built from
 * the fixed cell size; PageCount, set after construction, feeds that share.
 */
namespace Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox
{
    using System;
    using System.Windows;

    public class FavoriteListBoxGridPositionCalculator
    {
        public double PanelWidth { get; private set; }
        public double PanelHeight { get; private set; }
        public int ColumnCount { get; private set; }
        public int RowCount { get; private set; }
        public int PageCount { get; set; }

        public double CellWidth { get { return this.CalculateCellWidth(); } }
        public double CellHeight { get { return this.CalculateCellHeight(); } }

        public int ScreenRows { get; set; }
        public int ScreenColumns { get; set; }
        public int ScreenIconCount { get { return this.ScreenColumns * this.ScreenRows; } }

        public int ScreenMargin { get; set; }
        public int ScreenTopMargin { get; set; }
        public int ScreenBottomMargin { get; set; }

        public double MaxCellWidth { get; set; }
        public double MaxCellHeight { get; set; }
        public int CellPadding { get; set; }


        public FavoriteListBoxGridPositionCalculator(double panelWidth, double panelHeight, int columnCount, int rowCount, int screenColumns, int screenRows,
                                                     int screenMargin, int screenTopMargin, int screenBottomMargin, double maxCellWidth, double maxCellHeight, int cellPadding)
        {
            this.PanelWidth = panelWidth;
            this.PanelHeight = panelHeight;
            this.ColumnCount = columnCount;
            this.RowCount = rowCount;
            this.ScreenColumns = screenColumns;
            this.ScreenRows= screenRows;
            this.ScreenMargin = screenMargin;
            this.ScreenTopMargin = screenTopMargin;
            this.ScreenBottomMargin = screenBottomMargin;
            this.MaxCellHeight = maxCellHeight; 
            this.MaxCellWidth = maxCellWidth;
            this.CellPadding = cellPadding;
        }

        /// <summary>
        /// Virtual, and the index overload calls through it, so an override changes both. With 2
        /// screen columns, 100-wide cells, padding 2 and margin 2, column 3 is slot 1 of screen 1,
        /// so x = 100 + 4 + screen width + 2, and row 0 gives y = ScreenTopMargin.
        /// </summary>
        public virtual Point GetPosition(int cellColumn, int cellRow)
        {
            int pageNumber = Convert.ToInt32(Math.Floor((double)(cellColumn / this.ScreenColumns)));
            double x = (cellColumn % this.ScreenColumns) * this.CellWidth + this.CellPadding * ((cellColumn % this.ScreenColumns)+1) + pageNumber * this.GetScreenWidth() + this.ScreenMargin;
            double y = this.ScreenTopMargin + (cellRow * this.CellHeight + this.CellPadding*(cellRow));

            return new Point(x,y);
        }

        public Point GetPosition(int index)
        {
            CellPosition position = GetCellFromCellIndex(index);
            return GetPosition(position.Column, position.Row);
        }

        /// <summary>
        /// With 2x2 screens, index 5 is on screen 1 (5 / 4) and in slot 1 of it, so its row is 0
        /// and its column is 1*2 + 1 = 3.
        /// </summary>
        public CellPosition GetCellFromCellIndex(int position)
        {
            int cellColumn = 0;
            int cellRow = 0;
            int screenIndex = Convert.ToInt32(Math.Floor((double)(position / ScreenIconCount)));
            cellRow = Convert.ToInt32(Math.Floor((double)(position % ScreenIconCount) / (double)(ScreenColumns)));
            cellColumn = screenIndex * ScreenColumns + position % ScreenIconCount % ScreenColumns;
            return new CellPosition { Column = cellColumn, Row = cellRow };
        }

        /// <summary>
        /// ScreenMargin / 2 is integer division, so a margin of 3 shifts each screen by 1.
        /// </summary>
        public Point GetScreenPosition(int index)
        {
            return new Point
            {
                X = index * this.GetScreenWidth() + ScreenMargin / 2,
                Y = 0
            };
        }

        /// <summary>
        /// With cells 100 wide, 2 columns, margin 2 and padding 2, maxWidth is 200 + 3 + 4 = 207. A
        /// PanelWidth of 800 over 5 pages gives 160 + 2 + 5 = 167, which is smaller and so is used.
        /// With PageCount still 0 and a positive PanelWidth the share is infinite, so maxWidth is
        /// used.
        /// </summary>
        public double GetScreenWidth()
        {
            double maxWidth = this.MaxCellWidth * this.ScreenColumns  + (1.5*this.ScreenMargin) + (this.CellPadding*this.ScreenColumns);
            double preferredWidth = ((this.PanelWidth / this.PageCount) + ScreenMargin + (this.CellPadding*(ScreenColumns + .5)));
            return Math.Min(preferredWidth, maxWidth);
        }

        public double GetScreenHeight()
        {
            return (this.CalculateCellHeight() + this.CellPadding) * this.ScreenRows;
        }

        private double CalculateCellWidth()
        {
            return (this.MaxCellWidth);
        }

        private double CalculateCellHeight()
        {
            return (this.MaxCellHeight);
        }
    }
}
