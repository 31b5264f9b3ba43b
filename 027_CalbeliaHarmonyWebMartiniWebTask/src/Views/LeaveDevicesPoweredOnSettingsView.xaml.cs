using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class LeaveDevicesPoweredOnSettingsView : View
    {
        LeaveDevicesPoweredOnSettingsViewModel LeaveDevicesPoweredOnSettingsViewModel;

        public LeaveDevicesPoweredOnSettingsView()
        {
            InitializeComponent();
            // The view model is cached only when present; if it is null here, the field stays null
            // and a Cancel click will throw.
            if (this.ViewModel != null)
            {
                LeaveDevicesPoweredOnSettingsViewModel = this.ViewModel as LeaveDevicesPoweredOnSettingsViewModel;
            }
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            LeaveDevicesPoweredOnSettingsViewModel.HandleCancelAction();
        }

    }
}
