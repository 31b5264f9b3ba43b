/*
 * Dialog-style view that plays an open or close visual state, with transitions, as it is activated
 * or deactivated. On OK it navigates to "devicesummary" in guided mode and to "ok" otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
	public partial class UnableToAddDeviceView : View
	{
		public UnableToAddDeviceView()
		{
			// Required to initialize variables
			InitializeComponent();
			// The handler attached here has an empty body.
			this.Loaded += new RoutedEventHandler(View_Loaded);
            
		}
        private void View_Loaded(object sender, RoutedEventArgs e)
        {

        }
        public override void Activate(bool activate)
        {
            if (activate)
            {
                VisualStateManager.GoToState(this, "dialog_open", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "dialog_close", true);
            }
        }
        protected void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (IsGuided) base.Navigate("devicesummary");
            else base.Navigate("ok");
        }
	}
}
