/*
 * View model behind a list of one device's language commands that the view can register as drag
 * sources. Commands arrive in a LanguageCommandsRetrievedMessage and are stored in
 * AllDevicesCommands under the selected device. Library copies of commands the remote has learned
 * are then removed, and the list is optionally filtered before being exposed as Commands. Changing
 * SelectedDevice or AllDevicesCommands reloads Commands from the dictionary through
 * LoadCommandsForDevice. Each time Commands is replaced, every command's ItemMappingChanged is
 * hooked and re-raised as LanguageCommandMappingChanged. Loads end with ListBoxPopulatedEvent.
 * SequenceEventArgs carries a Sequence for the sequence list's edit and delete events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Common;
using C1.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels
{
    public class ButtonCommandsUserControlModel : ViewModel, INotifyPropertyChanged
    {
        #region Constructor  

        /// <summary>
        /// Commands is assigned through its setter so the property change and event hooking also
        /// run for the empty starting list. LHeight becomes "215" when the remote supports category
        /// lists and "Auto" otherwise.
        /// </summary>
        public ButtonCommandsUserControlModel()
        {
            Commands = new ObservableCollection<Data.Web.LanguageCommand>();
            AllDevicesCommands = new Dictionary<Data.Web.DeviceId, ObservableCollection<Data.Web.LanguageCommand>>();
            Messenger.Subscribe<LanguageCommandsRetrievedMessage>(LanguageCommandsRetrieved);
            if (GlobalState.CurrentRemoteProduct.HasCapability(Data.Web.SupportedCapability.IsCategoryListSupported))
            {
                LHeight = "215";
            }
            else
                LHeight = "Auto";
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised at the end of LoadCommandsForDevice in every case, and at the end of
        /// LoadLanguageCommands when it stores commands; that method's early returns raise nothing.
        /// </summary>
        public event EventHandler ListBoxPopulatedEvent;
        #endregion

        #region Private Members

        private ObservableCollection<Data.Web.Device> m_Devices;
        
        private Data.Web.Device m_SelectedDevice;

        private ObservableCollection<Data.Web.LanguageCommand> m_Commands;

        /// <summary>
        /// LoadLanguageCommands clears this before adding, so after that method runs it holds
        /// exactly one device's commands.
        /// </summary>
        private Dictionary<Data.Web.DeviceId, ObservableCollection<Data.Web.LanguageCommand>> m_AllDevicesCommands;

        /// <summary>
        /// Changing this raises no notification and does not reload; it only takes effect on the
        /// next load.
        /// </summary>
        private bool isApplyFilterForHIDCommands;

        #endregion

        #region Public Members

        /// <summary>
        /// The devices that we will be displaying.
        /// </summary>
        public ObservableCollection<Data.Web.Device> Devices
        {

            get
            {
                return m_Devices;
            }
            set
            {
                if (value != m_Devices)
                {
                    m_Devices = value;
                    RaisePropertyChanged("Devices");
                }
            }
        }

        /// <summary>
        /// The current selected configuration device.
        /// </summary>
        public Data.Web.Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                if (value != m_SelectedDevice)
                {
                    // The field is set before loading so that SelectedDeviceId, which
                    // LoadCommandsForDevice receives, is built from the new device.
                    m_SelectedDevice = value;
                    if (value != null)
                    {
                        LoadCommandsForDevice(SelectedDeviceId);
                    }
                    else
                    {
                        // Clears the current collection in place and raises no Commands change.
                        // When that collection is also the dictionary's entry, the entry is
                        // emptied too.
                        m_Commands.Clear();
                    }
                    RaisePropertyChanged("SelectedDevice");
                }
            }
        }

        /// <summary>
        /// The currently selected device id.
        /// </summary>
        public Data.Web.DeviceId SelectedDeviceId
        {
            get
            {
                if (SelectedDevice == null)
                {
                    return null;
                }
                else
                {
                    // Each read builds a new DeviceId object, so whether a dictionary lookup
                    // matches depends on how DeviceId compares keys, not on reference.
                    var id = new Data.Web.DeviceId();
                    id.Value = m_SelectedDevice.DeviceId;
                    return id;
                }
            }
        }

        /// <summary>
        /// The current list of commands.
        /// </summary>
        public ObservableCollection<Data.Web.LanguageCommand> Commands
        {
            get
            {
                return m_Commands;
            }
            private set
            {
                // Raises Commands, then subscribes to ItemMappingChanged on every item of the new
                // collection; items of the previous collection keep their handlers.
                m_Commands = value;
                RaisePropertyChanged("Commands");                
                 HookToMappingChangeEvents();
            }

               
            
        }

        /// <summary>
        /// Dictionary of all devices as the key and their corresponding commands
        /// </summary>
        public Dictionary<Data.Web.DeviceId, ObservableCollection<Data.Web.LanguageCommand>> AllDevicesCommands
                                                                                        {
            get 
            { 
                return m_AllDevicesCommands; 
            }
            set 
            {
                m_AllDevicesCommands = value;
                // A new dictionary triggers a reload only while a device is selected; a null value
                // is stored without reloading.
                if ((SelectedDeviceId != null) && (value != null))
                {
                    LoadCommandsForDevice(SelectedDeviceId);
                }
                    
            }
        }

        /// <summary>
        /// Whether the command list is filtered for HID commands
        /// </summary>
        public bool IsApplyFilterForHIDCommands
        {
            get
            {
                return isApplyFilterForHIDCommands;
            }

            set
            {
                isApplyFilterForHIDCommands = value; 
            }
        }

        private string m_LHeight;
        public string LHeight
        {
            get
            {
                return m_LHeight;
            }
            set
            {
                m_LHeight = value;
                RaisePropertyChanged("LHeight");
            }
        }
        #endregion

        #region Event declarations

        /// <summary>
        /// Re-raised from any current command's ItemMappingChanged, with that command as sender and
        /// null event args.
        /// </summary>
        public event EventHandler<EventArgs> LanguageCommandMappingChanged;

        #endregion


        #region Overridden Events
        /// <summary>
        /// Called when WHS communications changes in some way, or our device selection changes
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            // Replaces Devices with the account's device collection; the setter raises a change
            // only when the reference differs.
            UpdateDevicesFromAccount();
        }

        public void LanguageCommandsRetrieved(LanguageCommandsRetrievedMessage message)
        {
            LoadLanguageCommands(message.LanguageCommands, message.Device);  
        }

        #endregion

        #region ItemsControl Registration Methods

        /// <summary>
        /// Allows the viewmodel to register any controls for it to use.
        /// </summary>
        /// <param name="element">Control to register.</param>
        /// <param name="manager">DragDrop manager in use.</param>
        public virtual void RegisterItemsWithDragDropManager(System.Windows.UIElement element, C1DragDropManager manager)
        {
            // Registers the element as a drag source that moves items and needs no modifier key.
            manager.RegisterDragSource(element, DragDropEffect.Move, ModifierKeys.None);             
        }

        #endregion
        #region Private Methods

        private void HookToMappingChangeEvents()
        {
           foreach (Data.Web.LanguageCommand languageCommand in Commands)
           {
               languageCommand.ItemMappingChanged +=languageCommand_LanguageCommandMappingChanged;
           }
        }

        private void languageCommand_LanguageCommandMappingChanged(object sender, EventArgs e)
        {
           if (LanguageCommandMappingChanged != null)
           {
               LanguageCommandMappingChanged(sender, null);
           }
        }

        /// <summary>
        /// Update the home theater devices we can populate from, by getting the WHS stateList (device list) 
        /// </summary>
        private void UpdateDevicesFromAccount()
        {
            Devices = GlobalState.Account.Devices;
        }

        /// <summary>
        /// Load the commands for the given device.
        /// </summary>
        /// <param name="deviceId"></param>
        private void LoadCommandsForDevice(Data.Web.DeviceId deviceId)
        {
            // The new collection is never used, because TryGetValue's out argument overwrites it.
            // A missing key leads to the else branch, which clears Commands in place.
            ObservableCollection<Data.Web.LanguageCommand> commands = new ObservableCollection<Data.Web.LanguageCommand>();
            // A found entry is de-duplicated in place, so the dictionary entry itself loses the
            // removed commands before any filtering.
            if (AllDevicesCommands.TryGetValue(deviceId, out commands))
            {
                //To remove dupilcate commands from library
                RemoveDuplicateLanguageCommands(commands);

                // Harmony 800 with the HID filter keeps only commands whose transport is Rf. Both
                // filtered branches build a copy, so the dictionary entry keeps every
                // de-duplicated command.
                if ((GlobalState.IsActiveRemoteHarmony800()) && (IsApplyFilterForHIDCommands))
                {
                    var filteredLanguageCommands = commands.Where(languageCommand => languageCommand.TransportType.Equals(Data.Web.TransportType.Rf)).ToList();
                    if (filteredLanguageCommands != null)
                    {
                        Commands = new ObservableCollection<Data.Web.LanguageCommand>(filteredLanguageCommands);
                    }
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(Data.Web.SupportedCapability.HasMuxer))
                {
                    // An activity remote leaves out the same function groups as LoadLanguageCommands;
                    // the filtered list is a copy, so the dictionary entry keeps its full set.
                    Commands = new ObservableCollection<Data.Web.LanguageCommand>(commands.Where(IsNotExcludedFunctionGroup));
                }
                else
                {
                    // Without a filter, Commands becomes the dictionary's own collection, so later
                    // changes to one show in the other.
                    Commands = commands;
                }   
            }
            else
                Commands.Clear();
                // This check sits outside the else, so ListBoxPopulatedEvent fires whether or not
                // the device had an entry.
                if (ListBoxPopulatedEvent != null)
                    ListBoxPopulatedEvent(this, new EventArgs());

        }

        /// <summary>
        /// Returns without storing anything when the list is null. It also returns early on hubs
        /// with activity groups when the device is a smart light bridge or smart lights.
        /// </summary>
        protected void LoadLanguageCommands(ObservableCollection<Data.Web.LanguageCommand> languageCommands, Data.Web.Device device)
        {
            if (languageCommands != null)
            {
                if (GlobalState.IsHCCapabilitySupported(Data.Web.SupportedCapability.IsActivityGroupSupported))
                {
                    if ((device.DeviceType == Data.Web.DeviceType.SmartLightBridge) || 
                        (device.DeviceType == Data.Web.DeviceType.SmartLights))
                    {
                        return;
                    }
                }
                
                 // Selecting the incoming device runs the SelectedDevice setter, which calls
                 // LoadCommandsForDevice against the dictionary as it is before this method adds
                 // the new list.
                 if (SelectedDevice == null)
                 {
                     SelectedDevice = device;
                 }
                
                //To remove dupilcate commands from library
                RemoveDuplicateLanguageCommands(languageCommands);

                // The dictionary is emptied and refilled with one entry keyed by the selected
                // device's Id, which is the incoming device only when nothing was selected
                // beforehand. Clearing first keeps Add from throwing on an existing key.
                AllDevicesCommands.Clear();

                AllDevicesCommands.Add(SelectedDevice.Id, languageCommands);

                var isActivity = GlobalState.CurrentRemoteProduct.HasCapability(Data.Web.SupportedCapability.HasMuxer);

                // Both the Harmony 800 HID case and activity remotes drop the excluded function
                // groups here, into a copy. Unlike LoadCommandsForDevice, no Rf transport filter
                // is applied.
                if ((GlobalState.IsActiveRemoteHarmony800() && IsApplyFilterForHIDCommands) || isActivity)
                {
                    var filteredLanguageCommands = languageCommands.Where(IsNotExcludedFunctionGroup).ToList();
                    if (filteredLanguageCommands != null)
                    {
                        Commands = new ObservableCollection<Data.Web.LanguageCommand>(filteredLanguageCommands);
                    }
                }
                else
                {
                    // Otherwise Commands shares the instance stored in the dictionary.
                    Commands = languageCommands;
                }

                if (ListBoxPopulatedEvent != null)
                {
                    ListBoxPopulatedEvent(this, new EventArgs());
                }
            }
            
        }

        /// <summary>
        /// Whether a command stays in a filtered list: keyboard alphabets, numeric and keyboard
        /// symbols commands are left out.
        /// </summary>
        private static bool IsNotExcludedFunctionGroup(Data.Web.LanguageCommand languageCommand)
        {
            return (languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardAlphabets) == false)
                && (languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.Numeric) == false)
                && (languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardSymbols) == false);
        }

        /// <summary>
        /// For each learned command, removes in place the first unlearned command with the same
        /// Name and DeviceId. Example: [Power unlearned, Power learned, Mute unlearned] becomes
        /// [Power learned, Mute unlearned]. Each learned command removes at most one unlearned
        /// twin, so a second unlearned copy stays.
        /// </summary>
        private void RemoveDuplicateLanguageCommands(ObservableCollection<Data.Web.LanguageCommand> languageCommands)
        {
            if ((languageCommands != null) && (languageCommands.Count > 0))
            {
                // ToList takes a snapshot, so removing from languageCommands inside ForEach does
                // not disturb the loop.
                var learnedCommands = languageCommands.Where(langCommand => langCommand.IsLearned).ToList();
                if ((learnedCommands != null) && (learnedCommands.Count > 0))
                {
                    learnedCommands.ForEach(command =>
                    {
                        // To remove the command from library (which is learnd in that remote) 
                        Data.Web.LanguageCommand unLearnedCommand = languageCommands.Where(cmd => (!cmd.IsLearned) && (cmd.Name.Equals(command.Name)) && (cmd.DeviceId).Equals(command.DeviceId)).FirstOrDefault();
                        if (unLearnedCommand != null)
                        {
                            languageCommands.Remove(unLearnedCommand);
                        }
                    }
                        );
                }
            }
        }
        #endregion
    }
}

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels
{
    /// <summary>
    /// EventArgs to the start setup action.  Contains the device originating the event.
    /// </summary>
    public class SequenceEventArgs : EventArgs
        {
            /// <summary>
            /// The sequence that ButtonSequencesUserControlModel passes with its edit and delete
            /// events.
            /// </summary>
            public Data.Web.Sequence Sequence { get; set; }

            public SequenceEventArgs() : base()
        { }
    }
}
