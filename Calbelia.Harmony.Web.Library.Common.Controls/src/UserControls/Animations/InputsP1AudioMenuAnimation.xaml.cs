/*
 * Builds an animated control from markup and starts its AnimationMain sequence from an event
 * handler, not from the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
	public partial class InputsP1AudioMenuAnimation : UserControl
	{
    public InputsP1AudioMenuAnimation()
    {
      this.InitializeComponent();
    }
    void ControlLoaded(object sender, RoutedEventArgs e)
    {
      // AnimationMain exists only after InitializeComponent has run, so it is started here rather
      // than earlier.
      AnimationMain.Begin();
    }
  }
}
