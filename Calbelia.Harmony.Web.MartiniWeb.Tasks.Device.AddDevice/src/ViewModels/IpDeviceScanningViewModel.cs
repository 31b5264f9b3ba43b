/*
 * Runs the add-device step that asks the hub for the devices on its home network and adds the ones
 * the user picks to the account. A scan reply is filtered against the devices the account already
 * holds and matched against the catalogue. The user's selection then becomes one batch of add
 * operations sent through WebDeviceManager, and the results are read back into
 * GlobalState.Account. Each added network-controlled device then has its channel list fetched from
 * the hub, one device at a time, before any group confirmation popups and the move to the next
 * page. A hub firmware check can come first: it polls on a timer until the hub is up to date, then
 * starts the scan. Hub requests are one-shot, with each handler attached just before its request
 * and detached first thing in its reply, and bound state changes inside
 * SmartDispatcher.BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Converters;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;
using System.Windows.Controls;
using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using AddDeviceBySearchResultOperation = Calbelia.Harmony.Web.Data.Web.AddDeviceBySearchResultOperation;
using DeviceCapabilityType = Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType;
using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
using DeviceSearchResponse = Calbelia.Harmony.Web.Data.Web.DeviceSearchResponse;
using GlobalDevicesSearchResult = Calbelia.Harmony.Web.Data.Web.GlobalDevicesSearchResult;
using OperationBag = Calbelia.Harmony.Web.Data.Web.OperationBag;
using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// ViewModel for the IP Device Scanning step of Add Device. One instance: coming back from the pages it
    /// leads to (the IP map, the pairing, the speaker login) it goes on with the scan and selection it left.
    /// </summary>
    [Singleton]
    public partial class IpDeviceScanningViewModel : ViewModel
    {
        #region Private Member Varaibles
       
        private string _proceedCondition;
        private ObservableCollection<ClientSideLogEntry> serviceLogData;
        /// <summary>
        /// When this is true and a catalogue device has been searched in
        /// /martiniWeb/SelectedDeviceMatch, HandleExactMatch also adds that searched device by IR.
        /// HandleExactMatch clears the flag after each batch it builds, so it has to be set again
        /// before the next batch.
        /// </summary>
        private bool _isUserAddedDeviceIRCapable;
        /// <summary>
        /// Scratch result of the per-device lookup in FilterScannedDevice. It is false again once
        /// that method returns, so it carries nothing from one call to the next.
        /// </summary>
        private bool _foundinHubandAccount;
        private const string ROKUAPPS = "RokuApps";
        private const string SONOSAPPS = "SonosFavorites";
        private const string HEOSAPPS = "HeosFavorites";
        private const string GroupNameSonos = "SONOS";
        DisplayList displayList;
        /// <summary>
        /// Counts the _ipDevicesList entries whose channel request has been started;
        /// GetAddedDevicesCompleted sets it to 0 before the walk. With two devices, the first call
        /// sets 1 and asks for index 0, and the second sets 2 and asks for index 1. The third call
        /// sees 2 equal to Count and finishes the walk.
        /// </summary>
        private int _rokuDeviceCounter;
        private int _didYouMeanMatchCount;
        /// <summary>
        /// Drives the firmware status poll. Its Tick handler stops it first, so each arming gives
        /// exactly one poll. HBusCommunicator_OnInitateHubFirmwareUpdateCompleted arms it again for
        /// every reply that still reports an update.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer HubFirmwareUpgradeTimer;
        #endregion Private Member Variables

        /// <summary>
        /// Manufacturers whose scanned devices get no more-info link. FilterScannedDevice looks up
        /// the lower-cased manufacturer here, so entries must be lower case to match.
        /// </summary>
        private List<string> _devicesWithoutMoreInfo;  
        /// <summary>
        /// Catalogue devices with the MultiZone capability that HandleExactMatch takes out of the
        /// selection; they are left out of the add batch. HandleExactMatch clears the list at the
        /// start of each batch.
        /// </summary>
        private ObservableCollection<GlobalDevice> m_MultiZoneDevices;
        private ObservableCollection<UIScannedDevice> m_MultiZoneScannedDevices;
        private List<Device> irDevicesAlreadyMappedAsIpInIPMapView;

        #region Injected Properties
        /// <summary>
        /// UAD Client injected from ninject kernel
        /// </summary>
        [Inject]
        public IUserAccountDirectorClient uadClient { get; set; }

        /// <summary>
        /// RestPlatformCommunicator injected from ninject kernel
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// WebUserAccountDirector injected from ninject kernel
        /// </summary>
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        /// <summary>
        /// GlobalDeviceManager injected from ninject kernel
        /// </summary>
        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        /// <summary>
        /// orchestrator injected from ninject kernel
        /// </summary>
        [Inject]
        public DeviceSaveOrchestrator Orchestrator { get; set; }

        /// <summary>
        /// DeviceManager injected from ninject kernel
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// Remote Communicator injected from ninject kernel
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// WebDeviceManager injected from ninject kernel
        /// </summary>
        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        /// <summary>
        /// ManufacturerCache injected from ninject kernel
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Login Controller injectedd from the Ninject Kernel
        /// </summary>
        [Inject]
        public LoginController LoginController { get; set; }

        /// <summary>
        /// WebContentManager injected from the Ninject Kernel
        /// </summary>
        [Inject]
        public IWebContentManager WebContentManager { get; set; }

        /// <summary>
        /// ButtonMappingManagerClient injected from the Ninject Kernel
        /// </summary>
        [Inject]
        public IUserButtonMappingManagerClient ButtonMappingManagerClient { get; set; }
        #endregion Injected Properties

        public bool IsScannedDevicesListOnlyHasHCPairDevices { get; set; }
        private bool fromIpMap_InFixingDuplicateIRDeviceFlow;
        private bool fromLoginToSpeakerView;
        private bool isUserAddingDeviceDuringImport;
        private Dictionary<DeviceCapabilityType, bool> SpeakerAuthCompleted;
        /// <summary>
        /// Records, per speaker capability, whether its group confirmation is done; entries still
        /// false are pending. CheckForIPDevicesAndAddChannels and
        /// ShowConfirmationPopupForSpeakerAddition query it without a null check, so it must be set
        /// before the channel walk ends.
        /// </summary>
        private Dictionary<DeviceCapabilityType, bool> PopupConfirmationCompleted;

        /// <summary>
        /// Account id written by each CreateAddDeviceOperation call and placed on that operation.
        /// It is 0 when there is no account or the account has no id.
        /// </summary>
        AccountId m_AccountId;
        bool m_IsManualAddDeviceFlowFlagSet;
        public bool IsManualAddDeviceFlowFlagSet
        {
            get
            {
                return m_IsManualAddDeviceFlowFlagSet;
            }

            set
            {
                m_IsManualAddDeviceFlowFlagSet = value;
                RaisePropertyChanged("IsManualAddDeviceFlowFlagSet");
            }

        }

        /// <summary>
        /// Is the Guided Setup or Return Setup
        /// </summary>
        public string IsGuidedorReturnUser
        {
            get
            {

                // Skip shows only in a guided session with no searched catalogue device; a
                // non-guided session or an active search switches it to Cancel. NextButtonText
                // tests the same two values the other way round, so the pair reads either Skip
                // with Next or Cancel with Done.
                var returnValue = IpDeviceScanningView.Skip;
                if (GlobalState.GetValue<Boolean>("/martiniWeb/isGuided") == false || GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") != null)
                {
                    returnValue = IpDeviceScanningView.CancelButtonText;
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Gets NextButtonText
        /// </summary>
        public string NextButtonText
        {
            get
            {
                var returnValue = IpDeviceScanningView.DoneButtonText;
                // A guided session without a searched device moves on to the next step instead of
                // finishing.
                if (GlobalState.GetValue<Boolean>("/martiniWeb/isGuided") && GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") == null)
                {
                    returnValue = IpDeviceScanningView.Next;
                }
                return returnValue;
            }
        }

        ObservableCollection<Device> m_ResponseDeviceList;
        /// <summary>
        /// Gets or sets the ResponseDeviceList
        /// </summary>
        public ObservableCollection<Device> ResponseDeviceList
        {
            get
            {
                return m_ResponseDeviceList;
            }

            set
            {
                m_ResponseDeviceList = value;
                RaisePropertyChanged("ResponseDeviceList");
            }
        }

        #region Private Member Variables
        /// <summary>
        /// Added devices that take part in the channel walk. GetAddedDevicesCompleted fills it with
        /// devices that have an IP or TCP transport bit, an auto-detected class and a device
        /// profile URI. CheckForIPDevicesAndAddChannels reads it by index through
        /// _rokuDeviceCounter.
        /// </summary>
        List<Device> _ipDevicesList;
        #endregion Private Member Variables

        /// <summary>
        /// Descriptions of devices whose channels the hub returned but which could not be found in
        /// GlobalState.Devices. The getter hands out this list itself, so
        /// HBusCommunicator_OnGetRokuChannelsCompleted adds to it directly. A non-empty list shows
        /// FavoriteAdditionFailedPopup before the flow moves on.
        /// </summary>
        List<string> m_AppsAdditionFailedList;
        /// <summary>
        /// Gets AppsAdditionFailedList
        /// </summary>
        public List<string> AppsAdditionFailedList
        {
            get
            {
                return m_AppsAdditionFailedList;
            }
        }

        /// <summary>
        /// Devices of the current batch counted as failed, keyed by Guid, with "Manufacturer-Model"
        /// as the value. A device without a catalogue match gets a fresh Guid that no reply
        /// carries, so it stays. An add operation uses its ReturnIdAsKey and is removed when the
        /// platform returns that key. Example: three selected devices with one unmatched give one
        /// fresh key and two operation keys; if both operations come back, one entry is left and
        /// the failed popup opens.
        /// </summary>
        Dictionary<Guid, string> m_FailedDeviceList;
        /// <summary>
        /// Gets FailedDeviceList
        /// </summary>
        public ObservableCollection<string> FailedDeviceList
        {
            get
            {
                // Built anew on each read. After changing m_FailedDeviceList, the code raises
                // PropertyChanged for FailedDeviceList before opening the popup.
                return m_FailedDeviceList.Values.ToObservableCollection();
            }
        }

        /// <summary>
        /// Gets SonosGroupAdditionDevicesList
        /// </summary>
        public ObservableCollection<string> SonosGroupAdditionDevicesList
        {
            get
            {
                // Computed from ScannedDevices_Sonos on each read. The ScannedDevices_Sonos setter
                // raises only its own name.
                return ScannedDevices_Sonos.Select(x => x.FriendlyName).ToObservableCollection();
            }
        }

        /// <summary>
        /// Speaker device matching namewise
        /// </summary>
        ObservableCollection<string> m_SpeakerGroupAdditionDevicesList;
        /// <summary>
        /// Gets SetSpeakerGroupAdditionDevicesList
        /// </summary>
        public ObservableCollection<string> SpeakerGroupAdditionDevicesList
        {
            get
            {
                return m_SpeakerGroupAdditionDevicesList;
            }

            // ShowConfirmationPopupForSpeakerAddition fills this with the friendly names of
            // ScannedDevices_Heos, or an empty list, before the speaker popup opens.
            set
            {
                m_SpeakerGroupAdditionDevicesList = value;
                RaisePropertyChanged("SpeakerGroupAdditionDevicesList");
            }
        }

        /// <summary>
        /// The operation built most recently. Every operation built is also placed in
        /// m_OperationBag, and the bag is what gets sent.
        /// </summary>
        AddDeviceBySearchResultOperation m_AddDeviceBySearchResultOperation;

        /// <summary>
        /// Search result of the last device that HandleExactMatch put into the batch; each new
        /// device overwrites it.
        /// </summary>
        GlobalDevicesSearchResult m_SearchResult;

        /// <summary>
        /// Cleared on every scan reply and at the start of every batch.
        /// </summary>
        string m_HueUDN;
        /// <summary>
        /// Limit on firmware polls that still see an update pending.
        /// HBusCommunicator_OnInitateHubFirmwareUpdateCompleted shows what happens once the limit
        /// is reached.
        /// </summary>
        const int maxRetryAttempt = 6;
        /// <summary>
        /// Seconds between firmware polls. With six polls sixty seconds apart, the hub has about
        /// six minutes to finish before a reply that still reports an update opens the scan-issue
        /// popup.
        /// </summary>
        const int maxFWUpgradeTimeOut = 60;

        bool m_IsHubFirmwareAlertPopupOpen;
        /// <summary>
        /// Besides showing the popup, this flag marks an update in progress. The firmware reply
        /// handler reads it to open the popup only once and to detect that an update has just
        /// ended.
        /// </summary>
        public bool IsHubFirmwareAlertPopupOpen
        {
            get
            {
                return m_IsHubFirmwareAlertPopupOpen;
            }

            set
            {
                m_IsHubFirmwareAlertPopupOpen = value;
                RaisePropertyChanged("IsHubFirmwareAlertPopupOpen");
            }
        }
        /// <summary>
        /// Polls made during the current update. Any firmware reply that does not start another
        /// poll sets it back to 0.
        /// </summary>
        int m_RetryFWStatusPollingCounter;

        HBusCommunicator m_HBusCommunicator;
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Created on first read from whatever RemoteCommunicator holds at that moment,
                // then kept for the life of this singleton. A later change to RemoteCommunicator
                // therefore does not reach it.
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }
        int m_PreviousDownloadState;

        #region Public Properties
        public ObservableCollection<Device> HCPairingDeviceListInAccount { get; set; }

        #endregion Public Properties

        #region Public Properties

        /// <summary>
        /// While this holds items, the end of the channel walk opens its group confirmation before
        /// any speaker group in PopupConfirmationCompleted.
        /// </summary>
        private ObservableCollection<UIScannedDevice> m_ScannedDevices_Sonos;
        /// <summary>
        /// Gets or sets the ScannedDevices to be rendered in the scannedDevices_Sonos Grid
        /// </summary>
        public ObservableCollection<UIScannedDevice> ScannedDevices_Sonos
        {
            get { return m_ScannedDevices_Sonos; }
            set
            {
                m_ScannedDevices_Sonos = value;
                RaisePropertyChanged("ScannedDevices_Sonos");
            }
        }

        /// <summary>
        /// Source of the names shown in the speaker group confirmation, whichever capability is
        /// pending.
        /// </summary>
        private ObservableCollection<UIScannedDevice> m_ScannedDevices_Heos;
        /// <summary>
        /// Gets or sets the ScannedDevices to be rendered in the scannedDevices_Heos Grid
        /// </summary>
        public ObservableCollection<UIScannedDevice> ScannedDevices_Heos
        {
            get { return m_ScannedDevices_Heos; }
            set
            {
                m_ScannedDevices_Heos = value;
                RaisePropertyChanged("ScannedDevices_Heos");
            }
        }

        private ObservableCollection<UIScannedDevice> m_ScannedDevices;
        /// <summary>
        /// Gets or sets the ScannedDevices to be rendered in the Grid
        /// </summary>
        public ObservableCollection<UIScannedDevice> ScannedDevices
        {
            get { return m_ScannedDevices; }
            set
            {
                m_ScannedDevices = value;
                RaisePropertyChanged("ScannedDevices");
            }
        }


        ObservableCollection<DeviceId> m_AddMultipleDeviceCompletedDeviceIds;

        /// <summary>
        /// Scanned devices not yet in the account; these go on to catalogue matching.
        /// FilterScannedDevice replaces the collection, which raises PropertyChanged, while
        /// ResetDevicesListAndFlags clears it in place.
        /// </summary>
        private ObservableCollection<UIScannedDevice> m_ScannedDevicesForNetrics;
        /// <summary>
        /// Gets or sets the ScannedDevices to be rendered in the Grid
        /// </summary>
        public ObservableCollection<UIScannedDevice> ScannedDevicesForNetrics
        {
            get { return m_ScannedDevicesForNetrics; }
            set
            {
                m_ScannedDevicesForNetrics = value;
                RaisePropertyChanged("ScannedDevicesForNetrics");
            }
        }

        List<UIScannedDevice> supportedGrouping;

        /// <summary>
        /// ResetDevicesListAndFlags empties this together with the other lists of a scan.
        /// </summary>
        ObservableCollection<UIScannedDevice> m_scannedDevicesWithMatches;

        ObservableCollection<UIScannedDevice> m_InfoList;
        /// <summary>
        /// Gets or sets the ScannedDevices to be rendered in the Grid
        /// </summary>
        public ObservableCollection<UIScannedDevice> InfoList
        {
            get { return m_InfoList; }
            set
            {
                m_InfoList = value;
                RaisePropertyChanged("InfoList");
            }
        }

        List<DisplayList> m_reslist;
        public List<DisplayList> ResourceList
        {
            get { return m_reslist; }
            set
            {
                m_reslist = value;
                RaisePropertyChanged("ResourceList");
            }
        }

        Dictionary<string, ObservableCollection<PublicDeviceSearchMatch>> m_MatchedDevicesFromNetrics;

        /// <summary>
        /// The scanned devices the user checked; HandleExactMatch turns these into the add batch.
        /// </summary>
        ObservableCollection<UIScannedDevice> m_SelectedScannedDevicesList;
        /// <summary>
        /// Gets or sets SelectedScannedDevicesList
        /// </summary>
        public ObservableCollection<UIScannedDevice> SelectedScannedDevicesList
        {
            get { return m_SelectedScannedDevicesList; }
            set
            {
                m_SelectedScannedDevicesList = value;
                RaisePropertyChanged("SelectedScannedDevicesList");
            }
        }

        public string HeaderText
        {
            get
            {
                // Computed on each read by running TaskName through StepNameToStepNumberConverter
                // with the current culture.
                return new StepNameToStepNumberConverter().Convert(this.TaskName, null, null, CultureInfo.CurrentCulture).ToString();
            }
        }

        /// <summary>
        /// The NoDevices setter reads this flag. It must already be true when NoDevices is set to
        /// true, or the not-found text is not filled in; the scan reply sets the two in that order.
        /// </summary>
        bool m_HasScannedDevicesLoaded;
        /// <summary>
        /// Gets or sets whether ScannedDevices have loaded or not
        /// </summary>
        public bool HasScannedDevicesLoaded
        {
            get { return m_HasScannedDevicesLoaded; }
            set
            {
                m_HasScannedDevicesLoaded = value;
                RaisePropertyChanged("HasScannedDevicesLoaded");
            }
        }

        bool m_IsWrongHubConnectedAlertPopupOpen;
        public bool IsWrongHubConnectedAlertPopupOpen
        {
            get
            {
                return m_IsWrongHubConnectedAlertPopupOpen;
            }

            set
            {
                m_IsWrongHubConnectedAlertPopupOpen = value;
                RaisePropertyChanged("IsWrongHubConnectedAlertPopupOpen");
            }
        }

        bool m_IsRescanButtonEnabled;
        public bool IsRescanButtonEnabled
        {
            get
            {
                return m_IsRescanButtonEnabled;
            }

            set
            {
                m_IsRescanButtonEnabled = value;
                RaisePropertyChanged("IsRescanButtonEnabled");
            }
        }


        bool m_IsIPScanIssueAlertPopupOpen;
        /// <summary>
        /// Opened for scan or firmware replies that fail with a code other than the link errors.
        /// For the scan, code 588 is also excluded.
        /// </summary>
        public bool IsIPScanIssueAlertPopupOpen
        {
            get
            {
                return m_IsIPScanIssueAlertPopupOpen;
            }

            set
            {
                m_IsIPScanIssueAlertPopupOpen = value;
                RaisePropertyChanged("IsIPScanIssueAlertPopupOpen");
            }
        }

        bool m_InfoPopup;
        /// <summary>
        /// Gets or sets whether the info popup is open
        /// </summary>
        public bool InfoPopup
        {
            get { return m_InfoPopup; }
            set
            {
                m_InfoPopup = value;
                RaisePropertyChanged("InfoPopup");
            }
        }

        string m_SearchingForDevicesText;
        /// <summary>
        /// Gets or sets SearchingForDevicesText
        /// </summary>
        public string SearchingForDevicesText
        {
            get { return m_SearchingForDevicesText; }
            set
            {
                m_SearchingForDevicesText = value;
                RaisePropertyChanged("SearchingForDevicesText");
            }
        }

        string m_ScannedDevicesTitle;
        public string ScannedDevicesTitle
        {
            get
            {
                return m_ScannedDevicesTitle;
            }

            set
            {
                m_ScannedDevicesTitle = value;

                // Whatever is assigned is replaced while a catalogue device is searched. With
                // manufacturer "A" and model "B1", the title becomes ScanningForDeviceHeader
                // formatted with "A B1".
                PublicDeviceSearchMatch deviceSearch = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
                if (deviceSearch != null)
                {
                    var selectedDevice = deviceSearch.Manufacturer + ' ' + deviceSearch.DeviceModel;
                    m_ScannedDevicesTitle = string.Format(IpDeviceScanningView.ScanningForDeviceHeader, selectedDevice);
                }
                RaisePropertyChanged("ScannedDevicesTitle");
            }
        }

        string m_ControlDeviceInformation;
        public string ControlDeviceInformation
        {
            get
            {
                return m_ControlDeviceInformation;
            }

            set
            {
                m_ControlDeviceInformation = value;
                RaisePropertyChanged("ControlDeviceInformation");
            }
        }

        bool m_NoDevices;
        /// <summary>
        /// Gets or sets if devices are available
        /// </summary>
        public bool NoDevices
        {
            get { return m_NoDevices; }
            set
            {
                // The not-found text is chosen only when the value turns on after the scan has
                // loaded. A plain search gets the default text with the extra info line shown; a
                // searched catalogue device gets its manufacturer's text with that line hidden.
                // Setting false leaves both as they were.
                if (value && this.HasScannedDevicesLoaded)
                {
                    NoDeviceFoundText = IpDeviceScanningView.NoDeviceFound;
                    this.DeviceNotFoundInfo5TextTextVisibility = true;

                    PublicDeviceSearchMatch deviceSearch = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
                    if (deviceSearch != null)
                    {
                        NoDeviceFoundText = string.Format(IpDeviceScanningView.NoDevicesFound_ModelSearchDevice, deviceSearch.Manufacturer);
                        this.DeviceNotFoundInfo5TextTextVisibility = false;
                    }                    
                }
                if (value)
                {
                    // Cleared whenever NoDevices turns on, whether or not the scan has loaded.
                    this.ControlDeviceInformation = string.Empty;                    
                }
                m_NoDevices = value;
                RaisePropertyChanged("NoDevices");
            }
        }

        string m_NoDeviceFoundText;
        /// <summary>
        /// Gets or sets NoDeviceFoundText
        /// </summary>
        public string NoDeviceFoundText
        {
            get { return m_NoDeviceFoundText; }
            set
            {
                m_NoDeviceFoundText = value;
                RaisePropertyChanged("NoDeviceFoundText");
            }
        }

        bool m_IsFailedDeviceListAlertPopupOpen;
        /// <summary>
        /// Gets IsFailedDeviceListAlertPopupOpen
        /// </summary>
        public bool IsFailedDeviceListAlertPopupOpen
        {
            get { return m_IsFailedDeviceListAlertPopupOpen; }
            set
            {
                m_IsFailedDeviceListAlertPopupOpen = value;
                RaisePropertyChanged("IsFailedDeviceListAlertPopupOpen");
            }
        }

        bool m_IsSonosGroupAdditionConfirmationPopupOpen;
        /// <summary>
        /// Gets or sets IsSonosGroupAdditionConfirmationPopupOpen
        /// </summary>
        public bool IsSonosGroupAdditionConfirmationPopupOpen
        {
            get
            {
                return m_IsSonosGroupAdditionConfirmationPopupOpen;
            }
            set
            {
                m_IsSonosGroupAdditionConfirmationPopupOpen = value;
                RaisePropertyChanged("IsSonosGroupAdditionConfirmationPopupOpen");
            }
        }

        bool m_IsSpeakerGroupAdditionConfirmationPopupOpen;
        /// <summary>
        /// Gets or sets IsSpeakerGroupAdditionConfirmationPopupOpen
        /// </summary>
        public bool IsSpeakerGroupAdditionConfirmationPopupOpen
        {
            get
            {
                return m_IsSpeakerGroupAdditionConfirmationPopupOpen;
            }
            set
            {
                m_IsSpeakerGroupAdditionConfirmationPopupOpen = value;
                RaisePropertyChanged("IsSpeakerGroupAdditionConfirmationPopupOpen");
            }
        }


        ObservableCollection<Device> m_AccountDevices;
        /// <summary>
        /// Gets AccountDevices
        /// </summary>
        public ObservableCollection<Device> AccountDevices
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
        /// The batch of add operations that HandleExactMatch sends. A new bag is made for each
        /// batch and tied to the current account id.
        /// </summary>
        OperationBag m_OperationBag;

        bool m_IsNextButtonEnabled;
        /// <summary>
        /// Gets or sets whether Device Selection is complete
        /// </summary>
        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }
            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        string m_InfoPopupModelName;
        /// <summary>
        /// Gets or sets InfoPopupModelName
        /// </summary>
        public string InfoPopupModelName
        {
            get
            {
                return m_InfoPopupModelName;
            }
            set
            {
                m_InfoPopupModelName = value;
                RaisePropertyChanged("InfoPopupModelName");
            }
        }

        string m_InfoPopupDeviceClass;
        /// <summary>
        /// Gets or sets InfoPopupDeviceClass
        /// </summary>
        public string InfoPopupDeviceClass
        {
            get
            {
                return m_InfoPopupDeviceClass;
            }
            set
            {
                m_InfoPopupDeviceClass = value;
                RaisePropertyChanged("InfoPopupDeviceClass");
            }
        }

        bool m_IsMaxDeviceLimitReachedAlertPopupOpen;
        public bool IsMaxDeviceLimitReachedAlertPopupOpen
        {
            get
            {
                return m_IsMaxDeviceLimitReachedAlertPopupOpen;
            }

            set
            {
                m_IsMaxDeviceLimitReachedAlertPopupOpen = value;
                RaisePropertyChanged("IsMaxDeviceLimitReachedAlertPopupOpen");
            }
        }

        /// <summary>
        /// Gets or sets the title of the info panel
        /// </summary>
        public string TitleInfo
        {
            get
            {
                // The searched catalogue device comes first, then the after-import flag, then the
                // default text.
                var realInfo = IpDeviceScanningView.Info1;                
                PublicDeviceSearchMatch deviceSearch = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
                if (deviceSearch != null)
                {
                    realInfo = string.Format(IpDeviceScanningView.Info1_ModelSearchDevice, deviceSearch.Manufacturer);
                }
                else if (GlobalState.GetValue<Boolean>("martiniWeb/IsImportDoneorBackinIPScan"))
                {
                    realInfo = IpDeviceScanningView.AfterImportInfo1;
                }
                return realInfo;
            }
        }

        /// <summary>
        /// Gets MaxDeviceLimitReachedAlertPopupContentText
        /// </summary>
        public string MaxDeviceLimitReachedAlertPopupContentText
        {
            get
            {
                // Places the product's device limit into the resource text using the current
                // culture.
                return string.Format(CultureInfo.CurrentCulture, IpDeviceScanningView.MaxDeviceLimitReachedAlertPopupContentText, GlobalState.Product.MaxDevicesPerAccount);
            }
        }

        string m_HCPairDeviceMaximumSelectionAlertPopupContentText;
        /// <summary>
        /// Gets HCPairDeviceMaximumSelectionAlertPopupContentText
        /// </summary>
        public string HCPairDeviceMaximumSelectionAlertPopupContentText
        {
            get
            {
                return m_HCPairDeviceMaximumSelectionAlertPopupContentText;
            }

            set
            {
                m_HCPairDeviceMaximumSelectionAlertPopupContentText = value;
                RaisePropertyChanged("HCPairDeviceMaximumSelectionAlertPopupContentText");
            }
        }

        bool m_IsHCDevicesSelectedTwice;
        /// <summary>
        /// Gets IsHCDevicesSelectedTwice
        /// </summary>
        public bool IsHCDevicesSelectedTwice
        {
            get
            {
                return m_IsHCDevicesSelectedTwice;
            }
            set
            {
                m_IsHCDevicesSelectedTwice = value;
                RaisePropertyChanged("IsHCDevicesSelectedTwice");
            }
        }

        bool m_IsFavoritesAdditionFailedAlertPopupOpen;
        /// <summary>
        /// Gets IsFavoritesAdditionFailedAlertPopupOpen
        /// </summary>
        public bool IsFavoritesAdditionFailedAlertPopupOpen
        {
            get
            {
                return m_IsFavoritesAdditionFailedAlertPopupOpen;
            }
            set
            {
                m_IsFavoritesAdditionFailedAlertPopupOpen = value;
                RaisePropertyChanged("IsFavoritesAdditionFailedAlertPopupOpen");
            }
        }

        string m_FavoritesAdditionFailedAlertPopupContentText;
        /// <summary>
        /// Gets FavoritesAdditionFailedAlertPopupContentText
        /// </summary>
        public string FavoritesAdditionFailedAlertPopupContentText
        {
            get
            {
                return m_FavoritesAdditionFailedAlertPopupContentText;
            }
            set
            {
                m_FavoritesAdditionFailedAlertPopupContentText = value;
                RaisePropertyChanged("FavoritesAdditionFailedAlertPopupContentText");
            }
        }

        string m_SonosGroupAdditionConfirmationPopupContentText;
        /// <summary>
        /// Gets or sets SonosGroupAdditionConfirmationPopupContentText
        /// </summary>
        public string SonosGroupAdditionConfirmationPopupContentText
        {
            get { return m_SonosGroupAdditionConfirmationPopupContentText; }
            set { m_SonosGroupAdditionConfirmationPopupContentText = value; RaisePropertyChanged("SonosGroupAdditionConfirmationPopupContentText"); }
        }

        string m_SpeakerGroupAdditionConfirmationPopupContentText;
        /// <summary>
        /// Gets or sets SpeakerGroupAdditionConfirmationPopupContentText
        /// </summary>
        public string SpeakerGroupAdditionConfirmationPopupContentText
        {
            get { return m_SpeakerGroupAdditionConfirmationPopupContentText; }
            set { m_SpeakerGroupAdditionConfirmationPopupContentText = value; RaisePropertyChanged("SpeakerGroupAdditionConfirmationPopupContentText"); }
        }

        string m_AddSpeakerGroupPopupHeaderText;
        /// <summary>
        /// Gets or sets AddSpeakerGroupPopupHeaderText
        /// </summary>
        public string AddSpeakerGroupPopupHeaderText
        {
            get { return m_AddSpeakerGroupPopupHeaderText; }
            set { m_AddSpeakerGroupPopupHeaderText = value; RaisePropertyChanged("AddSpeakerGroupPopupHeaderText"); }
        }

        bool m_IsHubDisconnectedAlertPopupOpen;
        /// <summary>
        /// Gets IsHubDisconnectedAlertPopupOpen
        /// </summary>
        public bool IsHubDisconnectedAlertPopupOpen
        {
            get
            {
                return m_IsHubDisconnectedAlertPopupOpen;
            }
            set
            {
                m_IsHubDisconnectedAlertPopupOpen = value;
                RaisePropertyChanged("IsHubDisconnectedAlertPopupOpen");
            }
        }

        /// <summary>
        /// Set to true when the firmware popup opens for an update, just as EndHubFirmwareUpdate is
        /// set to true when it closes.
        /// </summary>
        bool m_BeginHubFirmwareUpdate;
        public bool BeginHubFirmwareUpdate
        {
            get
            {
                return m_BeginHubFirmwareUpdate;
            }
            set
            {
                m_BeginHubFirmwareUpdate = value;
                RaisePropertyChanged("BeginHubFirmwareUpdate");
            }
        }

        bool m_EndHubFirmwareUpdate;
        public bool EndHubFirmwareUpdate
        {
            get
            {
                return m_EndHubFirmwareUpdate;
            }
            set
            {
                m_EndHubFirmwareUpdate = value;
                RaisePropertyChanged("EndHubFirmwareUpdate");
            }
        }

        bool m_DeviceNotFoundInfo5TextTextVisibility = false;
        #endregion Public Properties

        #region Private Member Variables

        Dictionary<DeviceCapabilityType, JsonPostResponseEventArgs<RokuFavoriteChannelResult>> SpeakerFavoriteChannel;
        List<long> SpeakerContentProfileKeys;
        private List<Device> m_devices;
        bool m_EnableOKButton;
        bool m_IsEnableHeader;
        bool m_IsCheckedHeader;
        Device m_SelectedDevice;
        private ObservableCollection<string> NonExactMatchDevicesList;
        /// <summary>
        /// Catalogue search replies for the scanned devices. HandleExactMatch finds a device's
        /// reply here through GetDeviceSearchResponse.
        /// </summary>
        private ObservableCollection<DeviceSearchResponse> matchedDevicesFromNetrics;
        /// <summary>
        /// Catalogue device details. FindGlobalDevice looks them up by numeric id so that their
        /// capabilities can be read.
        /// </summary>
        private ObservableCollection<GlobalDevice> globalDevicesFormatchedDevices;

        
        #endregion Private Member Variables

        #region Hub scan, addition and favourites

        /// <summary>
        /// Clears the lists of the last scan and its loaded and no-devices flags, so a new scan
        /// fills them from scratch.
        /// </summary>
        private void ResetDevicesListAndFlags()
        {
            HasScannedDevicesLoaded = false;
            NoDevices = false;
            // The lists are cleared in place rather than replaced, so views bound to them keep the
            // same collections. The Count test skips a Clear, and its reset notification, when a
            // list is already empty.
            if (SelectedScannedDevicesList != null && SelectedScannedDevicesList.Count > 0)
            {
                SelectedScannedDevicesList.Clear();
            }
            if (ScannedDevices != null && ScannedDevices.Count > 0)
            {
                ScannedDevices.Clear();
            }
            if (ScannedDevicesForNetrics != null && ScannedDevicesForNetrics.Count > 0)
            {
                ScannedDevicesForNetrics.Clear();
            }
            if (m_scannedDevicesWithMatches != null && m_scannedDevicesWithMatches.Count > 0)
            {
                m_scannedDevicesWithMatches.Clear();
            }
        }

        /// <summary>
        /// Asks the hub for the devices on its network, once the right remote is connected and
        /// idle; without a remote (or with the wrong one) the user is told to connect it.
        /// </summary>
        private void InitiateHubIPScan()
        {
            // The checks run left to right. ActiveUnit is read only when the communicator exists,
            // and the plugged-remote test runs only when a unit is active.
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null || GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                NoRemoteConnectedAction();
                return;
            }

            // RF hot mode stays off while the hub scans; the result turns it back on.
            if (GlobalState.Product.HasCapability(SupportedCapability.Hub, false))
            {
                HBusCommunicator.IsRFHotMode = false;
            }

            // A remote that is busy with another operation is not asked now; the request goes to
            // DeferredExecutionManager, gated by CanExecuteDeferredAction.
            if (!RemoteCommunicator.Operating)
            {
                // The request is logged only on the direct path.
                ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                    new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetHubIPScanResults" });
                // Attached before the request so that the reply finds the handler however soon it
                // arrives.
                HBusCommunicator.OnGetHubIPScanResultsCompleted += HBusCommunicator_OnGetHubIPScanResultsCompleted;
                HBusCommunicator.GetHubIPScanResults();
            }
            else
            {
                // The handler is attached inside the deferred action, so a cancelled deferral
                // leaves nothing attached.
                DeferredExecutionManager.Execute(() =>
                    {
                        HBusCommunicator.OnGetHubIPScanResultsCompleted += HBusCommunicator_OnGetHubIPScanResultsCompleted;
                        HBusCommunicator.GetHubIPScanResults();
                    },
                    CanExecuteDeferredAction, 2);
            }
        }

        void HBusCommunicator_OnGetHubIPScanResultsCompleted(object sender, JsonPostResponseEventArgs<HubIPScannedResult> e)
        {
            // One-shot: detached on every reply, so a later scan does not run it twice.
            HBusCommunicator.OnGetHubIPScanResultsCompleted -= HBusCommunicator_OnGetHubIPScanResultsCompleted;
            // Hot mode comes back on for every reply, errors included, after InitiateHubIPScan
            // turned it off.
            HBusCommunicator.IsRFHotMode = true;

            ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: HBusCommunicator_OnGetHubIPScanResultsCompleted" },
                new NameValuePair { Name = "ErrorCode", Value = e.ErrorCode.ToString() });

            // Everything after the logging runs through SmartDispatcher.BeginInvoke, because it
            // changes bound properties and opens popups.
            SmartDispatcher.BeginInvoke(() =>
            {
                m_HueUDN = string.Empty;
                if (e.ErrorCode == 200 && e.Data != null)
                {
                    // ConvertType turns the hub data into UIScannedDevice rows. An empty result
                    // skips storing and filtering, so ScannedDevicesForNetrics keeps its earlier
                    // contents, which ResetDevicesListAndFlags empties.
                    var scannedList = ConvertType(e.Data);
                    if (scannedList.Count > 0)
                    {
                        // The full scan, including devices already in the account, is kept in
                        // global state under martiniWeb/IPList.
                        GlobalState.SetValue("martiniWeb/IPList", scannedList);
                        FilterScannedDevice(scannedList);
                    }

                    // Only devices not yet in the account go on to catalogue matching, and the
                    // busy indicator stays up meanwhile. Example: three scanned devices with two
                    // already in the account leave one to match. With all three in the account the
                    // count is 0, and the reply falls through to the nothing-new path below.
                    if (ScannedDevicesForNetrics != null && ScannedDevicesForNetrics.Count > 0)
                    {
                        GetGlobalExactMatchForModelName(ScannedDevicesForNetrics);
                        return;
                    }
                }
                else if (e.ErrorCode == 503 || e.ErrorCode == 20004 || e.ErrorCode == 20001 || e.ErrorCode == 20003)
                {
                    // Link loss between remote and hub, hub unreachable, or no pairing.
                    HasScannedDevicesLoaded = false;
                    NavigateToConnectRemoteAndHubInfoView();
                    return;
                }
                else if (e.ErrorCode != 588)
                {
                    // Any other failure offers retry or cancel; 588 is a scan that found nothing.
                    HasScannedDevicesLoaded = false;
                    UIStateHelper.HideBusy();
                    IsIPScanIssueAlertPopupOpen = true;
                    return;
                }

                // Nothing new on the network: rescan is offered, and Next only when the device
                // the user searched for can still be added by IR (GetScannedResultFromHub).
                UIStateHelper.HideBusy();
                IsNextButtonEnabled = false;
                if (GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") != null)
                {
                    GetScannedResultFromHub();
                }
                HasScannedDevicesLoaded = true;
                IsRescanButtonEnabled = true;
                NoDevices = true;
            });
        }

        /// <summary>
        /// Keeps in ScannedDevicesForNetrics the scanned devices that are not in the account yet:
        /// a device whose USN equals the auto-detected USN of an account device, or the UDN of a
        /// home-automation device, is left out.
        /// </summary>
        private void FilterScannedDevice(ObservableCollection<UIScannedDevice> ipDevicesfromHub)
        {
            // A new collection is made even for null input, so the caller never reads a previous
            // scan's candidates.
            ScannedDevicesForNetrics = new ObservableCollection<UIScannedDevice>();
            if (ipDevicesfromHub == null)
            {
                return;
            }

            // A scanned USN is compared with two sets: account devices that carry an auto-detected
            // USN, and home-automation devices that have a UDN.
            List<Device> ipDevicesfromAccount = GlobalState.Account.Devices.Where(dev => dev.AutoDetectedDevice != null && !string.IsNullOrEmpty(dev.AutoDetectedDevice.USN)).ToList();
            List<Device> hubDevicesFromAccount = GlobalState.HomeAutomationDevices.Where(dev => !string.IsNullOrEmpty(dev.Udn)).ToList();

            foreach (UIScannedDevice deviceFromHub in ipDevicesfromHub)
            {
                // Every scanned device starts unchecked.
                deviceFromHub.IsItemChecked = false;
                // Lifx and Belkin have no more information to show.
                deviceFromHub.IsShowMoreInfoRequired = deviceFromHub.Manufacturer == null || !_devicesWithoutMoreInfo.Contains(deviceFromHub.Manufacturer.ToLower());

                // string.Equals compares ordinally and case-sensitively here. A scanned device
                // with no USN is never matched and so is always offered.
                _foundinHubandAccount = deviceFromHub.Usn != null &&
                    (ipDevicesfromAccount.Any(dev => deviceFromHub.Usn.Equals(dev.AutoDetectedDevice.USN)) ||
                     hubDevicesFromAccount.Any(dev => deviceFromHub.Usn.Equals(dev.Udn)));
                if (!_foundinHubandAccount)
                {
                    ScannedDevicesForNetrics.Add(deviceFromHub);
                }
            }
            _foundinHubandAccount = false;
        }

        /// <summary>
        /// The scanned device as the platform stores it on an added device.
        /// </summary>
        private Web.Data.Web.AutoDetectedDevice GetAutoDetectedDeviceProperties(UIScannedDevice scannedDevice)
        {
            // Null in, null out. The DeviceKey becomes the Id, and the USN, name, class,
            // manufacturer and model are copied as they are.
            if (scannedDevice == null)
            {
                return null;
            }

            return new Web.Data.Web.AutoDetectedDevice
            {
                Class = scannedDevice.DeviceClass,
                Id = scannedDevice.DeviceKey,
                Name = scannedDevice.FriendlyName,
                USN = scannedDevice.Usn,
                Manufacturer = scannedDevice.Manufacturer,
                Model = scannedDevice.ModelName
            };
        }

        /// <summary>
        /// Adds the selected scanned devices that have a catalogue match (and, on the IR-only path,
        /// the device the user searched for) to the account in one batch. Multi-zone devices are
        /// kept for the zone set-up instead; home-control pairing devices are handed on through
        /// global state.
        /// </summary>
        private void HandleExactMatch()
        {
            // Resets the per-batch state: the multi-zone list, the failed list, and a new bag for
            // the current account.
            m_HueUDN = string.Empty;
            m_MultiZoneDevices.Clear();
            m_FailedDeviceList.Clear();
            m_OperationBag = new OperationBag { Items = new ObservableCollection<Web.Data.Web.DeviceManagerOperation>(), ParentAccount = GlobalState.Account.Id };
            var hCPairingDevices = new List<Device>();
            UIScannedDevice lastScannedDevice = null;

            foreach (UIScannedDevice scannedDevice in SelectedScannedDevicesList)
            {
                // The probe lower-cases both fields, so Manufacturer and ModelName must be
                // non-null on every selected device.
                var probe = new Device { Manufacturer = scannedDevice.Manufacturer.ToLower(), ModelNumber = scannedDevice.ModelName.ToLower() };
                // Home-control pairing and open-auth devices are skipped entirely; they are
                // neither added here nor counted as failed.
                if (GlobalState.IsHCPairingDevice(probe) || GlobalState.IsHCOpenAuthDevice(probe))
                {
                    continue;
                }

                // Set before the match test, so it ends as the last selected device that is not a
                // home-control device, even if that device had no match or was multi-zone. The
                // IR-only operation takes its name and auto-detected fields from it.
                lastScannedDevice = scannedDevice;
                DeviceSearchResponse response = GetDeviceSearchResponse(scannedDevice, matchedDevicesFromNetrics);
                if (response == null || response.GlobalDeviceSearchResult == null || response.GlobalDeviceSearchResult.Matches == null || response.GlobalDeviceSearchResult.Matches.Count == 0)
                {
                    // This fresh Guid is never carried by a reply, so the device stays in the
                    // failed list.
                    m_FailedDeviceList.Add(Guid.NewGuid(), scannedDevice.Manufacturer + "-" + scannedDevice.ModelName);
                    continue;
                }

                // Only the first match is used, here and in CreateAddDeviceOperation.
                GlobalDevice globalDevice = FindGlobalDevice(response.GlobalDeviceSearchResult.Matches[0]);
                // Applies only when the product supports multi-zone and the catalogue device has
                // that capability; otherwise the device goes into the batch like any other.
                if (GlobalState.IsProductSupportsMultiZone && globalDevice != null && globalDevice.DeviceCapabilitiesWithPriority != null &&
                    globalDevice.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == Web.Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.MultiZone))
                {
                    // Added later through the zone set-up.
                    m_MultiZoneDevices.Add(globalDevice);
                    continue;
                }

                m_SearchResult = response.GlobalDeviceSearchResult;
                m_AddDeviceBySearchResultOperation = CreateAddDeviceOperation(response, scannedDevice, false);
                m_OperationBag.Items.Add(m_AddDeviceBySearchResultOperation);

                // Devices that IsDishHopper or IsDishJoey accept are added in this batch and also
                // collected, with their auto-detected properties, for the pairing step.
                var device = new Device { Manufacturer = scannedDevice.Manufacturer, ModelNumber = scannedDevice.ModelName };
                if (GlobalState.IsDishHopper(device) || GlobalState.IsDishJoey(device))
                {
                    hCPairingDevices.Add(new Device { Manufacturer = scannedDevice.Manufacturer, ModelNumber = scannedDevice.ModelName, AutoDetectedDevice = GetAutoDetectedDeviceProperties(scannedDevice) });
                }
            }

            // IR-only path: the catalogue device the user searched for is added even though no
            // scanned device matched it.
            var selectedMatch = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
            // Requires both the IR flag and a searched catalogue device. The search reply is built
            // by hand around that single match.
            if (_isUserAddedDeviceIRCapable && selectedMatch != null)
            {
                var response = new DeviceSearchResponse
                {
                    GlobalDeviceSearchResult = new GlobalDevicesSearchResult { Matches = new ObservableCollection<PublicDeviceSearchMatch> { selectedMatch } },
                    Manufacturer = selectedMatch.Manufacturer,
                    ModelNumber = selectedMatch.DeviceModel
                };
                // When no such device exists, lastScannedDevice is null. The operation then takes
                // its name from DeviceNameUtil and leaves the auto-detected fields empty.
                m_AddDeviceBySearchResultOperation = CreateAddDeviceOperation(response, lastScannedDevice, true);
                m_OperationBag.Items.Add(m_AddDeviceBySearchResultOperation);
            }
            _isUserAddedDeviceIRCapable = false;

            // Stores the whole list and, separately, its first device in global state, only when
            // at least one such device was put into the batch.
            if (hCPairingDevices.Count > 0)
            {
                GlobalState.SetValue("martiniweb/scannedHEPairDevices", hCPairingDevices);
                GlobalState.SetValue("/temp/addDevice", hCPairingDevices.FirstOrDefault());
            }

            // With nothing to send, failures show the failed popup and otherwise the flow moves
            // on. Example: a selection of only multi-zone devices leaves both the bag and the
            // failed list empty, so the flow goes straight to NavigateNext.
            if (m_OperationBag.Items.Count == 0)
            {
                UIStateHelper.HideBusy();
                if (m_FailedDeviceList.Count > 0)
                {
                    RaisePropertyChanged("FailedDeviceList");
                    IsFailedDeviceListAlertPopupOpen = true;
                    return;
                }
                NavigateNext();
                return;
            }

            ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: HandleExactMatch: UpdateMultipleAsync" });
            // The busy indicator stays up; AddMultipleDeviceCompleted continues once the platform
            // replies.
            WebDeviceManager.UpdateMultipleAsync(m_OperationBag, AddMultipleDeviceCompleted, null);
        }

        private GlobalDevice FindGlobalDevice(PublicDeviceSearchMatch match)
        {
            // No loaded details, no match or no id gives null. The callers then treat the device
            // as having no known capabilities, so it is neither multi-zone nor network-controlled.
            if (globalDevicesFormatchedDevices == null || match == null || match.Id == null || match.Id.Value == null)
            {
                return null;
            }
            // Convert.ToInt64 needs Id.Value to be numeric or a numeric string. For example, "42"
            // becomes 42 and is compared with each GlobalDevice.Id.
            long id = Convert.ToInt64(match.Id.Value);
            return globalDevicesFormatchedDevices.FirstOrDefault(dev => dev.Id == id);
        }

        /// <summary>
        /// The add operation of a scanned device for its first catalogue match: named after the
        /// scanned device, controlled over the network when the catalogue device can be (IP, TCP),
        /// by IR otherwise or on the IR-only path, with the scanned device as its auto-detected
        /// device. It is recorded as failed until the platform returns its key.
        /// </summary>
        private AddDeviceBySearchResultOperation CreateAddDeviceOperation(DeviceSearchResponse response, UIScannedDevice scannedDevice, bool irOnlyMode)
        {
            // The match object is changed in place. The same object, held in the search replies or
            // in global state, therefore carries the typed manufacturer and model as well.
            var publicMatch = response.GlobalDeviceSearchResult.Matches[0];
            publicMatch.TypedDeviceModel = response.ModelNumber;
            publicMatch.TypedManufacturer = response.Manufacturer;
            publicMatch.GlobalDeviceSearchType = Web.Data.Web.GlobalDeviceSearchType.Specific;

            var account = GlobalState.Account;
            m_AccountId = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value };

            GlobalDevice globalDevice = FindGlobalDevice(publicMatch);
            // This key is both the operation's ReturnIdAsKey and its entry in m_FailedDeviceList,
            // which ties a returned result back to its failure entry.
            var key = Guid.NewGuid();
            Web.Data.Web.TransportType transport = Web.Data.Web.TransportType.Infrared;
            // IP control wins over TCP control. IR is kept when neither is offered, when the
            // catalogue device or its capabilities are unknown, or on the IR-only path.
            if (!irOnlyMode && globalDevice != null && globalDevice.DeviceCapabilitiesWithPriority != null)
            {
                if (HasIpControl(globalDevice))
                {
                    transport = Web.Data.Web.TransportType.IPControl;
                }
                else if (HasTCPControl(globalDevice))
                {
                    transport = Web.Data.Web.TransportType.TCPControl;
                }
            }

            var operation = new AddDeviceBySearchResultOperation
            {
                Match = publicMatch,
                ParentAccount = m_AccountId,
                DeviceName = scannedDevice != null && !string.IsNullOrEmpty(scannedDevice.FriendlyName) ? scannedDevice.FriendlyName : Common.DeviceNameUtil.GetFriendlyDeviceName(publicMatch),
                Transport = (int)transport,
                AutoDetectedDeviceClass = scannedDevice != null ? scannedDevice.DeviceClass : null,
                AutoDetectedDeviceId = scannedDevice != null ? scannedDevice.DeviceKey : null,
                AutoDetectedDeviceName = scannedDevice != null ? scannedDevice.FriendlyName : null,
                AutoDetectedDeviceUSN = scannedDevice != null ? scannedDevice.Usn : null,
                AutoDetectedDeviceManufacturer = response.Manufacturer,
                AutoDetectedDeviceModel = response.ModelNumber,
                SetupState = (int)Web.Data.Web.DeviceSetupState.Initial,
                ReturnIdAsKey = key
            };

            m_FailedDeviceList.Add(key, publicMatch.TypedManufacturer + "-" + publicMatch.TypedDeviceModel);
            return operation;
        }

        /// <summary>
        /// The keys the platform returns are the operations that succeeded; the rest stay in the
        /// failed list. The added devices are then read back into the account.
        /// </summary>
        protected void AddMultipleDeviceCompleted(Dictionary<Guid, Web.Data.Web.AbstractId> results, ResponseData response)
        {
            // On an error reply the failed list is left as built, so every operation in the batch
            // is shown as failed along with the unmatched devices.
            if (response != null && response.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: AddMultipleDeviceCompleted - Error occurred" });
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();
                    RaisePropertyChanged("FailedDeviceList");
                    IsFailedDeviceListAlertPopupOpen = true;
                });
                return;
            }

            var deviceIds = new ObservableCollection<DeviceId>();
            if (results != null)
            {
                foreach (var result in results)
                {
                    // Only DeviceId values are fetched back, but any returned key clears its
                    // failed entry, whatever type its value has.
                    var id = result.Value as DeviceId;
                    if (id != null)
                    {
                        deviceIds.Add(id);
                    }
                    m_FailedDeviceList.Remove(result.Key);
                }
            }

            // Called even when there are no ids; the device fetch continues in
            // GetAddedDevicesCompleted.
            DeviceManager.GetDevicesAsync(deviceIds, GetAddedDevicesCompleted, null);
        }

        /// <summary>
        /// Puts the added devices into the account; favourites are then copied from those that
        /// are controlled over the network and were detected by the scan.
        /// </summary>
        protected void GetAddedDevicesCompleted(ObservableCollection<Device> devicesList, JsonResponseData result, Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                if (devicesList != null)
                {
                    foreach (Device device in devicesList)
                    {
                        // Devices whose id the account already holds are not added a second time.
                        if (GlobalState.Account.Devices.FirstOrDefault(d => d.Id != null && d.Id.Equals(device.Id)) == null)
                        {
                            GlobalState.Account.Devices.Add(device);
                        }
                    }
                }

                // Any failure stops here. Devices already added stay in the account, but neither
                // the channel walk nor the group confirmations run.
                if (m_FailedDeviceList.Count > 0)
                {
                    UIStateHelper.HideBusy();
                    RaisePropertyChanged("FailedDeviceList");
                    IsFailedDeviceListAlertPopupOpen = true;
                    return;
                }

                // Bitwise test: a device passes when its Transport shares a bit with IPControl or
                // TCPControl. It also needs an auto-detected class and a profile URI.
                _ipDevicesList = devicesList == null ? new List<Device>() :
                    devicesList.Where(d => (d.Transport & (int)(Web.Data.Web.TransportType.IPControl | Web.Data.Web.TransportType.TCPControl)) != 0 && d.AutoDetectedDevice != null && d.AutoDetectedDevice.Class != null && d.DeviceProfileUri != null).ToList();
                _rokuDeviceCounter = 0;
                CheckForIPDevicesAndAddChannels();
            });
        }

        /// <summary>
        /// Walks _ipDevicesList one device at a time: the counter is advanced before the device's
        /// channels are asked for, so the device in flight is _rokuDeviceCounter - 1, and every
        /// completion path calls back here. After the last device the group confirmations, if any,
        /// are shown, else the flow goes on (a failed favourites addition is shown first).
        /// </summary>
        private void CheckForIPDevicesAndAddChannels()
        {
            // A null list counts as a finished walk.
            if (_ipDevicesList != null && _rokuDeviceCounter < _ipDevicesList.Count)
            {
                _rokuDeviceCounter += 1;
                // Read before the dispatch, so the request uses this device even if the counter
                // moves on meanwhile.
                var device = _ipDevicesList[_rokuDeviceCounter - 1];
                SmartDispatcher.BeginInvoke(() =>
                {
                    ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                        new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetChannels" },
                        new NameValuePair { Name = "log", Value = "AutoDetectedDevice.Id : " + device.AutoDetectedDevice.Id });
                    // Attached before the request; the reply handler detaches it.
                    HBusCommunicator.OnGetRokuChannelsCompleted += HBusCommunicator_OnGetRokuChannelsCompleted;
                    HBusCommunicator.GetRokuChannels(device.AutoDetectedDevice.Id);
                });
                return;
            }

            SmartDispatcher.BeginInvoke(() =>
            {
                // Group confirmations come before the failed-favourites popup and before the next
                // page.
                if ((ScannedDevices_Sonos != null && ScannedDevices_Sonos.Count > 0) || PopupConfirmationCompleted.Any(p => !p.Value))
                {
                    ShowConfirmationPopupForSpeakerAddition();
                    return;
                }

                // The busy indicator, up since the batch was sent, is hidden only once no
                // confirmation popup is pending.
                UIStateHelper.HideBusy();
                if (AppsAdditionFailedList != null && AppsAdditionFailedList.Count > 0)
                {
                    FavoriteAdditionFailedPopup();
                    return;
                }
                NavigateNext();
            });
        }

        /// <summary>
        /// The hub's channel list of the device in flight goes, as user state, to its device
        /// profile (OnGetDeviceProfileCompleted); without channels the walk moves on.
        /// </summary>
        void HBusCommunicator_OnGetRokuChannelsCompleted(object sender, JsonPostResponseEventArgs<RokuFavoriteChannelResult> e)
        {
            HBusCommunicator.OnGetRokuChannelsCompleted -= HBusCommunicator_OnGetRokuChannelsCompleted;
            // The device in flight, at the position where CheckForIPDevicesAndAddChannels left the
            // counter.
            var scannedDevice = _ipDevicesList[_rokuDeviceCounter - 1];

            // A failed reply, or one without a channel list, moves on to the next device without
            // recording a failure.
            if (e.ErrorCode == 200 && e.Data != null && e.Data.ChannelList != null)
            {
                // The added device is looked up by comparing ids as strings.
                var device = GlobalState.Devices.FirstOrDefault(item => item.Id != null && item.Id.Value.ToString().Equals(scannedDevice.Id.Value.ToString()));
                if (device != null)
                {
                    // The profile URI is URL-encoded for the request. Returning here hands the
                    // next step of the walk to OnGetDeviceProfileCompleted rather than this
                    // method.
                    WebContentManager.GetDeviceProfile(HttpUtility.UrlEncode(device.DeviceProfileUri.OriginalString), OnGetDeviceProfileCompleted, e.Data.ChannelList);
                    return;
                }

                // Recorded as manufacturer, model and auto-detected name, separated by " - ".
                AppsAdditionFailedList.Add(scannedDevice.Manufacturer + " - " + scannedDevice.ModelNumber + " - " + scannedDevice.AutoDetectedDevice.Name);
            }

            CheckForIPDevicesAndAddChannels();
        }

        /// <summary>
        /// Asks the user to confirm the next speaker group still pending: the Sonos group first,
        /// then each speaker group whose confirmation is open; with none left the flow goes on.
        /// </summary>
        private void ShowConfirmationPopupForSpeakerAddition()
        {
            // While ScannedDevices_Sonos holds items this branch wins, so speaker groups are
            // reached only after it is empty.
            if (ScannedDevices_Sonos != null && ScannedDevices_Sonos.Count > 0)
            {
                SonosGroupAdditionConfirmationPopup();
                return;
            }

            // Only the first pending capability is shown per call; the others come on later calls.
            var pending = PopupConfirmationCompleted.Where(p => !p.Value).Select(p => p.Key).ToList();
            if (pending.Count > 0)
            {
                SpeakerGroupAdditionDevicesList = ScannedDevices_Heos != null ? ScannedDevices_Heos.Select(x => x.FriendlyName).ToObservableCollection() : new ObservableCollection<string>();
                SpeakerGroupAdditionConfirmationPopup("HEOS", pending[0]);
                return;
            }

            // Reached only when no confirmation is pending; the ending is the same as in
            // CheckForIPDevicesAndAddChannels.
            UIStateHelper.HideBusy();
            if (AppsAdditionFailedList != null && AppsAdditionFailedList.Count > 0)
            {
                FavoriteAdditionFailedPopup();
                return;
            }
            NavigateNext();
        }

        /// <summary>
        /// The hub's firmware check: a pending update is shown in the firmware popup and polled
        /// (at most maxRetryAttempt times, maxFWUpgradeTimeOut seconds apart) until the hub is
        /// done; an up-to-date hub is scanned at once. Link errors send the user to the connect
        /// screen, other errors offer retry or cancel.
        /// </summary>
        void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            // Hot mode is restored for every firmware reply.
            HBusCommunicator.IsRFHotMode = true;

            SmartDispatcher.BeginInvoke(() =>
            {
                // Each reply that reports an update while fewer than maxRetryAttempt polls have
                // been made arms the timer again. After six such polls, a seventh reply still
                // reporting an update fails this test and closes the popup. Since that reply is
                // neither up to date nor a link error, it then opens the scan-issue popup.
                if (e.ErrorCode == 200 && e.Data != null && e.Data.Status == FirmwareUpdateStatus.Available && m_RetryFWStatusPollingCounter < maxRetryAttempt)
                {
                    // The popup opens, and BeginHubFirmwareUpdate is set, only on the first reply
                    // of an update.
                    if (!IsHubFirmwareAlertPopupOpen)
                    {
                        IsHubFirmwareAlertPopupOpen = true;
                        BeginHubFirmwareUpdate = true;
                    }
                    m_RetryFWStatusPollingCounter++;
                    HubFirmwareUpgradeTimer.Stop();
                    HubFirmwareUpgradeTimer.Interval = TimeSpan.FromSeconds(maxFWUpgradeTimeOut);
                    // Removing the handler before adding it keeps exactly one Tick handler,
                    // however many polls arm the timer.
                    HubFirmwareUpgradeTimer.Tick -= HubFirmwareUpgradeTimer_Tick;
                    HubFirmwareUpgradeTimer.Tick += HubFirmwareUpgradeTimer_Tick;
                    HubFirmwareUpgradeTimer.Start();
                    return;
                }

                // Read before the popup is closed, so the view learns through EndHubFirmwareUpdate
                // that an update has just ended.
                bool wasUpdating = IsHubFirmwareAlertPopupOpen;
                m_RetryFWStatusPollingCounter = 0;
                if (wasUpdating)
                {
                    EndHubFirmwareUpdate = true;
                    IsHubFirmwareAlertPopupOpen = false;
                }

                // A 200 reply with no data counts as up to date.
                if (e.ErrorCode == 200 && (e.Data == null || e.Data.Status != FirmwareUpdateStatus.Available))
                {
                    GlobalState.SetValue<bool>("martiniWeb/IsScanNowEnabled", true);
                    InitiateHubIPScan();
                }
                else if (e.ErrorCode == 503 || e.ErrorCode == 20004 || e.ErrorCode == 20001 || e.ErrorCode == 20003)
                {
                    NavigateToConnectRemoteAndHubInfoView();
                }
                else
                {
                    UIStateHelper.HideBusy();
                    IsIPScanIssueAlertPopupOpen = true;
                }
            });
        }

        void HubFirmwareUpgradeTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so that a tick gives one poll; the reply handler decides whether to
            // arm the timer again.
            HubFirmwareUpgradeTimer.Stop();
            // Attached before the request, matching the detach at the start of the reply handler.
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            HBusCommunicator.InitiateHubFirmwareUpdate(true);
        }

        #endregion Hub scan, addition and favourites
    }
}
