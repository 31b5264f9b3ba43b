/*
 * Drives the device-list step of a guided add-device flow. It rebuilds the account, entertainment
 * and home-control device lists from GlobalState, then derives from them the tab headers, the
 * added and remaining-slot texts, the Next button state and the FAQ list. PopulateDataFromState is
 * the central refresh; StateListChanged, the name-changed and delete-completed messages, a
 * completed zone edit and UpdateAccountDevices all reach it. Activated decides whether to offer
 * gateway authorisation, syncing the hub first through the lazily built HBusCommunicator. Many
 * setters re-run SetNextCommandState or UpdateUIForMaxHEDevices, so the order of assignments
 * decides the final state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Ninject;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Core.Controls.UIUtils;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using HarmonyWebResources = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_DeviceAddedUserControl;
using System.Net;
using System.Windows.Input;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using ActivityId = Calbelia.Harmony.Web.Data.Web.ActivityId;
    using DeviceCapabilityType = Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType;
    using Icon = Calbelia.Harmony.Web.Data.Web.Icon;
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    using RenameDevice = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages.RenameDevice;

    /// <summary>
    /// The hosting flow learns what to do next only from the string passed in OperationComplete:
    /// "Done", "DoneWithNoDevices", "AddMoreDevices", "AddComputerDevice", "renameDevice" or
    /// "NavigateCancel", each raised from a method of this class. Moves to side views go through
    /// Navigate instead and do not raise that event; these include the gateway add pages, the IP
    /// scan view and the connect view.
    /// </summary>
    public class DeviceAddedUserControlModel : Calbelia.Harmony.Web.Library.WFM.Silverlight.Views.ViewModel, IGuidableViewModel, INotifyPropertyChanged, IGuidableOperation
    {
        #region Public Properties and Methods
        /// <summary>
        /// Carries no device and null event args, so a subscriber has to read SelectedDevice,
        /// SelectedEntertainmentDevice and SelectedHomeControlDevice itself to know what to remove.
        /// ExecuteRemoveDevice raises it for any of the three selections and does nothing when no
        /// handler is attached.
        /// </summary>
        public event EventHandler OnRemoveDeviceButtonClicked;
        /// <summary>
        /// Holds the client of the latest hub FAQ download. GetFaqContentForHomeAutomationDevice
        /// replaces it for each fetch. The completion handler unhooks through this field rather
        /// than through its sender, so the field must still refer to the client whose event fired.
        /// </summary>
        private WebClient faqClient;
        /// <summary>
        /// Set true by ProceedGatewayAuths. While it is false and a unit is connected, Activated
        /// goes through SyncHub before the authorisation popup; once it is true, later activations
        /// go straight to ProceedGatewayAuths.
        /// </summary>
        private bool _postMHSyncHandled;

        /// <summary>
        /// Filled by Ninject property injection after the constructor has run, so none of the three
        /// injected members may be used from the constructor. UpdateDeviceFaqs_HEDevices skips FAQ
        /// work when this one is null.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        [Inject]
        public IWebContentManager WebContentManager { get; set; }

        /// <summary>
        /// The HBusCommunicator property wraps whatever this holds the first time it is read.
        /// Reading that property before injection therefore passes null to the communicator's
        /// constructor and keeps that instance.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        private bool m_ErrorPopup;

        /// <summary>
        /// HandleZDeviceEditCompleted fills ErrorPopupTitle and ErrorInfo first and then sets this
        /// flag true; ErrorPopupOkClick clears it. The setter notifies on every assignment, even
        /// when the value is unchanged.
        /// </summary>
        public bool ErrorPopup
        {
            get { return m_ErrorPopup; }
            set
            {
                m_ErrorPopup = value;
                base.RaisePropertyChanged("ErrorPopup");
            }
        }

        private string m_ErrorPopupTitle;
        public string ErrorPopupTitle
        {
            get { return m_ErrorPopupTitle; }
            set
            {
                m_ErrorPopupTitle = value;
                RaisePropertyChanged("ErrorPopupTitle");
            }
        }

        private string m_ErrorInfo;
        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
            set
            {
                m_ErrorInfo = value;
                RaisePropertyChanged("ErrorInfo");
            }
        }

        /// <summary>
        /// Has no backing field, so its change notification comes from the two selection setters. A
        /// tab change reaches it through them, because the SelectedTabIndex setter clears both
        /// selections.
        /// </summary>
        public bool ShowEditDeletePanel
        {
            get
            {
                // The panel belongs to the home-control tab (index 1) and needs a selected device
                // there.
                return SelectedTabIndex == 1 && SelectedHomeControlDevice != null;
            }
        }

        /// <summary>
        /// PopulateDataFromState sets this to an empty string when there are no devices of any
        /// kind, and to the delete-later hint whenever OnlyHADevicesinAcc is false. With only
        /// home-control devices it keeps its previous value.
        /// </summary>
        private string m_DeleteLaterText;
        public string DeleteLaterText
        {
            get { return m_DeleteLaterText; }
            set
            {
                m_DeleteLaterText = value;
                RaisePropertyChanged("DeleteLaterText");
            }
        }

        /// <summary>
        /// The getter rebuilds the text on each read: Done by default, and Next under the three IP
        /// scan conditions. A value stored through the setter, or written to the backing field in
        /// PopulateDataFromState, is therefore replaced on the next read; the setter's change
        /// notification makes bindings read the getter again.
        /// </summary>
        private string m_NextorDoneButtonText;
        public string NextorDoneButtonText
        {
            get
            {
                m_NextorDoneButtonText = HarmonyWebResources.DoneButton;
                // The getter also writes NextText each time it is read under the IP scan
                // conditions, so reading the button text changes the tip text.
                if (GlobalState.Product.HasCapability(SupportedCapability.SUPPORTS_IP_SCANNING)
                    && GlobalState.GetValue<bool>("martiniWeb/WifiConnected")
                    && GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan"))
                {
                    IEnumerable<Device> accountIPDevices = new List<Device>();
                    // This result is never read.
                    accountIPDevices = GlobalState.Account.Devices.Where(device => ((GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority)) || (GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority))) && device.AutoDetectedDevice == null).ToList();
                    NextText = HarmonyWebResources.GoNextTip2;
                    m_NextorDoneButtonText = HarmonyWebResources.NextButton;
                }
                return m_NextorDoneButtonText;    
            }
            set
            {
                m_NextorDoneButtonText = value;
                RaisePropertyChanged("NextorDoneButtonText");
            }
        }

        /// <summary>
        /// Written by PopulateDataFromState, ExecuteDoneCommand and the NextorDoneButtonText
        /// getter, so whichever of them ran last decides the tip shown next to the button.
        /// </summary>
        private string m_NextText;
        public string NextText
        {
            get { return m_NextText; }
            set
            {
                m_NextText = value;
                RaisePropertyChanged("NextText");
            }
        }

        /// <summary>
        /// Together with CanAddMoreDevices this decides NextButtonState through
        /// SetNextCommandState. PopulateDataFromState sets it false when there are no devices of
        /// any kind, and when the IsActiveRemoteHarmony350 check finds more than eight
        /// entertainment devices. ExecuteDoneCommand sets it true.
        /// </summary>
        private bool m_CanContinue;
        public bool CanContinue
        {
            get { return m_CanContinue; }
            set
            {
                // Whatever the value, the setter re-evaluates the Next button state, since
                // NextButtonState depends on CanContinue and CanAddMoreDevices.
                if (m_CanContinue != value)
                {
                    m_CanContinue = value;
                    RaisePropertyChanged("CanContinue");
                }

                SetNextCommandState();
            }
        }

        /// <summary>
        /// True while the entertainment device count is below the product's MaxDevicesPerAccount;
        /// home-control devices do not count toward it. PopulateDataFromState assigns it several
        /// times in one refresh, each assignment re-runs SetNextCommandState, and
        /// UpdateUIForMaxHEDevices reads the final value.
        /// </summary>
        private bool m_CanAddMoreDevices;
        public bool CanAddMoreDevices
        {
            get { return m_CanAddMoreDevices; }
            set
            {
                if (m_CanAddMoreDevices != value)
                {
                    m_CanAddMoreDevices = value;
                    RaisePropertyChanged("CanAddMoreDevices");
                }

                // As with CanContinue, the Next state is recomputed even when the value did not
                // change. This keeps NextButtonState in step after PopulateDataFromState has
                // forced it to Enabled.
                SetNextCommandState();
            }
        }

        /// <summary>
        /// Title over the list. With one or more entertainment devices it is only written when
        /// GlobalState.Product is set, so with no product it keeps the previous title. The
        /// IsActiveRemoteHarmony350 block at the end of the refresh can replace it.
        /// </summary>
        private string m_DevicesAddedMessage;
        public string DevicesAddedMessage
        {
            get { return m_DevicesAddedMessage; }
            set
            {
                if (m_DevicesAddedMessage != value)
                {
                    m_DevicesAddedMessage = value;
                    RaisePropertyChanged("DevicesAddedMessage");
                }
            }
        }

        /// <summary>
        /// Chosen in PopulateDataFromState in this order: the hub-specific texts or the
        /// remaining-slot count, then the plain count for products without hot commands, then the
        /// over-limit text from the IsActiveRemoteHarmony350 check. Each later step overwrites an
        /// earlier one.
        /// </summary>
        private string m_DevicesLeftToAddMessage;
        public string DevicesLeftToAddMessage
        {
            get { return m_DevicesLeftToAddMessage; }
            set
            {
                if (m_DevicesLeftToAddMessage != value)
                {
                    m_DevicesLeftToAddMessage = value;
                    RaisePropertyChanged("DevicesLeftToAddMessage");
                }
            }
        }

        /// <summary>
        /// Change-guarded, so assigning true while it is already true raises nothing.
        /// ProceedGatewayAuths is the only place in this class that opens it.
        /// </summary>
        private bool m_ShowAuthGatewaysPopup;
        public bool ShowAuthGatewaysPopup
        {
            get { return m_ShowAuthGatewaysPopup; }
            set
            {
                if (m_ShowAuthGatewaysPopup != value)
                {
                    m_ShowAuthGatewaysPopup = value;
                    RaisePropertyChanged("ShowAuthGatewaysPopup");
                }
            }
        }

        /// <summary>
        /// Each ShowXLink flag follows one pattern. Activated clears all of them when gateways were
        /// imported. ProceedGatewayAuths then sets each one when the automation config holds a
        /// gateway of its type, and clears it again when the matching Authorized key in GlobalState
        /// is true. They are change-guarded like the popup flag.
        /// </summary>
        private bool m_ShowHueLink;
        public bool ShowHueLink
        {
            get { return m_ShowHueLink; }
            set
            {
                if (m_ShowHueLink != value)
                {
                    m_ShowHueLink = value;
                    RaisePropertyChanged("ShowHueLink");
                }
            }
        }

        private bool m_ShowNestLink;
        public bool ShowNestLink
        {
            get { return m_ShowNestLink; }
            set
            {
                if (m_ShowNestLink != value)
                {
                    m_ShowNestLink = value;
                    RaisePropertyChanged("ShowNestLink");
                }
            }
        }

        private bool m_ShowHoneywellLink;
        public bool ShowHoneywellLink
        {
            get { return m_ShowHoneywellLink; }
            set
            {
                if (m_ShowHoneywellLink != value)
                {
                    m_ShowHoneywellLink = value;
                    RaisePropertyChanged("ShowHoneywellLink");
                }
            }
        }

        private bool m_ShowSmartThingsLink;
        public bool ShowSmartThingsLink
        {
            get { return m_ShowSmartThingsLink; }
            set
            {
                if (m_ShowSmartThingsLink != value)
                {
                    m_ShowSmartThingsLink = value;
                    RaisePropertyChanged("ShowSmartThingsLink");
                }
            }
        }

        private bool m_ShowInsteonLink;
        public bool ShowInsteonLink
        {
            get { return m_ShowInsteonLink; }
            set
            {
                if (m_ShowInsteonLink != value)
                {
                    m_ShowInsteonLink = value;
                    RaisePropertyChanged("ShowInsteonLink");
                }
            }
        }

        private bool m_ShowEcobeeLink;
        public bool ShowEcobeeLink
        {
            get { return m_ShowEcobeeLink; }
            set
            {
                if (m_ShowEcobeeLink != value)
                {
                    m_ShowEcobeeLink = value;
                    RaisePropertyChanged("ShowEcobeeLink");
                }
            }
        }

        private bool m_ShowHunterDouglasLink;
        public bool ShowHunterDouglasLink
        {
            get { return m_ShowHunterDouglasLink; }
            set
            {
                if (m_ShowHunterDouglasLink != value)
                {
                    m_ShowHunterDouglasLink = value;
                    RaisePropertyChanged("ShowHunterDouglasLink");
                }
            }
        }

        private bool m_ShowQiviconLink;
        public bool ShowQiviconLink
        {
            get { return m_ShowQiviconLink; }
            set
            {
                if (m_ShowQiviconLink != value)
                {
                    m_ShowQiviconLink = value;
                    RaisePropertyChanged("ShowQiviconLink");
                }
            }
        }

        private bool m_ShowLutronLink;
        public bool ShowLutronLink
        {
            get { return m_ShowLutronLink; }
            set
            {
                if (m_ShowLutronLink != value)
                {
                    m_ShowLutronLink = value;
                    RaisePropertyChanged("ShowLutronLink");
                }
            }
        }

        private bool m_ShowLifxLink;
        public bool ShowLifxLink
        {
            get { return m_ShowLifxLink; }
            set
            {
                if (m_ShowLifxLink != value)
                {
                    m_ShowLifxLink = value;
                    RaisePropertyChanged("ShowLifxLink");
                }
            }
        }

        private bool m_ShowWemoLink;
        public bool ShowWemoLink
        {
            get { return m_ShowWemoLink; }
            set
            {
                if (m_ShowWemoLink != value)
                {
                    m_ShowWemoLink = value;
                    RaisePropertyChanged("ShowWemoLink");
                }
            }
        }

        private bool m_ShowAugustLink;
        public bool ShowAugustLink
        {
            get { return m_ShowAugustLink; }
            set
            {
                if (m_ShowAugustLink != value)
                {
                    m_ShowAugustLink = value;
                    RaisePropertyChanged("ShowAugustLink");
                }
            }
        }

        private bool m_ShowPEQLink;
        public bool ShowPEQLink
        {
            get { return m_ShowPEQLink; }
            set
            {
                if (m_ShowPEQLink != value)
                {
                    m_ShowPEQLink = value;
                    RaisePropertyChanged("ShowPEQLink");
                }
            }
        }

        private bool m_ShowRheemLink;
        public bool ShowRheemLink
        {
            get { return m_ShowRheemLink; }
            set
            {
                if (m_ShowRheemLink != value)
                {
                    m_ShowRheemLink = value;
                    RaisePropertyChanged("ShowRheemLink");
                }
            }
        }

        /// <summary>
        /// Every assignment re-runs SetNextCommandState, whether or not the value changed, as the
        /// Finished setter below also does.
        /// </summary>
        private bool m_AddMoreDevices;
        public bool AddMoreDevices
        {
            get { return m_AddMoreDevices; }
            set
            {
                if (m_AddMoreDevices != value)
                {
                    m_AddMoreDevices = value;
                    RaisePropertyChanged("AddMoreDevices");
                }

                SetNextCommandState();
            }
        }

        private bool m_Finished;
        public bool Finished
        {
            get { return m_Finished; }
            set
            {
                if (m_Finished != value)
                {
                    m_Finished = value;
                    RaisePropertyChanged("Finished");
                }

                SetNextCommandState();
            }
        }

        /// <summary>
        /// Rebuilt as a new collection on each PopulateDataFromState. With open-auth pairing,
        /// home-control rows are appended after the new collection is assigned, straight into the
        /// bound collection, so bindings see those rows arrive as individual additions.
        /// </summary>
        private ObservableCollection<DeviceEx> m_AccountDevices;
        public ObservableCollection<DeviceEx> AccountDevices
        {
            get
            {
                return m_AccountDevices;
            }
            set
            {
                m_AccountDevices = value;
                RaisePropertyChanged("AccountDevices");
            }
        }

        /// <summary>
        /// Entertainment tab rows. On multi-zone products, devices with SG_CONTROl and a non-zero
        /// parent id are left out, and each grouped Sonos or HEOS set becomes one converted row.
        /// Its Count is the device count used for the limit, the header and the added title.
        /// </summary>
        private ObservableCollection<DeviceEx> m_EntDevices;
        public ObservableCollection<DeviceEx> EntDevices
        {
            get
            {
                return m_EntDevices;
            }
            set
            {
                m_EntDevices = value;
                RaisePropertyChanged("EntDevices");
            }
        }

        /// <summary>
        /// Rows from three GlobalState sources, appended in this order: supported, non-supported,
        /// then ZigBee/Z-Wave home automation devices. A device present in more than one source
        /// gets one row per source.
        /// </summary>
        private ObservableCollection<DeviceEx> m_HADevices;
        public ObservableCollection<DeviceEx> HADevices
        {
            get
            {
                return m_HADevices;
            }
            set
            {
                m_HADevices = value;
                RaisePropertyChanged("HADevices");
            }
        }

        /// <summary>
        /// Filled only by UpdateUIForMaxHEDevices, when the device limit is reached and nothing is
        /// selected on the current tab. It holds converted copies of the grouped Sonos and HEOS
        /// parent rows, or null when there are none.
        /// </summary>
        private ObservableCollection<Device> m_ControllableSpeakers;
        public ObservableCollection<Device> ControllableSpeakers
        {
            get
            {
                return m_ControllableSpeakers;
            }
            set
            {
                m_ControllableSpeakers = value;
                RaisePropertyChanged("ControllableSpeakers");
            }
        }

        private string m_EntertainmentHeader;
        public string EntertainmentHeader
        {
            get
            {
                return m_EntertainmentHeader;
            }
            set
            {
                m_EntertainmentHeader = value;
                RaisePropertyChanged("EntertainmentHeader");
            }
        }

        private string m_HomeAutomationHeader;
        public string HomeAutomationHeader
        {
            get
            {
                return m_HomeAutomationHeader;
            }
            set
            {
                m_HomeAutomationHeader = value;
                RaisePropertyChanged("HomeAutomationHeader");
            }
        }

        /// <summary>
        /// Selection in the flat account list. Tab changes do not clear it. ExecuteRemoveDevice and
        /// ExecuteRenameDevice check it before the tab selections and without the home automation
        /// check.
        /// </summary>
        private DeviceEx m_SelectedDevice;
        public DeviceEx SelectedDevice
        {
            get { return m_SelectedDevice; }
            set
            {
                m_SelectedDevice = value;
                UpdateUIForMaxHEDevices();
                RaisePropertyChanged("SelectedDevice");
                RaisePropertyChanged("CanRemoveDevice");
                RaisePropertyChanged("IsAutomationDeviceDeleteVisible");
            }
        }

        private DeviceEx m_SelectedEntertainmentDevice;
        public DeviceEx SelectedEntertainmentDevice
        {
            get { return m_SelectedEntertainmentDevice; }
            set
            {
                m_SelectedEntertainmentDevice = value;
                RaisePropertyChanged("SelectedEntertainmentDevice");
                RaisePropertyChanged("CanRemoveEntertainmentDevice");
                RaisePropertyChanged("ShowEditDeletePanel");
                RaisePropertyChanged("CanRenameEntertainmentDevice");
                // Runs before the home-control selection is cleared. When a device is chosen, the
                // prompt state is therefore computed here and then once more inside the nested
                // SelectedHomeControlDevice setter.
                UpdateUIForMaxHEDevices();
                // Selections on the two tabs are exclusive; clearing the other one stops the two
                // setters from recursing because they only clear on non-null.
                if (SelectedEntertainmentDevice != null)
                {
                    SelectedHomeControlDevice = null;
                }
            }
        }

        private DeviceEx m_SelectedHomeControlDevice;
        public DeviceEx SelectedHomeControlDevice
        {
            get { return m_SelectedHomeControlDevice; }
            set
            {
                m_SelectedHomeControlDevice = value;
                RaisePropertyChanged("SelectedHomeControlDevice");
                RaisePropertyChanged("CanRemoveHomeControlDevice");
                RaisePropertyChanged("IsAutomationDeviceDeleteVisible");
                RaisePropertyChanged("ShowEditDeletePanel");
				RaisePropertyChanged("DeviceName");
				RaisePropertyChanged("IsEditVisible");
				RaisePropertyChanged("IsDeleteAndEditVisible");
                UpdateUIForMaxHEDevices();
                // Mirrors the entertainment setter: a non-null choice clears the entertainment
                // selection, and that nested setter runs UpdateUIForMaxHEDevices once more after
                // the call above.
                if (SelectedHomeControlDevice != null)
                {
                    SelectedEntertainmentDevice = null;
                }
            }
        }

        /// <summary>
        /// Chosen from ControllableSpeakers; AddMoreDevice_Click returns without navigating while
        /// it is null.
        /// </summary>
        private Device m_SelectedControllableSpeaker;
        public Device SelectedControllableSpeaker
        {
            get { return m_SelectedControllableSpeaker; }
            set
            {
                m_SelectedControllableSpeaker = value;
                RaisePropertyChanged("SelectedControllableSpeaker");
            }
        }

		/// <summary>
		/// Derived from the home-control selection only, which is passed to Device.GetName even
		/// when it is null. The SelectedHomeControlDevice setter raises its notification.
		/// </summary>
		public string DeviceName
		{
			get 
			{ 
			    return Device.GetName(SelectedHomeControlDevice); 
			}
		}

		/// <summary>
		/// Returns GlobalState.IsZigBeeZWaveDevice for the home-control selection, null included.
		/// That selection's setter raises its notification again.
		/// </summary>
		public bool IsEditVisible
		{
			get { return GlobalState.IsZigBeeZWaveDevice(SelectedHomeControlDevice); }
		}

        /// <summary>
        /// For example, on tab 1 with a selection for which IsEditVisible is true, this is true
        /// only when GlobalState.IsHarmonyTouchPlus is true. With IsEditVisible false it follows
        /// ShowEditDeletePanel alone.
        /// </summary>
        public bool IsDeleteAndEditVisible
        {
            get
            {
                // Touch Plus shows delete and edit for every home-control device; other remotes
                // hide them for ZigBee/Z-Wave devices, which use the separate edit.
                return (GlobalState.IsHarmonyTouchPlus() || !IsEditVisible) && ShowEditDeletePanel;
            }
        }

        private bool m_HasDevices;
        public bool HasDevices
        {
            get { return m_HasDevices; }
            set
            {
                m_HasDevices = value;
                RaisePropertyChanged("HasDevices");
            }
        }

        /// <summary>
        /// Created once in the constructor; because of the change guard, assigning the same
        /// instance again raises no notification.
        /// </summary>
        private RelayCommand m_DoneCommand;
        public RelayCommand DoneCommand
        {
            get { return m_DoneCommand; }
            set
            {
                if (m_DoneCommand != value)
                {
                    m_DoneCommand = value;
                    RaisePropertyChanged("DoneCommand");
                }
            }
        }

        private RelayCommand m_AddMoreCommand;
        public RelayCommand AddMoreCommand
        {
            get { return m_AddMoreCommand; }
            set
            {
                if (m_AddMoreCommand != value)
                {
                    m_AddMoreCommand = value;
                    RaisePropertyChanged("AddMoreCommand");
                }
            }
        }

        private RelayCommand m_AddComputerCommand;
        public RelayCommand AddComputerCommand
        {
            get { return m_AddComputerCommand; }
            set
            {
                if (m_AddComputerCommand != value)
                {
                    m_AddComputerCommand = value;
                    RaisePropertyChanged("AddComputerCommand");
                }
            }
        }

        /// <summary>
        /// Built on first read rather than in the constructor, and it has no setter. The instance
        /// therefore cannot be swapped, and no change notification is raised for it.
        /// </summary>
        private RelayCommand m_RemoveDeviceCommand;
        public RelayCommand RemoveDeviceCommand
        {
            get { return m_RemoveDeviceCommand ?? (m_RemoveDeviceCommand = new RelayCommand(ExecuteRemoveDevice)); }
        }

        private RelayCommand m_RenameDeviceCommand;
        public RelayCommand RenameDeviceCommand
        {
            get { return m_RenameDeviceCommand; }
            set
            {
                if (m_RenameDeviceCommand != value)
                {
                    m_RenameDeviceCommand = value;
                    RaisePropertyChanged("RenameDeviceCommand");
                }
            }
        }

        /// <summary>
        /// Its notification comes from the SelectedDevice setter; the two tab variants below are
        /// raised by their own selection setters in the same way.
        /// </summary>
        public bool CanRemoveDevice
        {
            get { return SelectedDevice != null; }
        }

        public bool CanRemoveEntertainmentDevice
        {
            get { return SelectedEntertainmentDevice != null; }
        }

        /// <summary>
        /// The two parent checks receive SelectedEntertainmentDevice even when it is null, so they
        /// are called with null first. The null test decides only once both have returned false.
        /// </summary>
        public bool CanRenameEntertainmentDevice
        {
            get
            {

                // Grouped Sonos and HEOS rows are display copies, so they cannot be renamed.
                if (GlobalState.IsSonosParentDevice(SelectedEntertainmentDevice))
                {
                    return false;
                }

                if (GlobalState.IsHEOSParentDevice(SelectedEntertainmentDevice))
                {
                    return false;
                }

                return SelectedEntertainmentDevice != null;
            }
        }

        public bool CanRemoveHomeControlDevice
        {
            get { return SelectedHomeControlDevice != null; }
        }

        /// <summary>
        /// Passes false as the second argument to HasCapability, unlike the one-argument capability
        /// checks elsewhere in this class.
        /// </summary>
        public bool IsProductHavingPCTVCapability
        {
            get { return GlobalState.Product.HasCapability(SupportedCapability.PCTV_DVR_CABLE, false); }
        }

        /// <summary>
        /// Set together with HasDevicesWithFaqInNSR by UpdateHEDevicesFaq.
        /// </summary>
        private bool m_HasDevicesWithFaq;
        public bool HasDevicesWithFaq
        {
            get
            {
                return m_HasDevicesWithFaq;
            }
            set
            {
                m_HasDevicesWithFaq = value;
                RaisePropertyChanged("HasDevicesWithFaq");
            }
        }

        private bool m_HasDevicesWithFaqInNSR;
        public bool HasDevicesWithFaqInNSR
        {
            get
            {
                return m_HasDevicesWithFaqInNSR;
            }
            set
            {
                m_HasDevicesWithFaqInNSR = value;
                RaisePropertyChanged("HasDevicesWithFaqInNSR");
            }
        }

        /// <summary>
        /// Holds the strings GetFAQIds collected. UpdateDeviceFaqs_HEDevices clears the current
        /// collection in place, then, when content exists, assigns a new sorted and de-duplicated
        /// collection. A binding therefore first sees the old list emptied and then the new one.
        /// </summary>
        private ObservableCollection<string> m_FAQUrls = new ObservableCollection<string>();
        public ObservableCollection<string> FAQUrls
        {
            get
            {
                return m_FAQUrls;
            }
            set
            {
                m_FAQUrls = value;
                RaisePropertyChanged("FAQUrls");
            }
        }
        /// <summary>
        /// Formats the ImagePath resource with the "/martiniWeb/assetPath" value. This is a
        /// different key from the "/martiniWeb/ImageAssetPath" used for the tab icons and device
        /// rows.
        /// </summary>
        public string FaqIconImagePath
        {
            get
            {
                return string.Format(HarmonyWebResources.ImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        private string m_DeviceFaqWarningText;
        public string DeviceFaqWarningText
        {
            get
            {
                return m_DeviceFaqWarningText;
            }
            set
            {
                if (m_DeviceFaqWarningText != value)
                {
                    m_DeviceFaqWarningText = value;
                    RaisePropertyChanged("DeviceFaqWarningText");
                }
            }
        }

        /// <summary>
        /// Reset to the resource text at the start of every refresh, so a value set from elsewhere
        /// lasts only until the next PopulateDataFromState.
        /// </summary>
        private string m_EmptyHomeControlDescriptionText;
        public string EmptyHomeControlDescriptionText
        {
            get
            {
                return m_EmptyHomeControlDescriptionText;
            }
            set
            {
                if (m_EmptyHomeControlDescriptionText != value)
                {
                    m_EmptyHomeControlDescriptionText = value;
                    RaisePropertyChanged("EmptyHomeControlDescriptionText");
                }
            }
        }

        public bool IsHomeAutomationSupported
        {
            get { return GlobalState.ProductSupportsHomeAutomation; }
        }

        private bool m_HasDevicesinEntertainment;
        public bool HasDevicesinEntertainment
        {
            get { return m_HasDevicesinEntertainment; }
            set
            {
                m_HasDevicesinEntertainment = value;
                RaisePropertyChanged("HasDevicesinEntertainment");
            }
        }

        /// <summary>
        /// Also raises IsMobileDescription, which is derived from this value.
        /// </summary>
        private bool m_HasDevicesinHomeControl;
        public bool HasDevicesinHomeControl
        {
            get { return m_HasDevicesinHomeControl; }
            set
            {
                m_HasDevicesinHomeControl = value;
                RaisePropertyChanged("HasDevicesinHomeControl");
                RaisePropertyChanged("IsMobileDescription");
            }
        }

        /// <summary>
        /// Its notification is raised only when HasDevicesinHomeControl is assigned. A change to
        /// "/martiniWeb/blockNestAdd" alone therefore shows up only after the next refresh.
        /// </summary>
        public bool IsMobileDescription
        {
            get { return !HasDevicesinHomeControl && GlobalState.GetValue<bool>("/martiniWeb/blockNestAdd"); }
        }

        public bool IsAutomationDeviceDeleteVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Recomputed on every refresh, before the NextText block. It is true only when
        /// home-control devices exist, no entertainment rows do, and the product supports home
        /// automation or open-auth pairing; every other branch sets it false.
        /// </summary>
        private bool m_OnlyHADevicesinAcc;
        public bool OnlyHADevicesinAcc
        {
            get
            {
                return m_OnlyHADevicesinAcc;

            }
            set
            {
                m_OnlyHADevicesinAcc = value;
                RaisePropertyChanged("OnlyHADevicesinAcc");
            }
        }

        /// <summary>
        /// The icon paths treat 0 as the entertainment tab and any other value as home control,
        /// while ShowEditDeletePanel and UpdateUIForMaxHEDevices test for exactly 1.
        /// PopulateDataFromState only ever sets 0 or 1.
        /// </summary>
        private int m_SelectedTabIndex;
        public int SelectedTabIndex
        {
            get
            {
                return m_SelectedTabIndex;
            }
            set
            {
                if (m_SelectedTabIndex != value)
                {
                    // Switching tabs drops both selections so the edit panel and the max-device
                    // prompts follow the new tab.
                    m_SelectedTabIndex = value;
                    SelectedEntertainmentDevice = null;
                    SelectedHomeControlDevice = null;
                    RaisePropertyChanged("SelectedTabIndex");
                    RaisePropertyChanged("EntertainmentTabIconPath");
                    RaisePropertyChanged("HATabIconPath");
                }
            }
        }

        /// <summary>
        /// Set by the add commands before leaving the screen. The next PopulateDataFromState reads
        /// it to choose the tab for the device just added and then clears it, so only one refresh
        /// moves the tab.
        /// </summary>
        private bool m_IsAddOperation;
        public bool IsAddOperation
        {
            get { return m_IsAddOperation; }
            set
            {
                m_IsAddOperation = value;
                RaisePropertyChanged("IsAddOperation");
            }
        }

        /// <summary>
        /// Written only by UpdateUIForMaxHEDevices, which also fills one of the two texts below
        /// whenever it turns this on.
        /// </summary>
        private bool m_ShowHAAddAfterMaxHEDevices;
        public bool ShowHAAddAfterMaxHEDevices
        {
            get { return m_ShowHAAddAfterMaxHEDevices; }
            set
            {
                m_ShowHAAddAfterMaxHEDevices = value;
                RaisePropertyChanged("ShowHAAddAfterMaxHEDevices");
            }
        }

        private bool m_ShowControllableSpeakersList;
        public bool ShowControllableSpeakersList
        {
            get { return m_ShowControllableSpeakersList; }
            set
            {
                m_ShowControllableSpeakersList = value;
                RaisePropertyChanged("ShowControllableSpeakersList");
            }
        }

        /// <summary>
        /// Built on first read and reused afterwards. The completion handlers that SyncHub and
        /// GetHubSysInfo attach therefore all sit on this one instance until they detach
        /// themselves.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        private string m_AddHAAfterMaxHEDevicesReachedText = string.Empty;
        public string AddHAAfterMaxHEDevicesReachedText
        {
            get { return m_AddHAAfterMaxHEDevicesReachedText; }
            set
            {
                m_AddHAAfterMaxHEDevicesReachedText = value;
                RaisePropertyChanged("AddHAAfterMaxHEDevicesReachedText");
            }
        }

        private string m_MaxDeviceAddedControllableSpeakerText = string.Empty;
        public string MaxDeviceAddedControllableSpeakerText
        {
            get { return m_MaxDeviceAddedControllableSpeakerText; }
            set
            {
                m_MaxDeviceAddedControllableSpeakerText = value;
                RaisePropertyChanged("MaxDeviceAddedControllableSpeakerText");
            }
        }

        /// <summary>
        /// Runs before property injection, so the constructor uses only static helpers, the
        /// commands and Messenger subscriptions.
        /// </summary>
        public DeviceAddedUserControlModel()
        {
            try
            {
                // Clears the sign-out flag on entry. Storage or busy-indicator failures are
                // ignored so the screen still builds.
                UserStorageSettings.ApplicationSettings["temp/SignoutInProgress"] = false;
                UserStorageSettings.Save();
                UIHelper.UpdateUIRootBusyStatus(LoadStatusLevel.None);
            }
            catch
            {
            }

            // These four commands exist before any message handler can run a refresh.
            // RemoveDeviceCommand is not among them; its getter builds it lazily.
            AddMoreCommand = new RelayCommand(ExecuteAddMoreCommand);
            DoneCommand = new RelayCommand(ExecuteDoneCommand);
            RenameDeviceCommand = new RelayCommand(ExecuteRenameDevice);
            AddComputerCommand = new RelayCommand(ExecuteAddComputerCommand);

            // Single live subscriber to device name changed
            Messenger.Unsubscribe<DeviceNameChangedMessage>(HandleDeviceDeviceNameChanged);
            Messenger.Subscribe<DeviceNameChangedMessage>(HandleDeviceDeviceNameChanged);

            Messenger.Unsubscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);
            Messenger.Subscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);
        }

        /// <summary>
        /// Runs each time the view is shown. It clears the Nest-message flag, then uses the
        /// "martiniWeb/gatewaysImported" count to decide whether to look for gateways to authorise.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            try
            {
                // LE-type remotes never count as Wi-Fi connected here, which turns off the IP scan
                // path for Next.
                if (GlobalState.Product != null && RemoteInfoConstants.LE_TYPE_REMOTES.Contains(GlobalState.Product.ProductIdentifier))
                {
                    GlobalState.SetValue("martiniWeb/WifiConnected", false);
                }
                
                // A positive gatewaysImported count means gateways were just imported. Every link
                // is hidden first so only gateways found in the current config show up again.
                if (GlobalState.GetValue<int>("martiniWeb/gatewaysImported") > 0)
                {
                    ShowHueLink = false;
                    ShowNestLink = false;
                    ShowHoneywellLink = false;
                    ShowSmartThingsLink = false;
                    ShowLutronLink = false;
                    ShowPEQLink = false;
                    ShowRheemLink = false;
                    ShowAugustLink = false;
                    ShowLifxLink = false;
                    ShowWemoLink = false;
                    ShowInsteonLink = false;
                    ShowQiviconLink = false;
                    ShowEcobeeLink = false;
                    ShowHunterDouglasLink = false;

                    // With home-control devices present but without the open-auth capability,
                    // nothing is shown and the import marker is kept, so the check repeats on the
                    // next activation.
                    if (GlobalState.HomeAutomationDevices.Count > 0)
                    {
                        if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH))
                        {
                            // Before offering hub authorisation, the hub is synced once per view
                            // model while a unit is connected. The completion handler then calls
                            // ProceedGatewayAuths, which sets _postMHSyncHandled so later
                            // activations skip the sync.
                            if (!_postMHSyncHandled && RemoteCommunicator.ActiveUnit != null)
                            {
                                SyncHub();
                            }
                            else
                            {
                                ProceedGatewayAuths();
                            }
                        }
                    }
                    else
                    {
                        // With nothing left in home control the import marker is cleared, so the
                        // prompt does not appear again.
                        GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
                    }
                }
            }
            catch
            {
                // Any failure also clears the marker, so a broken state does not reopen the prompt
                // on every activation.
                GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
            }
        }

        /// <summary>
        /// Reads the gateways map of the current automation config. A null anywhere in that chain
        /// throws; when the call comes from Activated, that ends in Activated's catch, which resets
        /// the import marker. Each flag gets its own FirstOrDefault lookup, so the flags do not
        /// depend on one another.
        /// </summary>
        public void ProceedGatewayAuths()
        {
            _postMHSyncHandled = true;
            // A link shows when the config holds a gateway of that type. A missing type gives a
            // default pair whose Key is null, which hides the link.
            ShowHueLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.hue.ToString()).Key != null;
            ShowNestLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.nest.ToString()).Key != null;
            ShowSmartThingsLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.smartthings.ToString()).Key != null;
            ShowHoneywellLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.honeywell.ToString()).Key != null;
            ShowLutronLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.Lutron.ToString()).Key != null;
            ShowPEQLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.PEQ.ToString()).Key != null;
            ShowRheemLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.rheem.ToString()).Key != null;
            ShowAugustLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.august.ToString()).Key != null;
            ShowLifxLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.lifx.ToString()).Key != null;
            ShowWemoLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.wemo.ToString()).Key != null;
            ShowInsteonLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.insteon.ToString()).Key != null;
            ShowQiviconLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.qivicon.ToString()).Key != null;
            ShowEcobeeLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.ecobee.ToString()).Key != null;
            ShowHunterDouglasLink = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.hunterdouglas.ToString()).Key != null;
            // Now set to false all the gateways already added or pxp on the buttons
            if (GlobalState.GetValue<bool>("/martiniWeb/NestAuthorized"))
            {
                ShowNestLink = false;    
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/SmartThingsAuthorized"))
            {
                ShowSmartThingsLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/HoneywellAuthorized"))
            {
                ShowHoneywellLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/LutronAuthorized"))
            {
                ShowLutronLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/HueAuthorized"))
            {
                ShowHueLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/RheemAuthorized"))
            {
                ShowRheemLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/PEQAuthorized"))
            {
                ShowPEQLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/LifxAuthorized"))
            {
                ShowLifxLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/WemoAuthorized"))
            {
                ShowWemoLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/AugustAuthorized"))
            {
                ShowAugustLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/InsteonAuthorized"))
            {
                ShowInsteonLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/QiviconAuthorized"))
            {
                ShowQiviconLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/EcobeeAuthorized"))
            {
                ShowEcobeeLink = false;
            }
            if (GlobalState.GetValue<bool>("/martiniWeb/HunterDouglasAuthorized"))
            {
                ShowHunterDouglasLink = false;
            }

            // The popup opens only when at least one link is still visible. It is never closed
            // here; the pair handlers and HandleHAPromptNextButton close it.
            if(ShowLutronLink || ShowHueLink || ShowNestLink || ShowSmartThingsLink || ShowHoneywellLink || ShowRheemLink || ShowPEQLink || ShowLifxLink || ShowAugustLink || ShowInsteonLink || ShowQiviconLink || ShowEcobeeLink || ShowHunterDouglasLink || ShowWemoLink)
                ShowAuthGatewaysPopup = true;
        }

        /// <summary>
        /// Every pair and auth handler follows the same order: close the popup, store a placeholder
        /// device built around a new AutomationGateway under "/temp/addDevice", then navigate, so
        /// the device is in place before the add view opens. None of them resets the import marker.
        /// </summary>
        public void HandlePairHue()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForGateway_Hue(new AutomationGateway(),""));
            Navigate(MartiniWebViewNames.addHue);
        }

        public void HandlePairLutron()
        {
            ShowAuthGatewaysPopup = false;
            // Lutron goes through the Nest-style add view, while Hue, Lifx, Wemo and Hunter
            // Douglas use the Hue-style view.
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Lutron, "Lutron", "Bridge/Main Repeater"));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandlePairLifx()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Lifx, "Lifx", "Smart Bulbs"));
            Navigate(MartiniWebViewNames.addHue);
        }

        public void HandlePairWemo()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Belkin, "Belkin", "Smart Plugs"));
            Navigate(MartiniWebViewNames.addHue);
        }

        public void HandleNestAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForGateway_Nest(new AutomationGateway(),""));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleAugustAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Honeywell, "August", "Lock"));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleInsteonAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Honeywell, "Insteon", "Hub"));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleEcobeeAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Ecobee, "Ecobee", "Thermostat"));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleQiviconAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Honeywell, "Qivicon", ""));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleSmartThingsAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.SmartThings, "SmartThings", ""));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleHoneywellAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Honeywell, "HoneyWell", "Wi-Fi Thermostat"));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandlePEQAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Peq, "PEQ", ""));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleRheemAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.Rheem, "Rheem", "Water Heater"));
            Navigate(MartiniWebViewNames.addNest);
        }

        public void HandleHounterDouglasAuth()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(new AutomationGateway(), Icon.HunterDouglas, "Hunter Douglas", "PowerView Hub"));
            Navigate(MartiniWebViewNames.addHue);
        }

        /// <summary>
        /// Unlike the pair handlers, this also resets the import marker, so the next Activated does
        /// not reopen the popup.
        /// </summary>
        public void HandleHAPromptNextButton()
        {
            ShowAuthGatewaysPopup = false;
            GlobalState.SetValue("martiniWeb/gatewaysImported", 0);
        }

        /// <summary>
        /// Clears both stored device matches so the scan view starts without a previous match, and
        /// sets the guided-flow flag before navigating to it.
        /// </summary>
        public void HandleScanForDevices()
        {
            GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);
            GlobalState.SetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice", null);
            GlobalState.SetValue("martiniWeb/IsIpDeviceScanFlowPopupInGuided", true);
            Navigate(MartiniWebViewNames.IpDeviceScanningView);
        }

        private void SyncHub()
        {
            // The busy indicator shown here is hidden in the completion handler, so it stays up
            // until the hub answers.
            UIStateHelper.ShowBusy();
            // Detached in the completion handler, so each SyncHub call needs exactly one
            // completion.
            HBusCommunicator.OnInitiateHubSyncCompleted += hbusCommunicator_OnInitiateHubSyncCompleted;
            // Hot mode is the inverse of the hot-commands capability and must be set before the
            // sync starts.
            HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.COMMANDS_AS_HOTCOMMANDS);
            HBusCommunicator.InitiateHubSync();
        }

        private void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.hbus_PostData, UserEventType.unknown, TargetType.remote, SubType.unknown,
                                 new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel:OnInitiateHubSyncCompleted" });
            HBusCommunicator.OnInitiateHubSyncCompleted -= hbusCommunicator_OnInitiateHubSyncCompleted;
            UIStateHelper.HideBusy();

            // A failed sync is only logged; authorisation still proceeds with the config already
            // held.
            if (e.ErrorCode != 200)
            {
                ClientSideLogger.Log(TargetOperation.hbus_PostDataFailure, UserEventType.unknown, TargetType.remote, SubType.unknown,
                                     new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel:OnHubProvisionFailed" },
                                     new NameValuePair { Name = "Error", Value = e.ErrorCode.ToString() });
            }

            ProceedGatewayAuths();
        }

        public void HandleDeleteDeviceCompleted(DeleteDeviceCompleted obj)
        {
            UIStateHelper.ShowBusy();
            // Every activity in "/martiniWeb/HAActivities" is deleted, not only those using the
            // deleted device. Errors are swallowed, so the list still refreshes after a failure.
            DeleteEmptyHCActivityWithDeletedDevice();
            // Runs right after DeleteActivities is started and does not wait for its callback, so
            // the lists are rebuilt from state before the deletion is confirmed.
            PopulateDataFromState();
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Collects the Id of every activity in the list and passes them all to one
        /// DeleteActivities call. The busy indicator shown here is hidden only in that call's
        /// callback, inside the busy period that HandleDeleteDeviceCompleted opens and closes. A
        /// null or empty list, or a null store, deletes nothing.
        /// </summary>
        private void DeleteEmptyHCActivityWithDeletedDevice()
        {
            try
            {
                var activityList = GlobalState.GetValue<ObservableCollection<Activity>>("/martiniWeb/HAActivities");
                if (activityList != null && activityList.Count > 0)
                {
                    var activityStore = ServiceLocator.GetInstance().Get<Calbelia.Harmony.Web.Library.Models.Activity.ActivityStore>();
                    var activityIdsList = new ObservableCollection<ActivityId>();
                    foreach (Activity activity in activityList)
                    {
                        activityIdsList.Add(activity.Id);
                    }
                    if (activityStore != null)
                    {
                        UIStateHelper.ShowBusy();
                        activityStore.DeleteActivities(activityIdsList, d =>
                        {
                            UIStateHelper.HideBusy();
                        });
                    }
                }
            }
            catch
            {
            }
        }

        public void HandleZDeviceEditCompleted(ZDeviceEditCompleted obj)
        {
            // This handler detaches itself, so it serves one edit and must be subscribed again
            // before the next one.
            Messenger.Unsubscribe<ZDeviceEditCompleted>(HandleZDeviceEditCompleted);
            if (obj != null && obj.EditDevice != null)
            {
                UIStateHelper.ShowBusy();
                PopulateDataFromState();
                UIStateHelper.HideBusy();
            }
            else if (obj != null && obj.IsErrorPopup)
            {
                ErrorPopupTitle = obj.ErrorPopupTitle;
                ErrorInfo = obj.ErrorPopupInfo1;
                ErrorPopup = true;
            }
        }

        public void ErrorPopupOkClick()
        {
            ErrorPopup = false;
        }

        /// <summary>
        /// The message content is not read; the whole view is rebuilt from state, which picks up
        /// the new name in every list.
        /// </summary>
        public void HandleDeviceDeviceNameChanged(DeviceNameChangedMessage obj)
        {
            UIStateHelper.ShowBusy();
            PopulateDataFromState();
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// OperationComplete is raised before the selections are cleared and IsAddOperation is set,
        /// so the flow's handler runs first. The next PopulateDataFromState then reads the flag to
        /// pick the tab.
        /// </summary>
        public void ExecuteAddMoreCommand()
        {
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            RaiseOperationComplete(new Library.Common.EventArgs<string>("AddMoreDevices"));
            SelectedDevice = null;
            SelectedEntertainmentDevice = null;
            SelectedHomeControlDevice = null;
            IsAddOperation = true;
        }

        /// <summary>
        /// Same sequence as ExecuteAddMoreCommand, with the "AddComputerDevice" operation name.
        /// </summary>
        protected void ExecuteAddComputerCommand()
        {
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            RaiseOperationComplete(new Library.Common.EventArgs<string>("AddComputerDevice"));
            SelectedDevice = null;
            SelectedEntertainmentDevice = null;
            SelectedHomeControlDevice = null;
            IsAddOperation = true;
        }

        /// <summary>
        /// Clears the stored device match and sets CanContinue true, which also re-enables Next
        /// through SetNextCommandState, before the operation name is chosen and raised.
        /// </summary>
        protected void ExecuteDoneCommand()
        {
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);
            CanContinue = true;
            NextText = HarmonyWebResources.GoNextTip;
            // "DoneWithNoDevices" is raised when AccountDevices is empty. With open-auth pairing,
            // AccountDevices includes merged home-control devices.
            string operation = this.AccountDevices.Count > 0 ? "Done" : "DoneWithNoDevices";

            RaiseOperationComplete(new Library.Common.EventArgs<string>(operation));
        }

        private void ExecuteRemoveDevice()
        {
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            // Any selection triggers the same event; the handler decides what to delete. Tab
            // selections only count when the product supports home automation.
            if (OnRemoveDeviceButtonClicked != null && SelectedDevice != null)
            {
                OnRemoveDeviceButtonClicked(this, null);
            }
            else if (OnRemoveDeviceButtonClicked != null && GlobalState.ProductSupportsHomeAutomation && SelectedEntertainmentDevice != null)
            {
                OnRemoveDeviceButtonClicked(this, null);
            }
            else if (OnRemoveDeviceButtonClicked != null && GlobalState.ProductSupportsHomeAutomation && SelectedHomeControlDevice != null)
            {
                OnRemoveDeviceButtonClicked(this, null);
            }
        }

        /// <summary>
        /// Same precedence as ExecuteRemoveDevice: the account-list selection first, then
        /// entertainment, then home control. With none of them set, nothing is raised and
        /// RenameDevice.SelectedDevice keeps its old value.
        /// </summary>
        protected void ExecuteRenameDevice()
        {
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            if (SelectedDevice != null)
            {
                // The device is handed to the rename step through a static property before the
                // operation is raised.
                RenameDevice.SelectedDevice = SelectedDevice;
                RaiseOperationComplete(new Library.Common.EventArgs<string>("renameDevice"));
            }
            else if (GlobalState.ProductSupportsHomeAutomation && SelectedEntertainmentDevice != null)
            {
                RenameDevice.SelectedDevice = SelectedEntertainmentDevice;
                RaiseOperationComplete(new Library.Common.EventArgs<string>("renameDevice"));
            }
            else if (GlobalState.ProductSupportsHomeAutomation && SelectedHomeControlDevice != null)
            {
                RenameDevice.SelectedDevice = SelectedHomeControlDevice;
                RaiseOperationComplete(new Library.Common.EventArgs<string>("renameDevice"));
            }
        }

        /// <summary>
        /// Override hook for state list changes. The lists are rebuilt first, then the selected
        /// activity and the Nest-message flag are cleared in global state.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            PopulateDataFromState();
            GlobalState.SetValue("/temp/selectedActivity", (Activity)null);
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
        }

        #endregion Public methods

        #region Non-Public methods

        /// <summary>
        /// Sets the state of the command next based on the values of CanContinue and CanAddMored
        /// </summary>
        private void SetNextCommandState()
        {
            // Next is enabled when the user can continue or when no more devices fit.
            if (CanContinue || !CanAddMoreDevices)
            {
                // For example, CanContinue false with a full account (CanAddMoreDevices false)
                // still enables Next, while CanContinue false with free slots disables it.
                NextButtonState = GuidedFlowCommandState.Enabled;
            }
            else
            {
                NextButtonState = GuidedFlowCommandState.Disabled;
            }
        }

        /// <summary>
        /// Populates all data in the view from the state
        /// </summary>
        private void PopulateDataFromState()
        {
            // Forced to Enabled here, but the unconditional CanAddMoreDevices assignment later in
            // this method recomputes it through SetNextCommandState, so this value does not
            // outlast the refresh.
            NextButtonState = GuidedFlowCommandState.Enabled;
            EmptyHomeControlDescriptionText = HarmonyWebResources.EmptyHomeControlMessage;
            // Copied onto each DeviceEx row as AssetsPath, including the rows merged from
            // HADevices into AccountDevices further down.
            string assetPath = GetStateValue<string>(StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            Account account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");

            //Reset selectedtabIndex on add
            if (IsAddOperation)
            {
                Device addDevice = GlobalState.GetValue<Device>("/temp/addDevice");
                // After an add, the tab follows the device just added: tab 1 (home control) when
                // its type is a home automation type or it is an open-auth hub device, otherwise
                // tab 0. A missing "/temp/addDevice" value always lands on tab 0. The flag is
                // cleared next so later refreshes keep the user's tab.
                SelectedTabIndex = addDevice == null || !GlobalState.HomeAutomationDeviceTypes(GlobalState.Account).Contains(addDevice.DeviceType) && !GlobalState.IsHCOpenAuthDevice(addDevice) ? 0 : 1;
                IsAddOperation = false;
            }

            // We want all the devices in the account 
            ObservableCollection<DeviceEx> accountDevices = new ObservableCollection<DeviceEx>();
            // Each device adds at most one row. The checks run in order (SG_CONTROl first, then
            // Sonos grouping, then HEOS grouping) and the first one that matches decides; a device
            // matching none is added as is at the bottom.
            foreach (Device device in GlobalState.Account.Devices)
            {
                if (device.DeviceCapabilitiesWithPriority != null)
                {
                    if (device.DeviceCapabilitiesWithPriority.Any(
                        cap => cap.DeviceCapability == DeviceCapabilityType.SG_CONTROl))
                    {

                        // On multi-zone products, an SG_CONTROl device with a non-zero parent id
                        // is left out of the account list. A parent id of zero counts as no
                        // parent, matching the entertainment loop below.
                        long? parentdeviceid = device.ParentDeviceId;
                        if (parentdeviceid != null && parentdeviceid != 0 && GlobalState.IsProductSupportsMultiZone)
                        {
                            continue;
                        }

                        accountDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
                        continue;
                    }
                }

                if (device != null && device.DeviceCapabilitiesWithPriority != null)
                {
                    // Sonos handling
                    if (GlobalState.ProductSupportsSonosGrouping)
                    {
                        if (device.DeviceCapabilitiesWithPriority.Any(
                            cap => cap.DeviceCapability == DeviceCapabilityType.sonosGroupingComplete))
                        {
                            // Only the first grouped Sonos zone adds an entry; later zones are
                            // skipped so the whole group shows as one row. The row is a converted
                            // copy built by GetParentDevice, not the zone itself.
                            if (accountDevices.Any(dev => dev != null && dev.DeviceCapabilitiesWithPriority != null &&
                                dev.DeviceCapabilitiesWithPriority.Any(pr => pr.DeviceCapability == DeviceCapabilityType.sonosGroupingComplete)))
                            {
                                // We already added one of the sonos zones to the list.
                                continue;
                            }
                            var parentDevice = GetParentDevice(device, ControllableSpeaker.Sonos);
                            accountDevices.Add(new DeviceEx(parentDevice) { AssetsPath = assetPath });
                            continue;
                        }
                    }
                    // HEOS handling
                    if (GlobalState.ProductSupportsHEOS)
                    {
                        if (device.DeviceCapabilitiesWithPriority.Any(
                            cap => cap.DeviceCapability == DeviceCapabilityType.HEOSGroupingComplete))
                        {
                            // Same single-row rule as Sonos for HEOS grouped zones.
                            if (accountDevices.Any(dev => dev != null && dev.DeviceCapabilitiesWithPriority != null &&
                                dev.DeviceCapabilitiesWithPriority.Any(pr => pr.DeviceCapability == DeviceCapabilityType.HEOSGroupingComplete)))
                            {
                                // We already added one of the HEOS zones to the list.
                                continue;
                            }
                            var parentDevice = GetParentDevice(device, ControllableSpeaker.HEOS);
                            accountDevices.Add(new DeviceEx(parentDevice) { AssetsPath = assetPath });
                            continue;
                        }
                    }
                }
                accountDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
            }

            // Assigned before the open-auth merge below, which then adds rows to this same
            // collection in place.
            AccountDevices = accountDevices;

            // Populate the automation devices list.
            ObservableCollection<DeviceEx> haDevices = new ObservableCollection<DeviceEx>();
            foreach (Device device in GlobalState.HomeAutomationDevices)
            {
                haDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
            }

            foreach (Device device in GlobalState.NonSupportedHomeAutomationDevices)
            {
                haDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
            }
			
			foreach (Device device in GlobalState.ZigbeeZWaveHomeAutomationDevices)
			{
			    haDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
			}

            HADevices = haDevices;
            // Counts rows from all three sources, so a single non-supported device makes the
            // home-control tab non-empty.
            HasDevicesinHomeControl = HADevices.Count > 0;
            // For example, 2 supported devices plus 1 ZigBee/Z-Wave device give a header formatted
            // with 3.
            HomeAutomationHeader = string.Format(
                HarmonyWebResources.HomeControlTabHeader, HADevices.Count);

            ObservableCollection<DeviceEx> entDevices = new ObservableCollection<DeviceEx>();
            // Applies the same per-device rules as the account loop above, to
            // Account.EntertainmentDevices. Here the duplicate group check looks only at rows
            // already in entDevices.
            foreach (Device device in GlobalState.Account.EntertainmentDevices)
            {
                if (device.DeviceCapabilitiesWithPriority != null)
                {
                    if (device.DeviceCapabilitiesWithPriority.Any(
                        cap => cap.DeviceCapability == DeviceCapabilityType.SG_CONTROl))
                    {

                        long? parentdeviceid = device.ParentDeviceId;
                        // Unlike the account loop above, a parent id of zero counts as no parent
                        // here, so that device still shows on the entertainment tab.
                        if (parentdeviceid != null && parentdeviceid != 0 && GlobalState.IsProductSupportsMultiZone)
                        {
                            continue;
                        }

                        entDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
                        continue;
                    }
                }

                if (device != null && device.DeviceCapabilitiesWithPriority != null)
                {
                    // Sonos handling
                    if (GlobalState.ProductSupportsSonosGrouping)
                    {
                        if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.sonosGroupingComplete))
                        {
                            if (entDevices.Any(dev => dev != null && dev.DeviceCapabilitiesWithPriority != null &&
                                dev.DeviceCapabilitiesWithPriority.Any(pr => pr.DeviceCapability == DeviceCapabilityType.sonosGroupingComplete)))
                            {
                                // We already added one of the sonos zones to the list.
                                continue;
                            }
                            // Convert to Helper class, so that we don't change the actual device object.
                            var groupingDevice = GetParentDevice(device, ControllableSpeaker.Sonos);
                            entDevices.Add(new DeviceEx(groupingDevice) { AssetsPath = assetPath });
                            continue;
                        }
                    }

                    //HEOS handling
                    if (GlobalState.ProductSupportsHEOS)
                    {
                        if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.HEOSGroupingComplete))
                        {
                            if (entDevices.Any(dev => dev != null && dev.DeviceCapabilitiesWithPriority != null &&
                                dev.DeviceCapabilitiesWithPriority.Any(pr => pr.DeviceCapability == DeviceCapabilityType.HEOSGroupingComplete)))
                            {
                                // We already added one of the HEOS zones to the list.
                                continue;
                            }
                            // Convert to Helper class, so that we don't change the actual device object.
                            var groupingDevice = GetParentDevice(device, ControllableSpeaker.HEOS);
                            entDevices.Add(new DeviceEx(groupingDevice) { AssetsPath = assetPath });
                            continue;
                        }
                    }
                }

                entDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
            }

            EntDevices = entDevices;

            HasDevicesinEntertainment = EntDevices.Count > 0;
            EntertainmentHeader = string.Format(
                HarmonyWebResources.EntertainmentTabHeader, EntDevices.Count);


            // Runs only with the open-auth pairing capability, after EntDevices and HADevices have
            // been rebuilt.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH))
            {
                // Copy over HAdevices to account devices
                DeviceEx hcPairingDevice = AccountDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev));

                // A home-control row is skipped when AccountDevices already has a non-pairing row
                // with the same DeviceId. A pairing row is also skipped when AccountDevices
                // already holds any pairing row, so an existing pairing entry is not repeated.
                foreach (DeviceEx device in HADevices)
                {
                    if (
                        AccountDevices.FirstOrDefault(
                            dev =>
                            dev.DeviceId == device.DeviceId && !GlobalState.IsHCPairingDevice(dev)) == null)
                    {
                        if (hcPairingDevice == null || !GlobalState.IsHCPairingDevice(device))
                        {
                            // Contains compares DeviceEx instances, and each HA entry is a fresh
                            // wrapper, so the DeviceId check above is what actually prevents
                            // duplicates.
                            if (!AccountDevices.Contains(device))
                            {
                                // A new wrapper of the HA row is added, so the entry in
                                // AccountDevices and the one in HADevices are separate objects.
                                AccountDevices.Add(new DeviceEx(device) { AssetsPath = assetPath });
                            }
                        }
                    }
                }
            }

            // When only home-control devices exist and the product supports them, the user may
            // continue with no entertainment devices. OnlyHADevicesinAcc then stops the later
            // block from overwriting NextText and DeleteLaterText.
            if (HADevices.Count >= 1 || GlobalState.NonSupportedHomeAutomationDevices.Count > 0)
            {
                if (EntDevices.Count == 0)
                {
                    if (GlobalState.ProductSupportsHomeAutomation || GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH))
                    {
                        CanContinue = true;
                        NextText = HarmonyWebResources.GoNextTip;
                        OnlyHADevicesinAcc = true;
                    }
                    else
                    {
                        OnlyHADevicesinAcc = false;
                    }
                }
                else
                {
                    OnlyHADevicesinAcc = false;
                }
            }
            else
            {
                OnlyHADevicesinAcc = false;
            }

            // Update the ui to show device icon faq and product
            UpdateDeviceFaqs();

            // Only entertainment devices count toward the device limit and the "added" title;
            // home-control devices do not use up slots.
            int deviceCount = EntDevices.Count;
            // For example, 0 entertainment devices give the none-added title; 1 gives the singular
            // title with the product name; 5 give the plural title with 5 and the product name.
            if (deviceCount == 0)
            {
                DevicesAddedMessage = HarmonyWebResources.TitleNoneAdded;
            }
            else if (deviceCount == 1)
            {
                if (GlobalState.Product != null)
                {
                    DevicesAddedMessage = string.Format(
                        HarmonyWebResources.TitleSingular, GlobalState.Product.DisplayName);
                }
            }
            else
            {
                if (GlobalState.Product != null)
                {
                    DevicesAddedMessage = string.Format(
                        HarmonyWebResources.TitlePlural, deviceCount, GlobalState.Product.DisplayName);
                }
            }

            // Starts false so that a null product leaves it false.
            CanAddMoreDevices = false;
            if (GlobalState.Product != null)
            {
                // For example, with MaxDevicesPerAccount 8, seven devices leave one slot and
                // CanAddMoreDevices is true; eight devices set it false.
                CanAddMoreDevices = deviceCount < GlobalState.Product.MaxDevicesPerAccount;
            }

            // On these two hub products, more than eight devices replace the remaining-slots text
            // with a product-specific message, and CanAddMoreDevices keeps the value set just
            // above.
            if (GlobalState.Product != null && GlobalState.IsActiveRemoteHarmonySmartControl() && deviceCount > 8)
            {
                DevicesLeftToAddMessage = string.Format(
                    HarmonyWebResources.DeviceInfoForPimento, GlobalState.Product.DisplayName);
            }
            else if (GlobalState.Product != null && GlobalState.IsActiveRemoteHarmonyUltimateHub() && deviceCount > 8)
            {
                DevicesLeftToAddMessage = HarmonyWebResources.DeviceInfoForStandAlonePimento;
            }
            else
            {
                // This branch dereferences GlobalState.Product without the null check used above,
                // so a product must be set by the time a refresh reaches it.
                CanAddMoreDevices = deviceCount < GlobalState.Product.MaxDevicesPerAccount;
                // For example, a limit of 5 with 5 devices gives false here and the
                // no-more-devices text; with 2 devices the remaining message is formatted with 3.
                if (CanAddMoreDevices)
                {
                    DevicesLeftToAddMessage = string.Format(
                    HarmonyWebResources.RemainingDeviceMessage,
                    GlobalState.Product.MaxDevicesPerAccount - deviceCount);
                }
                else
                {
                    DevicesLeftToAddMessage = HarmonyWebResources.NoMoreDevicesCanBeAdded;
                }
            }

            // Products without the hot-commands capability always use the plain "N left" message,
            // which overrides any hub-specific text set above. For example, a limit of 15 with 9
            // devices shows 6.
            if (GlobalState.Product != null && !GlobalState.Product.HasCapability(SupportedCapability.COMMANDS_AS_HOTCOMMANDS))
            {
                CanAddMoreDevices = deviceCount < GlobalState.Product.MaxDevicesPerAccount;
                DevicesLeftToAddMessage = CanAddMoreDevices ?
                    string.Format(HarmonyWebResources.RemainingDeviceMessage,
                    GlobalState.Product.MaxDevicesPerAccount - deviceCount) :
                    HarmonyWebResources.NoMoreDevicesCanBeAdded;
            }

            // With no device of any kind, the user cannot continue and is prompted to add one
            // first.
            if (deviceCount == 0 && HADevices.Count == 0 && GlobalState.NonSupportedHomeAutomationDevices.Count == 0)
            {
                NextText = HarmonyWebResources.AddToGoNextText;
                DeleteLaterText = string.Empty;
                CanContinue = false;
            }
            else
            {
                // When OnlyHADevicesinAcc is true, the values from the home-control block above
                // stay: CanContinue and NextText were set there, and DeleteLaterText keeps
                // whatever it held.
                if (!OnlyHADevicesinAcc)
                {
                    NextText = HarmonyWebResources.GoNextTip;
                    DeleteLaterText = HarmonyWebResources.DeleteLater;
                    CanContinue = true;
                }

                // With IP scanning available, Wi-Fi connected and the import done, Next leads on
                // to the IP scan step, so the button text and tip change. The backing field is
                // written directly, so no change notification is raised here.
                if (GlobalState.Product.HasCapability(SupportedCapability.SUPPORTS_IP_SCANNING)
                    && GlobalState.GetValue<bool>("martiniWeb/WifiConnected") 
                    && GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan"))
                {
                    NextText = HarmonyWebResources.GoNextTip2;
                    m_NextorDoneButtonText = HarmonyWebResources.NextButton;
                }
            }

            // This runs last so that, on this product with more than eight devices, the over-limit
            // title and text win and continuing is blocked even though devices exist.
            if (GlobalState.Product != null && GlobalState.IsActiveRemoteHarmony350() && deviceCount > 8)
            {
                DevicesAddedMessage = string.Format(HarmonyWebResources.TempletonTitleText, GlobalState.Product.DisplayName, GlobalState.Product.MaxDevicesPerAccount);
                DevicesLeftToAddMessage = HarmonyWebResources.DeviceInfoForTempleton;
                CanContinue = false;
            }

            // Counts supported home automation and entertainment devices only. Non-supported and
            // ZigBee/Z-Wave devices appear in HADevices but are not counted here.
            HasDevices = GlobalState.HomeAutomationDevices.Count + GlobalState.Account.EntertainmentDevices.Count > 0;

            // With the hot-commands capability, a selected pairing device and a Hue gateway that
            // is not deleted, HasDevices is forced to false even though devices exist.
            if (GlobalState.Product.HasCapability(SupportedCapability.COMMANDS_AS_HOTCOMMANDS) && GlobalState.IsHCPairingDevice(SelectedDevice))
            {
               if( GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.hue.ToString() && g.Value.status != GatewayStatus.Deleted.ToString()).Key != null)
                   HasDevices = false;
            }

            // Called last because it reads CanAddMoreDevices and the freshly rebuilt EntDevices.
            UpdateUIForMaxHEDevices();
        }

        /// <summary>
        /// Sets the name and type of the device based on what's selected.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="speaker"></param>
        /// <returns></returns>
        private static Device GetParentDevice(Device device, ControllableSpeaker speaker)
        {
            // Builds the single display row that stands for a whole Sonos or HEOS group. The name
            // and manufacturer are fixed, and the product name shows the zone count. For example,
            // 3 Sonos zones use the plural text with 3, and 1 zone uses the singular text.
            int numberOfZones = 0;
            string speakerName = "";
            string speakerManufecturer = "";
            // Any other ControllableSpeaker value leaves zero zones and an empty name and
            // manufacturer. The row then gets blank fields and the singular text formatted with 0.
            switch (speaker)
            {
                case ControllableSpeaker.Sonos:
                    // Counts zones across all account devices, not only the grouped ones passed
                    // in.
                    numberOfZones = GlobalState.Account.Devices.Count(d => GlobalState.IsSonosDevice(d));
                    speakerName = "Sonos";
                    speakerManufecturer = "Sonos";
                    break;
                case ControllableSpeaker.HEOS:
                    numberOfZones = GlobalState.Account.Devices.Count(d => GlobalState.IsHEOSDevice(d)); ;
                    speakerName = "HEOS";
                    speakerManufecturer = "Denon";
                    break;
            }

            // Works on a converted copy so the fixed name, manufacturer and cleared model never
            // reach the account's device.
            Device groupingDevice = device.Convert<Device, Device>();
            groupingDevice.Name = speakerName;
            groupingDevice.Manufacturer = speakerManufecturer;
            groupingDevice.ModelNumber = "";
            groupingDevice.ParentDeviceModel = "";
            groupingDevice.resetProductName();
            string zoneText = numberOfZones > 1 ? HarmonyWebResources.SpeakersText : HarmonyWebResources.SpeakerText;
            groupingDevice.SetProductName(string.Format(zoneText, numberOfZones));
            return groupingDevice;
        }

        public void AddMoreDevice_Click(object sender, RoutedEventArgs e)
        {
            //If no controllable speaker is selected, then do nothing.
            if (SelectedControllableSpeaker == null)
            {
                return;
            }

            //Create the state object and set the controllable speaker
            IState state = StateFactory.GetStateInstance(StateType.InteractionState, null);
            // The chosen speaker and the remove-input flag go to the add-device view through task
            // state.
            state.SetState<Device>("ControllableSpeaker", SelectedControllableSpeaker);
            state.SetState<bool>("RemoveInput", true);

            // Navigate to Address Device view with speaker chosen.
            Navigate(MartiniWebViewNames.addDevice, state);
        }

        /// <summary>
        /// Called from each selection setter and at the end of PopulateDataFromState. A prompt
        /// appears only when the limit is reached and nothing is selected on the active tab.
        /// Selecting a row there sets ShowHAAddAfterMaxHEDevices false but leaves
        /// ShowControllableSpeakersList and ControllableSpeakers as they were. A tab index other
        /// than 0 or 1 always takes a hiding branch.
        /// </summary>
        private void UpdateUIForMaxHEDevices()
        {
            // If Max Controllable Speaker or Max HA Devices are already added.
            if (!CanAddMoreDevices)
            {
                //If this is a controllable speaker, check to see if there are any other controllable speaker in the account.
                if (SelectedTabIndex == 0 && SelectedEntertainmentDevice == null || SelectedTabIndex == 1 && SelectedHomeControlDevice == null)
                {
                    // Search for controllable speakers in the current account.
                    ControllableSpeakers = FindControllableSpeakersInAccount();
                    // Reset before the branches, so it ends true only in the speakers branch.
                    ShowControllableSpeakersList = false;
                    // Controllable speakers take priority over the hub prompt because zones can
                    // still be added to an existing group once the limit is reached.
                    if (ControllableSpeakers != null && ControllableSpeakers.Count > 0)
                    {
                        ShowHAAddAfterMaxHEDevices = true;
                        ShowControllableSpeakersList = true;
                        MaxDeviceAddedControllableSpeakerText = string.Format(HarmonyWebResources.MaxDeviceAdded_ControllableSpeaker_Text,
                            GlobalState.Product.DisplayName);
                    }
                    else if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH))
                    {
                        ShowHAAddAfterMaxHEDevices = true;
                        AddHAAfterMaxHEDevicesReachedText = string.Format(HarmonyWebResources.MaxDeviceAdded_One_HAPending, GlobalState.Product.DisplayName);
                    }
                    else
                    {
                        // Product does not support HA so don't show the controls.
                        ShowHAAddAfterMaxHEDevices = false;
                        AddHAAfterMaxHEDevicesReachedText = string.Empty;
                    }
                }
                else
                {
                    ShowHAAddAfterMaxHEDevices = false;
                    AddHAAfterMaxHEDevicesReachedText = string.Empty;
                }
            }
            else
            {
                ShowHAAddAfterMaxHEDevices = false;
                AddHAAfterMaxHEDevicesReachedText = string.Empty;
            }
        }

        /// <summary>
        /// Find controllable speakers in the current account.
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<Device> FindControllableSpeakersInAccount()
        {
            List<Device> controllableSpeakers = new List<Device>();

            if (EntDevices != null)
            {
                // Filter out the sonos devices in the account and convert to device.
                if (GlobalState.ProductSupportsSonosGrouping && GlobalState.Account.Devices.Any(d => GlobalState.IsControllableSonos(d)))
                {
                    // Matches the grouped parent rows built in PopulateDataFromState, so
                    // EntDevices must already be rebuilt before this runs.
                    var zones = EntDevices.Where(d => GlobalState.IsSonosParentDevice(d)).ToList();
                    // Converted from DeviceEx rows to a List<Device> so they fit the
                    // ControllableSpeakers collection; Sonos rows come before HEOS rows.
                    controllableSpeakers.AddRange(zones.Convert<List<DeviceEx>, List<Device>>());
                }
                //Filter out the heos devices in the account and convert to device.
                if (GlobalState.ProductSupportsHEOS && GlobalState.Account.Devices.Any(d => GlobalState.IsHEOSDevice(d)))
                {
                    var zones = EntDevices.Where(d => GlobalState.IsHEOSParentDevice(d)).ToList();
                    controllableSpeakers.AddRange(zones.Convert<List<DeviceEx>, List<Device>>());
                }
            }

            // Returns null rather than an empty collection, and callers test for null.
            if (!controllableSpeakers.Any())
            {
                return null;
            }

            return controllableSpeakers.ToObservableCollection();
        }

        /// <summary>
        /// Goes to the home-control add view directly, without closing the popup, clearing
        /// selections or storing "/temp/addDevice".
        /// </summary>
        public void AddHADeviceLinkClick(object sender, RoutedEventArgs e)
        {
            Navigate(MartiniWebViewNames.AddHomeControl);
        }
        /// <summary>
        /// call FAQ content for devices
        /// </summary>
        private void UpdateDeviceFaqs()
        {
            // With open-auth pairing and at least one hub, the hub's FAQ is fetched over the
            // network first; the HE FAQ update then runs from the download callback.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH)
                         && GlobalState.HomeAutomationDevices.Count > 0)
            {
                GetFaqContentForHomeAutomationDevice();
            }
            else
            {
                // Without open-auth pairing, or with no home automation devices, the FAQ list is
                // built right away from content already stored on the devices.
                UpdateHEDevicesFaq();
            }
        }

        private void UpdateHEDevicesFaq()
        {
            // For example, when content is found on a product that supports home automation,
            // HasDevicesWithFaq is false and HasDevicesWithFaqInNSR is true. With no content, both
            // are false.
            bool isValidFAQ = UpdateDeviceFaqs_HEDevices();
            // The same FAQ list drives one of two bindings, chosen by whether the product supports
            // home automation; at most one of them is true.
            HasDevicesWithFaq = isValidFAQ && !GlobalState.ProductSupportsHomeAutomation;
            HasDevicesWithFaqInNSR = isValidFAQ && GlobalState.ProductSupportsHomeAutomation;
        }

        /// <summary>
        /// Get the faq for the HE Devices
        /// </summary>
        private bool UpdateDeviceFaqs_HEDevices()
        {
            // Handling device faqs for the Entertainment devices
            if (GlobalState.Account.EntertainmentDevices != null ||
                GlobalState.HomeAutomationDevices != null)
            {
                if (ManufacturerCache != null)
                {
                    // Cleared in place first, so when nothing is found the method returns with
                    // FAQUrls empty.
                    FAQUrls.Clear();
                    List<string> faqs = new List<string>();
                    GetFAQIds(GlobalState.Account.EntertainmentDevices, faqs);
                    GetFAQIds(GlobalState.HomeAutomationDevices, faqs);

                    // FAQ content is taken from device.FaqContent, so devices with no fetched
                    // content add nothing.
                    if (faqs == null || faqs.Count == 0)
                    {
                        return false;
                    }

                    // The count is taken before de-duplication; for example, three entries that
                    // share one text still pick the plural warning.
                    if (faqs.Count == 1)
                    {
                        DeviceFaqWarningText = HarmonyWebResources.DeviceFaqWarningTextSingular;
                    }
                    else if (faqs.Count > 1)
                    {
                        DeviceFaqWarningText = HarmonyWebResources.DeviceFaqWarningTextPlural;
                    }

                    // Sorting before Distinct keeps the shown order stable no matter which device
                    // order the entries came from.
                    FAQUrls = RemoveDuplicateUrls(faqs);
                    return true;
                }
            }
            return false;
        }

        private void GetFaqContentForHomeAutomationDevice()
        {
            if ((GlobalState.HomeAutomationDevices.Count > 0 &&
               GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH)))
            {
                // Only pairing hubs with no FAQ content yet are fetched, so a second refresh does
                // not download again once content has been stored.
                Device device = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev)
                    && string.IsNullOrEmpty(dev.FaqContent));

                // When every pairing device already has content, or no account is loaded, the list
                // is built straight away from stored content.
                if (device == null || GlobalState.Account == null)
                {
                    UpdateHEDevicesFaq();
                    return;
                }
                // A new client is made for each fetch. Its handler detaches on completion, so only
                // the latest client's completion is handled.
                faqClient = new WebClient();
                faqClient.DownloadStringCompleted += Device_FaqClient_DownloadStringCompleted;
                // DownloadStringAsync returns at once, so the refresh that called this finishes
                // before the FAQ panel updates; the completion handler does the rest.
                faqClient.DownloadStringAsync(new Uri(ManufacturerCache.GetFAQUrl(device.Manufacturer, device.ModelNumber, GlobalState.Account.ActiveRemote.OriginalProductIdentifier)));
            }
        }


        private void Device_FaqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Unhooks from the client held in faqClient rather than from the sender.
            faqClient.DownloadStringCompleted -= Device_FaqClient_DownloadStringCompleted;
            string paramInfo;
            
            // The result is stored on the first pairing device, which is not necessarily the one
            // whose FAQ was requested if several exist.
            Device hcDevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev));

            // Content is stored only when a pairing device exists, the download had no error and
            // the result is non-empty. In any other case it is logged and the device keeps empty
            // FaqContent, so the next refresh fetches again.
            if (hcDevice != null && e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                hcDevice.FaqContent = e.Result.ToString();
            }
            else
            {
                // An error-free result with no content is logged as an empty 200 response.
                paramInfo = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                ClientSideLogger.Log(TargetOperation.HomeController_GetFAQContent_Failure, UserEventType.unknown, TargetType.Support_FAQ, SubType.address,
                   new NameValuePair
                   {
                       Name = "Device",
                       Value = "Manufacturer : " + (hcDevice != null ? hcDevice.Manufacturer : string.Empty)
                        + " Model : " + (hcDevice != null ? hcDevice.ModelNumber : string.Empty) + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier
                   },
                   new NameValuePair { Name = "comment", Value = "LoginController : Device_FaqClient_DownloadStringCompleted" + paramInfo });
            }
            // Always runs, so the FAQ panel still updates after a failed download.
            UpdateHEDevicesFaq();
        }
        /// <summary>
        /// Get the FAQ ids for the devices in the account
        /// </summary>
        /// <param name="devices">Collection of devices</param>
        /// <param name="faqs">The faq list where the faqids are to be appended</param>
        private void GetFAQIds(ObservableCollection<Device> devices, List<string> faqs)
        {
            if (devices != null && devices.Count != 0)
            {
                var orderedDevices = devices.OrderBy(d => d.ParentDeviceManufacturer).
                    ThenBy(d => d.ParentDeviceModel);

                foreach (Device device in orderedDevices)
                {
                    // Ignore FAQ from HC pairing device if business logic flow not supported
                    if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_PAIRINGGATEWAYS_OPENAUTH) || !GlobalState.IsHCPairingDevice(device))
                    {
                        if (GlobalState.Product != null && !string.IsNullOrEmpty(device.FaqContent))
                        {
                            faqs.Add(device.FaqContent);
                        }
                    }
                }
            }
        }

        public void UpdateAccountDevices()
        {
            // Removes locally before the rebuild; PopulateDataFromState then replaces the
            // collection from global state anyway.
            AccountDevices.Remove(SelectedDevice);
            PopulateDataFromState();
        }

        /// <summary>
        /// For example, ["b", "a", "b"] becomes ["a", "b"]: OrderBy sorts with the default string
        /// comparer, then Distinct drops the repeat.
        /// </summary>
        private ObservableCollection<string> RemoveDuplicateUrls(List<string> faqUrls)
        {
            return new ObservableCollection<string>(
            faqUrls.OrderBy(item => item).Distinct());
        }
        public void DeleteAutomationDeviceClick()
        {
            ClientSideLogger.Log(TargetOperation.unknown, UserEventType.unknown, TargetType.unknown, SubType.address,
                        new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel: DeleteAutomationDeviceClick()" });
            // With no connected hub the user is sent to the connect-remote view instead of
            // deleting. DeleteNestFlow is set there so that view knows a delete is pending.
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
            {
                // The busy indicator shown on either path is hidden later, by
                // NavigateToConnectRemoteAndHubInfoView or by the success branch of
                // hBusCommunicator_OnGetHubSysInfoCompleted.
                UIStateHelper.ShowBusy();
                NavigateToConnectRemoteAndHubInfoView();
            }
            else
            {
                UIStateHelper.ShowBusy();
                GetHubSysInfo();
            }
        }

        /// <summary>
        /// Wraps the work in SmartDispatcher.BeginInvoke. It is reached both from the click path
        /// and from the hub info completion handler.
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.unknown, UserEventType.unknown, TargetType.unknown, SubType.address,
                        new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel: NavigateToConnectRemoteAndHubInfoView()" });
                // Cancels any in-flight remote call before leaving, so a late callback does not
                // land on this screen.
                RemoteCommunicator.CancelCurrentOperation();
                GlobalState.SetValue<bool>("martiniWeb/DeleteNestFlow", true);
                UIStateHelper.HideBusy();
                Navigate(MartiniWebViewNames.connectRemoteAndHubInfoView);
            });
        }

        private void GetHubSysInfo()
        {
            if (RemoteCommunicator.ActiveUnit == null)
            {
                NavigateToConnectRemoteAndHubInfoView();
                return;
            }

            // Queries the hub right away only when it is idle and this view is open; otherwise the
            // query is deferred until CanExecuteDeferredAction reports no operation and no live
            // subscribers.
            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating && IsViewOpen)
            {
                try
                {
                     ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.touch,
                        new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel: GetHubSysInfo" });  
                    // The handler is attached before the request is sent, so a reply cannot arrive
                    // before anything is listening.
                    HBusCommunicator.OnGetHubSysInfoCompleted +=
                        hBusCommunicator_OnGetHubSysInfoCompleted;

                    HBusCommunicator.GetHubSysInfo();
                }
                catch (Exception ex)
                {
                    ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.address,
                       new NameValuePair {Name = "Comment", Value = "DeviceAddedUserControlModel:GetHubSysInfo threw an exception"},
                       new NameValuePair {Name = "Exception", Value = ex.Message},
                       new NameValuePair {Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty},
                       new NameValuePair {Name = "StackTrace", Value = ex.StackTrace});
                    
                }
            }
            else
            {
                 ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.touch,
                     new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel: GetHubSysInfo deferred execution" });   
                // The action and the CanExecuteDeferredAction predicate are handed over together,
                // so the hub query runs from DeferredExecutionManager rather than from this call.
                DeferredExecutionManager.Execute(() =>
                {
                    try
                    {
                         ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.touch,
                        new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel: GetHubSysInfo" });  
                        HBusCommunicator.OnGetHubSysInfoCompleted +=
                        hBusCommunicator_OnGetHubSysInfoCompleted;
                        HBusCommunicator.GetHubSysInfo();
                    }
                    catch (Exception ex)
                    {
                        ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.address,
                       new NameValuePair { Name = "Comment", Value = "DeviceAddedUserControlModel:GetHubSysInfo threw an exception" },
                       new NameValuePair { Name = "Exception", Value = ex.Message },
                       new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
                       new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                    }
                }, () => CanExecuteDeferredAction());
            }
        }

        void hBusCommunicator_OnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            // Detached first so a repeated query cannot call this handler twice.
            HBusCommunicator.OnGetHubSysInfoCompleted -=
                        hBusCommunicator_OnGetHubSysInfoCompleted;
            // Only a 200 reply lets the delete go ahead through DeviceDeleteRequest; any other
            // code sends the user to reconnect.
            if (args.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.touch,
                        new NameValuePair { Name = "comment", Value = "DeviceAddedUserControlModel: OnGetHubSysInfoCompleted" });
                UIStateHelper.HideBusy();
                // This class only publishes the request; its own HandleDeleteDeviceCompleted
                // rebuilds the lists when a DeleteDeviceCompleted message arrives.
                Messenger.Publish(new DeviceDeleteRequest());
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.hbus_GetHubSysInfo, UserEventType.unknown, TargetType.remote, SubType.touch,
                    new NameValuePair() { Name = "comment", Value = "DeviceAddedUserControlModel: Couldn't retrieve HubSysInfo" });
                NavigateToConnectRemoteAndHubInfoView();
            }
        }

        /// <summary>
        /// Both must hold: no operation is running on RemoteCommunicator, and it has no live
        /// subscribers.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return !RemoteCommunicator.Operating && !RemoteCommunicator.HasLiveSubscribers();
        }

        #endregion Non-Public methods

        #region IGuidableOperation Members

        /// <summary>
        /// Raises "Done" directly. It skips the CanContinue, NextText and device-match resets that
        /// ExecuteDoneCommand performs, and never chooses "DoneWithNoDevices".
        /// </summary>
        public void Next()
        {
            RaiseOperationComplete(new Library.Common.EventArgs<string>("Done"));
        }

        /// <summary>
        /// Does nothing; PreviousButtonState reports Unavailable.
        /// </summary>
        public void Previous()
        {
        }

        /// <summary>
        /// Raises "NavigateCancel" whenever called; CancelButtonState reports Unavailable
        /// independently of this method.
        /// </summary>
        public void Cancel()
        {
            RaiseOperationComplete(new Library.Common.EventArgs<string>("NavigateCancel"));
        }

        public event EventHandler<Library.Common.EventArgs<string>> OperationComplete;

        /// <summary>
        /// Helper function to raise OperationComplete event
        /// </summary>
        /// <param name="eventArgs">Arguments that describe the completes scenario</param>
        protected void RaiseOperationComplete(Library.Common.EventArgs<string> eventArgs)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, eventArgs);
            }
        }
        #endregion

        #region IStandardButtons Bindings - Required
        /// <summary>
        /// Not change-guarded, so every SetNextCommandState call raises a notification even when
        /// the state is the same.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return m_NextButtonState;
            }

            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        private GuidedFlowCommandState m_NextButtonState;

        /// <summary>
        /// The getter reports Unavailable and the setter discards its value, so Previous cannot be
        /// enabled through this property; CancelButtonState below works the same way.
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return GuidedFlowCommandState.Unavailable;
            }

            set
            {
                // Not supported
            }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return GuidedFlowCommandState.Unavailable;
            }

            set
            {
                // Not supported
            }
        }

        #endregion IStandardButtons Bindings

        /// <summary>
        /// For example, with an asset path of "assets/" and tab 0 this gives
        /// "assets/icon_entertainment_selected.png", and on any other tab
        /// "assets/icon_entertainment.png". HATabIconPath gives the opposite pair, so exactly one
        /// tab icon shows as selected.
        /// </summary>
        public string EntertainmentTabIconPath
        {
            get
            {
                string entertainmentIconPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_entertainment";
                if (SelectedTabIndex == 0)
                {
                    entertainmentIconPath += "_selected.png";
                }
                else
                {
                    entertainmentIconPath += ".png";
                }
                return entertainmentIconPath;
            }
        }

        public string HATabIconPath
        {
            get
            {
                string haIconPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_homeautomation";
                // Any index other than 0 marks the home-control icon as selected.
                if (SelectedTabIndex != 0)
                {
                    haIconPath += "_selected.png";
                }
                else
                {
                    haIconPath += ".png";
                }
                return haIconPath;
            }
        }

        public string DownArrowImagePath
        {
            get
            {
                return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "downarrow.png";
            }
        }

        public bool IsSupportsIPDeviceScanning
        {
            get
            {
                return GlobalState.ProductSupportsIPScanning;
            }
        }

        /// <summary>
        /// Keyed on CurrentCulture rather than CurrentUICulture. Read as a left, top, right, bottom
        /// margin, only the first value differs between the two results.
        /// </summary>
        public string ScanForDevicesMargin
        {
            get
            {
                // Italian text is wider, so the scan button is shifted 70 units to the right.
                if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToLower() == "it")
                {
                    return "70, -405, 0, 0";
                }
                else
                { return "0, -405, 0, 0"; }
            }
        }

        public string ScanForDeviceImagePath
        {
            get
            {
                return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "scan-for-device.png";
            }
        }
    }
}
