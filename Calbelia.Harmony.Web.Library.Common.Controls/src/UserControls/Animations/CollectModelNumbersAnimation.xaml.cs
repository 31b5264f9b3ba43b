/*
 * Plays an animated walkthrough with bouncing callouts on non-Mac platforms and shows an image on
 * Mac. ControlLoaded picks the branch from TextHelper.OsPlatformResolver.IsMac, and each callout
 * handler starts that callout's Bounce animation when a property change reaches it while the
 * callout is enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class CollectModelNumbersAnimation : UserControl
    {
        public CollectModelNumbersAnimation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The canvas or the image is made visible here, and on Mac the main animation is never
        /// started.
        /// </summary>
        private void ControlLoaded(object sender, RoutedEventArgs e)
        {

            if (!TextHelper.OsPlatformResolver.IsMac)
            {
                canvas.Visibility = Visibility.Visible;
                AnimationMain.Begin();
            }
            else
            {
                AnimImage.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Runs on a property change of the callout; the IsEnabled check means that a change which
        /// leaves the callout disabled starts no bounce.
        /// </summary>
        private void CallOutControl1Animate(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (callOutControl1.IsEnabled)
            {
                callOutControl1.Bounce.Begin();
            }
        }
        private void CallOutControl2Animate(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (callOutControl2.IsEnabled)
            {
                callOutControl2.Bounce.Begin();
            }
        }
        private void CallOutControl3Animate(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (callOutControl3.IsEnabled)
            {
                callOutControl3.Bounce.Begin();
            }
        }
        private void CallOutControl4Animate(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
