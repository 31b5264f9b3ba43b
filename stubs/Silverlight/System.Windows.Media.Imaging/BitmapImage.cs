// Stand-in for Silverlight's BitmapSource and BitmapImage: the source (a URI or a stream) is kept; an image
// given as a stream is read (SixLabors.ImageSharp) for its pixel size; nothing is downloaded or drawn.
using System.IO;
using SixLabors.ImageSharp;

namespace System.Windows.Media.Imaging
{
    public abstract partial class BitmapSource : ImageSource
    {
        public virtual void SetSource(Stream streamSource)
        {
            StreamSource = streamSource;
            var start = streamSource.CanSeek ? streamSource.Position : 0;
            try
            {
                // Only the pixel size is read here and the pixels are never decoded, unlike
                // Silverlight, which decodes the image.
                var info = Image.Identify(streamSource);
                if (info != null)
                {
                    PixelWidth = info.Width;
                    PixelHeight = info.Height;
                }
            }
            finally
            {
                if (streamSource.CanSeek)
                {
                    streamSource.Position = start;
                }
            }
        }

        internal Stream StreamSource { get; private set; }

        public int PixelWidth { get; protected set; }

        public int PixelHeight { get; protected set; }
    }

    public sealed partial class BitmapImage : BitmapSource
    {
        public static readonly DependencyProperty UriSourceProperty =
            DependencyProperty.Register("UriSource", typeof(Uri), typeof(BitmapImage), null);

        public BitmapImage() { }

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource
        {
            get { return (Uri)GetValue(UriSourceProperty); }
            set { SetValue(UriSourceProperty, value); }
        }

        /// <summary>
        /// This stub never raises either event, unlike Silverlight.
        /// </summary>
        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
        public event EventHandler<RoutedEventArgs> ImageOpened;
    }
}
