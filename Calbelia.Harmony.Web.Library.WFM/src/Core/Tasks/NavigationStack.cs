using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Tasks
{
    /// <summary>
    /// One place navigated from: the task and its view.
    /// </summary>
    public class NavigationStackItem
    {
        public NavigationStackItem(string taskName, string viewName)
        {
            TaskName = taskName;
            ViewName = viewName;
        }

        public string TaskName { get; private set; }

        public string ViewName { get; private set; }
    }

    /// <summary>
    /// The places navigated from, newest on top, holding at most maxSize of them; pushing onto a
    /// full stack drops the oldest.
    /// </summary>
    public class NavigationStack
    {
        private readonly LinkedList<NavigationStackItem> m_Items = new LinkedList<NavigationStackItem>();
        private readonly int m_MaxSize;

        public NavigationStack(int maxSize)
        {
            m_MaxSize = maxSize;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public void Push(string taskName, string viewName)
        {
            m_Items.AddFirst(new NavigationStackItem(taskName, viewName));
            if (m_Items.Count > m_MaxSize)
            {
                m_Items.RemoveLast();
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when empty.
        /// </summary>
        public NavigationStackItem Pop()
        {
            if (m_Items.Count == 0)
            {
                throw new InvalidOperationException("Navigation stack is empty");
            }
            NavigationStackItem item = m_Items.First.Value;
            m_Items.RemoveFirst();
            return item;
        }

        /// <summary>
        /// Returning from a task: drops the entries of the task returned from and gives the place
        /// in the task before it.
        /// </summary>
        public NavigationStackItem GetNextView_Navigate(string fromTaskName)
        {
            NavigationStackItem item = Pop();
            while (item.TaskName == fromTaskName && m_Items.Count > 0)
            {
                item = Pop();
            }
            return item;
        }

        /// <summary>
        /// Returning within a task: gives the view navigated from last in that task, dropping the
        /// newer entries of other tasks above it.
        /// </summary>
        public NavigationStackItem GetNextView_NavigateWithInTask(string fromTaskName)
        {
            NavigationStackItem item = Pop();
            while (item.TaskName != fromTaskName && m_Items.Count > 0)
            {
                item = Pop();
            }
            return item;
        }
    }
}
