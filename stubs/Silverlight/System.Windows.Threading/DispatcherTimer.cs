// Stand-in for Silverlight's System.Windows.Threading.DispatcherTimer: ticks run on Dispatcher.Main's loop.
using System;

namespace System.Windows.Threading
{
    public partial class DispatcherTimer
    {
        internal DateTime due;
        bool enabled;

        public TimeSpan Interval { get; set; }

        public bool IsEnabled
        {
            get { return enabled; }
            set { if (value) Start(); else Stop(); }
        }

        public event EventHandler Tick;

        /// <summary>
        /// Ticks come only while the host runs Dispatcher.Main through Run or RunUntilIdle, unlike
        /// the plug-in, which runs its own loop.
        /// </summary>
        public void Start()
        {
            enabled = true;
            due = DateTime.UtcNow + Interval;
            Dispatcher.Main.AddTimer(this);
        }

        public void Stop()
        {
            enabled = false;
            Dispatcher.Main.RemoveTimer(this);
        }

        internal void RaiseTick()
        {
            EventHandler h = Tick;
            if (h != null)
                h(this, EventArgs.Empty);
        }
    }
}
