/*
 * Scrolls a ScrollViewer automatically while the pointer sits within 50 pixels of its top or
 * bottom edge, during either plain mouse movement or a C1 drag. The constructor wires the host
 * element's mouse events, and the manager's drag events when a manager is given, into
 * AutoScrollStart. AutoScrollStart picks a target offset and starts a 20 ms DispatcherTimer.
 * Setting VerticalTarget also stores the remaining distance to that target in ScrollPixelsPerTick.
 * The constructor applies the viewer's template and picks named outline, fade and arrow elements
 * out of it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using C1.Silverlight;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
    public partial class RemoteScroller
    {
        DispatcherTimer myDispatcherTimer;


        ScrollViewer TargetScrollViewer;
        /// <summary>
        /// Height in pixels of the sensitive band at each edge.
        /// </summary>
        const double ScrollArea = 50;
        /// <summary>
        /// Taken once at construction from ActualHeight, so later resizes of the viewer are not
        /// reflected.
        /// </summary>
        double MaxDistancePerScroll;

        double _VerticalTarget;
        /// <summary>
        /// The setter reads TargetScrollViewer, so it is only usable after the constructor has
        /// assigned it.
        /// </summary>
        double VerticalTarget
        {
            get
            {
                return _VerticalTarget;
            }
            set
            {
                _VerticalTarget = value;
                // Stores the absolute distance between target and current offset; e.g. offset 120
                // with target 0 gives 120, and target 600 from offset 450 gives 150.
                if (_VerticalTarget < TargetScrollViewer.VerticalOffset)
                {
                    ScrollPixelsPerTick = TargetScrollViewer.VerticalOffset - _VerticalTarget;
                }
                else
                {
                    ScrollPixelsPerTick = _VerticalTarget - TargetScrollViewer.VerticalOffset;
                }
            }
        }
        double ScrollPixelsPerTick;


        FrameworkElement topArrow;
        FrameworkElement bottomArrow;
        FrameworkElement fadeBorder;
        FrameworkElement outline;


        public RemoteScroller(ScrollViewer TheTargetScrollViewer, FrameworkElement userControl, C1.Silverlight.C1DragDropManager manager)
        {
            TargetScrollViewer = TheTargetScrollViewer;

            // MouseEnter shares the move handler, so entering the control inside a band starts
            // scrolling immediately.
            userControl.MouseEnter += new MouseEventHandler(remoteScroller_MouseMove);
            userControl.MouseMove += new MouseEventHandler(remoteScroller_MouseMove);
            userControl.MouseLeave += new MouseEventHandler(remoteScroller_MouseLeave);

            // Without a manager, only plain mouse events drive scrolling.
            if (manager != null)
            {
                manager.DragDrop += new DragDropEventHandler(manager_DragDrop);
                manager.DragEnter += new DragDropEventHandler(manager_DragEnter);
                manager.DragOver += new DragDropEventHandler(manager_DragOver);
                manager.DragLeave += new DragDropEventHandler(manager_DragLeave);
            }

            MaxDistancePerScroll = TargetScrollViewer.ActualHeight - ScrollArea;

            myDispatcherTimer = new DispatcherTimer();
            // 20 ms interval: the timer's Tick handler runs about fifty times a second while
            // enabled.
            myDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 20);
            myDispatcherTimer.Tick += new EventHandler(Tick);
            //ApplyTemplate forces the template AND goes through the control tree indexing names (magical part)
            TheTargetScrollViewer.ApplyTemplate();
            //ugly way of getting the arrows
            FrameworkElement child0 = VisualTreeHelper.GetChild(TheTargetScrollViewer, 0) as FrameworkElement;
            // The elements are found only if the template's first child is a Border named
            // "Outline" wrapping a Grid named "LayoutRoot". With any other template, outline,
            // fadeBorder, topArrow and bottomArrow stay null.
            if (child0 is Border && child0.Name == "Outline")
            {
                this.outline = child0 as FrameworkElement;
                FrameworkElement childElement = (child0 as Border).Child as FrameworkElement;

                if (childElement is Grid && childElement.Name == "LayoutRoot")
                {
                    for (int i = 0; i < (childElement as Grid).Children.Count; i++)
                    {
                        switch (((childElement as Grid).Children[i] as FrameworkElement).Name)
                        {

                            case "FadeBorder":
                                // A child with the right name but the wrong type is stored as null
                                // because of the as-cast.
                                fadeBorder = ((childElement as Grid).Children[i] as FrameworkElement) as Border;
                                break;
                            case "UpArrow":
                                topArrow = ((childElement as Grid).Children[i] as FrameworkElement) as Grid;
                                break;
                            case "DownArrow":
                                bottomArrow = ((childElement as Grid).Children[i] as FrameworkElement) as Grid;
                                break;
                        }
                    }
                }
            }

        }

        private void manager_DragLeave(object source, DragDropEventArgs e)
        {
        }

        private void manager_DragOver(object source, DragDropEventArgs e)
        {
            // Enter, over and drop all feed the drag position, relative to the viewer, into the
            // same band check.
            ScrollViewer scrollViewer = TargetScrollViewer;
            Point mousepos = e.GetPosition(scrollViewer);
            AutoScrollStart(scrollViewer, mousepos);
        }

        private void manager_DragEnter(object source, DragDropEventArgs e)
        {
            ScrollViewer scrollViewer = TargetScrollViewer;
            Point mousepos = e.GetPosition(scrollViewer);
            AutoScrollStart(scrollViewer, mousepos);
        }

        private void manager_DragDrop(object source, DragDropEventArgs e)
        {
            ScrollViewer scrollViewer = TargetScrollViewer;
            Point mousepos = e.GetPosition(scrollViewer);
            AutoScrollStart(scrollViewer, mousepos);

        }

        void StartTick()
        {
            myDispatcherTimer.Start();
        }

        void StopTick()
        {
            // Null check lets StopTick run safely at any point; StartTick relies on the timer
            // created in the constructor.
            if (myDispatcherTimer != null)
            {
                myDispatcherTimer.Stop();
            }
        }

        #region MouseAndDragDropEvents

        private void remoteScroller_MouseMove(object sender, MouseEventArgs e)
        {
            ScrollViewer scrollViewer = TargetScrollViewer;
            // Position is taken relative to the viewer, so the band tests compare directly with
            // its height.
            Point mousepos = e.GetPosition(scrollViewer);
            AutoScrollStart(scrollViewer, mousepos);
        }

        private void remoteScroller_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void AutoScrollStart(ScrollViewer scrollViewer, Point mousepos)
        {
            // Top band only scrolls when there is content above; the target is reset only if it
            // changed or the timer is idle, so repeated moves do not restart the timer.
            if (mousepos.Y < ScrollArea && scrollViewer.VerticalOffset > 0)
            {
                // VerticalTarget starts at 0, so the first entry into the top band passes this
                // test only because the timer is idle.
                if (VerticalTarget != 0 || !myDispatcherTimer.IsEnabled)
                {
                    VerticalTarget = 0;
                    StartTick();
                }
            }
            else if (mousepos.Y > scrollViewer.ActualHeight - ScrollArea && VerticalTarget != (TargetScrollViewer.ExtentHeight - TargetScrollViewer.ViewportHeight))
            {
                // Bottom band: the target becomes the largest scroll offset. For example,
                // ActualHeight 300 makes the band start above 250, and extent 900 with viewport
                // 300 gives a target of 600. The branch is skipped while the target already equals
                // that offset.
                VerticalTarget = TargetScrollViewer.ExtentHeight - TargetScrollViewer.ViewportHeight;
                StartTick();
            }
        }

        #endregion
    }
}
