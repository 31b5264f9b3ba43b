using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight.DataGrid;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid
{
    /// <summary>
    /// The grid of an activity's actions (the steps of its start or its end): its view model's Actions with their
    /// order, device, kind and value. A step (a device's command) or a delay added is edited in its row and
    /// committed when the next one is added or the view model asks (ValidateAndCommitChanges); a step left with no
    /// device or command is dropped then.
    /// </summary>
    public partial class DragDropActionsDataGrid : UserControl
    {
        /// <summary>
        /// These indices must match the column order declared in the XAML.
        /// </summary>
        public const int ORDER_COLUMN_INDEX = 0;
        public const int DEVICE_COLUMN_INDEX = 1;
        public const int VALUE_COLUMN_INDEX = 3;

        private DragDropActionsDataGridViewModel viewModel;

        /// <summary>
        /// The index of the row being edited; -1 when none is.
        /// </summary>
        private int _edittedRow = -1;

        public DragDropActionsDataGrid()
        {
            InitializeComponent();

            this.dataGrid.LoadedCellPresenter += new EventHandler<DataGridCellEventArgs>(dataGrid_LoadedCellPresenter);
        }

        public DragDropActionsDataGridViewModel ViewModel
        {
            get { return this.viewModel; }
            set
            {
                if (this.viewModel != null)
                {
                    this.viewModel.PropertyChanged -= new PropertyChangedEventHandler(ViewModel_PropertyChanged);
                    this.viewModel.UpdatePendingChanges -= new EventHandler<UpdateChangesEventArgs>(ViewModel_UpdatePendingChanges);
                }

                this.viewModel = value;
                this.DataContext = value;
                _edittedRow = -1;

                if (value != null)
                {
                    value.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
                    value.UpdatePendingChanges += new EventHandler<UpdateChangesEventArgs>(ViewModel_UpdatePendingChanges);
                    this.dataGrid.HeadersVisibility = value.ColumnHeadersRequired ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.Row;
                }
            }
        }

        /// <summary>
        /// Adds a step or a delay at the end, in edit; the row being edited is committed first, and stays in edit
        /// when it can't be.
        /// </summary>
        public void AddStepOrDelay(bool isDelay)
        {
            if (_edittedRow >= 0 && !ValidateAndCommitChanges())
            {
                return;
            }

            this.ViewModel.SelectedDevice = null;
            this.ViewModel.SelectedLanguageCommand = null;
            this.ViewModel.Delay = 1;
            _edittedRow = this.ViewModel.Actions.Count;
            this.ViewModel.Actions.Add(isDelay ? (AbstractActivityAction)new DelayActivityAction() : new CommandActivityAction());
            ResetActionSequenceOrder();
            this.dataGrid.DenyRowDrag();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new seed shifts every step's order.
            if (e.PropertyName == "ActionOrderSeed")
            {
                ResetActionSequenceOrder();
            }
            else if (e.PropertyName == "SelectedDevice" && _edittedRow >= 0)
            {
                // The command list of the row being edited is made again with the picked device's commands.
                DataGridCell cell = this.dataGrid.GetCell(_edittedRow, VALUE_COLUMN_INDEX);
                if (cell != null && cell.Presenter != null && !(cell.Row.DataItem is DelayActivityAction))
                {
                    cell.Presenter.ContentTemplate = null;
                    cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["CommandValueEditCellTemplate"] as DataTemplate;
                }
            }
        }

        private void ViewModel_UpdatePendingChanges(object sender, UpdateChangesEventArgs e)
        {
            if (_edittedRow >= 0 && !ValidateAndCommitChanges())
            {
                int rowIndex = _edittedRow;
                _edittedRow = -1;
                this.ViewModel.Actions.RemoveAt(rowIndex);
                ResetActionSequenceOrder();
                this.dataGrid.AllowRowDrag();
            }
        }

        /// <summary>
        /// The row being edited gets the device and command lists (a step) or the delay's seconds (a delay).
        /// </summary>
        private void dataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            if (_edittedRow < 0 || e.Cell.Presenter.Row.Index != _edittedRow)
            {
                return;
            }

            bool isDelay = e.Cell.Presenter.Row.DataItem is DelayActivityAction;
            if (e.Cell.Column.Index == DEVICE_COLUMN_INDEX && !isDelay)
            {
                e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources["DeviceEditCellTemplate"] as DataTemplate;
            }
            else if (e.Cell.Column.Index == VALUE_COLUMN_INDEX)
            {
                e.Cell.Presenter.ContentTemplate = this.LayoutRoot.Resources[isDelay ? "DelayEditCellTemplate" : "CommandValueEditCellTemplate"] as DataTemplate;
            }
        }

        /// <summary>
        /// Puts the edited values on the row's action: a delay of its seconds, or the picked device's picked command;
        /// false, and the row still in edit, when a step lacks either.
        /// </summary>
        private bool ValidateAndCommitChanges()
        {
            if (_edittedRow < 0)
            {
                return true;
            }

            AbstractActivityAction edited = this.ViewModel.Actions[_edittedRow];
            AbstractActivityAction action;
            if (edited is DelayActivityAction)
            {
                action = new DelayActivityAction { Duration = this.ViewModel.Delay == 0 ? 1 : Convert.ToInt32(this.ViewModel.Delay) };
            }
            else if (this.ViewModel.SelectedDevice != null && this.ViewModel.SelectedDevice.Id != null && this.ViewModel.SelectedLanguageCommand != null)
            {
                action = new CommandActivityAction { DeviceId = this.ViewModel.SelectedDevice.Id, CommandName = this.ViewModel.SelectedLanguageCommand.Name };
            }
            else
            {
                return false;
            }

            action.Id = edited.Id;
            action.ActionOrder = edited.ActionOrder;
            int rowIndex = _edittedRow;
            _edittedRow = -1;
            this.ViewModel.Actions[rowIndex] = action;
            this.dataGrid.AllowRowDrag();
            return true;
        }

        /// <summary>
        /// Numbers the steps from one after the view model's seed, in their order.
        /// </summary>
        private void ResetActionSequenceOrder()
        {
            if (this.ViewModel == null || this.ViewModel.Actions == null)
            {
                return;
            }

            for (int i = 0; i < this.ViewModel.Actions.Count; i++)
            {
                this.ViewModel.Actions[i].ActionOrder = this.ViewModel.ActionOrderSeed + i + 1;
            }
        }
    }
}
