/*
 * Code-behind for a yes/no confirmation step. Yes adds a public device to the account through the
 * view model, and completion is reported by raising YesClicked. No hides the FAQ details and
 * raises NoClicked, and OK raises OKClicked. The view model's DeviceAdded event is hooked once, on
 * first load.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
	using System;
	using System.Windows;
	using Library.Common;
	using Library.WFM.Silverlight.UserControls;

	using Calbelia.Harmony.Web.Data.Web;
	using ViewModels;

	public partial class DeviceConfirmationUserControl : GuidedContentUserControl
	{
		public DeviceConfirmationUserControl()
		{
			this.InitializeComponent();
			this.Loaded += this.DeviceConfirmationUserControl_Loaded;
		}

		void DeviceConfirmationUserControl_Loaded(object sender, RoutedEventArgs e)
		{
			(this.ViewModel as DeviceConfirmationUserControlModel).DeviceAdded += this.DeviceConfirmationView_DeviceAdded;
			// Detaching Loaded keeps a reload of the control from adding a second DeviceAdded
			// subscription.
			this.Loaded -= this.DeviceConfirmationUserControl_Loaded;
		}

		public void Yes_Click(object sender, RoutedEventArgs e)
		{
			var model = this.ViewModel as DeviceConfirmationUserControlModel;
			// Initialize runs before the add request. The first callback ends the Yes button's
			// busy state, and the second raises YesClicked on the UI thread through
			// SmartDispatcher.
			model.Initialize();
			model.AddPublicDeviceToAccount(
				() => {
					this.YesButton.ActionCompleted();
				},
				() => {
					SmartDispatcher.BeginInvoke(
						() => {
							if (this.YesClicked != null)
							{
								this.YesClicked(this, EventArgs.Empty);
							}
							return;
						});
				});
		}

		public void No_Click(object sender, RoutedEventArgs e)
		{
			// With no NoClicked listener the method returns early, so the FAQ visibility is left
			// unchanged.
			if (this.NoClicked == null) return;
			(this.ViewModel as DeviceConfirmationUserControlModel).SetFaqDetailsVisibility(false);
			this.NoClicked(this, EventArgs.Empty);
		}

		private void DeviceConfirmationView_DeviceAdded(object sender, EventArgs e)
		{
			// Only ActionCompleted is marshalled to the UI thread. YesClicked below is raised on
			// whatever thread raised DeviceAdded.
			SmartDispatcher.BeginInvoke(
					() => {
						this.YesButton.ActionCompleted();
					});
			
			if (this.YesClicked != null)
			{
				this.YesClicked(this, EventArgs.Empty);
			}
		}
		
		public DeviceConfirmationUserControlModel ViewModelObject
		{
			get
			{
				return (this.ViewModel as DeviceConfirmationUserControlModel);
			}
		}

		public event EventHandler YesClicked;

		public event EventHandler NoClicked;

		public event EventHandler OKClicked;

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			if (this.OKClicked != null)
			{
				this.OKClicked(this, EventArgs.Empty);
			}
		}
	}
}
