// Stand-in for the Silverlight SDK's DataGrid (System.Windows.Controls.Data.dll): the grid holds its columns, and
// each column keeps its visibility; the row type and its event arguments; no rows or cells are made, nothing is drawn.
using System.Collections.ObjectModel;

namespace System.Windows.Controls
{
    public partial class DataGrid : Control
    {
        public DataGrid()
        {
            Columns = new ObservableCollection<DataGridColumn>();
        }

        public ObservableCollection<DataGridColumn> Columns { get; private set; }
    }

    public abstract partial class DataGridColumn : DependencyObject
    {
        public Visibility Visibility { get; set; }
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
