using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Runs an action once its condition allows: at once when the condition already holds,
    /// otherwise the condition is checked again every retry interval (in seconds) until it holds
    /// or the pending actions are cancelled.
    /// </summary>
    public static class DeferredExecutionManager
    {
        public enum RetryTimeInerval
        {
            ThreeSeconds = 3
        }

        private const int DefaultRetryInterval = 1;
        private static readonly List<DispatcherTimer> pendingActions = new List<DispatcherTimer>();
        private static readonly object syncLock = new object();

        public static void Execute(Action action, Func<bool> canExecute)
        {
            Execute(action, canExecute, DefaultRetryInterval);
        }

        public static void Execute(Action action, Func<bool> canExecute, int retryInterval)
        {
            if (canExecute())
            {
                action();
                return;
            }

            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(retryInterval) };
            timer.Tick += (sender, e) =>
            {
                if (!canExecute())
                {
                    return;
                }
                timer.Stop();
                lock (syncLock)
                {
                    if (!pendingActions.Remove(timer))
                    {
                        return;
                    }
                }
                action();
            };
            lock (syncLock)
            {
                pendingActions.Add(timer);
            }
            timer.Start();
        }

        public static void CancelAllDeferredActions()
        {
            DispatcherTimer[] timers;
            lock (syncLock)
            {
                timers = pendingActions.ToArray();
                pendingActions.Clear();
            }
            foreach (DispatcherTimer timer in timers)
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Runs the action once, the given number of seconds from now.
        /// </summary>
        public static void Execute(Action action, int delayInSeconds)
        {
            bool waited = false;
            Execute(action, () => { bool due = waited; waited = true; return due; }, delayInSeconds);
        }

        /// <summary>
        /// As Execute with a condition, but the condition is checked again at most maxRetryAttempts
        /// times after the first check; when it still doesn't hold the action is dropped.
        /// </summary>
        public static void Execute(Action action, Func<bool> canExecute, int retryInterval = DefaultRetryInterval, int maxRetryAttempts = 0)
        {
            DispatcherTimer timer = null;
            int attempts = 0;
            int pendingBefore;
            lock (syncLock)
            {
                pendingBefore = pendingActions.Count;
            }
            Execute(action, () =>
            {
                if (canExecute())
                {
                    return true;
                }
                if (timer != null && ++attempts >= maxRetryAttempts)
                {
                    timer.Stop();
                    lock (syncLock)
                    {
                        pendingActions.Remove(timer);
                    }
                }
                return false;
            }, retryInterval);
            lock (syncLock)
            {
                if (pendingActions.Count > pendingBefore)
                {
                    timer = pendingActions[pendingActions.Count - 1];
                }
            }
        }
    }
}
