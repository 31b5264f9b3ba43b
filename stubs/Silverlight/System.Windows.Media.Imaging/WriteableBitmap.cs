// Stand-in for Silverlight's WriteableBitmap: an array of ARGB pixels of the given size. Nothing is ever drawn,
// so rendering an element leaves the pixels as they are.
namespace System.Windows.Media.Imaging
{
    public sealed partial class WriteableBitmap : BitmapSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            Pixels = new int[pixelWidth * pixelHeight];
        }

        /// <summary>A bitmap the size of the element (its laid-out size, 0 when it has none).</summary>
        public WriteableBitmap(UIElement element, Transform transform)
            : this(element is FrameworkElement ? (int)((FrameworkElement)element).ActualWidth : 0,
                   element is FrameworkElement ? (int)((FrameworkElement)element).ActualHeight : 0)
        {
        }

        public int[] Pixels { get; private set; }

        public void Render(UIElement element, Transform transform)
        {
        }

        public void Invalidate()
        {
        }
    }
}
