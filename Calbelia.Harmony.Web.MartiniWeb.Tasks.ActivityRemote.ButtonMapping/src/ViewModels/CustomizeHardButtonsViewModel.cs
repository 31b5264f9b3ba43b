/*
 * Backs the screen for customizing a remote's hard buttons, either for an activity or for a single
 * device, as a set of bindable properties whose setters raise change notifications. Choosing a
 * device group item sets SelectedDevice, which announces the selection, loads that device's
 * commands into CommandStore and, in activity mode, sorts the device's commands, marks which are
 * mapped and publishes them. CurrentButtonMap publishes its sequences when it changes, and
 * UIButtons publishes each new collection it receives. Activating sets the mode and title;
 * Activated then re-subscribes the messenger handlers and recomputes the derived flags in a fixed
 * order, because later steps read flags set by earlier ones.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.Utils;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
    using global::Ninject.Core;
    using ButtonCustomizationMode = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common.ButtonCustomizationMode;

    public partial class CustomizeHardButtonsViewModel : ViewModel
    {
        /// <summary>
        /// Keys of the six home-control buttons; RockerButtonKeys below repeats the last two, the
        /// plus and minus keys.
        /// </summary>
        private readonly string[] HomeControlButtonKeys = new string[] { "HomeControl1", "HomeControl2", "HomeControl3", "HomeControl4", "HomeControlPlus", "HomeControlMinus" };
        private readonly string[] RockerButtonKeys = new string[] { "HomeControlPlus", "HomeControlMinus" };


        #region Constants

        private const string TeachCondition = "teach";

        private const string TeachSuccessStatus = "success";

        private const string TeachCommandSuccessViewName = "successview";

        /// <summary>
        /// Key that identifies the Yellow button; the label on the next line replaces the
        /// long-press text for that button when Hue is configured on it.
        /// </summary>
        private const string YellowButtonKey = "Yellow";
        private const string PhilipsHueDisplayNameForYellowLongPress = "Yellow (Philips Hue)";

        #endregion Constants

        #region Protected field variable declarations

        /// <summary>
        /// The member variable for the Activity.
        /// </summary>
        protected Activity m_Activity;

        /// <summary>
        /// The member variable for the CurrentMode.
        /// </summary>
        protected ButtonCustomizationMode m_CurrentMode;

        /// <summary>
        /// The member variable for the RemoteButtons.
        /// </summary>
        protected StatefulObservableCollection<AbstractRemoteButton> m_RemoteButtons;
        #endregion Protected field variable declarations

        #region Private field variable declarations

        /// <summary>
        /// Backing field of CurrentButtonMap; assign through the property so the sequences message
        /// is published.
        /// </summary>
        private AbstractButtonMap _currentButtonMap;
        /// <summary>
        /// Button currently chosen on the remote image, or null when none is chosen.
        /// CommandsAvailable, ButtonLongPressDisplayText and Activated all read it, so it must be
        /// set before those run.
        /// </summary>
        public UIButton selectedUIButton;

        ButtonCommandPressActionMessage buttonCommandPressActionMessage;
        Device selectedHCDevice;

        /// <summary>
        /// Set to true by the constructor through the property, so the buttons start enabled.
        /// </summary>
        bool m_ButtonEnableDisable;


        private AbstractButtonAction m_RestoreCommandAction;
        private bool m_HueConfiguredForYellowButton;
        private bool m_IsSetVisibleActivity;

        private bool m_ScrollVisibility;

        private bool m_IsPhilipsHueAdded;

        private bool m_CommandListVisibility;

        string m_DeviceComboMargin;

        private bool m_IsSetVisibleDevice;

        private bool m_IsHCMappingPopupOpen;
        private bool m_IsRockersMappingPopupOpen;

        private string m_SelectingPhilipsHueAlert;

        private ObservableCollection<UIButton> m_UIButtons;
        private UIButtonMapMessage m_ButtonMapMessage;
        private string m_HeaderText;
        private string m_HelpText1Margin;
        private string m_HelpText2Margin;
        private string m_WidthForHelpText3;
        private string m_HelpText3Margin;
        private string m_Header;
        private string m_SubTitle;
        private DeviceGroupItem m_SelectedDeviceGroupItem;
        private Device m_SelectedDevice;
        private ObservableCollection<Device> m_Devices;
        private ObservableCollection<DeviceGroupItem> m_DeviceGroupItems;
        private ObservableCollection<int> m_DevicesDisabledIndicesList;
        private bool m_IsActivityCustomization;
        private bool m_IsSequencesAvailable;
        private bool m_IsSequenceTabActive;
        private string m_CustomizeInstructionStep2Number;
        private string m_CustomizeInstructionStep3Number;
        private string m_CustomizeInstructionStep3Title;
        private bool m_IsTeachButtonEnable;
        private bool m_IsSequenceLinkEnable;
        private bool m_IsCommandAvailable;
        private string m_ButtonShortPressDisplayText;
        private BitmapImage m_SourceImage;
        private bool m_IsAddorFixLinkEnable;
        private string m_ActivityDeviceText;
        private Visibility m_DraggableCommandsStatus;
        private string m_CrossImage;
        private string m_OverlayImage;
        private string m_OverlayImageMargin;
        private string m_OverlayHelpText1Margin;
        private bool m_IsActivityButtonText;
        private bool m_IsAssignNoneButtonEnable;
        private string m_CommandsNotAvailableText;
        private string m_HCMappingAlertText1;
        private string m_HCMappingAlertText2;

        #endregion Private field variable declarations

        #region Public Events
        /// <summary>
        /// Raised at the end of Activated with null event arguments, and only when IsLoadingData is
        /// false.
        /// </summary>
        public event EventHandler<EventArgs> OnActivated;
        #endregion
        #region Constructors

        /// <summary>
        /// Starts with an empty remote-button collection and enabled buttons. Setting
        /// ButtonEnableDisable through its property also raises a change notification.
        /// </summary>
        public CustomizeHardButtonsViewModel()
        {
            m_RemoteButtons = new StatefulObservableCollection<AbstractRemoteButton>();
            ButtonEnableDisable = true;
        }
        #endregion Constructors
        #region Public Properties

        /// <summary>
        /// The setter raises a notification on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool ButtonEnableDisable
        {
            get { return m_ButtonEnableDisable; }
            set
            {
                m_ButtonEnableDisable = value;
                RaisePropertyChanged("ButtonEnableDisable");
            }
        }

        public ObservableCollection<AbstractRemoteButton> RootButtons { get; set; }

        /// <summary>
        /// While true, Activated skips raising OnActivated.
        /// </summary>
        private bool IsLoadingData { get; set; }

        /// <summary>
        /// Gets or sets the ButtonMappingStore.
        /// </summary>
        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// Filled by Ninject property injection, so it is null until injection runs; the
        /// SelectedDevice setter checks for null before it loads the store.
        /// </summary>
        [Inject]
        public CommandStore CommandStore { get; set; }


        /// <summary>
        /// Gets or sets the RemoteCanvas buttons.
        /// </summary>
        public ObservableCollection<AbstractRemoteButton> RemoteCanvas { get; set; }

        /// <summary>
        /// Acts only when a different map is assigned. Assigning null, or a map whose Sequences is
        /// null, publishes nothing and leaves IsSequencesAvailable at its old value; for that
        /// reason Activated recomputes the flag itself.
        /// </summary>
        public AbstractButtonMap CurrentButtonMap
        {
            get { return _currentButtonMap; }
            set
            {
                if (_currentButtonMap != value)
                {
                    _currentButtonMap = value;

                    if (_currentButtonMap != null && _currentButtonMap.Sequences != null)
                    {
                        // Publish the sequences of the currently active button map.
                        Messenger.Publish(new SequencesUpdatedMessage { Sequences = _currentButtonMap.Sequences });

                        // A map with 3 sequences sets the flag to true; a map with an empty list
                        // sets it to false.
                        IsSequencesAvailable = _currentButtonMap.Sequences.Count > 0;
                    }
                }
            }
        }


        public AbstractButtonAction RestoreCommandAction
        {
            get { return m_RestoreCommandAction; }
            set
            {
                m_RestoreCommandAction = value;
                this.RaisePropertyChanged("RestoreCommandAction");
            }
        }

        public bool HueConfiguredForYellowButton
        {
            get { return m_HueConfiguredForYellowButton; }
            set
            {
                m_HueConfiguredForYellowButton = value;
                this.RaisePropertyChanged("HueConfiguredForYellowButton");
            }
        }

        public bool IsSetVisibleActivity
        {
            get { return m_IsSetVisibleActivity; }
            set
            {
                m_IsSetVisibleActivity = value;
                RaisePropertyChanged("IsSetVisibleActivity");
            }
        }

        public bool ScrollVisibility
        {
            get
            {
                return m_ScrollVisibility;
            }

            set
            {
                m_ScrollVisibility = value;
                RaisePropertyChanged("ScrollVisibility");
            }
        }

        public bool IsPhilipsHueAdded
        {
            get
            {
                return m_IsPhilipsHueAdded;
            }

            set
            {
                m_IsPhilipsHueAdded = value;
                RaisePropertyChanged("IsPhilipsHueAdded");
            }
        }

        public bool CommandListVisibility
        {
            get
            {
                return m_CommandListVisibility;
            }

            set
            {
                m_CommandListVisibility = value;
                RaisePropertyChanged("CommandListVisibility");
            }
        }

        public string DeviceComboMargin
        {
            get
            {
                return m_DeviceComboMargin;
            }

            set
            {
                m_DeviceComboMargin = value;
                RaisePropertyChanged("DeviceComboMargin");
            }
        }

        public bool IsSetVisibleDevice
        {
            get { return m_IsSetVisibleDevice; }
            set
            {
                m_IsSetVisibleDevice = value;
                RaisePropertyChanged("IsSetVisibleDevice");
            }
        }

        public bool IsHCMappingPopupOpen
        {
            get
            { return m_IsHCMappingPopupOpen; }
            set
            {
                m_IsHCMappingPopupOpen = value;
                this.RaisePropertyChanged("IsHCMappingPopupOpen");
            }
        }

        public bool IsRockersMappingPopupOpen
        {
            get
            { return m_IsRockersMappingPopupOpen; }
            set
            {
                m_IsRockersMappingPopupOpen = value;
                this.RaisePropertyChanged("IsRockersMappingPopupOpen");
            }
        }



        public string SelectingPhilipsHueAlert
        {
            get
            {
                return m_SelectingPhilipsHueAlert;
            }

            set
            {
                m_SelectingPhilipsHueAlert = value;
                this.RaisePropertyChanged("SelectingPhilipsHueAlert");
            }
        }

        /// <summary>
        /// Returns true when a device is selected and GlobalState treats it as an HC pairing
        /// device. In that case it also chooses the alert text: the smart-control variant when the
        /// product has the HomeControlBluetooth capability, and the plain variant otherwise. When
        /// it returns false, the alert text is left as it was.
        /// </summary>
        private bool IsPhilips()
        {
            bool isPhilips = false;

            if (SelectedDevice != null && GlobalState.IsHCPairingDevice(SelectedDevice))
            {
                isPhilips = true;
                if (GlobalState.Product.HasCapability(SupportedCapability.HomeControlBluetooth,false))
                {
                    SelectingPhilipsHueAlert = HardButtonsView.AlertTextForSmartControlPhilipsHueSelection;
                }
                else
                {
                    SelectingPhilipsHueAlert = HardButtonsView.AlertTextForPhilipsHueSelection;
                }
            }

            return isPhilips;
        }

        /// <summary>
        /// Returns true when the selected device is an HC open-auth device. It then sets the shared
        /// alert text, filling in the product's display name. When it returns false, the alert is
        /// left unchanged.
        /// </summary>
        private bool IsNest()
        {
            bool isNest = false;
            if (SelectedDevice != null && GlobalState.IsHCOpenAuthDevice(SelectedDevice))
            {
                isNest = true;
                SelectingPhilipsHueAlert = String.Format(HardButtonsView.AlertTextForNestSelection, GlobalState.Product.DisplayName);
            }

            return isNest;
        }
        /// <summary>
        /// Gets or sets the AvailableNamedPaths.
        /// </summary>
        public Dictionary<string, Shape> AvailableNamedPaths { get; set; }

        /// <summary>
        /// Gets or sets the UIButtons.
        /// </summary>
        public ObservableCollection<UIButton> UIButtons
        {
            get { return m_UIButtons; }
            set 
            { 
                // Compares references, so assigning the same instance does nothing. Adding items
                // to the current collection neither raises this notification nor publishes
                // UIButtonsPopulatedMessage, which carries the new collection to its subscribers.
                if (m_UIButtons != value)
                {
                    m_UIButtons = value; 
                    RaisePropertyChanged("UIButtons"); 
                    Messenger.Publish(new UIButtonsPopulatedMessage(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ButtonMapMessage
        /// </summary>
        public UIButtonMapMessage ButtonMapMessage
        {
            get { return m_ButtonMapMessage; }
            set
            {
                // Assigning the same message object again raises no notification.
                if (m_ButtonMapMessage != value)
                {
                    m_ButtonMapMessage = value;
                    RaisePropertyChanged("ButtonMapMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string HeaderText
        {
            get { return m_HeaderText; }
            set
            {
                // Header is derived here, at set time. In activity mode the value goes through
                // ActivityFormat; otherwise it is copied as is. If IsActivityCustomization changes
                // later, Header is not refreshed until HeaderText is set again.
                m_HeaderText = value;
                Header = IsActivityCustomization ? HardButtonsView.ActivityFormat(value) : value;
                RaisePropertyChanged("HeaderText");
            }
        }
        private string m_SelectDeviceText = string.Empty;

        /// <summary>
        /// Backing field of SelectedIndex; it holds -1 until something assigns an index.
        /// </summary>
        Int32 m_SelectedIndex = -1;


        /// <summary>
        /// Gets or sets the HelpText1 position.
        /// </summary>
        public string HelpText1Margin
        {
            get { return m_HelpText1Margin; }
            set { m_HelpText1Margin = value; RaisePropertyChanged("HelpText1Margin"); }

        }

        /// <summary>
        /// Computed on each read and never announced with a change notification. Bindings see the
        /// text that matches IsActivityCustomization at the moment they read it.
        /// </summary>
        public string BlueButtonTipText
        {
            get 
            {
                if (!IsActivityCustomization)
                {
                    return HardButtonsView.BlueButtonTipTextForDeviceButton;
                }
                else
                {
                    return HardButtonsView.BlueButtonTipText;
                }
            }
            
        }

        /// <summary>
        /// Gets or sets the HelpText2 position.
        /// </summary>
        public string HelpText2Margin
        {
            get { return m_HelpText2Margin; }
            set { m_HelpText2Margin = value; RaisePropertyChanged("HelpText2Margin"); }

        }

        public string WidthForHelpText3
        {
            get { return m_WidthForHelpText3; }
            set
            {
                m_WidthForHelpText3 = value;
                RaisePropertyChanged("WidthForHelpText3");
            }
        }
        /// <summary>
        /// Gets or sets the HelpText3 position.
        /// </summary>
        public string HelpText3Margin
        {
            get { return m_HelpText3Margin; }
            set { m_HelpText3Margin = value; RaisePropertyChanged("HelpText3Margin"); }

        }

        /// <summary>
        /// Gets or sets the Header.
        /// </summary>
        public string Header
        {
            get { return m_Header; }
            set { m_Header = value; RaisePropertyChanged("Header"); }
        }

        /// <summary>
        /// Gets or sets the SubTitle.
        /// </summary>
        public string SubTitle
        {
            get { return m_SubTitle; }
            set { m_SubTitle = value; RaisePropertyChanged("SubTitle"); }
        }

        /// <summary>
        /// Gets or sets the SelectedDeviceGroupItem.
        /// </summary>
        public DeviceGroupItem SelectedDeviceGroupItem
        {
            get { return m_SelectedDeviceGroupItem; }
            set
            {
                // Raises its own notification first, then forwards the item to SelectedDevice. A
                // null item leaves SelectedDevice as it was.
                m_SelectedDeviceGroupItem = value;
                RaisePropertyChanged("SelectedDeviceGroupItem");

                if (m_SelectedDeviceGroupItem != null)
                {
                    // The 'as' cast produces null when ItemObject is not a Device, which clears
                    // SelectedDevice.
                    SelectedDevice = m_SelectedDeviceGroupItem.ItemObject as Device;
                }
            }
        }

        public Device SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                // Does nothing when the same device is assigned again, so the command store is not
                // reloaded and no messages are republished.
                if (m_SelectedDevice != value)
                {
                    m_SelectedDevice = value;
                    RaisePropertyChanged("SelectedDevice");

                    if (m_SelectedDevice != null)
                    {
                        // The selection message is published before the command store loads and
                        // before the commands are sorted.
                        Messenger.Publish(new DeviceSelectedOrSequenceUpdatedMessage() { IsDeviceSelected = true });

                        if (CommandStore != null)
                        {
                            // Loads the store with the device's Id. The step is skipped when
                            // CommandStore has not been injected.
                            CommandStore.IntializeStore(SelectedDevice.Id);
                        }
                        if (IsActivityCustomization)
                        {
                            // The sorted list is written back onto the device object itself,
                            // replacing its LanguageCommands. The marking and the published
                            // message that follow use this sorted list.
                            m_SelectedDevice.LanguageCommands = SortLanguageCommands(m_SelectedDevice.LanguageCommands);
                            DetermineMappedCommands(m_SelectedDevice.LanguageCommands);
                            // Sequences are marked only when a button map is present.
                            if(CurrentButtonMap != null) DetermineMappedSequences(CurrentButtonMap.Sequences);

                            Messenger.Publish(new LanguageCommandsRetrievedMessage(m_SelectedDevice.LanguageCommands, m_SelectedDevice));
                        }
                    }

                    // Also runs when the device is set to null, which then disables Teach. For
                    // example, a device with an Id and no Bluetooth AVRCP support enables Teach;
                    // the same device with AVRCP support disables it.
                    IsTeachButtonEnable = m_SelectedDevice != null && m_SelectedDevice.Id != null && !GlobalState.HasBluetoothAvrcpSupport(SelectedDevice);

                    // The message shown when no commands are available depends on whether Teach is
                    // possible for the current device.
                    if(IsTeachButtonEnable)
                    {
                        CommandsNotAvailableText = HardButtonsView.CommandsNotAvailableText;
                    }
                    else
                    {
                        CommandsNotAvailableText = HardButtonsView.DisabledAddFixCommandText;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Gets or sets the Devices.
        /// </summary>
        public ObservableCollection<Device> Devices
        {
            get { return m_Devices; }
            set
            {
                m_Devices = value;
                RaisePropertyChanged("Devices");
            }
        }

        public ObservableCollection<DeviceGroupItem> DeviceGroupItems
        {
            get
            {
                return m_DeviceGroupItems;
            }

            set
            {
                m_DeviceGroupItems = value;
                RaisePropertyChanged("DeviceGroupItems");
            }
        }

        public ObservableCollection<int> DevicesDisabledIndicesList 
        {
            get { return m_DevicesDisabledIndicesList; }
            set 
            { 
                if (m_DevicesDisabledIndicesList != value)
                {
                    m_DevicesDisabledIndicesList = value; 
                    RaisePropertyChanged("DevicesDisabledIndicesList"); 
                }
            }
        }

        /// <summary>
        /// Read from GlobalState on each access; no change notification is raised for it.
        /// </summary>
        public bool ShowHADevicesInfo
        {
            get { return GlobalState.ProductSupportsHomeAutomation; }
        }

        public bool IsActivityCustomization
        {
            get { return m_IsActivityCustomization; }
            set
            {
                m_IsActivityCustomization = value;
                RaisePropertyChanged("IsActivityCustomization");
            }
        }

        public bool IsSequencesAvailable
        {
            get { return m_IsSequencesAvailable; }
            set
            {
                m_IsSequencesAvailable = value;
                RaisePropertyChanged("IsSequencesAvailable");
            }
        }

        public bool IsSequenceTabActive
        {
            get { return m_IsSequenceTabActive; }
            set
            {
                m_IsSequenceTabActive = value;
                RaisePropertyChanged("IsSequenceTabActive");
            }
        }

        /// <summary>
        /// True only when the current remote has the RFMacroCommands capability and the screen is
        /// in activity mode. It is computed on each read and raises no notification.
        /// </summary>
        public bool IsSequenceEnabled
        {
            get
            {
                return GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RFMacroCommands, false) && IsActivityCustomization;
            }
        }

        /// <summary>
        /// Checked in order: sequence support wins, then a Smart Control remote or capability, and
        /// otherwise the default help document.
        /// </summary>
        public string HelpDocument
        {
            get
            {
                if (IsSequenceEnabled)
                {
                    return HardButtonsView.HelpDocumentWithSequences;
                }
                else if (Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.IsActiveRemoteHarmonySmartControl() || Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.SmartControl, false))
                {
                    return HardButtonsView.HelpDocumentWithRF;
                }
                else
                {
                    return HardButtonsView.HelpDocument;
                }
            }
        }

        public string CustomizeInstructionStep2Number
        {
            get { return m_CustomizeInstructionStep2Number; }
            set
            {
                m_CustomizeInstructionStep2Number = value;
                RaisePropertyChanged("CustomizeInstructionStep2Number");
            }
        }

        public string CustomizeInstructionStep3Number
        {
            get { return m_CustomizeInstructionStep3Number; }
            set
            {
                m_CustomizeInstructionStep3Number = value;
                RaisePropertyChanged("CustomizeInstructionStep3Number");
            }
        }

        public string CustomizeInstructionStep3Title
        {
            get { return m_CustomizeInstructionStep3Title; }
            set
            {
                m_CustomizeInstructionStep3Title = value;
                RaisePropertyChanged("CustomizeInstructionStep3Title");
            }
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set { m_SelectedIndex = value; RaisePropertyChanged("SelectedIndex"); }
        }

        public bool IsTeachButtonEnable
        {
            get { return m_IsTeachButtonEnable; }
            set
            {
                m_IsTeachButtonEnable = value;
                RaisePropertyChanged("IsTeachButtonEnable");
            }
        }

        public bool IsSequenceLinkEnable
        {
            get { return m_IsSequenceLinkEnable; }
            set
            {
                m_IsSequenceLinkEnable = value;
                RaisePropertyChanged("IsSequenceLinkEnable");
            }
        }

        public bool IsCommandAvailable
        {
            get { return m_IsCommandAvailable; }
            set
            {
                m_IsCommandAvailable = value;
                RaisePropertyChanged("IsCommandAvailable");
            }
        }

        public string ButtonShortPressDisplayText
        {
            get
            {
                    return m_ButtonShortPressDisplayText;
            }
            set
            {
                m_ButtonShortPressDisplayText = value; RaisePropertyChanged("ButtonShortPressDisplayText");
            }
        }


        string m_ButtonLongPressDisplayText;

        public string ButtonLongPressDisplayText
        {
            get
            {
                return m_ButtonLongPressDisplayText;
            }
            // The Yellow-button check reads selectedUIButton at the moment of assignment, so set
            // selectedUIButton before assigning this text.
            set
            {
                // Special case:  The Yellow button has both Teach and Philips Hue Configuration.  While the device is the long press value, the 
                //                display name should be default Philips Hue name.
                m_ButtonLongPressDisplayText = IsYellowButtonWithHueConfiguration(selectedUIButton) ? PhilipsHueDisplayNameForYellowLongPress : value;
                RaisePropertyChanged("ButtonLongPressDisplayText");
            }
        }


        public BitmapImage SourceImage
        {
            get { return m_SourceImage; }
            set
            {
                m_SourceImage = value;
                RaisePropertyChanged("SourceImage");
            }
        }

        public bool IsAddorFixLinkEnable
        {
            get { return m_IsAddorFixLinkEnable; }
            set
            {
                m_IsAddorFixLinkEnable = value;
                RaisePropertyChanged("IsAddorFixLinkEnable");
            }
        }

        public string ActivityDeviceText
        {
            get { return m_ActivityDeviceText; }
            set
            {
                m_ActivityDeviceText = value;
                RaisePropertyChanged("ActivityDeviceText");
            }
        }

        public Visibility DraggableCommandsStatus
        {
            get { return m_DraggableCommandsStatus; }
            set
            {
                m_DraggableCommandsStatus = value;
                RaisePropertyChanged("DraggableCommandsStatus");
            }
        }

        public string CrossImage
        {
            get { return m_CrossImage; }
            set { m_CrossImage = value; RaisePropertyChanged("CrossImage"); }
        }

        public string OverlayImage
        {
            get
            {
                return m_OverlayImage;
            }
            set
            {
                m_OverlayImage = value;
                RaisePropertyChanged("OverlayImage");
            }
        }

        public string OverlayImageMargin
        {
            get { return m_OverlayImageMargin; }
            set { m_OverlayImageMargin = value; RaisePropertyChanged("OverlayImageMargin"); }
        }

        /// <summary>
        /// Returns one of two fixed margin strings, chosen on each read by whether the active
        /// remote belongs to the Elite family. It has no setter and raises no notification.
        /// </summary>
        public string OverlayHelpText1Margin
        {
            get
            {
                if (!GlobalState.IsActiveRemoteHarmonyEliteFamily())
                {
                    return "30, -380, -65, 15";
                }
                else
                {
                    return "-80, -190, -65, 15";
                }
            }

        }

        public List<UIButton> RemovedCommandsButtonList { get; set; }

        public List<Sequence> DeletedSequences { get; set; }

        public bool IsActivityButtonText
        {
            get
            {
                return m_IsActivityButtonText;
            }
            set
            {
                m_IsActivityButtonText = value;
                RaisePropertyChanged("IsActivityButtonText");
            }
        }

        public bool IsAssignNoneButtonEnable
        {
            get { return m_IsAssignNoneButtonEnable; }
            set
            {
                m_IsAssignNoneButtonEnable = value;
                RaisePropertyChanged("IsAssignNoneButtonEnable");
            }
        }

        /// <summary>
        /// Visible by default, because its backing field below starts as true.
        /// </summary>
        public bool IsAssignNoneButtonVisible
        {
            get { return m_IsAssignNoneButtonVisible; }
            set
            {
                m_IsAssignNoneButtonVisible = value;
                RaisePropertyChanged("IsAssignNoneButtonVisible");
            }
        }

        bool m_IsAssignNoneButtonVisible = true;

        public string CommandsNotAvailableText
        {
            get
            {
                return m_CommandsNotAvailableText;
            }

            set
            {
                m_CommandsNotAvailableText = value;
                RaisePropertyChanged("CommandsNotAvailableText");
            }
        }

        public String HCMappingAlertText1
        {
            get
            {
                return m_HCMappingAlertText1;
            }
            set
            {
                m_HCMappingAlertText1 = value;
                RaisePropertyChanged("HCMappingAlertText1");
            }
        }

        public String HCMappingAlertText2
        {
            get
            {
                return m_HCMappingAlertText2;
            }
            set
            {
                m_HCMappingAlertText2 = value;
                RaisePropertyChanged("HCMappingAlertText2");
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Runs InitializeModeAndTitle first, then sets a fixed margin for the device combo box.
        /// </summary>
        protected override void Activating()
        {
            InitializeModeAndTitle();

            DeviceComboMargin = "0,0,0,5";
        }

        /// <summary>
        /// The busy indicator is shown before the base activation and before any data is
        /// recomputed.
        /// </summary>
        protected override void Activated()
        {
            UIStateHelper.ShowTopMostBusy();
            base.Activated();

            CrossImage = "/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/Close-Enabled.png";

            // Each handler is removed before it is added again, so activating this view model more
            // than once does not stack duplicate subscriptions for the same handler.
            Messenger.Unsubscribe<ButtonMapsUpdatedMessage>(HandleButtonMapsUpdatedMessage);
            Messenger.Subscribe(new Action<ButtonMapsUpdatedMessage>(HandleButtonMapsUpdatedMessage));
            Messenger.Unsubscribe<UIButtonMapMessage>(HandleRemoteButtonMapMessage);
            Messenger.Subscribe(new Action<UIButtonMapMessage>(HandleRemoteButtonMapMessage));

            Messenger.Unsubscribe<ButtonCommandPressActionMessage>(HandleButtonCommandPressAction);
            Messenger.Subscribe(new Action<ButtonCommandPressActionMessage>(HandleButtonCommandPressAction));

            
            // The order matters: CommandsAvailable sets IsCommandAvailable, and AddorFixLinkEnable
            // reads that flag, so swapping the two calls would leave the link state stale.
            FillRootButtonMaps();
            CommandsAvailable();
            AddorFixLinkEnable();
            ActivityDeviceTitle();
            // Recomputed here because the CurrentButtonMap setter updates this flag only when the
            // map changes and its Sequences is non-null.
            IsSequencesAvailable = CurrentButtonMap != null && CurrentButtonMap.Sequences != null && CurrentButtonMap.Sequences.Count > 0;
            SetCurrentButtonMapAndSequencesDisplayText();

            if(!IsLoadingData && OnActivated != null)
            {
                // Subscribers are notified only when no data load is in progress; the view
                // subscribes once it has loaded, after the first activation.
                OnActivated(this, null);
            }
            // With no button selected, a CheckButtonHighlightMessage is published.
            if(selectedUIButton == null)
            {
                Messenger.Publish(new CheckButtonHighlightMessage());
            }
        }

        /// <summary>
        /// Shows the activity label in activity mode and the device label otherwise.
        /// </summary>
        private void ActivityDeviceTitle()
        {
            if (IsActivityCustomization)
            {
                ActivityDeviceText = HardButtonsView.ActivityText;
            }
            else
            {
                ActivityDeviceText = HardButtonsView.DeviceText;
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the condition holds when the map has any
        /// sequences, or a device is selected in activity mode, or both a device and a button are
        /// selected. Every branch still requires selectedUIButton, so commands are offered only
        /// when a button is selected. For example, a selected device with no button gives false and
        /// Collapsed. A selected button with no device, but a map holding 2 sequences, gives true
        /// and Visible.
        /// </summary>
        private void CommandsAvailable()
        {
            if ((CurrentButtonMap != null && CurrentButtonMap.Sequences.Count > 0 || (SelectedDevice != null && IsActivityCustomization) || SelectedDevice != null && selectedUIButton != null))
            {
                if (selectedUIButton != null)
                {
                    IsCommandAvailable = true;
                    DraggableCommandsStatus = Visibility.Visible;
                }
                else
                {
                    IsCommandAvailable = false;
                    DraggableCommandsStatus = Visibility.Collapsed;
                }

            }
            else
            {
                IsCommandAvailable = false;
                DraggableCommandsStatus = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Taken together, the nested checks enable the link only when IsCommandAvailable is true,
        /// a device is selected and the sequence tab is not active. For example, an active sequence
        /// tab always disables it, even with a device selected.
        /// </summary>
        private void AddorFixLinkEnable()
        {
            if (IsSequenceTabActive || IsCommandAvailable)
            {
                if (SelectedDevice != null && !IsSequenceTabActive)
                {
                    IsAddorFixLinkEnable = true;
                }
                else { IsAddorFixLinkEnable = false; }
            }
            else { IsAddorFixLinkEnable = false; }

        }
        #endregion
    }
}
