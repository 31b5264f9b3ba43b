using System.ComponentModel;

namespace Calbelia.Harmony.Web.Driver.Task
{
    /// <summary>
    /// Empty BackgroundWorker handlers, so subclasses override only the events they need.
    /// </summary>
    public class TaskBase : ITask
    {
        public BackgroundWorker Worker { get; set; }

        /// <summary>
        /// DoWork event handler for the BackgroundWorker object
        /// </summary>
        /// <param name="e"><see cref="System.ComponentModel.DoWorkEventArgs"/></param>
        public virtual void DoWork(object sender, DoWorkEventArgs e) 
        { 
        }

        /// <summary>
        /// ProgressChanged event handler for the BackgroundWorker object
        /// </summary>
        /// <param name="e"><see cref="System.ComponentModel.ProgressChangedEventArgs"/></param>
        public virtual void ProgressChanged(object sender, ProgressChangedEventArgs e) 
        { 
        }

        /// <summary>
        /// RunWorkerCompleted event handler for the BackgroundWorker object
        /// </summary>
        /// <param name="e"><see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/></param>
        public virtual void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) 
        { 
        }

        /// <summary>
        /// By default a task never reports itself canceled.
        /// </summary>
        public virtual bool IsCanceled() { return false; }
    }
}
