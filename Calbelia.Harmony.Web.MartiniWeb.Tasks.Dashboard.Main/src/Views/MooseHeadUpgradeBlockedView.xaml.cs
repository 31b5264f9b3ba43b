namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    /// <summary>
    /// The hub extender's upgrade, blocked here: the app stores, the help article, back, or signing out to go on
    /// on mobile; the view model comes from the task's service locator.
    /// </summary>
    public partial class MooseHeadUpgradeBlockedView : View
    {
        public MooseHeadUpgradeBlockedView()
        {
            this.InitializeComponent();
        }

        private MooseHeadUpgradeBlockedViewModel MooseHeadUpgradeBlockedViewModel
        {
            get { return this.ViewModel as MooseHeadUpgradeBlockedViewModel; }
        }

        private void AppleStoreButton_Click(object sender, RoutedEventArgs e)
        {
            MooseHeadUpgradeBlockedViewModel.NavigateToAppleStore();
        }

        private void GoogleStoreButton_Click(object sender, RoutedEventArgs e)
        {
            MooseHeadUpgradeBlockedViewModel.NavigateToGoogleStore();
        }

        private void HubExtenderSupportLink_Click(object sender, RoutedEventArgs e)
        {
            MooseHeadUpgradeBlockedViewModel.HandleSupportArticle();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            MooseHeadUpgradeBlockedViewModel.HandleCancelClick();
        }

        private void SwitchToMobileButton_Click(object sender, RoutedEventArgs e)
        {
            MooseHeadUpgradeBlockedViewModel.HandleSwitchToMobileClick();
        }
    }
}
