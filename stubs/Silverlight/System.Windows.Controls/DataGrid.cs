// Stand-in for the Silverlight SDK's DataGrid (System.Windows.Controls.Data.dll): the grid holds its columns, and
// each column keeps its visibility; nothing is drawn.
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
