using System;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Tasks
{
    /// <summary>
    /// Event args for Task Started event
    /// </summary>
    public class TaskStartedEventArgs : EventArgs
    {
        public TaskStartedEventArgs(string taskName)
        {
            TaskName = taskName;
        }

        public string TaskName { get; private set; }
        /// <summary>
        /// Never set in the shown code, so it stays false.
        /// </summary>
        public bool Success { get; private set; }
    }
}
