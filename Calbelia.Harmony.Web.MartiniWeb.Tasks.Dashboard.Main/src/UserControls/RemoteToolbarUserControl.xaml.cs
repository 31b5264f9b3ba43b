/*
 * Drives the sync toolbar. When the view model reports a change in whether a sync is needed, the
 * button is shown and SetDirtyState is queued to choose one visual: the sync-needed overlay, the
 * remote-connected overlay or the plain button background. It also sets a matching tooltip and
 * cursor, based on the active remote's mode, the product's capabilities, the device count and the
 * connection. A click either raises SyncClicked for the host or switches to the connected overlay
 * with a prompt naming the remote. Hovering the button expands the panel to the "Full" state, and
 * a one-second DispatcherTimer can return it to "Hidden". The timer field is non-null exactly
 * while panelIsQueuedToCollapse is true.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls
{
    /// <summary>
    /// Implements our Toolbar control at bottom left.
    /// </summary>
    public partial class RemoteToolbarUserControl : StatefulUserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// The cast result is used without a check, so ViewModel must be a
        /// RemoteToolbarUserControlModel once InitializeComponent has run.
        /// </summary>
        public RemoteToolbarUserControl()
        {
            this.InitializeComponent();
            (this.ViewModel as RemoteToolbarUserControlModel).RemoteSyncRequiredChanged += RemoteToolbarUserControl_RemoteSyncRequiredChanged;
        }

        /// <summary>
        /// The button becomes visible right away. The state logic is deferred through
        /// SmartDispatcher.BeginInvoke with the value carried by the event.
        /// </summary>
        private void RemoteToolbarUserControl_RemoteSyncRequiredChanged(object sender, Calbelia.Harmony.Web.Library.Common.EventArgs<bool> e)
        {
            SyncButton.Visibility = System.Windows.Visibility.Visible;
            SmartDispatcher.BeginInvoke(() => SetDirtyState(e.Value));
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The branches are checked in order and the first match wins. Example: an active remote
        /// not in ADTV4VIA mode, syncRequired true, two devices and a connected remote skip the
        /// first two blocks and reach the remote-connected overlay. With no active remote, only the
        /// last two conditions are checked.
        /// </summary>
        public void SetDirtyState(bool syncRequired)
        {
            var model = this.ViewModel as RemoteToolbarUserControlModel;

            bool hasRemotesInProfile = model.HasDevices;            


            if (GlobalState.ActiveRemote != null)
            {
                //10a. Sync button should be hidden when there is a syn needed and any non H300 active remote, except the BRARANIX V4 remote[VIA)
                if (GlobalState.ActiveRemote.Mode != ActivityPageMode.ADTV4VIA || GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.HarmonyRemote))
                {
                    // This is reached for an active remote outside ADTV4VIA mode, or on a product
                    // with HarmonyRemote. Unless a sync is needed and devices exist, only the
                    // button background shows. Example: syncRequired false with three devices
                    // gives NoAccountChanges, and zero devices gives ZeroDevicesText whatever
                    // syncRequired is.
                    if (!(syncRequired && hasRemotesInProfile))
                    {
                        SetVisibility(Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible);
                        model.ToolTipText = hasRemotesInProfile ? Tasks_Dashboard_Main_RemoteToolbarUserControl.NoAccountChanges : Tasks_Dashboard_Main_RemoteToolbarUserControl.ZeroDevicesText;
                        SyncButton.Cursor = System.Windows.Input.Cursors.Hand;
                        SyncButton.IsEnabled = true;
                        return;
                    }
                }
            }

            //< !--11a. Sync button should not be hidden when there is a syn needed and an active remote BRARANIX V4 remote[VIA) without VIA remote- ->
            if (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == ActivityPageMode.ADTV4VIA && !GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.HarmonyRemote))
            {
                //< !--11b. Sync button should show say "select a remote" tool-tip when there is a syn needed and an active remote is BRARANIX V4 remote[VIA) without VIA remote- ->
                if (hasRemotesInProfile)
                {
                    SetVisibility(Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed);
                    model.ToolTipText = model.SelectSyncRemote;
                    SyncButton.Cursor = System.Windows.Input.Cursors.Hand;
                    SyncButton.IsEnabled = true;
                    return;
                }
                else
                {
                    SetVisibility(Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible);
                    model.ToolTipText = Tasks_Dashboard_Main_RemoteToolbarUserControl.ZeroDevicesText;
                    SyncButton.Cursor = System.Windows.Input.Cursors.Hand;
                    SyncButton.IsEnabled = true;
                    return;
                }
            }

            // We should show the disabled overlay if we are in the case where the user has made a change
            // and we are editing the currently connected remote.
            if ((syncRequired && model.IsRemoteConnected && hasRemotesInProfile) || 
                (!GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.HarmonyRemote) && GlobalState.Product.HasCapability(Calbelia.Harmony.Web.Data.Web.SupportedCapability.Wireless)))
            {
                // The second half of the condition ignores syncRequired and the connection. A
                // product with Wireless but without HarmonyRemote therefore lands here whenever
                // the earlier blocks did not return.
                SetVisibility(Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed);
                model.ToolTipText = model.RemoteIsConnectedText;
                SyncButton.Cursor = System.Windows.Input.Cursors.Hand;
                SyncButton.IsEnabled = true;
            }
            else
            {
                // If neither condition holds, for example no sync is required, the overlays,
                // tooltip and cursor keep the values from the previous call.
                if (syncRequired && !model.IsRemoteConnected)
                {
                    SetVisibility(Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed);
                    model.ToolTipText = model.SelectSyncRemote;
                    // This is the only branch of this method that sets an Arrow cursor instead of
                    // Hand.
                    SyncButton.Cursor = System.Windows.Input.Cursors.Arrow;
                    SyncButton.IsEnabled = true;
                }
            }

            
        }

        /// <summary>
        /// The arguments map in order to SyncNeededOverlay, RemoteConnectedOverlay and
        /// ___buttonbackground. Every caller passes Visible for exactly one of the three.
        /// </summary>
        private void SetVisibility(Visibility syncNeededOverlayVisibility, Visibility remoteConnectedOverlayVisibility, Visibility buttonBackgroundVisibility)
        {
            SyncNeededOverlay.Visibility = syncNeededOverlayVisibility;
            RemoteConnectedOverlay.Visibility = remoteConnectedOverlayVisibility;
            ___buttonbackground.Visibility = buttonBackgroundVisibility;
        }

        /// <summary>
        /// SyncClicked is raised in two cases. The first is an ADTV4VIA active remote whose
        /// communicator has no ActiveUnit; this is checked before the device count, so it fires
        /// even with zero devices. The second is a connected remote with devices present. With
        /// devices but no connected remote, the click only shows the connected overlay and a prompt
        /// formatted with RemoteName.
        /// </summary>
        private void SyncButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var model = this.ViewModel as RemoteToolbarUserControlModel;

            // if it is the first time(brand new remote). The ActiveUnit is null because it is not the BRARANIX remote
            if (model.RemoteCommunicator != null && model.RemoteCommunicator.ActiveUnit == null && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == ActivityPageMode.ADTV4VIA)
            {
                if (SyncClicked != null)
                {
                    SyncClicked(this, EventArgs.Empty);
                }
                return;
            }

            //if there are no remotes in the account, don't do anything since sync isn't possible without any available devices in the account to sync- remote combination.
            if(!model.HasDevices){
                return;
            }


            else if (!model.IsRemoteConnected)
            {

                SetVisibility(Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed);
                model.ToolTipText = Tasks_Dashboard_Main_RemoteToolbarUserControl.SelectSyncRemoteFormat(model.RemoteName);
                SyncButton.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            else
            {
                if (SyncClicked != null)
                {
                    SyncClicked(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This is a public delegate field, not an event, so outside code can assign or invoke it
        /// directly. The null checks before each raise cover the case with no subscriber.
        /// </summary>
        public EventHandler SyncClicked;

        #endregion

        #region Private Methods

        /// <summary>
        /// Only the first hover over a collapsed panel refreshes the last-sync display and the sync
        /// flag. Later hovers only cancel a pending collapse.
        /// </summary>
        private void SyncButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (panelIsCollapsed)
            {
                var model = this.ViewModel as RemoteToolbarUserControlModel;

                model.NotifyLastSyncDateTimeOnUI();

                model.SyncRequire = model.GetGlobalSync();

                // This branch runs only while panelIsCollapsed is true, so the toggle always
                // leaves it false here.
                panelIsCollapsed = !panelIsCollapsed;
                VisualStateManager.GoToState(this, "Full", true);
            }

            AbortTimedCollapseIfStarted();
        }

        #endregion

        /// <summary>
        /// Stops a pending timed collapse of the toolbar.
        /// </summary>
        private void AbortTimedCollapseIfStarted()
        {
            // The timer is stopped and released so its Tick cannot later run TimedCollapse and
            // hide a panel the pointer has returned to.
            if (panelIsQueuedToCollapse)
            {
                panelIsQueuedToCollapse = false;
                panelCollapseTimer.Stop();
                panelCollapseTimer = null;
            }
        }

        private void ToolbarContainer_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void SyncButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Nothing happens while the panel is collapsed or a collapse is already queued, so at most
        /// one timer exists. The interval is 1000 milliseconds, one second.
        /// </summary>
        private void QueueCollapse()
        {
            if (!panelIsCollapsed)
            {
                if (!panelIsQueuedToCollapse)
                {
                    panelIsQueuedToCollapse = true;
                    this.panelCollapseTimer = new DispatcherTimer();
                    this.panelCollapseTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
                    //Listen for the Tick
                    this.panelCollapseTimer.Tick += TimedCollapse;
                    this.panelCollapseTimer.Start();
                }
            }
        }

        public void TimedCollapse(object o, EventArgs sender)
        {
            // This toggles rather than assigns, so it sets the flag back to true only because the
            // panel was expanded when the collapse was queued.
            panelIsCollapsed = !panelIsCollapsed;
            panelIsQueuedToCollapse = false;
            VisualStateManager.GoToState(this, "Hidden", true);
            // The method reads panelCollapseTimer without a check, so it must run only as the Tick
            // handler of a queued timer.
            this.panelCollapseTimer.Stop();
            this.panelCollapseTimer = null;
        }

        private void ToolbarContainer_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            AbortTimedCollapseIfStarted();
        }

        private DispatcherTimer panelCollapseTimer;
        private bool panelIsQueuedToCollapse;
        /// <summary>
        /// This starts true, so the first mouse-enter on SyncButton takes the expand path.
        /// </summary>
        private bool panelIsCollapsed = true;
    }
}
