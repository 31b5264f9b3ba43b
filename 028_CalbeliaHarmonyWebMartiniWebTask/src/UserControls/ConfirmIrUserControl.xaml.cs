using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
	public partial class ConfirmIrUserControl : GuidedContentUserControl
	{
		public ConfirmIrUserControl()
		{
			InitializeComponent();
			ViewModel = Data.TaskServiceLocator.Get<ConfirmIrUserControlModel>();

			Setup();
		}

		private void Setup()
		{
			if (ViewModel != null)
			{
				(ViewModel as ConfirmIrUserControlModel).LearnIrViewModel	= LearnIrUserControl.ViewModel;

				(ViewModel as ConfirmIrUserControlModel).DeviceSearchStarted += ConfirmIrUserControl_DeviceSearchStarted;

				LearnIrUserControl.ViewModel.IsAcceptRawIR = false;

			}
		}

		void ConfirmIrUserControl_DeviceSearchStarted(object sender, EventArgs e)
		{
			VisualStateManager.GoToState(LearnIrUserControl.TeachCommandGuideControl, "SearchingForDevice", true);
		}

		public void InitializeProgrammaticComponents()
		{
			LearnIrUserControl = new LearnIrUserControl();
		}

		private void RemoteDisconnectedAlert_UserCancelled(object sender, EventArgs e)
		{
			(ViewModel as ConfirmIrUserControlModel).ExecuteCancelCommand();
		}
	}
}
