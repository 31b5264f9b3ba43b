/*
 * Runs a three-slide carousel of canvases cnv1 to cnv3 with matching radio buttons rd1 to rd3,
 * started only when GlobalState.IsActiveRemoteHarmony350() is true. Control loops through
 * storyboard Completed events: fade-in finishes, an empty 6-second storyboard acts as a timer,
 * then the current canvas fades out, the index advances, and the next canvas fades in. Clicking a
 * radio button stops every storyboard and fades in the chosen canvas at once. All handlers share
 * imgCount as the current slide index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteAutoSyncCompletedView : View
    {
        private const int MaxCorouselCount = 3;
        /// <summary>
        /// Prefixes joined with a slide index, such as "cnv" + 2 giving "cnv2", to name the XAML
        /// elements to target or look up.
        /// </summary>
        private const String BaseCanvasName = "cnv";
        private const String BaseRadioButtonName = "rd";
        /// <summary>
        /// Has no child animations, so it only measures its Duration and then raises Completed.
        /// </summary>
        private Storyboard _timerStoryBoard = new Storyboard();
        /// <summary>
        /// One-based index of the slide to act on next, kept within 1 to 3.
        /// </summary>
        private int imgCount = 1;

        public RemoteAutoSyncCompletedView()
        {
            InitializeComponent();
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                TriggerSequenceOfCorousels();
            }
        }

        private void Border_Loaded(object sender, RoutedEventArgs e)
        {
            BrowserUtil.SetCursorIcon(sender as FrameworkElement);
            
        }
        
        /// <summary>
        /// The radio buttons stay hidden until the first fade-in ends, and that fade-in waits 3
        /// seconds before showing cnv1. This is the only place fadeInStoryboard_Completed is
        /// attached, so without it radio clicks still fade in slides but never start the timer
        /// loop.
        /// </summary>
        private void TriggerSequenceOfCorousels()
        {
            rd1.Visibility = Visibility.Collapsed;
            rd2.Visibility = Visibility.Collapsed;
            rd3.Visibility = Visibility.Collapsed;
            this.fadeInStoryboard.Stop();
            this.rd1.IsChecked = true;
            this.fadeInStoryboard.Completed += new EventHandler(fadeInStoryboard_Completed);
            fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 3);
            Storyboard.SetTargetName(fadeInStoryboard, "cnv1");
            this.fadeInStoryboard.Begin();
        }

        private void fadeInStoryboard_Completed(object sender, EventArgs e)
        {
            rd1.Visibility = Visibility.Visible;
            rd2.Visibility = Visibility.Visible;
            rd3.Visibility = Visibility.Visible;
            cnvBase.Opacity = 0;
            // A new storyboard is made on each fade-in, so the old timer's Completed handler is
            // not carried over.
            this._timerStoryBoard = new Storyboard();
            
            this._timerStoryBoard.Duration = new Duration(new TimeSpan(0,0,6));
            this._timerStoryBoard.Completed += new EventHandler(_timerStoryBoard_Completed);            
            this._timerStoryBoard.Begin();

        }

        /// <summary>
        /// Fades out the current canvas, then advances the index. For example, with imgCount 3,
        /// cnv3 fades out and imgCount wraps to 1, so the fade-out handler then fades in cnv1.
        /// </summary>
        void _timerStoryBoard_Completed(object sender, EventArgs e)
        {
            string newCanvasName = string.Format("{0}{1}", BaseCanvasName, this.imgCount);
      
            if (this.fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                this.fadeOutStoryboard.Stop();
            }

            // Removing before adding keeps exactly one subscription, since this handler runs once
            // per slide.
            this.fadeOutStoryboard.Completed -= new EventHandler(fadeOutStoryboard_Completed);
            this.fadeOutStoryboard.Completed += new EventHandler(fadeOutStoryboard_Completed);
            Storyboard.SetTargetName(this.fadeOutStoryboard, newCanvasName);

            this.imgCount++;
            if (this.imgCount > 3)
            {
                this.imgCount = 1;
            }

            cnvBase.Opacity = 1;
            this.fadeOutStoryboard.Begin();
        }

        /// <summary>
        /// Runs after the index has already advanced, so it checks and fades in the next slide. All
        /// three storyboards are stopped first so the fade-in can be retargeted and restarted from
        /// a clean state.
        /// </summary>
        void fadeOutStoryboard_Completed(object sender, EventArgs e)
        {
            if (this.fadeInStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                this.fadeInStoryboard.Stop();
            }
            if (this.fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                this.fadeOutStoryboard.Stop();
            }
            if (this._timerStoryBoard.GetCurrentState() != ClockState.Stopped)
            {
                this._timerStoryBoard.Stop();
            }
            string newCanvasName = string.Format("{0}{1}", BaseCanvasName, this.imgCount);
            string radioButtonName = string.Format("{0}{1}", BaseRadioButtonName, this.imgCount);
            RadioButton rdbtnCurrent = this.FindName(radioButtonName) as RadioButton;
            if (rdbtnCurrent != null)
            {
                rdbtnCurrent.IsChecked = true;
            }

            this.fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0);
            Storyboard.SetTargetName(this.fadeInStoryboard, newCanvasName);
            this.fadeInStoryboard.Begin();
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rdSender = sender as RadioButton;
            if (rdSender != null)
            {
                // The radio button's Tag holds its slide number; a null Tag converts to 0 and is
                // rejected by the range check.
                UpdateCurrentImage(Convert.ToInt32(rdSender.Tag));
            }
        }

        /// <summary>
        /// Jumps to a slide without waiting: the fade-in starts at once and cnvBase is set back to
        /// opacity 1. Setting imgCount keeps the automatic loop, if it is running, continuing from
        /// the chosen slide.
        /// </summary>
        private void UpdateCurrentImage(int imageId)
        {
            if (imageId < 1 || imageId > 3)
            {
                return;
            }
            this.imgCount = imageId;

            if (this.fadeInStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                this.fadeInStoryboard.Stop();
            }
            if (this.fadeOutStoryboard.GetCurrentState() != ClockState.Stopped)
            {
                this.fadeOutStoryboard.Stop();
            }
            if (this._timerStoryBoard.GetCurrentState() != ClockState.Stopped)
            {
                this._timerStoryBoard.Stop();
            }

            cnvBase.Opacity = 1;

            string newCanvasName = string.Format("{0}{1}", BaseCanvasName, imageId);
            string radioButtonName = string.Format("{0}{1}", BaseRadioButtonName, imageId);
            RadioButton rdbtnCurrent = this.FindName(radioButtonName) as RadioButton;
            if (rdbtnCurrent != null)
            {
                rdbtnCurrent.IsChecked = true;
            }
            this.fadeInStoryboard.BeginTime = new TimeSpan(0, 0, 0); 
            Storyboard.SetTargetName(this.fadeInStoryboard, newCanvasName);
            this.fadeInStoryboard.Begin();
            
        }
    }
}
