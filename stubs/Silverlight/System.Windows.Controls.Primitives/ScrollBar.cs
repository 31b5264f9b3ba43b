// Stand-in for Silverlight's ScrollBar: a range whose viewport size is kept as a dependency property.
namespace System.Windows.Controls.Primitives
{
    public partial class ScrollBar : RangeBase
    {
        public static readonly DependencyProperty ViewportSizeProperty =
            DependencyProperty.Register("ViewportSize", typeof(double), typeof(ScrollBar), null);

        public double ViewportSize
        {
            get { return (double)GetValue(ViewportSizeProperty); }
            set { SetValue(ViewportSizeProperty, value); }
        }
    }
}
