// Stand-in for ComponentOne's cell grid of a rich text table (C1.Silverlight.RichTextBox.Documents.CellGrid): the
// table's cells laid out on rows and columns, a spanning cell in each slot it covers; and the border flags
// (C1BorderFlags) of the table editing commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace C1.Silverlight.RichTextBox.Documents
{
    [Flags]
    public enum C1BorderFlags
    {
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        Horizontal = 16,
        Vertical = 32,
        All = Left | Top | Right | Bottom | Horizontal | Vertical,
    }

    public partial class CellGrid
    {
        readonly List<List<C1TableCell>> _slots = new List<List<C1TableCell>>();

        /// <param name="collapseBorders">Borders are read from both cells of an edge (GetBorder) either way.</param>
        public CellGrid(C1Table table, bool collapseBorders)
        {
            Table = table;
            var rows = table.Children.SelectMany(e => e is C1TableRowGroup ? e.Children : new[] { e }).OfType<C1TableRow>().ToList();
            for (var r = 0; r < rows.Count; r++)
            {
                var c = 0;
                foreach (var cell in rows[r].Children.OfType<C1TableCell>())
                {
                    while (this[r, c] != null)
                    {
                        c++;
                    }
                    for (var i = r; i < r + cell.RowSpan; i++)
                    {
                        for (var j = c; j < c + cell.ColumnSpan; j++)
                        {
                            while (_slots.Count <= i) _slots.Add(new List<C1TableCell>());
                            while (_slots[i].Count <= j) _slots[i].Add(null);
                            _slots[i][j] = cell;
                        }
                    }
                    c += cell.ColumnSpan;
                }
            }
            RowCount = Math.Max(rows.Count, _slots.Count);
            ColumnCount = _slots.Select(s => s.Count).DefaultIfEmpty(0).Max();
        }

        public C1Table Table { get; private set; }

        public int RowCount { get; private set; }

        public int ColumnCount { get; private set; }

        /// <summary>The cell covering the slot; null outside the grid or where no cell is.</summary>
        public C1TableCell this[int row, int column]
        {
            get { return row >= 0 && row < _slots.Count && column >= 0 && column < _slots[row].Count ? _slots[row][column] : null; }
        }

        /// <summary>
        /// The brush of the edge between two neighbouring slots (the first above or left of the second), from the
        /// first cell that draws it; null when neither draws it or one cell covers both slots.
        /// </summary>
        public Brush GetBorder(int row1, int column1, int row2, int column2)
        {
            C1TableCell first = this[row1, column1], second = this[row2, column2];
            var vertical = row1 == row2;
            if (first != null && first != second && (vertical ? first.BorderThickness.Right : first.BorderThickness.Bottom) > 0 && first.BorderBrush.IsVisible())
            {
                return first.BorderBrush;
            }
            if (second != null && first != second && (vertical ? second.BorderThickness.Left : second.BorderThickness.Top) > 0)
            {
                return second.BorderBrush;
            }
            return null;
        }
    }

    internal static class EditingHelpers
    {
        /// <summary>Whether the brush paints anything: not null, not a fully transparent colour.</summary>
        public static bool IsVisible(this Brush brush)
        {
            var solid = brush as SolidColorBrush;
            return brush != null && (solid == null || solid.Color.A > 0);
        }
    }

    /// <summary>Stand-in for ComponentOne's sequence helpers.</summary>
    internal static class Algorithms
    {
        /// <summary>Cuts the items into runs of neighbours that go together (by the test on each neighbouring pair).</summary>
        public static IEnumerable<List<T>> GroupSequences<T>(IEnumerable<T> items, Func<T, T, bool> together)
        {
            List<T> group = null;
            foreach (var item in items)
            {
                if (group != null && together(group[group.Count - 1], item))
                {
                    group.Add(item);
                    continue;
                }
                if (group != null)
                {
                    yield return group;
                }
                group = new List<T> { item };
            }
            if (group != null)
            {
                yield return group;
            }
        }
    }
}
