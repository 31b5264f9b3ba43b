/*
 * Drives the add-device step where the user confirms the infrared action sequences that turn a
 * device on and off. On each state change, GetStoresAndDoInitialisation loads the temporary
 * device, its command and feature stores and the power feature. It then decides between discrete
 * on/off sequences and a single toggle sequence, strips hold actions, sorts by Order and binds two
 * drag-and-drop grids to the resulting collections. Grid collection and property events recompute
 * the Next-button flags. Next commits the grids, writes the chosen sequences back to the feature
 * store and publishes an update request whose callback finishes the flow. A teach request
 * navigates away and records the taught command name, which is applied after the commands reload
 * on return.
 */
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using System.Collections.Generic;
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// View model for the power-command confirmation screen; its state is rebuilt from the shared
    /// state list each time StateListChanged fires.
    /// </summary>
    public class ConfirmPowerCommandsViewModel : ViewModel
    {
        #region Data Members

        /// <summary>
        /// Feature store for the current device, looked up by device id; it is the write target in
        /// HandleNextAction and is passed back to the previous screen.
        /// </summary>
        protected UserFeatureStore m_UserFeatureStore;
        /// <summary>
        /// Command store used to load the device's commands and handed to both grids and to the
        /// teach-command screen.
        /// </summary>
        protected CommandStore m_CommandStore;
        /// <summary>
        /// Name of the command reported by the last TeachIrCompletedMessage; read after commands
        /// reload to preselect and forward the taught command.
        /// </summary>
        protected string m_TeachIrCompletedCommandName;
        private Data.Web.Device m_device;
        private bool m_IsNextButtonEnabled;
        /// <summary>
        /// In toggle mode this and the power-off flag are always true, so they only ever become
        /// false for discrete devices.
        /// </summary>
        private bool m_IsThereCommandForDiscretePowerOn;
        private bool m_IsThereCommandForDiscretePowerOff;
        private bool m_isDiscrete;
        private ObservableCollection<LanguageCommand> m_powerOnAndOffCommands;
        private PowerFeature m_devicePowerFeature;

        private DragDropActionsDataGridViewModel m_dragDropPowerOnActionsDataGridViewModel;
        private DragDropActionsDataGridViewModel m_dragDropPowerOffActionsDataGridViewModel;
        #endregion Data Members

        #region Properties
        public Data.Web.Device Device
        {
            get
            {
                return this.m_device;
            }
            private set
            {
                this.m_device = value;
                this.RaisePropertyChanged("Device");
            }
        }

        public bool IsNextButtonEnabled
        {
            get
            {
                return this.m_IsNextButtonEnabled;
            }

            set
            {
                this.m_IsNextButtonEnabled = value;
                this.RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        public bool IsThereCommandForDiscretePowerOn
        {
            get
            {
                return this.m_IsThereCommandForDiscretePowerOn;
            }

            set
            {
                this.m_IsThereCommandForDiscretePowerOn = value;
                this.RaisePropertyChanged("IsThereCommandForDiscretePowerOn");
            }
        }

        public bool IsThereCommandForDiscretePowerOff
        {
            get
            {
                return this.m_IsThereCommandForDiscretePowerOff;
            }

            set
            {
                this.m_IsThereCommandForDiscretePowerOff = value;
                this.RaisePropertyChanged("IsThereCommandForDiscretePowerOff");
            }
        }

        /// <summary>
        /// True when the power feature's type is discrete; this chooses between the on/off sequence
        /// pair and the toggle sequence throughout the class.
        /// </summary>
        public bool IsDiscrete
        {
            get
            {
                return m_isDiscrete;
            }

            set
            {
                if (m_isDiscrete != value)
                {
                    m_isDiscrete = value;
                    this.RaisePropertyChanged("IsDiscrete");
                }
            }
        }

        private string _powerOnCommandTitle = string.Empty;
        /// <summary>
        /// Heading for the first grid, which shows power-on actions in discrete mode and toggle
        /// actions otherwise.
        /// </summary>
        public string PowerOnCommandTitle
        {
            get { return _powerOnCommandTitle; }
            set
            {
                if (_powerOnCommandTitle != value)
                {
                    _powerOnCommandTitle = value;
                    this.RaisePropertyChanged("PowerOnCommandTitle");
                }
            }
        }

        /// <summary>
        /// Created lazily so DeviceCommandLoadCompleted can call Clear before any list exists;
        /// after a load the whole collection is replaced by the sorted command list.
        /// </summary>
        public ObservableCollection<LanguageCommand> PowerOnAndOffCommands
        {
            get
            {
                if (this.m_powerOnAndOffCommands == null)
                    this.m_powerOnAndOffCommands = new ObservableCollection<LanguageCommand>();
                return this.m_powerOnAndOffCommands;
            }
            private set
            {
                this.m_powerOnAndOffCommands = value;
                this.RaisePropertyChanged("PowerOnAndOffCommands");
            }
        }

        public PowerFeature DevicePowerFeature
        {
            get
            {
                return this.m_devicePowerFeature;
            }

            set
            {
                if (this.m_devicePowerFeature != value)
                {
                    this.m_devicePowerFeature = value;
                    this.RaisePropertyChanged("DevicePowerFeature");
                }
            }
        }

        /// <summary>
        /// Null until UpdateDependentViewModels runs during initialisation, so callers need
        /// StateListChanged to have run first.
        /// </summary>
        public DragDropActionsDataGridViewModel PowerOnActionsDataGridViewModel
        {

            get
            {
                return this.m_dragDropPowerOnActionsDataGridViewModel;
            }
        }
        public DragDropActionsDataGridViewModel PowerOffActionsDataGridViewModel
        {
            get
            {
                return this.m_dragDropPowerOffActionsDataGridViewModel;
            }
        }
        #endregion Properties

        #region Overriden Methods
        /// <summary>
        /// Initialisation must come first because the command load below depends on m_device and
        /// m_CommandStore, which are set there.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            this.GetStoresAndDoInitialisation();

            //If came from previous flow get available commands
            if (GlobalState.IsReturningUserFlow)
            {
                // The busy indicator stays up until the asynchronous load calls
                // DeviceCommandLoadCompleted, which hides it.
                UIStateHelper.ShowBusy();
                this.m_CommandStore.LoadStore(this.m_device.Id, this.DeviceCommandLoadCompleted);
            }
        }
        #endregion Overriden Methods

        #region Private Methods

        /// <summary>
        /// The order matters: filtering may swap in new collections, sorting reorders them in
        /// place, and only then are the grids bound to the final collections and the Next-button
        /// state computed from them.
        /// </summary>
        private void GetStoresAndDoInitialisation()
        {
            this.Device = DeviceOperationHelper.GetTempDeviceFromState();
            this.m_CommandStore = StoreFactory<CommandStore>.GetStore(this.m_device.Id, this.State);
            this.m_UserFeatureStore = StoreFactory<UserFeatureStore>.GetStore(this.m_device.Id, this.State);
            DevicePowerFeature = this.m_UserFeatureStore.PowerFeature;
            // Any power type other than discrete is handled as a toggle device.
            IsDiscrete = DevicePowerFeature.PowerTypeId.Equals(PowerType.Discrete);

            FilterActions();
            SortActions();
            UpdateDependentViewModels();
            this.PowerOnCommandTitle = IsDiscrete ? Resources.Tasks_Device_AddDevice_ConfirmPowerCommandsView.PowerOnCommandTitle : Resources.Tasks_Device_AddDevice_ConfirmPowerCommandsView.PowerToggleCommandTitle;
            ResetNextButtonState();
        }

        /// <summary>
        /// Marks every delay action with the delay type id and every other action with the press
        /// type id before saving; a null or empty collection is left alone. The list copy only
        /// snapshots the items, and the collection itself is not changed.
        /// </summary>
        private void SetActionIdBasedOnActionType(ObservableCollection<AbstractIRAction> actions)
        {
            if ((actions == null) || (actions.Count == 0))
            {
                return;
            }

            actions.ToList().ForEach(action =>
                {
                    action.ActionId = action is IRDelayAction ? Convert.ToInt16(IRActionType.Delay) : Convert.ToInt16(IRActionType.Press);
                });
        }

        #endregion Private methods

        #region Public Methods

        /// <summary>
        /// Suspends the UI until PowerFeatureUpdateCompleted resumes it. Grid edits are committed
        /// first so the collections hold the user's final sequences before they are copied into the
        /// store.
        /// </summary>
        public void HandleNextAction()
        {
            UIStateHelper.SuspendUI();
            PowerOnActionsDataGridViewModel.ValidateAndCommitChanges();

            if (IsDiscrete)
            {
                m_dragDropPowerOffActionsDataGridViewModel.ValidateAndCommitChanges();
                // A discrete device keeps only the on and off sequences, so the toggle sequence is
                // emptied.
                m_UserFeatureStore.PowerFeature.PowerToggleActions.Clear();

                SetActionIdBasedOnActionType(DevicePowerFeature.PowerOnActions);
                SetActionIdBasedOnActionType(DevicePowerFeature.PowerOffActions);

                this.m_UserFeatureStore.PowerFeature.PowerOnActions = DevicePowerFeature.PowerOnActions;
                this.m_UserFeatureStore.PowerFeature.PowerOffActions = DevicePowerFeature.PowerOffActions;
                // More than one action in either sequence marks the feature as having extra
                // actions; for example, PowerOn = [press, delay] gives a count of 2 and sets the
                // flag. This code only ever sets the flag to true.
                if (m_UserFeatureStore.PowerFeature.PowerOnActions.Count > 1 || m_UserFeatureStore.PowerFeature.PowerOffActions.Count > 1)
                {
                    m_UserFeatureStore.PowerFeature.HasAdditionalActions = true;
                }
            }
            else
            {
                // A toggle device keeps only the toggle sequence, so both discrete sequences are
                // emptied.
                m_UserFeatureStore.PowerFeature.PowerOnActions.Clear();
                m_UserFeatureStore.PowerFeature.PowerOffActions.Clear();

                SetActionIdBasedOnActionType(DevicePowerFeature.PowerToggleActions);

                this.m_UserFeatureStore.PowerFeature.PowerToggleActions = DevicePowerFeature.PowerToggleActions;
                if (m_UserFeatureStore.PowerFeature.PowerToggleActions.Count > 1)
                {
                    m_UserFeatureStore.PowerFeature.HasAdditionalActions = true;
                }
            }

            // The update request carries this screen's state and the "Power" action name; the
            // subscriber is expected to call PowerFeatureUpdateCompleted when it finishes.
            Messenger.Publish(new Calbelia.Harmony.Web.Library.Models.Messages.UpdateDeviceRequestMessage()
            {
                State = State,
                UpdateAction = "Power",
                CallBack = PowerFeatureUpdateCompleted
            });
        }

        /// <summary>
        /// In the integration flow the whole operation is ended; otherwise the screen navigates
        /// with the cancel action.
        /// </summary>
        public void HandleCancelAction()
        {
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Navigate("cancel");
            }
        }

        /// <summary>
        /// Commits pending grid edits (the off grid only in discrete mode) so the feature store
        /// passed under "temp/UserFeatureStore" reflects what the user entered before going back.
        /// </summary>
        public void HandlePreviousAction()
        {
            this.PowerOnActionsDataGridViewModel.ValidateAndCommitChanges();
            if (IsDiscrete)
            {
                this.PowerOffActionsDataGridViewModel.ValidateAndCommitChanges();
            }
            var state = new StateBase();
            state.SetState("temp/UserFeatureStore", this.m_UserFeatureStore);

            // Go to the previous screen with the data it needs
            this.Navigate("back", state);
        }


        /// <summary>
        /// A sequence is valid only if it contains a press action. Example: discrete mode with
        /// PowerOn = [press] and PowerOff = [delay] gives Next disabled, the on flag true and the
        /// off flag false. In toggle mode only the toggle sequence decides Next.
        /// </summary>
        private void ResetNextButtonState()
        {
            IsNextButtonEnabled = IsDiscrete ? ValidateActions(DevicePowerFeature.PowerOnActions) && ValidateActions(DevicePowerFeature.PowerOffActions) : ValidateActions(DevicePowerFeature.PowerToggleActions);
            IsThereCommandForDiscretePowerOn = IsDiscrete ? ValidateActions(DevicePowerFeature.PowerOnActions) : true;
            IsThereCommandForDiscretePowerOff = IsDiscrete ? ValidateActions(DevicePowerFeature.PowerOffActions) : true;
        }


        /// <summary>
        /// Validate the sequence
        /// </summary>
        /// <returns>Return true if the sequence is valid</returns>
        private bool ValidateActions(ObservableCollection<AbstractIRAction> actions)
        {
            // Returns true exactly when the collection holds at least one IRPressAction; delays
            // alone or an empty list fail. A non-null collection is expected.
            if (actions.Count == 0 || actions.Where(a => a is IRPressAction).Count() == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Private Methods
        // Sets the target command to learn
        private void TeachMissingCommand(string commandName)
        {
            // The teach screen reads a single-entry list from the global key, and
            // "temp/previousview" tells it which screen to return to.
            CommandToLearn cmdToLearn = new CommandToLearn() { Name = commandName };
            List<CommandToLearn> commandToTeach = new List<CommandToLearn>() { cmdToLearn };

            GlobalState.SetValue("temp/privateadddevice/commandToLearn", commandToTeach);

            this.State.Global.SetState("temp/previousview", "confirmpowercommands");
            // The subscription only records the taught name; the reload that uses it happens when
            // this screen is re-entered as a returning flow.
            Calbelia.Harmony.Web.Library.Common.Messenger.Subscribe<TeachIrCompletedMessage>(TeachCompleted);

            StateBase state = new StateBase();
            state.SetState("temp/CommandStore", this.m_CommandStore);

            // Navigate
            this.Navigate("teachcommand", state);
        }

         // Sets the taught command as the selected command
        private void SetTaughtCommandAsSelectedCommand(string commandName)
        {
            // PowerToggle and PowerOn both target the first grid because that grid shows the
            // toggle sequence in toggle mode; any other name is ignored. If the command is not
            // found, the selection is set to null.
            if (!string.IsNullOrEmpty(commandName))
            {
                LanguageCommand selectedCommand = GetCommandByName(commandName);
                switch (commandName)
                {
                    case "PowerToggle":
                    case "PowerOn":
                        this.PowerOnActionsDataGridViewModel.SelectedLanguageCommand = selectedCommand;
                        break;
                    case "PowerOff":
                        this.PowerOffActionsDataGridViewModel.SelectedLanguageCommand = selectedCommand;
                        break;
                }
            }
        }

        // Finds the language command by name
        private LanguageCommand GetCommandByName(string commandName)
        {
            // Uses an exact, case-sensitive name match and returns the first hit, or null for an
            // empty name or no match.
            if (!string.IsNullOrEmpty(commandName))
            {
                return this.PowerOnAndOffCommands
                    .Where(command => command.Name.Equals(commandName))
                    .FirstOrDefault();
            }
            return null;
        }

        // Sorts the power on and power off actions
        private void SortActions()
        {
            //Sort the power on actions based on IRaction order
            if (DevicePowerFeature.PowerOnActions != null && DevicePowerFeature.PowerOnActions.Count() > 0)
                SortActionByOrder(DevicePowerFeature.PowerOnActions);

            // Each sequence is sorted only when it exists and is non-empty.
            if (DevicePowerFeature.PowerOffActions != null && DevicePowerFeature.PowerOffActions.Count() > 0)
                SortActionByOrder(DevicePowerFeature.PowerOffActions);

            if (DevicePowerFeature.PowerToggleActions != null && DevicePowerFeature.PowerToggleActions.Count() > 0)
                SortActionByOrder(DevicePowerFeature.PowerToggleActions);
        }

        // Sorts the actions based on order
        private void SortActionByOrder(ObservableCollection<AbstractIRAction> actions)
        {
            // OrderBy is stable, so actions with equal Order keep their relative position. For
            // example, orders 3, 1, 2 become 1, 2, 3. The collection is cleared and refilled so
            // the same instance, and anything bound to it, is kept.
            var sortedActions = actions.OrderBy(poa => poa.Order).ToList();
            actions.Clear();
            foreach (var action in sortedActions)
            {
                actions.Add(action);
            }
        }

        // Updates the viewmodels that depend on data in viewmodel
        protected void UpdateDependentViewModels()
        {
            // The first grid edits either the power-on or the toggle sequence, depending on
            // IsDiscrete. It is given the same collection instance held in DevicePowerFeature, so
            // grid edits change the feature's sequences directly.
            m_dragDropPowerOnActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.Edit)
            {
                CommandStore = this.m_CommandStore,
                IRActions = IsDiscrete ? this.DevicePowerFeature.PowerOnActions : this.DevicePowerFeature.PowerToggleActions,
                SelectedDevice = this.Device,
                ColumnHeadersRequired = true,
                BlockIRActionValidation = true
            };
            // Each grid reports selection changes, sequence edits and teach requests back to this
            // view model, which recomputes the Next-button state or starts teaching.
            m_dragDropPowerOnActionsDataGridViewModel.PropertyChanged += m_dragDropPowerOnActionsDataGridViewModel_PropertyChanged;
            m_dragDropPowerOnActionsDataGridViewModel.IRActions.CollectionChanged += PowerOnIRActions_CollectionChanged;
            m_dragDropPowerOnActionsDataGridViewModel.TeachCommandRequested += m_dragDropPowerOnActionsDataGridViewModel_TeachCommandRequested;

            // The power-off grid is built and wired even in toggle mode; the code that reads it
            // checks IsDiscrete first, except in the teach-request handler.
            m_dragDropPowerOffActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.Edit)
            {
                CommandStore = this.m_CommandStore,
                IRActions = this.DevicePowerFeature.PowerOffActions,
                SelectedDevice = this.Device,
                ColumnHeadersRequired = true,
                BlockIRActionValidation = true
            };
            m_dragDropPowerOffActionsDataGridViewModel.PropertyChanged += m_dragDropPowerOffActionsDataGridViewModel_PropertyChanged;
            m_dragDropPowerOffActionsDataGridViewModel.IRActions.CollectionChanged += PowerOffIRActions_CollectionChanged;
            m_dragDropPowerOffActionsDataGridViewModel.TeachCommandRequested += m_dragDropPowerOffActionsDataGridViewModel_TeachCommandRequested;
        }

        // Filters the actions
        private void FilterActions()
        {
            // PowerOn Sequence
            if (DevicePowerFeature.PowerOnActions != null && DevicePowerFeature.PowerOnActions.Count() > 0)
                DevicePowerFeature.PowerOnActions = FilterIRHoldAction(DevicePowerFeature.PowerOnActions);
            //PowerOff Sequence
            if (DevicePowerFeature.PowerOffActions != null && DevicePowerFeature.PowerOffActions.Count() > 0)
                DevicePowerFeature.PowerOffActions = FilterIRHoldAction(DevicePowerFeature.PowerOffActions);

            // Each non-empty sequence may be replaced by a new filtered collection, which is why
            // filtering runs before the grids are bound.
            if (DevicePowerFeature.PowerToggleActions != null && DevicePowerFeature.PowerToggleActions.Count() > 0)
                DevicePowerFeature.PowerToggleActions = FilterIRHoldAction(DevicePowerFeature.PowerToggleActions);
        }
        //To hide all IRHoldaction from view
        private ObservableCollection<AbstractIRAction> FilterIRHoldAction(ObservableCollection<AbstractIRAction> actions)
        {
            //Filter Hold
            var irHoldActions = actions.OfType<IRHoldAction>();
            //when not action is there no filtering requried
            if (irHoldActions == null || irHoldActions.Count() == 0)
                return actions;

            // Returns the original collection when there is no hold action; otherwise it builds a
            // new collection without the holds, keeping order and null entries. For example,
            // [press, hold, delay] becomes [press, delay].
            ObservableCollection<AbstractIRAction> filteredActions = new ObservableCollection<AbstractIRAction>();
            foreach (AbstractIRAction action in actions)
            {
                if (action == null || !(action is IRHoldAction))
                    filteredActions.Add(action);
            }
            return filteredActions;
        }
        /// <summary>
        /// The call back method of PowerFeature update.
        /// </summary>
        protected void PowerFeatureUpdateCompleted(string data)
        {
            // Ends the suspension started in HandleNextAction before leaving the screen.
            UIStateHelper.ResumeUI();

            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                // Flask integration final step ends with termination
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                this.Navigate("finish");
            }
        }

        // Handles the teach command message
        public void TeachCompleted(TeachIrCompletedMessage message)
        {
            // Only stores the name; it is not applied until DeviceCommandLoadCompleted runs.
            this.m_TeachIrCompletedCommandName = message.CommandsName;
        }

        // IRActions collection changed on Power On
        private void PowerOnIRActions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first added item is checked. A delay, or a press that already has a command
            // name, triggers a recompute; a press with no command waits for the
            // SelectedLanguageCommand change. Removals always recompute, and other actions such as
            // Reset or Move are ignored.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count > 0)
            {
                // Validate Valid dropping on IR action
                // Disabling the save button if an invalid action item dropped in dataGrid
                if ((e.NewItems[0] is IRDelayAction) || (e.NewItems[0] is IRPressAction && !string.IsNullOrEmpty((e.NewItems[0] as IRPressAction).IRCommandName)))
                {
                    ResetNextButtonState();
                }

            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                ResetNextButtonState();
            }

        }

        // IRActions collection changed on Power Off
        private void PowerOffIRActions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Same rules as the power-on handler, applied to the power-off sequence.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count > 0)
            {
                // Validate Valid dropping on IR action
                // Disabling the save button if an invalid action item dropped in dataGrid
                if ((e.NewItems[0] is IRDelayAction) || (e.NewItems[0] is IRPressAction && !string.IsNullOrEmpty((e.NewItems[0] as IRPressAction).IRCommandName)))
                {
                    ResetNextButtonState();
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// A command chosen in the off grid can make a press action valid or invalid, so the flags
        /// are recomputed.
        /// </summary>
        private void m_dragDropPowerOffActionsDataGridViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedLanguageCommand"))
            {
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// A command chosen in the on or toggle grid can make a press action valid or invalid, so
        /// the flags are recomputed.
        /// </summary>
        private void m_dragDropPowerOnActionsDataGridViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedLanguageCommand"))
            {
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// Runs after the returning-flow reload. It hides the busy indicator, rebuilds the sorted
        /// command list and attaches it to the device, then announces the change with
        /// UpdateIRActionMessage. After that it selects the taught command, recomputes the flags
        /// and forwards the command to the grids.
        /// </summary>
        protected void DeviceCommandLoadCompleted()
        {
            UIStateHelper.HideBusy();

            // This clears the old collection instance before a new one replaces it, so anything
            // still bound to the old list sees it emptied.
            this.PowerOnAndOffCommands.Clear();
            this.PowerOnAndOffCommands = CommonInputsHelper.SortCommands(this.m_CommandStore.GetCommands(), this.State);

            if (this.Device != null)
            {
                this.Device.LanguageCommands = PowerOnAndOffCommands;
            }

            Messenger.Publish(new UpdateIRActionMessage());
            SetTaughtCommandAsSelectedCommand(m_TeachIrCompletedCommandName);
            ResetNextButtonState();

            HandleTeachCompleted();

        }

        protected void HandleTeachCompleted()
        {
            // Each grid receives the taught command, or null when no name was recorded or none
            // matches; the off grid is told only in discrete mode.
            this.PowerOnActionsDataGridViewModel.HandleTeachCompleted(!string.IsNullOrEmpty(this.m_TeachIrCompletedCommandName) ? GetCommandByName(this.m_TeachIrCompletedCommandName) : null);
            if (IsDiscrete)
            {
                this.PowerOffActionsDataGridViewModel.HandleTeachCompleted(!string.IsNullOrEmpty(this.m_TeachIrCompletedCommandName) ? GetCommandByName(this.m_TeachIrCompletedCommandName) : null);
            }
        }

        /// <summary>
        /// The other grid's edits are committed first, and in discrete mode the power-off grid is
        /// then asked to keep its action, so its work survives the trip to the teach screen. Toggle
        /// mode teaches the toggle command instead.
        /// </summary>
        void m_dragDropPowerOnActionsDataGridViewModel_TeachCommandRequested(object sender, EventArgs e)
        {
            PowerOffActionsDataGridViewModel.ValidateAndCommitChanges();
            if (IsDiscrete)
            {
                TeachMissingCommand("PowerOn");
                if (PowerOffActionsDataGridViewModel != null)
                {
                    this.PowerOffActionsDataGridViewModel.PrepareActionForRetention();
                }
            }
            else
            {
                TeachMissingCommand("PowerToggle");
            }
        }

        /// <summary>
        /// Mirror of the power-on handler: commits the power-on grid, requests the PowerOff command
        /// and asks the power-on grid to keep its action.
        /// </summary>
        void m_dragDropPowerOffActionsDataGridViewModel_TeachCommandRequested(object sender, EventArgs e)
        {
            PowerOnActionsDataGridViewModel.ValidateAndCommitChanges();
            TeachMissingCommand("PowerOff");
            if (PowerOnActionsDataGridViewModel != null)
            {
                this.PowerOnActionsDataGridViewModel.PrepareActionForRetention();
            }
        }
        #endregion

    }
}
