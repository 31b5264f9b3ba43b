/*
 * Small tooltip control whose text block shows the slider value string passed to UpdateTextValue,
 * replacing the previous text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
	public partial class SliderToolTip : UserControl
	{
		public SliderToolTip()
		{
			this.InitializeComponent();
		}

		public void UpdateTextValue(string NewSliderValue)
		{
			this.SliderValueTextBlock.Text = NewSliderValue;
		}
	}
}
