using System;

namespace Calbelia.Harmony.Web.Library.Common.Schedulers
{
    /// <summary>
    /// A repeated piece of work for a Scheduler: how often it runs (Run.Every...) and the check that
    /// ends it (Until).
    /// </summary>
    public class Job
    {
        public Job()
        {
            State = JobState.Active;
            Run = new JobSchedule(this);
        }

        /// <summary>
        /// Sets when the job runs: job.Run.Every.Seconds(5).Until(IsDone).
        /// </summary>
        public JobSchedule Run { get; private set; }

        public JobState State { get; internal set; }

        internal TimeSpan Interval { get; set; }

        internal Func<bool> StopCondition { get; set; }

        /// <summary>
        /// Stops the job; its scheduler does not run it again.
        /// </summary>
        public void Cancel()
        {
            State = JobState.Canceled;
        }
    }

    public class JobSchedule
    {
        private readonly Job m_Job;

        internal JobSchedule(Job job)
        {
            m_Job = job;
            Every = new JobInterval(this, job);
        }

        public JobInterval Every { get; private set; }

        /// <summary>
        /// The job finishes before the first run at which the condition holds.
        /// </summary>
        public JobSchedule Until(Func<bool> stopCondition)
        {
            m_Job.StopCondition = stopCondition;
            return this;
        }
    }

    public class JobInterval
    {
        private readonly JobSchedule m_Schedule;
        private readonly Job m_Job;

        internal JobInterval(JobSchedule schedule, Job job)
        {
            m_Schedule = schedule;
            m_Job = job;
        }

        public JobSchedule Seconds(int seconds)
        {
            m_Job.Interval = TimeSpan.FromSeconds(seconds);
            return m_Schedule;
        }

        public JobSchedule Minutes(int minutes)
        {
            m_Job.Interval = TimeSpan.FromMinutes(minutes);
            return m_Schedule;
        }
    }
}
