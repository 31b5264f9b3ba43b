using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

#if WINDOWS_PHONE
using Microsoft.Phone.Controls;
#endif

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddPrivateDevicePowerMethodView : View
    {
        private AddPrivateDevicePowerMethodViewModel AddPrivateDevicePowerMethodViewModel;
        
        public AddPrivateDevicePowerMethodView()
        {
            InitializeComponent();
            if(this.ViewModel != null)
            {
                AddPrivateDevicePowerMethodViewModel = this.ViewModel as AddPrivateDevicePowerMethodViewModel;
            }
        }

        private void radioButtonItemControl_Checked(object sender, RoutedEventArgs e)
        {
            DefaultImage.Visibility = Visibility.Collapsed;

            ToggleImage.Visibility = (sender == ToggleRadio) ? Visibility.Visible : Visibility.Collapsed;
            DiscreteImage.Visibility = (sender == DiscreteRadio) ? Visibility.Visible : Visibility.Collapsed;
            ManualImage.Visibility = (sender == ManualRadio) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalState.IsReturningUserFlow)
            {
                AddPrivateDevicePowerMethodViewModel.HandleCancelAction();
            }
            else
            {
                CancelConfirmControl.OpenConfirmationDialog();
            }
        }
    }
}
