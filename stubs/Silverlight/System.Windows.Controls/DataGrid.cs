// Stand-in for the Silverlight SDK's DataGrid (System.Windows.Controls.Data.dll): its columns (each keeps its
// visibility, which its cells take, and its display index) and one row per item of ItemsSource, made again when the
// source or its items change, as the C1DataGrid stand-in makes them: each cell the element that its column's template
// builds with the row's item as data context (DataTemplate.Present), under the row, under the grid, so on the screen;
// LoadingRow raised per row once its cells are made. SelectionChanged on a new SelectedItem, CurrentCellChanged on a
// new current cell; Select is the plug-in's click on a row's cell: the row selected, the cell current, and a click on
// the current cell edits it (its column's editing template shown until another cell is clicked). Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace System.Windows.Controls
{
    public partial class DataGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataGrid), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataGrid), new PropertyMetadata(null, OnSelectedItemChanged));

        readonly List<DataGridRow> _rows = new List<DataGridRow>();
        INotifyCollectionChanged _listening;
        DataGridColumn _currentColumn;
        DataGridCell _editing;

        public DataGrid()
        {
            Columns = new ObservableCollection<DataGridColumn>();
            // A column shows at its place in the collection until it is moved.
            Columns.CollectionChanged += (s, e) => { for (int i = 0; i < Columns.Count; i++) { Columns[i].DisplayIndex = i; Columns[i].OwningGrid = this; } };
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ObservableCollection<DataGridColumn> Columns { get; private set; }

        /// <summary>The column of the current cell: set when the user moves to a cell.</summary>
        public DataGridColumn CurrentColumn
        {
            get { return _currentColumn; }
            set
            {
                if (value != _currentColumn)
                {
                    _currentColumn = value;
                    CurrentCellMoved();
                }
            }
        }

        /// <summary>The item of the selected row.</summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public event EventHandler<DataGridRowEventArgs> LoadingRow;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler<EventArgs> CurrentCellChanged;

        /// <summary>A click on the row's cell of the column: a row that takes no hits is not reached; the row is
        /// selected and the cell made current, or, already current, edited.</summary>
        public void Select(object item, DataGridColumn column)
        {
            DataGridRow row = _rows.FirstOrDefault(r => Equals(r.DataContext, item));
            if (row == null || !row.IsHitTestVisible)
                return;
            DataGridCell cell = row.Cells.First(c => c.Column == column);
            if (Equals(item, SelectedItem) && column == _currentColumn)
            {
                ShowCell(_editing, false);
                ShowCell(_editing = cell, true);
                return;
            }
            SelectedItem = item;
            _currentColumn = column;
            CurrentCellMoved();
        }

        void CurrentCellMoved()
        {
            ShowCell(_editing, false);
            _editing = null;
            if (CurrentCellChanged != null)
                CurrentCellChanged(this, EventArgs.Empty);
        }

        /// <summary>The cell's element: its column's editing template's while edited, else its cell template's (built
        /// again only where the column has an editing template).</summary>
        static void ShowCell(DataGridCell cell, bool editing)
        {
            var column = cell == null ? null : cell.Column as DataGridTemplateColumn;
            if (column != null && (cell.Content == null || column.CellEditingTemplate != null))
                cell.Content = DataTemplate.Present(cell.DataContext, editing && column.CellEditingTemplate != null ? column.CellEditingTemplate : column.CellTemplate);
        }

        /// <summary>Makes the rows again from the items.</summary>
        void Refresh()
        {
            foreach (DataGridRow row in _rows)
                RemoveLogicalChild(row);
            _rows.Clear();
            _editing = null;
            if (ItemsSource == null)
                return;
            foreach (object item in ItemsSource)
            {
                var row = new DataGridRow { DataContext = item };
                row.Cells.AddRange(Columns.Select(c => new DataGridCell { Column = c, DataContext = item, Visibility = c.Visibility }));
                row.Cells.ForEach(c => { row.AddLogicalChild(c); ShowCell(c, false); });
                _rows.Add(row);
                AddLogicalChild(row);
                if (LoadingRow != null)
                    LoadingRow(this, new DataGridRowEventArgs(row));
            }
        }

        internal void ColumnShown(DataGridColumn column)
        {
            foreach (DataGridCell cell in _rows.SelectMany(r => r.Cells).Where(c => c.Column == column))
                cell.Visibility = column.Visibility;
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get { return base.TreeChildren.Concat(_rows); }
        }

        static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var g = (DataGrid)d;
            if (g._listening != null)
                g._listening.CollectionChanged -= g.OnItemsChanged;
            g._listening = e.NewValue as INotifyCollectionChanged;
            if (g._listening != null)
                g._listening.CollectionChanged += g.OnItemsChanged;
            g.Refresh();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refresh();
        }

        static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var g = (DataGrid)d;
            if (g.SelectionChanged != null)
                g.SelectionChanged(g, new SelectionChangedEventArgs(
                    e.OldValue == null ? new List<object>() : new List<object> { e.OldValue },
                    e.NewValue == null ? new List<object>() : new List<object> { e.NewValue }));
        }
    }

    public abstract partial class DataGridColumn : DependencyObject
    {
        Visibility _visibility;

        /// <summary>Whether the column's cells show.</summary>
        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                if (OwningGrid != null)
                    OwningGrid.ColumnShown(this);
            }
        }

        /// <summary>The column's position as the grid shows it.</summary>
        public int DisplayIndex { get; set; }

        internal DataGrid OwningGrid { get; set; }

        /// <summary>The element the column shows in the row's cell.</summary>
        public FrameworkElement GetCellContent(DataGridRow dataGridRow)
        {
            DataGridCell cell = dataGridRow.Cells.FirstOrDefault(c => c.Column == this);
            return cell == null ? null : cell.Content as FrameworkElement;
        }
    }

    public partial class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellTemplate { get; set; }

        public DataTemplate CellEditingTemplate { get; set; }
    }

    public partial class DataGridRow : Control
    {
        internal readonly List<DataGridCell> Cells = new List<DataGridCell>();

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get { return base.TreeChildren.Concat(Cells); }
        }
    }

    /// <summary>A row's cell (the SDK's public DataGridCell, whose name the program's files take from C1 too).</summary>
    internal sealed class DataGridCell : ContentControl
    {
        internal DataGridColumn Column { get; set; }
    }

    public partial class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(DataGridRow dataGridRow) { Row = dataGridRow; }

        public DataGridRow Row { get; private set; }
    }
}
