/*
 * Code-behind for a wizard page where the user edits two lists of actions, one for power on and
 * one for power off, each shown in its own grid. When an UpdateIRActionMessage arrives, both grids
 * are rebound to the matching data grid view models on ConfirmPowerCommandsViewModel. Add buttons
 * first commit the other list's pending edits, then add a row to their own grid. Next, Previous
 * and a confirmed Cancel are handed to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class ConfirmPowerCommandsView : View
    {
        public ConfirmPowerCommandsView()
        {
            InitializeComponent();
            // The subscription is made once per view instance, so every later message rebinds the
            // grids of this view.
            Messenger.Subscribe<UpdateIRActionMessage>(HandleUpdateIRAction);
            MainAcc.Loaded += new RoutedEventHandler(MainAcc_Loaded);
            
        }

        /// <summary>
        /// Assigns each grid its view model from the current ViewModel and only then clears
        /// BlockIRActionValidation on both, so validation resumes once the grids show the updated
        /// lists.
        /// </summary>
        public void HandleUpdateIRAction(UpdateIRActionMessage obj)
        {
            var myViewModel = this.ViewModel as ConfirmPowerCommandsViewModel;


            customPowerOnGrid.ViewModel = myViewModel.PowerOnActionsDataGridViewModel;
            customPowerOffGrid.ViewModel = myViewModel.PowerOffActionsDataGridViewModel;
            myViewModel.PowerOnActionsDataGridViewModel.BlockIRActionValidation = false;
            myViewModel.PowerOffActionsDataGridViewModel.BlockIRActionValidation = false;
        }

        private void MainAcc_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the first accordion item so one section is open on load; an empty accordion
            // keeps its default selection.
            if (MainAcc.Items.Count > 0)
            {
                MainAcc.SelectedIndex = 0;
            }
        }

        private void AddPowerOnStepButton_Click(object sender, RoutedEventArgs e)
        {
            var myViewModel = this.ViewModel as ConfirmPowerCommandsViewModel;
            // Commits the power off list before changing the power on grid, so edits still pending
            // in the other list are validated and kept.
            myViewModel.PowerOffActionsDataGridViewModel.ValidateAndCommitChanges();
            // The argument is false here and true in the matching delay handler, so it picks which
            // of the two row kinds is added.
            customPowerOnGrid.AddStepOrDelay(false);
        }

        private void AddPowerOnDelayButton_Click(object sender, RoutedEventArgs e)
        {
            var myViewModel = this.ViewModel as ConfirmPowerCommandsViewModel;
            myViewModel.PowerOffActionsDataGridViewModel.ValidateAndCommitChanges();
            customPowerOnGrid.AddStepOrDelay(true);
            
        }

        private void AddPowerOffStepButton_Click(object sender, RoutedEventArgs e)
        {
            var myViewModel = this.ViewModel as ConfirmPowerCommandsViewModel;
            myViewModel.PowerOnActionsDataGridViewModel.ValidateAndCommitChanges();
            customPowerOffGrid.AddStepOrDelay(false);
        }

        private void AddPowerOffDelayButton_Click(object sender, RoutedEventArgs e)
        {
            var myViewModel = this.ViewModel as ConfirmPowerCommandsViewModel;
            myViewModel.PowerOnActionsDataGridViewModel.ValidateAndCommitChanges();
            customPowerOffGrid.AddStepOrDelay(true);
            
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ConfirmPowerCommandsViewModel).HandleNextAction();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ConfirmPowerCommandsViewModel).HandlePreviousAction();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling only opens a confirmation; the wizard is cancelled in
            // CancelConfirmControl_CancelConfirmed, once the user confirms.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            (this.ViewModel as ConfirmPowerCommandsViewModel).HandleCancelAction();
        }
    }
}
