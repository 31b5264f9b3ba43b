using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Data;
using C1.Silverlight;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// A WaterFallListBox onto which items are dropped with a C1DragDropManager. On a drop the
    /// control asks its owner, through OnItemDroppedOnTarget, for the object to insert
    /// (ConvertedTargetObject) or to refuse the drop (CancelDrop), then inserts the object at the
    /// end of the list's items.
    /// </summary>
    public class DragDropWaterFallListControl : UserControl
    {
        private readonly WaterFallListBox m_ListBox = new WaterFallListBox();
        private C1DragDropManager m_DragDropManager;

        public event EventHandler<DragDropEventArgs> OnItemDroppedOnTarget;

        public DragDropWaterFallListControl()
        {
            m_ListBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("LCDButtonMapList"));
            Content = m_ListBox;
        }

        /// <summary>
        /// True, set by an OnItemDroppedOnTarget handler, refuses the drop being handled.
        /// </summary>
        public bool CancelDrop { get; set; }

        /// <summary>
        /// The object that an OnItemDroppedOnTarget handler made of the dragged element; it is
        /// what the drop inserts.
        /// </summary>
        public object ConvertedTargetObject { get; set; }

        public C1DragDropManager DragDropManager
        {
            get { return m_DragDropManager; }
            set
            {
                if (m_DragDropManager != null)
                {
                    m_DragDropManager.DragDrop -= DragDropManager_DragDrop;
                    m_DragDropManager.RegisterDropTarget(m_ListBox, false);
                }
                m_DragDropManager = value;
                if (m_DragDropManager != null)
                {
                    m_DragDropManager.RegisterDropTarget(m_ListBox, true);
                    m_DragDropManager.DragDrop += DragDropManager_DragDrop;
                }
            }
        }

        /// <summary>
        /// Has the list read its items again.
        /// </summary>
        public void RefreshItemsSource()
        {
            IEnumerable items = m_ListBox.ItemsSource;
            m_ListBox.ItemsSource = null;
            m_ListBox.ItemsSource = items;
        }

        public void RemoveAt(int index)
        {
            IList items = m_ListBox.ItemsSource as IList;
            if (items != null && index >= 0 && index < items.Count)
                items.RemoveAt(index);
        }

        private void DragDropManager_DragDrop(object source, DragDropEventArgs e)
        {
            if (e.DropTarget != m_ListBox)
                return;

            CancelDrop = false;
            ConvertedTargetObject = null;
            if (OnItemDroppedOnTarget != null)
                OnItemDroppedOnTarget(this, e);

            IList items = m_ListBox.ItemsSource as IList;
            if (!CancelDrop && ConvertedTargetObject != null && items != null)
                items.Add(ConvertedTargetObject);
        }
    }
}
