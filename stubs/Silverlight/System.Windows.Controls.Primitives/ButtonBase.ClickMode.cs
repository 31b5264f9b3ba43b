// Stand-in for Silverlight's ClickMode and ButtonBase.ClickMode: when a button says it is clicked (kept only;
// nothing presses the buttons here but code).
namespace System.Windows.Controls
{
    public enum ClickMode { Release = 0, Press = 1, Hover = 2 }
}

namespace System.Windows.Controls.Primitives
{
    public abstract partial class ButtonBase
    {
        public static readonly DependencyProperty ClickModeProperty =
            DependencyProperty.Register("ClickMode", typeof(ClickMode), typeof(ButtonBase), new PropertyMetadata(ClickMode.Release));

        public ClickMode ClickMode
        {
            get { return (ClickMode)GetValue(ClickModeProperty); }
            set { SetValue(ClickModeProperty, value); }
        }
    }
}
