namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using ActivityManager = Calbelia.Harmony.Web.Data.Web.ActivityManager;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Ninject.Core;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.Models.Messages;
    using System.Linq;

    /// <summary>
    /// TeachCommandViewModel Class
    /// </summary>
    public class TeachCommandViewModel : ViewModel
    {
        /// <summary>
        /// Private variable to holf device commandstore.
        /// </summary>
        private CommandStore m_CommandStore;

        /// <summary>
        /// Private variable to indicate whether teach command is for private device
        /// </summary>
        private bool m_IsPrivateTeach;

        /// <summary>
        /// Private variable to indicate whether is learned command 
        /// </summary>
        private bool m_IsNewLearnedCommand;

        /// <summary>
        /// Private variable to indicate whether options visiable
        /// </summary>
        private bool m_IsOptionsVisible;

        /// <summary>
        /// Private variable to indicate teachagain option
        /// </summary>
        private bool m_IsTeachAgain;

        /// <summary>
        /// Private variable to indicate remove option
        /// </summary>
        private bool m_IsRemove;

        /// <summary>
        /// Private variable to indicate restore option
        /// </summary>
        private bool m_IsRestore;

        /// <summary>
        /// Private variable to indicate command name 
        /// </summary>
        private string m_CommandName;

        /// <summary>
        /// Private variable to hold the commands collection 
        /// </summary>
        private ObservableCollection<LanguageCommand> m_Commands;

        /// <summary>
        /// Private variable to hold next button enabling value 
        /// </summary>
        private bool m_isNextButtonEnable;

        /// <summary>
        /// Private variable to hold selected option value
        /// </summary>
        private LanguageCommand m_selectedCommand;

        /// <summary>
        /// Private variable to hold select teach option value 
        /// </summary>
        private bool m_selectTeachOption;

        /// <summary>
        /// Private variable to hold select existing option value 
        /// </summary>
        private bool m_selectExistingOption;

        /// <summary>
        /// Private variable to hold Device power feature value 
        /// </summary>
        private PowerFeature m_devicePowerFeature;

        /// <summary>
        /// Private variable to hold Device input feature value 
        /// </summary>
        private InputFeature m_deviceInputFeature;

        /// <summary>
        /// Private variable to hold Cchannel tuning feature value 
        /// </summary>
        private ChannelTuningFeature m_ChannelTuningFeature;

        /// <summary>
        /// Private variable to hold the collection of type Activity 
        /// </summary>
        private IEnumerable<Activity> m_activitiesWithSelectedDevice;
        
        /// <summary>
        /// Gets or sets CommandStore property.
        /// </summary>
        public CommandStore CommandStore 
        {
            get
            {
                return m_CommandStore;
            }

            set
            {
                m_CommandStore = value;
            }
        }

        /// <summary>
        /// Gets or sets ButtonMappingStore property.
        /// </summary>
        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// Gets or sets FeatureManager property.
        /// </summary>
        [Inject]
        public IWebUserFeatureManager FeatureManager { get; set; }
        
        /// <summary>
        /// Gets or sets DeviceInfo property.
        /// </summary>
        public Device DeviceInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsPrivateTeach property.
        /// </summary>
        public bool IsPrivateTeach
        {
            get
            {
                return m_IsPrivateTeach;
            }

            set
            {
                m_IsPrivateTeach = value;
                RaisePropertyChanged("IsPrivateTeach");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsNewLearnedCommand property.
        /// </summary>
        public bool IsNewLearnedCommand
        {
            get
            {
                return m_IsNewLearnedCommand;
            }

            set
            {
                m_IsNewLearnedCommand = value;
                RaisePropertyChanged("IsNewLearnedCommand");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsOptionsVisible property.
        /// </summary>
        public bool IsOptionsVisible
        {
            get
            {
                return m_IsOptionsVisible;
            }

            set
            {
                m_IsOptionsVisible = value;
                RaisePropertyChanged("IsOptionsVisible");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsTeachAgain property.
        /// </summary>
        public bool IsTeachAgain
        {
            get
            {
                return m_IsTeachAgain;
            }

            set
            {
                m_IsTeachAgain = value;
                RaisePropertyChanged("IsTeachAgain");
                // Changing the teach again, remove or restore choice re-evaluates the Next button.
                SetNextButtonEnableOrDisable();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsRemove property.
        /// </summary>
        public bool IsRemove
        {
            get
            {
                return m_IsRemove;
            }

            set
            {
                m_IsRemove = value;
                RaisePropertyChanged("IsRemove");
                SetNextButtonEnableOrDisable();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsRestore property.
        /// </summary>
        public bool IsRestore 
        {
            get
            {
                return m_IsRestore;
            }

            set
            {
                m_IsRestore = value;
                RaisePropertyChanged("IsRestore");
                SetNextButtonEnableOrDisable();
            }
        }
        #region DataBinding Properties

        /// <summary>
        /// Gets DeviceName property.
        /// </summary>
        public string DeviceName
        {
            get
            {
                // Before a device is selected, the name is an empty string.
                if (DeviceInfo != null)
                {
                    return DeviceInfo.Name;
                }
                 
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets CommandName property.
        /// </summary>
        public string CommandName 
        {
            get
            {
                return m_CommandName;
            }

            set
            {
                m_CommandName = value;
                RaisePropertyChanged("CommandName");
                SetNextButtonEnableOrDisable();
            }
        }

        /// <summary>
        /// Gets or sets Commands property.
        /// </summary>
        public ObservableCollection<LanguageCommand> Commands 
        {
            get
            {
                return m_Commands;
            }

            set
            {
                // A null collection is replaced with an empty one, so bindings get no null from
                // this setter.
                if (value != null)
                {
                    m_Commands = value;
                }
                else
                {
                    m_Commands = new ObservableCollection<LanguageCommand>();
                }

                RaisePropertyChanged("Commands");
            }
        }

        /// <summary>
        /// Gets or sets IsNextButtonEnable property. 
        /// </summary>
        public bool IsNextButtonEnable 
        {
            get 
            { 
                return m_isNextButtonEnable; 
            }

            set
            {
                // The value is raised only when it changes, because many setters call
                // SetNextButtonEnableOrDisable.
                if (m_isNextButtonEnable != value)
                {
                    m_isNextButtonEnable = value;
                    RaisePropertyChanged("IsNextButtonEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets SelectedCommand property.
        /// </summary>
        public LanguageCommand SelectedCommand 
        {
            get
            {
                return m_selectedCommand;
            }

            set
            {
                m_selectedCommand = value;
          
                // A non-null selection switches to existing-command mode. Setting null leaves the
                // mode flags as they are, so callers that clear the selection reset the modes
                // themselves.
                if (m_selectedCommand != null)
                {
                    SelectExistingOption = true;
                    UpdateAdditionalOptions();
                    SetNextButtonEnableOrDisable();
                }

                RaisePropertyChanged("SelectedCommand");
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Updates the Additional options.
        /// </summary>
        private void UpdateAdditionalOptions()
        {
            // This is called from the selection and mode setters and from StateListChanged. With
            // no selection, the options are hidden.
            if (SelectedCommand == null)
            {
                IsOptionsVisible = false;
                return;
            }

            // Options show only for a learned command reached through the existing-command choice.
            // Teach again is set as the default on every call, whenever the selection or the mode
            // changes.
            IsOptionsVisible = SelectExistingOption && SelectedCommand.IsLearned;
            IsTeachAgain = true;

            IsNewLearnedCommand = false;
            // A learned command with no CommandTypeId and FunctionGroupId 0 counts as newly
            // learned. If any power, input or activity sequence still names it, IsOptionsVisible
            // is cleared, so teach again, remove and restore cannot be picked here.
            if (SelectedCommand.IsLearned && string.IsNullOrEmpty(SelectedCommand.CommandTypeId) && SelectedCommand.FunctionGroupId == 0)
            {
                IsNewLearnedCommand = true;

                if (IsCommandPresentInPowerActions(SelectedCommand.Name) || IsCommandPresentInInputFeatureActions(SelectedCommand.Name) || IsCommandPresentInActivitySequencing(SelectedCommand.Name))
                {
                    IsOptionsVisible = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets SelectTeachOption property.
        /// </summary>
        public bool SelectTeachOption
        {
            get
            {
                return m_selectTeachOption;
            }

            set
            {
                if (m_selectTeachOption != value)
                {
                    m_selectTeachOption = value;
                    RaisePropertyChanged("SelectTeachOption");
                    UpdateAdditionalOptions();
                    SetNextButtonEnableOrDisable();
                }
            }
        }

        /// <summary>
        /// Gets or sets SelectExistingOption property.
        /// </summary>
        public bool SelectExistingOption 
        {
            get
            {
                return m_selectExistingOption;
            }

            set
            {
                if (m_selectExistingOption != value)
                {
                    m_selectExistingOption = value;
                    RaisePropertyChanged("SelectExistingOption");
                    UpdateAdditionalOptions();
                    SetNextButtonEnableOrDisable();
                }
            }
        }

        /// <summary>
        /// Gets or sets DevicePowerFeature property.
        /// </summary>
        public PowerFeature DevicePowerFeature 
        {
            get
            {
                return m_devicePowerFeature;
            }

            set
            {
                m_devicePowerFeature = value;
                RaisePropertyChanged("DevicePowerFeature");
            }
        }

        /// <summary>
        /// Gets or sets DeviceInputFeature property.
        /// </summary>
        public InputFeature DeviceInputFeature 
        {
            get
            {
                return m_deviceInputFeature;
            }

            set
            {
                m_deviceInputFeature = value;
                RaisePropertyChanged("DeviceInputFeature");
            }
        }

        /// <summary>
        /// Gets or sets ChannelTuningFeature property.
        /// </summary>
        public ChannelTuningFeature ChannelTuningFeature 
        {
            get
            {
                return m_ChannelTuningFeature;
            }

            set
            {
                m_ChannelTuningFeature = value;
                RaisePropertyChanged("ChannelTuningFeature");
            }
        }

        /// <summary>
        /// Gets or sets ActivitiesWithSelectedDevice property.
        /// </summary>
        public IEnumerable<Activity> ActivitiesWithSelectedDevice
        {
            get
            {
                return m_activitiesWithSelectedDevice;
            }

            set
            {
                m_activitiesWithSelectedDevice = value;
                RaisePropertyChanged("ActivitiesWithSelectedDevice");
            }
        }
        #region User Action

        /// <summary>
        /// Handles the cancel button click event.
        /// </summary>
        public void CancelButton_Click()
        {
            // Setting SelectedCommand to null does not reset the modes, so they are cleared one by
            // one. The same reset is repeated after navigating, together with IsPrivateTeach.
            SelectedCommand = null;
            SelectExistingOption = false;
            SelectTeachOption = false;
            CommandName = string.Empty;
            Navigate("cancel");
            SelectedCommand = null;
            SelectTeachOption = false;
            SelectExistingOption = false;
            CommandName = string.Empty;
            IsPrivateTeach = false;
        }

        /// <summary>
        /// Enables the teach option if textbox is in focus.
        /// </summary>
        public void CommandNameTextBox_GotFocus()
        {
            // Focusing the name box switches to new-command mode. Each setter re-evaluates Next
            // and the options.
            SelectTeachOption = true;
            SelectExistingOption = false;
        }

        /// <summary>
        /// Handles the preview key down event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public void CommandNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.OriginalSource is TextBox)
            {
                // Only keys coming from a TextBox are filtered. A rejected key is marked handled,
                // so it does not reach the text.
                e.Handled = !TextValidator.IsValidAlphaNumericDotDashKey(e.Key, e.PlatformKeyCode);
            }
        }

        /// <summary>
        /// Handles the next button click event.
        /// </summary>
        public void NextButton_Click()
        {
            UIStateHelper.ShowBusy();
            CommandToLearn currentcommandtolearn = new CommandToLearn();

            // The flag is reset to false first. It ends up false for an existing command and true
            // for a new name.
            GlobalState.SetValue<bool>("/teachIR/Failure/3rdAttempt", false);
            if (SelectExistingOption)
            {
                currentcommandtolearn.Name = SelectedCommand.Name;
                GlobalState.SetValue<string>("temp/teachCommandFlow", "existingCommandFlow");
            }
            else
            {
                currentcommandtolearn.Name = CommandName;
                GlobalState.SetValue<string>("temp/teachCommandFlow", "newCommandFlow");
                GlobalState.SetValue<bool>("/teachIR/Failure/3rdAttempt", true);
            }

            GlobalState.SetValue<DeviceFlow>("temp/adddevice/adddeviceflowpath", DeviceFlow.FixCommandFlow);

            List<CommandToLearn> commands = new List<CommandToLearn>() { currentcommandtolearn };

            // Set in state to be used later
            GlobalState.SetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn", commands);

            // An empty string is stored when no command is selected, which is the new-name flow.
            GlobalState.SetValue<string>("temp/addorfixcommand/selectedcommandname", (SelectedCommand != null ? SelectedCommand.Name : string.Empty));
            // This key receives the current IsRemove choice, not the command's own IsLearned
            // value.
            GlobalState.SetValue<bool>("temp/addorfixcommand/IsLearned", IsRemove);

            GlobalState.SetValue<string>("temp/previousview", "teachcommandview");

            // A new name, or teach again on an existing command, goes to "teachnext" with the
            // command store passed in state. Any other choice falls through to deleting the
            // selected command, and busy stays shown until that delete chain ends.
            if (SelectTeachOption || IsTeachAgain)
            {
                StateBase state = new StateBase();
                state.SetState<CommandStore>("temp/CommandStore", m_CommandStore);
                UIStateHelper.HideBusy();
                Navigate("teachnext", state);
                // Clearing happens only after everything the next view needs has been written to
                // GlobalState and to the navigation state above.
                ClearProperties();
                return;
            }

            DeleteTaughtCommand();
        }

        /// <summary>
        /// Handles the DeleteCommand Completed event.
        /// </summary>
        /// <param name="responseData">Response data.</param>
        private void DeleteCommandCompleted(ResponseData responseData)
        {
            // Notify user of remove success
            Messenger.Publish(new DeleteCommandMessage { CommandName = SelectedCommand });
            UIStateHelper.HideBusy();

            // Button maps are rebuilt for the active remote's skin and account once the command is
            // gone.
            ButtonMappingStore.CreateButtonMapsAsync(null, null, GlobalState.ActiveRemote.SkinId,
                    GlobalState.Account.Id, 0, CreateButtonMapsCompleted);
            // ClearProperties sets SelectedCommand to null, so it must stay after the publish
            // above, which reads that value.
            ClearProperties();
        }

        /// <summary>
        /// Handles the CreateButtonMaps Completed event.
        /// </summary>
        /// <param name="buttonMaps">Response data.</param>
        /// <param name="responseData">Response data.</param>
        public void CreateButtonMapsCompleted(ObservableCollection<AbstractButtonMap> buttonMaps, ResponseData responseData)
        {
            // Navigation to "deletenext" happens only when the rebuild reports no error and no
            // UserState. Otherwise the view stays where it is and nothing is shown from here.
            if ((responseData.Error == null) && (responseData.UserState == null))
            {
                StateBase state = new StateBase();
                state.SetState<CommandStore>("temp/CommandStore", m_CommandStore);
                Navigate("deletenext", state);
            }
        }

        /// <summary>
        /// Clears teh object attribues after delete completed
        /// </summary>
        private void ClearProperties()
        {
            SelectedCommand = null;
            SelectTeachOption = false;
            SelectExistingOption = false;
            CommandName = string.Empty;
        }
        #endregion

        #region State

        /// <summary>
        /// Event fires when the state changes.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            //Retrieve and set to local attribute
            this.DeviceInfo = GlobalState.GetValue<Device>("/temp/selectedDevice");
            RaisePropertyChanged("DeviceName");



            if (DeviceInfo != null)
            {
                // There is one command store per device id. The device's commands are read again
                // each time the view shows, so a command taught since is listed. RefreshStore is
                // asynchronous, and busy stays shown until LoadCommandsCompleted hides it.
                this.m_CommandStore = StoreFactory<CommandStore>.GetStore(DeviceInfo.Id, State);
                UIStateHelper.ShowBusy();
                this.m_CommandStore.RefreshStore(DeviceInfo.Id, LoadCommandsCompleted);
            }

            // The fetched features fill DevicePowerFeature, DeviceInputFeature and
            // ChannelTuningFeature. UpdateAdditionalOptions and DeleteTaughtCommand read those
            // values.
            if ((GlobalState.IsReturningUserFlow || DeviceInfo != null) && DeviceInfo != null)
            {
                UIStateHelper.ShowBusy();

                this.FeatureManager.GetUserFeaturesAsync(new ObservableCollection<long> { (long)DeviceInfo.Id.Value }, this.GetUserFeaturesCompleted, State);
            }

            if (GlobalState.Account != null && GlobalState.Account.Activities != null && DeviceInfo != null)
            {
                // ParticipatingDeviceIds is compared as Int64. The query is deferred, so each
                // check in IsCommandPresentInActivitySequencing re-runs it over the account's
                // activities as they are at that moment.
                // An activity the platform gives no participating devices has none of this device.
                ActivitiesWithSelectedDevice = GlobalState.Account.Activities.Where(i => i.ParticipatingDeviceIds != null && i.ParticipatingDeviceIds.Contains(System.Convert.ToInt64(DeviceInfo.Id.Value)));
            }

            // This runs at once, before the asynchronous loads finish. Loads that complete later
            // do not call it again.
            UpdateAdditionalOptions();
        }

        /// <summary>
        /// Handles the load command complete event.
        /// </summary>
        protected void LoadCommandsCompleted()
        {
            UIStateHelper.HideBusy();

            // The list is rebuilt only while nothing is selected, so a load that finishes late
            // does not replace the items under a current selection.
            if (SelectedCommand == null)
            {
                ObservableCollection<LanguageCommand> CommonLanguageCommands = this.m_CommandStore.GetCommands();
                // This runs before the transport fix-up. When a learned command and a non-learned
                // command share a name, the non-learned entry is removed, so the list offers that
                // name once, as the learned version.
                RemoveDuplicateLanguageCommands(CommonLanguageCommands);

                if (CommonLanguageCommands != null)
                {
                    SetTransportTypeForCommands(CommonLanguageCommands);

                    if (CommonLanguageCommands != null)
                    {
                        // Keeps every IR command, but keeps an mcws command only when its
                        // FunctionGroupId is none of the eight listed values. Commands with any
                        // other transport type are dropped. This filter must run after
                        // SetTransportTypeForCommands, so that learned commands still marked
                        // unknown pass as ir.
                        List<LanguageCommand> validLanguageCommands = CommonLanguageCommands.Where(command => (command.TransportType == TransportType.ir) ||
                            (command.TransportType == TransportType.mcws &&
                             !(
                                (command.FunctionGroupId.Equals(FunctionGroupType.KeyboardAlphabets) || command.FunctionGroupId.Equals(FunctionGroupType.KeyboardFunctions)) ||
                                (command.FunctionGroupId.Equals(FunctionGroupType.KeyboardModifiers) || command.FunctionGroupId.Equals(FunctionGroupType.KeyboardSymbols)) ||
                                (command.FunctionGroupId.Equals(FunctionGroupType.KeyboardSpecialModifiers) || command.FunctionGroupId.Equals(FunctionGroupType.KeyboardNumeric)) ||
                                (command.FunctionGroupId.Equals(FunctionGroupType.SpecialCharacter) || command.FunctionGroupId.Equals(FunctionGroupType.CursorNavigation))
                             )
                            )).ToList();

                        //Set to local buffer
                        Commands = new ObservableCollection<LanguageCommand>();
                        validLanguageCommands.ForEach(command => Commands.Add(command));
                    }
                }
            }
        }

        /// <summary>
        /// To Enable or Disable Next Button.
        /// </summary>
        public void SetNextButtonEnableOrDisable()
        {
            if (SelectExistingOption && SelectedCommand != null)
            {
                IsNextButtonEnable = true;
            }
            else if (SelectTeachOption && !string.IsNullOrEmpty(CommandName) && !string.IsNullOrWhiteSpace(CommandName))
            {
                IsNextButtonEnable = true;
            }
            else
            {
                IsNextButtonEnable = false;
            }
        }

        /// <summary>
        /// To set a transport type to Learned commands.
        /// </summary>
        private void SetTransportTypeForCommands(ObservableCollection<LanguageCommand> languageCommands)
        {
            // Only learned commands whose transport is unknown are changed, and they become ir.
            // The command objects are changed in place, so the filter that follows sees the new
            // value.
            List<LanguageCommand> validLanguageCommands = languageCommands.Where(langCommand => langCommand.IsLearned).ToList();

            if (validLanguageCommands != null && validLanguageCommands.Count > 0)
            {

                for (int i = 0; i < validLanguageCommands.Count; i++)
                {
                    if (validLanguageCommands[i].TransportType == TransportType.unknown)
                    {
                        validLanguageCommands[i].TransportType = TransportType.ir;
                    }
                }
            }
        }

        private void RemoveDuplicateLanguageCommands(ObservableCollection<LanguageCommand> languageCommands)
        {
            // A null or empty list is left as it is.
            if (languageCommands != null && languageCommands.Count > 0)
            {
                List<LanguageCommand> validLanguageCommands = languageCommands.Where(langCommand => langCommand.IsLearned).ToList();

                if (validLanguageCommands != null && validLanguageCommands.Count > 0)
                {
                    validLanguageCommands.ForEach(command =>
                    {
                        // Only the first non-learned match is removed for each learned command,
                        // and names are compared with case-sensitive string Equals. For example,
                        // one learned "Mute" and two plain "Mute" entries still leave one plain
                        // "Mute".
                        LanguageCommand existingCommand = languageCommands.Where(cmd => cmd.IsLearned == false && cmd.Name.Equals(command.Name)).FirstOrDefault();
                        if (existingCommand != null)
                        {
                            languageCommands.Remove(existingCommand);
                        }
                    });
                }
            }

        }

        /// <summary>
        /// Delete a taught IR command 
        /// If the taught command is 'Channel Up' or 'Channel Down' then clear the ChannelTuningFeature actions before delete command operation
        /// </summary>
        protected void DeleteTaughtCommand()
        {
            // If the channel tuning finish actions press this command, they are emptied and
            // FixedDigits is set to 0. That feature is saved first, and the delete is issued only
            // from SaveUserFeaturesCompleted, after the save returns.
            if (ChannelTuningFeature != null && ChannelTuningFeature.FinishActions != null &&
                    ChannelTuningFeature.FinishActions.OfType<IRPressAction>().Any(a => a.IRCommandName == SelectedCommand.Name))
            {
                //Reset the channel tuning action to default
                ChannelTuningFeature.FinishActions = new ObservableCollection<AbstractIRAction>();
                ChannelTuningFeature.FixedDigits = 0;
                this.FeatureManager.SaveUserFeaturesAsync(new ObservableCollection<DeviceFeature> { ChannelTuningFeature }, this.SaveUserFeaturesCompleted, null);
                return;
            }

            m_CommandStore.DeleteCommand(SelectedCommand.Id, new System.Action<ResponseData>(this.DeleteCommandCompleted));
        }
        
        #endregion

        #region Get User Features

        /// <summary>
        /// Handles the Get User Features Completed Event.
        /// </summary>
        /// <param name="deviceFeatures"> List of device features.</param>
        /// <param name="responseData">  Response data.</param>
        private void GetUserFeaturesCompleted(System.Collections.Generic.Dictionary<DeviceId, ObservableCollection<DeviceFeature>> deviceFeatures, ResponseData responseData)
        {
            // Results are read under this device's id. For each feature type, the last matching
            // entry in the list wins, and null entries are skipped.
            foreach (DeviceFeature feature in deviceFeatures[DeviceInfo.Id])
            {
                if (feature != null && feature is PowerFeature)
                {
                    DevicePowerFeature  = feature as PowerFeature;
                }

                if (feature != null && feature is InputFeature)
                {
                    DeviceInputFeature = feature as InputFeature;
                }

                if (feature is ChannelTuningFeature)
                {
                    ChannelTuningFeature = feature as ChannelTuningFeature;
                }
            }

            UIStateHelper.HideBusy();
        }
        #endregion

        #region Save User Features

        /// <summary>
        /// Save User Feature Completed event
        /// </summary>
        /// <param name="result"> Response data.</param>
        private void SaveUserFeaturesCompleted(ResponseData result)
        {
            // The delete is issued whatever the save result holds, and SelectedCommand must still
            // be set at this point.
            m_CommandStore.DeleteCommand(SelectedCommand.Id, new System.Action<ResponseData>(this.DeleteCommandCompleted));
        }

        #endregion
        /// <summary>
        /// Check whether selected command present in PowerActions
        /// </summary>
        /// <param name="selectedCommandName">selected command name</param>
        private bool IsCommandPresentInPowerActions(string selectedCommandName)
        {
            bool isCommandExit = false;

            if (DevicePowerFeature == null)
            {
                return isCommandExit;
            }

            // For Single, only the toggle actions are checked. For Multiple, both the on and off
            // actions are checked. Any other power type counts as not present.
            switch (DevicePowerFeature.PowerTypeId)
            {
                case PowerType.Single:
                    {
                        if (ValidateCommandParticipation(selectedCommandName, DevicePowerFeature.PowerToggleActions))
                        {
                            return true;
                        }

                        break;
                    }

                case PowerType.Multiple:
                    {
                        if (ValidateCommandParticipation(selectedCommandName, DevicePowerFeature.PowerOnActions) ||
                            ValidateCommandParticipation(selectedCommandName, DevicePowerFeature.PowerOffActions))
                        {
                            isCommandExit = true;
                        }

                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            return isCommandExit;
        }

        /// <summary>
        /// Check whether selected command present in InputFeature Actions
        /// </summary>
        /// <param name="selectedCommandName">selected command name</param>
        private bool IsCommandPresentInInputFeatureActions(string selectedCommandName)
        {
            if (DeviceInputFeature == null)
            {
                return false;
            }

            // A match in any input's actions, or in the start, previous, next or finish sequences,
            // counts as present.
            foreach (UserInput userInput in DeviceInputFeature.Inputs)
            {
                if (ValidateCommandParticipation(selectedCommandName, userInput.Actions))
                {
                    return true;
                }   
            }

            if (ValidateCommandParticipation(selectedCommandName, DeviceInputFeature.StartActions))
            {
                return true;
            }

            if (ValidateCommandParticipation(selectedCommandName, DeviceInputFeature.PreviousActions))
            {
                return true;
            }

            if (ValidateCommandParticipation(selectedCommandName, DeviceInputFeature.NextActions))
            {
                return true;
            }

            if (ValidateCommandParticipation(selectedCommandName, DeviceInputFeature.FinishActions))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check whether selected command present in the enter or leave actions of activities
        /// </summary>
        /// <param name="selectedCommandName">selected command name</param>
        private bool IsCommandPresentInActivitySequencing(string selectedCommandName)
        {
            // Without a device, or before the activities are known, no activity sequence is
            // checked.
            if (ActivitiesWithSelectedDevice == null)
            {
                return false;
            }

            foreach (Activity activity in ActivitiesWithSelectedDevice)
            {
                if (ValidateCommandParticipation(selectedCommandName, activity.EnterActions) ||
                    ValidateCommandParticipation(selectedCommandName, activity.LeaveActions))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Validates the selected command participation in IRPressAction
        /// </summary>
        /// <param name="selectedCommandName">Selected command name</param>
        /// <param name="actions">collection to be validate</param>
        /// <returns>Validation Result</returns>
        private bool ValidateCommandParticipation(string selectedCommandName, ObservableCollection<AbstractIRAction> actions)
        {
            foreach (AbstractIRAction action in actions)
            {
                // Only IRPressAction entries are compared, by case-sensitive name.
                if (action is IRPressAction && (action as IRPressAction).IRCommandName.Equals(selectedCommandName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Validates the selected command participation in CommandActivityActions
        /// </summary>
        /// <param name="selectedCommandName">Selected command name</param>
        /// <param name="actions">collection to be validate</param>
        /// <returns>Validation Result</returns>
        private bool ValidateCommandParticipation(string selectedCommandName, ObservableCollection<ActivityManager.AbstractActivityAction> actions)
        {
            // A null collection counts as no participation.
            if (actions == null)
            {
                return false;
            }

            foreach (ActivityManager.AbstractActivityAction action in actions)
            {
                if (action is ActivityManager.CommandActivityAction && (action as ActivityManager.CommandActivityAction).CommandName.Equals(selectedCommandName))
                {
                    return true;
                }
            }

            return false;
        }
    }   // class TeachCommandViewModel end
}
