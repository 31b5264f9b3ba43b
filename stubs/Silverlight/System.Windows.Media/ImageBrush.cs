// Stand-in for Silverlight's ImageBrush: keeps its image source; nothing is drawn or loaded.
namespace System.Windows.Media
{
    public abstract partial class TileBrush : Brush
    {
    }

    public sealed partial class ImageBrush : TileBrush
    {
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ImageBrush), null);

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
    }
}
