/*
 * Holds the repair-status step. Next goes straight to NavigateNext. Cancel goes through a
 * confirmation control first.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    public partial class RepairStatusView : View
    {
        public RepairStatusView()
        {
            this.InitializeComponent();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            (this.ViewModel as RepairStatusViewModel).NavigateCancel();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Only opens the dialog; NavigateCancel runs just when the control raises
            // CancelConfirmed, so dismissing the dialog leaves the step as it is.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RepairStatusViewModel).NavigateNext();
        }
    }
}
