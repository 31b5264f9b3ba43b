/*
 * Code-behind for a user control that starts its AnimationMain storyboard once the control has
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class PowerMethods3NoRemoteAnimation : UserControl
    {
        public PowerMethods3NoRemoteAnimation()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // Starting here rather than in the constructor means the storyboard's target elements
            // already exist; how often it repeats is left to the markup.
            AnimationMain.Begin();
        }
    }
}
