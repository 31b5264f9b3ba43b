/*
 * Plays the SendIR storyboard while the control is enabled and stops it when the control is
 * disabled. ControlLoaded also starts it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class TeachIrWavesControl : UserControl
    {
        public TeachIrWavesControl()
        {
            InitializeComponent();

            this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(TeachIrWavesControl_IsEnabledChanged);
        }

        private void TeachIrWavesControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsEnabled)
            {
                // Seeking to zero before Begin makes each re-enable start the animation from its
                // first frame.
                this.SendIR.Seek(new TimeSpan(0));
                this.SendIR.Begin();
            }
            else
            {
                this.SendIR.Stop();
            }
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            this.SendIR.Begin();
        }
    }
}
