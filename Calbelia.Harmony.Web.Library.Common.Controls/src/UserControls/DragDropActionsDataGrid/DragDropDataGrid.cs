using System;
using System.Collections;
using System.Windows.Input;
using C1.Silverlight;
using C1.Silverlight.DataGrid;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid
{
    /// <summary>
    /// The action grids' data grid: its rows can be dragged onto one another to reorder the
    /// items of its ItemsSource, unless row dragging is denied (while a row is being edited).
    /// </summary>
    public class DragDropDataGrid : C1DataGrid
    {
        private readonly C1DragDropManager m_DragDropManager = new C1DragDropManager();
        private bool m_RowDragDenied;

        /// <summary>
        /// Raised when a row is dropped on another, before the items are moved.
        /// </summary>
        public event EventHandler<DragDropEventArgs> DropStarted;

        /// <summary>
        /// Raised after a drop has moved the items.
        /// </summary>
        public event EventHandler<DragDropEventArgs> DragDropDone;

        public DragDropDataGrid()
        {
            LoadedRowPresenter += OnLoadedRowPresenter;
            m_DragDropManager.DragStart += OnDragStart;
            m_DragDropManager.DragDrop += OnDragDrop;
        }

        public void DenyRowDrag()
        {
            m_RowDragDenied = true;
        }

        public void AllowRowDrag()
        {
            m_RowDragDenied = false;
        }

        private void OnLoadedRowPresenter(object sender, DataGridRowEventArgs e)
        {
            if (e.Row == null || e.Row.Presenter == null)
                return;
            m_DragDropManager.RegisterDragSource(e.Row.Presenter, DragDropEffect.Move, ModifierKeys.None);
            m_DragDropManager.RegisterDropTarget(e.Row.Presenter, true);
        }

        private void OnDragStart(object sender, DragDropEventArgs e)
        {
            if (m_RowDragDenied)
                e.Cancel = true;
        }

        private void OnDragDrop(object sender, DragDropEventArgs e)
        {
            DataGridRowPresenter source = e.DragSource as DataGridRowPresenter;
            DataGridRowPresenter target = e.DropTarget as DataGridRowPresenter;
            if (source == null || target == null || source.Row == null || target.Row == null)
                return;

            if (DropStarted != null)
                DropStarted(this, e);

            MoveItem(ItemsSource as IList, source.Row.Index, target.Row.Index);

            if (DragDropDone != null)
                DragDropDone(this, e);
        }

        /// <summary>
        /// Moves the item at index from to index to; the items in between shift by one.
        /// </summary>
        public static void MoveItem(IList items, int from, int to)
        {
            if (items == null || from == to || from < 0 || to < 0 || from >= items.Count || to >= items.Count)
                return;
            object item = items[from];
            items.RemoveAt(from);
            items.Insert(to, item);
        }
    }
}
