using System;
using System.Collections.Generic;
using System.Threading;

namespace Calbelia.Harmony.Web.Library.Common.Schedulers
{
    /// <summary>
    /// Runs submitted jobs on a background timer, first at once and then at each job's interval,
    /// until the job is canceled or its Until condition holds. JobsCompleted is raised, on the
    /// timer's thread, when the last running job has ended.
    /// </summary>
    public class Scheduler : IDisposable
    {
        private readonly Dictionary<Job, Timer> m_Timers = new Dictionary<Job, Timer>();

        public event EventHandler JobsCompleted;

        public void SubmitJob(Job job, Action<Job> action)
        {
            lock (m_Timers)
            {
                Timer timer = new Timer(state => RunJob(job, action), null, Timeout.Infinite, Timeout.Infinite);
                m_Timers[job] = timer;
                timer.Change(TimeSpan.Zero, job.Interval > TimeSpan.Zero ? job.Interval : Timeout.InfiniteTimeSpan);
            }
        }

        private void RunJob(Job job, Action<Job> action)
        {
            if (job.State == JobState.Active && job.StopCondition != null && job.StopCondition())
            {
                job.State = JobState.Finished;
            }

            if (job.State != JobState.Active)
            {
                EndJob(job);
                return;
            }

            action(job);

            if (job.Interval <= TimeSpan.Zero)
            {
                job.State = JobState.Finished;
                EndJob(job);
            }
        }

        private void EndJob(Job job)
        {
            bool allEnded;
            lock (m_Timers)
            {
                Timer timer;
                if (!m_Timers.TryGetValue(job, out timer))
                {
                    return;
                }
                timer.Dispose();
                m_Timers.Remove(job);
                allEnded = m_Timers.Count == 0;
            }

            var handler = JobsCompleted;
            if (allEnded && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stops every job without raising JobsCompleted.
        /// </summary>
        public void Dispose()
        {
            lock (m_Timers)
            {
                foreach (var pair in m_Timers)
                {
                    pair.Key.Cancel();
                    pair.Value.Dispose();
                }
                m_Timers.Clear();
            }
        }
    }
}
