/*
 * Scrolls a ScrollViewer on its own while a C1 drag hovers near the viewer's edges. Each drag-over
 * event turns the pointer position into a direction of -1, 0 or 1 for each axis. A single
 * DispatcherTimer then runs in two phases: one tick after InitialPause, whose handler swaps itself
 * for a repeating fast tick that moves the offsets by Speed times the direction. Stopping the
 * timer detaches both tick handlers, so leaving the viewer, reaching its middle or dropping sends
 * the next drag back to the pause phase.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using C1.Silverlight;

using System.Windows.Threading;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    internal class DragAutoScroller
    {
        private DispatcherTimer m_ScrollTimer;
        /// <summary>
        /// Direction per axis, -1, 0 or 1, is rewritten on every drag-over and read on each scroll
        /// tick, so moving the pointer to another edge changes direction without restarting the
        /// timer.
        /// </summary>
        private sbyte m_VerticalScroll;
        private sbyte m_HorizontalScroll;
        /// <summary>
        /// Interval of the repeating scroll phase, fixed at 50 ms; with the default Speed of 3 an
        /// axis moves about 60 offset units per second.
        /// </summary>
        private TimeSpan m_ScrollTickDuration;

        public DragAutoScroller(ScrollViewer sc, C1DragDropManager ddm)
        {
            ScrollViewer = sc;
            DragDropManager = ddm;
            ddm.DragOver += new DragDropEventHandler(DragDropManager_DragOver);
            ddm.DragLeave += new DragDropEventHandler(DragDropManage_DragLeaveOrDrop);
            ddm.DragDrop += new DragDropEventHandler((s, args) => StopTimer());
            ScrollEdge = new Thickness(10.0);
            InitialPause = TimeSpan.FromMilliseconds(250);
            Speed = 3.0;
            m_ScrollTickDuration = TimeSpan.FromMilliseconds(50);
            m_ScrollTimer = new DispatcherTimer();

        }

        #region Event handlers

        /// <summary>
        /// Wired to DragLeave only, and it stops the timer just when the position really lies
        /// outside the viewer's bounds; a leave reported while the position is still inside leaves
        /// the timer running.
        /// </summary>
        private void DragDropManage_DragLeaveOrDrop(object source, DragDropEventArgs e)
        {
            Point location = e.GetPosition(ScrollViewer);
            Rect viewer = new Rect(0, 0, ScrollViewer.ActualWidth, ScrollViewer.ActualHeight);

            if (!viewer.Contains(location))
            {
                StopTimer();
            }
        }

        private void DragDropManager_DragOver(object source, DragDropEventArgs e)
        {
            Point location = e.GetPosition(ScrollViewer);

            Rect viewer = new Rect(0, 0, ScrollViewer.ActualWidth, ScrollViewer.ActualHeight);
            if (viewer.Contains(location))
            {
                // Left and top are tested before right and bottom, so where the edge bands overlap
                // the scroll goes backwards. Example: width 200, right edge 10 and X 195 give 200
                // - 195 = 5 <= 10, so the direction is 1.
                if (location.X <= ScrollEdge.Left)
                {
                    m_HorizontalScroll = -1;
                }
                else if (ScrollViewer.ActualWidth - location.X <= ScrollEdge.Right)
                {
                    m_HorizontalScroll = 1;
                }
                else
                {
                    m_HorizontalScroll = 0;
                }
                if (location.Y <= ScrollEdge.Top)
                {
                    m_VerticalScroll = -1;
                }
                else if (ScrollViewer.ActualHeight - location.Y <= ScrollEdge.Bottom)
                {
                    m_VerticalScroll = 1;
                }
                else
                {
                    m_VerticalScroll = 0;
                }

                if (m_HorizontalScroll == 0 && m_VerticalScroll == 0)
                {
                    StopTimer();
                }
                else if (!m_ScrollTimer.IsEnabled)
                {
                    m_ScrollTimer.Interval = InitialPause; // Set pause interval
                    m_ScrollTimer.Tick += new EventHandler(ScrollTimer_InitialPauseTick);
                    m_ScrollTimer.Start();
                }
            }
            else
            {
                StopTimer();
            }
        }

        #endregion

        #region Scroll timers
        public void StopTimer()
        {
            //Stop timer
            m_ScrollTimer.Stop();
            // Removing a handler that is not attached does nothing, so this works from either
            // phase and when the timer is already stopped.
            m_ScrollTimer.Tick -= new EventHandler(ScrollTimer_Tick);
            m_ScrollTimer.Tick -= new EventHandler(ScrollTimer_InitialPauseTick);
        }
        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            double horizontalOffset = ScrollViewer.HorizontalOffset;
            double verticalOffset = ScrollViewer.VerticalOffset;

            // Offsets are read before the deferred call and applied inside it. An axis is set only
            // when its new offset is above zero: offset 2 with direction -1 and Speed 3 gives -1,
            // so that axis is skipped rather than clamped to zero. An axis with direction 0 and a
            // positive offset is still re-applied and counts as scrolled.
            ScrollViewer.Dispatcher.BeginInvoke(delegate
            {
                bool scrolled = false;

                horizontalOffset += m_HorizontalScroll * Speed;
                if (horizontalOffset > 0)
                {
                    ScrollViewer.ScrollToHorizontalOffset(horizontalOffset);
                    scrolled = true;
                }
                verticalOffset += m_VerticalScroll * Speed;
                if (verticalOffset > 0)
                {
                    ScrollViewer.ScrollToVerticalOffset(verticalOffset);
                    scrolled = true;
                }

                // Scrolling is raised whenever either axis was applied in this tick.
                if (scrolled && Scrolling != null)
                {
                    Scrolling(this, new EventArgs());
                }
            }
            );

        }

        private void ScrollTimer_InitialPauseTick(object sender, EventArgs e)
        {
            // Detaches this one-shot handler before the same timer switches to the repeating
            // scroll interval.
            StopTimer();
            m_ScrollTimer.Interval = m_ScrollTickDuration; // Set scroll tick interval
            m_ScrollTimer.Tick += new EventHandler(ScrollTimer_Tick);
            m_ScrollTimer.Start();
        }


        #endregion

        #region Properties

        public C1DragDropManager DragDropManager { get; private set; }
        public ScrollViewer ScrollViewer { get; private set; }

        public Thickness ScrollEdge { get; set; } // edge regions in which to scroll the ScrollViewer
        public double Speed { get; set; }
        public TimeSpan InitialPause { get; set; } // pause before initial scroll

        public event EventHandler Scrolling;
        

        #endregion
    }
}
