namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    /// <summary>
    /// Asks for the remote (or the hub) to be connected, then shows its firmware check and update; the view
    /// model comes from the task's service locator.
    /// </summary>
    public partial class ConnectRemoteForFWUpgradeView : View
    {
        public ConnectRemoteForFWUpgradeView()
        {
            this.InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ConnectRemoteForFWUpgradeViewModel).HandleCancelAction();
        }
    }
}
