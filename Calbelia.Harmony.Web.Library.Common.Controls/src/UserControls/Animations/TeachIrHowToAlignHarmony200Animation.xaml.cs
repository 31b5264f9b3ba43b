/*
 * Code-behind for a user control that starts its AnimationMain storyboard once the control has
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class TeachIrHowToAlignHarmony200Animation : UserControl
    {
        public TeachIrHowToAlignHarmony200Animation()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Starting on load rather than in the constructor means the animated elements exist;
            // repeat behavior comes from the markup.
            AnimationMain.Begin();
        }
    }
}
