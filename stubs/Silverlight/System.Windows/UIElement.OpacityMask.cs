// Stand-in for Silverlight's UIElement.OpacityMask: the brush whose alpha masks the element (kept; nothing
// is drawn).
using System.Windows.Media;

namespace System.Windows
{
    public partial class UIElement
    {
        public static readonly DependencyProperty OpacityMaskProperty =
            DependencyProperty.Register("OpacityMask", typeof(Brush), typeof(UIElement), null);

        public Brush OpacityMask
        {
            get { return (Brush)GetValue(OpacityMaskProperty); }
            set { SetValue(OpacityMaskProperty, value); }
        }
    }
}
