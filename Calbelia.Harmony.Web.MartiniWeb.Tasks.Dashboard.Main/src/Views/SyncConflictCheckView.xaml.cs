/*
 * Builds a conflict-check control whose data context is a SyncConflictCheckViewModel taken from
 * TaskServiceLocator, and passes each button click to one handler of that view model. The control
 * has no logic of its own: the Model property reads the view model back from DataContext, so every
 * handler relies on DataContext still holding that type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    /// <summary>
    /// UserControl to check sync conflict or any other physical conflict.
    /// </summary>
    public partial class SyncConflictCheckView : UserControl
    {
        /// <summary>
        /// Creates an instance of SyncConflictCheckView
        /// </summary>
        public SyncConflictCheckView()
        {
            InitializeComponent();
            // The view model comes from the locator rather than being created here, so
            // TaskServiceLocator decides which instance this control gets.
            SyncConflictCheckViewModel viewModel = TaskServiceLocator.Get<SyncConflictCheckViewModel>();
            this.DataContext = viewModel;
        }

        private SyncConflictCheckViewModel Model
        {
            // This is a direct cast. If DataContext is replaced with an object of another type it
            // throws InvalidCastException, and if DataContext is null the handler call that
            // follows fails.
            get { return (SyncConflictCheckViewModel)this.DataContext; }
        }

        private void SyncNowButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleSyncClick();
        }

        private void LooseChangesButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleLooseChangesAcceptedClick();
        }

        private void ConflictLaterButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleConflictLaterClick();
        }

        private void CancelToGalleryButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleCancelToGalleryClick();
        }

        private void ExistingRemoteOkButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleIsExistingRemoteInAccountConnectedAborted();
        }

        private void ErrorOkButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleErrorOKClick();
        }
    }
}
