using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class LeaveDevicesPoweredOnSettingsView : View
    {
        // The view model is handed to the view after its constructor, so it is read when used.
        LeaveDevicesPoweredOnSettingsViewModel LeaveDevicesPoweredOnSettingsViewModel
        {
            get { return this.ViewModel as LeaveDevicesPoweredOnSettingsViewModel; }
        }

        public LeaveDevicesPoweredOnSettingsView()
        {
            InitializeComponent();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            LeaveDevicesPoweredOnSettingsViewModel.HandleCancelAction();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            LeaveDevicesPoweredOnSettingsViewModel.HandlePreviousAction();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            LeaveDevicesPoweredOnSettingsViewModel.HandleNextAction();
        }

        /// <summary>
        /// The picked option's Tag (Off, On, IsPoweredOnBetweenActivities or Manual) is the view model's choice.
        /// </summary>
        private void radioButtonListControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var item = radioButtonListControl.SelectedItem as FrameworkElement;
            LeaveDevicesPoweredOnSettingsViewModel.SelectedItem = item;
            LeaveDevicesPoweredOnSettingsViewModel.SelectedValue = item == null ? null : item.Tag;
        }

    }
}
