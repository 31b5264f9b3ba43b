/*
 * Loops a connect animation and raises AnimationFinished once per pass. When
 * OsPlatformResolver.IsMac is false, the AnimationMain storyboard plays on the canvases and
 * restarts itself each time it completes. Otherwise AnimImage is shown and a five-second
 * DispatcherTimer raises the event on every tick. StartPlaying and StopPlaying act on whichever
 * path ControlLoaded chose, using the same IsMac check.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static Calbelia.Harmony.Web.Library.Core.Controls.Utils.TextHelper;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    public partial class ConnectToPCHarmonyKeyboardAnimation :  UserControl,IAnimation

    {
        /// <summary>
        /// Created only on the IsMac path of ControlLoaded and null otherwise, so StartPlaying and
        /// StopPlaying test it before use.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _imageTimer;

        public ConnectToPCHarmonyKeyboardAnimation()
        {
            InitializeComponent();
        }
        
        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            
            
            // Only the branch taken sets its elements visible, so the storyboard and the timer
            // never both run.
            if (!OsPlatformResolver.IsMac)
            {
                canvas.Visibility = Visibility.Visible;
                Canvas_Root.Visibility = Visibility.Visible;
                AnimationMain.Begin();
                //We need to add this to re-start the animation
                AnimationMain.Completed += FinishedPlaying;
            }
            else
            {
                AnimImage.Visibility = Visibility.Visible;
                _imageTimer = new System.Windows.Threading.DispatcherTimer();
                // The arguments are days, hours, minutes, seconds and milliseconds, so the
                // interval is five seconds.
                _imageTimer.Interval = new System.TimeSpan(0, 0, 0, 5, 0);
                // Nothing here stops the timer, so AnimationFinished repeats every five seconds
                // until StopPlaying is called.
                _imageTimer.Tick += TimeEnd;
                _imageTimer.Start();
               
            }
        }

        /// <summary>
        /// Timer tick handler that passes the tick's EventArgs to AnimationFinished unchanged, with
        /// this control as sender.
        /// </summary>
        void TimeEnd(object sender, EventArgs e)
        {
            if (AnimationFinished != null)
            {
                AnimationFinished(this, (EventArgs)e);
            }
        }

       
        private void TimerEnd(object sender, EventArgs e)
        {
            
            if (AnimationFinished != null)
            {
                AnimationFinished(this, (EventArgs)e);
            }
        }

        /// <summary>
        /// Begins the storyboard again before notifying, so the loop continues even when no handler
        /// is attached.
        /// </summary>
        private void FinishedPlaying(object sender, EventArgs e)
        {
            AnimationMain.Begin();
            if (AnimationFinished != null)
            {
                AnimationFinished(this, (EventArgs)e);
            }

        }


        #region IAnimation Members

        public event EventHandler AnimationFinished;

        /// <summary>
        /// On the IsMac path this does nothing until ControlLoaded has created the timer.
        /// </summary>
        public void StartPlaying()
        {
            if (!OsPlatformResolver.IsMac)
            {
                AnimationMain.Begin();
            }
            else
            {
                if (_imageTimer != null)
                {
                    _imageTimer.Start();
                }
            }
        }

        /// <summary>
        /// Stops only the mechanism the IsMac check selects and leaves the visibility set in
        /// ControlLoaded as it is.
        /// </summary>
        public void StopPlaying()
        {
            if (!OsPlatformResolver.IsMac)
            {
                AnimationMain.Stop();
            }
            else
            {
                if (_imageTimer != null)
                {
                    _imageTimer.Stop();
                }
            }
        }

        public string DisplayName { get; set; }


        #endregion
    }
}
