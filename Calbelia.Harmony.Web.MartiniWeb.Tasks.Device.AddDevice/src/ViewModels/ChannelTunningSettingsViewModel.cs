/*
 * Loads and edits the channel tuning setting of the device that changes channels in the account's
 * default tuning activity. On activation it finds that device in global state and fetches its
 * commands. When the commands arrive it fetches the device's user features, and it hides the busy
 * indicator once the features arrive. The feature reply sets one of four bound options: fixed two
 * digits, fixed three digits, number then a chosen finish command, or number only. Saving writes
 * the chosen option into the feature list, adding a ChannelTuningFeature if none exists. It then
 * sends only the channel tuning features and navigates away when the save returns.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Data.Web;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Windows;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// Channel Tuning view
    /// </summary>
    public class ChannelTunningSettingsViewModel : ViewModel
    {
        /// <summary>
        /// Injected by Ninject and used to fetch the device's features after its commands load, and
        /// to save the channel tuning feature.
        /// </summary>
        [Inject]
        public IWebUserFeatureManager FeatureManager
        {
            get;
            set;
        }

        /// <summary>
        /// Injected by Ninject and used only to fetch the selected device's commands.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager
        {
            get;
            set;
        }
        private string m_deviceName = string.Empty;
        /// <summary>
        /// Holds the channel tuning feature found in the last features reply, or null, and is read
        /// only while that reply sets the options.
        /// </summary>
        private ChannelTuningFeature m_ChannelTuningFeature;
        /// <summary>
        /// Holds this device's features from the last reply. UpdateChannelTunningSettings edits or
        /// extends this list and SaveTuningFeature sends from it, so it must be loaded before a
        /// save.
        /// </summary>
        private ObservableCollection<DeviceFeature> m_DeviceFeature;
        private Calbelia.Harmony.Web.Data.Web.Device m_device;

        /// <summary>
        /// Set in Activated. Command and feature replies are looked up by its Id, and
        /// PopulateCommands stores the fetched commands on it.
        /// </summary>
        public Calbelia.Harmony.Web.Data.Web.Device Device
        {
            get
            {
                return m_device;
            }
            set
            {
                m_device = value;
                RaisePropertyChanged("Device");
            }
        }

        /// <summary>
        /// Holds the formatted header text built in Activated, not the bare device name.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return m_deviceName;
            }
            set
            {
                m_deviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        private LanguageCommand m_selectedCommand;

        /// <summary>
        /// Holds the finish command for the number-then-command option. A save writes its Name into
        /// the feature, so it must be non-null when NumberEnterOption is saved.
        /// </summary>
        public LanguageCommand selectedCommand
        {
            get
            {
                return m_selectedCommand;
            }
            set
            {
                m_selectedCommand = value;
                RaisePropertyChanged("selectedCommand");
            }
        }

        private bool m_FixedTwo;
        public bool FixedTwoOption
        {
            get
            {
                return m_FixedTwo;
            }
            set
            {
                m_FixedTwo = value;
                RaisePropertyChanged("FixedTwoOption");
            }
        }

        private bool m_IsCancelConfirmationOpen;
        public bool IsCancelConfirmationOpen
        {
            get
            {
                return m_IsCancelConfirmationOpen;
            }
            set
            {
                m_IsCancelConfirmationOpen = value;
                RaisePropertyChanged("IsCancelConfirmationOpen");
            }
        }


        private bool m_FixedThree;
        public bool FixedThreeOption
        {
            get
            {
                return m_FixedThree;
            }
            set
            {
                m_FixedThree = value;
                RaisePropertyChanged("FixedThreeOption");
            }
        }


        private bool m_NumberEnter;
        public bool NumberEnterOption
        {
            get
            {
                return m_NumberEnter;
            }
            set
            {
                m_NumberEnter = value;
                // Turning this option on picks a default finish command: the first command of type
                // Enter or with numeric type 139. It does so only once commands are loaded,
                // nothing is selected yet and the saved command was not flagged as missing.
                // Turning it off leaves the selection as it is.
                if (m_NumberEnter)
                {
                    if (!m_CommandNotInList && CommandList != null && selectedCommand == null)
                    {
                        if (CommandList.Where(c => c.CommandType == CommandTypes.Enter || (int)c.CommandType == 139) != null)
                        {
                            this.selectedCommand = this.CommandList.Where(c => c.CommandType == CommandTypes.Enter || (int)c.CommandType == 139).FirstOrDefault();
                        }
                    }
                }
                RaisePropertyChanged("NumberEnterOption");
            }
        }

        private bool m_NumberOnly;
        public bool NumberOnlyOption
        {
            get
            {
                return m_NumberOnly;
            }
            set
            {
                m_NumberOnly = value;
                RaisePropertyChanged("NumberOnlyOption");
            }
        }

        /// <summary>
        /// Holds the commands shown for selection, filtered and sorted by FilterCommands, and stays
        /// null until a commands reply has an entry for the device.
        /// </summary>
        private List<LanguageCommand> m_CommandList;

        public List<LanguageCommand> CommandList
        {
            get
            {
                return m_CommandList;
            }
            set
            {
                m_CommandList = value;
                RaisePropertyChanged("CommandList");
            }
        }

        private string m_SelectCommandError = string.Empty;
        public string SelectCommandError
        {
            get
            {
                return m_SelectCommandError;
            }
            set
            {
                m_SelectCommandError = value;
                RaisePropertyChanged("SelectCommandError");
            }
        }

        /// <summary>
        /// True when the saved finish command name matches no command of the device, which stops
        /// NumberEnterOption from replacing the empty selection with a default.
        /// </summary>
        private bool m_CommandNotInList = false;

        /// <summary>
        /// Override Activated method from base class.
        /// It calls when the view is navigated to.
        /// </summary>
        protected override void Activated()
        {
            // The busy indicator is hidden in GetUserFeaturesCompleted, at the end of the command
            // and feature request chain.
            UIStateHelper.ShowBusy();
            base.Activated();

            // The channel-changing device comes from the first configured-good command activity
            // marked as the tuning default, through its first ChannelChangingActivityRole.
            Calbelia.Harmony.Web.Data.Web.Activity mediaControl = GlobalState.Account.Activities.FirstOrDefault(a => a.State == ActivityState.ConfiguredGood && a.Type == ActivityType.Cmd && a.IsTuningDefault);
            ChannelChangingActivityRole channelChangeDevice = mediaControl.Roles.OfType<ChannelChangingActivityRole>().FirstOrDefault();

            // The role's device id is converted to long to match against the devices in global
            // state, and when none matches, nothing is loaded.
            Device = GlobalState.Devices.Where(a => a.DeviceId == Convert.ToInt64(channelChangeDevice.DeviceId.Value)).FirstOrDefault();
            if (Device != null)
            {
                DeviceName = string.Format(Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_ChannelTuningSettings.HeaderText, Calbelia.Harmony.Web.Data.Web.Device.GetName(Device));
                loadDeviceCommands();
            }
        }

        private void loadDeviceFeature()
        {
            ObservableCollection<long> devIds = new ObservableCollection<long>();
            // The feature manager takes plain long ids, unlike the command request, which takes
            // DeviceId values.
            devIds.Add(Convert.ToInt64(this.Device.Id.Value));
            FeatureManager.GetUserFeaturesAsync(devIds, GetUserFeaturesCompleted, State);
        }

        private void loadDeviceCommands()
        {
            ObservableCollection<DeviceId> devIds = new ObservableCollection<DeviceId>();
            devIds.Add(this.Device.Id);
            DeviceManager.GetCommandsAsync(devIds, GetCommandsCompleted, State);
        }

        protected void GetCommandsCompleted(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands, ResponseData response)
        {
            // Only a reply that has no error and was not cancelled goes on to populate commands
            // and start the feature request.
            if (response.Error == null && !response.Cancelled)
            {
                PopulateCommands(commands);
            }
        }

        private List<LanguageCommand> FilterCommands(ObservableCollection<LanguageCommand> commands)
        {
            // Drops activity, arrow, channel up/down, help, paging, skipping, responsive volume
            // and radio commands, then sorts by DisplayName. For example, a ChannelUp command
            // never appears in the list.
            return commands.Where(a => !
                (a.CommandType.Equals(CommandTypes.Activity) ||
                a.CommandType.Equals(CommandTypes.ArrowLeft) ||
                a.CommandType.Equals(CommandTypes.ArrowRight) ||
                a.CommandType.Equals(CommandTypes.ChannelDown) ||
                a.CommandType.Equals(CommandTypes.ChannelUp) ||
                a.CommandType.Equals(CommandTypes.HelpOrTips) ||
                a.CommandType.Equals(CommandTypes.PageDown) ||
                a.CommandType.Equals(CommandTypes.PageUp) ||
                a.CommandType.Equals(CommandTypes.SkipBackward) ||
                a.CommandType.Equals(CommandTypes.SkipForward) ||
                a.CommandType == CommandTypes.VolUpResponsive ||
                a.CommandType == CommandTypes.VolDownResponsive ||
                a.CommandType == CommandTypes.Radio)).OrderBy(c => c.DisplayName).ToList();
        }

        void PopulateCommands(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands)
        {
            // When the reply has no entry for this device, the stored commands and CommandList
            // stay unchanged, but features are still requested.
            if (commands.ContainsKey(Device.Id))
            {
                Device.LanguageCommands = commands[Device.Id];
                CommandList = FilterCommands(Device.LanguageCommands);
            }
            // Features are requested only after commands arrive, since the feature reply matches
            // the saved finish command against Device.LanguageCommands.
            loadDeviceFeature();
        }

        private void GetUserFeaturesCompleted(Dictionary<DeviceId, ObservableCollection<DeviceFeature>> deviceFeatures, ResponseData responseData)
        {
            // A reply without an entry for this device counts as a device without features, so
            // number only is offered and a save adds the feature. Unlike GetCommandsCompleted,
            // responseData is not checked before the dictionary is read.
            m_DeviceFeature = deviceFeatures != null && deviceFeatures.ContainsKey(Device.Id) ? deviceFeatures[Device.Id] : new ObservableCollection<DeviceFeature>();

            m_ChannelTuningFeature = m_DeviceFeature.OfType<ChannelTuningFeature>().FirstOrDefault();
            if (m_ChannelTuningFeature != null)
            {
                m_CommandNotInList = false;
                // A nonzero digit count takes precedence over any finish actions. A count of 3
                // sets the three-digit option, and any other nonzero value, such as 2 or 4, sets
                // the two-digit option.
                if (m_ChannelTuningFeature.FixedDigits != 0)
                {
                    if (m_ChannelTuningFeature.FixedDigits == 3)
                    {
                        FixedThreeOption = true;
                    }
                    else
                    {
                        FixedTwoOption = true;
                    }
                }
                else if (m_ChannelTuningFeature.FinishActions != null)
                {
                    // Only the first IRPressAction is considered, and a finish action list without
                    // one, or with an empty command name, reads as number only.
                    IRPressAction IRAction = m_ChannelTuningFeature.FinishActions.OfType<IRPressAction>().FirstOrDefault();
                    if ( IRAction != null && !string.IsNullOrEmpty(IRAction.IRCommandName))
                    {
                        // The selection and m_CommandNotInList are set before NumberEnterOption,
                        // so its setter keeps the saved command. When the name is not found, the
                        // setter leaves the selection empty instead of choosing an Enter command.
                        this.selectedCommand = this.Device.LanguageCommands.Where(a => a.Name == IRAction.IRCommandName).FirstOrDefault();
                        if (this.selectedCommand == null)
                        {
                            m_CommandNotInList = true;
                        }
                        else
                        {
                            m_CommandNotInList = false;
                        }
                        NumberEnterOption = true;
                    }
                    else
                    {
                        NumberOnlyOption = true;
                    }
                }
                else
                {
                    NumberOnlyOption = true;
                }
            }
            else
            {
                NumberOnlyOption = true;
            }
            UIStateHelper.HideBusy();
        }

        public void HandleCancelClick()
        {
            // Only opens the confirmation; HandleCanelConfirmed navigates away and
            // HandleCancelAborted closes it again.
            IsCancelConfirmationOpen = true;
        }

        public void HandleCanelConfirmed()
        {
            Navigate("cancel");
        }

        public void HandleCancelAborted()
        {
            IsCancelConfirmationOpen = false;
        }

        public void HandleSaveClick()
        {
            // When number-then-command is chosen with no command selected, ShowCommandRequired is
            // published and nothing is saved.
            if (NumberEnterOption && selectedCommand == null)
            {
                Messenger.Publish<ShowCommandRequired>(new ShowCommandRequired());
            }
            else
            {
                UIStateHelper.ShowBusy();
                // The update must run first, because it adds or rewrites the ChannelTuningFeature
                // in m_DeviceFeature that SaveTuningFeature then sends.
                UpdateChannelTunningSettings();
                SaveTuningFeature();
            }
        }

        void SaveTuningFeature()
        {
            ObservableCollection<DeviceFeature> deviceFeatures = new ObservableCollection<DeviceFeature>();
            // Only channel tuning features are copied into the request, and any other features of
            // the device are left out of the save.
            m_DeviceFeature.OfType<ChannelTuningFeature>().ToList().ForEach(d =>
            {
                deviceFeatures.Add(d);
            });
            FeatureManager.SaveUserFeaturesAsync(deviceFeatures, UserFeatureSaveComplete, State);
        }

        protected void UserFeatureSaveComplete(ResponseData responseData)
        {
            // The response is not examined: the busy indicator is hidden and the view navigates
            // with "cancel", the same route as a confirmed cancel.
            UIStateHelper.HideBusy();
            Navigate("cancel");
        }

        private void UpdateChannelTunningSettings()
        {
            ChannelTuningFeature cif = m_DeviceFeature.OfType<ChannelTuningFeature>().FirstOrDefault();
            //if the feature is null, we would create a new one
            if (cif == null)
            {
                // A new feature is stamped with the current time and marked Modified. An existing
                // one keeps its own DateModified and State, and only its finish actions and digit
                // count are rewritten.
                cif = new ChannelTuningFeature()
                {
                    DateModified = DateTime.Now,
                    DeviceId = Device.Id,
                    State = FeatureState.Modified
                };
                m_DeviceFeature.Add(cif);
            }

            IRPressAction IRAction = new IRPressAction();
            // Both settings are reset first, so number only ends with no finish actions and
            // FixedDigits 0.
            cif.FinishActions = new ObservableCollection<AbstractIRAction>();
            cif.FixedDigits = 0;
            // Options are checked in this order, so number-then-command wins if several are true.
            // For example, FixedThreeOption alone gives FixedDigits 3 and an empty action list.
            if (NumberEnterOption)
            {
                IRAction = new IRPressAction();
                // The finish action refers to the command by Name, the same field the feature
                // reply matches against when the setting is loaded again.
                IRAction.IRCommandName = selectedCommand.Name;
                IRAction.ActionId = 0;
                IRAction.Order = 1;
                cif.FinishActions = new ObservableCollection<AbstractIRAction>();
                cif.FinishActions.Add(IRAction);
            }
            else if (FixedTwoOption)
            {
                cif.FixedDigits = 2;
            }
            else if (FixedThreeOption)
            {
                cif.FixedDigits = 3;
            }
        }
    }
}
