/*
 * Shows whether the HarmonyLink needs a sync and manages a dropdown panel that opens on hover. The
 * view model's SyncRequiredChanged event feeds SetDirtyState, which toggles the overlay and plays
 * the tip storyboard once per dirty period. Mouse-enter opens the panel in the "Full" state and
 * cancels any pending collapse. A mouse-leave from any of three elements queues a one-second timer
 * that switches the panel to "Hidden". The panelIsCollapsed and panelIsQueuedToCollapse flags are
 * shared by these handlers and keep at most one collapse timer alive.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Messages;
using System.Windows.Input;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    public partial class HarmonyLinkSyncUserControl : StatefulUserControl
    {
        /// <summary>
        /// Starts true to match the hidden panel. It is flipped only when the panel expands on
        /// mouse-enter and when the timer collapses it.
        /// </summary>
        private bool panelIsCollapsed = true;

        private bool syncNeededToolTopActivated = false;
        /// <summary>
        /// Reset when syncing is no longer required, so the next dirty transition plays the tip
        /// again. For calls true, true, false, true, the storyboard plays on the first and fourth
        /// calls.
        /// </summary>
        private bool syncNeededToolTipShownOnce = false;

        private DispatcherTimer myDispatcherTimer;
        private DispatcherTimer panelCollapseTimer;
        private bool panelIsQueuedToCollapse = false;

        public HarmonyLinkSyncUserControl()
        {
            // The cast runs after InitializeComponent, so ViewModel must be a
            // HarmonyLinkSyncUserControlModel by then or construction throws.
            InitializeComponent();            
            ((HarmonyLinkSyncUserControlModel)this.ViewModel).SyncRequiredChanged += new EventHandler<EventArgs<bool>>(HarmonyLinkSyncUserControl_RemoteSyncRequiredChanged);
        }

        private void HarmonyLinkSyncUserControl_RemoteSyncRequiredChanged(object sender, EventArgs<bool> e)
        {
            SetDirtyState(e.Value);
        }

        /* A method that caches data on the changed state of the HarmonyLink.
         * If the value passed in is false, it turns off all of the UI related to
         * the HarmonyLink being in a dirty state and unhandled by the user.
         * 
         * True will trigger UI states that notify the user that the HarmonyLink is dirty.
         * */
        public void SetDirtyState(bool syncRequired)
        {
            if (syncRequired)
            {
                syncNeededToolTopActivated = true;
                if (syncNeededToolTopActivated && !syncNeededToolTipShownOnce)
                {
                    SyncNeededTipStoryBoard.Begin();
                    syncNeededToolTipShownOnce = true;
                }

                SyncNeededOverlay.Visibility = Visibility.Visible;
            }
            else
            {
                syncNeededToolTopActivated = false;
                syncNeededToolTipShownOnce = false;
                SyncNeededOverlay.Visibility = Visibility.Collapsed;
            }
        }

        private void SyncDropdownButton_MouseEnter(object sender, MouseEventArgs e)
        {
            if (panelIsCollapsed)
            {
                ((HarmonyLinkSyncUserControlModel)this.ViewModel).NotifyLastSyncDateTimeOnUI();
                // Inside this guard the flag is true, so the flip always sets it to false.
                panelIsCollapsed = !panelIsCollapsed;
                VisualStateManager.GoToState(this, "Full", true);
            }
            // Runs even when the panel was already open, so re-entering during the one-second
            // delay keeps the panel open.
            AbortTimedCollapseIfStarted();
        }

        private void AbortTimedCollapseIfStarted()
        {
            if (panelIsQueuedToCollapse)
            {
                panelIsQueuedToCollapse = false;
                panelCollapseTimer.Stop();
                // Dropped so the next QueueCollapse creates a fresh timer rather than reusing a
                // stopped one.
                panelCollapseTimer = null;
            }
        }

        private void SyncDropdownButton_MouseLeave(object sender, MouseEventArgs e)
        {
            QueueCollapse();
        }

        private void ToolbarContainer_MouseLeave(object sender, MouseEventArgs e)
        {
            QueueCollapse();
        }

        private void SyncButton_MouseLeave(object sender, MouseEventArgs e)
        {
            QueueCollapse();
        }

        private void QueueCollapse()
        {
            // A second leave while a collapse is already queued does not restart the countdown.
            // Leaving at 0 s and again at 0.5 s still collapses the panel at 1.0 s.
            if (!panelIsCollapsed && !panelIsQueuedToCollapse)
            {
                panelIsQueuedToCollapse = true;
                panelCollapseTimer = new DispatcherTimer();
                // 1000 milliseconds, so the panel hides one second after the pointer leaves.
                panelCollapseTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
                panelCollapseTimer.Tick += new EventHandler(TimedCollapse);
                panelCollapseTimer.Start();
            }
        }

        public void TimedCollapse(Object o, EventArgs sender)
        {
            // A tick only arrives while a collapse is queued, which requires the panel to be open,
            // so this flip sets the flag to true.
            panelIsCollapsed = !panelIsCollapsed;
            panelIsQueuedToCollapse = false;
            VisualStateManager.GoToState(this, "Hidden", true);
            // Stopping the timer makes each queued collapse fire exactly once.
            panelCollapseTimer.Stop();
            panelCollapseTimer = null;
        }

        private void ToolbarContainer_MouseEnter(object sender, MouseEventArgs e)
        {
            AbortTimedCollapseIfStarted();
        }
    }
}
