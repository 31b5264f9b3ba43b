/*
 * Shows the sync-completed dialog and drives its view model. The view model is initialized on
 * Loaded, and leaving the view ends the guided flow before the dialog switches to its closed
 * visual state. The OK button navigates with "done", and a link opens the how-to video URL taken
 * from the resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteSyncCompletedView : View
    {
        public RemoteSyncCompletedView()
        {
            InitializeComponent();

            // Initialize runs on every Loaded event, which can fire again if the view is re-added
            // to the visual tree.
            this.Loaded += RemoteSyncCompletedView_Loaded;
        }

        private void RemoteSyncCompletedView_Loaded(object sender, RoutedEventArgs e)
        {
            RemoteSyncCompletedViewModel viewModel = this.ViewModel as RemoteSyncCompletedViewModel;
            viewModel.Initialize();
        }

        public override void Activate(bool activate)
        {
            if (activate)
            {
                VisualStateManager.GoToState(this, "dialog_open", false);
            }
            else
            {
                // The guided flow is exited before the close state is applied. The direct cast
                // throws if ViewModel is a different type.
                RemoteSyncCompletedViewModel viewModel = (RemoteSyncCompletedViewModel)ViewModel;
                viewModel.ExitGuidedFlow();

                // Passing false switches states without running animated transitions.
                VisualStateManager.GoToState(this, "dialog_close", false);
            }
        }

        protected void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.Navigate("done");
        }

        void HowToVideoLinkClick(object sender, MouseButtonEventArgs e)
        {
            LinkLauncher.LaunchVideoAsset(Tasks_Remote_RemoteSync_RemoteSyncCompletedView.HowToVideoUrl);
        }
    }
}
