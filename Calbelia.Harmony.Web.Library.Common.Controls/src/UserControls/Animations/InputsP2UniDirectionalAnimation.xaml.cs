/*
 * Starts the control's main animation on load; the constructor only initializes the component so
 * it is ready.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class InputsP2UniDirectionalAnimation
    {
        public InputsP2UniDirectionalAnimation()
        {
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Deferring Begin to the load handler means the animation starts only once the control
            // is loaded.
            AnimationMain.Begin();
        }
    }
}
