/*
 * Drives the Watch TV intro animation. The main storyboard begins from the load handler, and a
 * Completed handler restarts it so it loops. Each of the four callout handlers reacts to a
 * property change by starting that callout's Bounce storyboard, but only when the callout is
 * enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class IntroToWatchTvActivityAnimation : UserControl
    {
        public IntroToWatchTvActivityAnimation()
        {
            InitializeComponent();

            // Wiring Completed back to Begin here makes the main storyboard restart each time it
            // ends.
            AnimationMain.Completed += new EventHandler(AnimationMain_Completed);
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            AnimationMain.Begin();
        }

        private void AnimationMain_Completed(object sender, EventArgs e)
        {
            AnimationMain.Begin();
        }


        /// <summary>
        /// A change that leaves the callout disabled skips the bounce, so the callout stays still.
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

        /// <summary>
        /// The last callout follows the same rule: it bounces only while IsEnabled is true.
        /// </summary>
        private void CallOutControl4Animate(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (callOutControl4.IsEnabled)
            {
                callOutControl4.Bounce.Begin();
            }
        }
    }
}
