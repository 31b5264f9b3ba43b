/*
 * Starts the control's main animation as soon as the control is loaded, with no other behaviour in
 * code.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class InputsP2AudioBiDirectionalAnimation
    {
        public InputsP2AudioBiDirectionalAnimation()
        {
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Starting here rather than in the constructor lets the animation run once the control
            // is actually loaded.
            AnimationMain.Begin();
        }
    }
}
