using Calbelia.Harmony.Web.Library.Common.Schedulers;

namespace Calbelia.Harmony.Web.Library.Common.Schedulers
{
    /// <summary>
    /// Define different states of scheduler.
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// Scheduler is active.
        /// </summary>
        Active = 0,

        /// <summary>
        /// Scheduler is paused.
        /// </summary>
        Paused, 

        /// <summary>
        /// Scheduler is finished.
        /// </summary>
        Finished,
        
        /// <summary>
        /// Scheduler is canceled.
        /// </summary>
        Canceled
    }

    /// <summary>
    /// Define different type of Reschedule.
    /// </summary>
    public enum ReschedulingStrategy
    {
        /// <summary>
        /// Keep time as it is.
        /// </summary>
        KeepFixedTimes = 0,

        /// <summary>
        /// Reschedule next execution.
        /// </summary>
        RescheduleNextExecution, 

        /// <summary>
        /// Reschedule next execution and expiration time.
        /// </summary>
        RescheduleNextExecutionAndExpirationTime
    }
}
