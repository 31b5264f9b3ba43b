/*
 * Code-behind for a stateful user control whose only behavior is handing the OK button click to
 * its BlockNestHueUserControlModel view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using System.Diagnostics.CodeAnalysis;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
	public partial class BlockNestHueUserControl : StatefulUserControl
	{
		/// <summary>
		/// Holds no logic; the view shows the store links and the OK button.
		/// </summary>
		public BlockNestHueUserControl()
		{
			// Loads the XAML layout, so the named controls exist before any click handler runs.
			InitializeComponent();
		}

		/// <summary>
		/// ViewModel must hold a BlockNestHueUserControlModel, because with any other value the as
		/// cast yields null and the call throws.
		/// </summary>
		private void BtnOK_Click(object sender, RoutedEventArgs e)
		{
			(this.ViewModel as BlockNestHueUserControlModel).HandleOKClick();
		}

	}
}
