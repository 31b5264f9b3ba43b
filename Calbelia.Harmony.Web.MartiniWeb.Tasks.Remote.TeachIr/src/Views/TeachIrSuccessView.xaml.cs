/*
 * Code-behind for the teach-IR success screen: during activation it handles the embedded control's
 * operation-complete event, mapping the reported operation name to a lowercase navigation route,
 * while the Next button delegates advancing to the same view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views
{
	public partial class TeachIrSuccessView : View
	{
		public TeachIrSuccessView()
		{
			InitializeComponent();
		}

		public override void Activate(bool activate)
		{
			base.Activate(activate);
			// Pairing the add and remove across activate and deactivate means a deactivated view
			// no longer reacts to the view model's events.
			if (activate) {
				(teachIrSuccessControl.ViewModel as IGuidableOperation).OperationComplete += TeachIrSuccessView_OperationComplete;
			} else {
				(teachIrSuccessControl.ViewModel as IGuidableOperation).OperationComplete -= TeachIrSuccessView_OperationComplete;
			}
		}

		protected void TeachIrSuccessView_OperationComplete(object sender, Library.Common.EventArgs<string> e)
		{
			string _operationComplete = e.Value;

			// Unmatched operation names fall through without navigating.
			switch (_operationComplete) {
				case "OkAddDevice":
					Navigate("okadddevice");
					break;
				case "OkRemoteUpdate":
					Navigate("okremoteupdate");
					break;
			}
		}
		private void NextButton_Click(object sender, RoutedEventArgs e)
		{
			(teachIrSuccessControl.ViewModel as IGuidableViewModel).Next();
		}
	}
}
