/*
 * Loops the connect-to-PC animation from the moment the control loads and raises AnimationFinished
 * after each pass. StartPlaying and StopPlaying call AnimationMain directly, with no platform
 * branch or timer.
 */
#region Using...
using System;
using System.Windows.Controls;

#endregion

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    public partial class ConnectToPCHarmony300Animation : IAnimation
    {
        #region Implementation of IAnimation

        public event EventHandler AnimationFinished;

        #endregion
        #region Ctor

        public ConnectToPCHarmony300Animation()
        {
            InitializeComponent();
        }
        #endregion

        private void ControlLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AnimationMain.Begin();
            AnimationMain.Completed += FinishedPlaying;
        }

        private void FinishedPlaying(object sender, EventArgs e)
        {
            // Begin runs before the event is raised, so the animation repeats until StopPlaying
            // and every pass reports one AnimationFinished.
            AnimationMain.Begin();

            if (AnimationFinished != null)
                AnimationFinished(this, e);

        }

        public void StartPlaying()
        {
            AnimationMain.Begin();
        }

        public void StopPlaying()
        {
            AnimationMain.Stop();
        }

        #region Implementation of IAnimation

        public string DisplayName { get; set; }

        #endregion
    }
}
