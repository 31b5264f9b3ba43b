/*
 * Shows a connection demo and raises AnimationFinished once per pass. On Windows the AnimationMain
 * storyboard loops, restarting each time it completes; on Mac a still image is shown and a
 * five-second timer stands in for each pass. StartPlaying and StopPlaying drive whichever of the
 * two the platform uses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static Calbelia.Harmony.Web.Library.Core.Controls.Utils.TextHelper;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations {
	/// <summary>
	/// Shows how to connect the Harmony Elite to the PC: the storyboard on Windows, a still image
	/// on Mac; named by ConnectToPCAnimation beside the other remotes' animations.
	/// </summary>
	public partial class ConnectToPCHarmonyEliteAnimation : UserControl, IAnimation {
		/// <summary>
		/// Created only on Mac, in ControlLoaded; until then it is null, so StartPlaying and
		/// StopPlaying do nothing on Mac.
		/// </summary>
		private DispatcherTimer _imageTimer;

		public ConnectToPCHarmonyEliteAnimation() {
			InitializeComponent();
		}

		private void ControlLoaded(object sender, RoutedEventArgs e) {
			if (!OsPlatformResolver.IsMac) {
				canvas.Visibility = Visibility.Visible;
				AnimationMain.Begin();
				AnimationMain.Completed += new EventHandler(FinishedPlaying);
			} else {
				AnimImage.Visibility = Visibility.Visible;
				_imageTimer = new DispatcherTimer();
				// Days, hours, minutes, seconds, milliseconds: one pass every five seconds.
				_imageTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
				_imageTimer.Tick += new EventHandler(TimeEnd);
				_imageTimer.Start();
			}
		}

		/// <summary>
		/// The timer is not stopped here, so this fires every five seconds until StopPlaying.
		/// </summary>
		private void TimeEnd(object sender, EventArgs e) {
			if (AnimationFinished != null) {
				AnimationFinished(this, e);
			}
		}

		private void FinishedPlaying(object sender, EventArgs e) {
			// Restarting before raising the event keeps the storyboard looping.
			AnimationMain.Begin();
			if (AnimationFinished != null) {
				AnimationFinished(this, e);
			}
		}

		public void StartPlaying() {
			if (!OsPlatformResolver.IsMac) {
				AnimationMain.Begin();
			} else {
				if (_imageTimer != null) {
					_imageTimer.Start();
				}
			}
		}

		public void StopPlaying() {
			if (!OsPlatformResolver.IsMac) {
				AnimationMain.Stop();
			} else {
				if (_imageTimer != null) {
					_imageTimer.Stop();
				}
			}
		}

		public string DisplayName { get; set; }
		public event EventHandler AnimationFinished;
	}
}
