/*
 * Presents the connect-to-PC animation and raises AnimationFinished at the end of each cycle.
 * Loading on a non-Mac platform makes the canvas visible and runs AnimationMain in a loop,
 * restarting on completion. On Mac, AnimImage is shown and a timer produces the cycle ends.
 * StartPlaying and StopPlaying use the same platform test to start or stop whichever of the two is
 * active.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using static Calbelia.Harmony.Web.Library.Core.Controls.Utils.TextHelper;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    public partial class ConnectToPCHarmony800Animation : IAnimation
    {
        /// <summary>
        /// Set only when ControlLoaded takes the Mac branch. It stays null before load, which the
        /// null checks in StartPlaying and StopPlaying allow for.
        /// </summary>
        private DispatcherTimer _imageTimer;

        #region Implementation of IAnimation

        public event EventHandler AnimationFinished;

        #endregion
        #region Ctor

        public ConnectToPCHarmony800Animation()
        {
            InitializeComponent();
        }

        private void ControlLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!OsPlatformResolver.IsMac)
            {
                canvas.Visibility = System.Windows.Visibility.Visible;
                AnimationMain.Begin();
                AnimationMain.Completed += FinishedPlaying;
            }
            else
            {
                AnimImage.Visibility = System.Windows.Visibility.Visible;
                _imageTimer = new DispatcherTimer();
                // The arguments are days, hours, minutes, seconds and milliseconds, so this is 5
                // seconds. TimeEnd leaves the timer running, so ticks repeat at that period.
                _imageTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
                _imageTimer.Tick += TimeEnd;
                _imageTimer.Start();
            }

        }

        private void TimeEnd(object sender, EventArgs e)
        {
            if (AnimationFinished != null)
                AnimationFinished(this, e);
        }

        private void FinishedPlaying(object sender, EventArgs e)
        {
            // Restart precedes the event, so the animation keeps looping and every pass yields one
            // AnimationFinished.
            AnimationMain.Begin();

            if (AnimationFinished != null)
                AnimationFinished(this, e);

        }

        public void StartPlaying()
        {
            if (!OsPlatformResolver.IsMac)
                AnimationMain.Begin();
            else if (_imageTimer != null)
                _imageTimer.Start();
        }

        public void StopPlaying()
        {
            if (!OsPlatformResolver.IsMac)
                AnimationMain.Stop();
            else if (_imageTimer != null)
                _imageTimer.Stop();
        }
        #endregion

        #region Implementation of IAnimation

        public string DisplayName { get; set; }

        #endregion
    }
}
