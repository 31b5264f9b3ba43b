using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using C1.Silverlight;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel;
using Calbelia.Harmony.Web.Library.Core.Controls;
using C1.Silverlight.DataGrid;
using DataGridRow = C1.Silverlight.DataGrid.DataGridRow;
using DataGridRowEventArgs = C1.Silverlight.DataGrid.DataGridRowEventArgs;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid
{
    /// <summary>
    /// User Control that display a list of IR and Delay Action with the capability of re-ordering the sequence and
    /// editing the action specification which includes IR Command name and duration. The user control also aids in
    /// adding new IR, Teach and Delay Action.
    /// </summary>
    public partial class DragDropIRActionsDataGrid : UserControl, INotifyPropertyChanged
    {
        #region Constants
        /// <summary>
        /// Column index of the Drag'N'Drop Order column.
        /// </summary>
        public const int ORDER_COLUMN_INDEX = 0;
        /// <summary>
        /// Column index of the Command column.
        /// </summary>
        public const int COMMAND_COLUMN_INDEX = 1;
        /// <summary>
        /// Column index of the Duration / Value column.
        /// </summary>
        public const int DURATION_COLUMN_INDEX = 2;
        /// <summary>
        /// Column index of the Edit column.
        /// </summary>
        public const int EDIT_COLUMN_INDEX = 3;
        /// <summary>
        /// Column index of the Remove column.
        /// </summary>
        public const int REMOVE_COLUMN_INDEX = 4;
        #endregion

        #region Members

        /// <summary>
        /// List of integers that denotes entries in IRActions that had begun an edit action, but pending commit.
        /// The list ensures that there is only a single entry.
        /// </summary>
        private List<int> _edittedItem = new List<int>();
        /// <summary>
        /// Denotes the index of an action that is flagged for deletion confirmation.
        /// </summary>
        private int _deleteActionIndex = -1;
        /// <summary>
        /// Index denoting if there are pending actions to be retained in editing mode.
        /// </summary>
        private int _retentionIndex = -1;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DragDropIRActionsDataGrid class.
        /// </summary>
        public DragDropIRActionsDataGrid()
        {
            InitializeComponent();
            dataGrid.DropStarted += new EventHandler<C1.Silverlight.DragDropEventArgs>(dataGrid_DropStarted);
            dataGrid.DragDropDone += new EventHandler<C1.Silverlight.DragDropEventArgs>(dataGrid_DragDropDone);
            dataGrid.CommittingRowEdit += new EventHandler<C1.Silverlight.DataGrid.DataGridEditingRowEventArgs>(dataGrid_CommittingRowEdit);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Datatype: ViewModels.DragDropActionsDataGridViewModel
        /// Provides for the view model used by this user control.
        /// </summary>
        private DragDropActionsDataGridViewModel viewModel;
        public DragDropActionsDataGridViewModel ViewModel
        {
            get { return this.viewModel; }
            set
            {
                this.viewModel = value;
                this.DataContext = this.ViewModel;

                // Reset local variables
                this._edittedItem = new List<int>();

                if (this.ViewModel != null)
                {
                    this.ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
                    this.ViewModel.UpdatePendingChanges += new EventHandler<UpdateChangesEventArgs>(ViewModel_UpdatePendingChanges);
                    this.ViewModel.PrepareActionForRetentionRequest += new EventHandler(ViewModel_PrepareActionForRetentionRequest);
                    this.ViewModel.RetainActionEditRequest += new EventHandler<RetainActionEventArgs>(ViewModel_RetainActionEditRequest);

                    // With column headers not required, only row headers are shown.
                    DataGridHeadersVisibility requiredHeaderVisibility = (this.ViewModel.ColumnHeadersRequired) ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.Row;
                    if (this.dataGrid.HeadersVisibility != requiredHeaderVisibility)
                    {
                        this.dataGrid.HeadersVisibility = requiredHeaderVisibility;
                    }
                }

                // Steps are renumbered against the new view model's seed. Nothing happens if the
                // view model or its list is null.
                this.ResetActionSequenceOrder();
                this.OnPropertyChanged("ViewModel");
            }
        }

        /// <summary>
        /// Handles the propertychanged event of the underlying view model.
        /// It refreshes the actions sequence if there is a change in the action sequence seed.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new seed shifts every step's Order.
            if (e.PropertyName == "ActionOrderSeed")
                this.ResetActionSequenceOrder();
        }
        #endregion

        #region UserControl ViewModel event methods
        /// <summary>
        /// Refreshes the data view to account for any changes made, if the action is still in an editing state.
        /// </summary>
        /// <param name="sender">The underlying source raising the event, i.e. the view model of this user control.</param>
        /// <param name="e">Event information to send a flag for refreshing the grid view.</param>
        void ViewModel_UpdatePendingChanges(object sender, UpdateChangesEventArgs e)
        {
            // A pending edit that fails validation is dropped by removing its action. The row is
            // reset first so GetCell can still reach its cells. The index is read before
            // ResetRowForCommit clears _edittedItem.
            if (this._edittedItem.Count > 0 && this.ValidateAndCommitChanges() == false)
            {
                // Validations failed, revert to non-editing mode by removing editted action.
                int rowIndex = this._edittedItem.FirstOrDefault();
                this.ResetRowForCommit(rowIndex);
                this.ViewModel.IRActions.RemoveAt(rowIndex);
                this.ResetActionSequenceOrder();
                this.dataGrid.AllowRowDrag();
            }
        }
        #endregion

        #region User defined Event handlers
        private void DurationNumericUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            NumericUpDown numericUpDownDuration = sender as NumericUpDown;
            if (numericUpDownDuration != null)
            {
                // The step size depends on the value: 0.5 below 30 and 1 from 30 upward. For
                // example, stepping up from 29.5 reaches 30, and after that each step adds 1.
                if (e.NewValue >= 30.0 && numericUpDownDuration.Increment != 1.0)
                {
                    numericUpDownDuration.Increment = 1.0;
                }
                else if (e.NewValue < 30.0 && numericUpDownDuration.Increment != 0.5)
                {
                    numericUpDownDuration.Increment = 0.5;
                }
            }
        }

        /// <summary>
        /// User defined method to add a new Delay of Press Action to the definition.
        /// </summary>
        public void AddStepOrDelay(bool isDelay)
        {
            // Ensure Row Mouse Clicks are cleaned up
            this.UntagAllRowMouseClicks();

            // Add LoadedCellPresenter event handler
            this.dataGrid.LoadedCellPresenter -= new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
            // Removing before adding keeps a single subscription. Removing a delegate that is not
            // attached does nothing.
            this.dataGrid.LoadedCellPresenter += new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
            // A commit is only attempted when an edit is pending. If it fails, no step is added
            // and the current edit remains open.
            if (this._edittedItem.Count <= 0 || this.ValidateAndCommitChanges() == true)
            {
                this.ViewModel.SelectedLanguageCommand = null;
                if (isDelay == true)
                    this.ViewModel.IRActions.Add(new IRDelayAction());
                else
                    this.ViewModel.IRActions.Add(new IRPressAction());
                this.ResetActionSequenceOrder();

                this._edittedItem.Clear();
                // The new action is last in the list, so its index becomes the only pending edit.
                this._edittedItem.Add(this.ViewModel.IRActions.Count - 1);

                // Dragging stays off while a row is edited. CommitChanges and HandleDeleteAction
                // allow it again.
                this.dataGrid.DenyRowDrag();
                // Still do a BeginEdit() incase disabled.
                this.dataGrid.BeginEdit(this.ViewModel.IRActions.Count - 1, DragDropIRActionsDataGrid.ORDER_COLUMN_INDEX);
            }
        }
        
        /// <summary>
        /// Handles the Edit button click event for the specified action.
        /// </summary>
        /// <param name="sender">Edit Button instance.</param>
        /// <param name="e">routed event descriptor.</param>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            this.UntagAllRowMouseClicks();

            // This handler expects a Button as the sender. Any other sender makes the Parent
            // access throw.
            DataGridCellPresenter presenter = (sender as Button).Parent as DataGridCellPresenter;
            if (presenter == null || presenter.Row == null)
                return;

            // Validate any pending changes
            if (this._edittedItem.Count > 0 && this.ValidateAndCommitChanges() == false)
                return;

            this.BeginRowEdit(presenter.Row.Index);
        }

        /// <summary>
        /// Begin editing mode for the row.
        /// Performs UI Template modifications and allowed actions while in editting mode.
        /// </summary>
        /// <param name="rowIndex">Index of the row to be edited.</param>
        private void BeginRowEdit(int rowIndex)
        {
            this._edittedItem.Clear();
            this._edittedItem.Add(rowIndex);

            // Display Resource to allow for editing
            this.dataGrid.DenyRowDrag();
            // The cell is fetched only to reach its DataGridRow.
            DataGridCell cell = this.dataGrid.GetCell(rowIndex, ORDER_COLUMN_INDEX);
            // Replace UIs to allow for editing of the action object
            this.ApplyEditTemplate(cell.Row);

            this.dataGrid.BeginEdit();
        }

        /// <summary>
        /// Opens the delete confirmation for a single action.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event information.</param>
        private void DeleteConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Ensure Row Mouse Clicks are cleaned up
            this.UntagAllRowMouseClicks();

            DataGridCellPresenter presenter = (sender as Button).Parent as DataGridCellPresenter;
            if (this.ViewModel == null || presenter == null || presenter.Row == null)
                return;

            int rowIndex = presenter.Row.Index;

            // Validate any pending changes for IR Code action on a different row
            if (this._edittedItem.Count > 0 && this._edittedItem.FirstOrDefault() != presenter.Row.Index &&
                this.ValidateAndCommitChanges() == false)
                return;
            // The row index is kept until the dialog is confirmed, and DeleteStepButton_Click then
            // deletes that index.
            this._deleteActionIndex = rowIndex;
            this.DeleteStepConfirmControl.OpenDialog();
        }

        /// <summary>
        /// Event handler for deleting an action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteStepButton_Click(object sender, EventArgs e)
        {
            this.HandleDeleteAction(this._deleteActionIndex);
        }

        /// <summary>
        /// Event handler for dismissing the delete confirmation dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteStepCancelButton_Click(object sender, EventArgs e)
        {
            if (this.ViewModel != null)
                this.ViewModel.UpdateProperties();
        }

        /// <summary>
        /// Deletes a particular action.
        /// </summary>
        /// <param name="rowIndex">Index of the action to be removed.</param>
        private void HandleDeleteAction(int rowIndex)
        {
            // Cancel any pending changes on the row
            if (this._edittedItem.FirstOrDefault() == rowIndex)
                this.ResetRowForCommit(rowIndex);

            this.ViewModel.IRActions.RemoveAt(rowIndex);
            // Numbering is redone after a removal. For example, with seed 0, deleting the second
            // of four steps leaves Orders 1, 2 and 3.
            this.ResetActionSequenceOrder();
            // Dragging is allowed again after any delete.
            this.dataGrid.AllowRowDrag();
        }

        /// <summary>
        /// Helper method to replace the template for objects being edited.
        /// </summary>
        /// <param name="dgRow">Associated datagrid row object with the action data.</param>
        private void ApplyEditTemplate(DataGridRow dgRow)
        {
            DataGridCell cell;

            if (dgRow.DataItem is IRPressAction)
            {
                // The command is matched by exact name. If nothing matches, the selection stays
                // null and validation of the row will fail.
                this.ViewModel.SelectedLanguageCommand = this.ViewModel.DeviceLanguageCommands.Where(l => l.Name.Equals((dgRow.DataItem as IRPressAction).IRCommandName)).FirstOrDefault();
                this.ViewModel.Duration = (dgRow.DataItem as IRPressAction).ActionDuration;

                // Replace UIs to allow for editing of the since it is an IR Press Action
                cell = this.dataGrid.GetCell(dgRow.Index, COMMAND_COLUMN_INDEX);
                if (cell.Presenter != null)
                {
                    cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["CommandValueEditCellTemplate"] as DataTemplate;
                }

                // Replace Template to enable editing of IR Code Action Duration
                cell = this.dataGrid.GetCell(dgRow.Index, DURATION_COLUMN_INDEX);
                if (cell.Presenter != null)
                {
                    cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DurationEditCellTemplate"] as DataTemplate;
                }
            }
            else if (dgRow.DataItem is IRDelayAction)
            {
                // Replace Template to enable editting of Delay Action Duration
                cell = this.dataGrid.GetCell(dgRow.Index, DURATION_COLUMN_INDEX);
                if (cell.Presenter != null)
                {
                    cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DelayEditCellTemplate"] as DataTemplate;
                }

                this.ViewModel.Delay = (dgRow.DataItem as IRDelayAction).ActionDuration;
            }

            // Replace Template of Edit column to disable edit-ability during edit mode
            cell = this.dataGrid.GetCell(dgRow.Index, EDIT_COLUMN_INDEX);
            if (cell.Presenter != null)
            {
                cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["EditButtonInactiveCellTemplate"] as DataTemplate;
            }
        }

        /// <summary>
        /// Rests any row presenter's sub content items mouse click flag. Ensuring only single command validation per command.
        /// </summary>
        private void UntagAllRowMouseClicks()
        {
            if (this.dataGrid.Rows == null)
                return;

            foreach (DataGridRow row in this.dataGrid.Rows)
            {
                if (row != null && row.Presenter != null)
                    row.Presenter.MouseLeftButtonDown -= new MouseButtonEventHandler(Presenter_MouseLeftButtonDown);
            }
        }

        /// <summary>
        /// Event handler for Mouse Left Button Down handling. Attempts to apply any pending validation
        /// and commit changes to the underlying data.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event information.</param>
        private void Presenter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.ValidateAndCommitChanges();
        }

        /// <summary>
        /// Handles the loaded datagrid cell presenter event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event information.</param>
        private void dataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            // This re-applies the edit templates whenever a presenter for the edited row is loaded
            // after ApplyEditTemplate set them. Cells of other rows keep their default templates.
            if (this._edittedItem.Count > 0 && this._edittedItem.FirstOrDefault() == e.Cell.Presenter.Row.Index)
            {
                if (e.Cell.Column.Index == DragDropIRActionsDataGrid.COMMAND_COLUMN_INDEX)
                {
                    // A delay action has no command to edit, so its command cell keeps the default
                    // display.
                    if (e.Cell.Presenter.Row.DataItem is IRDelayAction)
                        e.Cell.Presenter.ContentTemplate = null;
                    else
                        e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["CommandValueEditCellTemplate"] as DataTemplate;
                }

                if (e.Cell.Column.Index == DragDropIRActionsDataGrid.DURATION_COLUMN_INDEX)
                {
                    if (e.Cell.Presenter.Row.DataItem is IRDelayAction)
                        e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DelayEditCellTemplate"] as DataTemplate;
                    else
                        e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DurationEditCellTemplate"] as DataTemplate;
                }

                if (e.Cell.Column.Index == DragDropIRActionsDataGrid.EDIT_COLUMN_INDEX)
                {
                    e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["EditButtonInactiveCellTemplate"] as DataTemplate;
                }
            }
        }

        private void TeachLink_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // Pending edits are committed or dropped before teaching, and the edited row is
                // noted so it can be reopened afterwards.
                this.InvalidatePendingChanges();
                this.ViewModel.HandleTeachPowerCommand();
            }
        }

        #region Pending Edit Retention handlers
        /// <summary>
        /// Assesses if a pending editting session needs to be applied for any new changes.
        /// If no new changes are made, it will keep the edit template applied to the row.
        /// </summary>
        private void InvalidatePendingChanges()
        {
            // The edited row is recorded before validation, because ResetRowForCommit clears
            // _edittedItem on a successful commit. ViewModel_RetainActionEditRequest later reopens
            // that row from this index.
            if (this._edittedItem.Count > 0)
                this._retentionIndex = this._edittedItem.FirstOrDefault();
            if (this._edittedItem.Count > 0 && this.ValidateAndCommitChanges() == false)
            {
                // Validations failed, revert to non-editing mode by removing editted action.
                int rowIndex = this._edittedItem.FirstOrDefault();
                // Reset must come before RemoveAt, because it reads cells of the row that is about
                // to disappear.
                this.ResetRowForCommit(rowIndex);
                this.ViewModel.IRActions.RemoveAt(rowIndex);
                this.ResetActionSequenceOrder();
                this.dataGrid.AllowRowDrag();
                // The removed row cannot be reopened, so the index points past the list and a new
                // step is added instead.
                this._retentionIndex = this.ViewModel.IRActions.Count;
                // Remove items from editting sessions
                this._edittedItem.Clear();
            }
        }

        /// <summary>
        /// Handler for a request for currently applied action states to be preserved.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModel_PrepareActionForRetentionRequest(object sender, EventArgs e)
        {
            this.InvalidatePendingChanges();
        }

        /// <summary>
        /// Handler for reapplying currently applied edit template or edit mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModel_RetainActionEditRequest(object sender, RetainActionEventArgs e)
        {
            // The stored index is used once, then reset to -1 below. For example, with three
            // actions and index 2, row 2 is reopened. If the row was removed because validation
            // failed, Count drops to 2 and a new press step is added instead.
            if (this._retentionIndex >= 0)
            {
                if (this.ViewModel.IRActions.Count >= this._retentionIndex + 1)
                {
                    // Add LoadedCellPresenter event handler
                    this.dataGrid.LoadedCellPresenter -= new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
                    this.dataGrid.LoadedCellPresenter += new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
                    this.BeginRowEdit(this._retentionIndex);
                }
                else
                    this.AddStepOrDelay(false);

                // Refresh presenters to restore behavior
                this.dataGrid.LoadedRowPresenter -= new EventHandler<DataGridRowEventArgs>(dataGrid_LoadedRowPresenter);
                this.dataGrid.LoadedRowPresenter += new EventHandler<DataGridRowEventArgs>(dataGrid_LoadedRowPresenter);

                this._retentionIndex = -1;
            }

            // A command supplied with the request replaces the selection, and the duration
            // restarts at 0.
            if (e.LanguageCommand != null)
            {
                this.ViewModel.SelectedLanguageCommand = e.LanguageCommand;
                this.ViewModel.Duration = 0;
            }
        }

        /// <summary>
        /// Handles loaded event for row presenters, attaching the mouse left down button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid_LoadedRowPresenter(object sender, DataGridRowEventArgs e)
        {
            if (e.Row != null && e.Row.Presenter != null)
                e.Row.Presenter.MouseLeftButtonDown += new MouseButtonEventHandler(Presenter_MouseLeftButtonDown);
        }
        #endregion

        /// <summary>
        /// Grid event consumer to prevent native inline commit and validates it first.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event information.</param>
        private void dataGrid_CommittingRowEdit(object sender, DataGridEditingRowEventArgs e)
        {
            // While the view model sets this flag, the grid commits natively without validation.
            if (this.ViewModel != null && this.ViewModel.BlockIRActionValidation)
            {
                return;
            }

            // Cancel native inline commit and validate the edit first.
            if (this.ValidateAndCommitChanges() == false)
            {
                // Cancelling keeps the grid row in edit mode until the values pass validation.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Inline Validation and Committing of E/D Actions.
        /// </summary>
        /// <returns>
        /// True if edit values are correctly specified and can be committed inline
        /// False otherwise.
        /// </returns>
        private bool ValidateAndCommitChanges()
        {
            // With nothing pending, callers treat the state as valid and go ahead.
            if (this.dataGrid == null || this._edittedItem.Count <= 0)
            {
                return true;
            }

            IRPressAction pressAction = null;
            int rowIndex = this._edittedItem.FirstOrDefault();
            bool isValid = true;
            // The command column cell is used only to reach the row's data item.
            object dataItem = this.dataGrid.GetCell(rowIndex, DragDropIRActionsDataGrid.COMMAND_COLUMN_INDEX).Row.DataItem;
            if (dataItem is IRDelayAction)
            {
                IRDelayAction delayAction = dataItem as IRDelayAction;
                // Convert.ToInt32 rounds any fractional part to the nearest integer, with halves
                // going to even, rather than truncating it.
                delayAction.Delay = System.Convert.ToInt32(this.ViewModel.Delay);
                this.CommitChanges(rowIndex, delayAction);
            }
            else
            {
                // A press action is committed by swapping in a fresh object rather than changing
                // the existing one. Order and ActionId are copied over so the step keeps its
                // number and identity. A delay action, by contrast, is updated in place.
                pressAction = new IRPressAction();
                pressAction.Order = this.ViewModel.IRActions[rowIndex].Order;
                pressAction.ActionId = this.ViewModel.IRActions[rowIndex].ActionId;

                // The duration is converted to whole milliseconds, so 2.5 becomes 2500. The 0.5
                // increment below 30 always gives a whole number here.
                pressAction.Duration = System.Convert.ToInt32(this.ViewModel.Duration * 1000);
                if (this.ViewModel.SelectedLanguageCommand != null)
                    pressAction.IRCommandName = this.ViewModel.SelectedLanguageCommand.Name;
                else
                    isValid = false;

                if (isValid == true)
                {
                    this.CommitChanges(rowIndex, pressAction);
                }
            }

            return isValid;
        }

        /// <summary>
        /// Commits in-line feited changes to the action object and restores original templates.
        /// </summary>
        /// <param name="rowIndex">row index of the action.</param>
        /// <param name="irAction">action object instance.</param>
        private void CommitChanges(int rowIndex, AbstractIRAction irAction)
        {
            if (irAction == null)
                return;

            // Re-apply action state
            this.ResetRowForCommit(rowIndex);

            // detach and detach grid to prevent derived validation-commit loop.
            if (irAction is IRPressAction)
            {
                IRPressAction toBeEditted = irAction as IRPressAction;
                // AttachGrid must run after every DetachGrid. Otherwise CommittingRowEdit no
                // longer validates any later grid commit. Inserting at the same index keeps the
                // step's position, so its Order stays correct.
                this.DetachGrid();
                // Handcrank changes as we cannot use observablecollection direct indexer.
                this.ViewModel.IRActions.RemoveAt(rowIndex);
                this.ViewModel.IRActions.Insert(rowIndex, toBeEditted);
                this.AttachGrid();
            }
            else
            {
                // do nothing 
            }
            this.dataGrid.AllowRowDrag();
        }

        /// <summary>
        /// Restores default content templates and committed changes.
        /// </summary>
        /// <param name="rowIndex">Index of row to be restored.</param>
        private void ResetRowForCommit(int rowIndex)
        {
            // The list is cleared first, so a validation reached during the reset returns at once.
            this._edittedItem.Clear();

            // Restore original templates
            this.ViewModel.SelectedLanguageCommand = null;
            // These view model values belong to the single edited row, so they are cleared with
            // it.
            this.ViewModel.Duration = 0;
            this.ViewModel.Delay = 0;

            DataGridCell cell = null;
            cell = this.dataGrid.GetCell(rowIndex, DragDropIRActionsDataGrid.COMMAND_COLUMN_INDEX);
            if (cell.Presenter != null)
            {
                // Restore original template (i.e. Text-Only template)
                cell.Presenter.ContentTemplate = null;
            }

            cell = this.dataGrid.GetCell(rowIndex, DragDropIRActionsDataGrid.DURATION_COLUMN_INDEX);
            if (cell.Presenter != null)
            {
                // Restore original template (i.e. Text-Only template)
                cell.Presenter.ContentTemplate = null;
            }

            cell = this.dataGrid.GetCell(rowIndex, DragDropIRActionsDataGrid.EDIT_COLUMN_INDEX);
            if (cell.Presenter != null)
            {
                // Restore original template (i.e. Text-Only template)
                cell.Presenter.ContentTemplate = null;
            }
            
            // Row click handlers are detached so a later click does not validate an edit that has
            // just ended.
            this.UntagAllRowMouseClicks();
        }

        /// <summary>
        /// Attaches event handlers to the Grid Control.
        /// </summary>
        private void AttachGrid()
        {
            this.dataGrid.CommittingRowEdit += new EventHandler<DataGridEditingRowEventArgs>(dataGrid_CommittingRowEdit);
        }

        /// <summary>
        /// Detaches event handlers from the Grid Control.
        /// </summary>
        private void DetachGrid()
        {
            this.dataGrid.CommittingRowEdit -= new EventHandler<DataGridEditingRowEventArgs>(dataGrid_CommittingRowEdit);
        }

        /// <summary>
        /// Helper method to refresh the Order Sequence of the IR Actions into an incremental order,
        /// starting one above the action order seed.
        /// </summary>
        private void ResetActionSequenceOrder()
        {
            if (this.ViewModel == null || this.ViewModel.IRActions == null)
                return;

            int endValue = this.ViewModel.ActionOrderSeed + this.ViewModel.IRActions.Count;
            int startValue = this.ViewModel.ActionOrderSeed;
            for (int i = startValue; i < endValue; i++)
            {
                // Orders run from seed + 1 upward in list order, so the first action's Order is
                // one above ActionOrderSeed. For example, seed 3 with four actions gives Orders 4,
                // 5, 6 and 7. An empty list leaves the loop body unrun.
                this.ViewModel.IRActions[i - this.ViewModel.ActionOrderSeed].Order = i + 1;
            }
        }

        /// <summary>
        /// Handles the DropStarted event.
        /// Only checks if the drop target row is the same as the one in-editing.
        /// Clears editing mode to enable drag and drop sort order feature.
        /// </summary>
        /// <param name="sender">event source.</param>
        /// <param name="e">event information.</param>
        private void dataGrid_DropStarted(object sender, C1.Silverlight.DragDropEventArgs e)
        {
            // The drop target must be either a row presenter or a row header presenter. Any other
            // target makes the cast throw.
            DataGridRowPresenter presenter = e.DropTarget is DataGridRowPresenter ? (DataGridRowPresenter)e.DropTarget : ((DataGridRowHeaderPresenter)e.DropTarget).Row.Presenter;

            // When nothing is being edited, FirstOrDefault yields 0, so a drop on row 0 clears the
            // list. That clear has no effect on an empty list.
            if (this._edittedItem.FirstOrDefault() == presenter.Row.Index)
            {
                this._edittedItem.Clear();
            }
        }

        /// <summary>
        /// Handles the DropDone event to reset the action sequence order.
        /// </summary>
        /// <param name="sender">event source.</param>
        /// <param name="e">event information.</param>
        private void dataGrid_DragDropDone(object sender, C1.Silverlight.DragDropEventArgs e)
        {
            // A drop changes list positions, so Orders are recomputed to follow them.
            this.ResetActionSequenceOrder();
        }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Fires when a property of this class has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method sends notifications when properties are changed.
        /// </summary>
        /// <param name="propertyName">Names of the property changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
