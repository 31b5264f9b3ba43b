/*
 * Drives the remote-sync screen, turning view-model property changes into progress-bar and
 * percentage updates and running an image carousel during guided flows. After loading, the view
 * hands the view model its dispatcher, listens to its PropertyChanged event and initializes it. A
 * short random timer fakes early progress until real values arrive. The carousel chains three
 * storyboards (fade-in, a hold timer, fade-out) through their Completed events, and radio buttons
 * let the user jump to a slide. Compilation errors from the view model open a popup and stay
 * unsubscribed until the user confirms it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls
{
    public partial class RemoteSyncUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Changing this value runs OnIsGuidedFlowChanged, which copies it onto the view model; it
        /// defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsGuidedFlowProperty =
            DependencyProperty.Register("IsGuidedFlow", typeof(bool), typeof(RemoteSyncUserControl),
                new PropertyMetadata(false, new PropertyChangedCallback(OnIsGuidedFlowChanged)));

        public bool IsGuidedFlow
        {
            get { return (bool)GetValue(IsGuidedFlowProperty); }
            set { SetValue(IsGuidedFlowProperty, value); }
        }

        /// <summary>
        /// Runs at most three ticks per FwInProgress status, giving the bar two early values before
        /// real progress arrives.
        /// </summary>
        private DispatcherTimer m_IntialDownloadProgressBarTimer;
        private Random m_Ran;
        private int m_Count;

        #region Corusel

        /// <summary>
        /// Number of slides in the carousel; the canvases are named cnv1..cnvN and the radio
        /// buttons rd1..rdN, up to 5.
        /// </summary>
        private int MaxCorouselCount { get; set; }
        private Storyboard _timerStoryBoard = new Storyboard();
        /// <summary>
        /// One-based index of the slide currently shown, which the hold timer fades out next; it
        /// wraps back to 1 after MaxCorouselCount.
        /// </summary>
        private int imgCount = 1;
        private const string BaseCanvasName = "cnv";
        private const string BaseRadioButtonName = "rd";

        #endregion corusel

        public RemoteSyncUserControl()
        {
            #region Corusel

            // Both the 350 and Elite-family products show three slides; every other product shows
            // five.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                MaxCorouselCount = 3;
            }
            else if (GlobalState.IsActiveRemoteHarmonyEliteFamily())
            {
                MaxCorouselCount = 3;
            }
            else
            {
                MaxCorouselCount = 5;
            }

            #endregion corusel

            // Controls must exist before Loaded can fire and before the timer setup below.
            InitializeComponent();
            Loaded += View_Loaded;

            // Both of these will set mins that differ from the logo product to capture some variance and produce a
            // better progress bar that doesn't look the same for each.
            m_Ran = new Random();
            m_IntialDownloadProgressBarTimer = new DispatcherTimer();
            // The first tick fires after a random 1000 to 2499 ms, since Random.Next excludes its
            // upper bound.
            m_IntialDownloadProgressBarTimer.Interval = new TimeSpan(0, 0, 0, 0, m_Ran.Next(1000, 2500));
            m_IntialDownloadProgressBarTimer.Tick += IntialDownloadProgressBarTimer_Tick;
        }

        /// <summary>
        /// PopupControl is created here, and RemoteSyncUserControl_OnCompilationError and the OK
        /// handler use it, so this must run before a compilation error can arrive.
        /// </summary>
        public void InitializeProgramaticComponent()
        {
            adrotator.AnimationDelay = 5;
            PopupControl = new PopupConfirmationControl();
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model gets the dispatcher before Initialize runs, so it already has it when
            // its work starts.
            if (Dispatcher != null)
            {
                ((RemoteSyncUserControlModel)ViewModel).UIThreadDispatcher = Dispatcher;
            }

            ((RemoteSyncUserControlModel)ViewModel).PropertyChanged += RemoteSyncUserControl_PropertyChanged;

            ((RemoteSyncUserControlModel)ViewModel).Initialize();
            // First subscription to compilation errors; it is dropped on each error and restored
            // by the OK button.
            WireRemoteCompilationErrorEvent();

            // The carousel starts only for Touch or 350 products, and only when IsGuidedFlow is
            // true by load time.
            if (GlobalState.IsActiveRemoteHarmonyTouch() || GlobalState.IsActiveRemoteHarmony350())
            {
                if (IsGuidedFlow)
                {
                    TriggerSequenceOfCorousels();
                }
            }
        }

        #region Corusel

        /// <summary>
        /// Starts the loop: radio buttons are hidden until the first fade-in ends, rd1 is checked,
        /// and cnv1 fades in after a 2 s delay on 350 or 5 s on other products.
        /// </summary>
        private void TriggerSequenceOfCorousels()
        {
            rd1.Visibility = System.Windows.Visibility.Collapsed;
            rd2.Visibility = System.Windows.Visibility.Collapsed;
            rd3.Visibility = System.Windows.Visibility.Collapsed;
            rd4.Visibility = System.Windows.Visibility.Collapsed;
            rd5.Visibility = System.Windows.Visibility.Collapsed;

            fadeInStoryboard.Stop();

            rd1.IsChecked = true;
            // Subscribed once here; each later fade-in completion, including those from
            // UpdateCurrentImage, comes back to this handler and keeps the loop running.
            fadeInStoryboard.Completed += fadeInStoryboard_Completed;

            // quick hack for 3.5.0
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0, 2);
            }
            else
            {
                fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0, 5);
            }

            fadeInStoryboard.SetValue(Storyboard.TargetNameProperty, "cnv1");
            fadeInStoryboard.Begin();
        }

        /// <summary>
        /// Runs after each fade-in: it shows the radio buttons (rd4 and rd5 only for five-slide,
        /// non-350 products), then starts a fresh empty storyboard used only as a hold timer of 5 s
        /// on 350 or 11 s otherwise.
        /// </summary>
        private void fadeInStoryboard_Completed(object sender, EventArgs e)
        {
            //Based on product type set the visiblity of radio buttons
            rd1.Visibility = System.Windows.Visibility.Visible;
            rd2.Visibility = System.Windows.Visibility.Visible;
            rd3.Visibility = System.Windows.Visibility.Visible;

            // quick hack for 3.5.0
            if (!GlobalState.IsActiveRemoteHarmony350())
            {
                if (MaxCorouselCount > 3)
                {
                    rd4.Visibility = System.Windows.Visibility.Visible;
                    rd5.Visibility = System.Windows.Visibility.Visible;
                }
            }

            cnvBase.Opacity = 0;
            _timerStoryBoard = new Storyboard();

            // quick hack for 3.5.0
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                _timerStoryBoard.Duration = new Duration(new TimeSpan(0, 0, 0, 5));
            }
            else
            {
                _timerStoryBoard.Duration = new Duration(new TimeSpan(0, 0, 0, 11));
            }

            _timerStoryBoard.Completed += _timerStoryBoard_Completed;

            _timerStoryBoard.Begin();
        }

        /// <summary>
        /// Fades out the slide at imgCount, then moves imgCount forward. With three slides and
        /// imgCount 3, cnv3 fades out and imgCount becomes 4, which wraps to 1.
        /// </summary>
        private void _timerStoryBoard_Completed(object sender, EventArgs e)
        {
            string controlID = BaseCanvasName + imgCount;

            if (fadeOutStoryboard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                fadeOutStoryboard.Stop();

            // Removing before adding keeps a single handler attached even though this method runs
            // once per cycle.
            fadeOutStoryboard.Completed -= fadeOutStoryboard_Completed;
            fadeOutStoryboard.Completed += fadeOutStoryboard_Completed;


            fadeOutStoryboard.SetValue(Storyboard.TargetNameProperty, controlID);

            imgCount = imgCount + 1;

            if (imgCount > MaxCorouselCount)
            {
                imgCount = 1;
            }

            // Base canvas opacity is 1 while slides change and drops to 0 once a fade-in finishes.
            cnvBase.Opacity = 1;
            fadeOutStoryboard.Begin();
        }

        /// <summary>
        /// After the fade-out, every storyboard is stopped so the same fade-in storyboard can be
        /// retargeted and restarted without delay on the slide that imgCount now names.
        /// </summary>
        private void fadeOutStoryboard_Completed(object sender, EventArgs e)
        {
            if (fadeInStoryboard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                fadeInStoryboard.Stop();

            if (fadeOutStoryboard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                fadeOutStoryboard.Stop();

            if (_timerStoryBoard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                _timerStoryBoard.Stop();

            string controlID = BaseCanvasName + imgCount;
            string firstArrowButton = BaseRadioButtonName + imgCount;
            // The radio button is found by name from imgCount so the selected dot matches the
            // slide being shown.
            RadioButton rbFind = FindName(firstArrowButton) as RadioButton;
            if (rbFind != null)
            {
                rbFind.IsChecked = true;
            }

            fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0);
            fadeInStoryboard.SetValue(Storyboard.TargetNameProperty, controlID);
            fadeInStoryboard.Begin();
        }


        /// <summary>
        /// The button's Tag holds its slide number; any conversion error is swallowed and the
        /// carousel stays as it was.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RadioButton rb = sender as RadioButton;
                if (rb != null)
                {
                    UpdateCurrentImage(Convert.ToInt32(rb.Tag));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Jumps to a slide chosen by the user: numbers outside 1..MaxCorouselCount are ignored.
        /// Otherwise all animations stop and the slide fades in at once, and its completion resumes
        /// the normal hold timer from the chosen slide.
        /// </summary>
        private void UpdateCurrentImage(int imageId)
        {
            if ((imageId >= 1) && (imageId <= MaxCorouselCount))
            {
                imgCount = imageId;

                if (fadeInStoryboard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                    fadeInStoryboard.Stop();

                if (fadeOutStoryboard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                    fadeOutStoryboard.Stop();

                if (_timerStoryBoard.GetCurrentState() != System.Windows.Media.Animation.ClockState.Stopped)
                    _timerStoryBoard.Stop();

                cnvBase.Opacity = 1;
                string controlID = BaseCanvasName + imageId;
                string firstArrowButton = BaseRadioButtonName + imageId;
                RadioButton rbFind = FindName(firstArrowButton) as RadioButton;
                if (rbFind != null)
                {
                    rbFind.IsChecked = true;
                }

                fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0);
                fadeInStoryboard.SetValue(Storyboard.TargetNameProperty, controlID);
                fadeInStoryboard.Begin();
            }
        }

        #endregion corusel

        private void RemoteSyncUserControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ProgressValue"))
            {
                // Maps model progress onto the 24 to 99 range, so 0 shows 24 and 100 shows 99,
                // above the 5 to 24 values the startup timer produces.
                ProgressBar.ProgressBarValue = ((sender as RemoteSyncUserControlModel).ProgressValue * 75 / 100) + 24;
                ProgressPercent.Text = ProgressBar.ProgressBarValue.ToString() + "%";
            }
            else if (e.PropertyName.Equals("RemoteStatus"))
            {
                // Only four statuses change the view; the rest fall through with no effect.
                switch ((sender as RemoteSyncUserControlModel).RemoteStatus)
                {
                    case RemoteStatus.FwIdle:
                        break;
                    case RemoteStatus.FwComplete:
                        break;
                    case RemoteStatus.FwFailed:
                        break;
                    case RemoteStatus.FwQueued:
                        break;
                    case RemoteStatus.FwResultsReady:
                        break;
                    case RemoteStatus.FwBatteryOrUsb:
                        ProgressBar.ProgressBarValue = 0;
                        break;
                    case RemoteStatus.FwInProgress:
                        // The tick counter is reset so each FwInProgress status replays the two
                        // early values.
                        m_Count = 0;
                        m_IntialDownloadProgressBarTimer.Start();
                        break;
                    case RemoteStatus.Completed:
                        ProgressBar.ProgressBarValue = 0;
                        m_IntialDownloadProgressBarTimer.Stop();
                        break;

                    case RemoteStatus.DS2Pushed:
                        // DS2Pushed is the only status that shows a full 100%.
                        ProgressBar.ProgressBarValue = 100;
                        ProgressPercent.Text = ProgressBar.ProgressBarValue.ToString() + "%";
                        break;
                }
            }
        }


        /// <summary>
        /// The first tick sets the bar to 5-14 and draws a new interval of 2000-3499 ms, and the
        /// second sets it to 15-24. The third tick only stops the timer. Products with skin 97 get
        /// no early values but the timer still stops.
        /// </summary>
        private void IntialDownloadProgressBarTimer_Tick(object sender, EventArgs e)
        {
            m_Count++;
            if (m_Count > 2)
            {
                m_IntialDownloadProgressBarTimer.Stop();
            }
            if (GlobalState.Product.SkinId != 97)
            {
                if (m_Count == 1)
                {
                    ProgressBar.ProgressBarValue = m_Ran.Next(5, 15);
                    m_IntialDownloadProgressBarTimer.Interval = new TimeSpan(0, 0, 0, 0, m_Ran.Next(2000, 3500));
                }
                if (m_Count == 2)
                {
                    ProgressBar.ProgressBarValue = m_Ran.Next(15, 25);
                }
            }
        }

        // If parsing the data after a remote sync puts in error in the Engine, the Remote we're syncing with likely
        // needs to be upgraded. That's going to spawn a new exception and the UI will display another popup. Lock
        // that out here until the user acknowledges the modal
        protected void RemoteSyncUserControl_OnCompilationError(object sender, EventArgs<string> e)
        {
            ((RemoteSyncUserControlModel) ViewModel).OnCompilationError -= RemoteSyncUserControl_OnCompilationError;
            // The handler has just unsubscribed itself, so further errors cannot open another
            // dialog until okRemoteSyncErrorButton_Click subscribes it again.
            PopupControl.OpenDialog();
        }

        /// <summary>
        /// Casts both the sender and its ViewModel, so a ViewModel must already be set whenever
        /// this property changes.
        /// </summary>
        private static void OnIsGuidedFlowChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            ((RemoteSyncUserControlModel)((RemoteSyncUserControl)sender).ViewModel).IsGuidedFlow = (bool)args.NewValue;
        }

        // Re-wire the event and close the popup
        protected void okRemoteSyncErrorButton_Click(object sender, RoutedEventArgs e)
        {
            // Order matters: the view model hears of the OK first, then the handler is
            // re-subscribed and the dialog closed, and the log is updated last.
            RemoteSyncUserControlModel rmtCntrlModel = ((RemoteSyncUserControlModel)ViewModel);

            rmtCntrlModel.RemoteSyncErrorOkClicked();
            WireRemoteCompilationErrorEvent();
            PopupControl.CloseDialog();

            //when we  user has acknowledged that this error has occurred we'll let him proceed and we'll log it
            //and hope forthemore this error doesn't occur again
            rmtCntrlModel.UpdateLog();
        }

        /// <summary>
        /// Every call adds another handler, so each call has to follow an unsubscribe, as in
        /// View_Loaded and the OK flow.
        /// </summary>
        private void WireRemoteCompilationErrorEvent()
        {
            ((RemoteSyncUserControlModel)ViewModel).OnCompilationError += RemoteSyncUserControl_OnCompilationError;
        }

        private void Start_StoryboardImageRevolver(object sender, EventArgs e)
        {
            Storyboard_FadeIn.Begin();
        }

        private void StartCompileEZSim_Click(object sender, RoutedEventArgs e)
        {
            // The busy indicator is shown before the compile request goes to the view model.
            UIStateHelper.ShowBusy();
            ((RemoteSyncUserControlModel)ViewModel).CompileEZSim();
        }

        private void DownloadCompileEZSim_Click(object sender, RoutedEventArgs e)
        {
            ((RemoteSyncUserControlModel)ViewModel).DownloadEZSim();
        }

        private void PopupControl_FAQ_Click(object sender, RoutedEventArgs e)
        {
            GlobalState.GetValue<string>("/martiniWeb/martiniSupportSiteUrl");
            // Opens the support page through the shared link launcher.
            LinkLauncher.LaunchSupportPage(true);
        }
    }
}
