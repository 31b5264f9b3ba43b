/*
 * Hosts a Silverlight C1 DataGrid of sequence actions (command steps and delays) that can be
 * reordered by drag and drop and edited one row at a time. The single row in edit is tracked in
 * _edittedItem and mirrored into ViewModel.EdittedItem. When editing starts, cell content
 * templates are swapped for edit templates from LayoutRoot.Resources. On commit, the view model's
 * SelectedDevice, SelectedLanguageCommand and Delay are validated and turned into a replacement
 * item at the same index. Order numbers are rebuilt from ActionOrderSeed after adds, deletes,
 * drops and seed changes. The view model drives retention and pending commits through its events,
 * so ViewModel must be set before any other call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight;
using C1.Silverlight.DataGrid;
using DataGridRow = C1.Silverlight.DataGrid.DataGridRow;
using DataGridRowEventArgs = C1.Silverlight.DataGrid.DataGridRowEventArgs;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid
{
    public partial class DragDropSeqActionsDataGrid : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constants

        /// <summary>
        /// Column positions passed to GetCell and BeginEdit. The template swapping and validation
        /// logic assume the grid's columns appear in this order.
        /// </summary>
        public const int ORDER_COLUMN_INDEX = 0;
        public const int DEVICE_COLUMN_INDEX = 1;
        public const int COMMAND_COLUMN_INDEX = 2;
        public const int EDIT_COLUMN_INDEX = 3;
        public const int REMOVE_COLUMN_INDEX = 4;

        #endregion

        #region Fields

        /// <summary>
        /// Backing field for ViewModel. Most methods dereference it without a null check.
        /// </summary>
        private DragDropActionsDataGridViewModel viewModel = null;
        /// <summary>
        /// Index of the row being edited. Every add is preceded by a Clear, so the list holds at
        /// most one index, and an empty list means no row is in edit. FirstOrDefault returns 0 when
        /// the list is empty.
        /// </summary>
        private List<int> _edittedItem = new List<int>();
        /// <summary>
        /// Row index saved by InvalidatePendingChanges before a commit clears _edittedItem, so that
        /// ViewModel_RetainActionEditRequest can reopen the same row later. -1 means nothing is
        /// retained.
        /// </summary>
        private int _retentionIndex = -1;
        /// <summary>
        /// Row chosen in DeleteConfirm_Click, kept here until the confirmation dialog's delete
        /// button handler runs.
        /// </summary>
        private int _deleteActionIndex = -1;

        #endregion

        #region Constructors & Destructor

        public DragDropSeqActionsDataGrid()
        {
            InitializeComponent();

            // These grid handlers are wired once here. Only CommittingRowEdit is later removed and
            // re-added, around the item replacement in CommitChanges.
            this.dataGrid.DropStarted += new EventHandler<DragDropEventArgs>(dataGrid_DropStarted);
            this.dataGrid.DragDropDone += new EventHandler<DragDropEventArgs>(dataGrid_DragDropDone);
            this.dataGrid.BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(dataGrid_BeginningEdit);
            this.dataGrid.CommittingRowEdit += new EventHandler<DataGridEditingRowEventArgs>(dataGrid_CommittingRowEdit);
        }

        #endregion

        #region Properties

        public DragDropActionsDataGridViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }
            set
            {
                // Besides storing the value, the setter rebinds DataContext, subscribes to the
                // view model's events, and restores the view model's edit defaults.
                this.viewModel = value;
                this.DataContext = this.ViewModel;
                // Any tracked row index belonged to the previous item collection, so it is
                // dropped.
                _edittedItem.Clear();

                if (this.ViewModel != null)
                {
                    this.ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModel_PropertyChanged);
                    this.ViewModel.UpdatePendingChanges += new EventHandler<UpdateChangesEventArgs>(ViewModel_UpdatePendingChanges);
                    this.ViewModel.PrepareActionForRetentionRequest += new EventHandler(ViewModel_PrepareActionForRetentionRequest);
                    this.ViewModel.RetainActionEditRequest += new EventHandler<RetainActionEventArgs>(ViewModel_RetainActionEditRequest);
                    // 1 is the same default delay that ResetRowForCommit restores.
                    this.ViewModel.Delay = 1;
                    this.ViewModel.EdittedItem = new List<int>();
                    // Column headers are shown only when the view model asks for them; otherwise
                    // only row headers stay visible.
                    DataGridHeadersVisibility headersVisibility = (this.ViewModel.ColumnHeadersRequired)? 
                        DataGridHeadersVisibility.All : DataGridHeadersVisibility.Row;

                    if (this.dataGrid.HeadersVisibility != headersVisibility)
                    {
                        this.dataGrid.HeadersVisibility = headersVisibility;
                    }
                }

                // Rows are renumbered at once so that Order values follow the new view model's
                // ActionOrderSeed.
                ResetActionSequenceOrder();
                OnPropertyChanged("ViewModel");
            }
        }
        
        #endregion

        #region ViewModel / INotifyPropertyChanged / INotifyPropertyChanging Members

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A seed change shifts every Order value. A device change decides whether the command
            // cell of the edited row gets a value editor or a blocker.
            if (e.PropertyName == "ActionOrderSeed")
            {
                ResetActionSequenceOrder();
            }
            else if (e.PropertyName == "SelectedDevice")
            {
                UpdateValueEditTemplate();
            }
        }

        private void ViewModel_UpdatePendingChanges(object sender, UpdateChangesEventArgs e)
        {
            // With no row in edit there is nothing to commit or discard.
            if (_edittedItem.Count <= 0)
            {
                return;
            }

            // When validation is requested and fails, the half-edited row is reset and then
            // removed from the collection, so no invalid item remains.
            if (e.ValidateAndCommit && !ValidateAndCommitChanges()) // if the data is invalid, remove the inconsistent row
            {
                int lastEditRowIndex = _edittedItem.FirstOrDefault();
                ResetRowForCommit(lastEditRowIndex);
                this.ViewModel.SequenceActions.RemoveAt(lastEditRowIndex);
            }
            else
            {
                // This branch runs when no validation was requested, or when the commit succeeded;
                // the tracked row's templates and edit selections are reset.
                int lastEditRowIndex = _edittedItem.FirstOrDefault();
                ResetRowForCommit(lastEditRowIndex);
            }
        }
        #endregion
        
        #region Event Handling

        #region  DataGrid events

        /// <summary>
        /// Public entry point that appends a new delay or command row and opens it for editing. A
        /// pending edit on another row is committed first, and if that edit is invalid nothing is
        /// added and the invalid row stays in edit.
        /// </summary>
        public void AddStepOrDelay(bool isDelay)
        {
            // Row-click commit handlers attached during a retained edit are removed, so they
            // cannot fire while the new row is being set up.
            UntagAllRowMouseClicks();

            // Add default LoadedCellPresenter event listener
            this.dataGrid.LoadedCellPresenter -= new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times rows are added.
            this.dataGrid.LoadedCellPresenter += new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
            
            if (_edittedItem.Count <= 0 || ValidateAndCommitChanges())
            {
                // Add object for new row
                if (isDelay)
                {
                    // After the add, the new item sits at SequenceActions.Count - 1. That index is
                    // recorded as the edited row and passed to BeginEdit.
                    this.ViewModel.SequenceActions.Add(new ButtonDelayAction());
                }
                else
                {
                    this.ViewModel.SequenceActions.Add(new ButtonCommandAction());
                }

                // Reset Action Sequence Order
                ResetActionSequenceOrder();

                // The index is recorded before BeginEdit, so dataGrid_LoadedCellPresenter
                // recognises the new row's cells and gives them edit templates.
                _edittedItem.Clear();
                _edittedItem.Add(this.ViewModel.SequenceActions.Count - 1);
                this.ViewModel.EdittedItem.Clear();
                this.ViewModel.EdittedItem.Add(this.ViewModel.SequenceActions.Count - 1);
                // Cancel row selection / Item drag and drop
                this.dataGrid.DenyRowDrag();
                // Reset channel number
                this.ViewModel.ChannelNumber = string.Empty;

                // Start edit
                this.dataGrid.BeginEdit(this.ViewModel.SequenceActions.Count - 1, ORDER_COLUMN_INDEX);
            }
        }

        /// <summary>
        /// The Edit button is assumed to be the direct child of a cell presenter, which is how the
        /// clicked row is found.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            UntagAllRowMouseClicks();

            var presenter = (sender as Button).Parent as DataGridCellPresenter;
            if (presenter == null || presenter.Row == null)
            {
                return;
            }

            // An invalid pending edit blocks switching rows, so the user stays on the row that
            // still needs fixing.
            if (_edittedItem.Count > 0 && !ValidateAndCommitChanges())
            {
                // Remain on current editting row if there are no valid changes
                return;
            }

            // Start edit row
            BeginRowEdit(presenter.Row.Index);
        }

        /// <summary>
        /// Puts one row into edit mode. The index is recorded first so that
        /// dataGrid_LoadedCellPresenter and the template logic treat this row as the edited one.
        /// Drag is then blocked until a commit or delete calls AllowRowDrag.
        /// </summary>
        private void BeginRowEdit(int rowIndex)
        {
            // Update row index
            _edittedItem.Clear();
            _edittedItem.Add(rowIndex);
            this.ViewModel.EdittedItem.Clear();
            this.ViewModel.EdittedItem.Add(rowIndex);
            this.dataGrid.DenyRowDrag();          // Cancel row selection / Item drag and drop

            // The order column cell is used only to reach the DataGridRow.
            var cell = this.dataGrid.GetCell(rowIndex, ORDER_COLUMN_INDEX);
            ApplyEditTemplate(cell.Row);          // Apply edit template
            this.dataGrid.BeginEdit();            // Start edit
        }

        /// <summary>
        /// Detaches the commit-on-click handler from every row presenter that currently exists.
        /// Rows whose presenter is null are skipped, and detaching from a presenter that never had
        /// the handler changes nothing.
        /// </summary>
        private void UntagAllRowMouseClicks()
        {
            foreach (DataGridRow row in this.dataGrid.Rows)
            {
                if (row != null && row.Presenter != null)
                {
                    row.Presenter.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(Presenter_MouseLeftButtonDown);
                }
            }
        }

        /// <summary>
        /// Clicking any row tries to commit the pending edit. The result is ignored, so an invalid
        /// edit simply stays open.
        /// </summary>
        private void Presenter_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ValidateAndCommitChanges();
        }

        /// <summary>
        /// Starts deleting the clicked row, which is only carried out if the user confirms in the
        /// dialog.
        /// </summary>
        private void DeleteConfirm_Click(object sender, RoutedEventArgs e)
        {
            UntagAllRowMouseClicks();

            var presenter = (sender as Button).Parent as DataGridCellPresenter;
            if (presenter == null || presenter.Row == null)
            {
                return;
            }

            int deleteRowIndex = presenter.Row.Index;
            // A pending edit on a different row must commit first. Deleting the row that is itself
            // in edit skips validation, because that row is about to be discarded.
            if (_edittedItem.Count > 0 &&
                _edittedItem.FirstOrDefault() != presenter.Row.Index &&
                !ValidateAndCommitChanges())
            {
                return;
            }

            // Update delete index
            _deleteActionIndex = deleteRowIndex;

            // open delete confirmation dialog
            this.DeleteStepConfirmControl.OpenDialog();
        }
        #endregion

        #region  DeleteStepConfirm Control events

        /// <summary>
        /// Runs after the user confirms; _deleteActionIndex was set in DeleteConfirm_Click.
        /// </summary>
        private void DeleteStepButton_Click(object sender, EventArgs e)
        {
            HandleDeleteAction(_deleteActionIndex);
        }

        /// <summary>
        /// On cancel the row stays in place; the view model is only asked to refresh its
        /// properties.
        /// </summary>
        private void DeleteStepCancelButton_Click(object sender, EventArgs e)
        {
            if (this.ViewModel != null)
            {
                this.ViewModel.UpdateProperties();
            }
        }
        /// <summary>
        /// Removes a row and renumbers the rest. Example with seed 0 and five rows: deleting row 2
        /// leaves four items with Order values 1 to 4.
        /// </summary>
        private void HandleDeleteAction(int rowIndex)
        {
            // Reset grid if there is a editting row waiting to be commit
            if (_edittedItem.FirstOrDefault() == rowIndex)
            {
                // Edit templates and view-model selections of the edited row are cleared before
                // its item disappears. This also runs for row 0 when nothing is tracked, because
                // FirstOrDefault returns 0.
                ResetRowForCommit(rowIndex);
            }

            this.ViewModel.SequenceActions.RemoveAt(rowIndex);

            // Reset action sequence order
            ResetActionSequenceOrder();

            // Resume grid editing state
            this.dataGrid.AllowRowDrag();
        }
        #endregion
        #endregion

        #region HTTP Request Handling Methods

        /// <summary>
        /// Replaces all edit tracking with fresh empty state. Cell templates already applied in the
        /// grid are left as they are.
        /// </summary>
        public void ResetView()
        {
            _edittedItem = new List<int>();
            _retentionIndex = -1;
            _deleteActionIndex = -1;
            if (this.ViewModel != null)
            {
                this.ViewModel.EdittedItem = new List<int>();
            }
        }

        #endregion
        #region Normal Methods

        /// <summary>
        /// Chooses the command cell template of the edited row from the selected device. Only a
        /// real device, one whose name is not one of the three placeholder captions, unlocks the
        /// value editor.
        /// </summary>
        private void UpdateValueEditTemplate()
        {
            if (this.dataGrid == null || _edittedItem.Count <= 0)
            {
                return;
            }

            // Returns early below if the cell has no presenter yet; its template is then set when
            // dataGrid_LoadedCellPresenter runs for that cell.
            var cell = this.dataGrid.GetCell(Convert.ToInt32(_edittedItem.FirstOrDefault()), COMMAND_COLUMN_INDEX);

            if (cell.Presenter == null || cell.Row == null)
            {
                return;
            }
            if (this.ViewModel.SelectedDevice != null &&
                !this.ViewModel.SelectedDevice.Name.Equals(Library_UserControls_CommonControls_DragDropActionsDataGrid.SelectDeviceCaption) &&
                !this.ViewModel.SelectedDevice.Name.Equals(Library_UserControls_CommonControls_DragDropActionsDataGrid.Entertainment) &&
                !this.ViewModel.SelectedDevice.Name.Equals(Library_UserControls_CommonControls_DragDropActionsDataGrid.HomeControl))
            {
                cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["CommandValueEditCellTemplate"] as DataTemplate;
            }
            else
            {
                cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["EditBlockerCellTemplate"] as DataTemplate;
            }
        }

        /// <summary>
        /// Loads an existing row's values into the view model and swaps in the matching edit
        /// templates. For a command row, the device is matched by DeviceId and the language command
        /// by name, and each becomes null if nothing matches.
        /// </summary>
        private void ApplyEditTemplate(DataGridRow dgRow)
        {
            if (dgRow.DataItem is ButtonCommandAction)
            {
                (this.dataGrid.GetCell(dgRow.Index, DEVICE_COLUMN_INDEX).Presenter).ContentTemplate = this.LayoutRoot.Resources["DeviceEditCellTemplate"] as DataTemplate;
                // If the view model raises PropertyChanged for SelectedDevice, this assignment
                // also runs UpdateValueEditTemplate for the command cell.
                this.ViewModel.SelectedDevice = this.ViewModel.Devices.Where(d => d.DeviceId == Convert.ToInt64((dgRow.DataItem as ButtonCommandAction).DeviceId.Value)).FirstOrDefault();
                this.ViewModel.SelectedLanguageCommand = this.ViewModel.DeviceLanguageCommands.Where(l => l.Name.Equals((dgRow.DataItem as ButtonCommandAction).CommandName)).FirstOrDefault();
            }
            else if (dgRow.DataItem is ButtonDelayAction)
            {
                (this.dataGrid.GetCell(dgRow.Index, COMMAND_COLUMN_INDEX).Presenter).ContentTemplate = this.LayoutRoot.Resources["DelayEditCellTemplate"] as DataTemplate;
                // Delay rows edit their Duration through the view model's Delay, which
                // ValidateAndCommitChanges later reads back.
                this.ViewModel.Delay = (dgRow.DataItem as ButtonDelayAction).Duration;
            }

            (this.dataGrid.GetCell(dgRow.Index, EDIT_COLUMN_INDEX).Presenter).ContentTemplate = this.LayoutRoot.Resources["EditButtonInactiveCellTemplate"] as DataTemplate;
        }

        // Add template accoding to column index once the cell is getting into edit
        private void dataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            // Only cells of the tracked edited row are changed. Cells of every other row keep
            // their default content.
            if (_edittedItem.Count <= 0 ||      // current cell is not in edit
                _edittedItem.FirstOrDefault() != e.Cell.Presenter.Row.Index)
            {
                return;
            }

            if (e.Cell.Column.Index == DEVICE_COLUMN_INDEX)
            {
                // Delay rows have no device, so their device cell gets no edit template.
                if (e.Cell.Presenter.Row.DataItem is ButtonDelayAction)
                {
                    e.Cell.Presenter.ContentTemplate = null;
                }
                else
                {
                    e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DeviceEditCellTemplate"] as DataTemplate;
                    
                    if(this.ViewModel != null)
                    {
                        // A newly loaded command row starts with the first device in the list
                        // selected.
                        this.ViewModel.SelectedDevice = this.ViewModel.Devices.FirstOrDefault();
                    }
                }
            }
            if (e.Cell.Column.Index == COMMAND_COLUMN_INDEX)
            {
                // The command cell starts as a blocker with no command selected. The value editor
                // appears only after a real device is chosen.
                e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["EditBlockerCellTemplate"] as DataTemplate;

                if (this.ViewModel != null)
                {
                    this.ViewModel.SelectedLanguageCommand = null;
                }
            }
            // For delay rows, this replaces the blocker set just above with the delay editor.
            if (e.Cell.Column.Index == COMMAND_COLUMN_INDEX &&
               e.Cell.Presenter.Row.DataItem is ButtonDelayAction)
            {
                e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DelayEditCellTemplate"] as DataTemplate;
            }
            if (e.Cell.Column.Index == EDIT_COLUMN_INDEX)
            {
                e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["EditButtonInactiveCellTemplate"] as DataTemplate;
            }
        }

        // Prevent starting a row edit with presences of edit in an existing row
        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Cancels the grid's own edit when the row item is an Activity whose Id equals the
            // tracked index, or equals 0 when no row is tracked.
            Activity activity = e.Row.DataItem as Activity;
            if (activity != null &&
                Convert.ToInt64(activity.Id.Value) == _edittedItem.FirstOrDefault())
            {
                e.Cancel = true;
            }
        }

        private void dataGrid_CommittingRowEdit(object sender, DataGridEditingRowEventArgs e)
        {
            // Vetoing the commit keeps the grid in edit mode on a row that has an invalid device
            // or command.
            if (!ValidateAndCommitChanges()) // Cancel commit request if the change is invalid
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validates the edited row and writes it back to the collection. Returns true when nothing
        /// is pending. Delay rows always commit and return true. A command row needs both a
        /// language command and a device with an Id; if either is missing it returns false, commits
        /// nothing, and the row stays in edit.
        /// </summary>
        private bool ValidateAndCommitChanges()
        {
            if (this.dataGrid == null || _edittedItem.Count <= 0)
            {
                return true;
            }

            ButtonCommandAction buttonCommandAction = null;
            int rowIndex = _edittedItem.FirstOrDefault();
            bool isValidation = true;
            // The row's data item is read through the device column cell; any column of the row
            // would give the same item.
            var contentItem = this.dataGrid.GetCell(rowIndex, DEVICE_COLUMN_INDEX).Row.DataItem;

            if (contentItem is ButtonDelayAction)
            {
                ButtonDelayAction buttonDelayAction = contentItem as ButtonDelayAction;
                // A delay of 0 is stored as 1: Delay 0 gives Duration 1, and Delay 5 gives
                // Duration 5.
                buttonDelayAction.Duration = this.ViewModel.Delay == 0 ? 1 : 
                    Convert.ToInt32(this.ViewModel.Delay);
                CommitChanges(rowIndex, buttonDelayAction);
            }
            else
            {
                // A new item is built rather than changing the existing one. Order and Id are
                // copied, so the replacement keeps its position number and identity.
                buttonCommandAction = new ButtonCommandAction();
                buttonCommandAction.Order = this.ViewModel.SequenceActions[rowIndex].Order;
                buttonCommandAction.Id = this.ViewModel.SequenceActions[rowIndex].Id;

                if (this.ViewModel.SelectedLanguageCommand != null)
                {
                    buttonCommandAction.CommandName = this.ViewModel.SelectedLanguageCommand.Name;
                }
                else
                {
                    isValidation = false;
                }
                
                if (this.ViewModel.SelectedDevice != null && this.ViewModel.SelectedDevice.Id != null)
                {
                    buttonCommandAction.DeviceId = this.ViewModel.SelectedDevice.Id;
                }
                else
                {
                    isValidation = false;
                }

                if (isValidation)
                {
                    CommitChanges(rowIndex, buttonCommandAction);
                }
            }

            return isValidation;
        }

        /// <summary>
        /// Replaces the item at rowIndex with the validated action. ResetRowForCommit runs first,
        /// so edit tracking and templates are gone before the collection changes.
        /// </summary>
        private void CommitChanges(int rowIndex, AbstractButtonAction buttonAction)
        {
            if (buttonAction == null)
            {
                return;
            }

            // Reset temporary ViewModel stuffs and white space templates
            ResetRowForCommit(rowIndex);

            if (buttonAction is ButtonCommandAction)    // validated command action
            {
                ButtonCommandAction buttonCommandAction = buttonAction as ButtonCommandAction;
                // The commit handler is detached during the remove and insert, so a row-edit
                // commit raised by the grid meanwhile does not run validation again.
                DetachGrid();
                this.ViewModel.SequenceActions.RemoveAt(rowIndex);
                this.ViewModel.SequenceActions.Insert(rowIndex, buttonCommandAction); // Workaround to prevent editting to propagate to preceding row
                AttachGrid();
            }
            else if (buttonAction is ButtonDelayAction) // validated delay action
            {
                ButtonDelayAction buttonDelayAction = buttonAction as ButtonDelayAction;
                DetachGrid();
                this.ViewModel.SequenceActions.RemoveAt(rowIndex);
                this.ViewModel.SequenceActions.Insert(rowIndex, buttonDelayAction); // Workaround to prevent editting to propagate to preceding row
                AttachGrid();
            }

            // Resume grid's ability in dadg and editing
            this.dataGrid.AllowRowDrag();
        }

        /// <summary>
        /// Ends editing of a row. It clears tracking, restores the view model's edit defaults (no
        /// device, no command, empty channel, delay 1), and removes the edit templates from the
        /// device, command and edit cells so they show default content again.
        /// </summary>
        private void ResetRowForCommit(int rowIndex)
        {
            _edittedItem.Clear();
            this.ViewModel.EdittedItem.Clear();

            if (this.ViewModel != null)
            {
                this.ViewModel.SelectedDevice = null;
                this.ViewModel.SelectedLanguageCommand = null;
                this.ViewModel.ChannelNumber = string.Empty;
                this.ViewModel.Delay = 1;
            }

            DataGridCell cell = null;

            cell = this.dataGrid.GetCell(rowIndex, DEVICE_COLUMN_INDEX);
            // The presenter can be null when the row is not currently displayed, in which case
            // there is no template to clear.
            if (cell.Presenter != null)
            {
                cell.Presenter.ContentTemplate = null;
            }

            cell = this.dataGrid.GetCell(rowIndex, COMMAND_COLUMN_INDEX);
            if (cell.Presenter != null)
            {
                cell.Presenter.ContentTemplate = null;
            }

            cell = this.dataGrid.GetCell(rowIndex, EDIT_COLUMN_INDEX);
            if (cell.Presenter != null)
            {
                cell.Presenter.ContentTemplate = null;
            }

            // The row-click commit handlers are no longer needed once no edit is pending.
            UntagAllRowMouseClicks();
        }

        /// <summary>
        /// AttachGrid and DetachGrid are used as a pair around the collection update in
        /// CommitChanges.
        /// </summary>
        private void AttachGrid()
        {
            this.dataGrid.CommittingRowEdit += new EventHandler<DataGridEditingRowEventArgs>(dataGrid_CommittingRowEdit);
        }

        private void DetachGrid()
        {
            this.dataGrid.CommittingRowEdit -= new EventHandler<DataGridEditingRowEventArgs>(dataGrid_CommittingRowEdit);
        }

        /// <summary>
        /// Rebuilds Order as ActionOrderSeed plus position plus one. For example, with seed 10 and
        /// three actions the orders become 11, 12 and 13.
        /// </summary>
        private void ResetActionSequenceOrder()
        {
            if (this.ViewModel == null || 
                this.ViewModel.SequenceActions == null)
            {
                return;
            }

            for (int i = this.ViewModel.ActionOrderSeed, iTo = this.ViewModel.ActionOrderSeed + this.ViewModel.SequenceActions.Count;
                i < iTo; ++i)
            {
                this.ViewModel.SequenceActions[i - this.ViewModel.ActionOrderSeed].Order = i + 1;
            }
        }

        /// <summary>
        /// Commits or discards the pending edit before a retention request. The edited index is
        /// saved first, because both the commit and the reset clear _edittedItem.
        /// </summary>
        private void InvalidatePendingChanges()
        {
            if (_edittedItem.Count > 0)
            {
                _retentionIndex = _edittedItem.FirstOrDefault();
            }
            // If the edit is invalid, that row is reset and removed.
            // ViewModel_RetainActionEditRequest then finds fewer rows than the saved index needs
            // and adds a fresh step instead.
            if (_edittedItem.Count > 0 &&
               !ValidateAndCommitChanges())
            {
                // remove the editing row if there are no valid changes
                int lastEditRowIndex = _edittedItem.FirstOrDefault();
                ResetRowForCommit(lastEditRowIndex);
                this.ViewModel.SequenceActions.RemoveAt(lastEditRowIndex);
                _edittedItem.Clear();
                this.ViewModel.EdittedItem.Clear();
            }
        }
        #endregion

        #region ViewModel Event Handling
        
        /// <summary>
        /// First half of a two-step exchange; ViewModel_RetainActionEditRequest is expected to
        /// follow.
        /// </summary>
        private void ViewModel_PrepareActionForRetentionRequest(object sender, EventArgs e)
        {
            InvalidatePendingChanges();
        }

        /// <summary>
        /// Reopens the retained row if it still exists. With 3 rows, index 2 is reopened; with 2
        /// rows, index 2 is gone and a default command step is added instead.
        /// </summary>
        private void ViewModel_RetainActionEditRequest(object sender, RetainActionEventArgs e)
        {
            if (_retentionIndex >= 0)
            {
                if (this.ViewModel.SequenceActions.Count >= (_retentionIndex + 1))
                {
                    this.dataGrid.LoadedCellPresenter -= new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
                    this.dataGrid.LoadedCellPresenter += new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
                    BeginRowEdit(_retentionIndex);
                }
                else
                {
                    AddStepOrDelay(false); // add default step
                }
             
                // From now on, newly loaded row presenters commit the pending edit when clicked.
                this.dataGrid.LoadedRowPresenter -= new EventHandler<DataGridRowEventArgs>(dataGrid_LoadedRowPresenter);
                this.dataGrid.LoadedRowPresenter += new EventHandler<DataGridRowEventArgs>(dataGrid_LoadedRowPresenter);
                // The retained index is used only once.
                _retentionIndex = -1;
            }

            // A language command carried by the event is selected for the reopened row, and
            // Duration is reset to 0.
            if (e.LanguageCommand != null) // indicates the device connect response is retained
            {
                this.ViewModel.SelectedLanguageCommand = e.LanguageCommand;
                this.ViewModel.Duration = 0; // reset duration
            }
        }

        /// <summary>
        /// Attaches the commit-on-click handler to each row presenter as it loads.
        /// UntagAllRowMouseClicks removes these handlers again.
        /// </summary>
        private void dataGrid_LoadedRowPresenter(object sender, DataGridRowEventArgs e)
        {
            if (e.Row != null && e.Row.Presenter != null)
            {
                e.Row.Presenter.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(Presenter_MouseLeftButtonDown);
            }
        }

        // cancel any editing that is in blank cell mode
        private void dataGrid_DropStarted(object sender, DragDropEventArgs e)
        {
            // The drop target is either a row presenter or a row header presenter, and in both
            // cases the target row is found from it.
            DataGridRowPresenter rowPresenter = e.DropTarget is DataGridRowPresenter ? (DataGridRowPresenter)e.DropTarget : ((DataGridRowHeaderPresenter)e.DropTarget).Row.Presenter;

            // Dropping onto the tracked edited row stops its tracking; its cell templates are not
            // reset here.
            if (_edittedItem.FirstOrDefault() == rowPresenter.Row.Index)
            {
                _edittedItem.Clear();
                this.ViewModel.EdittedItem.Clear();
            }
        }

        /// <summary>
        /// The drag reordered the items, so Order values are rebuilt to match the new positions.
        /// </summary>
        void dataGrid_DragDropDone(object sender, DragDropEventArgs e)
        {
            // Reset Action Sequence Order
            ResetActionSequenceOrder();
        }

        #endregion
        #region Custom events definition

        #region INotifyPropertyChanged / INotifyPropertyChanging Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by the ViewModel setter so that bindings on this control see the new view model.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged / INotifyPropertyChanging Members
        #endregion

    }
}
