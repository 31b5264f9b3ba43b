// Stand-in for Silverlight's MediaElement: source, position and volume kept, Play/Pause/Stop set the state;
// nothing is downloaded or played, so MediaOpened and MediaEnded are not raised.
using System.Windows.Media;

namespace System.Windows.Media
{
    public enum MediaElementState { Closed = 0, Opening = 1, Buffering = 2, Playing = 3, Paused = 4, Stopped = 5, Individualizing = 6, AcquiringLicense = 7 }
}

namespace System.Windows.Controls
{
    public sealed partial class MediaElement : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(Uri), typeof(MediaElement), null);

        public static readonly DependencyProperty AutoPlayProperty =
            DependencyProperty.Register("AutoPlay", typeof(bool), typeof(MediaElement), new PropertyMetadata(true));

        public static readonly DependencyProperty VolumeProperty =
            DependencyProperty.Register("Volume", typeof(double), typeof(MediaElement), new PropertyMetadata(0.5));

        public Uri Source
        {
            get { return (Uri)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        public double Volume
        {
            get { return (double)GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        public TimeSpan Position { get; set; }

        /// <summary>
        /// NaturalDuration is always zero here, whatever the Source, while Silverlight reports the
        /// length of the opened media.
        /// </summary>
        public Duration NaturalDuration { get { return new Duration(TimeSpan.Zero); } }

        public int NaturalVideoWidth { get { return 0; } }

        public int NaturalVideoHeight { get { return 0; } }

        public MediaElementState CurrentState { get; private set; }

        /// <summary>
        /// Play sets Playing at once, even with no Source, while Silverlight's MediaElement changes
        /// CurrentState only as media opens and starts to play.
        /// </summary>
        public void Play() { CurrentState = MediaElementState.Playing; }

        public void Pause() { CurrentState = MediaElementState.Paused; }

        public void Stop()
        {
            CurrentState = MediaElementState.Stopped;
            Position = TimeSpan.Zero;
        }

        public event RoutedEventHandler MediaOpened;
        public event RoutedEventHandler MediaEnded;
        public event EventHandler<ExceptionRoutedEventArgs> MediaFailed;
    }
}
