/*
 * Lays out cells across side-by-side pages (screens) in one wide panel and converts between a
 * linear index, a (column, row) cell and a panel point. The constructor fixes the page count and
 * panel width; cell sizes are recomputed from them on each read. Indexes fill one screen row by
 * row before moving to the next screen, so GetCellFromCellIndex and GetIndexFromCell are inverses.
 */
using System;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteScreenPanel
{
    public class GridPositionCalculator
    {
        public double PanelWidth { get; private set; }
        public double PanelHeight { get; private set; }
        public double ScreenWidth { get; private set; }

        public int ColumnCount { get; private set; }
        public int RowCount { get; private set; }

        public int PageCount { get; set; }
        public double CellWidth { get { return CalculateCellWidth(); } }
        public double CellHeight { get { return CalculateCellHeight(); } }

        public int ScreenRows { get; set; }
        public int ScreenColumns { get; set; }
        public int ScreenIconCount { get { return (this.ScreenColumns * ScreenRows); } }
        public int ScreenMargin { get; set; }

        public int ScreenTopMargin { get; set; }
        public int ScreenBottomMargin { get; set; }

        public GridPositionCalculator(double panelHeight, int columnCount, int rowCount, int screenColumns, int screenRows, double screenWidth, 
            int screenMargin, int screenTopMargin, int screenBottomMargin)
        {
            this.PanelHeight = panelHeight;

            this.ColumnCount = columnCount;
            this.RowCount = rowCount;

            this.ScreenColumns = screenColumns;
            this.ScreenRows = screenRows;
            
            this.ScreenMargin = screenMargin;
            this.ScreenTopMargin = screenTopMargin;
            this.ScreenBottomMargin = screenBottomMargin;
            this.ScreenWidth = screenWidth;

            // Pages round up: 10 columns with 4 per screen give 3 pages, and the panel is then 3
            // screen widths plus 2 margins between pages.
            this.PageCount = Convert.ToInt32(Math.Ceiling((double)this.ColumnCount / (double)this.ScreenColumns));
            this.PanelWidth = (this.ScreenWidth * this.PageCount) + (this.ScreenMargin * (this.PageCount - 1));
        }


        public Point GetPosition(int cellColumn, int cellRow)
        {
            // Integer division picks the page: with 4 screen columns, column 6 is on page 1 at
            // local column 2. X adds that local column's cells, one margin per cell up to and
            // including it, and a full screen plus margin per earlier page.
            int pageIndex = Convert.ToInt32(Math.Floor((double)(cellColumn / ScreenColumns)));
            double x = ((cellColumn % ScreenColumns) * this.CellWidth) + (ScreenMargin * ((cellColumn % ScreenColumns) + 1)) + (pageIndex * (GetScreenWidth() + ScreenMargin));
            double y = ScreenTopMargin + (cellRow * this.CellHeight) + (ScreenMargin * cellRow);

            return new Point(x, y);
        }

        public Point GetPosition(int index)
        {
            CellPosition cell = GetCellFromCellIndex(index);

            return GetPosition(cell.Column, cell.Row);
        }

        public CellPosition GetCellFromPoint(Point p)
        {
            // Points outside the panel yield null instead of a cell.
            if (p.X < 0 || p.X > this.PanelWidth || p.Y < 0 || p.Y > this.PanelHeight)
                return null;

            int pageIndex = Convert.ToInt32(Math.Floor((double)(p.X / (this.PanelWidth / this.PageCount))));

            // A per-page offset is subtracted from X before dividing by the cell pitch (cell width
            // plus margin).
            int column = Convert.ToInt32(Math.Floor((double)(p.X - (pageIndex * (GetScreenWidth() + this.ScreenMargin - (this.ScreenColumns * (this.CellWidth + ScreenMargin))))) / (this.CellWidth + ScreenMargin)));
            int row = Convert.ToInt32(Math.Floor((double)(p.Y - this.ScreenTopMargin) / (this.CellHeight + ScreenMargin)));

            return new CellPosition() { Column = column, Row = row };
        }

        public CellPosition GetCellFromCellIndex(int position)
        {
            int column = 0;
            int row = 0;
            // With 4 screen columns and 3 screen rows (12 per screen), index 14 is on screen 1 at
            // local slot 2, giving row 0 and column 4 + 2 = 6.
            int currentScreenIndex = Convert.ToInt32(Math.Floor((double)(position / this.ScreenIconCount)));
            row = Convert.ToInt32(Math.Floor((double)(position % this.ScreenIconCount) / (double)this.ScreenColumns));

            column = (currentScreenIndex * this.ScreenColumns) + ((position % this.ScreenIconCount) % this.ScreenColumns);

            return new CellPosition() { Column = column, Row = row };
        }

        public int GetIndexFromCell(CellPosition cell)
        {
            // Reverses the mapping above: column 6, row 0 gives 1 * 12 + 0 * 4 + 6 % 4 = 14.
            return (Convert.ToInt32(Math.Floor((double)(cell.Column / this.ScreenColumns))) * this.ScreenIconCount) + (cell.Row * this.ScreenColumns) + (cell.Column % this.ScreenColumns);            
        }

        public Point GetScreenPosition(int index)
        {
            return new Point()
            {
                X = (index * GetScreenWidth()) + (this.ScreenMargin * index),
                Y = 0
            };
        }

        public double GetScreenWidth()
        {
            // Recovers one screen's width from PanelWidth by removing the margins between pages.
            return (this.PanelWidth - (ScreenMargin * (this.PageCount - 1))) / PageCount;
        }

        private double CalculateCellWidth()
        {
            // Three margins are reserved across each screen before splitting the rest among its
            // columns.
            return (this.GetScreenWidth() - (3 * this.ScreenMargin)) / this.ScreenColumns;
        }

        private double CalculateCellHeight()
        {
            // Height left after top, bottom and two margins is split over RowCount, not
            // ScreenRows.
            return (this.PanelHeight - this.ScreenTopMargin - this.ScreenBottomMargin - (2 * this.ScreenMargin)) / this.RowCount;
        }
    }

    
}
