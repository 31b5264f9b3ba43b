using System;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class RemoteAndHubAssignmentsView : View
    {
        /// <summary>
        /// Loads the XAML; Cancel and Save hand on to the view model, which leaves the page; so do the grid's row
        /// loading and current cell change.
        /// </summary>
        public RemoteAndHubAssignmentsView()
        {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteAndHubAssignmentsViewModel).HandleCancelClick();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteAndHubAssignmentsViewModel).HandleSaveClick();
        }

        private void grdDevicePort_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            (this.ViewModel as RemoteAndHubAssignmentsViewModel).DataGridRowLoading(sender, e);
        }

        private void grdDevicePort_CurrentCellChanged(object sender, EventArgs e)
        {
            (this.ViewModel as RemoteAndHubAssignmentsViewModel).DataGridCurrentCellChanged(sender, e);
        }
    }
}
