/*
 * Work item driven by a BackgroundWorker; its three handlers match the DoWork, ProgressChanged and
 * RunWorkerCompleted event signatures, and it reports whether it was cancelled.
 */
using System.ComponentModel;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Task
{
    public interface ITask
    {
        BackgroundWorker Worker { get; set; }
        void DoWork(object sender, DoWorkEventArgs e);
        void ProgressChanged(object sender, ProgressChangedEventArgs e);
        void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
        bool IsCanceled();
    }
}
