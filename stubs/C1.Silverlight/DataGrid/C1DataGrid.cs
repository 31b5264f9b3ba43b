// Stand-in for C1.Silverlight.DataGrid (ComponentOne): C1DataGrid with its columns and one row per item of
// ItemsSource (made when the source is set or refreshed, each row and cell with a presenter); LoadingRow,
// LoadedRowPresenter and LoadedCellPresenter are raised as rows are made (for a change of the source's items, on the
// grid's next layout pass: after the change's handlers have run); editing raises BeginningEdit and
// CommittingRowEdit. Nothing is drawn; each cell's presenter (its column's cell template built with the row's item)
// is the grid's child, so a template's elements and events are on the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace C1.Silverlight.DataGrid
{
    public enum DataGridHeadersVisibility { None = 0, Column = 1, Row = 2, All = 3 }

    public enum DataGridSortDirection { None, Ascending, Descending }

    public partial class C1DataGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(C1DataGrid), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty HeadersVisibilityProperty =
            DependencyProperty.Register("HeadersVisibility", typeof(DataGridHeadersVisibility), typeof(C1DataGrid), new PropertyMetadata(DataGridHeadersVisibility.All));

        readonly List<DataGridRow> _rows = new List<DataGridRow>();
        INotifyCollectionChanged _listening;

        public C1DataGrid()
        {
            Columns = new ObservableCollection<DataGridColumn>();
            Columns.CollectionChanged += OnColumnsChanged;
        }

        void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            for (var i = 0; i < Columns.Count; i++)
            {
                Columns[i].Index = i;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataGridHeadersVisibility HeadersVisibility
        {
            get { return (DataGridHeadersVisibility)GetValue(HeadersVisibilityProperty); }
            set { SetValue(HeadersVisibilityProperty, value); }
        }

        public ObservableCollection<DataGridColumn> Columns { get; private set; }

        public IList<DataGridRow> Rows { get { return _rows; } }

        public event EventHandler<DataGridRowEventArgs> LoadingRow;
        public event EventHandler<DataGridRowEventArgs> LoadedRowPresenter;
        public event EventHandler<DataGridCellEventArgs> LoadedCellPresenter;
        public event EventHandler<DataGridBeginningEditEventArgs> BeginningEdit;
        public event EventHandler<DataGridEditingRowEventArgs> CommittingRowEdit;
        public event EventHandler<DataGridSelectionChangedEventArgs> SelectionChanged;

        public DataGridCell GetCell(int row, int column)
        {
            return row >= 0 && row < _rows.Count && column >= 0 && column < Columns.Count ? _rows[row].Cells[column] : null;
        }

        /// <summary>Starts editing the current cell (the first row's first cell when none is current).</summary>
        public bool BeginEdit()
        {
            return BeginEdit(CurrentRow == null ? 0 : CurrentRow.Index, 0);
        }

        /// <summary>Starts editing the row: BeginningEdit may cancel; the row being edited before is committed.</summary>
        public bool BeginEdit(int row, int column)
        {
            var cell = GetCell(row, column);
            if (cell == null)
            {
                return false;
            }
            var args = new DataGridBeginningEditEventArgs(cell.Row, cell.Column);
            if (BeginningEdit != null)
            {
                BeginningEdit(this, args);
            }
            if (args.Cancel)
            {
                return false;
            }
            if (_editing != null && _editing != cell.Row)
            {
                EndEdit(true);
            }
            _editing = cell.Row;
            CurrentRow = cell.Row;
            return true;
        }

        DataGridRow _editing;

        /// <summary>Ends editing the row; committing raises CommittingRowEdit, which may cancel.</summary>
        public bool EndEdit(bool commit)
        {
            if (_editing == null)
            {
                return true;
            }
            if (commit && CommittingRowEdit != null)
            {
                var args = new DataGridEditingRowEventArgs(_editing);
                CommittingRowEdit(this, args);
                if (args.Cancel)
                {
                    return false;
                }
            }
            _editing = null;
            return true;
        }

        public DataGridRow CurrentRow { get; private set; }

        /// <summary>Groups the rows by the column (nothing is shown grouped here); the rows are made again.</summary>
        public void GroupBy(DataGridColumn column, DataGridSortDirection direction)
        {
            Refresh();
        }

        /// <summary>Makes the rows again from the items.</summary>
        public void Refresh()
        {
            Refresh(false);
        }

        void Refresh(bool loadedLater)
        {
            foreach (var cell in _rows.SelectMany(r => r.Cells))
            {
                RemoveLogicalChild(cell.Presenter);
            }
            _rows.Clear();
            _editing = null;
            CurrentRow = null;
            if (ItemsSource == null)
            {
                return;
            }
            var i = 0;
            foreach (var item in ItemsSource)
            {
                var row = new DataGridRow(this, i++, item);
                _rows.Add(row);
                if (LoadingRow != null)
                {
                    LoadingRow(this, new DataGridRowEventArgs(row));
                }
                foreach (var cell in row.Cells)
                {
                    AddLogicalChild(cell.Presenter);
                }
                if (!loadedLater)
                {
                    PresenterLoaded(row);
                }
            }
            if (loadedLater)
            {
                var made = new List<DataGridRow>(_rows);
                Dispatcher.BeginInvoke(() => made.Where(r => _rows.Contains(r)).ToList().ForEach(PresenterLoaded));
            }
        }

        void PresenterLoaded(DataGridRow row)
        {
            if (LoadedRowPresenter != null)
            {
                LoadedRowPresenter(this, new DataGridRowEventArgs(row));
            }
            foreach (var cell in row.Cells)
            {
                if (LoadedCellPresenter != null)
                {
                    LoadedCellPresenter(this, new DataGridCellEventArgs(cell));
                }
            }
        }

        /// <summary>Selects the row, raising SelectionChanged with its range.</summary>
        public void Select(DataGridRow row)
        {
            var old = CurrentRow;
            CurrentRow = row;
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new DataGridSelectionChangedEventArgs(
                    old == null ? new DataGridCellsRange[0] : new[] { new DataGridCellsRange(old) },
                    row == null ? new DataGridCellsRange[0] : new[] { new DataGridCellsRange(row) }));
            }
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get { return base.TreeChildren.Concat(_rows.SelectMany(r => r.Cells).Select(c => (DependencyObject)c.Presenter)); }
        }

        static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var g = (C1DataGrid)d;
            if (g._listening != null)
            {
                g._listening.CollectionChanged -= g.OnItemsChanged;
            }
            g._listening = e.NewValue as INotifyCollectionChanged;
            if (g._listening != null)
            {
                g._listening.CollectionChanged += g.OnItemsChanged;
            }
            g.Refresh();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refresh(true);
        }

        /// <summary>The cell at the row and column (null outside the grid), as GetCell.</summary>
        public DataGridCell this[int row, int column]
        {
            get { return GetCell(row, column); }
        }
    }

    public abstract partial class DataGridColumn : DependencyObject
    {
        public object Header { get; set; }

        /// <summary>The column's place in its grid's Columns.</summary>
        public int Index { get; internal set; }

        public Visibility Visibility { get; set; }
    }

    public partial class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellTemplate { get; set; }

        public DataTemplate CellEditingTemplate { get; set; }
    }

    public partial class DataGridTextColumn : DataGridColumn
    {
    }

    public partial class DataGridRow
    {
        internal DataGridRow(C1DataGrid grid, int index, object item)
        {
            DataGrid = grid;
            Index = index;
            DataItem = item;
            Presenter = new DataGridRowPresenter(this) { DataContext = item };
            Cells = grid.Columns.Select(c => new DataGridCell(this, c)).ToList();
        }

        public C1DataGrid DataGrid { get; private set; }

        public int Index { get; private set; }

        public object DataItem { get; private set; }

        public DataGridRowPresenter Presenter { get; private set; }

        internal IList<DataGridCell> Cells { get; private set; }
    }

    public partial class DataGridCell
    {
        internal DataGridCell(DataGridRow row, DataGridColumn column)
        {
            Row = row;
            Column = column;
            var template = column is DataGridTemplateColumn ? ((DataGridTemplateColumn)column).CellTemplate : null;
            Presenter = new DataGridCellPresenter(this) { DataContext = row.DataItem, ContentTemplate = template, Content = row.DataItem };
        }

        public DataGridRow Row { get; private set; }

        public DataGridColumn Column { get; private set; }

        public DataGridCellPresenter Presenter { get; private set; }
    }

    public partial class DataGridRowPresenter : ContentControl
    {
        internal DataGridRowPresenter(DataGridRow row)
        {
            Row = row;
        }

        public DataGridRow Row { get; private set; }
    }

    public partial class DataGridCellPresenter : ContentControl
    {
        internal DataGridCellPresenter(DataGridCell cell)
        {
            Cell = cell;
        }

        public DataGridCell Cell { get; private set; }

        public DataGridRow Row { get { return Cell.Row; } }
    }

    public partial class DataGridRowHeaderPresenter : ContentControl
    {
        public DataGridRow Row { get; internal set; }
    }

    public partial class DataGridCellsRange
    {
        public DataGridCellsRange(DataGridRow row)
        {
            Rows = new List<DataGridRow> { row };
        }

        public IList<DataGridRow> Rows { get; private set; }
    }

    public partial class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(DataGridRow row) { Row = row; }

        public DataGridRow Row { get; private set; }
    }

    public partial class DataGridCellEventArgs : EventArgs
    {
        public DataGridCellEventArgs(DataGridCell cell) { Cell = cell; }

        public DataGridCell Cell { get; private set; }
    }

    public partial class DataGridBeginningEditEventArgs : EventArgs
    {
        public DataGridBeginningEditEventArgs(DataGridRow row, DataGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public DataGridRow Row { get; private set; }

        public DataGridColumn Column { get; private set; }

        public bool Cancel { get; set; }
    }

    public partial class DataGridEditingRowEventArgs : EventArgs
    {
        public DataGridEditingRowEventArgs(DataGridRow row) { Row = row; }

        public DataGridRow Row { get; private set; }

        public bool Cancel { get; set; }
    }

    public partial class DataGridSelectionChangedEventArgs : EventArgs
    {
        public DataGridSelectionChangedEventArgs(IList<DataGridCellsRange> removedRanges, IList<DataGridCellsRange> addedRanges)
        {
            RemovedRanges = removedRanges;
            AddedRanges = addedRanges;
        }

        public IList<DataGridCellsRange> AddedRanges { get; private set; }

        public IList<DataGridCellsRange> RemovedRanges { get; private set; }
    }
}
