// Stand-in for Silverlight's pixel effects (Effect, BlurEffect) and UIElement.Effect; nothing is drawn.
namespace System.Windows.Media.Effects
{
    public abstract partial class Effect : DependencyObject
    {
    }

    public sealed partial class BlurEffect : Effect
    {
        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(double), typeof(BlurEffect), new PropertyMetadata(5.0));

        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }
    }
}

namespace System.Windows
{
    public partial class UIElement
    {
        public static readonly DependencyProperty EffectProperty =
            DependencyProperty.Register("Effect", typeof(Media.Effects.Effect), typeof(UIElement), null);

        public Media.Effects.Effect Effect
        {
            get { return (Media.Effects.Effect)GetValue(EffectProperty); }
            set { SetValue(EffectProperty, value); }
        }
    }
}
