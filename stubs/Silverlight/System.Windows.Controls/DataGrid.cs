// Stand-in for the Silverlight SDK's DataGrid (System.Windows.Controls.Data.dll): the grid holds its columns, its current
// column and selected item, and each column keeps its visibility and display index; the row type and its event
// arguments; no rows or cells are made, nothing is drawn.
using System.Collections.ObjectModel;

namespace System.Windows.Controls
{
    public partial class DataGrid : Control
    {
        public DataGrid()
        {
            Columns = new ObservableCollection<DataGridColumn>();
            // A column shows at its place in the collection until it is moved.
            Columns.CollectionChanged += (s, e) => { for (int i = 0; i < Columns.Count; i++) Columns[i].DisplayIndex = i; };
        }

        public ObservableCollection<DataGridColumn> Columns { get; private set; }

        /// <summary>The column of the current cell: set when the user moves to a cell.</summary>
        public DataGridColumn CurrentColumn { get; set; }

        /// <summary>The item of the selected row.</summary>
        public object SelectedItem { get; set; }
    }

    public abstract partial class DataGridColumn : DependencyObject
    {
        public Visibility Visibility { get; set; }

        /// <summary>The column's position as the grid shows it.</summary>
        public int DisplayIndex { get; set; }
    }
}

namespace System.Windows.Controls
{
    public partial class DataGridColumn
    {
        /// <summary>The element the column shows in the row's cell: the stand-in makes no rows or cells.</summary>
        public FrameworkElement GetCellContent(DataGridRow dataGridRow)
        {
            return null;
        }
    }

    public partial class DataGridRow : Control
    {
    }

    public partial class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(DataGridRow dataGridRow) { Row = dataGridRow; }

        public DataGridRow Row { get; private set; }
    }
}
