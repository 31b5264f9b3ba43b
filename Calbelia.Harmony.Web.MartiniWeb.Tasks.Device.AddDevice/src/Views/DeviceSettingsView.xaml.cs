/*
 * Code-behind for a settings chooser in the add-device flow, where radio buttons decide which
 * settings page Next leads to, each through a fixed navigation name. Checking any option sets the
 * view model's OptionSelected. Choosing the IR language option also sets the global
 * changeIRLangFlow flag before navigating, and Cancel clears that flag before leaving. Previous
 * lets the navigation controller resolve its target rather than using a fixed name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class DeviceSettingsView : View
    {
        public DeviceSettingsView()
        {
            InitializeComponent();
        }

        protected void NextButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigateNext();
        }

        private void NavigateNext()
        {
            // IsChecked is a nullable bool, so comparing it with true treats null and false alike.
            // The radios are tested in order and the first checked one wins. When none is checked,
            // Next does nothing.
            if (this.PowerSettingsRadio.IsChecked == true)
            {
                // Power leads to the leave-powered-on page only when a product is loaded and
                // reports the LeavePoweredOn capability. With no product, or without that
                // capability, the power method page is used.
                if (MartiniWeb.Common.State.GlobalState.Product != null && MartiniWeb.Common.State.GlobalState.Product.HasCapability(SupportedCapability.LeavePoweredOn, false) == true)
                {
                    Navigate("NextToLeaveDevicesPoweredOnSettings");
                }
                else
                {
                    Navigate("nextToPowerMethodSettings");
                }
            }
            else if (this.InputSettingsRadio.IsChecked == true)
            {
                Navigate("nextToInputMethodSettings");
            }
            else if (this.DevicecommandrepeatsRadio.IsChecked == true)
            {
                Navigate("nextToDeviceCommandRepeats");
            }
            else if (this.DeviceDelaySettingsRadio.IsChecked == true)
            {
                Navigate("nextToDeviceDelaySettings");
            }
            else if(this.DeviceIRLangSettingsRadio.IsChecked == true)
            {
                GlobalState.SetValue("/martiniWeb/changeIRLangFlow", true);
                Navigate("nextToDeviceIRLangSettings");
            }
        }

        protected void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            // The controller works out the target from the current view model and the "previous"
            // key.
            Navigate(this.ViewModel.NavigationController.ResolveNavigation(this.ViewModel,"previous"));
        }

        protected void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is read as a bool and written only when it is set, so after a cancel it is
            // always false.
            if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
            {
                GlobalState.SetValue("/martiniWeb/changeIRLangFlow", false);
            }
            Navigate("cancel");
        }

        private void SettingsOption_Checked(object sender, RoutedEventArgs e)
        {
            (ViewModel as DeviceSettingsViewModel).OptionSelected = true;
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
        }        
    }
}
