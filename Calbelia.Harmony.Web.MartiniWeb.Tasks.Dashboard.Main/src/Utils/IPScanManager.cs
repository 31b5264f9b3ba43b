/*
 * Runs the add-devices-by-network-scan flow as a view model. StartFindAddNewDevices resets state
 * and asks the hub, through HBusCommunicator, for the devices it found on the network. Devices
 * already in the account are dropped, and the rest go to the device catalog search. Matching
 * results are narrowed to the manufacturers the caller allowed, expanded into full global device
 * records, turned into AddDeviceBySearchResultOperation items in m_OperationBag and submitted in
 * one UpdateMultipleAsync call. The added devices are then fetched and merged into
 * GlobalState.Account.Devices, and for each IP-controlled one a chain of callbacks copies its
 * channel list into the device profile and the household user profile, one device at a time,
 * driven by _rokuDeviceCounter. Each step is an asynchronous callback that starts the next; most
 * failures and empty results end in NavigateBack, which raises FindAddNewDevices, while a missing
 * or wrong remote or an unreachable hub raises Navigate instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Browser;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;
using GlobalDevice = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    /// <summary>
    /// Holds the whole scan state in instance fields that the callbacks share.
    /// StartFindAddNewDevices must run first because it creates the collections the callbacks write
    /// into. Two scans overlapping on one instance would write into the same progress counter,
    /// operation bag and failure lists.
    /// </summary>
    public class IPScanManager : Library.WFM.Silverlight.Views.ViewModel
    {
        private string _proceedCondition = string.Empty;
        /// <summary>
        /// Raised only from NavigateBack, with an IPScanRefreshArgs carrying the success flag, the
        /// newly added devices and the renamed account devices; it carries the outcome of a scan to
        /// the caller.
        /// </summary>
        public EventHandler FindAddNewDevices;
        /// <summary>
        /// Raised with NavigateEventArgs naming a connect view when no usable remote or hub link is
        /// available; the state passed along has temp/NavigatedFromIpScanManager set.
        /// </summary>
        public EventHandler Navigate;
        /// <summary>
        /// Created on first use by ProcessUnHandledMatchDevices and never reset, so entries from
        /// earlier scans on the same instance stay in it and are submitted again with later ones.
        /// </summary>
        private ObservableCollection<ClientSideLogEntry> serviceLogData;
        /// <summary>
        /// Set when the user preselected a catalog device that supports IR but the scan gave no
        /// matching hardware; GetGlobalDevices and HandleExactMatch then add that catalog device in
        /// IR-only mode. It is cleared when each scan result arrives and again once
        /// UpdateMultipleAsync is sent.
        /// </summary>
        private bool _isUserAddedDeviceIRCapable = false;
        /// <summary>
        /// Per-device flag for the loop in FilterScannedDevice; it is put back to false after each
        /// device that matched, so the next device starts clean.
        /// </summary>
        private bool _foundinHubandAccount = false;
        /// <summary>
        /// Keys looked up in a device profile's services, in this order, to decide which single
        /// entry of the user profile favourites is written; see OnGetUserProfileCompleted.
        /// </summary>
        private const string ROKUAPPS = "RokuApps";
        private const string SONOSAPPS = "SonosFavorites";
        private const string HEOSAPPS = "HeosFavorites";
        /// <summary>
        /// Returned by GetGroupName for devices with the ControlViaHeos capability;
        /// ControlViaSonosHTTPAPI devices get the enum member's name instead.
        /// </summary>
        private const string GroupNameSonos = "SONOS";
        /// <summary>
        /// Counts catalog responses with more than one match in CreateMatchedDevicesList; it is
        /// zeroed there, at scan start, and when no device was preselected.
        /// </summary>
        private int _didYouMeanMatchCount = 0;
        DispatcherTimer HubFirmwareUpgradeTimer;
        /// <summary>
        /// Lower-case manufacturer names for which FilterScannedDevice clears
        /// IsShowMoreInfoRequired; the scanned manufacturer is lower-cased before the lookup, so
        /// entries must stay lower case.
        /// </summary>
        private List<string> _devicesWithoutMoreInfo = new List<string> { "lifx", "belkin" };        
        /// <summary>
        /// Global device records of selected devices that have the MultiZone capability;
        /// HandleExactMatch clears and fills it, and those devices get no add operation of their
        /// own.
        /// </summary>
        private ObservableCollection<GlobalDevice> m_MultiZoneDevices = new ObservableCollection<GlobalDevice>();
        List<Device> irDevicesAlreadyMappedAsIpInIPMapView = new List<Device>();
        /// <summary>
        /// Added devices that have ControlViaIp capability and an auto-detected class, walked in
        /// order by CheckForIPDevicesAndAddChannels; the device being handled sits at index
        /// _rokuDeviceCounter - 1.
        /// </summary>
        private List<Device> _ipDevicesList;

        [Inject]
        public IWebContentManager WebContentManager { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        /// <summary>
        /// Used for the catalog search, the global device fetch and the fetch of added devices. The
        /// WebDeviceManager property below, of the same interface, submits the operation bag; both
        /// are injected separately.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// Must be set before HBusCommunicator is first read, because that property builds its
        /// communicator from it once and keeps it.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        [Inject]
        public LoginController LoginController { get; set; }

        /// <summary>
        /// Called once after a successful batch add to create button maps for the account; its last
        /// argument is null and nothing here waits on its result.
        /// </summary>
        [Inject]
        public IUserButtonMappingManagerClient ButtonMappingManagerClient { get; set; }

        /// <summary>
        /// Set only when no device was preselected. It is true when every device left for selection
        /// is a home-control pairing device, which includes an empty list, since All over no items
        /// is true.
        /// </summary>
        public bool IsScannedDevicesListOnlyHasHCPairDevices { get; set; }
        /// <summary>
        /// Progress through _ipDevicesList: it is incremented before each device is started, so it
        /// is one past the current index; only InitializeNecessaryDataStructures resets it to zero.
        /// </summary>
        private int _rokuDeviceCounter = 0;
        /// <summary>
        /// Cache of the first channel reply per speaker capability; later devices with the same
        /// capability are served from it without asking the hub. It is not cleared between scans on
        /// the same instance.
        /// </summary>
        private Dictionary<DeviceCapabilityType, JsonPostResponseEventArgs<RokuFavoriteChannelResult>> SpeakerFavoriteChannel = new Dictionary<DeviceCapabilityType, JsonPostResponseEventArgs<RokuFavoriteChannelResult>>();
        /// <summary>
        /// Capabilities whose channel reply may be cached in SpeakerFavoriteChannel. It is replaced
        /// with an empty list once the channel pass finishes, after which nothing is cached or
        /// replayed on this instance.
        /// </summary>
        List<DeviceCapabilityType> supportedCommonSpeakerFavorite = new List<DeviceCapabilityType> { DeviceCapabilityType.ControlViaSonosHTTPAPI, DeviceCapabilityType.ControlViaHeos };
        /// <summary>
        /// Devices returned after the batch add, passed to NavigateBack when the channel pass ends.
        /// </summary>
        private ObservableCollection<Device> _addedDeviceList = new ObservableCollection<Device>();

        /// <summary>
        /// Overwritten by each operation builder with the current account id, or 0 when the account
        /// or its id is missing.
        /// </summary>
        private AccountId m_AccountId;
        /// <summary>
        /// Flag to check whether IPScan flow triggered by Manual Add device or Not
        /// </summary>
        private bool m_IsManualAddDeviceFlowFlagSet = false;
        /// <summary>
        /// Cleared by InitializeNecessaryDataStructures when the per-session IP scan setting is
        /// enabled for the current account; nothing in this class sets it to true.
        /// </summary>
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
        private ObservableCollection<Device> m_ResponseDeviceList;
        public ObservableCollection<Device> ResponseDeviceList
        {
            get
            {
                return m_ResponseDeviceList;
            }
            set
            {
                this.m_ResponseDeviceList = value;
                RaisePropertyChanged("ResponseDeviceList");
            }
        }

        /// <summary>
        /// One text entry per device whose channels could not be copied to its profiles:
        /// manufacturer, model number and auto-detected name joined by " - ".
        /// </summary>
        private List<string> m_AppsAdditionFailedList = new List<string>();

        public List<string> AppsAdditionFailedList
        {
            get { return m_AppsAdditionFailedList; }
        }

        /// <summary>
        /// Keyed by each operation's ReturnIdAsKey and valued with "manufacturer-model";
        /// AddMultipleDeviceCompleted removes the keys the service returned, so what remains names
        /// devices that were not added. Devices with no catalog response are entered under a fresh
        /// key that no operation carries, so those entries are never removed.
        /// </summary>
        private Dictionary<Guid, string> m_FailedDeviceList = new Dictionary<Guid, string>();
        /// <summary>
        /// Last operation built by HandleExactMatch; each new one is also put into m_OperationBag.
        /// </summary>
        private AddDeviceBySearchResultOperation m_AddDeviceBySearchResultOperation;
        /// <summary>
        /// Catalog result of the device last handled in HandleExactMatch.
        /// </summary>
        private GlobalDevicesSearchResult m_SearchResult;
        private string m_HueUDN = String.Empty;
        private const int maxRetryAttempt = 6;
        private const int maxFWUpgradeTimeOut = 60;        

        /// <summary>
        /// Builds its collection from the dictionary values on each read; no change notification is
        /// raised for it.
        /// </summary>
        public ObservableCollection<string> FailedDeviceList
        {
            get
            {
                return m_FailedDeviceList.Values.ToObservableCollection();
            }
        }

        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// Created on first read from RemoteCommunicator and reused afterwards, so handlers
        /// attached to its events stay attached across scans until removed.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        /// <summary>
        /// Home automation devices in the account that need home-control pairing;
        /// GetScannedResultFromHub rebuilds it only when the account has any home automation
        /// devices.
        /// </summary>
        public ObservableCollection<Device> HCPairingDeviceListInAccount { get; set; }

        private ObservableCollection<UIScannedDevice> m_ScannedDevices;
        public ObservableCollection<UIScannedDevice> ScannedDevices
        {
            get
            {
                return m_ScannedDevices;
            }
            set
            {
                this.m_ScannedDevices = value;
                RaisePropertyChanged("ScannedDevices");
            }
        }

        /// <summary>
        /// Ids of the devices the batch add returned; rebuilt on each completion and used to fetch
        /// the full device records.
        /// </summary>
        private ObservableCollection<DeviceId> m_AddMultipleDeviceCompletedDeviceIds;
        /// <summary>
        /// Scanned devices that got at least one catalog match, plus some without one (see
        /// ProcessUnHandledMatchDevices); used as the selection list when no device was
        /// preselected.
        /// </summary>
        private ObservableCollection<UIScannedDevice> m_scannedDevicesWithMatches;

        private ObservableCollection<UIScannedDevice> m_ScannedDevicesForNetrics;
        /// <summary>
        /// Scanned devices not yet in the account. The catalog search is built from it, and
        /// CreateMatchedDevicesList removes screened-out home automation devices from it.
        /// </summary>
        public ObservableCollection<UIScannedDevice> ScannedDevicesForNetrics
        {
            get
            {
                return m_ScannedDevicesForNetrics;
            }
            set
            {
                this.m_ScannedDevicesForNetrics = value;
                RaisePropertyChanged("ScannedDevicesForNetrics");
            }
        }

        private ObservableCollection<UIScannedDevice> m_InfoList;
        public ObservableCollection<UIScannedDevice> InfoList
        {
            get
            {
                return m_InfoList;
            }
            set
            {
                this.m_InfoList = value;
                RaisePropertyChanged("InfoList");
            }
        }

        private ObservableCollection<UIScannedDevice> m_SelectedScannedDevicesList;
        /// <summary>
        /// Final list of scanned devices to add, after the manufacturer filter; GetGlobalDevices
        /// and HandleExactMatch iterate it.
        /// </summary>
        public ObservableCollection<UIScannedDevice> SelectedScannedDevicesList
        {
            get
            {
                return m_SelectedScannedDevicesList;
            }
            set
            {
                m_SelectedScannedDevicesList = value;
                RaisePropertyChanged("SelectedScannedDevicesList");
            }
        }

        /// <summary>
        /// True once a scan result has been turned into a list, even an empty one; it stays false
        /// on link and hub errors.
        /// </summary>
        private bool m_HasScannedDevicesLoaded;
        public bool HasScannedDevicesLoaded
        {
            get
            {
                return this.m_HasScannedDevicesLoaded;
            }
            set
            {
                this.m_HasScannedDevicesLoaded = value;
                RaisePropertyChanged("HasScannedDevicesLoaded");
            }
        }

        private bool m_NoDevices;
        /// <summary>
        /// Set true when a scan result leaves nothing to offer.
        /// </summary>
        public bool NoDevices
        {
            get
            {
                return this.m_NoDevices;
            }
            set
            {
                if (value && this.HasScannedDevicesLoaded)
                {
                    var match = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
                }
                this.m_NoDevices = value;
                RaisePropertyChanged("NoDevices");
            }
        }

        private ObservableCollection<Device> m_AccountDevices;
        public ObservableCollection<Device> AccountDevices
        {
            get
            {
                return this.m_AccountDevices;
            }
            set
            {
                this.m_AccountDevices = value;
                RaisePropertyChanged("AccountDevices");
            }
        }

        /// <summary>
        /// Operations queued for the single UpdateMultipleAsync call; a new bag is created at each
        /// scan start.
        /// </summary>
        private OperationBag m_OperationBag;
        private Dictionary<string, ObservableCollection<PublicDeviceSearchMatch>> m_MatchedDevicesFromNetrics;
        /// <summary>
        /// Maps a device's model name to its catalog matches; when two scanned devices share a
        /// model name, only the first one's matches are kept.
        /// </summary>
        public Dictionary<string, ObservableCollection<PublicDeviceSearchMatch>> MatchedDevicesFromNetrics
        {
            get
            {
                return m_MatchedDevicesFromNetrics;
            }
            set
            {
                m_MatchedDevicesFromNetrics = value;
                RaisePropertyChanged("MatchedDevicesFromNetrics");
            }
        }
        List<Device> m_devices;
        /// <summary>
        /// Suggested devices built by FillMatchedDevices from a list of catalog matches.
        /// </summary>
        public List<Device> Devices
        {
            get
            {
                return m_devices;
            }
            set
            {
                m_devices = value;
                RaisePropertyChanged("Devices");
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

        /// <summary>
        /// Text lines naming scanned devices without an exact catalog match; a non-empty list is
        /// what triggers the log upload in ProcessUnHandledMatchDevices.
        /// </summary>
        private ObservableCollection<string> NonExactMatchDevicesList;
        /// <summary>
        /// Catalog responses with Found or MultiMatch status from the last search, searched by
        /// GetDeviceSearchResponse, which trims each hit's Matches down to the one entry it
        /// matched.
        /// </summary>
        private ObservableCollection<DeviceSearchResponse> matchedDevicesFromNetrics;
        /// <summary>
        /// Full global device records for the ids collected in GetGlobalDevices; they decide
        /// transports, group names and multi-zone handling.
        /// </summary>
        private ObservableCollection<GlobalDevice> globalDevicesFormatchedDevices;

        /// <summary>
        /// Manufacturers the caller allows, compared ignoring case. A scanned device whose
        /// manufacturer isn't in it never reaches SelectedScannedDevicesList, so an empty list lets
        /// nothing through.
        /// </summary>
        private List<string> FilterManufacturerList { get; set; }

        /// <summary>
        /// Account devices renamed to the name the scan reported; handed out through
        /// IPScanRefreshArgs.RefreshedDevices.
        /// </summary>
        private ObservableCollection<Device> RefreshedDevices { get; set; }

        /// <summary>
        /// Starts the hub query only when a remote is connected and it is the right one. Otherwise
        /// it leads the user to a connect screen, either by raising Navigate directly or through
        /// NavigateToConnectRemoteAndHubInfoView.
        /// </summary>
        private void InitiateHubIPScan()
        {
            if (RemoteCommunicator != null &&
                RemoteCommunicator.ActiveUnit != null &&
                !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                StartHubIPDevicesScan();
            }
            else
            {
                // For TIMA, we are showing overlay-intercept screens instead of the messageBox
                if (GlobalState.Product.HasCapability(SupportedCapability.OverlayIntercept, false))
                {
                    // Set State to indicate that We got here from IPScanManager
                    // Also Raise NavigatetoScreen event for Shell to determine what parent layout to use.
                    IState navigationState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                    navigationState.SetState("temp/NavigatedFromIpScanManager", true);
                    if (Navigate != null)
                    {
                        NavigateEventArgs args = new NavigateEventArgs(string.Empty, "connectRemoteAndHubInfoView", navigationState);
                        Navigate(new object(), args);
                    }
                }
                else
                {
                    // To Display Busy Indicator in case connectRemoteAndHubInfoView is not available in the ipscanprofile
                    UIStateHelper.ShowBusy();
                    NavigateToConnectRemoteAndHubInfoView();
                }
            }

        }

        /// <summary>
        /// Subscribes to the scan result event and asks the hub for its scan results. The handler
        /// removes itself when it runs, so each request needs its own subscription here.
        /// </summary>
        private void StartHubIPDevicesScan()
        {
            // Hot mode is turned off for the query on overlay-intercept products and turned back
            // on in the result handler.
            if (GlobalState.Product.HasCapability(SupportedCapability.OverlayIntercept, false))
            {
                HBusCommunicator.IsRFHotMode = false;
            }

            NoDevices = false;

            // When the remote is busy, the request is deferred through DeferredExecutionManager
            // until CanExecuteDeferredAction returns true; UnHookRemoteEvents cancels any such
            // pending request.
            if (null != RemoteCommunicator.ActiveUnit && !RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                        new NameValuePair { Name = "comment", Value = "IPScanManager:GetHubIPScanResults" });

                HBusCommunicator.OnGetHubIPScanResultsCompleted += HBusCommunicator_OnGetHubIPScanResultsCompleted;
                HBusCommunicator.GetHubIPScanResults();
            }
            else
            {
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                             new NameValuePair { Name = "comment", Value = "IPScanManager: Deferring GetHubIPScanResults" });
                        HBusCommunicator.OnGetHubIPScanResultsCompleted += HBusCommunicator_OnGetHubIPScanResultsCompleted;
                        HBusCommunicator.GetHubIPScanResults();
                    },
                    CanExecuteDeferredAction,
                    2);
            }

        }

        /// <summary>
        /// Sorts the hub's answer by error code. A 200 with data leads to filtering and the catalog
        /// search. No devices found, an empty filtered list or an unknown error end in
        /// NavigateBack. Link, reachability or pairing errors go to the connect view instead.
        /// </summary>
        void HBusCommunicator_OnGetHubIPScanResultsCompleted(object sender, JsonPostResponseEventArgs<HubIPScannedResult> e)
        {
            ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager:HBusCommunicator_OnGetHubIPScanResultsCompleted" });

            HBusCommunicator.IsRFHotMode = true;

            // Removes itself first so that repeated scans don't stack handlers on the shared
            // HBusCommunicator.
            HBusCommunicator.OnGetHubIPScanResultsCompleted -= HBusCommunicator_OnGetHubIPScanResultsCompleted;
            m_HueUDN = String.Empty;
            _isUserAddedDeviceIRCapable = false;

            if (e.ErrorCode == 200 && e.Data != null)
            {
                var scannedList = ConvertType(e.Data);
                // Only a non-empty result is stored and filtered; an empty one leaves
                // ScannedDevicesForNetrics empty and falls to the branches below.
                if (scannedList != null && scannedList.Count > 0)
                {
                    GlobalState.SetValue("martiniWeb/IPList", scannedList);
                    FilterScannedDevice(scannedList);
                }

                var DevicefromRemote = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                // True when the catalog device preselected by the user supports IR; with an empty
                // scan, this lets GetScannedResultFromHub still add that device in IR-only mode.
                bool isSelectedIRCapableDevice = DevicefromRemote != null &&
                    (DevicefromRemote.DeviceCapabilitiesWithPriority != null &&
                        DevicefromRemote.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.ControlViaIr));


                //Verify whether UI khows any supported devices in the hub
                //if yes, proceed with manual adding scenario based on Hub's devices
                if ((ScannedDevicesForNetrics != null && ScannedDevicesForNetrics.Count > 0) ||
                    ((ScannedDevicesForNetrics.Count == 0) && isSelectedIRCapableDevice))
                {
                    // An empty scan plus an IR-capable preselection skips the catalog search. The
                    // two flags set after the call override the ones GetScannedResultFromHub set,
                    // so NoDevices ends up true here.
                    if ((ScannedDevicesForNetrics.Count == 0) && isSelectedIRCapableDevice)
                    {
                        GetScannedResultFromHub();
                        HasScannedDevicesLoaded = true;
                        NoDevices = true;
                    }
                    else
                    {
                        //Get Global devices for the devices found in IP scan
                        GetGlobalExactMatchForModelName(ScannedDevicesForNetrics);
                    }                   
                }
                else
                {
                    HasScannedDevicesLoaded = true;
                    NoDevices = true;
                    NavigateBack();
                }
            }
            else if (e.ErrorCode == HBusErrorCodes.NO_IP_DEVICE_SCANNED)
            {
                ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                    new NameValuePair { Name = "comment", Value = "IPScanManager: No Devices Found in the scan" });

                var DevicefromRemote = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");

                // Here the IR flag also needs a preselected match stored under
                // /martiniWeb/SelectedDeviceMatch, not only the global device record.
                _isUserAddedDeviceIRCapable = (GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") != null &&
                    (DevicefromRemote != null && (DevicefromRemote.DeviceCapabilitiesWithPriority != null &&
                        DevicefromRemote.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.ControlViaIr))));



                //For TIMA flow, we will show the list of Devices attached to the hub that the IP Scan failed to detect
                //From that list, user can select the desired Device, but will get a warning saying that the command will be one-way.
                //We wont key off user-selection but will try to create the IP device using the IR-only mode.
                HasScannedDevicesLoaded = true;
                NoDevices = true;
                NavigateBack();
            }
            else if (e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT ||
                e.ErrorCode == HBusErrorCodes.UNREACHABLE_HUB ||
                e.ErrorCode == HBusErrorCodes.NO_PAIRING ||
                e.ErrorCode == HBusErrorCodes.INVALID_PAIRING)
            {
                ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: LinkLoss bw remote & hub / Hub Unreachable / No pairing between remote & hub" },
                                     new NameValuePair { Name = "log", Value = "Navigating to ConnectRemoteAndHubInfoView" });

                // Left false because no result list was built.
                HasScannedDevicesLoaded = false;

                NavigateToConnectRemoteAndHubInfoView();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.IPScanActivity, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: Problem in scanning devices in the wifi" });
                HasScannedDevicesLoaded = false;
                UIStateHelper.HideBusy();
                NavigateBack();
            }
        }

        /// <summary>
        /// Marks each scanned device's UI flags, renames matching account devices, and puts into
        /// ScannedDevicesForNetrics only scanned devices that the account doesn't already hold.
        /// </summary>
        private void FilterScannedDevice(ObservableCollection<UIScannedDevice> ipDevicesfromHub)
        {
            List<Device> ipDevicesfromAccount = new List<Device>();
            List<Device> hubDevicesFromAccount = new List<Device>();
            // Account devices with a non-empty auto-detected USN are the ones earlier scans added;
            // they are renamed from the scan before filtering.
            ipDevicesfromAccount = GlobalState.Account.Devices.Where(dev => dev.AutoDetectedDevice != null && !String.IsNullOrEmpty(dev.AutoDetectedDevice.USN)).ToList();
            UpdateIPDevicesInAccount(ipDevicesfromAccount, ipDevicesfromHub);

            // Home automation devices are matched by Udn against the scanned Usn, as a second
            // place where a device may already exist.
            hubDevicesFromAccount = GlobalState.HomeAutomationDevices.Where(dev => !String.IsNullOrEmpty(dev.Udn)).ToList();

            // These two projections set flags on each scanned device in place and rebuild the
            // collection: every device starts unchecked, and IsShowMoreInfoRequired is false only
            // for the manufacturers in _devicesWithoutMoreInfo. Manufacturer must not be null.
            ipDevicesfromHub = ipDevicesfromHub.Select(a => { a.IsItemChecked = false; return a; }).ToObservableCollection();
            // To check is there any device which needs to show More Info
            ipDevicesfromHub = ipDevicesfromHub.Select(a => { a.IsShowMoreInfoRequired = !_devicesWithoutMoreInfo.Contains(a.Manufacturer.ToLower()); return a; }).ToObservableCollection();

            // With no auto-detected account devices, the whole scan replaces
            // ScannedDevicesForNetrics, and the home automation comparison is skipped in this
            // case.
            if (ipDevicesfromAccount.Count == 0)
            {
                ScannedDevicesForNetrics = ipDevicesfromHub;
                return;
            }

            _foundinHubandAccount = false;
            // Example: the scan returns Usn u1, u2 and u3, the account has an auto-detected device
            // with USN u1 and a home automation device with Udn u3, so only u2 is appended. A
            // scanned device with a null Usn matches nothing and is appended.
            foreach (UIScannedDevice deviceFromHub in ipDevicesfromHub)
            {
                foreach (Device deviceFromAccount in ipDevicesfromAccount)
                {
                    if (deviceFromHub.Usn != null && deviceFromHub.Usn.Equals(deviceFromAccount.AutoDetectedDevice.USN))//Compare Devices from hub to the devices from account
                    {
                        _foundinHubandAccount = true;
                        break;
                    }
                }
                if (!_foundinHubandAccount)
                {
                    foreach (Device devicefromHubAccount in hubDevicesFromAccount)
                    {
                        if (deviceFromHub.Usn != null && devicefromHubAccount.Udn != null && deviceFromHub.Usn.Equals(devicefromHubAccount.Udn))//Compare Devices from hub to the devices from account
                        {
                            _foundinHubandAccount = true;
                            break;
                        }
                    }
                }
                if (!_foundinHubandAccount)
                {
                    ScannedDevicesForNetrics.Add(deviceFromHub);
                }
                else
                {
                    _foundinHubandAccount = false;
                }
            }

        }

        /// <summary>
        /// Renames account devices to the scanned friendly name when the USN matches and the names
        /// differ, but only for manufacturers in FilterManufacturerList; each renamed device is
        /// recorded in RefreshedDevices. No service call is made here for the rename.
        /// </summary>
        private void UpdateIPDevicesInAccount(List<Device> ipDevicesfromAccount, ObservableCollection<UIScannedDevice> ipDevicesfromHub)
        {
            //Updating the device name of the ip devices attached to the Hub in account
            if (ipDevicesfromAccount.Count > 0)
            {
                foreach (var devFromAccount in ipDevicesfromAccount.Where(FilterDevice).ToList())
                {
                    string accountDeviceUsn = devFromAccount.AutoDetectedDevice != null ? devFromAccount.AutoDetectedDevice.USN : string.Empty;
                    var deviceFromScan = ipDevicesfromHub.FirstOrDefault(d => (d.Usn != null) && (d.Usn.Equals(accountDeviceUsn)));
                    if (deviceFromScan != null && devFromAccount.Name != deviceFromScan.FriendlyName)
                    {
                        devFromAccount.Name = deviceFromScan.FriendlyName;
                        RefreshedDevices.Add(devFromAccount);
                    }
                }
            }
        }

        /// <summary>
        /// Sends one catalog search request for all remaining scanned devices; for a null or empty
        /// list it returns without a request, so no callback follows.
        /// </summary>
        private void GetGlobalExactMatchForModelName(ObservableCollection<UIScannedDevice> ipDevicesFromHub)
        {
            if (ipDevicesFromHub == null || ipDevicesFromHub.Count <= 0)
            {
                return;
            }

            // Cleared before the search; SearchIPScanDevices_Completed then replaces it with the
            // filtered responses.
            matchedDevicesFromNetrics.Clear();
            DeviceManager.SearchIPScanDevicesAsync(CreateDeviceRequest(ipDevicesFromHub), SearchIPScanDevices_Completed, null);
        }

        /// <summary>
        /// Gives each request a fresh GUID and stamps the same value on the scanned device's
        /// RequestId. The responses carry that id back, which is how GetUIScannedDevice and
        /// ProcessUnHandledMatchDevices find the scanned device for a response.
        /// </summary>
        private ObservableCollection<IPScanDeviceSearchRequest> CreateDeviceRequest(ObservableCollection<UIScannedDevice> ipDevicesFromHub)
        {
            var deviceRequestList = new ObservableCollection<IPScanDeviceSearchRequest>();
            string id = null;

            foreach (var uiScannedDevice in ipDevicesFromHub)
            {
                id = Guid.NewGuid().ToString();

                deviceRequestList.Add(new IPScanDeviceSearchRequest
                {
                    Manufacturer = uiScannedDevice.Manufacturer,
                    ModelNumber = uiScannedDevice.ModelNumber,
                    ModelName = uiScannedDevice.ModelName,
                    Usn = uiScannedDevice.Usn,
                    DeviceClass = uiScannedDevice.DeviceClass,
                    FriendlyName = uiScannedDevice.FriendlyName,
                    IpAddress = uiScannedDevice.IpAddress,
                    SerialNumber = uiScannedDevice.SerialNumber,
                    ServiceType = uiScannedDevice.ServiceType,
                    Id = id

                });
                uiScannedDevice.RequestId = id;

            }

            return deviceRequestList;
        }

        /// <summary>
        /// A MultiMatch response goes to both lists below: it is offered as a match and also logged
        /// as not exact. Example: responses Found, MultiMatch and NotFound give two entries to each
        /// call. The order matters, since both calls write m_scannedDevicesWithMatches, which
        /// GetScannedResultFromHub then reads. Any search error navigates back.
        /// </summary>
        private void SearchIPScanDevices_Completed(ObservableCollection<DeviceSearchResponse> searchResult, ResponseData responseData)
        {
            if (responseData.Error == null && searchResult != null)
            {
                CreateMatchedDevicesList(searchResult.Where(d => d.GlobalDeviceSearchResult != null && (d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.Found || d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.MultiMatch)).ToObservableCollection());
                ProcessUnHandledMatchDevices(searchResult.Where(d => d.GlobalDeviceSearchResult != null && (d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.MultiMatch || d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.NotFound)).ToObservableCollection());
                GetScannedResultFromHub();
            }
            else
            {
                NavigateBack();
            }
        }

        /// <summary>
        /// Pairs each matched response with its scanned device, screens out some home automation
        /// devices, copies a single match's name data onto the device, and builds
        /// MatchedDevicesFromNetrics.
        /// </summary>
        private void CreateMatchedDevicesList(ObservableCollection<DeviceSearchResponse> matchedDevices)
        {
            matchedDevicesFromNetrics = matchedDevices;
            _didYouMeanMatchCount = 0;
            Dictionary<string, ObservableCollection<PublicDeviceSearchMatch>> matchedList = new Dictionary<string, ObservableCollection<PublicDeviceSearchMatch>>();
            // Working list passed to GetUIScannedDevice, which removes each device it resolves by
            // Usn.
            ObservableCollection<UIScannedDevice> uiScannedDevices = ScannedDevicesForNetrics.ToObservableCollection();

            foreach (DeviceSearchResponse resp in matchedDevices)
            {
                UIScannedDevice device = GetUIScannedDevice(ScannedDevicesForNetrics, uiScannedDevices, resp.Id);
                //Remove Suggested Devices which are part of Blacklist Devices
                try
                {
                    // The first match's device type drives the screening; with no matches it is
                    // NotSet.
                    DeviceType deviceType = resp.GlobalDeviceSearchResult != null &&
                                        resp.GlobalDeviceSearchResult.Matches.Count > 0 ?
                                        resp.GlobalDeviceSearchResult.Matches[0].DeviceType : DeviceType.NotSet;

                    // Only home automation devices whose first match is a WifiLight or Water
                    // device are screened. A device removed here is set to null, so it gets no
                    // entry below.
                    if (GlobalState.IsHomeAutomationDevice(new Device
                    {
                        Manufacturer = device.Manufacturer.ToLower(),
                        ModelNumber = device.ModelName.ToLower(),
                        DeviceType = deviceType
                    }))
                    {
                        if (resp.GlobalDeviceSearchResult.Matches[0].DeviceType == DeviceType.WifiLight || (resp.GlobalDeviceSearchResult.Matches[0].DeviceType == DeviceType.Water))
                        {
                            if (device != null)
                            {
                                // A blocked or non-supported home automation device is removed
                                // outright.
                                if (GlobalState.IsBlockedHomeControlDevice(new Device
                                {
                                    Manufacturer = device.Manufacturer.ToLower(),
                                    ModelNumber = device.ModelName.ToLower(),
                                    DeviceType = deviceType
                                }, true))
                                {
                                    ScannedDevicesForNetrics.Remove(device);
                                    device = null;
                                }
                                else if (GlobalState.IsNonSupportedHomeAutomationDevice(new Device
                                {
                                    Manufacturer = device.Manufacturer.ToLower(),
                                    ModelNumber = device.ModelName.ToLower(),
                                    DeviceType = deviceType
                                }))
                                {
                                    ScannedDevicesForNetrics.Remove(device);
                                    device = null;
                                }
                                // Don't blacklist Already added devices
                                else if (GlobalState.IsHomeAutomationDevice(new Device
                                {
                                    Manufacturer = device.Manufacturer.ToLower(),
                                    ModelNumber = device.ModelName.ToLower(),
                                    DeviceType = deviceType
                                }))
                                {
                                    Device dev = new Device
                                    {
                                        Manufacturer = device.Manufacturer.ToLower(),
                                        ModelNumber = device.ModelName.ToLower(),
                                        DeviceType = deviceType
                                    };
                                    // Otherwise the device is removed when the account's home
                                    // automation devices already include one of the same family,
                                    // as judged by the six GlobalState family checks.
                                    if ((GlobalState.IsHueDevice(dev) &&
                                        GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsHueDevice(d))) ||
                                        (GlobalState.IsLutronDevice(dev) &&
                                        GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsLutronDevice(d))) ||
                                         (GlobalState.IsLifxDevice(dev) &&
                                        GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsLifxDevice(d))) ||
                                         (GlobalState.IsQiviconDevice(dev) &&
                                        GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsQiviconDevice(d))) ||
                                        (GlobalState.IsHunterDouglasDevice(dev) &&
                                        GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsHunterDouglasDevice(d))) ||
                                        (GlobalState.IsWeMoDevice(dev) &&
                                        GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsWeMoDevice(d))))
                                    {
                                        ScannedDevicesForNetrics.Remove(device);
                                        device = null;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }

                // Any exception in the screening block is ignored and the device keeps its current
                // value, so it goes on to matching as if it had passed.
                if (device != null && resp.GlobalDeviceSearchResult != null && resp.GlobalDeviceSearchResult.Matches.Count != 0)
                {
                    // With exactly one match, the scanned device takes the catalog's manufacturer
                    // and model name. This runs before the dictionary entry below, so the key is
                    // the catalog model name. Example: scanned model "A1" with single match model
                    // "A-One" is keyed "A-One".
                    if (resp.GlobalDeviceSearchResult.Matches.Count == 1)
                    {
                        device.Manufacturer = resp.GlobalDeviceSearchResult.Matches[0].Manufacturer;
                        device.ModelName = resp.GlobalDeviceSearchResult.Matches[0].DeviceModel;
                        if(resp.GlobalDeviceSearchResult.Matches[0].DeviceType == DeviceType.CD) 
                        {
                            device.DeviceTypeFromNetrics = DeviceType.CD.ToString();   
                        }                  
                    }

                    if (resp.GlobalDeviceSearchResult.Matches.Count > 1)
                    {
                        _didYouMeanMatchCount++;
                    }

                    // The Contains check stops a device from being listed twice when more than one
                    // response points to it.
                    if (!m_scannedDevicesWithMatches.Contains(device))
                    {
                        m_scannedDevicesWithMatches.Add(device);
                    }

                    if (!matchedList.ContainsKey(device.ModelName))
                    {
                        matchedList.Add(device.ModelName, resp.GlobalDeviceSearchResult.Matches);
                    }
                }
            }
            MatchedDevicesFromNetrics = matchedList;
        }

        /// <summary>
        /// Logs every scanned device whose response was MultiMatch or NotFound, both through
        /// ClientSideLogger and as a queued log entry, then uploads the queued entries in one call.
        /// </summary>
        private void ProcessUnHandledMatchDevices(ObservableCollection<DeviceSearchResponse> nonExactMatchedDevices)
        {
            if (nonExactMatchedDevices == null ||
                nonExactMatchedDevices.Count() == 0)
            {
                return;
            }

            if (serviceLogData == null)
            {
                serviceLogData = new ObservableCollection<ClientSideLogEntry>();
            }

            foreach (DeviceSearchResponse nonMatchedDevice in nonExactMatchedDevices)
            {
                if (ScannedDevicesForNetrics != null)
                {
                    var device = ScannedDevicesForNetrics.FirstOrDefault(d => d.RequestId == nonMatchedDevice.Id);
                    if (device != null)
                    {

                        // Devices of the two manufacturers named here join
                        // m_scannedDevicesWithMatches even without an exact match, so they can
                        // still be offered when no device was preselected.
                        if (device.Manufacturer.Equals("Roku")
                            || (device.Manufacturer.Equals("Sonos") && !m_scannedDevicesWithMatches.Contains(device)))
                        {
                            m_scannedDevicesWithMatches.Add(device);
                        }
                        string noMatchFound = "Manufacturer - " + device.Manufacturer + ", Model - " + device.ModelName;

                        //For logging purpose
                        ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                             new NameValuePair { Name = "comment", Value = "IPScanManager - ProcessUnHandledMatch" },
                                             new NameValuePair { Name = "log", Value = "NonExactMatchDeviceFromNetrics : " + noMatchFound });

                        NonExactMatchDevicesList.Add(noMatchFound);

                        StringBuilder logBuilder = new StringBuilder();
                        logBuilder.Append("NonExactMatchDeviceFromNetrics: ");
                        logBuilder.Append(noMatchFound);
                        logBuilder.Append(", FriendlyName - ");
                        logBuilder.Append(device.FriendlyName);
                        logBuilder.Append(", DeviceClass - ");
                        logBuilder.Append(device.DeviceClass);

                        Dictionary<string, string> logs = new Dictionary<string, string>();
                        logs.Add("Log", logBuilder.ToString());
                        ClientSideLogEntry clientside = new ClientSideLogEntry
                        {
                            Parameters = logs,
                            UserEventType = UserEventType.ConsoleInitiated,
                            UserSubType = SubType.Info,
                            UserTargetOperation = TargetOperation.Invalid,
                            UserTargetType = TargetType.None
                        };

                        serviceLogData.Add(clientside);
                    }
                }
                else
                {
                    //For logging purpose
                    ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - ProcessUnHandledMatch" });
                }
            }

            // The upload is tried only when at least one device was logged; any exception from it
            // is ignored.
            if (NonExactMatchDevicesList != null && NonExactMatchDevicesList.Count > 0)
            {
                try
                {
                    WebUserAccountDirector.CustomSubmitUserDataLogs(LogType.IPScan, serviceLogData);
                }
                catch { }
            }
        }

        /// <summary>
        /// Chooses the devices to offer: with a preselected catalog device, only scanned devices of
        /// that device; otherwise all devices with matches. It then applies the manufacturer filter
        /// and either fetches global device records or navigates back.
        /// </summary>
        private void GetScannedResultFromHub()
        {
            var selectedMatchFromNetrics = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");

            //Don't Show Suggested Lists for SONOS and ROKU
            ObservableCollection<UIScannedDevice> filteredScannedList = new ObservableCollection<UIScannedDevice>();

            if (selectedMatchFromNetrics != null)
            {
                string manufacturerName = selectedMatchFromNetrics.Manufacturer;
                string modelName = selectedMatchFromNetrics.DeviceModel;

                //Facility to add devices manually with IP Scan
                //As there is a problem with Model-Number in the Scanned  devices in SONOS, ROKU
                //Showing the results just based on the selected manufacturer
                string mfdWithModel = manufacturerName + modelName;
                // The check runs on manufacturer and model joined and lower-cased, so a model text
                // containing either name also selects the manufacturer-only filter. The equality
                // tests on Manufacturer and ModelName that follow are case-sensitive.
                if (!String.IsNullOrEmpty(manufacturerName) &&
                    (mfdWithModel.ToLower().Contains("Sonos".ToLower()) ||
                        mfdWithModel.ToLower().Contains("Roku".ToLower()))
                    )
                {
                    filteredScannedList = ScannedDevicesForNetrics.Where(a => a.Manufacturer.Equals(manufacturerName)).ToObservableCollection();
                }
                else
                {
                    filteredScannedList = ScannedDevicesForNetrics.Where(a => a.Manufacturer.Equals(manufacturerName) && a.ModelName.Equals(modelName)).ToObservableCollection();
                }

                GlobalDevice DevicefromRemote = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");

                // If the scan holds nothing for the preselected device but that device supports
                // IR, the IR flag is set so the device is still added.
                if (DevicefromRemote != null &&
                    (DevicefromRemote.DeviceCapabilitiesWithPriority != null &&
                        DevicefromRemote.DeviceCapabilitiesWithPriority.Any(capability =>
                            capability.DeviceCapability == Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.ControlViaIr)) &&
                    (filteredScannedList != null && filteredScannedList.Count() == 0))
                {
                    _isUserAddedDeviceIRCapable = true;
                }
            }
            else
            {
                // With no preselection, all devices with catalog matches are offered and
                // _didYouMeanMatchCount is reset.
                filteredScannedList = m_scannedDevicesWithMatches;
                _didYouMeanMatchCount = 0;
            }

            if (GlobalState.HomeAutomationDevices != null && GlobalState.HomeAutomationDevices.Count > 0)
            {
                HCPairingDeviceListInAccount = new ObservableCollection<Device>(GlobalState.HomeAutomationDevices.Where(d => GlobalState.IsHCPairingDevice(d)));
            }

            if (null == selectedMatchFromNetrics)
            {
                // Lower-cased names with a forced WifiLight type are checked, the same probe
                // HandleExactMatch uses for pairing devices.
                IsScannedDevicesListOnlyHasHCPairDevices = filteredScannedList.All(item => GlobalState.IsHCPairingDevice(new Device { Manufacturer = item.Manufacturer.ToLower(), ModelNumber = item.ModelName.ToLower(), DeviceType = DeviceType.WifiLight }));
            }


            HasScannedDevicesLoaded = true;
            if (filteredScannedList != null)
            {
                // NoDevices reflects the list before the manufacturer filter below, so it can be
                // false even when nothing passes that filter.
                NoDevices = filteredScannedList.Count == 0 ? true : false;
            }
            else
            {
                NoDevices = false;
            }
                      

            SelectedScannedDevicesList = filteredScannedList.Where(FilterUIScannedDevice).ToObservableCollection();
            //IP Scan navigation is different in non touch mode
            if (SelectedScannedDevicesList.Count > 0 || _isUserAddedDeviceIRCapable)
            {                

                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.None, SubType.Info,
                                new NameValuePair { Name = "comment", Value = "IPScanManager: New Sonos Found In Network. Proceeding to GetGlobalDevices Call" });

                GetGlobalDevices();


            }
            else
            {
                NavigateBack(true, null);
            }
        }

        /// <summary>
        /// Case-insensitive membership test of the device's manufacturer in FilterManufacturerList;
        /// it returns false for a null list.
        /// </summary>
        private bool FilterUIScannedDevice(UIScannedDevice uiScannedDevice)
        {
            bool isFilteredDevice = false;

            if (FilterManufacturerList == null)
            {
                return isFilteredDevice;
            }

            foreach (string manufacturerName in FilterManufacturerList)
            {
                if (string.Equals(manufacturerName, uiScannedDevice.Manufacturer, StringComparison.OrdinalIgnoreCase))
                {
                    isFilteredDevice = true;
                    break;
                }
            }

            return isFilteredDevice;
        }

        /// <summary>
        /// Same test as FilterUIScannedDevice, applied to account devices in
        /// UpdateIPDevicesInAccount.
        /// </summary>
        private bool FilterDevice(Device device)
        {
            bool isFilteredDevice = false;

            if (FilterManufacturerList == null)
            {
                return isFilteredDevice;
            }

            foreach (string manufacturerName in FilterManufacturerList)
            {
                if (string.Equals(manufacturerName, device.Manufacturer, StringComparison.OrdinalIgnoreCase))
                {
                    isFilteredDevice = true;
                    break;
                }
            }

            return isFilteredDevice;
        }

        /// <summary>
        /// Collects the distinct global device ids of the first catalog match for each selected
        /// device and requests their full records. Home-control pairing and open-auth devices are
        /// left out of the request.
        /// </summary>
        private void GetGlobalDevices()
        {
            //IP web app keeps adding Sonos play1
            if (!_isUserAddedDeviceIRCapable && (null == SelectedScannedDevicesList || SelectedScannedDevicesList.Count <= 0))
            {
                return;
            }
            UIStateHelper.ShowBusy();
            ClientSideLogger.Log(TargetOperation.DeviceAddInVerifyView, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request, new NameValuePair { Name = "comment", Value = "IPScanManager: GetGlobalDevicesAsync" });

            ObservableCollection<long> uniqueGlobalDeviceIds = new ObservableCollection<long>();

            foreach (UIScannedDevice ipScannedDevice in SelectedScannedDevicesList)
            {
                // Philips Hue Cannot be added as an IP Device - We need to proceed with Hue Disambiguation process        
                if (!GlobalState.IsHCPairingDevice(new Device { Manufacturer = ipScannedDevice.Manufacturer.ToLower(), ModelNumber = ipScannedDevice.ModelName.ToLower() }))
                {
                    if (!GlobalState.IsHCOpenAuthDevice(new Device { Manufacturer = ipScannedDevice.Manufacturer.ToLower(), ModelNumber = ipScannedDevice.ModelName.ToLower() }))
                    {
                        // GetDeviceSearchResponse also trims the found response's Matches to the
                        // one entry equal to this device's manufacturer and model, so Matches[0]
                        // below is that entry.
                        var deviceSearchResponse = GetDeviceSearchResponse(ipScannedDevice, matchedDevicesFromNetrics);
                        if (deviceSearchResponse != null && deviceSearchResponse.GlobalDeviceSearchResult != null)
                        {
                            GlobalDevicesSearchResult searchResult = deviceSearchResponse.GlobalDeviceSearchResult;
                            long deviceId = searchResult.Matches != null && searchResult.Matches.Count > 0 ?
                                                 Convert.ToInt64(searchResult.Matches[0].Id.Value) : 0;

                            // Example: selected devices whose first matches have ids 7, 7 and 0
                            // give the list [7]; 0 is the value used when there is no match, and
                            // it is never requested.
                            if (!uniqueGlobalDeviceIds.Contains(deviceId) && deviceId > 0)
                            {
                                uniqueGlobalDeviceIds.Add(Convert.ToInt64(searchResult.Matches[0].Id.Value));
                            }
                        }
                    }
                }
            }

            // With the IR flag set, the preselected device's own global id is added if it is
            // positive and not already present.
            if (_isUserAddedDeviceIRCapable)
            {
                var selectedMatchCompleteDetails = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                if (selectedMatchCompleteDetails != null && !uniqueGlobalDeviceIds.Contains(selectedMatchCompleteDetails.Id) && selectedMatchCompleteDetails.Id > 0)
                {
                    uniqueGlobalDeviceIds.Add(selectedMatchCompleteDetails.Id);
                }
            }

            // Cleared before the request so that HandleExactMatch never reads records from an
            // earlier run; on success the callback replaces it.
            globalDevicesFormatchedDevices.Clear();

            DeviceManager.GetGlobalDevicesAsync(uniqueGlobalDeviceIds, GetGlobalDevicesAsync_Completed, null);
        }

        private void GetGlobalDevicesAsync_Completed(ObservableCollection<GlobalDevice> searchResult, ResponseData responseData)
        {
            if (responseData.Error == null)
            {
                globalDevicesFormatchedDevices = searchResult;
                ClientSideLogger.Log(TargetOperation.DeviceAddInVerifyView, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response, new NameValuePair { Name = "comment", Value = "IPScanManager: GetGlobalDevicesAsync_Completed" });
                HandleExactMatch();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceAddInVerifyView, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request, new NameValuePair { Name = "comment", Value = "IPScanManager: GetGlobalDevicesAsync_Completed Failed" });
                NavigateBack();
            }
        }

        /// <summary>
        /// Public, but relies on SelectedScannedDevicesList, matchedDevicesFromNetrics,
        /// globalDevicesFormatchedDevices and m_OperationBag as filled by the steps before it. For
        /// each selected device it adds an operation to m_OperationBag or records why not, then
        /// submits the bag in one UpdateMultipleAsync call.
        /// </summary>
        public void HandleExactMatch()
        {
            UIScannedDevice verifiedScannedDevice = null;
            m_HueUDN = String.Empty;
            List<Device> hCPairingDeviceFromDeviceCollection = new List<Device>();
            m_MultiZoneDevices.Clear();

            //IP web app deletes Heos devices
            foreach (UIScannedDevice ipScannedDevice in SelectedScannedDevicesList)
            {
                if (!GlobalState.IsHCPairingDevice(new Device { Manufacturer = ipScannedDevice.Manufacturer.ToLower(), ModelNumber = ipScannedDevice.ModelName.ToLower(), DeviceType = DeviceType.WifiLight }))
                {
                    if (!GlobalState.IsHCOpenAuthDevice(new Device { Manufacturer = ipScannedDevice.Manufacturer.ToLower(), ModelNumber = ipScannedDevice.ModelName.ToLower(), DeviceType = DeviceType.WifiLight }))
                    {
                        // The last device processed is kept for the IR step below, which uses its
                        // scanned details for the extra operation; it stays null if every device
                        // was skipped.
                        verifiedScannedDevice = ipScannedDevice;
                        var deviceSearchResponse = GetDeviceSearchResponse(ipScannedDevice, matchedDevicesFromNetrics);

                        //CSCvv87440 If its a multi-zone device and from a multi-zone supported product, retain global device as device object
                        //later we will use the Id of the global device object (device.parentDevice.Id) to update MultiZone Capability in Device objects
                        //by comparing the GlobalDevice.Id from API Call
                        if (GlobalState.IsProductSupportsMultiZone && globalDevicesFormatchedDevices != null && deviceSearchResponse != null &&
                            deviceSearchResponse.GlobalDeviceSearchResult != null && deviceSearchResponse.GlobalDeviceSearchResult.Matches != null)
                        {
                            var matchedDevice = deviceSearchResponse.GlobalDeviceSearchResult.Matches.FirstOrDefault();
                            if (matchedDevice != null && matchedDevice.Id != null && matchedDevice.Id.Value != null)
                            {
                                long globalDeviceId;
                                if (long.TryParse(matchedDevice.Id.Value.ToString(), out globalDeviceId))
                                {
                                    //Find the GlobalDevice
                                    var matchedGlobalDevice = globalDevicesFormatchedDevices.FirstOrDefault(dev => dev.Id == globalDeviceId);
                                    if (matchedGlobalDevice != null && matchedGlobalDevice.DeviceCapabilitiesWithPriority != null)
                                    {
                                        var matchedAvrCapability = matchedGlobalDevice.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.MultiZone);
                                        // A multi-zone match is kept in m_MultiZoneDevices and the
                                        // loop moves to the next device, so no add operation is
                                        // created for it here.
                                        if (matchedAvrCapability)
                                        {
                                            m_MultiZoneDevices.Add(matchedGlobalDevice);
                                            continue; //GlobalDevice added to m_MultiZoneDevices List so Dont AddIP device to IPScan cloud as we would be doing Auto add later through AVRMultriZone detection process
                                        }
                                    }
                                }
                            }
                        }

                        // No catalog response for this device. Names containing either of the two
                        // words checked first are queued for home-control pairing. The two
                        // manufacturer names checked next get a generic IP device from a fixed
                        // catalog entry. Anything else is only recorded as failed.
                        if (deviceSearchResponse == null)
                        {
                            var deviceMfdModel = ipScannedDevice.Manufacturer + " " + ipScannedDevice.ModelName;
                            if (deviceMfdModel.Contains("Joey") || deviceMfdModel.Contains("Hopper"))
                            {
                                hCPairingDeviceFromDeviceCollection.Add(new Device { Manufacturer = ipScannedDevice.Manufacturer, ModelNumber = ipScannedDevice.ModelName, AutoDetectedDevice = GetAutoDetectedDeviceProperties(ipScannedDevice) });
                            }
                            //To Cover Roku & Sonos suggestions for TIMA
                            if (deviceMfdModel.Contains("Sonos") || deviceMfdModel.Contains("Roku"))
                            {

                                // The catalog id, type and names for these two entries are fixed
                                // in code rather than taken from a search.
                                PublicDeviceSearchMatch match = deviceMfdModel.Contains("Sonos") ?
                                        CreatePublicDeviceSearchMatch(DeviceType.AVPlayer, 260108, "Sonos", "Player", "Sonos Player") :
                                        CreatePublicDeviceSearchMatch(DeviceType.CableSatellite, 260109, "Roku", "Player", "Roku Streaming Player");

                                m_OperationBag.Items.Add(CreateGenericIpDevice(ipScannedDevice, match));
                            }
                            else
                            {
                                // Recorded under a key that no operation carries, so
                                // AddMultipleDeviceCompleted never removes it.
                                m_FailedDeviceList.Add(Guid.NewGuid(), deviceMfdModel); 
                            }
                        }
                        else
                        {
                            var searchResult = deviceSearchResponse.GlobalDeviceSearchResult;
                            m_SearchResult = searchResult;
                            if (m_SearchResult != null)
                            {
                                //Pick the first result for Hub and OBM but not Remote
                                var device = new Device { Manufacturer = ipScannedDevice.Manufacturer, ModelNumber = ipScannedDevice.ModelName };


                                m_HueUDN = string.Empty;

                                // CreateAddDeviceBySearchResultOperation also registers this
                                // operation's key in m_FailedDeviceList until the service confirms
                                // it.
                                m_AddDeviceBySearchResultOperation = CreateAddDeviceBySearchResultOperation(deviceSearchResponse, ipScannedDevice);

                                m_OperationBag.Items.Add(m_AddDeviceBySearchResultOperation);


                                // A device can get both an add operation and a pairing entry.
                                if (GlobalState.IsDishHopper(device) || GlobalState.IsDishJoey(device))
                                {
                                    hCPairingDeviceFromDeviceCollection.Add(new Device { Manufacturer = ipScannedDevice.Manufacturer, ModelNumber = ipScannedDevice.ModelName, AutoDetectedDevice = GetAutoDetectedDeviceProperties(ipScannedDevice) });
                                }
                            }
                        }
                    }
                }
            }

            // IR step: a response is built from the preselected match alone and added as an
            // IR-only operation, with scanned details taken from verifiedScannedDevice when there
            // is one.
            if (_isUserAddedDeviceIRCapable)
            {
                PublicDeviceSearchMatch selectedPublicDevice = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");

                var selectedPublicDeviceMatchList = new ObservableCollection<PublicDeviceSearchMatch>();
                selectedPublicDeviceMatchList.Add(selectedPublicDevice);

                var deviceSearchResponse = new DeviceSearchResponse
                {
                    GlobalDeviceSearchResult = new GlobalDevicesSearchResult
                    {
                        Matches = selectedPublicDeviceMatchList
                    },
                    Manufacturer = selectedPublicDevice.Manufacturer,
                    ModelNumber = selectedPublicDevice.DeviceModel
                };



                m_AddDeviceBySearchResultOperation = CreateAddDeviceBySearchResultOperation(deviceSearchResponse, verifiedScannedDevice, _isUserAddedDeviceIRCapable);

                m_OperationBag.Items.Add(m_AddDeviceBySearchResultOperation);
            }

            // Submits when the bag holds any operation or the IR flag is set; with neither, the
            // busy indicator shown in GetGlobalDevices is hidden and the flow returns.
            if ((m_OperationBag != null && m_OperationBag.Items.Count > 0) ||
                _isUserAddedDeviceIRCapable)
            {
                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info, new NameValuePair { Name = "comment", Value = "IPScanManager: - HandleExactMatch : UpdateMultipleAsync" });
                // Home Control(Hue, Lutron)- To set up backdoor for Hubless flow and IP scan devices.
                if (hCPairingDeviceFromDeviceCollection != null && hCPairingDeviceFromDeviceCollection.Count > 0)
                {
                    // The pairing list and its first device are published to global state under
                    // these keys; nothing in this class reads them back.
                    GlobalState.SetValue("martiniweb/scannedHEPairDevices", hCPairingDeviceFromDeviceCollection);
                    GlobalState.SetValue("/temp/addDevice", hCPairingDeviceFromDeviceCollection.FirstOrDefault());
                }
                // Cleared here, before the call, so a later HandleExactMatch on this instance
                // starts without the IR step.
                _isUserAddedDeviceIRCapable = false;
                WebDeviceManager.UpdateMultipleAsync(m_OperationBag, AddMultipleDeviceCompleted, new HarmonyWebUserState(null, null));
            }
            else
            {
                UIStateHelper.HideBusy();
                NavigateBack();
            }
        }

        /// <summary>
        /// On error it logs and navigates back; the failed-device log upload is attempted only when
        /// m_FailedDeviceList is non-empty, and any exception from it is ignored.
        /// </summary>
        protected void AddMultipleDeviceCompleted(Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            m_AddMultipleDeviceCompletedDeviceIds = new ObservableCollection<DeviceId>();

            if (response != null && response.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - AddMultipleDeviceCompleted - Error occured" });

                //Added Log for Failed devices in Device Add
                if (m_FailedDeviceList.Count > 0)
                {
                    UIStateHelper.HideBusy();
                    try
                    {
                        WebUserAccountDirector.SubmitUserDataLogs(LogType.CreateAddUserOperations);
                    }
                    catch { }
                }
                NavigateBack();
            }
            else
            {

                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - AddMultipleDeviceCompleted" });

                // Example: three operations are submitted under keys k1, k2 and k3, and results
                // come back for k1 and k3; both DeviceIds are kept and m_FailedDeviceList keeps
                // only k2. A result whose value is not a DeviceId still clears its key.
                foreach (var v in results)
                {
                    var id = v.Value as DeviceId;
                    if (id != null)
                        m_AddMultipleDeviceCompletedDeviceIds.Add(id);

                    var key = v.Key;
                    if (m_FailedDeviceList.ContainsKey(key))
                    {
                        m_FailedDeviceList.Remove(key);
                    }
                }

                //To add ButtonMaps for Harmony Remote users
                ButtonMappingManagerClient.CreateButtonMapsAsync((ObservableCollection<Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)null, (ObservableCollection<Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)null,
                                0, Web.Data.Web.ConversionHelper.Convert<AccountId, Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(Account.GetAccountId()),
                    0, null);

                GetDevicesAsync(m_AddMultipleDeviceCompletedDeviceIds);
            }
        }

        /// <summary>
        /// Fetches the full records of the newly added devices; GetDevicesCompleted continues the
        /// flow.
        /// </summary>
        protected void GetDevicesAsync(ObservableCollection<DeviceId> deviceIds)
        {
            ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - GetDevicesAsync" });

            DeviceManager.GetDevicesAsync(deviceIds, GetDevicesCompleted, null);
        }

        protected void GetDevicesCompleted(ObservableCollection<Device> devicesList, JsonResponseData result, Exception ex)
        {
            // Runs on the UI thread. Any exception in this callback ends the flow through the
            // catch, and nothing after the failing line runs.
            SmartDispatcher.BeginInvoke(() =>
            {
                try
                {
                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                        new NameValuePair { Name = "comment", Value = "IPScanManager: - GetDevicesAsyncCompleted" });

                // Only an OK status continues; anything else logs the status code and navigates
                // back.
                if (result != null && result.StatusCode == HttpStatusCode.OK)
                {
                    if (devicesList != null)
                    {
                        if (devicesList.Count > 0)
                        {
                            foreach (Device device in devicesList)
                            {
                                // A device is added to GlobalState.Account.Devices only when no
                                // existing entry has an equal Id, so a repeated result adds
                                // nothing.
                                if (GlobalState.Account.Devices.FirstOrDefault(d => d.Id != null && d.Id.Equals(device.Id)) == null)
                                {
                                    GlobalState.Account.Devices.Add(device);
                                }
                            }

                        }

                        ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                        new NameValuePair { Name = "comment", Value = "IPScanManager: - GlobalState.Devices refreshed" });

                        _addedDeviceList = devicesList;

                        // Every fetched device needs DeviceCapabilitiesWithPriority set, since
                        // this filter reads it without a null check. Only devices with
                        // ControlViaIp and an auto-detected class go through the channel pass.
                        _ipDevicesList = devicesList.Where(f => f.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability.Equals(DeviceCapabilityType.ControlViaIp)) && f.AutoDetectedDevice != null && f.AutoDetectedDevice.Class != null).ToList();
                        if (_ipDevicesList != null && _ipDevicesList.Count > 0)
                        {
                            ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                new NameValuePair { Name = "comment", Value = string.Format("IPScanManager: - GetDevicesCompleted - Starting to pull Apps from the ip devices") });

                            CheckForIPDevicesAndAddChannels();
                        }
                        else
                        {
                            NavigateBack(true, devicesList);
                        }
                    }

                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.GetDevices, UserEventType.ConsoleInitiated, TargetType.LoginController, SubType.Response,
                        new NameValuePair[] { new NameValuePair { Name = "Comment", Value = "LoginController: GetDevicesCompleted failed" }, 
                        new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty }});
                    NavigateBack();
                    return;
                }

                // If the response carries an Action<JsonResponseData, Exception> as user state, it
                // is called last, with the result and the exception.
                if (result != null && result.UserState is Action<JsonResponseData, Exception>)
                {
                    (result.UserState as Action<JsonResponseData, Exception>)(result, ex);
                }
                }
                catch
                {
                    UIStateHelper.HideBusy();
                    NavigateBack();
                }
            });
        }

        /// <summary>
        /// Steps the channel pass: while devices remain it starts the next one, and each path of
        /// the chain that follows ends by calling back here. Once the counter reaches the list
        /// length, it navigates back with all added devices. Example: with two IP devices, the
        /// counter goes 0→1 (device 0), then 1→2 (device 1), and the third call finds 2 == 2 and
        /// finishes.
        /// </summary>
        private void CheckForIPDevicesAndAddChannels()
        {
            if (_rokuDeviceCounter < _ipDevicesList.Count)
            {
                _rokuDeviceCounter += 1;
                // Posted to the dispatcher: the counter is advanced at once, and each re-entry
                // from a callback yields before the next device starts.
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.OverlayIntercept, false))
                    {
                        HBusCommunicator.IsRFHotMode = false;
                    }

                    ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                        new NameValuePair { Name = "comment", Value = "IPScanManager: - GetChannels" },
                                        new NameValuePair { Name = "log", Value = "AutoDetectedDevice.Id : " + _ipDevicesList[_rokuDeviceCounter - 1].AutoDetectedDevice.Id });

                    var device = _ipDevicesList[_rokuDeviceCounter - 1];
                    // FirstOrDefault gives the enum's default value when the device has none of
                    // the listed capabilities, so the Contains check below decides whether a real
                    // capability was found.
                    DeviceCapabilityType supportedCapability = device.DeviceCapabilitiesWithPriority.Where(q => supportedCommonSpeakerFavorite.Contains(q.DeviceCapability)).Select(q => q.DeviceCapability).FirstOrDefault();

                    if (supportedCommonSpeakerFavorite.Contains(supportedCapability) && SpeakerFavoriteChannel.ContainsKey(supportedCapability))
                    {
                        // A cached reply is replayed synchronously through the normal completion
                        // handler, so a later device with the same capability continues without a
                        // hub request; that handler's removal of itself does nothing when it
                        // wasn't attached.
                        HBusCommunicator_OnGetRokuChannelsCompleted(this, SpeakerFavoriteChannel[supportedCapability]);
                    }
                    else
                    {
                        HBusCommunicator.OnGetRokuChannelsCompleted += HBusCommunicator_OnGetRokuChannelsCompleted;
                        HBusCommunicator.GetRokuChannels(device.AutoDetectedDevice.Id);
                    }

                });
            }
            else
            {
                // All devices done: the shared capability list is emptied, and NavigateBack
                // reports success with every added device, including those whose apps failed.
                SmartDispatcher.BeginInvoke(() =>
                {
                    // Fixed for Perf
                    supportedCommonSpeakerFavorite = new List<DeviceCapabilityType>();
                    NavigateBack(true, _addedDeviceList);
                });
            }
        }

        /// <summary>
        /// Routes one device's channel reply. With data, it looks up the device and asks for its
        /// device profile, carrying the channel list along. Without data, on login failure, or on
        /// other errors, it records what is needed and moves to the next device.
        /// </summary>
        void HBusCommunicator_OnGetRokuChannelsCompleted(object sender, JsonPostResponseEventArgs<RokuFavoriteChannelResult> e)
        {
            ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager: - HBusCommunicator_OnGetRokuChannelsCompleted" });

            HBusCommunicator.OnGetRokuChannelsCompleted -= HBusCommunicator_OnGetRokuChannelsCompleted;

            HBusCommunicator.IsRFHotMode = true;
            if (e.ErrorCode == 200)
            {
                if (e.Data != null)
                {
                    // Looks up the current device in GlobalState.Devices by comparing ids as
                    // strings; a miss skips this device's profile update and records its apps as
                    // failed.
                    var device = GlobalState.Devices.FirstOrDefault(item => item.Id != null &&
                         item.Id.Value.ToString().Equals(_ipDevicesList[_rokuDeviceCounter - 1].Id.Value.ToString()));

                    if (device != null)
                    {
                        var supportedCapability = device.DeviceCapabilitiesWithPriority.Where(q => supportedCommonSpeakerFavorite.Contains(q.DeviceCapability)).Select(q => q.DeviceCapability).FirstOrDefault();
                        if (supportedCommonSpeakerFavorite.Contains(supportedCapability))
                        {
                            // Only the first reply per capability is cached, data replies
                            // included, so each later device with that capability reuses these
                            // channels.
                            if (!SpeakerFavoriteChannel.ContainsKey(supportedCapability))
                            {
                                SpeakerFavoriteChannel.Add(supportedCapability, e);
                            }
                        }


                        // The profile URI is URL-encoded for the lookup; the channel dictionary
                        // goes along as user state and comes back in OnGetDeviceProfileCompleted.
                        var deviceDetailsURI = HttpUtility.UrlEncode(device.DeviceProfileUri.OriginalString);
                        Dictionary<string, DeviceService> favoriteChannel = e.Data.ChannelList;

                        ClientSideLogger.Log(TargetOperation.AddDeviceGetDeviceProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                             new NameValuePair { Name = "comment", Value = "IPScanManager: - GetDeviceProfile" });

                        WebContentManager.GetDeviceProfile(deviceDetailsURI, OnGetDeviceProfileCompleted, favoriteChannel);
                    }
                    else
                    {
                        ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                             new NameValuePair { Name = "comment", Value = "IPScanManager: - HBusCommunicator_OnGetRokuChannelsCompleted - No Roku found in the account,  so skipping GetDeviceProfile call for the device" });
                        var ippDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                        AppsAdditionFailedList.Add(ippDevice.Manufacturer + " - " + ippDevice.ModelNumber + " - " + ippDevice.AutoDetectedDevice.Name);
                        CheckForIPDevicesAndAddChannels();
                    }
                }
                else
                {
                    //To Logging the speaker details which does not support Apps
                    var device = _ipDevicesList[_rokuDeviceCounter - 1];
                    // A 200 reply with no data is logged with the device details, and the device
                    // is skipped without an entry in AppsAdditionFailedList. Every
                    // AutoDetectedDevice field read here must be non-null.
                    var strRokuDetails = string.Format("Class: {0}, Id: {1}, Name: {2}, USN: {3}", device.AutoDetectedDevice.Class.ToString(), device.AutoDetectedDevice.Id.ToString(), device.AutoDetectedDevice.Name.ToString(), device.AutoDetectedDevice.USN.ToString());

                    ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - HBusCommunicator_OnGetRokuChannelsCompleted - No Roku Channels Found" },
                                         new NameValuePair { Name = "Roku details :", Value = strRokuDetails });

                    CheckForIPDevicesAndAddChannels();
                }
            }
            else if (e.ErrorCode == HBusErrorCodes.SPEAKER_LOGIN_FAILED)
            {
                // A login failure skips the device without recording it as failed.
                ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - HBusCommunicator_OnGetRokuChannelsCompleted - Speaker Login Failed" });

                var device = _ipDevicesList[_rokuDeviceCounter - 1];
                CheckForIPDevicesAndAddChannels();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - HBusCommunicator_OnGetRokuChannelsCompleted - Error occurred" });

                var device = _ipDevicesList[_rokuDeviceCounter - 1];

                // Only devices with ControlViaSonosHTTPAPI get their error cached. Because the
                // cached reply's code is rewritten to SPEAKER_LOGIN_FAILED, each later device with
                // the same capability replays into the login-failed branch and is skipped without
                // an entry. Other devices are added to AppsAdditionFailedList instead.
                if (device.DeviceCapabilitiesWithPriority.Any(x=>x.DeviceCapability == DeviceCapabilityType.ControlViaSonosHTTPAPI))
                {
                    var supportedCapability = device.DeviceCapabilitiesWithPriority.Where(q => supportedCommonSpeakerFavorite.Contains(q.DeviceCapability)).Select(q => q.DeviceCapability).FirstOrDefault();
                    if (supportedCommonSpeakerFavorite.Contains(supportedCapability))
                    {
                        if (!SpeakerFavoriteChannel.ContainsKey(supportedCapability))
                        {
                            if (supportedCapability == DeviceCapabilityType.ControlViaSonosHTTPAPI)
                            {
                                // UI hang indication seen after multiple scan

                                e.ErrorCode = HBusErrorCodes.SPEAKER_LOGIN_FAILED;
                            }
                            SpeakerFavoriteChannel.Add(supportedCapability, e);
                        }
                    }
                }
                else
                {
                    AppsAdditionFailedList.Add(device.Manufacturer + " - " + device.ModelNumber + " - " + device.AutoDetectedDevice.Name);
                }
                CheckForIPDevicesAndAddChannels();
            }
        }

        /// <summary>
        /// Writes the channel list into the device profile. An existing profile gets its services
        /// replaced; a missing one (NotFound or NoContent) is created with just the services and
        /// the URI. Other status codes record the device as failed and move on.
        /// </summary>
        private void OnGetDeviceProfileCompleted(DeviceProfile existingDeviceProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.AddDeviceGetDeviceProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager: - OnGetDeviceProfileCompleted" });

            string deviceProfileUri = String.Empty;
            var device = GlobalState.Devices.FirstOrDefault(item => item.Id != null &&
                 item.Id.Value.ToString().Equals(_ipDevicesList[_rokuDeviceCounter - 1].Id.Value.ToString()));

            if (device != null)
            {
                // The unencoded OriginalString becomes the profile's own URI, unlike the encoded
                // form used for the lookup.
                deviceProfileUri = device.DeviceProfileUri.OriginalString;
                Dictionary<string, DeviceService> favoriteChannel = e.UserState as Dictionary<string, DeviceService>;


                if (httpStatusCode.Equals(HttpStatusCode.OK))
                {
                    ClientSideLogger.Log(TargetOperation.AddDeviceUpdateDeviceProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - SaveDeviceProfile" },
                                         new NameValuePair { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() });

                    existingDeviceProfile.services = favoriteChannel;

                    WebContentManager.SaveDeviceProfile(existingDeviceProfile, OnSaveDeviceProfileCompleted);
                }
                else if (httpStatusCode.Equals(HttpStatusCode.NotFound) || httpStatusCode.Equals(HttpStatusCode.NoContent))
                {
                    ClientSideLogger.Log(TargetOperation.AddDeviceUpdateDeviceProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - SaveDeviceProfile" },
                                         new NameValuePair { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() });


                    DeviceProfile associateUserdeviceProgfile = new DeviceProfile
                    {
                        services = favoriteChannel,
                        device_profile_uri = deviceProfileUri
                    };

                    WebContentManager.SaveDeviceProfile(associateUserdeviceProgfile, OnSaveDeviceProfileCompleted);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - OnGetDeviceProfileCompleted - Error occurred" },
                                         new NameValuePair { Name = "log", Value = "GetDeviceProfile response code : " + httpStatusCode.ToString() });

                    var ippDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                    AppsAdditionFailedList.Add(ippDevice.Manufacturer + " - " + ippDevice.ModelNumber + " - " + ippDevice.AutoDetectedDevice.Name);
                    CheckForIPDevicesAndAddChannels();
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - OnGetDeviceProfileCompleted - No Roku found in the account,  so skipping SaveDeviceProfile call for the device" });
                var ippDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                AppsAdditionFailedList.Add(ippDevice.Manufacturer + " - " + ippDevice.ModelNumber + " - " + ippDevice.AutoDetectedDevice.Name);
                CheckForIPDevicesAndAddChannels();
            }
        }

        /// <summary>
        /// Goes on to the household user profile whatever the save returned; ex is not checked. The
        /// saved profile object goes along as user state, and the remote context must already be in
        /// global state.
        /// </summary>
        private void OnSaveDeviceProfileCompleted(object deviceProfile, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.AddDeviceUpdateDeviceProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager: - OnSaveDeviceProfileCompleted" });

            string userDetailsProfileURI = HttpUtility.UrlEncode(GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").HouseholdUserProfileUri.OriginalString);

            ClientSideLogger.Log(TargetOperation.GetUserProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager: - GetUserProfile" });

            WebContentManager.GetUserProfile(userDetailsProfileURI, OnGetUserProfileCompleted, deviceProfile);
        }

        /// <summary>
        /// Turns the saved device profile's dial positions into user favourites for the current
        /// device and saves them into the household user profile.
        /// </summary>
        private void OnGetUserProfileCompleted(UserProfile existingUserProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.GetUserProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager: - OnGetUserProfileCompleted" });

            DeviceProfile deviceProfile = e.UserState as DeviceProfile;
            // Every service of the device profile contributes, and their stations are merged into
            // a single UserService.
            IEnumerable<ICollection<DeviceStation>> deviceStations = deviceProfile.services.Select(service => service.Value.dialPositions);

            UserService favouriteChannels = new UserService();
            favouriteChannels.stations = new List<UserStation>();
            foreach (ICollection<DeviceStation> station in deviceStations)
            {
                // At most 70 stations are taken from each service. Example: services with 100 and
                // 30 dial positions give 70 + 30 = 100 stations.
                foreach (DeviceStation deviceStation in station.Take(70))
                {
                    favouriteChannels.stations.Add(new UserStation
                    {
                        id = deviceStation.station
                    });
                }
            }

            Dictionary<string, UserService> userServices = new Dictionary<string, UserService>();

            // Only one key is written: the first of ROKUAPPS, SONOSAPPS and HEOSAPPS present in
            // the device profile. If none is present, userServices stays empty and an empty entry
            // is saved.
            if (deviceProfile.services.Keys.Contains(ROKUAPPS))
            {
                userServices.Add(ROKUAPPS, favouriteChannels);
            }
            else if (deviceProfile.services.Keys.Contains(SONOSAPPS))
            {
                userServices.Add(SONOSAPPS, favouriteChannels);
            }
            else if (deviceProfile.services.Keys.Contains(HEOSAPPS))
            {
                userServices.Add(HEOSAPPS, favouriteChannels);
            }

            Dictionary<string, Dictionary<string, UserService>> preferences = new Dictionary<string, Dictionary<string, UserService>>();
            var device = GlobalState.Devices.FirstOrDefault(item => item.Id != null &&
                                                       item.Id.Value.ToString().Equals(_ipDevicesList[_rokuDeviceCounter - 1].Id.Value.ToString()));
            if (device != null)
            {
                // preferences and the profile built from it are sent only in the NotFound or
                // NoContent branch; the OK branch edits the fetched profile instead.
                preferences.Add(device.Id.Value.ToString(), userServices);

                RemoteContext remoteContext = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");

                UserProfile associateHouseHolduserprogfile = new UserProfile
                {
                    user_profile_uri = remoteContext.HouseholdUserProfileUri.OriginalString,
                    preferences = preferences
                };

                if (httpStatusCode.Equals(HttpStatusCode.OK))
                {
                    ClientSideLogger.Log(TargetOperation.AddDeviceUpdateUserProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - SaveUserProfile" },
                                         new NameValuePair { Name = " GetUserProfile response code :", Value = httpStatusCode.ToString() });

                    if (existingUserProfile.preferences == null)
                    {
                        existingUserProfile.preferences = new Dictionary<string, Dictionary<string, UserService>>();
                    }

                    // An existing entry for this device is left as it is, so the new favourites
                    // are saved only for a device the profile doesn't know yet.
                    if (!existingUserProfile.preferences.ContainsKey(device.Id.Value.ToString()))
                    {
                        existingUserProfile.preferences.Add(device.Id.Value.ToString(), userServices);
                    }

                    WebContentManager.SaveUserProfile(existingUserProfile, OnSaveUserProfileCompleted);
                }
                else if (httpStatusCode.Equals(HttpStatusCode.NotFound) || httpStatusCode.Equals(HttpStatusCode.NoContent))
                {
                    ClientSideLogger.Log(TargetOperation.AddDeviceUpdateUserProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Request,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - SaveUserProfile" },
                                         new NameValuePair { Name = " GetUserProfile response code :", Value = httpStatusCode.ToString() });

                    WebContentManager.SaveUserProfile(associateHouseHolduserprogfile, OnSaveUserProfileCompleted);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Info,
                                         new NameValuePair { Name = "comment", Value = "IPScanManager: - SaveDeviceProfile" },
                                         new NameValuePair { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() });

                    var ipDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                    AppsAdditionFailedList.Add(ipDevice.Manufacturer + " - " + ipDevice.ModelNumber + " - " + ipDevice.AutoDetectedDevice.Name);
                    CheckForIPDevicesAndAddChannels();
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.AddDeviceGetRokuChannels, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: - OnGetUserProfileCompleted - No Roku found in the account,  so skipping SaveUserProfile call for the device" });
                var ippDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                AppsAdditionFailedList.Add(ippDevice.Manufacturer + " - " + ippDevice.ModelNumber + " - " + ippDevice.AutoDetectedDevice.Name);
                CheckForIPDevicesAndAddChannels();
            }
        }

        /// <summary>
        /// Moves to the next device whatever the save returned.
        /// </summary>
        private void OnSaveUserProfileCompleted(object userProfile, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.AddDeviceUpdateUserProfile, UserEventType.ConsoleInitiated, TargetType.Hub, SubType.Response,
                                 new NameValuePair { Name = "comment", Value = "IPScanManager: - OnSaveUserProfileCompleted" });
            CheckForIPDevicesAndAddChannels();
        }

        /// <summary>
        /// Ends the scan: it detaches remote events, cancels deferred work, then raises
        /// FindAddNewDevices with the outcome. SonosMode is always NonAvSpeaker, and
        /// RefreshedDevices is passed even when the scan failed.
        /// </summary>
        private void NavigateBack(bool isSuccess = false, ObservableCollection<Device> addedDeviceList = null)
        {
            UnHookRemoteEvents();
            IState dataState = new StateBase();
            dataState.SetState("martiniWeb/SonosFlowMode", SonosMode.None);
            if (FindAddNewDevices != null)
            {
                IPScanRefreshArgs args = new IPScanRefreshArgs()
                {
                    SonosMode = SonosMode.NonAvSpeaker
                };
                args.IsSonosRefreshSuccess = isSuccess;
                args.NewlyAddedDevices = addedDeviceList;
                args.RefreshedDevices = this.RefreshedDevices;
                FindAddNewDevices(new object(), args);
            }

        }

        /// <summary>
        /// Builds one add operation from the first match of a response. Matches must be non-empty
        /// and globalDevicesFormatchedDevices non-null. The matching global device record decides
        /// transport and group name, and the operation's key is registered in m_FailedDeviceList
        /// until the service returns it.
        /// </summary>
        private AddDeviceBySearchResultOperation CreateAddDeviceBySearchResultOperation(DeviceSearchResponse response, UIScannedDevice scannedDevice , bool irOnlyMode = false)
        {
            GlobalDevicesSearchResult SearchResult = response.GlobalDeviceSearchResult;
          
            var publicMatch = (PublicDeviceSearchMatch)SearchResult.Matches[0];//Pick the first result for Hub and OBM
            
            var globalDeviceWithCapabilities = globalDevicesFormatchedDevices.FirstOrDefault(globalDevice => globalDevice.Id == Convert.ToInt64(publicMatch.Id.Value));

            #region Add DeviceManager type to device
            // The typed model and manufacturer come from the response, which in the IR step is the
            // preselected catalog entry.
            publicMatch.TypedDeviceModel = response.ModelNumber;
            publicMatch.TypedManufacturer = response.Manufacturer;
            publicMatch.GlobalDeviceSearchType = GlobalDeviceSearchType.Specific;
            #endregion

            var account = GlobalState.Account;
            m_AccountId = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value };
            var operation = new AddDeviceBySearchResultOperation() { Match = publicMatch };
            operation.ParentAccount = m_AccountId;
            // The name is empty when there is no scanned device or it had no friendly name; the
            // auto-detected fields below are then null.
            operation.DeviceName = (null != scannedDevice && !String.IsNullOrEmpty(scannedDevice.FriendlyName)) ? scannedDevice.FriendlyName : "";
            // Example: a record with TCP and IR capabilities gives IR|TCP, but with irOnlyMode set
            // the same record gives plain IR.
            operation.Transport = (int)GetTransport(irOnlyMode, globalDeviceWithCapabilities, publicMatch.DeviceType);
            operation.ControlPort = (int)ControlPort.HarmonyDiscovery;
            operation.AutoDetectedDeviceClass = null != scannedDevice ? scannedDevice.DeviceClass : null;
            operation.AutoDetectedDeviceId = null != scannedDevice ? scannedDevice.DeviceKey : null;
            operation.AutoDetectedDeviceName = null != scannedDevice ? scannedDevice.FriendlyName : null;
            operation.AutoDetectedDeviceUSN = null != scannedDevice ? scannedDevice.Usn : null;
            operation.AutoDetectedDeviceManufacturer = response.Manufacturer;
            operation.AutoDetectedDeviceModel = response.ModelNumber;
            operation.GroupName = GetGroupName(globalDeviceWithCapabilities);

            var deviceMfdModel = response.Manufacturer + " " + response.ModelNumber;
            // Names containing "Joey" or "Hopper" are forced to IR, overriding the transport
            // chosen above.
            if (deviceMfdModel.Contains("Joey") || deviceMfdModel.Contains("Hopper"))
            {
                operation.Transport = (int)DeviceTransports.IR;
            }

            var key = Guid.NewGuid();
            operation.ReturnIdAsKey = key;
            m_FailedDeviceList.Add(key, publicMatch.TypedManufacturer + "-" + publicMatch.TypedDeviceModel);
            SetDeviceStateVariables(operation);
            return operation;
        }

        /// <summary>
        /// Derives the group name from the record's capabilities. ControlViaSonosHTTPAPI is checked
        /// first and yields that enum member's name as text; ControlViaHeos yields GroupNameSonos;
        /// anything else, or a missing record, yields an empty string.
        /// </summary>
        public string GetGroupName(Data.HarmonyPlatform.DeviceManager.GlobalDevice globalDeviceWithCapabilities)
        {
            if (globalDeviceWithCapabilities != null && globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority != null)
            {
                if (globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.ControlViaSonosHTTPAPI))
                {
                    return System.Enum.GetName(typeof(Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType), Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.ControlViaSonosHTTPAPI);
                }
                else if (globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType.ControlViaHeos))
                {
                    return GroupNameSonos;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks run in a fixed priority: TCP (plus IR if present), then IP (plus IR), then BT
        /// HID, then IR as the default. irOnlyMode or a missing record skips every check and gives
        /// IR. Example: a record with IP and BT HID but no IR returns IP, because the IP check
        /// comes first.
        /// </summary>
        private static DeviceTransports GetTransport(bool irOnlyMode, Data.HarmonyPlatform.DeviceManager.GlobalDevice globalDeviceWithCapabilities, DeviceType deviceType)
        {
            //System created device but Not appearing in Suggested Scanned List from IPScan
            if (globalDeviceWithCapabilities != null && HasTCPControl(globalDeviceWithCapabilities)
                && !irOnlyMode && HasIrControl(globalDeviceWithCapabilities))
            {
                return DeviceTransports.IR | DeviceTransports.TCP;
            }
            if (globalDeviceWithCapabilities != null && HasTCPControl(globalDeviceWithCapabilities) && !irOnlyMode)
            {
                return DeviceTransports.TCP;
            }
            if (globalDeviceWithCapabilities != null && HasIpControl(globalDeviceWithCapabilities)
                && !irOnlyMode && HasIrControl(globalDeviceWithCapabilities))
            {
                return DeviceTransports.IP | DeviceTransports.IR;
            }
            if (globalDeviceWithCapabilities != null && HasIpControl(globalDeviceWithCapabilities) && !irOnlyMode)
            {
                return DeviceTransports.IP;
            }
            if (globalDeviceWithCapabilities != null && HasBTHidControl(globalDeviceWithCapabilities) && !irOnlyMode)
            {
                // BT HID devices of type BluRay or Theater also get IR.
                if (deviceType == DeviceType.BluRay || deviceType == DeviceType.Theater)
                {
                    return DeviceTransports.IR | DeviceTransports.BT_HID;
                }
                else
                {
                    return DeviceTransports.BT_HID;
                }
            }
            return DeviceTransports.IR;
        }

        private static bool HasBTHidControl(Data.HarmonyPlatform.DeviceManager.GlobalDevice globalDeviceWithCapabilities)
        {
            //Type Conversion Code is needed as Remote API and the WebClient have indentical classes but are in diferent namespaces .
            return GlobalState.HasBTHidControlCapability(
                Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<PrioritizedDeviceCapability>
                    >(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));

        }

        /// <summary>
        /// Each new operation starts with an unknown device state and the initial setup state.
        /// </summary>
        private void SetDeviceStateVariables(AddDeviceBySearchResultOperation operation)
        {
            operation.State = (int)DeviceState.Unknown;
            operation.SetupState = (int)DeviceSetupState.Initial;
        }

        /// <summary>
        /// Maps scanned fields onto an AutoDetectedDevice: DeviceKey, the hub's key for the device,
        /// becomes Id, and ModelName becomes Model.
        /// </summary>
        private AutoDetectedDevice GetAutoDetectedDeviceProperties(UIScannedDevice scannedDevice)
        {
            return new AutoDetectedDevice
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
        /// Builds an IP-only add operation for a scanned device with no catalog response, named
        /// from its manufacturer and model. Its key is not entered in m_FailedDeviceList, so the
        /// device is not reported as failed if the add doesn't return it.
        /// </summary>
        private AddDeviceBySearchResultOperation CreateGenericIpDevice(UIScannedDevice device, PublicDeviceSearchMatch match)
        {
            // Reads the account from the global state, unlike
            // CreateAddDeviceBySearchResultOperation, which reads GlobalState.Account.
            var account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            m_AccountId = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value };
            var operation = new AddDeviceBySearchResultOperation() { Match = match };
            operation.ParentAccount = m_AccountId;
            operation.DeviceName = device.Manufacturer + " " + device.ModelName;
            operation.Transport = (int)DeviceTransports.IP;
            operation.ControlPort = (int)ControlPort.HarmonyDiscovery;
            operation.AutoDetectedDeviceClass = device.DeviceClass;
            operation.AutoDetectedDeviceId = device.DeviceKey;
            operation.AutoDetectedDeviceName = device.FriendlyName;
            operation.AutoDetectedDeviceUSN = device.Usn;
            operation.AutoDetectedDeviceManufacturer = device.Manufacturer;
            operation.AutoDetectedDeviceModel = device.ModelName;

            var key = Guid.NewGuid();
            operation.ReturnIdAsKey = key;
            SetDeviceStateVariables(operation);
            return operation;
        }

        /// <summary>
        /// Builds a Specific catalog match from fixed values; used only for the generic devices in
        /// HandleExactMatch.
        /// </summary>
        private PublicDeviceSearchMatch CreatePublicDeviceSearchMatch(DeviceType deviceType, int globalDeviceId, string manufacturer, string model, string friendlyName)
        {
            var match = new PublicDeviceSearchMatch
            {
                DeviceType = deviceType,
                Id = new PublicGlobalDeviceId { Value = globalDeviceId },
                Manufacturer = manufacturer,
                DeviceModel = model,
                DisplayText = friendlyName,
                GlobalDeviceSearchType = GlobalDeviceSearchType.Specific
            };
            return match;

        }

        /// <summary>
        /// Returns the first response that has a match whose Manufacturer and DeviceModel equal the
        /// scanned device's Manufacturer and ModelName exactly, case included, or null. The found
        /// response is changed in place: its Matches list is replaced by a deep copy of that single
        /// match, so later readers of that response see only this match.
        /// </summary>
        private DeviceSearchResponse GetDeviceSearchResponse(UIScannedDevice ScannedDevice, ObservableCollection<DeviceSearchResponse> DevicesFromNetrics)
        {
            if (ScannedDevice == null || DevicesFromNetrics == null || DevicesFromNetrics.Count == 0)
            {
                return null;
            }

            var deviceMatch = new PublicDeviceSearchMatch();
            foreach (var devicesfromNetrics in DevicesFromNetrics)
            {              
                //Get the match for the same device from the returned list from service
                if(devicesfromNetrics.GlobalDeviceSearchResult != null && devicesfromNetrics.GlobalDeviceSearchResult.Matches != null)
                {

                    deviceMatch = devicesfromNetrics.GlobalDeviceSearchResult.Matches.FirstOrDefault(match => match.Manufacturer.Equals(ScannedDevice.Manufacturer) && match.DeviceModel.Equals(ScannedDevice.ModelName)).DeepCopy();
                    if (deviceMatch != null)
                    {
                        devicesfromNetrics.GlobalDeviceSearchResult.Matches.Clear();
                        devicesfromNetrics.GlobalDeviceSearchResult.Matches.Add(deviceMatch);
                        return devicesfromNetrics;
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// Finds the scanned device for a response id in the working list. When it has a Usn, it
        /// resolves it to the entry in scannedDevices with the same Usn and removes that entry from
        /// the working list. A device without a Usn is returned from the working list and stays
        /// there. Returns null when scannedDevices is empty.
        /// </summary>
        private UIScannedDevice GetUIScannedDevice(ObservableCollection<UIScannedDevice> scannedDevices, ObservableCollection<UIScannedDevice> tempScanDevices, string id)
        {
            if (null == scannedDevices || scannedDevices.Count == 0)
            {
                return null;
            }

            UIScannedDevice result = tempScanDevices.FirstOrDefault(device => device.RequestId.Equals(id));
            if (result != null && !string.IsNullOrEmpty(result.Usn))
            {
                result = scannedDevices.FirstOrDefault(dev => dev.Usn == result.Usn);
                tempScanDevices.Remove(result);
            }

            return result;
        }

        /// <summary>
        /// Same capability-list conversion as HasBTHidControl; GlobalState then decides whether IP
        /// control is present.
        /// </summary>
        private static bool HasIpControl(Data.HarmonyPlatform.DeviceManager.GlobalDevice globalDeviceWithCapabilities)
        {
            return GlobalState.HasIPControlCapability(
               Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<PrioritizedDeviceCapability>
                   >(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));

        }

        /// <summary>
        /// Same conversion; GlobalState decides whether TCP control is present.
        /// </summary>
        private static bool HasTCPControl(Data.HarmonyPlatform.DeviceManager.GlobalDevice globalDeviceWithCapabilities)
        {
            return GlobalState.HasTCPControlCapability(
               Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<PrioritizedDeviceCapability>
                   >(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));

        }

        /// <summary>
        /// Same conversion; GlobalState decides whether IR control is present.
        /// </summary>
        private static bool HasIrControl(Data.HarmonyPlatform.DeviceManager.GlobalDevice globalDeviceWithCapabilities)
        {

            return GlobalState.HasIRControlCapability(
                Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<PrioritizedDeviceCapability>
                    >(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));
        }

        /// <summary>
        /// Public entry that replaces Devices with suggestions built from the given matches; the
        /// old list is cleared first and then replaced, so anyone still holding the old list sees
        /// it emptied.
        /// </summary>
        public void FillMatchedDevices(ObservableCollection<PublicDeviceSearchMatch> matchedDevices)
        {
            if (null != Devices)
            {
                Devices.Clear();
            }
            Devices = CreateObjectsArrayForSuggestedDevices(matchedDevices);
        }

        /// <summary>
        /// ParentDevice is a cast of the match id, and DefaultPublicId is its numeric value, or 0
        /// when the id is null.
        /// </summary>
        private List<Device> CreateObjectsArrayForSuggestedDevices(ObservableCollection<PublicDeviceSearchMatch> deviceMatches)
        {
            return deviceMatches.Select(dev => new Device
            {
                DefaultPublicId = dev.Id != null ? Convert.ToInt64(dev.Id.Value) : 0,
                ParentDevice = (GlobalDeviceId)dev.Id,
                Manufacturer = dev.Manufacturer,
                ModelNumber = dev.DeviceModel,
                DeviceType = dev.DeviceType,
                IsMultiCode = dev.IsMultiCode
            }).ToList();
        }

        /// <summary>
        /// Entry point. The filter list is assigned after InitializeNecessaryDataStructures because
        /// that method resets it to an empty list; in the other order every scanned device would
        /// fail the manufacturer filter. Events are hooked before the scan so that a remote
        /// unplugged during it is noticed.
        /// </summary>
        public void StartFindAddNewDevices(List<string> manufacturerList)
        {
            InitializeNecessaryDataStructures();
            FilterManufacturerList = manufacturerList;
            HookRemoteEvents();
            InitiateHubIPScan();
        }

        /// <summary>
        /// Each call adds the handlers again; UnHookRemoteEvents, reached through NavigateBack,
        /// removes one subscription of each.
        /// </summary>
        private void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// Also cancels every pending action in DeferredExecutionManager, which drops a scan
        /// request still waiting in StartHubIPDevicesScan, and detaches the scan result handler in
        /// case it never ran.
        /// </summary>
        private void UnHookRemoteEvents()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            HBusCommunicator.OnGetHubIPScanResultsCompleted -= HBusCommunicator_OnGetHubIPScanResultsCompleted;
        }

        /// <summary>
        /// Reacts only when the newly initialized remote is the wrong one; a correct remote plugged
        /// in does not restart the scan.
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                NoRemoteConnectedAction();
            }
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            NoRemoteConnectedAction();
        }

        /// <summary>
        /// Creates every collection the scan writes to, so it must run before the hub query.
        /// SelectedScannedDevicesList has to exist before ResetDevicesListAndFlags, which reads its
        /// Count without a null check, and GlobalState.Account must be set, because the operation
        /// bag reads its Id directly.
        /// </summary>
        private void InitializeNecessaryDataStructures()
        {
            RefreshedDevices = new ObservableCollection<Device>();
            FilterManufacturerList = new List<string>();
            NonExactMatchDevicesList = new ObservableCollection<string>();
            m_FailedDeviceList = new Dictionary<Guid, string>();
            m_AppsAdditionFailedList = new List<string>();
            SelectedScannedDevicesList = new ObservableCollection<UIScannedDevice>();
            m_scannedDevicesWithMatches = new ObservableCollection<UIScannedDevice>();
            InfoList = new ObservableCollection<UIScannedDevice>();
            HCPairingDeviceListInAccount = new ObservableCollection<Device>();
            HubFirmwareUpgradeTimer = new DispatcherTimer();
            HasScannedDevicesLoaded = false;
            _didYouMeanMatchCount = 0;
            _rokuDeviceCounter = 0;
            _addedDeviceList = new ObservableCollection<Device>();
            ScannedDevicesForNetrics = new ObservableCollection<UIScannedDevice>();
            matchedDevicesFromNetrics = new ObservableCollection<DeviceSearchResponse>();
            globalDevicesFormatchedDevices = new ObservableCollection<GlobalDevice>();
            irDevicesAlreadyMappedAsIpInIPMapView = new List<Device>();
            ResetDevicesListAndFlags();

            if (GlobalState.Account != null && GlobalState.Account.Id != null)
            {
                string accountId = GlobalState.Account.Id.Value.ToString();
                // The per-session setting maps account id text to a flag; when it holds true for
                // this account, the manual-add flag is cleared.
                var ipScanOncePerSession = GlobalState.GetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession");
                if (ipScanOncePerSession != null && ipScanOncePerSession.Count > 0 && ipScanOncePerSession.ContainsKey(accountId))
                {
                    bool isEnabled;
                    if (ipScanOncePerSession.TryGetValue(accountId, out isEnabled) && isEnabled)
                    {
                        IsManualAddDeviceFlowFlagSet = false;
                    }
                }
            }

            // A new bag per scan, so operations from an earlier scan are not submitted again.
            m_OperationBag = new OperationBag
            {
                Items = new ObservableCollection<DeviceManagerOperation>(),
                ParentAccount = GlobalState.Account.Id
            };
        }

        /// <summary>
        /// Empties the result lists that exist and resets the two status flags; ScannedDevices is
        /// cleared only here.
        /// </summary>
        private void ResetDevicesListAndFlags()
        {
            HasScannedDevicesLoaded = false;
            NoDevices = false;
            if (SelectedScannedDevicesList.Count > 0)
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
        /// Handles an unplugged or wrong remote. On overlay-intercept products it raises Navigate
        /// to the connectHubAndRemote view at once; otherwise it shows the busy indicator and goes
        /// through NavigateToConnectRemoteAndHubInfoView, which cancels the remote operation first.
        /// The scan itself is not ended here.
        /// </summary>
        private void NoRemoteConnectedAction()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.OverlayIntercept, false))
            {
                IState navigationState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                navigationState.SetState("temp/NavigatedFromIpScanManager", true);
                if (Navigate != null)
                {
                    NavigateEventArgs args = new NavigateEventArgs(string.Empty, "connectHubAndRemote", navigationState);
                    Navigate(new object(), args);
                }
            }
            else
            {
                UIStateHelper.ShowBusy();
                NavigateToConnectRemoteAndHubInfoView();
            }
        }

        /// <summary>
        /// Runs on the UI thread. It cancels whatever the remote is doing, hides the busy indicator
        /// the callers showed, and raises Navigate to connectHubAndRemote when anyone listens.
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.DeviceAdd, UserEventType.ConsoleInitiated, TargetType.None, SubType.Info,
                                     new NameValuePair { Name = "comment", Value = "IPScanManager: NavigateToConnectRemoteAndHubInfoView()" });
                RemoteCommunicator.CancelCurrentOperation();
                UIStateHelper.HideBusy();
                if (Navigate != null)
                {
                    IState navigationState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                    navigationState.SetState("temp/NavigatedFromIpScanManager", true);
                    Navigate(new object(), new NavigateEventArgs(string.Empty, "connectHubAndRemote", navigationState));
                }
            });
        }

        /// <summary>
        /// Turns the hub's dictionary of scanned devices into UI items, keeping each dictionary key
        /// as DeviceKey. scanResult must not be null, while a null ScannedDevices gives an empty
        /// list.
        /// </summary>
        private static ObservableCollection<UIScannedDevice> ConvertType(HubIPScannedResult scanResult)
        {
            var scannedDevices = new ObservableCollection<UIScannedDevice>();
            if (scanResult.ScannedDevices != null)
            {
                foreach (var scannedDevice in scanResult.ScannedDevices)
                {
                    scannedDevices.Add(new UIScannedDevice
                    {
                        DeviceClass = scannedDevice.Value.DeviceClass,
                        FriendlyName = scannedDevice.Value.FriendlyName,
                        IpAddress = scannedDevice.Value.IpAddress,
                        Manufacturer = scannedDevice.Value.Manufacturer,
                        ModelName = scannedDevice.Value.ModelName,
                        ModelNumber = scannedDevice.Value.ModelNumber,
                        SerialNumber = scannedDevice.Value.SerialNumber,
                        ServiceType = scannedDevice.Value.ServiceType,
                        Usn = scannedDevice.Value.Usn,
                        IsItemChecked = false,
                        DeviceKey = scannedDevice.Key
                    });
                }
            }
            return scannedDevices;
        }

        /// <summary>
        /// Gate for the deferred scan request: the right remote must be connected, idle and without
        /// live subscribers.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return RemoteCommunicator.ActiveUnit != null &&
                   !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit) &&
                   !RemoteCommunicator.Operating &&
                   !RemoteCommunicator.HasLiveSubscribers();
        }

    }
}
