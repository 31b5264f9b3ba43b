namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    /// <summary>
    /// The hub's release notes, shown before its sync; the view model comes from the task's service locator.
    /// </summary>
    public partial class ReleaseNoteView : View
    {
        public ReleaseNoteView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The view's one button shows OK (the sync goes on) or Cancel (back), as the view model's flag says.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ReleaseNoteViewModel viewModel = this.ViewModel as ReleaseNoteViewModel;
            if (viewModel.IsLearnMoreInUpgradeSoftware)
            {
                viewModel.OkButtonAction();
            }
            else
            {
                viewModel.CancelButtonAction();
            }
        }
    }
}
