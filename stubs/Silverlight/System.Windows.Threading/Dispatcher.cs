// Stand-in for Silverlight's System.Windows.Threading.Dispatcher: one UI queue that the host runs.
// The host (stubs/Host) drives it: after raising Startup it calls Dispatcher.Main.RunUntilIdle()
// (runs every queued action and every due DispatcherTimer tick until nothing is left to do now), or
// Dispatcher.Main.Run(TimeSpan) to keep running (and sleeping until the next timer is due) for that time
// (it returns when the time is up even if the program keeps queueing work),
// or Dispatcher.Main.RunPending() to run only what is queued at this moment (DropPending() drops it, unrun). The thread that first runs
// the queue (or creates Main) is the UI thread; BeginInvoke from any thread queues onto it. Async
// completions (WebClient...) come back through DispatcherSynchronizationContext, which Application's
// constructor installs on its thread. An exception thrown by a queued action goes to
// Application.UnhandledException; when no handler marks it handled it is thrown out of the Run call.
using System;
using System.Collections.Generic;
using System.Threading;

namespace System.Windows.Threading
{
    public partial class Dispatcher
    {
        static readonly Dispatcher main = new Dispatcher();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly object gate = new object();
        internal readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();
        Thread thread = Thread.CurrentThread;

        /// <summary>The one UI dispatcher (the plug-in has one UI thread).</summary>
        public static Dispatcher Main { get { return main; } }

        public bool CheckAccess()
        {
            return Thread.CurrentThread == thread;
        }

        public DispatcherOperation BeginInvoke(Action a)
        {
            var op = new DispatcherOperation();
            lock (gate)
            {
                queue.Enqueue(a);
                Monitor.PulseAll(gate);
            }
            return op;
        }

        public DispatcherOperation BeginInvoke(Delegate d, params object[] args)
        {
            return BeginInvoke(() => d.DynamicInvoke(args));
        }

        /// <summary>Runs what is queued now (not what those actions queue); returns how many ran.</summary>
        public int RunPending()
        {
            thread = Thread.CurrentThread;
            Action[] now;
            lock (gate)
            {
                now = queue.ToArray();
                queue.Clear();
            }
            foreach (Action a in now)
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    // As the plug-in does: an exception on the UI thread goes to Application.UnhandledException.
                    if (Application.Current == null || !Application.Current.RaiseUnhandledException(e))
                        throw;
                }
            }
            return now.Length;
        }

        /// <summary>Drops what is queued, unrun (the work of a program that has ended).</summary>
        public void DropPending()
        {
            lock (gate)
                queue.Clear();
        }

        /// <summary>Runs queued actions and due timer ticks until nothing is left to do at this moment (timers
        /// tick at most once a frame, 16 ms, so a storyboard's Completed needs Run for its time to pass).</summary>
        public void RunUntilIdle()
        {
            while (RunPending() > 0 | RunDueTimers() > 0)
            {
            }
        }

        /// <summary>Keeps running the queue and the timers for the given time, sleeping while idle.</summary>
        public void Run(TimeSpan duration)
        {
            DateTime end = DateTime.UtcNow + duration;
            while (DateTime.UtcNow < end)
            {
                if (RunPending() > 0 | RunDueTimers() > 0)
                    continue;
                TimeSpan wait = end - DateTime.UtcNow;
                DateTime? next = NextTimerDue();
                if (next.HasValue && next.Value - DateTime.UtcNow < wait)
                    wait = next.Value - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                    lock (gate)
                        if (queue.Count == 0)
                            Monitor.Wait(gate, wait);
            }
        }

        DateTime? NextTimerDue()
        {
            DateTime? next = null;
            foreach (DispatcherTimer t in Snapshot())
                if (!next.HasValue || t.due < next.Value)
                    next = t.due;
            return next;
        }

        DispatcherTimer[] Snapshot()
        {
            lock (gate)
                return timers.ToArray();
        }

        /// <summary>The plug-in's frame: the shortest time between two ticks of a timer.</summary>
        static readonly TimeSpan Frame = TimeSpan.FromMilliseconds(16);

        internal void AddTimer(DispatcherTimer t)
        {
            lock (gate)
            {
                if (!timers.Contains(t))
                    timers.Add(t);
                Monitor.PulseAll(gate);
            }
        }

        internal void RemoveTimer(DispatcherTimer t)
        {
            lock (gate)
                timers.Remove(t);
        }

        int RunDueTimers()
        {
            int ran = 0;
            DateTime now = DateTime.UtcNow;
            foreach (DispatcherTimer t in Snapshot())
            {
                if (t.IsEnabled && t.due <= now)
                {
                    t.due = now + (t.Interval > Frame ? t.Interval : Frame);
                    t.RaiseTick();
                    ran++;
                }
            }
            return ran;
        }
    }

    public partial class DispatcherOperation
    {
    }
}
