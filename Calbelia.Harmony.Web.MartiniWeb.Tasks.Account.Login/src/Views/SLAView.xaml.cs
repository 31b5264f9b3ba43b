using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    /// <summary>
    /// The terms of use to accept (LoginView's goSLA): the terms text, the terms and privacy links
    /// and Cancel, each handed on to the view model.
    /// </summary>
    public partial class SLAView : View
    {
        public SLAView()
        {
            InitializeComponent();
        }

        private void TermsLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as SLAViewModel).OpenPopupBrowserWindow("_terms");
        }

        private void PrivacyLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as SLAViewModel).OpenPopupBrowserWindow("_privacy");
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as SLAViewModel).HandleCancelButtonClicked();
        }
    }
}
