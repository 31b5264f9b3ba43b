/*
 * Forwards the keyboard hook-up step's control events to its view model. Selection changes, Back
 * and Next go straight to the view model's handlers, while Cancel first opens the confirmation
 * control and reaches the view model only when that control raises CancelConfirmed.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddDeviceSlideoutKeyboardHookUpView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public AddDeviceSlideoutKeyboardHookUpView()
        {
            // This view has no code-behind logic; its mode selector, receiver checkbox, navigation
            // buttons and cancel confirmation are declared in the XAML.
            this.InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Read on each event, so it reflects the current ViewModel; the as cast yields null when
        /// that ViewModel is of another type.
        /// </summary>
        private AddDeviceSlideoutKeyboardHookUpViewModel ViewModelObject
        {
            get { return this.ViewModel as AddDeviceSlideoutKeyboardHookUpViewModel; }
        }

        private void ScreenOptionsModeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sender and arguments are passed on unchanged, so the view model sees the selector
            // itself.
            this.ViewModelObject.DeviceSelectionForHookUp_SelectionChanged(sender, e);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is cancelled here; the dialog decides whether
            // CancelConfirmControl_CancelConfirmed runs.
            this.CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            this.ViewModelObject.HandleCancelConfirmed();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModelObject.HandleBackClick();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModelObject.HandleNextClick();
        }
    }
}
