using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    /// <summary>
    /// This class represents a view which populates a list of repair steps on the remote.
    /// </summary>
    public partial class RepairStepsOverviewView : View
    {
        /// <summary>
        /// Creates an instance of repair steps overview view
        /// </summary>
        public RepairStepsOverviewView()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        /// <summary>
        /// Callback for when the cancel action is confirmed
        /// </summary>
        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            ((RepairStepsOverviewViewModel)ViewModel).NavigateCancel();
        }

        /// <summary>
        /// Callback for when the cancel button is clicked to open confirmation dialog.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicking Cancel only opens the confirmation dialog. NavigateCancel runs only after
            // CancelConfirmed fires, so a click alone never leaves the repair steps. ViewModel is
            // cast directly to RepairStepsOverviewViewModel, so any other view model type throws
            // InvalidCastException.
            CancelConfirmControl.OpenConfirmationDialog();
        }
                
        /// <summary>
        /// Callback for when the next button is clicked.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ((RepairStepsOverviewViewModel)ViewModel).NavigateNext();
        }
    }
}
