/*
 * Links a confirm page to the learn control inside it: the constructor takes the page model from
 * the task locator, passes it the learn control's model and listens for device searches. The first
 * Loaded starts detection. Each device search moves the learn control's guide into its searching
 * visual state.
 */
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
			// Setup reads this model, so the model must be assigned before Setup runs.
			ViewModel = Data.TaskServiceLocator.Get<ConfirmIrUserControlModel>();

			Setup();
			Loaded += ConfirmIrUserControl_Loaded;
		}

		/// <summary>
		/// The detection starts once, when the control is on its page: its learn control (loaded before it) takes
		/// the commands to learn, and its model has the page's states.
		/// </summary>
		private void ConfirmIrUserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Unhooking first means detection starts only on the first Loaded, even if the control
			// is loaded again.
			Loaded -= ConfirmIrUserControl_Loaded;
			(ViewModel as ConfirmIrUserControlModel).StartDetection();
		}

		private void Setup()
		{
			// With no model from the locator, no link or event subscription is made, and raw IR
			// stays at its default.
			if (ViewModel != null)
			{
				(ViewModel as ConfirmIrUserControlModel).LearnIrViewModel	= LearnIrUserControl.ViewModel;

				(ViewModel as ConfirmIrUserControlModel).DeviceSearchStarted += ConfirmIrUserControl_DeviceSearchStarted;

				// Raw IR input is switched off on the learn control's model for this confirm flow.
				LearnIrUserControl.ViewModel.IsAcceptRawIR = false;

			}
		}

		void ConfirmIrUserControl_DeviceSearchStarted(object sender, EventArgs e)
		{
			// The state change is animated (true) and targets the guide inside the learn control,
			// not this control.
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
