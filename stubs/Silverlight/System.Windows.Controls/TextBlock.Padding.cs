// Stand-in for Silverlight's TextBlock (continued): the padding around the text; nothing is measured.
namespace System.Windows.Controls
{
    public sealed partial class TextBlock
    {
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof(Thickness), typeof(TextBlock), new PropertyMetadata(new Thickness(0)));

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
