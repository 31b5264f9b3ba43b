/*
 * Starts the control's main animation when it loads; the constructor only builds the component
 * before that happens.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class InputsP2AudioUniDirectionalAnimation
    {
        public InputsP2AudioUniDirectionalAnimation()
        {
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Begins the AnimationMain storyboard each time this load handler runs, with no stop
            // or reset logic.
            AnimationMain.Begin();
        }
    }
}
