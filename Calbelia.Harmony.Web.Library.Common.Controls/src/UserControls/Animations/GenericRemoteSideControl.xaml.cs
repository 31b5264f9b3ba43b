/*
 * Builds the control's visual content from its XAML markup; the class adds no behaviour of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
	public partial class GenericRemoteSideControl : UserControl
	{
    public GenericRemoteSideControl()
    {
      this.InitializeComponent();
    }
  }
}
