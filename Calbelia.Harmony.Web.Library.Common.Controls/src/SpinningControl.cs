/*
 * Shows a spinning indicator while Progress stays below 100 and hides it once Progress reaches 100
 * or more. The storyboard named RetrievalCircleAnimation lives in the resources of the template
 * part SpinGrid, so it can only start after OnApplyTemplate has found that grid. Both the template
 * hook and each Progress change run the same instance OnProgressChanged, which decides visibility
 * and starts or stops the animation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls;
using System.Windows.Controls.Primitives;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public class SpinningControl : Control
    {
        // is the animation currently running?
        private bool isAnimationStarted;

        // the controls grid elemt
        private Grid spinGrid;

        // the dependency property to bind to
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(System.Int32),
           typeof(SpinningControl), new PropertyMetadata(0, new PropertyChangedCallback(OnProgressChanged)));

        public SpinningControl()
        {
            this.DefaultStyleKey = typeof(SpinningControl);
        }

        // wrapper for our dependency property
        public int Progress
        {
            get { return (int)this.GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); ; }
        }

        // get the child items
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            spinGrid = GetTemplateChild("SpinGrid") as Grid;
            // This re-applies the current Progress, because a change made before the template was
            // applied could set Visibility but had no storyboard to start.
            OnProgressChanged();
        }

        // progress changed handler... start the spinning if not already spinning
        private static void OnProgressChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if (sender is SpinningControl)
                (sender as SpinningControl).OnProgressChanged();
        }

        public void OnProgressChanged()
        {
            int progress = Progress;
            Storyboard b = null;
            if (spinGrid != null)
            {
                b = spinGrid.Resources["RetrievalCircleAnimation"] as Storyboard;
            }

            if (progress < 100)
            {
                this.Visibility = System.Windows.Visibility.Visible;
                // The flag keeps Begin from restarting the storyboard on each update below 100. It
                // stays false while the grid is missing, so a later call can still start the
                // animation.
                if (!isAnimationStarted && b != null)
                {
                    b.Begin();
                    isAnimationStarted = true;
                }
            }
            else
            {
                this.Visibility = System.Windows.Visibility.Collapsed;
                if (isAnimationStarted && b != null)
                {
                    b.Stop();
                    isAnimationStarted = false;
                }
            }
        }
    }
}
