/*
 * Code-behind for a success screen: while active, it listens for the embedded control's view model
 * to report a finished operation and maps the reported name to a navigation target, and its Next
 * button passes control back to that view model.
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
	public partial class SuccessView : View
	{
		public SuccessView()
		{
			InitializeComponent();
		}

		public override void Activate(bool activate)
		{
			base.Activate(activate);
			// Adding on activation and removing on deactivation keeps one subscription, so
			// repeated activations don't navigate twice.
			if (activate) {
				(successUserControl.ViewModel as IGuidableOperation).OperationComplete += SuccessView_OperationComplete;
			} else {
				(successUserControl.ViewModel as IGuidableOperation).OperationComplete -= SuccessView_OperationComplete;
			}
		}

		protected void SuccessView_OperationComplete(object sender, Library.Common.EventArgs<string> e)
		{
			string _operationComplete = e.Value;

			// Any other value is ignored and the view stays put.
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
			(successUserControl.ViewModel as IGuidableViewModel).Next();
		}
	}
}
