/*
 * Runs a load action every five seconds on a DispatcherTimer and checks before each load whether
 * the result it waits for has arrived. Start and Restart reset the attempt count. Cancel stops the
 * timer without calling back. Completion or reaching the attempt limit stops the timer, sets
 * Status and calls OnCompletedCallback. Ticks, loads and the callback all run on the dispatcher's
 * thread.
 */
using System;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Models
{
    /// <summary>
    /// Runs a load action on a timer until the completion check holds or the attempts run out,
    /// then calls OnCompletedCallback once.
    /// </summary>
    public class Poller
    {
        /// <summary>
        /// Caps the loads: after 60 loads five seconds apart, the limit is hit on the 61st tick,
        /// about 305 seconds after Start.
        /// </summary>
        private const int MaxAttempts = 60;
        private static readonly TimeSpan Interval = TimeSpan.FromSeconds(5);

        private readonly Action m_Load;
        private readonly Func<bool> m_IsComplete;
        private readonly DispatcherTimer m_Timer;
        private int m_Attempts;

        public Poller(Action load, Func<bool> isComplete)
        {
            m_Load = load;
            m_IsComplete = isComplete;
            m_Timer = new DispatcherTimer { Interval = Interval };
            m_Timer.Tick += Timer_Tick;
            Status = PollingStatus.NotStarted;
        }

        public Action OnCompletedCallback { get; set; }

        public PollingStatus Status { get; private set; }

        public void Start()
        {
            m_Attempts = 0;
            Status = PollingStatus.Polling;
            m_Timer.Start();
        }

        public void Cancel()
        {
            m_Timer.Stop();
            Status = PollingStatus.Cancelled;
        }

        public void Restart()
        {
            m_Timer.Stop();
            Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The check runs before the load, so the result of one load is seen on the next tick,
            // and a check that is already true on the first tick finishes with no load at all.
            if (m_IsComplete())
            {
                Finish(PollingStatus.Completed);
                return;
            }

            if (m_Attempts >= MaxAttempts)
            {
                Finish(PollingStatus.SyncStatusCompletedWithoutPollingCompleting);
                return;
            }

            m_Attempts++;
            m_Load();
        }

        private void Finish(PollingStatus status)
        {
            // The timer stops before the callback runs, so the callback may call Restart and begin
            // a fresh round.
            m_Timer.Stop();
            Status = status;
            if (OnCompletedCallback != null)
            {
                OnCompletedCallback();
            }
        }
    }
}
