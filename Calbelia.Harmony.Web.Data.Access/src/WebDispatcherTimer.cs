/*
 * Wraps a DispatcherTimer so that each of its ticks is raised again as Elapsed, with this wrapper
 * as the sender. The tick handler is attached in Start and detached in Stop, and Reset is a Stop
 * followed by a Start. The Singleton attribute tells Ninject to share one instance, so every
 * consumer that injects this class works with the same timer.
 */
using System;
using System.Windows.Threading;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// A DispatcherTimer wrapper.
    /// </summary>
    [Singleton]    
    public class WebDispatcherTimer
    {
        #region Timer
        /// <summary>
        /// The wrapped timer. Every member uses it without a null check, so the constructors must
        /// set it.
        /// </summary>
        private DispatcherTimer m_Timer;
        protected DispatcherTimer Timer
        {
            get
            {
                return m_Timer;
            }
            set
            {
                if (m_Timer != value)
                {
                    m_Timer = value;
                }
            }
        }
        #endregion Timer

        #region Elapsed
        public event EventHandler<EventArgs> Elapsed;
        #endregion Elapsed

        #region Interval
        /// <summary>
        /// Gets or sets a TimeSpanc that represents the amount of time 
        /// between each tick.
        /// Default: initialized to zero.
        /// </summary>
        public TimeSpan Interval
        {
            get
            {
                return Timer.Interval;
            }
            set
            {
                Timer.Interval = value;
            }
        }
        #endregion Interval

        #region Constructor
        public WebDispatcherTimer()
        {
            Timer = new DispatcherTimer();
        }

        /// <summary>
        /// Lets a subclass supply its own timer. Passing null makes Interval, Start and Stop throw
        /// NullReferenceException.
        /// </summary>
        protected WebDispatcherTimer(DispatcherTimer timer)
        {
            Timer = timer;
        }
        #endregion Constructor

        #region Methods

        #region Start
        /// <summary>
        /// Starts the timer by inserting it in the event queue
        /// </summary>
        public void Start()
        {
            // The handler is attached here rather than in the constructor, so ticks only reach
            // Elapsed while the timer is started.
            Timer.Tick += Timer_Tick;
            Timer.Start();
        }
        #endregion Start

        #region Reset
        /// <summary>
        /// Resets the timer by first stopping it, and then starting it.
        /// </summary>
        public void Reset()
        {
            // Stopping and starting a DispatcherTimer restarts its countdown, so the next Elapsed
            // comes one full Interval after this call.
            Stop();
            
            Start();
        }
        #endregion Reset

        #region Stop
        /// <summary>
        /// Stops the timer
        /// </summary>
        public void Stop()
        {
            // Detaching the handler before stopping keeps it balanced with the attach in Start, so
            // a following Start does not add a second subscription.
            Timer.Tick -= Timer_Tick;
            Timer.Stop();
        }
        #endregion Stop

        private void Timer_Tick(object sender, EventArgs e)
        {
            RaiseElapsed();
        }
        
        /// <summary>
        /// Protected so that a subclass can raise Elapsed without a tick. It does nothing when
        /// there are no subscribers.
        /// </summary>
        protected void RaiseElapsed()
        {
            if (Elapsed != null)
            {
                Elapsed(this, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
