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
        // The view model is handed to the view after its constructor, so it is read when used.
        private AddPrivateDevicePowerMethodViewModel AddPrivateDevicePowerMethodViewModel
        {
            get { return this.ViewModel as AddPrivateDevicePowerMethodViewModel; }
        }
        
        public AddPrivateDevicePowerMethodView()
        {
            InitializeComponent();
        }

        private void radioButtonItemControl_Checked(object sender, RoutedEventArgs e)
        {
            DefaultImage.Visibility = Visibility.Collapsed;

            ToggleImage.Visibility = (sender == ToggleRadio) ? Visibility.Visible : Visibility.Collapsed;
            DiscreteImage.Visibility = (sender == DiscreteRadio) ? Visibility.Visible : Visibility.Collapsed;
            ManualImage.Visibility = (sender == ManualRadio) ? Visibility.Visible : Visibility.Collapsed;
            // the radio's Tag is the power method (Toggle, Discrete or Manual)
            AddPrivateDevicePowerMethodViewModel.SelectedValue = ((RadioButton)sender).Tag;
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            AddPrivateDevicePowerMethodViewModel.HandleNextAction();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            AddPrivateDevicePowerMethodViewModel.HandlePreviousAction();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            AddPrivateDevicePowerMethodViewModel.HandleCancelAction();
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
