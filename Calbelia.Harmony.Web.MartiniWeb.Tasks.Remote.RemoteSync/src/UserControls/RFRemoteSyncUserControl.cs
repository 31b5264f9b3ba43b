/*
 * Shows progress for a remote sync screen with two progress bars that a timer steps forward, and
 * rotates a carousel of images beside them. On load it subscribes to view-model events and takes
 * the progress-percentage config from the JSON cached in GlobalState, or downloads it first,
 * before calling the view model's Initialize. Changes to RemoteStatus and HubFirmwareUpgradeStatus
 * reset, retune, start or stop two DispatcherTimers whose ticks step counters into ProgressBar and
 * HubProgressBar. DownloadAndCompletedSteps gates each remote tick against the per-step
 * percentages. A chain of storyboards cycles canvases cnv1..cnvN, and radio buttons jump straight
 * to one image; Unloaded stops the timers and storyboards and detaches their handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.Web;
using HubFirmwareUpdateStatus = Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants.HubFirmwareUpdateStatus;
using RemoteStatus = Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants.RemoteStatus;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls
{
    public partial class RFRemoteSyncUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Empty storyboard used only as an 11-second delay between a fade-in finishing and the
        /// next fade-out. fadeInStoryboard_Completed replaces it with a new instance each cycle, so
        /// this first instance only gives the Stop and GetCurrentState calls a non-null object
        /// before the first fade.
        /// </summary>
        Storyboard _timerStoryBoard = new Storyboard();
        /// <summary>
        /// 1-based index of the canvas the next fade-out targets. It wraps back to 1 after
        /// MaxCorouselCountForProduct() and is set directly by UpdateCurrentImage.
        /// </summary>
        int imgCount = 1;

        /// <summary>
        /// ViewModel must already be a RemoteSyncUserControlModel here, because the cast result is
        /// dereferenced to subscribe OnDesktopServicesError. That subscription stays for the
        /// control's lifetime, since Unloaded does not remove it.
        /// </summary>
        public RFRemoteSyncUserControl()
        {
            InitializeComponent();

            this.Loaded += View_Loaded;
            this.Unloaded += View_Unloaded;

            m_Ran = new Random();
            // Both timers are created without an interval; RemoteSyncUserControl_PropertyChanged
            // and DownloadAndCompletedSteps set it before each Start.
            m_RemoteDownloadProgressBarTimer = new DispatcherTimer();
            m_RemoteDownloadProgressBarTimer.Tick += new EventHandler(RemoteDownloadProgressBarTimer_Tick);
            m_HubFWDownloadProgressBarTimer = new DispatcherTimer();
            m_HubFWDownloadProgressBarTimer.Tick += new EventHandler(HubFWDownloadProgressBarTimer_Tick);

            (ViewModel as RemoteSyncUserControlModel).OnDesktopServicesError += new EventHandler<Library.Common.EventArgs<DsErrorDescription>>(RFRemoteSyncUserControl_OnDesktopServicesError);
        }

        private DispatcherTimer m_RemoteDownloadProgressBarTimer;
        private DispatcherTimer m_HubFWDownloadProgressBarTimer;
        private Random m_Ran;
        /// <summary>
        /// Next value the remote tick writes into ProgressBar. It is post-incremented, so the bar
        /// shows the value held before the increment.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Hub-firmware counterpart of m_Count, written into HubProgressBar by
        /// HubFWDownloadProgressBarTimer_Tick.
        /// </summary>
        private int m_HubFWCount;
        /// <summary>
        /// Set once SoftwareChangeInitiated is seen; at RemoteUpgradeScheduled it decides whether
        /// the bar restarts from zero or keeps its value.
        /// </summary>
        private bool isDownloadInitiated = false;

        /// <summary>
        /// Stops both bars where they are without clearing them, so the user still sees how far the
        /// sync got when the error arrived.
        /// </summary>
        private void RFRemoteSyncUserControl_OnDesktopServicesError(object sender, Library.Common.EventArgs<DsErrorDescription> e)
        {
            m_RemoteDownloadProgressBarTimer.Stop();
            m_HubFWDownloadProgressBarTimer.Stop();
        }

        /// <summary>
        /// Removing the Completed handlers matters because View_Loaded and
        /// TriggerSequenceOfCorousels add fadeInStoryboard_Completed again on every load. Without
        /// the removal, a reloaded control would run the carousel chain twice per fade.
        /// </summary>
        private void View_Unloaded(object sender, RoutedEventArgs e)
        {
            m_RemoteDownloadProgressBarTimer.Stop();
            m_HubFWDownloadProgressBarTimer.Stop();
            fadeInStoryboard.Completed -= fadeInStoryboard_Completed;
            _timerStoryBoard.Completed -= _timerStoryBoard_Completed;
            fadeOutStoryboard.Completed -= fadeOutStoryboard_Completed;
            (ViewModel as RemoteSyncUserControlModel).ResetSyncProgressBar -= vm_ResetSyncProgressBar;
            fadeInStoryboard.Stop();
            fadeOutStoryboard.Stop();
            _timerStoryBoard.Stop();
        }

        /// <summary>
        /// Creates the dialog that RemoteSyncUserControl_OnCompilationError opens and
        /// okRemoteSyncErrorButton_Click closes.
        /// </summary>
        public void InitializeProgramaticComponent()
        {
            PopupControl = new PopupConfirmationControl();
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = ViewModel as RemoteSyncUserControlModel;
            // Subscribed before the SuspendLoadEvents check, so resets still reach the bar even
            // when the rest of loading is skipped.
            viewModel.ResetSyncProgressBar += vm_ResetSyncProgressBar;
            // When suspended, no PropertyChanged handler, progress config, compile-error wiring or
            // carousel is set up on this load.
            if (viewModel.SuspendLoadEvents)
                return;
            if (Dispatcher != null)
                viewModel.UIThreadDispatcher = Dispatcher;
            
            viewModel.PropertyChanged += RemoteSyncUserControl_PropertyChanged;
            // Only in these product flows does this control load the progress config and call
            // viewModel.Initialize; other flows skip both.
            if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                // An empty or missing cached value means the JSON has to be downloaded first, and
                // Initialize then runs in the download's completion handler.
                if (string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig")))
                {
                    DownloadSyncProgressBarConfig();
                }
                else
                {
                    // BeginInvoke defers parsing and Initialize until after Loaded returns, so
                    // Initialize runs later on the dispatcher, as it does on the download path.
                    Dispatcher.BeginInvoke(() =>
                    {
                        var downloadContentPercentages = JSONParser.JsonToType<DownloadContentPercentage>(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig"));
                        // A null parse result falls back to the default percentages, so
                        // contentPercentage is never left null on this path.
                        viewModel.contentPercentage = (downloadContentPercentages == null) ? DefaultDownloadContentPercentageProvider.DefaultDownloadContentPercentage : downloadContentPercentages;
                        viewModel.Initialize();
                    });
                }
            }
            WireRemoteCompilationErrorEvent();
            TriggerSequenceOfCorousels();
        }

        private void DownloadSyncProgressBarConfig()
        {
            // The busy indicator shown here is hidden at the end of
            // webClient_DownloadStringCompleted, on both success and failure.
            UIStateHelper.ShowBusy();
            WebClient webClient = new WebClient();
            webClient.DownloadStringCompleted += webClient_DownloadStringCompleted;
            // The URL is assetPath followed by JSON/JRFSyncProgressPercentage.txt and a new GUID
            // query value. The GUID makes each request URL unique, so a cached copy of the file is
            // not served.
            webClient.DownloadStringAsync(new Uri(string.Format("{0}JSON/JRFSyncProgressPercentage.txt?guid={1}", GlobalState.GetValue<String>("/martiniWeb/assetPath"), Guid.NewGuid().ToString())));
        }

        void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // The completion is marshalled to the Dispatcher before any UI or view-model work. In
            // every outcome it ends by hiding the busy state and calling Initialize with either
            // the parsed config or the default one.
            Dispatcher.BeginInvoke(() =>
            {
                DownloadContentPercentage syncProgressConfig = null;
                try
                {
                    if (e.Error == null)
                    {
                        // Caching the raw text lets later loads take the BeginInvoke path in
                        // View_Loaded instead of downloading again.
                        GlobalState.SetValue<string>("martiniWeb/SyncProgressConfig", e.Result);
                        syncProgressConfig = JSONParser.JsonToType<DownloadContentPercentage>(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig"));
                    }
                    else
                        Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(Library.Common.TargetOperation.OnDemandSyncProgressPath, Library.Common.UserEventType.Info, Library.Common.TargetType.Browser, Library.Common.SubType.AssetDownloadFailed,
                                        new Library.Common.NameValuePair { Name = "Comment", Value = "Failed - Download of JRFSyncProgressPercentage" },
                                 new Library.Common.NameValuePair { Name = "URL", Value = string.Format("{0}JSON/JRFSyncProgressPercentage.txt?guid={1}", GlobalState.GetValue<String>("/martiniWeb/assetPath"), Guid.NewGuid().ToString()) },
                                 new Library.Common.NameValuePair { Name = "Exception Message", Value = e.Error.Message },
                                 new Library.Common.NameValuePair { Name = "Exception Stacktrace", Value = e.Error.StackTrace });
                }
                catch (Exception ex)
                {
                    // Exceptions thrown while reading e.Result or parsing it are logged under the
                    // same subtype as a failed download, and flow continues to the default config.
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(Library.Common.TargetOperation.OnDemandSyncProgressPath, Library.Common.UserEventType.Info, Library.Common.TargetType.Browser, Library.Common.SubType.AssetDownloadFailed,
                           new Library.Common.NameValuePair { Name = "Comment", Value = "Failed - Download of JRFSyncProgressPercentage" },
                           new Library.Common.NameValuePair { Name = "URL", Value = string.Format("{0}JSON/JRFSyncProgressPercentage.txt?guid={1}", GlobalState.GetValue<String>("/martiniWeb/assetPath"), Guid.NewGuid().ToString()) },
                           new Library.Common.NameValuePair { Name = "Exception Message", Value = ex.Message },
                           new Library.Common.NameValuePair { Name = "Exception Stacktrace", Value = ex.StackTrace });
                }
                // Placed after the try/catch so the busy state ends whether the download and parse
                // succeeded or failed.
                UIStateHelper.HideBusy();
                var viewModel = ViewModel as RemoteSyncUserControlModel;
                viewModel.contentPercentage = (syncProgressConfig == null) ? DefaultDownloadContentPercentageProvider.DefaultDownloadContentPercentage : syncProgressConfig;
                viewModel.Initialize();
            });
        }

        /// <summary>
        /// Zeroes both counters and the main bar. HubProgressBar itself is not cleared here; its
        /// next tick writes the zeroed counter into it, as long as the bar is still below
        /// ExtModeHubFirmware.
        /// </summary>
        void vm_ResetSyncProgressBar(object sender, EventArgs e)
        {
            
            m_HubFWCount = 0;
            m_Count = 0;
            ProgressBar.IsGradual = false;
            ProgressBar.ProgressBarValue = 0;
            ProgressPercentage.Text = ProgressBar.ProgressBarValue.ToString() + "%";
        }

        /// <summary>
        /// Reacts only to the HubFirmwareUpgradeStatus and RemoteStatus property names. Both
        /// switches read the status from sender, so the event must come from the view model.
        /// </summary>
        private void RemoteSyncUserControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("HubFirmwareUpgradeStatus"))
            {
                switch ((sender as RemoteSyncUserControlModel).HubFirmwareUpgradeStatus)
                {
                    case HubFirmwareUpdateStatus.JRFRemoteDownloadStarted:
                        HubProgressBar.ProgressBarValue = 0;
                        m_HubFWCount = 0;
                        HubFWProgressPercentage.Text = string.Empty;
                        // The interval is the time per one-percent step, since each tick adds 1.
                        // For example, 500 ms moves the hub bar from 0 to 90 in about 45 seconds.
                        m_HubFWDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.ExtModeHubFirmwareTimer);
                        m_HubFWDownloadProgressBarTimer.Start();
                        break;
                    case HubFirmwareUpdateStatus.JRFRemoteDownloadCompleted:
                        // Completion jumps the hub bar to 100, whatever value the timer had
                        // reached.
                        HubProgressBar.ProgressBarValue = 100;
                        m_HubFWCount = 100;
                        HubFWProgressPercentage.Text = HubProgressBar.ProgressBarValue.ToString() + "%";
                        m_HubFWDownloadProgressBarTimer.Stop();
                        break;
                    case HubFirmwareUpdateStatus.JRFRemoteDownloadFailed:
                        m_HubFWDownloadProgressBarTimer.Stop();
                        HubProgressBar.ProgressBarValue = 0;
                        m_HubFWCount = 0;
                        HubFWProgressPercentage.Text = string.Empty;
                        break;
                    default:
                        break;
                }
            }
            if (e.PropertyName.Equals("RemoteStatus"))
            {
                switch ((sender as RemoteSyncUserControlModel).RemoteStatus)
                {
                    // These statuses leave the bar and timer as they are; the jump to 100 comes
                    // only from RemoteDownloadCompleteProgressBarCompleted.
                    case RemoteStatus.RemoteDownloadFailed:
                    case RemoteStatus.RemoteDownloadCompleted:
                    case RemoteStatus.RemoteRebooted:
                    case RemoteStatus.RemoteWiFiBoosted:
                    case RemoteStatus.SoftwareChangeSuccess:
                        break;
                    // Resets the bar and marks every model step NotStarted, but does not start the
                    // timer; RemoteUpgradeScheduled starts it.
                    case RemoteStatus.RemoteDownlodStarted:
                        ProgressBar.ProgressBarValue = 0;
                        m_Count = 0;
                        ProgressPercentage.Text = string.Empty;
                        (ViewModel as RemoteSyncUserControlModel).UpdateAllDownloadContentStatusToNotStarted();
                        break;
                    case RemoteStatus.SoftwareChangeInitiated:
                        isDownloadInitiated = true;
                        break;
                    case RemoteStatus.RemoteUpgradeInitiated:
                        m_Count = 0;
                        ProgressBar.ProgressBarValue = 0;
                        ProgressPercentage.Text = string.Empty;
                        m_RemoteDownloadProgressBarTimer.Stop();
                        break;
                    case RemoteStatus.RemoteDownloadCompleteProgressBarCompleted:
                        ProgressBar.ProgressBarValue = 100;
                        ProgressPercentage.Text = ProgressBar.ProgressBarValue.ToString() + "%";
                        m_RemoteDownloadProgressBarTimer.Stop();
                        break;
                    // Chooses the step interval and then starts the timer in every branch. With no
                    // prior software change the counter restarts from 0 on ExtModeFirmwareTimer.
                    // Otherwise a bar already at 20 or more uses ExtModeAfterFirmwareTimer, a 2-
                    // or 3-step list picks its own interval, and any other count keeps the current
                    // interval.
                    case RemoteStatus.RemoteUpgradeScheduled:
                        if (isDownloadInitiated == false)
                        {
                            m_Count = 0;
                            m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.ExtModeFirmwareTimer);
                        }
                        else if (ProgressBar.ProgressBarValue >= 20)
                        {
                            m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.ExtModeAfterFirmwareTimer);
                        }
                        else if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList != null && ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count == 2)
                        {
                            m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.ExtModeWithoutFirmwareAndFavoritesTimer);
                        }
                        else if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList != null && ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count == 3)
                        {
                            m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.ExtModeWithoutFirmwareTimer);
                        }
                        m_RemoteDownloadProgressBarTimer.Start();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each tick adds one percent only when there is no sync error, the step list is non-empty
        /// and DownloadAndCompletedSteps allows it. From 98 on, every step must also be Completed,
        /// so the bar holds at 98 until the whole download finishes.
        /// </summary>
        private void RemoteDownloadProgressBarTimer_Tick(object sender, EventArgs e)
        {
            if (((RemoteSyncUserControlModel)ViewModel).IsSyncHasError)
                return;
            if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList == null || ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count == 0)
                return;
            if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList != null && !DownloadAndCompletedSteps())
                return;
             if (ProgressBar.ProgressBarValue >= 98 && ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList != null)
             {
                 if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Where(step => step.DownloadContentStatus == DownloadContentStatus.Completed).Count() != ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count)
                     return;
             }
            // Post-increment: right after a reset the first tick shows 0 and leaves m_Count at 1.
            ProgressBar.ProgressBarValue = m_Count++;
            // Clamped because DownloadAndCompletedSteps can move m_Count to a step percentage, and
            // the counter can then keep rising past 100.
            if (ProgressBar.ProgressBarValue >= 100)
            {
                ProgressBar.ProgressBarValue = 100;
                ProgressPercentage.Text = ProgressBar.ProgressBarValue.ToString() + "%";
            }
            else
            {
                ProgressPercentage.Text = ProgressBar.ProgressBarValue.ToString() + "%";
            }
        }
        /// <summary>
        /// Stops advancing once the hub bar reaches ExtModeHubFirmware, while the timer keeps
        /// ticking. For example, with a cap of 95 the bar waits at 95 until
        /// JRFRemoteDownloadCompleted sets it to 100.
        /// </summary>
        private void HubFWDownloadProgressBarTimer_Tick(object sender, EventArgs e)
        {
            if (((RemoteSyncUserControlModel)ViewModel).IsSyncHasError)
                return;
            if (HubProgressBar.ProgressBarValue >= ((RemoteSyncUserControlModel)ViewModel).contentPercentage.ExtModeHubFirmware)
                return;
            HubProgressBar.ProgressBarValue = m_HubFWCount++;

            HubFWProgressPercentage.Text = HubProgressBar.ProgressBarValue.ToString() + "%";
        }
        /// <summary>
        /// Returns 4 when GlobalState.IsActiveRemoteHarmonyEliteFamily() is true and 6 otherwise.
        /// This count controls which radio buttons are shown, where imgCount wraps and the range
        /// UpdateCurrentImage accepts.
        /// </summary>
        private int MaxCorouselCountForProduct()
        {
            if(GlobalState.IsActiveRemoteHarmonyEliteFamily())
                return MaxCorouselCount_Elite;
            return MaxCorouselCount;
        }
        
        private const int MaxCorouselCount = 6;
        private const int MaxCorouselCount_Elite = 4;

        /// <summary>
        /// Returning false pauses the remote bar for this tick. Along the way the method may also
        /// change and restart the timer interval, and move the bar forward to the percentage of a
        /// completed step.
        /// </summary>
        private bool DownloadAndCompletedSteps()
        {
            // Below 20 percent the bar keeps creeping even when no step is Downloading yet; from
            // 20 on it waits for an active download.
            if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count(step => step.DownloadContentStatus == DownloadContentStatus.Downloading) == 0 && ProgressBar.ProgressBarValue >= 20)
                return false;
            if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count(step => step.DownloadContentStatus == DownloadContentStatus.Installing) != 0)
                return false;
            if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.FirstOrDefault(step => step.ContentType == ContentType.HubFirmware) != null)
            {

                // A 5-step list matches this branch only; the 4 and 3 branches below are an
                // if/else-if chain, so they do not also apply to it.
                if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count == 5)
                {
                    m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.HubModeBothFirmwareTimer);
                    m_RemoteDownloadProgressBarTimer.Start();
                }
                if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count == 4)
                {    
                    m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.HubModeFirmwareTimer);
                    m_RemoteDownloadProgressBarTimer.Start();
                    // In a 4-step list, once any step is Completed, the after-firmware interval
                    // replaces the one set just above.
                    if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.FirstOrDefault(item => item.DownloadContentStatus == DownloadContentStatus.Completed) != null)
                    {
                        m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.HubModeAfterFirmwareTimer);
                        m_RemoteDownloadProgressBarTimer.Start();
                    }
                }
                else if (((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.Count == 3)
                {
                    m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.HubModeWithoutFirmwareTimer);
                    m_RemoteDownloadProgressBarTimer.Start();
                }

                //If pushing own favorites during hub firmware 
                var gettingDownload = ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.FirstOrDefault(item => item.DownloadContentStatus == DownloadContentStatus.Downloading);
                // While AccountInfo is downloading, this overrides the interval chosen by list
                // count. It picks the favorites timing when any Device activity has
                // IsTuningDefault set.
                if (gettingDownload != null && gettingDownload.ContentType == ContentType.AccountInfo)
                {
                    if (GlobalState.Account.Activities.Count > 0 && GlobalState.Account.Activities.Any(activity => activity.IsTuningDefault == true && activity.Type == ActivityType.Device))
                    {
                        m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.HubModeAccountInfoWithFavoritesTimer);
                        m_RemoteDownloadProgressBarTimer.Start();
                    }
                    else
                    {
                        m_RemoteDownloadProgressBarTimer.Interval = TimeSpan.FromMilliseconds(((RemoteSyncUserControlModel)ViewModel).contentPercentage.HubModeAccountInfoWithoutFavoritesTimer);
                        m_RemoteDownloadProgressBarTimer.Start();
                    }
                }
            }

            var gettingDownloadDetail = ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.FirstOrDefault(item => item.DownloadContentStatus == DownloadContentStatus.Downloading);
            // Keeps the bar below the target of the step in progress. For example, with
            // DownloadPercentage 60 and Stopper 2, the bar waits at 58 until that step completes.
            if (gettingDownloadDetail != null && ProgressBar.ProgressBarValue >= gettingDownloadDetail.DownloadPercentage - ((RemoteSyncUserControlModel)ViewModel).contentPercentage.Stopper)
            {
                return false;
            }

            var recentCompletedDetail = ((RemoteSyncUserControlModel)ViewModel).DownloadContentDetailList.LastOrDefault(item => item.DownloadContentStatus == DownloadContentStatus.Completed);
            // Moves the bar forward to the last Completed step in list order. For example, with
            // the bar at 31 and that step at 40, the bar and m_Count become 40, and the following
            // write in the tick stores 40 and moves m_Count to 41.
            if (recentCompletedDetail != null && ProgressBar.ProgressBarValue < recentCompletedDetail.DownloadPercentage)
            {
                ProgressBar.ProgressBarValue = m_Count = recentCompletedDetail.DownloadPercentage;
            }
            return true;
        }

        /// <summary>
        /// Unsubscribes before opening the dialog, so further compilation errors do not open it
        /// again until okRemoteSyncErrorButton_Click wires the handler back.
        /// </summary>
        protected void RemoteSyncUserControl_OnCompilationError(object sender, Library.Common.EventArgs<string> e)
        {
            ((RemoteSyncUserControlModel)ViewModel).OnCompilationError -= RemoteSyncUserControl_OnCompilationError;
            PopupControl.OpenDialog();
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
        /// Defaults to false, and OnIsGuidedFlowChanged copies each new value into the view model.
        /// The callback runs only when the value changes, so the view model keeps its own default
        /// until the property is set to true.
        /// </summary>
        public static readonly DependencyProperty IsGuidedFlowProperty =
        DependencyProperty.Register("IsGuidedFlow", typeof(bool),
        typeof(RFRemoteSyncUserControl),
        new PropertyMetadata(false, OnIsGuidedFlowChanged));

        private static void OnIsGuidedFlowChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (((RFRemoteSyncUserControl)sender).ViewModel as RemoteSyncUserControlModel).IsGuidedFlow = (bool)args.NewValue;
        }

        private void RetryButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as RemoteSyncUserControlModel).SyncErrorPopupRetryAction();
        }

        private void ConfigureWifiButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as RemoteSyncUserControlModel).SyncErrorPopupConfigureWifiAction();
        }

        private void DisconnectWifiButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as RemoteSyncUserControlModel).SyncErrorPopupDisconnectWifiButtonAction();
        }

        /// <summary>
        /// The handler is rewired before the dialog closes, so the next compilation error opens the
        /// popup again.
        /// </summary>
        protected void okRemoteSyncErrorButton_Click(object sender, RoutedEventArgs e)
        {
            RemoteSyncUserControlModel controlModel = ViewModel as RemoteSyncUserControlModel;
            controlModel.RemoteSyncErrorOkClicked();
            WireRemoteCompilationErrorEvent();
            PopupControl.CloseDialog();
            controlModel.UpdateLog();
        }

        private void WireRemoteCompilationErrorEvent()
        {
            ((RemoteSyncUserControlModel)ViewModel).OnCompilationError += RemoteSyncUserControl_OnCompilationError;
        }

        private void Start_StoryboardImageRevolver(object sender, EventArgs e)
        {
            
        }
        private void StartCompileEZSim_Click(object sender, RoutedEventArgs e)
        {
            // The busy state is shown before the compile request so the user sees work in progress
            // while the view model compiles.
            UIStateHelper.ShowBusy();
            (ViewModel as RemoteSyncUserControlModel).CompileEZSim();
        }

        private void DownloadCompileEZSim_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as RemoteSyncUserControlModel).DownloadEZSim();
        }

        private void PopupControl_FAQ_Click(object sender, RoutedEventArgs e)
        {
            string supportUrl = GlobalState.GetValue<string>("/martiniWeb/martiniSupportSiteUrl");
            LinkLauncher.LaunchSupportPage(true);
        }

        private void RFRemoteSyncUserControl_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void RFRemoteSyncUserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
        }
        /// <summary>
        /// Hides all six radio buttons, selects rd1 and starts the fade-in on cnv1 after a 5-second
        /// delay. The buttons appear when that first fade-in completes.
        /// </summary>
        private void TriggerSequenceOfCorousels()
        {
            rd1.Visibility = Visibility.Collapsed;
            rd2.Visibility = Visibility.Collapsed;
            rd3.Visibility = Visibility.Collapsed;
            rd4.Visibility = Visibility.Collapsed;
            rd5.Visibility = Visibility.Collapsed;
            rd6.Visibility = Visibility.Collapsed;

            fadeInStoryboard.Stop();
            rd1.IsChecked = true;

            fadeInStoryboard.Completed += fadeInStoryboard_Completed;
            fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 5);
            Storyboard.SetTargetName(fadeInStoryboard, BaseCanvasName + "1");
            fadeInStoryboard.Begin();
        }

        /// <summary>
        /// Runs after every fade-in, not just the first, because the handler stays attached. Each
        /// run shows the buttons for this product, hides cnvBase and starts the 11-second wait that
        /// leads to the next fade-out.
        /// </summary>
        void fadeInStoryboard_Completed(object sender, EventArgs e)
        {
            rd1.Visibility = Visibility.Visible;
            rd2.Visibility = Visibility.Visible;
            rd3.Visibility = Visibility.Visible;
            rd4.Visibility = Visibility.Visible;
            if (MaxCorouselCountForProduct() > 4)
            {
                rd5.Visibility = Visibility.Visible;
                rd6.Visibility = Visibility.Visible;
            }
            cnvBase.Opacity = 0;

            // A new storyboard each cycle means the handler attached here sits on only this
            // instance. With no children and an 11-second Duration, it acts purely as a delay.
            _timerStoryBoard = new Storyboard();
            _timerStoryBoard.Duration = new Duration(new TimeSpan(0, 0, 11));
            _timerStoryBoard.Completed += _timerStoryBoard_Completed;
            _timerStoryBoard.Begin();
        }

        void _timerStoryBoard_Completed(object sender, EventArgs e)
        {
            // The fade-out targets the image now showing, and imgCount then moves on to the next
            // one. For example, with 4 images, imgCount 4 fades cnv4 and wraps to 1, so cnv1 fades
            // in next.
            var targetName = string.Format("{0}{1}", BaseCanvasName, imgCount);

            if (fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
                fadeOutStoryboard.Stop();
            // Removing the handler before adding it keeps exactly one subscription, however many
            // cycles have run.
            fadeOutStoryboard.Completed -= fadeOutStoryboard_Completed;
            fadeOutStoryboard.Completed += fadeOutStoryboard_Completed;
            Storyboard.SetTargetName(fadeOutStoryboard, targetName);

            imgCount++;
            if (imgCount > MaxCorouselCountForProduct())
            {
                imgCount = 1;
            }
            cnvBase.Opacity = 1;
            fadeOutStoryboard.Begin();
        }

        void fadeOutStoryboard_Completed(object sender, EventArgs e)
        {
            // All three storyboards are stopped so the fade-in for the next image starts from a
            // clean state.
            if (fadeInStoryboard.GetCurrentState() != ClockState.Stopped)
                fadeInStoryboard.Stop();
            if (fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
                fadeOutStoryboard.Stop();
            if (_timerStoryBoard.GetCurrentState() != ClockState.Stopped)
                _timerStoryBoard.Stop();

            var targetName = string.Format("{0}{1}", BaseCanvasName, imgCount);

            var radioButtonName = string.Format("{0}{1}", BaseRadioButtonName, imgCount);

            var selectedButton = this.FindName(radioButtonName) as RadioButton;
            if (selectedButton != null)
                selectedButton.IsChecked = true;
            // BeginTime is reset to zero, so every fade-in after the first starts at once, without
            // the 5-second delay set in TriggerSequenceOfCorousels.
            fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0);
            Storyboard.SetTargetName(fadeInStoryboard, targetName);
            fadeInStoryboard.Begin();
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            var selectButton = sender as RadioButton;
            if (selectButton != null)
                UpdateCurrentImage(Convert.ToInt32(selectButton.Tag));
        }

        /// <summary>
        /// Jumps straight to the chosen image without a fade-out. When its fade-in completes, the
        /// usual 11-second cycle resumes from that image, so the next fade-out targets it and
        /// advances from there.
        /// </summary>
        private void UpdateCurrentImage(int imageId)
        {
            if (imageId < 1 || imageId > MaxCorouselCountForProduct())
                return;

            imgCount = imageId;

            if (fadeInStoryboard.GetCurrentState() != ClockState.Stopped)
                fadeInStoryboard.Stop();
            if (fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
                fadeOutStoryboard.Stop();
            if (_timerStoryBoard.GetCurrentState() != ClockState.Stopped)
                _timerStoryBoard.Stop();

            cnvBase.Opacity = 1;

            var targetName = string.Format("{0}{1}", BaseCanvasName, imageId);

            var radioButtonName = string.Format("{0}{1}", BaseRadioButtonName, imageId);

            var selectedButton = this.FindName(radioButtonName) as RadioButton;
            if (selectedButton != null)
                selectedButton.IsChecked = true;
            fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0);
            Storyboard.SetTargetName(fadeInStoryboard, targetName);
            fadeInStoryboard.Begin();
        }
        /// <summary>
        /// Combined with the 1-based image index to look up elements by name, for example "cnv" and
        /// 3 give "cnv3", and "rd" and 3 give "rd3".
        /// </summary>
        private const string BaseCanvasName = "cnv";
        private const string BaseRadioButtonName = "rd";
    }
}
