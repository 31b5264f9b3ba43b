/*
 * Code-behind for a page that edits an activity's steps in five grids: start power, start, a
 * combined grid, leave power and leave. When an UpdateActivityActionMessage arrives, it gives each
 * grid its matching grid view model from AddStepsToActivityViewModel. It then shows either the
 * combined grid or the two start grids, depending on GlobalState.ProductSupportsPowerActivity. The
 * add buttons append a step or delay to the visible start grid or to the leave grid, then scroll
 * to the bottom. Save and cancel are passed to the view model.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using C1.Silverlight.DataGrid;
    using Library.Common;
    using Library.WFM.Silverlight.Views;
    using Messages;
    using ViewModels;
    using MartiniWeb.Common.State;

    public partial class AddStepsToActivityView : View
    {
        public AddStepsToActivityView() {
            InitializeComponent();

            // The handler runs for each cell presenter the mandatory grid loads, so the asterisk
            // styling is applied cell by cell rather than once.
            mandatoryDataGrid.LoadedCellPresenter += mandatoryDataGrid_LoadedCellPresenter;
            // The custom grids get their view models only when this message arrives, not at
            // construction, and again on every later message.
            Messenger.Subscribe<UpdateActivityActionMessage>(HandleUpdateActivityAction);
        }

        public void HandleUpdateActivityAction(UpdateActivityActionMessage obj) {
            // ViewModel must already be an AddStepsToActivityViewModel; otherwise the as-cast
            // yields null and the property access throws NullReferenceException.
            customStartPowerStepsGrid.ViewModel = (ViewModel as AddStepsToActivityViewModel).StartPowerActionsDataGridViewModel;
            customStartStepsGrid.ViewModel = (ViewModel as AddStepsToActivityViewModel).StartActionsDataGridViewModel;
            customGrid.ViewModel = (ViewModel as AddStepsToActivityViewModel).ActivityActionsDataGridViewModel;
            customLeavePowerStepsGrid.ViewModel = (ViewModel as AddStepsToActivityViewModel).LeavePowerActionsDataGridViewModel;
            customLeaveStepsGrid.ViewModel = (ViewModel as AddStepsToActivityViewModel).LeaveActionsDataGridViewModel;

            // modify visibility of sequence grid to match product support for power able system
            if (GlobalState.ProductSupportsPowerActivity) {
                // hide the original steps grids
                this.customStartPowerStepsGrid.Visibility = Visibility.Collapsed;
                this.customStartStepsGrid.Visibility = Visibility.Collapsed;
                // With power support, the combined grid stands in for both start grids. The leave
                // grids' visibility is not touched in either branch.
                this.customGrid.Visibility = Visibility.Visible;
            } else {
                // show the original steps grids
                this.customStartPowerStepsGrid.Visibility = Visibility.Visible;
                this.customStartStepsGrid.Visibility = Visibility.Visible;
                this.customGrid.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only cells in column 0 whose presenter content is a TextBlock are restyled: the text
        /// becomes a centred orange extra-bold "*" at size 15, pushed down by 8 px of top padding.
        /// The presenter must be a ContentControl, or the cast throws InvalidCastException.
        /// </summary>
        private void mandatoryDataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e) {
            if (e.Cell.Column.Index == 0) {
                TextBlock text = ((ContentControl)e.Cell.Presenter).Content as TextBlock;
                if (text != null) {
                    text.HorizontalAlignment = HorizontalAlignment.Center;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Text = "*";
                    text.Padding = new Thickness(0, 8, 0, 0);
                    text.FontSize = 15;
                    text.FontWeight = FontWeights.ExtraBold;
                    text.Foreground = new SolidColorBrush(Colors.Orange);
                }
            }
        }

        /// <summary>
        /// The flag is false for a step and true for a delay. In power mode the step goes to the
        /// combined grid and no scrolling follows.
        /// </summary>
        private void AddStartStepButton_Click(object sender, RoutedEventArgs e) {
            if (GlobalState.ProductSupportsPowerActivity) {
                this.customGrid.AddStepOrDelay(false);
            } else {
                this.customStartStepsGrid.AddStepOrDelay(false);

                // Layout is updated first so ExtentHeight includes the new row. With an extent of
                // 600 and a viewport of 400, the offset becomes 200, which brings the bottom row
                // into view.
                this.ScrollStartView.UpdateLayout();
                this.ScrollStartView.ScrollToVerticalOffset(this.ScrollStartView.ExtentHeight - this.ScrollStartView.ActualHeight);
            }
        }

        private void AddStartDelayButton_Click(object sender, RoutedEventArgs e) {
            if (GlobalState.ProductSupportsPowerActivity) {
                this.customGrid.AddStepOrDelay(true);
            } else {
                this.customStartStepsGrid.AddStepOrDelay(true);

                this.ScrollStartView.UpdateLayout();
                this.ScrollStartView.ScrollToVerticalOffset(this.ScrollStartView.ExtentHeight - this.ScrollStartView.ActualHeight);
            }
        }

        private void AddLeaveStepButton_Click(object sender, RoutedEventArgs e) {
            this.customLeaveStepsGrid.AddStepOrDelay(false);

            // The overflow test runs before UpdateLayout, so it uses the extent from before the
            // row was added. If the new row is the first to overflow, no scroll happens.
            if (this.ScrollLeaveView.ExtentHeight > this.ScrollLeaveView.ActualHeight) {
                this.ScrollLeaveView.UpdateLayout();
                this.ScrollLeaveView.ScrollToVerticalOffset(this.ScrollLeaveView.ExtentHeight - this.ScrollLeaveView.ActualHeight);
            }
        }

        /// <summary>
        /// Like the cancel button, this relies on ViewModel being an AddStepsToActivityViewModel
        /// for the as-cast.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e) {
            (ViewModel as AddStepsToActivityViewModel).HandleSaveButtonClick();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            (ViewModel as AddStepsToActivityViewModel).HandleCancelButtonClick();
        }

        /// <summary>
        /// Mirrors AddLeaveStepButton_Click, but passes true so a delay is added instead of a step.
        /// </summary>
        private void AddLeaveDelayButton_Click(object sender, RoutedEventArgs e) {
            this.customLeaveStepsGrid.AddStepOrDelay(true);

            if (this.ScrollLeaveView.ExtentHeight > this.ScrollLeaveView.ActualHeight) {
                this.ScrollLeaveView.UpdateLayout();
                this.ScrollLeaveView.ScrollToVerticalOffset(this.ScrollLeaveView.ExtentHeight - this.ScrollLeaveView.ActualHeight);
            }
        }
    }
}
