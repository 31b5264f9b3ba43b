/*
 * Code-behind for a hub sync screen. It fakes sync progress with a DispatcherTimer that ticks
 * every two seconds, and it reacts to the view model's property changes and error events to start,
 * stop, reset or complete that progress. When IsGuidedFlow is set, it also runs a carousel of
 * canvases named cnv1 to cnv3 that cycles through fade-in, timer and fade-out storyboards, and it
 * runs a three-dot "working" indicator through a dots storyboard. Nothing starts until the Loaded
 * event wires the view model's events and calls Initialize, and that happens only when the
 * "/temp/forceToWifi" state is None.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls
{
    using Constants = Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
    public partial class HubSyncUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Each profile has three constants: the counter step per tick, the multiplier from counter
        /// to percent, and the last counter value that may be shown. Sync alone moves 2, 4 … 18,
        /// shown as 10% … 90% over nine ticks (18 seconds).
        /// </summary>
        private const int BaseCounterIncrementerForSyncAlone = 2;
        private const int BaseProgressConverterForSyncAlone = 5;
        private const int BaseCounterThresholdForSyncAlone = 18;
        /// <summary>
        /// The firmware-upgrade-and-sync profile moves the counter by 1 per tick at 1% each, so it
        /// reaches 95% after 95 ticks (about 190 seconds). Ticks 1 to 4 stay below MinProgressValue
        /// and are not shown.
        /// </summary>
        private const int BaseCounterIncrementerForFWUpgradeAndSync = 1;
        private const int BaseProgressConverterForFWUpgradeAndSync = 1;
        private const int BaseCounterThresholdForFWUpgradeAndSync = 95;
        /// <summary>
        /// Percentages below this are not drawn, so the starter text and dot animation stay up
        /// until the bar first shows at least 5%.
        /// </summary>
        private const int MinProgressValue = 5;
        /// <summary>
        /// Ticks every two seconds and drives m_Counter. It runs only between a StartProgress
        /// change and a stop caused by an error, a disconnect, completion or the threshold.
        /// </summary>
        private DispatcherTimer m_BaseTimer;
        private int m_Counter;
        /// <summary>
        /// The carousel cycles canvases numbered from baseIndex up to this value, and then wraps
        /// back to baseIndex.
        /// </summary>
        private const int MaxCorouselCount = 3;
        /// <summary>
        /// Starts as an empty storyboard so the Stop and GetCurrentState calls work before the
        /// first fade-in completes. After that, each fade-in completion replaces it with a fresh
        /// 11-second timer.
        /// </summary>
        private Storyboard _timerStoryBoard = new Storyboard();
        /// <summary>
        /// imgCount is the carousel slot shown next or currently. baseIndex is the lowest slot
        /// allowed: 1 normally, and 2 for the hub types checked in TriggerSequenceOfCorousels, so
        /// that cnv1 and rd1 are skipped.
        /// </summary>
        private int imgCount = 1;
        private int baseIndex = 1;
        private const string BaseCanvasName = "cnv";
        private const string BaseRadioButtonName = "rd";
        private const int AnimationBeginTimeInSecs = 2;
        private const int AnimationSwapTimeInSecs = 11;
        /// <summary>
        /// Copied from one of the two constant profiles when StartProgress changes, then read on
        /// every tick.
        /// </summary>
        private int counterIncrementer;
        private int progressConverter;
        private int counterThreshold;

        /// <summary>
        /// Defaults to false. Each change is pushed to the view model through
        /// OnIsGuidedFlowChanged.
        /// </summary>
        public static readonly DependencyProperty IsGuidedFlowProperty =
           DependencyProperty.Register("IsGuidedFlow", typeof(bool), typeof(HubSyncUserControl), new PropertyMetadata(false, new PropertyChangedCallback(OnIsGuidedFlowChanged)));

        public HubSyncUserControl()
        {
            InitializeComponent();
            // The as-cast can yield null here, so the view model is set up only if it exists.
            // View_Loaded repeats the same two assignments.
            var viewmodel = this.ViewModel as RemoteSyncUserControlModel;
            if (viewmodel != null)
            {
                viewmodel.HubInfoText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.InfoText;
                viewmodel.IsProgressAvailable = true;
            }
            this.Loaded += new RoutedEventHandler(this.View_Loaded);
            // The Tick handler is attached once here. Start and Stop elsewhere only toggle the
            // timer and never add handlers.
            this.m_BaseTimer = new DispatcherTimer();
            this.m_BaseTimer.Interval = new TimeSpan(0, 0, 2);
            this.m_BaseTimer.Tick += new EventHandler(m_BaseTimer_Tick);
        }

        public void InitializeProgramaticComponent()
        {
            this.PopupControl = new PopupConfirmationControl();
        }

        /// <summary>
        /// Assumes ViewModel is a RemoteSyncUserControlModel by this point, because it is used
        /// without a null check.
        /// </summary>
        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            var viewmodel = this.ViewModel as RemoteSyncUserControlModel;
            viewmodel.HubInfoText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.InfoText;
            viewmodel.IsProgressAvailable = true;
            if (this.Dispatcher != null)
            {
                viewmodel.UIThreadDispatcher = this.Dispatcher;
            }
            // When a Wi-Fi recovery state is pending, none of the handlers are attached and
            // Initialize is not called, so this screen shows no progress, carousel or dots.
            if (GlobalState.GetValue<WifiSetupRecoveryState>("/temp/forceToWifi") == WifiSetupRecoveryState.None)
            {
                viewmodel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RemoteSyncUserControl_PropertyChanged);
                viewmodel.OnDesktopServicesError += new EventHandler<Library.Common.EventArgs<DsErrorDescription>>(HubSyncUserControl_OnDesktopServicesError);
                viewmodel.OnHubSyncFailure += new EventHandler<Library.Common.EventArgs<Library.Models.RemoteUpdate.SyncFailureType>>(remoteSyncUserControlModel_OnHubSyncFailure);
                // The handlers are subscribed before Initialize, so property changes raised during
                // initialization already reach this control.
                viewmodel.Initialize();
                this.WireRemoteCompilationErrorEvent();
                if (IsGuidedFlow)
                {
                    TriggerSequenceOfCorousels();
                }
                TriggerDotAnimation();
            }
        }

        /// <summary>
        /// Advances the counter and shows counter × converter as the percent. For example, with the
        /// sync-alone profile the tenth tick makes the counter 20, which is above 18, so the timer
        /// stops with the bar left at 90%.
        /// </summary>
        void m_BaseTimer_Tick(object sender, EventArgs e)
        {

            m_Counter += counterIncrementer;
            // The 100 check also stops the timer once the Completed status has already filled the
            // bar.
            if (m_Counter <= counterThreshold && ProgressBar.ProgressBarValue != 100)
            {
                if ((m_Counter * progressConverter) >= MinProgressValue)
                {
                    // To Set the ProgressBarValue
                    ProgressBar.ProgressBarValue = m_Counter * progressConverter;
                    //To Update the ProgressPercent TextBlock
                    ProgressPercent.Text = ProgressBar.ProgressBarValue.ToString() + "%";
                    ProgressComplete.Text = string.Empty;
                    // The first visible percentage replaces the starter text and its dot
                    // animation. Later ticks repeat this harmlessly.
                    HaltDotAnimation();
                }
            }
            else
            {
                m_BaseTimer.Stop();
            }
        }

        /// <summary>
        /// Freezes the bar at its last value. The stop runs only if the timer is still running.
        /// </summary>
        private void remoteSyncUserControlModel_OnHubSyncFailure(object sender, Web.Library.Common.EventArgs<SyncFailureType> e)
        {

            if (this.m_BaseTimer != null)
            {
                if (m_BaseTimer.IsEnabled)
                {
                    m_BaseTimer.Stop();
                    HaltAnimation();
                }
            }
        }

        private void HubSyncUserControl_OnDesktopServicesError(object sender, Web.Library.Common.EventArgs<DsErrorDescription> e)
        {
            if (this.m_BaseTimer != null)
            {
                if (m_BaseTimer.IsEnabled)
                {
                    m_BaseTimer.Stop();
                    HaltAnimation();
                }
            }
        }
        /// <summary>
        /// Dispatches on the name of the changed property. EnableCorosel, StartProgress and
        /// RemoteStatus are handled, and any other name is ignored.
        /// </summary>
        private void RemoteSyncUserControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("EnableCorosel"))
            {
                var viewmodel = sender as RemoteSyncUserControlModel;
                if (!viewmodel.EnableCorosel)
                {
                    HaltAnimation();
                }
            }
            else if (e.PropertyName.Equals("StartProgress"))
            {
                var viewmodel = sender as RemoteSyncUserControlModel;
                switch (viewmodel.StartProgress)
                {
                    case SyncProgressMode.SyncWithFWUpgrade: /* start progress sync with FW */

                        // A StartProgress change that arrives while the timer runs, or after the
                        // view model already reports 100, is ignored, so a running count is never
                        // restarted midway.
                        if (!m_BaseTimer.IsEnabled && viewmodel.ProgressValue != 100)
                        {
                            counterIncrementer = BaseCounterIncrementerForFWUpgradeAndSync;
                            progressConverter = BaseProgressConverterForFWUpgradeAndSync;
                            counterThreshold = BaseCounterThresholdForFWUpgradeAndSync;
                            if (!m_BaseTimer.IsEnabled)
                            {
                                //To initialize the progress value
                                m_Counter = 0;
                                //To reset the ProgressBarValue
                                ProgressBar.ProgressBarValue = 0;
                                //To reset the ProgressPercent TextBlock 
                                ProgressPercent.Text = string.Empty;

                                // The starter text and dots are restarted only when that text is
                                // not already shown, so the dot animation is not reset on every
                                // status change.
                                if ((string.Compare(ProgressComplete.Text, Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncStarterText, StringComparison.Ordinal)) != 0)
                                {
                                    ProgressComplete.Text = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncStarterText;
                                    TriggerDotAnimation();
                                }
                                m_BaseTimer.Start();
                            }
                        }
                        break;
                    case SyncProgressMode.SyncAlone: /* start progress sync alone */
                        // Same reset-and-start sequence as above, but with the faster sync-alone
                        // profile, which caps at 90%.
                        if (!m_BaseTimer.IsEnabled && viewmodel.ProgressValue != 100)
                        {
                            counterIncrementer = BaseCounterIncrementerForSyncAlone;
                            progressConverter = BaseProgressConverterForSyncAlone;
                            counterThreshold = BaseCounterThresholdForSyncAlone;
                            if (!m_BaseTimer.IsEnabled)
                            {
                                //To initialize the progress value
                                m_Counter = 0;
                                //To reset the ProgressBarValue
                                ProgressBar.ProgressBarValue = 0;
                                //To reset the ProgressPercent TextBlock 
                                ProgressPercent.Text = string.Empty;

                                if ((string.Compare(ProgressComplete.Text, Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncStarterText, StringComparison.Ordinal)) != 0)
                                {
                                    ProgressComplete.Text = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncStarterText;
                                    TriggerDotAnimation();
                                }
                                m_BaseTimer.Start();
                            }
                        }
                        break;
                }
            }
            else if (e.PropertyName.Equals("RemoteStatus"))
            {
                var viewmodel = sender as RemoteSyncUserControlModel;
                switch (viewmodel.RemoteStatus)
                {
                    // For each of these in-progress statuses, restore the info text and progress
                    // flag, and show the starter text with dots if they are not already up. The
                    // timer is not touched.
                    case Constants.RemoteStatus.STARTED_ON_DEVICE_PENDING_ASSOCIATION: /* info text */
                    case Constants.RemoteStatus.DOWNLOADED_ALL_FILES: /* info text */
                    case Constants.RemoteStatus.IN_TRANSIT: /* info text */
                    case Constants.RemoteStatus.HUB_REBOOT_WILL_FOLLOW: /* info text */
                    case Constants.RemoteStatus.HUB_REBOOT_COMPLETE: /* info text */
                    case Constants.RemoteStatus.HUB_NETWORK_CONFIG: /* info text */
                        viewmodel.HubInfoText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.InfoText;
                        viewmodel.IsProgressAvailable = true;
                        if (string.Compare(ProgressComplete.Text, Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncStarterText, StringComparison.Ordinal) != 0)
                        {
                            ProgressComplete.Text = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncStarterText;
                            TriggerDotAnimation();
                        }
                        break;
                    // Full reset: the timer stops and the counter, bar, percent and text are
                    // cleared, so the next StartProgress begins from 0.
                    case Constants.RemoteStatus.DEVICE_DISCONNECTED: /* progress bar reset */
                        m_BaseTimer.Stop();
                        //To initialize the progress value
                        m_Counter = 0;
                        //To reset the ProgressBarValue
                        ProgressBar.ProgressBarValue = 0;
                        //To reset the ProgressPercent TextBlock 
                        ProgressPercent.Text = string.Empty;
                        ProgressComplete.Text = string.Empty;
                        HaltDotAnimation();
                        HaltAnimation();
                        break;
                    // Forces the bar to 100% regardless of where the timer had reached, and zeroes
                    // the counter so a later start counts from the beginning.
                    case Constants.RemoteStatus.Completed: /* progress 100% :- reset is done by the caller */
                        m_BaseTimer.Stop();
                        //To Set the ProgressBarValue.
                        ProgressBar.ProgressBarValue = 100;
                        ProgressPercent.Text = ProgressBar.ProgressBarValue.ToString() + "%";
                        ProgressComplete.Text = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted;
                        //To initialize the progress value
                        m_Counter = 0;
                        HaltDotAnimation();
                        HaltAnimation();
                        break;
                }
            }
        }
        public bool IsGuidedFlow
        {
            get
            {
                return (bool)GetValue(IsGuidedFlowProperty);
            }
            set
            {
                SetValue(IsGuidedFlowProperty, value);
            }
        }

        /// <summary>
        /// Casts ViewModel to RemoteSyncUserControlModel without a check, so that type must already
        /// be in place whenever IsGuidedFlow is set.
        /// </summary>
        private static void OnIsGuidedFlowChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (((HubSyncUserControl)sender).ViewModel as RemoteSyncUserControlModel).IsGuidedFlow = (bool)args.NewValue;
        }

        private void PopupControl_FAQ_Click(object sender, RoutedEventArgs e)
        {
            string mobileSupportUrl = GlobalState.GetValue<string>("/martiniWeb/martiniSupportSiteUrl");
            LinkLauncher.LaunchSupportPage(true);
        }

        private void HubSyncErrorCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteSyncUserControlModel).HubSyncErrorCancelButtonAction();
        }

        private void HubSyncErrorResetWifiButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteSyncUserControlModel).HubSyncErrorResetWifiButtonAction();
        }

        private void HubSyncErrorRetryButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteSyncUserControlModel).HubSyncErrorRetryButtonAction();
        }

        /// <summary>
        /// The compilation-error handler unsubscribes itself when it fires, so it is subscribed
        /// again here before the dialog closes. This lets a later compilation error stop the
        /// progress again.
        /// </summary>
        protected void okRemoteSyncErrorButton_Click(object sender, RoutedEventArgs e)
        {
            var viewmodel = this.ViewModel as RemoteSyncUserControlModel;
            viewmodel.RemoteSyncErrorOkClicked();
            WireRemoteCompilationErrorEvent();
            PopupControl.CloseDialog();
            viewmodel.UpdateLog();
        }

        /// <summary>
        /// Removes its own subscription first, so one wiring handles at most one error. Removal
        /// with a new delegate works because delegates compare by target and method.
        /// </summary>
        protected void RemoteSyncUserControl_OnCompilationError(object sender, Library.Common.EventArgs<string> e)
        {
            
            var viewmodel = this.ViewModel as RemoteSyncUserControlModel;
            viewmodel.OnCompilationError -= new EventHandler<Library.Common.EventArgs<string>>(RemoteSyncUserControl_OnCompilationError);
            if (this.m_BaseTimer != null)
            {
                if (m_BaseTimer.IsEnabled)
                {
                    m_BaseTimer.Stop();
                    HaltAnimation();

                }
            }
        }

        private void WireRemoteCompilationErrorEvent()
        {
            var viewmodel = this.ViewModel as RemoteSyncUserControlModel;
            viewmodel.OnCompilationError += new EventHandler<Library.Common.EventArgs<string>>(RemoteSyncUserControl_OnCompilationError);
        }

        private void HaltAnimation()
        {

        }
        #region progress corousel animations
        /// <summary>
        /// Hides all radio buttons and stops any running storyboards, then fades in cnv{baseIndex}
        /// after a two-second delay. For example, on the hub types checked here, baseIndex 2 makes
        /// the first slide cnv2.
        /// </summary>
        private void TriggerSequenceOfCorousels()
        {
            if (GlobalState.IsActiveRemoteHarmonyUltimateHub() || GlobalState.IsActiveRemoteHomeHub())
            {
                baseIndex = 2;
                imgCount = 2;
            }
            HaltAnimation();
            rd1.Visibility = Visibility.Collapsed;
            rd2.Visibility = Visibility.Collapsed;
            rd3.Visibility = Visibility.Collapsed;
            fadeInStoryboard.Stop();
            if (_timerStoryBoard != null)
            {
                _timerStoryBoard.Stop();
            }

            rd1.IsChecked = true;
            // Each call adds another Completed subscription to fadeInStoryboard. Its completion is
            // what continues the cycle in fadeInStoryboard_Completed.
            fadeInStoryboard.Completed += new EventHandler(fadeInStoryboard_Completed);
            //Added 2 secs delay before starting the first slide to have time for the painting in the background
            fadeInStoryboard.BeginTime = TimeSpan.FromSeconds(AnimationBeginTimeInSecs); 
            Storyboard.SetTargetName(fadeInStoryboard, BaseCanvasName + baseIndex.ToString());

            fadeInStoryboard.Begin();
        }

        /// <summary>
        /// Runs after every fade-in, including ones started by a radio click. It reveals the radio
        /// buttons (rd1 only on hubs where slot 1 is used), hides cnvBase, and starts a new
        /// 11-second timer that hands off to _timerStoryBoard_Completed.
        /// </summary>
        private void fadeInStoryboard_Completed(object sender, EventArgs e)
        {
            if (!GlobalState.IsActiveRemoteHarmonyUltimateHub() && !GlobalState.IsActiveRemoteHomeHub())
            {
                rd1.Visibility = Visibility.Visible;
            }
            rd2.Visibility = Visibility.Visible;
            rd3.Visibility = Visibility.Visible;
            cnvBase.Opacity = 0;
            _timerStoryBoard = new Storyboard();
            _timerStoryBoard.Duration = new Duration(TimeSpan.FromSeconds(AnimationSwapTimeInSecs));
            _timerStoryBoard.Completed += new EventHandler(_timerStoryBoard_Completed);
            _timerStoryBoard.Begin();
        }

        /// <summary>
        /// Fades out the current canvas, then advances imgCount with wraparound. With baseIndex 1,
        /// fading out cnv3 makes imgCount 4, which wraps to 1. With baseIndex 2, it wraps to 2
        /// instead.
        /// </summary>
        private void _timerStoryBoard_Completed(object sender, EventArgs e)
        {

            string targetName = string.Format("{0}{1}", BaseCanvasName, imgCount);
            if (fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                fadeOutStoryboard.Stop();
            }
            // Removing the handler before adding it keeps exactly one subscription, even though
            // this runs on every cycle.
            fadeOutStoryboard.Completed -= new EventHandler(fadeOutStoryboard_Completed);
            fadeOutStoryboard.Completed += new EventHandler(fadeOutStoryboard_Completed);
            Storyboard.SetTargetName(fadeOutStoryboard, targetName);
            imgCount++;
            if (imgCount > MaxCorouselCount)
            {
                imgCount = baseIndex;
            }
            cnvBase.Opacity = 1;
            fadeOutStoryboard.Begin();
        }

        /// <summary>
        /// Stops all three storyboards so none of them fires again, checks the radio button for the
        /// new slot, and fades in that canvas with no delay. That fade-in's completion starts the
        /// next 11-second timer.
        /// </summary>
        private void fadeOutStoryboard_Completed(object sender, EventArgs e)
        {
            if (fadeInStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                fadeInStoryboard.Stop();
            }
            if (fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                fadeOutStoryboard.Stop();
            }
            if (_timerStoryBoard.GetCurrentState() != ClockState.Stopped)
            {
                _timerStoryBoard.Stop();
            }
            string targetName = string.Format("{0}{1}", BaseCanvasName, imgCount);
            string targetNameRadio = string.Format("{0}{1}", BaseRadioButtonName, imgCount);
            var radio = this.FindName(targetNameRadio) as RadioButton;
            if (radio != null)
            {
                radio.IsChecked = true;
            }
            fadeInStoryboard.BeginTime = TimeSpan.FromSeconds(0);
            Storyboard.SetTargetName(fadeInStoryboard, targetName);
            fadeInStoryboard.Begin();
        }

        /// <summary>
        /// The radio button's Tag holds its slot number. A null Tag converts to 0 and is rejected
        /// by UpdateCurrentImage, and a non-numeric Tag makes Convert throw.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            var evt = sender as RadioButton;
            if (evt != null)
            {
                int id = Convert.ToInt32(evt.Tag);
                this.UpdateCurrentImage(id);
            }
        }

        /// <summary>
        /// Jumps straight to the chosen slot: every carousel storyboard stops and that canvas fades
        /// in, so the automatic cycle resumes from there. Ids below baseIndex, such as 1 on the
        /// hubs that skip it, or above 3 are ignored.
        /// </summary>
        private void UpdateCurrentImage(int imageId)
        {
            if (imageId >= baseIndex && imageId <= MaxCorouselCount)
            {
                imgCount = imageId;
                if (fadeInStoryboard.GetCurrentState() != ClockState.Stopped)
                {
                    fadeInStoryboard.Stop();
                }
                if (fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
                {
                    fadeOutStoryboard.Stop();
                }
                if (_timerStoryBoard.GetCurrentState() != ClockState.Stopped)
                {
                    _timerStoryBoard.Stop();
                }
                cnvBase.Opacity = 1;
                string targetName = string.Format("{0}{1}", BaseCanvasName, imageId);
                string targetNameRadio = string.Format("{0}{1}", BaseRadioButtonName, imageId);
                var radio = this.FindName(targetNameRadio) as RadioButton;
                if (radio != null)
                {
                    radio.IsChecked = true;
                }
                fadeInStoryboard.BeginTime = TimeSpan.FromSeconds(0);
                Storyboard.SetTargetName(fadeInStoryboard, targetName);
                fadeInStoryboard.Begin();
            }
        }
        #endregion
        #region progress dot animation
        /// <summary>
        /// The number of the dot animated next, from 1 to 3. It is not reset on halt, so a
        /// restarted animation continues from the dot where it stopped.
        /// </summary>
        private int _dotIncrementer = 1;
        private string BaseDotName = "dot";

        /// <summary>
        /// Hides all three dots and stops the storyboard. It also detaches the Completed handler,
        /// so the dot loop does not restart itself.
        /// </summary>
        private void HaltDotAnimation()
        {
            this.dot1.Opacity = 0.0;
            this.dot2.Opacity = 0.0;
            this.dot3.Opacity = 0.0;
            if (dotsStoryboard != null)
            {
                dotsStoryboard.Stop();
            }
            dotsStoryboard.Completed -= new EventHandler(dotsStoryboard_Completed);
        }

        /// <summary>
        /// Halts first so that only one Completed handler is ever attached, then animates
        /// dot{_dotIncrementer}.
        /// </summary>
        private void TriggerDotAnimation()
        {
            HaltDotAnimation();
            dotsStoryboard.Completed += new EventHandler(dotsStoryboard_Completed);
            Storyboard.SetTargetName(dotsStoryboard, BaseDotName + _dotIncrementer);
            dotsStoryboard.Begin();
        }

        /// <summary>
        /// Leaves the finished dot fully visible and moves on to the next one. For example, after
        /// dot3 the counter becomes 4, which wraps to 1, and all dots are hidden before dot1
        /// animates again.
        /// </summary>
        private void dotsStoryboard_Completed(object sender, EventArgs e)
        {
            dotsStoryboard.Stop();
            if (_dotIncrementer == 1)
            {
                dot1.Opacity = 1.0;
            }
            else if (_dotIncrementer == 2)
            {
                dot2.Opacity = 1.0;
            }
            else if (_dotIncrementer == 3)
            {
                dot3.Opacity = 1.0;
            }
            _dotIncrementer++;
            if (_dotIncrementer > 3)
            {
                _dotIncrementer = 1;
                dot1.Opacity = 0.0;
                dot2.Opacity = 0.0;
                dot3.Opacity = 0.0;
            }
            Storyboard.SetTargetName(dotsStoryboard, BaseDotName + _dotIncrementer);
            dotsStoryboard.Begin();
        }

        #endregion
    }
}
