/*
 * Loads the markup and, when the ControlLoaded routed-event handler runs, starts the AnimationMain
 * animation on every platform, with no platform check and no image fallback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class TeachIrHowToAlignHarmonyTouchAnimation : UserControl
    {

        public TeachIrHowToAlignHarmonyTouchAnimation()
        {
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            AnimationMain.Begin();
        }
    }
}
