/*
 * Plays AnimationMain in an endless loop: ControlLoaded starts it, and each completion restarts it
 * through the handler attached in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class RemoteSyncAnimation : UserControl
    {
        public RemoteSyncAnimation()
        {
            // Required to initialize variables
            InitializeComponent();
            // Attached after InitializeComponent, which sets up AnimationMain from the markup.
            AnimationMain.Completed += new EventHandler(AnimationMain_Completed);
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            AnimationMain.Begin();
        }

        void AnimationMain_Completed(object sender, EventArgs e)
        {
            // Each restart raises Completed again when it ends, so this runs once per cycle.
            AnimationMain.Begin();
        }
    }
}
