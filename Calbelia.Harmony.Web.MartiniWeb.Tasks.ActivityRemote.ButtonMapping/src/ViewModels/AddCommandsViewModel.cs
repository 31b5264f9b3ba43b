/*
 * Lets the user pick commands to add to soft remote buttons, for a single device or for one device
 * of an activity. When the state list changes, the item stored under
 * "temp/buttoncustomizationselecteditem" decides the path: a Device loads its own commands, while
 * an Activity first collects its participating devices that have a known role. Commands load
 * asynchronously through a CommandStore, and the completion callback filters them, marks those
 * already on "temp/lcdbuttons" and exposes the unmapped ones as Commands. OK passes the picked
 * AddToDisplayList items on as "lcdcommands". The teach flow subscribes to
 * TeachIrCompletedMessage, saves the store and inserts newly learned commands at the top of the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    public class AddCommandsViewModel : ViewModel
    {
        #region Members
        /// <summary>
        /// Replaced on every LoadCommandStore call, so a load must have happened before
        /// LoadCommandsCompleted, teaching or saving use it.
        /// </summary>
        protected CommandStore m_CommandStore;
        private object m_item;
        /// <summary>
        /// Full command list, mapped ones included; Commands wraps only its unmapped subset.
        /// </summary>
        protected ObservableCollection<LanguageCommand> languageCommands;
        /// <summary>
        /// Set on the activity path and reset to null on the device path.
        /// </summary>
        private Activity m_Activity;
        #endregion

        #region Properties

        private ObservableCollection<DragInputBase> m_commands;
        /// <summary>
        /// Null until the first load completes. DeviceStateListChanged treats null as "load
        /// needed", and cancel and OK reset it to null so the next visit reloads.
        /// </summary>
        public ObservableCollection<DragInputBase> Commands
        {
            get
            {
                return m_commands;
            }
            set
            {
                m_commands = value;
                RaisePropertyChanged("Commands");
            }
        }

        private bool m_AddOrFixEnabled;
        public bool AddOrFixEnabled
        {
            get
            {
                return m_AddOrFixEnabled;
            }
            set
            {
                m_AddOrFixEnabled = value;
                RaisePropertyChanged("AddOrFixEnabled");
            }
        }

        private bool m_OkEnabled;
        public bool OkEnabled
        {
            get
            {
                return m_OkEnabled;
            }
            set
            {
                m_OkEnabled = value;
                RaisePropertyChanged("OkEnabled");
            }
        }

        private ObservableCollection<DragInputBase> m_addToDisplayList;
        /// <summary>
        /// Holds the commands the user chose to add. It is created in the constructor, and OK
        /// converts each item's ItemSource back to a LanguageCommand.
        /// </summary>
        public ObservableCollection<DragInputBase> AddToDisplayList
        {
            get
            {
                return m_addToDisplayList;
            }
            set
            {
                m_addToDisplayList = value;
                RaisePropertyChanged("AddToDisplayList");
            }
        }

        private ObservableCollection<Device> m_ActivityDevices;
        /// <summary>
        /// Created lazily so IsActivityTipVisible and ActivityStateListChanged can use it without a
        /// null check.
        /// </summary>
        public ObservableCollection<Device> ActivityDevices
        {
            get
            {
                if (m_ActivityDevices == null)
                {
                    m_ActivityDevices = new ObservableCollection<Device>();
                }

                return m_ActivityDevices;
            }
            set
            {
                m_ActivityDevices = value;
                RaisePropertyChanged("ActivityDevices");
            }
        }

        private Device m_SelectedDevice;
        public Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        public bool IsActivityView
        {
            get
            {
                // Reads global state on each call rather than using m_item.
                return GlobalState.GetValue<object>("temp/buttoncustomizationselecteditem") is Activity;
            }
        }

        public bool IsActivityTipVisible
        {
            get
            {
                // True only for an activity with more than one device: two devices give true, one
                // gives false.
                return IsActivityView && ActivityDevices.Count > 1;
            }
        }

        #endregion Properties

        #region ctor
        public AddCommandsViewModel()
        {
            AddToDisplayList = new ObservableCollection<DragInputBase>();
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// For an activity with no selected device, both buttons stay disabled until
        /// DeviceSelectionChanged enables them. For an activity with a device already selected, the
        /// flags are left as they were.
        /// </summary>
        protected override void Activating()
        {
            base.Activating();

            m_item = GlobalState.GetValue<object>("temp/buttoncustomizationselecteditem");
            if (m_item is Activity)
            {
                if (SelectedDevice == null)
                {
                    AddOrFixEnabled = false;
                    OkEnabled = false;
                }
            }
            else
            {
                AddOrFixEnabled = true;
                OkEnabled = true;
            }
        }

        /// <summary>
        /// Listens to the change in the state list
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // Drops any subscription made by TeachButton_Click, so later teach completions are
            // ignored until it subscribes again.
            Messenger.Unsubscribe<TeachIrCompletedMessage>(TeachIrCompleted);
                    
            m_item = GlobalState.GetValue<object>("temp/buttoncustomizationselecteditem");
            // Device is checked first. A value that is neither a Device nor an Activity does
            // nothing.
            if (m_item is Device)
            {
                DeviceStateListChanged(m_item);
                return;
            }
            if (m_item is Activity)
            {
                ActivityStateListChanged(m_item);
            }
        }
        #endregion

        #region Private Methods

        private void ActivityStateListChanged(object item)
        {
            // The device list is rebuilt only when nothing is selected, so an existing selection
            // survives. DeviceSelectionChanged still runs in both cases.
            if (SelectedDevice == null)
            {
                ActivityDevices.Clear();
                m_Activity = item as Activity;
                foreach (long deviceId in m_Activity.ParticipatingDeviceIds)
                {
                    Device device = new Device();
                    device = GlobalState.Account.GetDeviceById(deviceId);
                    if (device != null)
                    {
                        // A device is kept only if at least one role with a type other than
                        // Unknown refers to its id. A device whose only role is Unknown is left
                        // out.
                        if (m_Activity.Roles.Where(role => role.GetRoleType() != ActivityRole.Unknown && (long)role.DeviceId.Value == deviceId).ToList().Count > 0)
                        {
                            ActivityDevices.Add(device);
                        }
                    }
                }
            }

            DeviceSelectionChanged();
        }

        private void DeviceStateListChanged(object item)
        {
            SelectedDevice = item as Device;
            m_Activity = null;
            // First visit: load the store for this one id. Later visits only recompute IsMapped on
            // the existing commands; Commands itself is not rebuilt.
            if (Commands == null)
            {
                UIStateHelper.ShowBusy();
                ObservableCollection<DeviceId> abstractIds = new ObservableCollection<DeviceId>();
                abstractIds.Add(SelectedDevice.Id);
                LoadCommandStore(abstractIds, LoadCommandsCompleted);
            }
            else
            {
                UpdateMappedCommands();
            }
        }
        
        /// <summary>
        /// Loads commands for every device in ActivityDevices, not just the selected one.
        /// LoadCommandsCompleted then initializes the store for SelectedDevice.Id. With no
        /// selection nothing happens and the buttons keep their state.
        /// </summary>
        public void DeviceSelectionChanged()
        {
            if (SelectedDevice != null)
            {
                AddOrFixEnabled = true;
                OkEnabled = true;
                UIStateHelper.ShowBusy();
                ObservableCollection<DeviceId> _abstractIds = new ObservableCollection<DeviceId>();
                foreach (Device device in ActivityDevices)
                {
                    _abstractIds.Add(device.Id);
                }

                LoadCommandStore(_abstractIds, LoadCommandsCompleted);
            }
        }

        private void LoadCommandStore(ObservableCollection<DeviceId> abstractIds, Action<ResponseData> callback)
        {
            // A store is fetched from the factory for this view model's State on every load.
            m_CommandStore = StoreFactory<CommandStore>.GetStore(this.State);
            m_CommandStore.LoadStore(abstractIds, callback);
        }

        /// <summary>
        /// The order matters. It hides the busy indicator, initializes the store for the selected
        /// device, fetches the commands, and drops unlearned duplicates of learned ones. Then it
        /// removes Bluetooth4 commands and marks mapped ones before LoadCommands, because
        /// LoadCommands filters on IsMapped.
        /// </summary>
        protected void LoadCommandsCompleted(ResponseData data)
        {
            UIStateHelper.HideBusy();
            m_CommandStore.IntializeStore(SelectedDevice.Id);
            languageCommands = m_CommandStore.GetCommands();
            RemoveDuplicateLanguageCommands(languageCommands);
            if (languageCommands != null)
            {
                // The matches are collected first because removing items from an
                // ObservableCollection while enumerating it throws InvalidOperationException.
                List<LanguageCommand> commandsToRemove = new List<LanguageCommand>();
                foreach (var command in languageCommands)
                {
                    if (command.TransportType == TransportType.Bluetooth4)
                    {
                        commandsToRemove.Add(command);
                    }
                }

                foreach (var command in commandsToRemove)
                {
                    languageCommands.Remove(command);
                }
            }

            UpdateMappedCommands();
            Commands = LoadCommands(languageCommands);
        }

        private void UpdateMappedCommands()
        {
            // A command counts as mapped when some button's action has the same command name and
            // device id. For example, a button bound to "Mute" on device 7 marks device 7's "Mute"
            // as mapped.
            ObservableCollection<SoftRemoteButton> buttons = this.State.Interaction.GetState<ObservableCollection<SoftRemoteButton>>("temp/lcdbuttons");
            if (buttons != null && languageCommands != null)
            {
                foreach (var languageCommand in languageCommands)
                {
                    SoftRemoteButton buttonItem = buttons.Where(item => item.ButtonAction != null && (item.ButtonAction as ButtonCommandAction).CommandName.Equals(languageCommand.Name) && (item.ButtonAction as ButtonCommandAction).DeviceId.Equals(languageCommand.DeviceId)).FirstOrDefault();
                    // Every command's flag is recomputed, so a command no longer on any button
                    // goes back to unmapped.
                    languageCommand.IsMapped = buttonItem != null;
                }
            }
        }

        /// <summary>
        /// A learned command is skipped if any existing command has its name, whatever its device.
        /// New ones get SelectedDevice.Id and go to index 0 of both languageCommands and Commands,
        /// so Commands must already be loaded.
        /// </summary>
        protected void UpdateNewTaughtCommands()
        {
            ObservableCollection<LearnedCommand> newTaughtCommands = m_CommandStore.GetLearnedCommands();
            if (newTaughtCommands != null && newTaughtCommands.Count > 0)
            {
                foreach (LearnedCommand command in newTaughtCommands)
                {
                    if (languageCommands.Where(item => item.Name.Equals(command.Name)).FirstOrDefault() == null)
                    {
                        LanguageCommand _newLanguageCommand = new LanguageCommand() { Name = command.Name, DeviceId = SelectedDevice.Id };
                        languageCommands.Insert(0, _newLanguageCommand);
                        InsertItemOnTopOfList(_newLanguageCommand);                        
                    }
                }
            }
        }

        private void InsertItemOnTopOfList(LanguageCommand languageCommand)
        {
            // The command's Name is used for the label here, whereas LoadCommands uses
            // DisplayName.
            Commands.Insert(0, new DragInputBase() { Name = languageCommand.Name, ItemSource =  languageCommand});
        }

        /// <summary>
        /// Returns null for null input. Mapped commands are excluded, so only unassigned commands
        /// are offered.
        /// </summary>
        protected ObservableCollection<DragInputBase> LoadCommands(ObservableCollection<LanguageCommand> languageCommands)
        {
            ObservableCollection<DragInputBase> commands = null;
            if (languageCommands != null)
            {
                commands = new ObservableCollection<DragInputBase>();
                foreach (LanguageCommand command in languageCommands)
                {
                    if (!command.IsMapped)
                    {
                        commands.Add(new DragInputBase() { Name = command.DisplayName, ItemSource = command });
                    }
                }
            }
            return commands;
        }

        private void ClearAddToDisplayList()
        {
            if(AddToDisplayList != null)
            {
                AddToDisplayList.Clear();
            }
        }
       
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Clears the picks and the selection, and resets Commands so the next visit reloads from
        /// the store.
        /// </summary>
        public void HandleCancelClick()
        {
            this.ClearAddToDisplayList();
            SelectedDevice = null;
            Commands = null;
            this.Navigate("cancel");
        }

        public void HandleOkClick()
        {
            StateBase state = new StateBase();
            // The picks are converted before ClearAddToDisplayList empties that collection.
            state.SetState<ObservableCollection<LanguageCommand>>("lcdcommands", this.ConvertToLanguageCommands(AddToDisplayList));
            this.ClearAddToDisplayList();
            SelectedDevice = null;
            Commands = null;
            this.Navigate("ok", state);
        }

        protected ObservableCollection<LanguageCommand> ConvertToLanguageCommands(ObservableCollection<DragInputBase> commands)
        {
            ObservableCollection<LanguageCommand> lstLanguageCommands = new ObservableCollection<LanguageCommand>();
            if (commands != null)
            {
                foreach (var command in commands)
                {
                    // Every DragInputBase built in this class carries a LanguageCommand as
                    // ItemSource, which this cast relies on.
                    lstLanguageCommands.Add((LanguageCommand)command.ItemSource);
                }
            }
            return lstLanguageCommands;
        }

        public void TeachButton_Click()
        {
            // Publishes the selected device for the teach view before navigating to it.
            GlobalState.SetValue<Device>("/temp/selectedDevice", SelectedDevice);
            Messenger.Subscribe<TeachIrCompletedMessage>(TeachIrCompleted);
            this.Navigate("teach");
        }

        public void TeachIrCompleted(TeachIrCompletedMessage message)
        {
            // Acts only when Status is "success" and Sender is "successview". Any other message is
            // ignored and the subscription stays.
            if (message.Status != null && message.Status.Equals("success") && message.Sender != null && message.Sender.Equals("successview"))
            {
                SaveTaughtCommands();
            }
        }

        private void SaveTaughtCommands()
        {
            UIStateHelper.ShowBusy();
            m_CommandStore.Save(SaveCompleted);
        }

        /// <summary>
        /// Unsubscribes first, then merges the learned commands into the lists, and only afterwards
        /// calls ClearLearnedCommands on the store.
        /// </summary>
        public void SaveCompleted(ResponseData responseData)
        {
            Messenger.Unsubscribe<TeachIrCompletedMessage>(TeachIrCompleted);            
            UIStateHelper.HideBusy();
            UpdateNewTaughtCommands();
            m_CommandStore.ClearLearnedCommands();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns true only if the list has an entry with the same Name whose LanguageCommand has
        /// the same DeviceId. For example, "Play" on device 2 does not match "Play" on device 4.
        /// Either argument being null gives false.
        /// </summary>
        public bool CheckIfCommandAlreadyExistsInTheList(DragInputBase commandToCheck, ObservableCollection<DragInputBase> commandList)
        {
            if (commandList == null || commandToCheck == null)
            {
                return false;
            }
            if (commandList.Where(input => input.Name.Equals(commandToCheck.Name) && HasSameDeviceId(commandToCheck.ItemSource, input.ItemSource)).Count() <= 0)
            {
                return false;
            }

            return true;
        }

        private static bool HasSameDeviceId(object itemSource1, object itemSource2)
        {
            // Both ItemSources must be LanguageCommand instances.
            return (itemSource2 as LanguageCommand).DeviceId.Equals((itemSource1 as LanguageCommand).DeviceId);
        }

        /// <summary>
        /// For each learned command, removes the first unlearned command with the same name and
        /// device id. For example, a learned "Power" for device 3 removes the built-in "Power" for
        /// device 3 and leaves "Power" on other devices alone.
        /// </summary>
        private void RemoveDuplicateLanguageCommands(ObservableCollection<LanguageCommand> languageCommands)
        {
            if (null != languageCommands && languageCommands.Count > 0)
            {
                List<LanguageCommand> learnedCommands = languageCommands.Where(langCommand => langCommand.IsLearned).ToList(); 
                if (null != learnedCommands && learnedCommands.Count > 0)
                {
                    learnedCommands.ForEach(command =>
                    {
                        LanguageCommand result = languageCommands.Where(cmd => !cmd.IsLearned && cmd.Name.Equals(command.Name) && cmd.DeviceId.Equals(command.DeviceId)).FirstOrDefault();
                        if (null != result)
                        {
                            languageCommands.Remove(result);
                        }
                    });
                }
            }
        }

        #endregion
    }
}
