/*
 * Runs the view for teaching a single IR command. The constructor gets the view model from the
 * task service locator and turns on learning in the embedded LearnIr control. On each load, the
 * embedded LearnIr view model is passed to that view model, which then subscribes to remote
 * events. On unload it unsubscribes and hooks the load handler again. Cancelling the
 * remote-disconnected alert runs the view model's cancel command.
 */
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
    public partial class TeachIrSingleCommandUserControl : GuidedContentUserControl
    {
        public TeachIrSingleCommandUserControl()
        {
            InitializeComponent();
            // The locator may return any object here. The load and unload handlers use "as" casts,
            // so they do nothing if the type does not match.
            this.ViewModel = Data.TaskServiceLocator.Get<TeachIrSingleCommandUserControlModel>();
            this.LearnIrUserControl.LearningEnabled = true;
            this.Loaded += OnControlLoaded;
            this.Unloaded += OnControlUnloaded;
        }

        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself and is attached again on unload, so the view model is linked
            // and subscribed on each load. The LearnIr view model is handed over before subscribing.
            this.Loaded -= OnControlLoaded;
            TeachIrSingleCommandUserControlModel vm = this.ViewModel as TeachIrSingleCommandUserControlModel;
            if (vm != null)
            {
                vm.LearnIrViewModel = this.LearnIrUserControl.ViewModel;
                vm.SubscribeToRemoteEvents();
            }
        }

        private void OnControlUnloaded(object sender, RoutedEventArgs e)
        {
            this.Loaded += OnControlLoaded;
            TeachIrSingleCommandUserControlModel vm = this.ViewModel as TeachIrSingleCommandUserControlModel;
            if (vm != null)
            {
                vm.UnsubscribeFromRemoteEvents();
            }
        }

        /// <summary>
        /// This cast is direct, unlike the "as" casts in load and unload. It throws if ViewModel is
        /// some other type.
        /// </summary>
        private void OnUserCancelsRemoteDisconnectedAlert(object sender, EventArgs e)
        {
            ((TeachIrSingleCommandUserControlModel)this.ViewModel).ExecuteCancelCommand();
        }
    }
}
