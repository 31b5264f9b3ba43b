/*
 * Runs queued tasks one at a time on one reusable BackgroundWorker, while a second worker acts as
 * a dispatcher whose loop never exits. The dispatcher holds m_Lock and sleeps in Monitor.Wait
 * until AddTask, PulseAll or a finished task wakes it. It then dequeues the next task, drops
 * canceled ones, and reports progress so that Main_ProgressChanged starts the task worker. That
 * worker's three events are forwarded to m_currentTask, and completion clears it and pulses the
 * lock so the next task can start.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace Calbelia.Harmony.Web.Driver.Task
{
    public class TaskManager
    {
        object m_Lock = new object();
        Queue<ITask> m_Tasks = new Queue<ITask>();
        /// <summary>
        /// The running task; null means the task worker is free and the dispatcher may dequeue
        /// another.
        /// </summary>
        ITask m_currentTask;
        BackgroundWorker m_MainWorker = new BackgroundWorker();
        /// <summary>
        /// Reused for every task; it is started again only after its previous run has completed and
        /// cleared m_currentTask.
        /// </summary>
        BackgroundWorker m_worker = new BackgroundWorker();
        public TaskManager()
        {
            m_worker.WorkerReportsProgress = true;
            m_worker.WorkerSupportsCancellation = true;
            m_worker.DoWork += new DoWorkEventHandler(DoWork);
            m_worker.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
            m_MainWorker.WorkerReportsProgress = true;
            m_MainWorker.WorkerSupportsCancellation = false;
            m_MainWorker.DoWork += new DoWorkEventHandler(Main_DoWork);
            m_MainWorker.ProgressChanged += new ProgressChangedEventHandler(Main_ProgressChanged);
            m_MainWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Main_RunWorkerCompleted);
            // Started at construction, so tasks added at any later time are picked up without a
            // separate start call.
            m_MainWorker.RunWorkerAsync();
        }
        private void Main_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (m_Lock)
            {
                while (true)
                {
                    if (m_currentTask == null && m_Tasks.Count > 0)
                    {
                        m_currentTask = m_Tasks.Dequeue();
                        if (m_currentTask != null)
                        {
                            if (m_currentTask.IsCanceled())
                            {
                                m_currentTask = null;
                                continue;
                            }
                            // The task worker is started from the ProgressChanged handler rather
                            // than inside this lock; on the next pass m_currentTask is set, so the
                            // loop waits for completion.
                            m_MainWorker.ReportProgress(1, m_worker);
                        }
                        else
                        {
                            // A null entry leaves m_currentTask null, so tasks queued behind it
                            // wait for the next pulse.
                            System.Threading.Monitor.Wait(m_Lock);
                        }
                    }
                    else
                    {
                        System.Threading.Monitor.Wait(m_Lock);
                    }
                }
            }
        }
        public virtual void AddTask(ITask task)
        {
            lock (m_Lock)
            {
                m_Tasks.Enqueue(task);
                System.Threading.Monitor.PulseAll(m_Lock);
            }
        }
        /// <summary>
        /// False only when the queue is empty and no task is running.
        /// </summary>
        public bool HasMoreTask()
        {
            if (m_Tasks.Count == 0 && m_currentTask == null)
            {
                return false;
            }
            return true;
        }
        public void PulseAll()
        {
            lock (m_Lock)
            {
                System.Threading.Monitor.PulseAll(m_Lock);
            }
        }
        private void Main_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)e.UserState;
            m_currentTask.Worker = worker;
            worker.RunWorkerAsync();
        }
        private void Main_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            if (m_currentTask != null)
            {
                m_currentTask.DoWork(sender, e);
            }
        }
        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (m_currentTask != null)
            {
                m_currentTask.ProgressChanged(sender, e);
            }
        }
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_currentTask != null)
            {
                m_currentTask.RunWorkerCompleted(sender, e);
            }
            // Cleared before pulsing so the woken dispatcher sees the worker as free.
            m_currentTask = null;
            lock (m_Lock)
            {
                System.Threading.Monitor.PulseAll(m_Lock);
            }
        }
    }
}
