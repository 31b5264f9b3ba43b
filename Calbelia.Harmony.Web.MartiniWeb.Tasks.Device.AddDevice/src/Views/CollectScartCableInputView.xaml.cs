/*
 * Handles the step that collects a yes or no answer for the SCART cable input, storing the chosen
 * answer in the CollectScartCableInputViewModel. Button clicks and the confirmed cancel are passed
 * to that view model. Navigation follows the view model's OperationComplete event, which the view
 * subscribes to once it has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Common.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class CollectScartCableInputView : View
    {
        public CollectScartCableInputView()
        {
            InitializeComponent();
            this.Loaded += CollectScartCableInputView_Loaded;
        }

        private void CollectScartCableInputView_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooking Loaded first means the OperationComplete subscription happens only once,
            // even if the view is loaded again.
            this.Loaded -= CollectScartCableInputView_Loaded;
            ((CollectScartCableInputViewModel)this.ViewModel).OperationComplete += GuidedControl_OperationComplete;
        }

        protected void InitializeProgramaticComponents()
        {
            CancelConfirmControl = new CancelConfirmationControl();
        }

        /// <summary>
        /// "Next" moves on with two stores carried over, while "Finish" and "ThankYou" go to fixed
        /// routes; any other value is ignored.
        /// </summary>
        protected void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            switch (e.Value)
            {
                case "Next":
                    {
                        // A fresh state carries only the command store and the user feature store,
                        // under temp keys, into the view that the navigation controller resolves
                        // for the "next" route.
                        StateBase newState = new StateBase();
                        newState.SetState("temp/CommandStore", StoreFactory<CommandStore>.GetStore(ViewModel.State));
                        newState.SetState("temp/UserFeatureStore", StoreFactory<UserFeatureStore>.GetStore(ViewModel.State));
                        this.Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "next"), newState);
                        break;
                    }
                case "Finish":
                    this.Navigate("nexttodevicesummary");
                    break;
                case "ThankYou":
                    this.Navigate("nexttothankyou");
                    break;
            }
        }

        private void RadioButtonListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CollectScartCableInputViewModel viewModel = this.ViewModel as CollectScartCableInputViewModel;
            if (viewModel != null && radioButtonListControl.SelectedValue != null)
            {
                // Setting opacity to zero hides the prompt while keeping its layout space. Nothing
                // changes unless both a view model and a selection exist.
                SelectToProcceed.Opacity = 0.0;
                viewModel.IsNextButtonEnabled = true;
                // the picked answer's Tag (YES or NO) is the view model's choice
                viewModel.SelectedValue = ((FrameworkElement)radioButtonListControl.SelectedValue).Tag;
            }
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ((CollectScartCableInputViewModel)this.ViewModel).HandleNextClick();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            ((CollectScartCableInputViewModel)this.ViewModel).HandlePreviousClick();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model is only told once the user confirms, in
            // CancelConfirmControl_CancelConfirmed.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            ((CollectScartCableInputViewModel)this.ViewModel).HandleCancelConfirmed();
        }
    }
}
