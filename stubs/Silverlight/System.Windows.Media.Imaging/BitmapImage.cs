// Stand-in for Silverlight's BitmapSource and BitmapImage: the source (a URI or a stream) is kept; nothing is
// downloaded or decoded.
using System.IO;

namespace System.Windows.Media.Imaging
{
    public abstract partial class BitmapSource : ImageSource
    {
        public virtual void SetSource(Stream streamSource)
        {
            StreamSource = streamSource;
        }

        internal Stream StreamSource { get; private set; }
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

        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
        public event EventHandler<RoutedEventArgs> ImageOpened;
    }
}
