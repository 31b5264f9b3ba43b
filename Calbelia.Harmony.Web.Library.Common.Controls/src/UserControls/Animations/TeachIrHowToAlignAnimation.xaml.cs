/*
 * Code-behind for a user control that, once loaded, picks one of two storyboards by the active
 * remote's product family and starts it looping.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class TeachIrHowToAlignAnimation : UserControl
    {
        public TeachIrHowToAlignAnimation()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void ControlLoaded(object sender, RoutedEventArgs e)
        {
            // The HarmonyWithTeachIR family gets AnimationMain and every other family gets
            // AnimationMain2, so one load starts exactly one of them.
            if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyWithTeachIR))
            {
                // Setting RepeatBehavior before Begin replaces any repeat setting from the markup,
                // so the animation loops until it is stopped.
                AnimationMain.RepeatBehavior = RepeatBehavior.Forever;
                AnimationMain.Begin();
            }
            else
            {
                AnimationMain2.RepeatBehavior = RepeatBehavior.Forever;
                AnimationMain2.Begin();
            }
        }
    }
}
