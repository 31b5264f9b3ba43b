#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using static Calbelia.Harmony.Web.Library.Core.Controls.Utils.TextHelper;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
   public partial class ConnectToPCHarmonyLinkAnimation : UserControl, IAnimation
   {
      #region fields

      /// <summary>
      /// Created only on Mac in ControlLoaded; elsewhere it stays null, so Start and Stop check it
      /// before use.
      /// </summary>
      DispatcherTimer _imageTimer;

      #endregion

      public ConnectToPCHarmonyLinkAnimation()
      {
         InitializeComponent();
      }

      public string DisplayName { get; set; }

      #region Implementation of IAnimation

      /// <summary>
      /// Picks the playback path once per load. Storyboards run everywhere but Mac; on Mac a still
      /// image shows and a timer stands in for the animation's end.
      /// </summary>
      private void ControlLoaded(object sender, RoutedEventArgs e)
      {
         //since the mac doesn't play the storyboard animations we will do something different.
         if (!OsPlatformResolver.IsMac)
         {
            // Both canvases start hidden so that only one of the storyboard view and the still
            // image is ever shown.
            this.canvas.Visibility = Visibility.Visible;         
            this.Canvas_Root.Visibility = Visibility.Visible;
            AnimationMain.Begin();
            // Every completion restarts the storyboard in FinishedPlaying, so the animation loops.
            AnimationMain.Completed += FinishedPlaying;
         }
         else
         {
            AnimImage.Visibility = Visibility.Visible;
            _imageTimer = new DispatcherTimer();
            // Five seconds stands in for the animation's length. The timer is never stopped here,
            // so it keeps ticking.
            _imageTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
            _imageTimer.Tick += TimeEnd;
            _imageTimer.Start();
         }
      }

      /// <summary>
      /// Timer fallback for Mackintosh
      /// </summary>
      void TimeEnd(object sender, EventArgs e)
      {
         if (AnimationFinished != null)
         {
            AnimationFinished(this, e);
         }
      }

      /// <summary>
      /// Animation finished playing event the animation controller can use
      /// </summary>
      private void FinishedPlaying(object sender, EventArgs e)
      {
         // Restarting before raising the event keeps the loop going even if a handler throws.
         AnimationMain.Begin();
         if (AnimationFinished != null)
         {
            AnimationFinished(this, e);
         }
      }

      /// <summary>
      /// Animation start event so the animation controller can manually start the animation
      /// </summary>
      public void StartPlaying()
      {
         // Uses the same platform split as ControlLoaded, so on Mac it only resumes the timer.
         if (!OsPlatformResolver.IsMac)
         {
            AnimationMain.Begin();
         }
         else
         {
            // Null until the control has loaded on Mac; calling before then does nothing.
            if (_imageTimer != null)
            {
               _imageTimer.Start();
            }
         }
      }

		/// <summary>
		/// Animation stop so the animation controller can manually stop the animation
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

      public event EventHandler AnimationFinished;
      #endregion Implementation of IAnimation
   }
}
