/*
 * Plays a media source with its own play/pause, volume and seekable timeline controls. A 500 ms
 * DispatcherTimer copies the media position into ProgressText and timelineSlider. The timer is
 * stopped while paused or while the slider is pressed, so ticks never overwrite a value the user
 * is choosing. _isPlaying is the shared flag that Button_Click toggles and that AutoPlay and
 * MediaEnded set. MediaOpened gives the slider its range, the media duration in milliseconds.
 */
#region Using Directives

using System;
using System.Windows.Controls;
using System.Windows.Threading;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.MediaViewerPanel
{
	public partial class MediaViewerPanel : UserControl
   {
      #region Fields
      DispatcherTimer _timelineUpdateTimer;
      /// <summary>
      /// Starts true to match the AutoPlay the constructor sets on the media element; Button_Click
      /// reads it to choose between pausing and playing.
      /// </summary>
      bool _isPlaying = true;

      /// <summary>
      /// Pixels left for the play and volume controls; the timeline slider gets the media width
      /// minus this.
      /// </summary>
      const int play_n_vol_width = 250;
      #endregion

      #region Constructor
      public MediaViewerPanel()
      {
         InitializeComponent();
         mediaElement.AutoPlay = true;
         _timelineUpdateTimer = new DispatcherTimer();
         _timelineUpdateTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
         _timelineUpdateTimer.Tick += updateTimelineSlider;
         _timelineUpdateTimer.Start();
      }
      #endregion

      #region Events
      private void updateTimelineSlider(object sender, EventArgs e)
      {
         // The slider value is in milliseconds, the same unit MediaOpened uses for its Maximum.
         ProgressText.Text = mediaElement.Position.ToString();
         timelineSlider.Value = mediaElement.Position.TotalMilliseconds;
      }

      private void MediaElement_MediaOpened(object sender, EventArgs e)
      {
         timelineSlider.Maximum = mediaElement.NaturalDuration.TimeSpan.TotalMilliseconds;
         // Clamped at zero: a 600-pixel-wide media element gives a 350-pixel slider, and a
         // 200-pixel one gives 0.
         timelineSlider.Width = (mediaElement.ActualWidth - play_n_vol_width) > 0 ? (mediaElement.ActualWidth - play_n_vol_width) : 0;
         mediaElement.Width = mediaElement.NaturalVideoWidth;
         mediaElement.Height = mediaElement.NaturalVideoHeight;
         TotalText.Text = mediaElement.NaturalDuration.ToString();
         mediaElement.Volume = volumeSlider.Value;
      }

      private void LayoutRoot_SizeChanged(object sender, EventArgs newValue)
      {
         timelineSlider.Width = (mediaElement.ActualWidth - play_n_vol_width) > 0 ? (mediaElement.ActualWidth - play_n_vol_width) : 0;
      }

      public string Source
      {
         get { return (string)GetValue(SourceProperty); }
         set { SetValue(SourceProperty, value); }
      }

      /// <summary>
      /// Runs only when Source changes; the new string goes to the Uri constructor, which throws if
      /// it is not a valid absolute URI.
      /// </summary>
      private static void OnSourceChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs args)
      {
         ((MediaViewerPanel)sender).mediaElement.Source = new Uri((string)args.NewValue);
      }

      public static readonly System.Windows.DependencyProperty SourceProperty =
               System.Windows.DependencyProperty.Register("Source", typeof(string),
               typeof(MediaViewerPanel),
               new System.Windows.PropertyMetadata("", OnSourceChanged));

      public bool AutoPlay
      {
         get { return (bool)GetValue(AutoPlayProperty); }
         set { SetValue(AutoPlayProperty, value); }
      }

      private static void OnAutoPlayChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs args)
      {
         // Keeps the media element, the _isPlaying flag and both button pairs in step. When
         // autoplaying, the pause buttons show and the play buttons hide; otherwise the reverse.
         MediaViewerPanel panel = (MediaViewerPanel)sender;
         bool autoPlay = (bool)args.NewValue;
         panel.mediaElement.AutoPlay = autoPlay;
         panel._isPlaying = autoPlay;
         panel.PlayButtonBig.Visibility = autoPlay ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
         panel.PauseButtonBig.Visibility = autoPlay ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
         panel.PlayButtonSmall.Visibility = autoPlay ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
         panel.PauseButtonSmall.Visibility = autoPlay ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
      }

      public static readonly System.Windows.DependencyProperty AutoPlayProperty =
               System.Windows.DependencyProperty.Register("AutoPlay", typeof(bool),
               typeof(MediaViewerPanel),
               new System.Windows.PropertyMetadata(false, OnAutoPlayChanged));

      private void LayoutRoot_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
      {
         fadeInStoryBoard.Begin();
      }

      private void LayoutRoot_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
      {
         fadeOutStoryBoard.Begin();
      }

      private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
      {
         // Pausing also stops the timer so the position display freezes; playing restarts it.
         if (_isPlaying)
         {
            _isPlaying = false;
            PlayButtonBig.Visibility = System.Windows.Visibility.Visible;
            PauseButtonBig.Visibility = System.Windows.Visibility.Collapsed;
            PlayButtonSmall.Visibility = System.Windows.Visibility.Visible;
            PauseButtonSmall.Visibility = System.Windows.Visibility.Collapsed;
            mediaElement.Pause();
            _timelineUpdateTimer.Stop();
         }
         else
         {
            _isPlaying = true;
            PlayButtonBig.Visibility = System.Windows.Visibility.Collapsed;
            PauseButtonBig.Visibility = System.Windows.Visibility.Visible;
            PlayButtonSmall.Visibility = System.Windows.Visibility.Collapsed;
            PauseButtonSmall.Visibility = System.Windows.Visibility.Visible;
            mediaElement.Play();
            _timelineUpdateTimer.Start();
         }
      }

      private void ChangeMediaVolume(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> args)
      {
         // Skips the update while volumeSlider is still null, as it can be if the slider raises
         // ValueChanged during InitializeComponent.
         if (volumeSlider != null)
         {
            mediaElement.Volume = volumeSlider.Value;
         }
      }

      private void timelineSliderMouseDown(object sender, EventArgs e)
      {
         // With the timer stopped, ticks cannot pull the thumb back to the playing position while
         // the user drags it.
         _timelineUpdateTimer.Stop();
      }

      private void timelineSliderMouseUp(object sender, EventArgs e)
      {
         // Seeks to the slider value truncated to whole milliseconds, e.g. 90500.7 becomes 90500,
         // a position of 1:30.5.
         int _progressVal = (int)timelineSlider.Value;
         mediaElement.Position = new TimeSpan(0, 0, 0, 0, _progressVal);
         _timelineUpdateTimer.Start();
      }

      private void MediaElement_MediaEnded(object sender, System.Windows.RoutedEventArgs e)
      {
         // Rewinds to the start and clears _isPlaying, so the next Button_Click takes the play
         // branch.
         mediaElement.Position = new TimeSpan(0);
         _isPlaying = false;
      }

      #endregion
   }
}
