namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    /// <summary>
    /// Asks how the hub is synced: from the mobile app, or directly here (enabled while a hub is connected); the
    /// view model comes from the task's service locator.
    /// </summary>
    public partial class HubSyncDecisionView : View
    {
        public HubSyncDecisionView()
        {
            this.InitializeComponent();
        }

        private void SyncFromMobileButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as HubSyncDecisionViewModel).HandleSyncFromMobileClick();
        }

        private void SyncDirectButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as HubSyncDecisionViewModel).HandleSyncDirectClick();
        }
    }
}
