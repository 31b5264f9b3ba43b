namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    /// <summary>
    /// Tells that the hub is synced from the mobile app; the view model comes from the task's service locator.
    /// </summary>
    public partial class HubSyncConfirmationView : View
    {
        public HubSyncConfirmationView()
        {
            this.InitializeComponent();
        }

        private void SyncConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as HubSyncConfirmationViewModel).HandleWifiSyncOKClicked();
        }

        private void UnableToSyncLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as HubSyncConfirmationViewModel).UnableToSyncLinkClicked();
        }
    }
}
