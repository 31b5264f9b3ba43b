using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    /// <summary>
    /// Asks the signed-in user's password again before the account (the dashboard's and the
    /// gallery's account link); the view model checks it and shows a wrong one's text.
    /// </summary>
    public partial class PasswordAuthView : View
    {
        public PasswordAuthView()
        {
            InitializeComponent();
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as PasswordAuthViewModel).Authenticate();
        }

        /// <summary>
        /// Busy while the reset mail is sent; the view model's callback ends it.
        /// </summary>
        private void PasswordResetLink_Click(object sender, RoutedEventArgs e)
        {
            UIStateHelper.ShowBusy();
            (this.ViewModel as PasswordAuthViewModel).SendPasswordResetMail(UIStateHelper.HideBusy);
        }
    }
}
