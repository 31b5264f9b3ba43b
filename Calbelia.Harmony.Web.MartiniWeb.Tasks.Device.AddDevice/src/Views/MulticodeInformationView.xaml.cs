/*
 * Wires the multi-code information screen's buttons to its view model. Next calls the finish
 * handler directly, while Cancel first opens a confirmation dialog and only the dialog's
 * CancelConfirmed event hands the cancel on to the view model.
 */
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System.Windows;
using Calbelia.Harmony.Web.Library.Core.Controls;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class MulticodeInformationView : View
    {     
       
        /// <summary>
        /// Code-behind for the multi-code information screen. InitializeComponent loads the XAML
        /// markup and must run before any named element in it is used.
        /// </summary>
        public MulticodeInformationView()
        {
            InitializeComponent();
        }      

        /// <summary>
        /// If ViewModel is not a MultiCodeInformationViewModel, the as-cast gives null and the call
        /// throws.
        /// </summary>
        private void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.MultiCodeInformationViewModel).HandleFinishAction();
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Nothing is cancelled here; the user may still back out in the dialog.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        /// <summary>
        /// Runs only after the dialog confirms the cancel.
        /// </summary>
        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            (ViewModel as ViewModels.MultiCodeInformationViewModel).HandleCancelConfirmed();
        }
       
    }
}
