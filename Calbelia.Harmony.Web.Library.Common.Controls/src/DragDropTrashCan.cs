/*
 * Shows a drop target that switches between the Normal and DragOver visual states and removes an
 * item from its list when that item is dropped on it. Two drag systems feed it: toolkit drag
 * events routed to the control only change its visual state. The C1DragDropManager assigned to
 * DragDropManager drives both the state and the removal. The dropped element's DataContext
 * identifies the item, and its parent ItemsControl is the list the item is removed from.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Windows;

using C1.Silverlight;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public class DragDropTrashCan : Control
    {
        public DragDropTrashCan()
        {
            DefaultStyleKey = typeof(DragDropTrashCan);

            // Passing false means toolkit drag events already marked handled do not reach these
            // handlers.
            this.AddHandler(Microsoft.Windows.DragDrop.DragEnterEvent, new Microsoft.Windows.DragEventHandler(ToolkitDragEnter), false);
            this.AddHandler(Microsoft.Windows.DragDrop.DragLeaveEvent, new Microsoft.Windows.DragEventHandler(ToolkitDragLeaveOrDrop), false);
            this.AddHandler(Microsoft.Windows.DragDrop.DropEvent, new Microsoft.Windows.DragEventHandler(ToolkitDragLeaveOrDrop), false);
        }

        protected void ToolkitDragEnter(object sender, Microsoft.Windows.DragEventArgs e)
        {
            GotoDragOverState();
        }

        protected void ToolkitDragLeaveOrDrop(object sender, Microsoft.Windows.DragEventArgs e)
        {
            GotoNormalState();
        }

        private void GotoNormalState()
        {
            VisualStateManager.GoToState(this, "Normal", true);
        }
        private void GotoDragOverState()
        {
            VisualStateManager.GoToState(this, "DragOver", true);
        }

        #region Dependency properties
        C1DragDropManager m_DragDropManager;
        /// <summary>
        /// Each non-null assignment attaches the three handlers and registers this control as a
        /// drop target; assigning null only clears the field.
        /// </summary>
        public C1DragDropManager DragDropManager
        {
            get
            {
                return m_DragDropManager;
            }
            set
            {
                m_DragDropManager = value;
                if (m_DragDropManager != null)
                {
                    m_DragDropManager.DragEnter += new DragDropEventHandler(m_DragDropManager_DragEnter);
                    m_DragDropManager.DragLeave += new DragDropEventHandler(m_DragDropManager_DragLeave);
                    m_DragDropManager.DragDrop += new DragDropEventHandler(m_DragDropManager_DragDrop);
                    m_DragDropManager.RegisterDropTarget(this, true);
                }
            }
        }

        /// <summary>
        /// Unlike the enter and drop handlers, this one does not check the drop target, so any
        /// leave the manager reports resets the state.
        /// </summary>
        void m_DragDropManager_DragLeave(object source, DragDropEventArgs e)
        {
            GotoNormalState();
        }

        void m_DragDropManager_DragDrop(object source, DragDropEventArgs e)
        {
            if (e.DropTarget == this)
            {
                GotoNormalState();

                //Delete the item from the source list, unless the list does not allow drops.
                
                //The only way to figure out what list item being deleted is check item data context.
                FrameworkElement fe = e.DragSource as FrameworkElement;
                if (fe != null && fe.DataContext != null)
                {
                    //Search for item list.
                    ItemsControl itemList = DragDropList.GetParentItemsControl(fe);
                    if (itemList != null)
                    {
                        // The item is removed from any ItemsControl that is not a DragDropList,
                        // and from a DragDropList only when its AllowDrop is true.
                        if((itemList is DragDropList && !(itemList as DragDropList).AllowDrop) == false)
                        {
                            DragDropList.RemoveItem(itemList, fe.DataContext, true);
                        }
                    }
                }               
            }
        }

        void m_DragDropManager_DragEnter(object source, DragDropEventArgs e)
        {
            // Enters reported for other drop targets are ignored.
            if (e.DropTarget == this)
            {
                GotoDragOverState();
            }
        }
        #endregion

    }
}
