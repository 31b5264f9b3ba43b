/*
 * Provides text editing, list, hyperlink and table commands for a rich-text element tree, as
 * extension methods on text ranges and pointers. Deletion enters through Delete, which splits the
 * work by editable piece or by table cell and hands each piece to DeleteAll. DeleteAll removes
 * covered elements and partial content, rejoins the list items or blocks on either side, and
 * restores the caret's formatting. Table commands share one path: FindTable finds the shared table
 * and the cells at each end, GetCellSpan maps them onto a CellGrid as a half-open row and column
 * rectangle, and the command edits rows and cells, often after NormalizeTable has put stray cells
 * into rows. Typed text goes through InsertText, which ReplaceText and InsertSoftLineBreak build
 * on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using C1.Silverlight.RichTextBox.Documents;

namespace C1.Silverlight.RichTextBox
{
    /// <summary>
    /// Define extension methods to offer basic text edit functions.
    /// </summary>
    public static class EditExtensions
    {
        /// <summary>
        /// Delete content within the range.
        /// </summary>
        /// <param name="range">The reference range to delete.</param>
        public static C1TextPointer Delete(this C1TextRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            C1TableCell startCell, endCell;
            // FindTable reports the deepest table shared by both ends, plus the cell directly
            // under that table on each side; both cells come back null when the ends share no
            // table.
            var table = range.FindTable(out startCell, out endCell);

            // Handle the selection within an empty cell
            if (startCell != null && endCell == startCell.NextSibling && range.Symbols.All(s => s is Tag))
            {
                // The range runs from one cell to the next sibling cell with only tags in between,
                // so nothing deletable is selected and the caret stays at the start.
                return range.Start;
            }

            // Handle the multi-range selection
            var ranges = range.EditRanges.ToList();
            // When EditRanges yields a first piece other than the range itself, the selection is
            // made of several pieces, and each is deleted on its own by recursion.
            if (ranges.First() != range)
            {
                C1TextPointer delResult = null;
                foreach (var r in ranges)
                {
                    var result = Delete(r);
                    // The ?? keeps the caret from the first piece that returned one, so later
                    // pieces do not move it.
                    delResult = delResult ?? result;
                }
                return delResult;
            }

            // Handle the selection cover multiple cells
            if (table != null && startCell != null && endCell != null && startCell != endCell)
            {
                C1TextPointer delResult = null;
                // Walks the sibling cells from startCell through endCell and empties each one
                // while leaving the cells in place. If endCell is not a later sibling, the walk
                // stops at the end of startCell's row.
                for (var cell = startCell; cell != null && cell != endCell.NextSibling; cell = cell.NextSibling)
                {
                    // The ClosestCaret bounds keep the range inside the cell's content, so
                    // DeleteAll removes what the cell holds and not the cell itself.
                    var result = DeleteAll(new C1TextRange(cell.ContentStart.ClosestCaret, cell.ContentEnd.ClosestCaret));
                    delResult = delResult ?? result;
                }

                return delResult;
            }

            // Ordinary selection
            return DeleteAll(range);
        }

        private static C1TextPointer DeleteAll(C1TextRange range)
        {
            // Start and end may have different roots only when at least one of them is rooted in a
            // table cell; a range that crosses a cell boundary in any other way breaks this check.
            Debug.Assert((range.Start.Element.Root != range.End.Element.Root) == (range.Start.Element.Root is C1TableCell
                || range.End.Element.Root is C1TableCell), "table cell mismatch");

            var start = range.Start;

            // Skip the white spaces collapsed from the newlines/returns in XAML
            // so that we can delete the actual run text.
            while (start.Symbol is Tag && (start.Symbol as Tag).Element is C1Inline && start < range.End)
            {
                start = start.GetPositionAtOffset(1);
            }

            // Style and enclosing span are taken from the first real content before anything is
            // removed. This lets the caret keep the deleted text's formatting afterwards, and lets
            // a span emptied by the deletion be rebuilt around the caret.
            var oldstyle = new C1TextElementStyle(start.ClosestCaret.Element.Style);
            var oldspan = start.ClosestCaret.Element.Parent as C1Span;
            var p = range.Start;
            // Each pass does one of three things: it removes a whole covered element, removes a
            // slice of the current element's children, or steps forward one symbol. The loop ends
            // once p passes the range end.
            while (p != null && p <= range.End)
            {
                var el = p.Element;
                // p sitting at the element's content start, with the range reaching at least its
                // content end, means the whole element is covered. Roots are excluded because they
                // cannot be detached.
                if (p == p.Element.ContentStart && range.End >= el.ContentEnd && !el.IsRoot)
                {
                    // Blocks are removed whole only when the range starts before their content. A
                    // selection that begins inside the first block therefore keeps that block and
                    // empties it, while fully covered inline elements are removed outright.
                    if (range.Start < el.ContentStart || el is C1Inline)
                    {
                        // Delete the whole element
                        if (el.Parent.IsEditable)
                        {
                            // p is moved to the slot the element held in its parent before it is
                            // removed, so the next pass resumes at the sibling that slides into
                            // that slot.
                            p = new C1TextPointer(el.Parent, el.Index);
                            el.Remove();
                            continue;
                        }
                    }
                }

                // Content of non-editable elements is not removed; the pointer just steps over it
                // one symbol at a time.
                if (!el.IsEditable)
                {
                    p = p.GetPositionAtOffset(1);
                    continue;
                }

                if (range.End.Element == el)
                {
                    // The range ends inside this element, so children from p up to the end offset
                    // are removed and deletion is complete.
                    el.Remove(p.Offset, range.End.Offset - p.Offset);
                    break;
                }
                if (el.ContentEnd <= range.End)
                {
                    // The element ends inside the range, so everything from p to its end is
                    // removed, and p steps out past its closing tag.
                    el.Remove(p.Offset, el.ContentEnd.Offset - p.Offset);
                    p = p.GetPositionAtOffset(1);
                }
                else
                {
                    // Delete the beginning part of the leaf
                    var ancestor = range.End.Element;
                    // The range end lies deeper, inside one of el's children. The code climbs from
                    // the end's element to that child, and the children before it are removed; for
                    // p at offset 1 and that child at index 4, children 1 to 3 go.
                    while (ancestor.Parent != el)
                    {
                        ancestor = ancestor.Parent;
                    }
                    // After the cut, stepping one symbol forward enters the child that holds the
                    // range end, and the loop continues inside it.
                    el.Remove(p.Offset, ancestor.Index - p.Offset);
                    p = p.GetPositionAtOffset(1);
                }
            }

            // Join the paragraphs if needed
            if (!Join(range.Start, range.End, el => el is C1ListItem))
            {
                // If the two ends were not in adjacent list items, their nearest enclosing blocks
                // are merged instead. Table cells are excluded so that deleting across cells never
                // fuses two cells.
                Join(range.Start, range.End, el => el is C1Block && !(el is C1TableCell));
            }

            // Create an empty paragraph if necessary
            var pos = range.Start.ClosestCaret;
            // When the deletion leaves the caret directly in the document, a new empty paragraph
            // is inserted so the inserted text below has a valid container.
            if (pos.Element is C1Document)
            {
                var p2 = new C1Paragraph();
                pos.Element.Children.Insert(pos.Offset, p2);
                pos = p2.ContentStart;
            }

            pos = InsertText(pos, "").Start; // ensure we are not inside a Tag
            // styleChanged is true when the caret element's style no longer compares equal to the
            // style captured before the deletion.
            bool styleChanged = oldstyle != pos.Element.Style;
            // The captured span has been detached and emptied, which means the deletion consumed
            // the whole hyperlink or span the caret was in.
            bool currentHyperlink = oldspan != null && oldspan.Parent == null && oldspan.Children.Count == 0;
            if (styleChanged || currentHyperlink)
            {
                // When the caret's element still holds text, it is split so the caret sits in its
                // own piece and restyling does not touch neighbouring text. At the content start
                // one split is enough; elsewhere two splits are made.
                if (!pos.Element.ContentRange.IsEmpty)
                {
                    pos = pos == pos.Element.ContentStart ?
                        pos.Split(true).GetPositionAtOffset(-1) :
                        pos.Split().GetPositionAtOffset(-1).Split(true).GetPositionAtOffset(1);
                }
                if (styleChanged)
                {
                    // Each captured style entry is copied back onto the caret's element, so the
                    // next typed text keeps the deleted text's formatting.
                    foreach (var item in oldstyle)
                    {
                        pos.Element.SetValue(item.Key, item.Value);
                    }
                }
                if (currentHyperlink)
                {
                    // The caret's element is regrouped into the detached span, so typing continues
                    // inside the hyperlink that was deleted.
                    pos.Element.Parent.Group(oldspan, pos.Element.Index, 1);
                }
            }
            return pos;
        }

        // Split the block
        private static T Insert<T, FallbackT>(C1TextPointer position) where T : C1TextElement where FallbackT : T, new()
        {
            // Ensure we find an appropriate element
            while (!(position.Element is T) && !position.Element.IsRoot)
            {
                // Each split cuts the current element at the position and yields a pointer in its
                // parent at the cut. The code climbs this way until it reaches an element of type
                // T or the root.
                position = position.Element.Split(position.Offset, true);
            }

            T result;
            // A T that is not part of a table is split once more, producing two T elements; the
            // second half, at the returned offset, becomes the new block.
            if (position.Element is T && !IsTableElement(position.Element))
            {
                // Insert a new block
                position = position.Element.Split(position.Offset, true);
                result = position.Element.Children[position.Offset] as T;
            }
            else
            {
                // Create a block element, group the current inline elements into it
                var c = 0;
                // At a root or table element there is no T to split. Instead, the run of inline
                // children starting at the position is counted; for children [Run, Run, Table] at
                // offset 0, c becomes 2.
                while (position.Offset + c < position.Element.Children.Count &&
                    position.Element.Children[position.Offset + c] is C1Inline)
                {
                    c++;
                }

                // The counted inlines, possibly none, are wrapped into a new FallbackT, which is
                // returned as the inserted block.
                result = new FallbackT();
                position.Element.Group(result, position.Offset, c);
            }
            return result;
        }

        /// <summary>
        /// Used to stop block and list splitting at table structure and to keep tables out of list
        /// grouping.
        /// </summary>
        private static bool IsTableElement(C1TextElement el)
        {
            return el is C1Table || el is C1TableRowGroup || el is C1TableRow || el is C1TableCell;
        }

        /// <summary>
        /// The nearest ancestors matching pred at each position are joined when they are adjacent
        /// siblings of the same type. The return value tells the caller whether a join happened, so
        /// it can fall back to a broader predicate.
        /// </summary>
        private static bool Join(C1TextPointer pos1, C1TextPointer pos2, Predicate<C1TextElement> pred)
        {
            // Find out the minimum node
            var d1 = FindParent(pos1, pred);
            var d2 = FindParent(pos2, pred);
            if (d1 != null && d2 != null && d1.NextSibling == d2 && d1.GetType() == d2.GetType())
            {
                d1.JoinSibling();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The search starts at the element itself and climbs parents; it returns null when no
        /// ancestor matches.
        /// </summary>
        private static C1TextElement FindParent(C1TextPointer position, Predicate<C1TextElement> pred)
        {
            C1TextElement parent = position.Element;
            while (parent != null && !pred(parent))
            {
                parent = parent.Parent;
            }
            return parent;
        }

        /// <summary>
        /// A fresh paragraph with zero margin and one empty run is built on each read, so each new
        /// cell gets its own content and a run that text can be written into.
        /// </summary>
        private static C1TextElement DefaultCellContent
        {
            get
            {
                return new C1Paragraph() { Margin = new Thickness(), Children = { new C1Run() } };
            }
        }

        public static C1Table InsertTable(this C1TextPointer pos, int rows, int columns)
        {
            // The table spans the full available width with collapsed borders; columns and rows
            // are filled in below.
            var table = new C1Table() { BorderCollapse = true, Width = new C1Length(100.0, C1LengthUnitType.Percent) };

            // Create columns
            var w = new C1Length(Math.Floor((double)(100 / columns)), C1LengthUnitType.Percent);
            // Each column gets the same percentage, computed as 100 / columns in integer
            // arithmetic. For 3 columns this is 33% each, totalling 99%.
            for (var i = 0; i < columns; i++)
            {
                table.Columns.Add(new C1TableColumn() { Width = w });
            }

            // Create rows
            for (var row = 0; row < rows; row++)
            {
                var tableRow = new C1TableRow();
                table.Children.Add(tableRow);
                for (var col = 0; col < columns; col++)
                {
                    // Each cell gets a 1-pixel black border, 7 units of horizontal padding and its
                    // own default paragraph.
                    tableRow.Children.Add(new C1TableCell()
                    {
                        BorderBrush = new SolidColorBrush(Colors.Black),
                        BorderThickness = new Thickness(1),
                        Padding = new Thickness(7, 0, 7, 0),
                        Children = { DefaultCellContent }
                    });
                }
            }

            // Insert the table at the position
            while (!pos.Element.IsValidChild(typeof(C1Table)) && !pos.Element.IsRoot)
            {
                // The position climbs out of paragraphs and other containers that do not accept a
                // table, splitting them, until a valid parent or the root is reached.
                pos = pos.Split(true);
            }
            pos.Element.Children.Insert(pos.Offset, table);
            return table;
        }

        public static C1Table ConvertTextToTable(this C1TextRange range)
        {
            var text = range.Text;
            // An empty selection produces no table and leaves the document unchanged.
            if (text.Length == 0)
            {
                return null;
            }

            // Rows come from newlines, and empty lines are dropped; text made only of newlines
            // yields no rows and returns null.
            var rows = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0)
            {
                return null;
            }

            // The separator is chosen in this order: tab if every row has the same nonzero tab
            // count as the first row; comma under the same rule; tab if the first row has any tab;
            // comma if it has any; otherwise a space. For rows "a\tb,c" and "d\te,f" the tab wins.
            char separator = ' ';
            var tabCount = rows[0].Count(ea => ea == '\t');
            var commaCount = rows[0].Count(ea => ea == ',');
            if (tabCount > 0 && rows.All(r => r.Count(ea => ea == '\t') == tabCount))
            {
                separator = '\t';
            }
            else if (commaCount > 0 && rows.All(r => r.Count(ea => ea == ',') == commaCount))
            {
                separator = ',';
            }
            else if (tabCount > 0)
            {
                separator = '\t';
            }
            else if (commaCount > 0)
            {
                separator = ',';
            }

            // The source text is deleted first, and the table is inserted where it started.
            range.Delete();
            // The column count comes from the first row only, as separators plus one. Fields
            // beyond the cells that a later row has are skipped by the index check below.
            var table = range.Start.InsertTable(rows.Length, rows[0].Count(ea => ea == separator) + 1);

            for (var rowIndex = 0; rowIndex < rows.Length; rowIndex++)
            {
                var r = table.Children[rowIndex];
                // The row is read straight from table.Children because InsertTable adds rows
                // directly under the table.
                var cols = rows[rowIndex].Split(new[] { separator });
                for (var colIndex = 0; colIndex < cols.Length; colIndex++)
                {
                    if (colIndex < r.Children.Count)
                    {
                        // Each new cell holds one default paragraph with one run, and the field
                        // text is written into the first run found in the cell.
                        var run = r.Children[colIndex].EnumerateSubtree().OfType<C1Run>().FirstOrDefault();
                        if (run != null)
                        {
                            run.Text = cols[colIndex];
                        }
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Row and column insertion needs both ends of the range to lie in cells of a shared table.
        /// </summary>
        public static bool CanInsertColumnsOrRows(this C1TextRange range)
        {
            C1TableCell startCell, endCell;
            range.FindTable(out startCell, out endCell);
            return startCell != null && endCell != null;
        }

        /// <summary>
        /// One new column is added per selected column, each at index endCol, just right of the
        /// selection. Selecting columns 1 to 2 (startCol 1, endCol 3) adds two columns at index 3.
        /// Without a table all bounds are 0, and the loop does not run.
        /// </summary>
        public static void InsertColumnsRight(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            for (var i = 0; i < endCol - startCol; i++)
            {
                InsertColumn(cellGrid, endCol);
            }
        }

        /// <summary>
        /// Same as InsertColumnsRight, but each new column goes in at startCol, left of the
        /// selection.
        /// </summary>
        public static void InsertColumnsLeft(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            for (var i = 0; i < endCol - startCol; i++)
            {
                InsertColumn(cellGrid, startCol);
            }
        }

        /// <summary>
        /// One new row is added per selected row, each at startRow, above the selection; without a
        /// table the bounds are 0 and nothing happens.
        /// </summary>
        public static void InsertRowsAbove(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            for (var i = 0; i < endRow - startRow; i++)
            {
                InsertRow(cellGrid, startRow);
            }
        }

        /// <summary>
        /// One new row is added per selected row, each at endRow, just below the selection.
        /// </summary>
        public static void InsertRowsBelow(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            for (var i = 0; i < endRow - startRow; i++)
            {
                InsertRow(cellGrid, endRow);
            }
        }

        internal static void InsertColumn(CellGrid cellGrid, int col)
        {
            // Insert column
            if (cellGrid.Table.Columns.Count > col)
            {
                // The new column definition copies the width of the column currently at col. When
                // col is past the last column, no definition is added.
                cellGrid.Table.Columns.Insert(col, new C1TableColumn() { Width = cellGrid.Table.Columns[col].Width });
            }

            // Normalize the width
            var percentWidthSum = 0.0;
            // After an insertion, the sum of the percentage widths can exceed 100, so it is
            // totalled here.
            foreach (var c in cellGrid.Table.Columns)
            {
                if (c.Width.IsPercent)
                {
                    percentWidthSum += c.Width.Value;
                }
            }

            // Percentage columns are scaled proportionally back to 100 in total; four 33% columns
            // sum to 132 and each becomes 25%. Non-percentage widths are left alone.
            if (percentWidthSum > 100)
            {
                foreach (var c in cellGrid.Table.Columns)
                {
                    if (c.Width.IsPercent)
                    {
                        c.Width = new C1Length(c.Width.Value / percentWidthSum * 100, C1LengthUnitType.Percent);
                    }
                }
            }

            // Adjust the cell width in the column
            for (var r = 0; r < cellGrid.RowCount; r++)
            {
                // left and right are the grid cells on either side of the new column boundary in
                // this row.
                var left = cellGrid[r, col - 1];
                var right = cellGrid[r, col];
                var span = 1;
                // span counts the following rows that have the same left/right pair, so that one
                // new cell can cover all of them with a row span.
                while (r + span < cellGrid.RowCount && cellGrid[r + span, col] == right && cellGrid[r + span, col - 1] == left)
                {
                    span++;
                }

                // A row that repeats the pair from the row above has already been handled as part
                // of that run.
                if (right != cellGrid[r - 1, col] || left != cellGrid[r - 1, col - 1])
                {
                    // The same cell on both sides means a cell crosses the insertion boundary; it
                    // is widened by one column instead of getting a new cell.
                    if (right == left)
                    {
                        left.ColumnSpan++;
                    }
                    else
                    {
                        // The new cell copies its style from left when left starts in this row,
                        // and otherwise from right. It spans the counted rows and one column.
                        var reference = left != null && left != cellGrid[r - 1, col - 1] ? left : right;
                        var cell = CreateCell(reference, span, 1);
                        // The new cell goes into the reference cell's row, directly before right
                        // or directly after left.
                        reference.Parent.Children.Insert(reference == right ? right.Index : left.Index + 1, cell);
                    }
                }
            }
        }

        internal static void InsertRow(CellGrid cellGrid, int row)
        {
            // Rows are located by walking table rows, so stray cells are first gathered into rows.
            NormalizeTable(cellGrid.Table);
            var tableRow = new C1TableRow();
            // The enumerator is advanced past the first row rows; if the table has fewer, empty
            // rows are appended.
            var rowEnumerator = GetRows(cellGrid.Table).GetEnumerator();
            for (var i = 0; i < row; i++)
            {
                if (!rowEnumerator.MoveNext())
                {
                    cellGrid.Table.Children.Add(new C1TableRow());
                }
            }

            // The new row goes before the row now at the target index, or is appended when there
            // is none.
            if (rowEnumerator.MoveNext())
            {
                rowEnumerator.Current.Parent.Children.Insert(rowEnumerator.Current.Index, tableRow);
            }
            else
            {
                cellGrid.Table.Children.Add(tableRow);
            }

            // This mirrors InsertColumn with rows and columns swapped. top and bottom are the
            // cells around the new row boundary in each column.
            for (var col = 0; col < cellGrid.ColumnCount; col++)
            {
                var top = cellGrid[row - 1, col];
                var bottom = cellGrid[row, col];
                var span = 1;
                // span counts the following columns that have the same top/bottom pair, so that
                // one new cell covers them with a column span.
                while (col + span < cellGrid.ColumnCount && cellGrid[row, col + span] == bottom && cellGrid[row - 1, col + span] == top)
                {
                    span++;
                }

                // Columns that repeat the pair from the previous column were already covered by
                // that run's cell.
                if (bottom != cellGrid[row, col - 1] || top != cellGrid[row - 1, col - 1])
                {
                    // A cell that spans across the new boundary grows by one row instead of
                    // getting a new cell.
                    if (bottom == top)
                    {
                        top.RowSpan++;
                    }
                    else
                    {
                        // Otherwise a new cell, styled after bottom when bottom starts at this
                        // column and after top otherwise, is appended to the new row with the
                        // run's column span.
                        var reference = bottom != null && bottom != cellGrid[row, col - 1] ? bottom : top;
                        tableRow.Children.Add(CreateCell(reference, 1, span));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike CanInsertColumnsOrRows, this needs only a shared table, not a cell at each end.
        /// </summary>
        public static bool CanDeleteCells(this C1TextRange range)
        {
            C1TableCell startCell, endCell;
            return range.FindTable(out startCell, out endCell) != null;
        }

        /// <summary>
        /// Removes the distinct cells inside the selected rectangle; spans of cells outside it are
        /// not adjusted.
        /// </summary>
        public static void DeleteCells(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            if (cellGrid == null)
            {
                return;
            }
            for (var r = startRow; r < endRow; r++)
            {
                for (var c = startCol; c < endCol; c++)
                {
                    var cell = cellGrid[r, c];
                    // A spanned cell appears in several grid slots, and the Parent check skips it
                    // once it has been removed from an earlier slot.
                    if (cell != null && cell.Parent != null)
                    {
                        cell.Remove();
                    }
                }
            }
        }

        public static void DeleteRows(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            if (cellGrid == null)
            {
                return;
            }
            // Stray cells are gathered into rows first, so the row list and each cell's parent row
            // line up with the grid.
            NormalizeTable(cellGrid.Table);
            // The row list is taken before any change, so the indexes still match the grid while
            // cells move and rows are removed.
            var rows = GetRows(cellGrid.Table).ToList();
            for (var r = 0; r < cellGrid.RowCount; r++)
            {
                for (var c = 0; c < cellGrid.ColumnCount; c++)
                {
                    var cell = cellGrid[r, c];
                    // Each cell is handled once, at its top-left slot, and only when its rows
                    // overlap the deleted band [startRow, endRow).
                    if (cell != null && cell != cellGrid[r - 1, c] && cell != cellGrid[r, c - 1] && r < endRow && startRow < r + cell.RowSpan)
                    {
                        // A cell that starts inside the band but reaches below it would be lost
                        // with its row. It is moved into the first surviving row, endRow, at the
                        // index that matches its column.
                        if (r >= startRow && r + cell.RowSpan > endRow && endRow < rows.Count)
                        {
                            // Move the remaining cell
                            var br = rows[endRow];
                            var index = GetRowIndex(cellGrid, br, endRow, c);
                            cell.Remove();
                            br.Children.Insert(index, cell);
                        }
                        // The row span shrinks by the number of deleted rows it covered. A cell at
                        // row 2 spanning 3 rows, with rows 2 to 3 deleted (endRow 4), loses 4 - 2
                        // = 2 rows and keeps a span of 1.
                        cell.RowSpan -= Math.Min(endRow, r + cell.RowSpan) - Math.Max(r, startRow);
                    }
                }
            }

            // Only after the spans are fixed are the selected rows themselves removed.
            for (var i = startRow; i < endRow && i < rows.Count; i++)
            {
                rows[i].Remove();
            }
        }

        public static void DeleteColumns(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            if (cellGrid == null)
            {
                return;
            }
            // Each cell is visited once, at its top-left slot, found by comparing it with the
            // slots above and to the left.
            NormalizeTable(cellGrid.Table);
            for (var r = 0; r < cellGrid.RowCount; r++)
            {
                for (var c = 0; c < cellGrid.ColumnCount; c++)
                {
                    var cell = cellGrid[r, c];
                    if (cell != null && cell != cellGrid[r - 1, c] && cell != cellGrid[r, c - 1])
                    {
                        // Cells lying wholly inside the deleted columns are removed.
                        if (c >= startCol && c + cell.ColumnSpan <= endCol)
                        {
                            cell.Remove();
                        }
                        else if (c < endCol && startCol < c + cell.ColumnSpan)
                        {
                            // Cells that only partly overlap lose the overlap from their column
                            // span. A cell at column 0 spanning 3, with column 1 deleted (endCol
                            // 2), loses min(2, 3) - max(0, 1) = 1 and keeps a span of 2.
                            cell.ColumnSpan -= Math.Min(endCol, c + cell.ColumnSpan) - Math.Max(c, startCol);
                        }
                    }
                }
            }
        }

        public static void DeleteTable(this C1TextRange range)
        {
            C1TableCell startCell, endCell;
            var table = range.FindTable(out startCell, out endCell);
            if (table != null)
            {
                // The range is widened by one symbol on each side so that it starts before the
                // table's content. Delete then removes the table element itself; the ?? keeps the
                // original bound when there is no position beyond it.
                var deleteRange = table.ContentRange;
                deleteRange = new C1TextRange(
                    deleteRange.Start.GetPositionAtOffset(-1) ?? deleteRange.Start,
                    deleteRange.End.GetPositionAtOffset(1) ?? deleteRange.End);
                deleteRange.Delete();
            }
        }

        /// <summary>
        /// When the range lies within one cell, the cell's whole content is returned; otherwise the
        /// range is unchanged.
        /// </summary>
        public static C1TextRange CellRange(this C1TextRange range)
        {
            C1TableCell startCell, endCell;
            var table = range.FindTable(out startCell, out endCell);
            return  table != null && startCell == endCell ? startCell.ContentRange : range;
        }

        /// <summary>
        /// Spans from the first row of the first selected column to the last row of the last
        /// selected column. Without a table, or with empty corner slots, the range is unchanged.
        /// </summary>
        public static C1TextRange ColumnRange(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            if (cellGrid != null && cellGrid.RowCount > 0)
            {
                // endCol is exclusive, so the last selected column is endCol - 1.
                var c1 = cellGrid[0, startCol];
                var c2 = cellGrid[cellGrid.RowCount - 1, endCol - 1];
                if (c1 != null && c2 != null)
                {
                    return new C1TextRange(c1.ContentStart, c2.ContentEnd);
                }
            }
            return range;
        }

        /// <summary>
        /// Spans from the first column of the first selected row to the last column of the last
        /// selected row, with endRow exclusive.
        /// </summary>
        public static C1TextRange RowRange(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            if (cellGrid != null && cellGrid.RowCount > 0)
            {
                var c1 = cellGrid[startRow, 0];
                var c2 = cellGrid[endRow - 1, cellGrid.ColumnCount - 1];
                if (c1 != null && c2 != null)
                {
                    return new C1TextRange(c1.ContentStart, c2.ContentEnd);
                }
            }
            return range;
        }

        /// <summary>
        /// Spans from the table's top-left slot to its bottom-right slot whenever the range touches
        /// a table.
        /// </summary>
        public static C1TextRange TableRange(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            if (cellGrid != null && cellGrid.RowCount > 0)
            {
                var c1 = cellGrid[0, 0];
                var c2 = cellGrid[cellGrid.RowCount - 1, cellGrid.ColumnCount - 1];
                if (c1 != null && c2 != null)
                {
                    return new C1TextRange(c1.ContentStart, c2.ContentEnd);
                }
            }
            return range;
        }

        public static bool CanMergeCells(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            // Merging needs at least two cells in one direction, and the opposite corners must
            // differ; a single spanned cell selected alone is rejected.
            if (cellGrid == null || (endCol - startCol < 2 && endRow - startRow < 2) ||
                cellGrid[startRow, startCol] == cellGrid[endRow - 1, endCol - 1])
            {
                return false;
            }

            for (var r = startRow; r < endRow; r++)
            {
                for (var c = startCol; c < endCol; c++)
                {
                    var cell = cellGrid[r, c];
                    var rowTopCell = cellGrid[r - 1, c];
                    var colLeftCell = cellGrid[r, c - 1];
                    // The rectangle is rejected if it cuts through a spanned cell. That happens
                    // when a first-row cell continues from above, a first-column cell continues
                    // from the left, or a cell starting inside reaches past the bottom or right
                    // edge.
                    if (cell != null && ((r == startRow && cell == rowTopCell) ||
                        (c == startCol && cell == colLeftCell) ||
                        (cell != rowTopCell && r + cell.RowSpan > endRow) ||
                        (cell != colLeftCell && c + cell.ColumnSpan > endCol)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public static C1TableCell MergeCells(this C1TextRange range)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol);
            // CanMergeCells is not consulted here. Only the single-cell case is rejected.
            if (cellGrid == null || (endCol - startCol < 2 && endRow - startRow < 2))
            {
                return null;
            }

            NormalizeTable(cellGrid.Table);
            var startCell = cellGrid[startRow, startCol];
            // The top-left cell absorbs the whole rectangle by taking its row and column counts as
            // spans.
            startCell.RowSpan = endRow - startRow;
            startCell.ColumnSpan = endCol - startCol;
            for (var r = startRow; r < endRow; r++)
            {
                for (var c = startCol; c < endCol; c++)
                {
                    var cell = cellGrid[r, c];
                    if (cell != startCell)
                    {
                        // A spanned cell fills several slots, and the Parent check removes it and
                        // moves its content only once.
                        var p = cell.Parent;
                        if (p != null)
                        {
                            cell.Remove();
                            // A removed cell's content is appended to the merged cell unless it
                            // holds just one empty child, so blank cells add no empty paragraphs.
                            if (cell.Children.Count > 1 || (cell.Children.Count == 1 &&
                                !cell.Children.First().ContentRange.IsContentEmpty))
                            {
                                foreach (var t in cell.Children)
                                {
                                    startCell.Children.Add(t.Clone());
                                }
                            }
                        }
                    }
                }
            }
            return startCell;
        }

        /// <summary>
        /// Unmerging needs the range inside exactly one cell that spans more than one row or
        /// column.
        /// </summary>
        public static bool CanUnmergeCell(this C1TextRange range)
        {
            C1TableCell startCell, endCell;
            range.FindTable(out startCell, out endCell);
            return startCell != null && startCell == endCell && (startCell.RowSpan > 1 || startCell.ColumnSpan > 1);
        }

        public static void UnmergeCell(this C1TextRange range)
        {
            C1TableCell startCell, endCell;
            var table = range.FindTable(out startCell, out endCell);
            if (startCell == null || startCell != endCell || (startCell.RowSpan == 1 && startCell.ColumnSpan == 1))
            {
                return;
            }

            NormalizeTable(table);
            // The grid is built after normalizing, so the row walk below matches its row indexes.
            var cellGrid = new CellGrid(table, false);
            var row = 0;
            var col = 0;
            // Searches the grid for the cell's top-left slot.
            for (var r = 0; r < cellGrid.RowCount; r++)
            {
                for (var c = 0; c < cellGrid.ColumnCount; c++)
                {
                    if (cellGrid[r, c] == startCell)
                    {
                        row = r;
                        col = c;
                        // Setting both counters to their limits ends both loops at the first
                        // match, so row and col hold the top-left slot.
                        r = cellGrid.RowCount;
                        c = cellGrid.ColumnCount;
                    }
                }
            }

            // ColumnSpan - 1 new single cells go right after the cell in its own row, filling the
            // columns it covered there.
            for (var i = 1; i < startCell.ColumnSpan; i++)
            {
                startCell.Parent.Children.Insert(startCell.Index + 1, CreateCell(startCell, 1, 1));
            }

            // The enumerator is moved to the cell's own row, so the next MoveNext gives the first
            // row below it.
            var rowEnumerator = GetRows(table).GetEnumerator();
            for (var r = 0; r < row + 1; r++)
            {
                rowEnumerator.MoveNext();
            }

            // For each further row the cell covered, the existing row is used, or one is appended
            // if the table has run out.
            for (var r = row + 1; r < row + startCell.RowSpan; r++)
            {
                C1TableRow tableRow;
                if (rowEnumerator.MoveNext())
                {
                    tableRow = rowEnumerator.Current;
                }
                else
                {
                    tableRow = new C1TableRow();
                    table.Children.Add(tableRow);
                }

                // All new cells for a row are inserted at the same index, so they stack up in
                // order at the cell's column position.
                var index = GetRowIndex(cellGrid, tableRow, r, col);
                for (var i = 0; i < startCell.ColumnSpan; i++)
                {
                    tableRow.Children.Insert(index, CreateCell(startCell, 1, 1));
                }
            }

            // With its former area filled by new cells, the original cell shrinks to a single
            // slot.
            startCell.ColumnSpan = 1;
            startCell.RowSpan = 1;
        }

        // Find out the insert location when insert a new cell to a row
        private static int GetRowIndex(CellGrid cellGrid, C1TableRow tableRow, int row, int col)
        {
            // The result is the index just after the last cell of tableRow whose top-left slot
            // lies left of col, or 0 when none does. For cells A (columns 0 to 1) and B (column 2)
            // and col 3, it is A's index + 1 = 1 and then B's + 1 = 2.
            var result = 0;
            for (var c = 0; c < col; c++)
            {
                var cell = cellGrid[row, c];
                // Cells belonging to other rows (spanning down from above) and repeat slots of a
                // spanned cell are ignored.
                if (cell != null && cell.Parent == tableRow && cell != cellGrid[row, c - 1])
                {
                    result = cell.Index + 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the table content in document order and yields rows found directly under the table
        /// or inside its row groups.
        /// </summary>
        private static IEnumerable<C1TableRow> GetRows(C1Table table)
        {
            var pos = table.ContentStart;
            while (pos != table.ContentEnd)
            {
                // Past the last child of the current element, the pointer steps one symbol to
                // leave that element.
                if (pos.Offset >= pos.Element.Children.Count)
                {
                    pos = pos.GetPositionAtOffset(1);
                    continue;
                }
                var el = pos.Element.Children[pos.Offset];
                var row = el as C1TableRow;
                if (row != null)
                {
                    yield return row;
                    // After yielding a row, the walk jumps past the row's end, so cells inside
                    // rows are never inspected.
                    pos = row.ContentEnd.GetPositionAtOffset(1);
                }
                else if (el is C1TableRowGroup && el.Parent == table)
                {
                    pos = el.ContentStart;
                }
                else
                {
                    // Other children are skipped by moving to the next child slot of the same
                    // element.
                    pos = new C1TextPointer(pos.Element, pos.Offset + 1);
                }
            }
        }

        // Group the cells/rows without parent to corresponding parent
        internal static void NormalizeTable(C1Table table)
        {
            // Walks only the table and its row groups. Cells found there, outside any row, are
            // wrapped together with their following sibling cells into a new row.
            var pos = table.ContentStart;
            while (pos != table.ContentEnd)
            {
                if (pos.Offset >= pos.Element.Children.Count)
                {
                    pos = pos.GetPositionAtOffset(1);
                    continue;
                }
                var el = pos.Element.Children[pos.Offset];
                // Cells found together are grouped as one row; for three consecutive stray cells,
                // span becomes 3.
                if (el is C1TableCell)
                {
                    var span = 1;
                    var t = el;
                    while (t.NextSibling is C1TableCell)
                    {
                        span++;
                        t = t.NextSibling;
                    }
                    var row = new C1TableRow();
                    // The walk resumes just past the new row; existing rows are skipped by the
                    // else branch, because only cells and row groups are handled specially.
                    el.Parent.Group(row, el.Index, span);
                    pos = row.ContentEnd.GetPositionAtOffset(1);
                }
                else if (el is C1TableRowGroup && el.Parent == table)
                {
                    pos = el.ContentStart;
                }
                else
                {
                    pos = new C1TextPointer(pos.Element, pos.Offset + 1);
                }
            }
        }

        /// <summary>
        /// Uses the non-collapsed grid; only the border commands ask for collapsed borders.
        /// </summary>
        internal static CellGrid GetCellSpan(this C1TextRange range, out int startRow, out int startCol, out int endRow, out int endCol)
        {
            return GetCellSpan(range, out startRow, out startCol, out endRow, out endCol, false);
        }

        /// <summary>
        /// Returns the grid with a half-open rectangle: rows [startRow, endRow) and columns
        /// [startCol, endCol). Without a table or end cells, it returns null with all bounds 0.
        /// </summary>
        internal static CellGrid GetCellSpan(this C1TextRange range, out int startRow, out int startCol, out int endRow, out int endCol, bool collapseBorders)
        {
            C1TableCell startCell, endCell;
            var table = range.FindTable(out startCell, out endCell);
            if (table == null || startCell == null || endCell == null)
            {
                startRow = startCol = endRow = endCol = 0;
                return null;
            }

            var cellGrid = new CellGrid(table, collapseBorders);
            // The bounds start inverted and grow through min/max over the start and end cells'
            // slots. A start cell at (1, 0) and an end cell at (2, 2) with ColumnSpan 2 give rows
            // 1 to 3 and columns 0 to 4, both exclusive.
            startRow = int.MaxValue;
            startCol = int.MaxValue;
            endRow = 0;
            endCol = 0;
            for (var r = 0; r < cellGrid.RowCount; r++)
            {
                for (var c = 0; c < cellGrid.ColumnCount; c++)
                {
                    var cell = cellGrid[r, c];
                    if (cell == startCell || cell == endCell)
                    {
                        // Only a cell's top-left slot counts, so its full span is added exactly
                        // once.
                        if (cell != cellGrid[r - 1, c] && cell != cellGrid[r, c - 1])
                        {
                            startRow = Math.Min(startRow, r);
                            startCol = Math.Min(startCol, c);
                            endRow = Math.Max(endRow, r + cell.RowSpan);
                            endCol = Math.Max(endCol, c + cell.ColumnSpan);
                        }
                    }
                }
            }
            return cellGrid;
        }

        internal static C1Table FindTable(this C1TextRange range, out C1TableCell startCell, out C1TableCell endCell)
        {
            // Each end's ancestor list gets its own element added at the end, so the two lists can
            // be compared slot by slot down the shared chain.
            var startParents = range.Start.Element.GetParents();
            startParents.Add(range.Start.Element);
            var endParents = range.End.Element.GetParents();
            endParents.Add(range.End.Element);
            C1Table table = null;
            // Along the shared prefix the last C1Table seen is kept, which selects the innermost
            // table containing both ends.
            for (var i = 0; i < startParents.Count && i < endParents.Count; i++)
            {
                if (startParents[i] == endParents[i])
                {
                    table = startParents[i] as C1Table ?? table;
                }
                else
                {
                    break;
                }
            }

            startCell = endCell = null;
            if (table != null)
            {
                // The first cell after the table in each list is the cell directly under that
                // table, even inside nested tables.
                startCell = startParents.SkipWhile(e=> e != table).OfType<C1TableCell>().FirstOrDefault();
                endCell = endParents.SkipWhile(e => e != table).OfType<C1TableCell>().FirstOrDefault();
            }
            return table;
        }

        /// <summary>
        /// The new cell is made from the reference cell and copies its style, so borders and
        /// padding match. It gets fresh default content and the given spans.
        /// </summary>
        private static C1TableCell CreateCell(C1TableCell reference, int rowSpan, int colSpan)
        {
            var result = (C1TableCell)reference.CreateNewElement();
            result.Style = new C1TextElementStyle(reference.Style);
            result.Children.Add(DefaultCellContent);
            result.RowSpan = rowSpan;
            result.ColumnSpan = colSpan;
            return result;
        }

        public static C1BorderFlags GetVisibleBorders(this C1TextRange range)
        {
            // All border flags start set, and each flag is cleared when any border in its group is
            // found invisible.
            var flags = C1BorderFlags.All;
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol, true);
            if (cellGrid != null)
            {
                // The loops run to endRow and endCol inclusive, so the right and bottom edges of
                // the rectangle are reached as well.
                for (var r = startRow; r <= endRow; r++)
                {
                    for (var c = startCol; c <= endCol; c++)
                    {
                        if (r < endRow)
                        {
                            // The vertical border between slot (r, c-1) and slot (r, c) is
                            // checked. At startCol it is the left edge, at endCol the right edge,
                            // and otherwise an inner border.
                            var border = cellGrid.GetBorder(r, c - 1, r, c);
                            if (!border.IsVisible())
                            {
                                if (c == startCol)
                                {
                                    flags &= ~(C1BorderFlags.Left);
                                }
                                else if (c == endCol)
                                {
                                    flags &= ~(C1BorderFlags.Right);
                                }
                                else
                                {
                                    flags &= ~(C1BorderFlags.Vertical);
                                }
                            }
                        }
                        if (c < endCol)
                        {
                            // The horizontal border between slot (r-1, c) and slot (r, c) is
                            // checked. At startRow it is the top edge, at endRow the bottom edge,
                            // and otherwise an inner border.
                            var border = cellGrid.GetBorder(r - 1, c, r, c);
                            if (!border.IsVisible())
                            {
                                if (r == startRow)
                                {
                                    flags &= ~(C1BorderFlags.Top);
                                }
                                else if (r == endRow)
                                {
                                    flags &= ~(C1BorderFlags.Bottom);
                                }
                                else
                                {
                                    flags &= ~(C1BorderFlags.Horizontal);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // get shared border flags
                C1Block prev = null;
                // Outside a table, the top comes from the first block, left and right from each
                // block, the inner horizontal from each block's predecessor, and the bottom from
                // the last block.
                foreach (var block in range.Blocks)
                {
                    var borderVisible = block.BorderBrush.IsVisible();
                    if (prev == null)
                    {
                        if (block.BorderThickness.Top == 0 || !borderVisible)
                        {
                            flags &= ~(C1BorderFlags.Top);
                        }
                    }
                    else if (prev.BorderThickness.Bottom == 0 || !prev.BorderBrush.IsVisible())
                    {
                        flags &= ~(C1BorderFlags.Horizontal);
                    }
                    if (block.BorderThickness.Left == 0 || !borderVisible)
                    {
                        flags &= ~(C1BorderFlags.Left);
                    }
                    if (block.BorderThickness.Right == 0 || !borderVisible)
                    {
                        flags &= ~(C1BorderFlags.Right);
                    }
                    prev = block;
                }
                // prev is the last block here; it is null when the range has no blocks, and then
                // only the earlier checks apply.
                if (prev != null)
                {
                    if (prev.BorderThickness.Bottom == 0 || !prev.BorderBrush.IsVisible())
                    {
                        flags &= ~(C1BorderFlags.Bottom);
                    }
                }
            }
            return flags;
        }

        public static void SetBorders(this C1TextRange range, C1BorderFlags flags, Brush brush, double thickness)
        {
            int startRow, startCol, endRow, endCol;
            var cellGrid = range.GetCellSpan(out startRow, out startCol, out endRow, out endCol, true);
            if (cellGrid != null)
            {
                // With collapsed borders, a neighbouring cell's facing border is zeroed below, so
                // that only the new border is drawn on a shared edge.
                var collapse = cellGrid.Table.BorderCollapse;
                // The loops start one row and one column before the selection and run through
                // endRow and endCol, so neighbouring cells can be reached.
                for (var r = startRow - 1; r <= endRow; r++)
                {
                    for (var c = startCol - 1; c <= endCol; c++)
                    {
                        var cell = cellGrid[r, c];
                        if (cell != null)
                        {
                            if (r >= startRow && r < endRow)
                            {
                                if ((flags & C1BorderFlags.Left) != 0)
                                {
                                    if (c == startCol)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Left = thickness;
                                        cell.BorderThickness = b;
                                    }
                                    // The cell just left of the selection loses its right border,
                                    // so the new left border is not doubled.
                                    if (collapse && c == startCol - 1)
                                    {
                                        var b = cell.BorderThickness;
                                        b.Right = 0;
                                        cell.BorderThickness = b;
                                    }
                                }
                                if ((flags & C1BorderFlags.Right) != 0)
                                {
                                    if (c == endCol - 1)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Right = thickness;
                                        cell.BorderThickness = b;
                                    }
                                    if (collapse && c == endCol)
                                    {
                                        var b = cell.BorderThickness;
                                        b.Left = 0;
                                        cell.BorderThickness = b;
                                    }
                                }
                                if ((flags & C1BorderFlags.Vertical) != 0)
                                {
                                    // Inner vertical lines are set from both sides: cells after
                                    // the first column get a left border, and cells before the
                                    // last column get a right border.
                                    if (c > startCol && c < endCol)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Left = thickness;
                                        cell.BorderThickness = b;
                                    }
                                    if (c >= startCol && c < endCol - 1)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Right = thickness;
                                        cell.BorderThickness = b;
                                    }
                                }
                            }
                            if (c >= startCol && c < endCol)
                            {
                                if ((flags & C1BorderFlags.Top) != 0)
                                {
                                    if (r == startRow)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Top = thickness;
                                        cell.BorderThickness = b;
                                    }
                                    if (collapse && r == startRow - 1)
                                    {
                                        var b = cell.BorderThickness;
                                        b.Bottom = 0;
                                        cell.BorderThickness = b;
                                    }
                                }
                                if ((flags & C1BorderFlags.Bottom) != 0)
                                {
                                    if (r == endRow - 1)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Bottom = thickness;
                                        cell.BorderThickness = b;
                                    }
                                    // The cell just below the selection loses its top border, so
                                    // the new bottom border is not doubled.
                                    if (collapse && r == endRow)
                                    {
                                        var b = cell.BorderThickness;
                                        b.Top = 0;
                                        cell.BorderThickness = b;
                                    }
                                }
                                if ((flags & C1BorderFlags.Horizontal) != 0)
                                {
                                    if (r > startRow && r < endRow)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Top = thickness;
                                        cell.BorderThickness = b;
                                    }
                                    if (r >= startRow && r < endRow - 1)
                                    {
                                        cell.BorderBrush = brush;
                                        var b = cell.BorderThickness;
                                        b.Bottom = thickness;
                                        cell.BorderThickness = b;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // set shared border flags
                C1Block prev = null;
                // Outside a table, borders are applied block by block: the first block gets the
                // top border, each later block shares one line with its predecessor, and the last
                // block gets the bottom border.
                foreach (var block in range.Blocks)
                {
                    block.BorderBrush.IsVisible();
                    if (prev == null)
                    {
                        if ((flags & C1BorderFlags.Top) != 0)
                        {
                            block.BorderBrush = brush;
                            var b = block.BorderThickness;
                            b.Top = thickness;
                            block.BorderThickness = b;
                        }
                    }
                    else // merge borders
                    {
                        // Only the previous block draws the line between two blocks: it gets the
                        // bottom border, and the current block's top is zeroed.
                        if ((flags & C1BorderFlags.Horizontal) != 0)
                        {
                            block.BorderBrush = brush;
                            var b = block.BorderThickness;
                            b.Top = 0;
                            block.BorderThickness = b;
                            prev.BorderBrush = brush;
                            b = prev.BorderThickness;
                            b.Bottom = thickness;
                            prev.BorderThickness = b;
                        }
                        // The previous block's bottom margin becomes bottom padding. The gap stays
                        // the same, but it now lies inside the border, so the side borders of
                        // neighbouring blocks meet.
                        if (prev.Margin.Bottom > 0)
                        {
                            var m = prev.Margin;
                            var p = prev.Padding;
                            p.Bottom += m.Bottom;
                            m.Bottom = 0;
                            prev.Margin = m;
                            prev.Padding = p;
                        }
                    }
                    if ((flags & C1BorderFlags.Left) != 0)
                    {
                        block.BorderBrush = brush;
                        var b = block.BorderThickness;
                        b.Left = thickness;
                        block.BorderThickness = b;
                    }
                    if ((flags & C1BorderFlags.Right) != 0)
                    {
                        block.BorderBrush = brush;
                        var b = block.BorderThickness;
                        b.Right = thickness;
                        block.BorderThickness = b;
                    }
                    prev = block;
                }
                // prev is the last block; the bottom border goes only on it.
                if (prev != null && (flags & C1BorderFlags.Bottom) != 0)
                {
                    prev.BorderBrush = brush;
                    var b = prev.BorderThickness;
                    b.Bottom = thickness;
                    prev.BorderThickness = b;
                }
            }
        }

        public static C1TextPointer InsertHardLineBreak(this C1TextPointer position)
        {
            // A copy of the pointer is made with InsertBefore set; this copy is returned and the
            // caller's pointer stays unchanged.
            position = new C1TextPointer(position) { InsertBefore = true };

            // Find out the block element to break
            C1TextElement el = position.Element;
            // Finds the nearest enclosing list item or table element, which decides between list
            // and block behaviour.
            while (el != null && !(el is C1ListItem || IsTableElement(el)))
            {
                el = el.Parent;
            }

            var li = el as C1ListItem;
            if (li != null)
            {
                // Enter in a list item with content starts a new item. A new item without children
                // gets a paragraph with an empty run, so it has a caret position.
                if (li.HasContent)
                {
                    var newItem = Insert<C1ListItem, C1ListItem>(position);
                    if (newItem.IsLeaf)
                        newItem.Children.Add(new C1Paragraph() { new C1Run() });
                }
                else
                {
                    // Enter in an empty list item removes list formatting from it instead of
                    // adding another item.
                    li.ContentRange.UndoList();
                }
            }
            else
            {
                // Elsewhere, the nearest block is split. Inside a table element or at the root,
                // the inline content is wrapped in a new paragraph instead, and a new block
                // without children gets an empty run.
                var p = Insert<C1Block, C1Paragraph>(position);
                if (p.IsLeaf)
                    p.Children.Add(new C1Run());
            }

            return position;
        }

        public static C1TextPointer InsertSoftLineBreak(this C1TextPointer position)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            var p = position;
            // Finds a block or document among the position's ancestors. The newline is handled
            // differently when it is typed at that block's very end.
            var block = p.Element.GetParents().LastOrDefault(e => e is C1Block || e is C1Document);
            // At the end of the block, the element is split first and the caret is returned at the
            // start of the next piece. A trailing line break then leaves the caret on the new
            // line.
            if (block != null && block.ContentEnd.DistanceTo(p) == 0)
            {
                // Break at the end of the block, continue in the new element
                var splitPos = p.Element.Split(p.Offset, true);
                var next = splitPos.Element.Children[splitPos.Offset];
                p = next.ContentStart;
                ReplaceText(new C1TextRange(position, position), "\n");
            }
            else
            {
                // Elsewhere, the newline is inserted as text and the caret goes just after it.
                p = ReplaceText(new C1TextRange(position, position), "\n").End;
            }
            return p;
        }

        /// <summary>
        /// Kept for compatibility; styledRun is ignored and the plain overload is used.
        /// </summary>
        [Obsolete("Use the overload without the styledRun parameter")]
        public static C1TextRange ReplaceText(C1TextRange range, string text, C1Run styledRun)
        {
            return ReplaceText(range, text);
        }

        /// <summary>
        /// Non-empty content is deleted first, and the text is inserted at the caret Delete
        /// returns; an empty range inserts at its start. The returned range covers exactly the
        /// inserted text.
        /// </summary>
        public static C1TextRange ReplaceText(C1TextRange range, string text)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            if (!range.IsContentEmpty)
            {
                range = new C1TextRange(range.Delete());
            }
            return InsertText(range.Start, text);
        }

        public static C1TextPointer InsertInline(this C1TextPointer position, C1Inline inline)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            // The position moves to the nearest place whose element has no children, by pointer
            // distance, so the inline lands at text level.
            position = position.Closest(
                p => p.Element.Children.Count == 0,
                (p1, p2) => p1.DistanceTo(p2));
            // Inside a non-root inline, the element is split so the new inline goes between the
            // two halves at the parent level instead of inside a run.
            if (position.Element is C1Inline && !position.Element.IsRoot)
            {
                position = position.Element.Split(position.Offset);
            }

            position.Element.Children.Insert(position.Offset, inline);
            return position;
        }

        public static void MakeHyperlink(this C1TextRange range, Uri uri)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            // Existing links are removed first so hyperlinks do not nest, and the runs are then
            // trimmed before grouping.
            range.RemoveHyperlinks();
            range.TrimRuns();
            // Leaf inline elements are grouped by parent, so a selection over two paragraphs
            // yields one hyperlink per paragraph.
            var parents =
                from el in range.Elements
                where el.IsLeaf && el is C1Inline
                group el by el.Parent;
            foreach (var parent in parents)
            {
                var hyperlink = new C1Hyperlink
                {
                    NavigateUri = uri,
                    Foreground = new SolidColorBrush(Colors.Blue),
                    TextDecorations = C1TextDecorations.Underline
                };
                var first = parent.First();
                // Each group is wrapped as one contiguous block of siblings, from its first index
                // through its last.
                first.Parent.Group(hyperlink, first.Index, parent.Last().Index - first.Index + 1);
            }
        }

        public static void RemoveHyperlinks(this C1TextRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            var hyperlinks = new List<C1TextElement>();
            foreach (var el in range.Elements)
            {
                // For each element, the first C1Hyperlink among its ancestors is taken, or the
                // element itself if no ancestor is one.
                var hyperlink = el.GetParents().Concat(new[] { el }).FirstOrDefault(p => p is C1Hyperlink);
                // Only the previously added link is checked, which drops repeats from consecutive
                // elements under the same hyperlink.
                if (hyperlink != null && hyperlink != hyperlinks.LastOrDefault())
                {
                    hyperlinks.Add(hyperlink);
                }
            }
            if (hyperlinks.Count > 0)
            {
                // Ungrouping removes the hyperlink wrapper and leaves its content in the document.
                hyperlinks.ForEach(h => { h.UnGroup(); });
            }
        }

        public static C1TextRange InsertText(C1TextPointer position, string text)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            // The pointer is snapped to a caret position and copied, so the caller's pointer is
            // not changed.
            position = new C1TextPointer(position.ClosestCaret);
            // Newline forms are normalized before insertion, so the offsets below count the
            // normalized text.
            text = TextHelper.NormalizeNewlines(text);

            var r = position.Element as C1Run;
            if (r == null)
            {
                // Try to find the destination run in the control tree
                var iter = from p in position.Enumerate(LogicalDirection.Backward)
                           select p.Element;
                // The nearest run looking backward from the position is the candidate to receive
                // the text.
                var run = iter.OfType<C1Run>().FirstOrDefault();
                // When that run ends exactly at the position, the text is appended to it, so no
                // new run or split is needed.
                if (run != null && run.IsEditable && position.DistanceTo(run.ContentEnd) == 0)
                {
                    // Do not split at the end of the existing run when possible
                    position = run.ContentEnd;
                    r = run;
                }
                else
                {
                    // Need to create a new run, ensure we are not inside a Tag
                    while (!position.Element.IsValidChild(typeof(C1Run)) && !position.Element.IsRoot)
                    {
                        // The position climbs by splitting until its element accepts a run as a
                        // child, for example out of a tag or a block-only container.
                        position = position.Element.Split(position.Offset);
                    }
                    // A neighbouring run in the same parent is shallow-cloned so the new text
                    // takes its formatting; otherwise a default run is used.
                    r = run != null && run.Parent == position.Element ?
                        run.ShallowClone() as C1Run :
                        new C1Run();
                    position.Element.Children.Insert(position.Offset, r);
                    position = r.ContentStart;
                }
            }

            // The returned range spans the inserted text: "ab" inserted at offset 3 gives offsets
            // 3 to 5. Empty text gives an empty range at the caret, which DeleteAll uses to land
            // in a run.
            r.Insert(position.Offset, text);
            return new C1TextRange(position, position.GetPositionAtOffset(text.Length));
        }

        /// <summary>
        /// Each list touched by the range is processed; only the items that intersect the range are
        /// taken out of list form.
        /// </summary>
        public static void UndoList(this C1TextRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            foreach (var list in range.Lists)
            {
                UndoList(range, list);
            }
        }

        private static void UndoList(C1TextRange range, C1List list)
        {
            if (list == null)
            {
                return;
            }

            // The intersecting items are copied to a list first, because the splits below
            // restructure the list's children.
            var items = list.Children.Where(el => el.ContentRange.Intersects(range)).ToList();
            // For each item, the list is split before the item and again one child later. This
            // leaves the item alone in its own list, which is then ungrouped so the item moves
            // into the surrounding container.
            foreach (var item in items)
            {
                // Split the list
                item.Parent.Split(item.Index);
                item.Parent.Split(1);
                item.Parent.UnGroup();

                // Undo multi-paragraph list item, unlink numbers
                if (item is C1ListItem)
                {
                    // Child paragraphs of an item shares the same parent as the item
                    // The child paragraphs must have the margin cleared.
                    item.Group(new C1Paragraph(), 0, item.Children.TakeWhile(el => el is C1Inline).Count());
                    // Also handle reverse
                    var revCount = item.Children.Reverse().TakeWhile(el => el is C1Inline).Count();
                    // After the leading and trailing inline runs are wrapped in paragraphs, the
                    // item is ungrouped, so its blocks join the container. An item [Run,
                    // Paragraph, Run] becomes three paragraphs.
                    item.Group(new C1Paragraph(), item.Children.Count - revCount, revCount);
                    item.UnGroup();
                }
            }
        }

        public static C1List MakeList(this C1TextRange range, TextMarkerStyle style)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            // Existing lists are removed first, so the blocks are regrouped from plain paragraphs.
            range.UndoList();
            C1List result = null;
            var blocks = range.Blocks.ToList();
            // Consecutive blocks may share a group only when neither is a table element, so each
            // table element is handled apart from the blocks around it.
            foreach (var items in Algorithms.GroupSequences(blocks, (b, b2) => !IsTableElement(b) && !IsTableElement(b2)))
            {
                var firstBlock = items.First();
                // A table element cannot become a list item. Its leading inline content is wrapped
                // into a paragraph, and the list is made inside it by recursion.
                if (IsTableElement(firstBlock))
                {
                    // Insert a paragraph into the table cell to make the range editable
                    if (!(firstBlock.Children.FirstOrDefault() is C1Block))
                    {
                        firstBlock.Group(new C1Paragraph(), 0, firstBlock.Children.TakeWhile(e => !(e is C1Block)).Count());
                    }
                    new C1TextRange(firstBlock.ContentStart.ClosestCaret, firstBlock.ContentEnd.ClosestCaret).MakeList(style);
                }
                else
                {
                    // The sequence's blocks are wrapped into one new list by index range, from the
                    // first block through the last.
                    var i = firstBlock.Index;
                    var span = items.Last().Index - firstBlock.Index + 1;
                    result = new C1List { MarkerStyle = style };
                    firstBlock.Parent.Group(result, i, span);
                    foreach (var block in items)
                    {
                        var li = new C1ListItem();
                        // Change the style for markers by retrieving the font properties from neighboring blocks/runs
                        C1TextElement el = block;
                        while (el.Children.Any()) el = el.Children.First();
                        // The list item copies font settings from the block's first leaf, so
                        // markers match the size and weight of the text they precede.
                        li.FontSize = el.FontSize;
                        li.LineHeight = el.LineHeight;
                        li.FontWeight = el.FontWeight;
                        li.FontFamily = el.FontFamily;
                        li.FontStyle = el.FontStyle;
                        // Each block is wrapped in its own list item inside the new list.
                        block.Parent.Group(li, block.Index, 1);
                    }
                }
            }
            // The result is the last list created outside tables; it is null when the range held
            // only table content, because lists made by recursion are not returned.
            return result;
        }

        /// <summary>
        /// Uses a disc marker as the default.
        /// </summary>
        public static C1List MakeList(this C1TextRange range)
        {
            return range.MakeList(TextMarkerStyle.Disc);
        }

        internal static void RemoveBreaks(this C1TextRange range)
        {
            foreach (var el in range.Elements.ToList())
            {
                var run = el as C1Run;
                if (run != null)
                {
                    // Newline characters are removed from runs, and blocks are ungrouped so their
                    // content merges into the parent; the element list is copied first because
                    // ungrouping changes the tree.
                    run.Text = new string(run.Text.ToCharArray().Where(c => c != '\n').ToArray());
                }
                else if (el is C1Block)
                {
                    el.UnGroup();
                }
            }
        }
    }
}
