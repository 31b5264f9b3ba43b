/*
 * Sets up the IP device scanning view model each time it is shown, and tears it down when it is
 * hidden. Activated reads interaction and global state to pick one path: resume after the speaker
 * login view, continue the duplicate IR fix, redirect to a pending pairing view, follow a stored
 * proceed condition, or build a fresh scan. A fresh scan goes through
 * InitializeNecessaryDataStructures. It resets the per-visit collections and flags, then either
 * filters a stored IP list and requests exact model matches, or checks the remote and starts a hub
 * firmware update. Remote events are hooked only at the end of a fresh Activated, and Deactivated
 * unhooks them and closes the alert popups.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;

using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Windows.Threading;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.Library.Providers;
using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using DeviceSearchResponse = Calbelia.Harmony.Web.Data.Web.DeviceSearchResponse;
    using OperationBag = Calbelia.Harmony.Web.Data.Web.OperationBag;
    /// <summary>
    /// Represents the IpDeviceScanningView view.
    /// </summary>
    public partial class IpDeviceScanningViewModel : Web.Library.WFM.Silverlight.Views.ViewModel
    {
        /// <summary>
        /// Gets or sets the visibility of the device not found information text.
        /// </summary>
        public bool DeviceNotFoundInfo5TextTextVisibility
        {
            get
            {
                return m_DeviceNotFoundInfo5TextTextVisibility;
            }
            set
            {
                m_DeviceNotFoundInfo5TextTextVisibility = value;
                RaisePropertyChanged("DeviceNotFoundInfo5TextTextVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the collection of devices matched based on the NetRICS match per a device from the address book.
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

        /// <summary>
        /// Gets or sets the list of devices.
        /// </summary>
        public List<Web.Data.Web.Device> Devices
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
        /// <summary>
        /// Property used to set next button enable
        /// </summary>
        public bool EnableOKButton
        {
            get
            {
                return m_EnableOKButton;
            }
            set
            {
                m_EnableOKButton = value;
                RaisePropertyChanged("EnableOKButton");
            }
        }
        /// <summary>
        /// Property to set Enable Headre of the selectall check box
        /// </summary>
        public bool IsEnableHeader
        {
            get
            {
                return m_IsEnableHeader;
            }
            set
            {
                m_IsEnableHeader = value;
                RaisePropertyChanged("IsEnableHeader");
            }
        }

        /// <summary>
        /// Property to set the IsChecked of the selectall header
        /// </summary>
        public bool IsCheckedHeader
        {
            get
            {
                return m_IsCheckedHeader;
            }
            set
            {
                m_IsCheckedHeader = value;
                RaisePropertyChanged("IsCheckedHeader");
            }
        }

        /// <summary>
        /// Property to set the device to be modified
        /// </summary>
        public Web.Data.Web.Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                m_SelectedDevice = value;
                // Any non-null device enables the OK button and null disables it. EnableOKButton
                // raises its own change notification before SelectedDevice raises one.
                EnableOKButton = (m_SelectedDevice != null) ? true : false;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Initialises the <see cref="IpDeviceScanningViewModel"></see> Model.
        /// </summary>
        public IpDeviceScanningViewModel()
        {
            // An empty _proceedCondition means Activated builds the scan. A non-empty value is
            // treated as a navigation target to follow instead.
            _proceedCondition = string.Empty;
            _devicesWithoutMoreInfo = new List<string> { "lifx", "belkin" };

            m_MultiZoneDevices = new ObservableCollection<Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice>();
            m_MultiZoneScannedDevices = new ObservableCollection<UIScannedDevice>();
            // The per-capability dictionaries start empty. A capability gets an entry only when
            // one is written, for example by the indexer assignment in Activated.
            SpeakerAuthCompleted = new Dictionary<Web.Data.Web.DeviceCapabilityType, bool>();
            PopupConfirmationCompleted = new Dictionary<Web.Data.Web.DeviceCapabilityType, bool>();
            m_HueUDN = string.Empty;
            SpeakerFavoriteChannel = new Dictionary<Web.Data.Web.DeviceCapabilityType, JsonPostResponseEventArgs<RokuFavoriteChannelResult>>();
            SpeakerContentProfileKeys = new List<long>();
            // Two template entries: the first sets only Manufacturer, and the second sets
            // Manufacturer and ModelName.
            supportedGrouping = new List<UIScannedDevice>()
            {
                new UIScannedDevice{Manufacturer="sonos"}, 
                new UIScannedDevice{Manufacturer="denon", ModelName="heos"} 
            };
            // Writing the backing field directly skips RaisePropertyChanged during construction.
            m_IsEnableHeader = true;
            TaskName = TaskNames.AddDevice;
            // The manufacturer cache is resolved once here, so every later activation of this
            // instance reuses it.
            ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();
        }

        /// <summary>
        /// Initiates the inherited activating method.
        /// </summary>
        protected override void Activating()
        {
            // Titles and information text are set from the stored model search match before
            // base.Activating runs.
            SetInformationText();

            NoDevices = false;

            IsNextButtonEnabled = false;
            DeviceNotFoundInfo5TextTextVisibility = true;
            base.Activating();
        }

        /// <summary>
        /// Activates the view model.
        /// </summary>
        protected override void Activated()
        {
            // The imported-gateway count is reset to zero on every activation, before any of the
            // early returns below.
            GlobalState.SetValue<int>("martiniWeb/gatewaysImported", 0);
            isUserAddingDeviceDuringImport = State.Interaction.GetState<bool>("IsInModelSearchFlow");
            fromIpMap_InFixingDuplicateIRDeviceFlow = State.Interaction.GetState<bool>("FromIpMap_InFixingDuplicateIRDeviceFlow"); 
            fromLoginToSpeakerView = GetStateValue<bool>(StateType.InteractionState, "NavigatedToSpeakerLoginView");

            // This path runs on return from the speaker login view. It records the outcome for the
            // capability and continues the Next flow on success or skip. It always returns, so the
            // data reset, HookRemoteEvents and base.Activated are skipped.
            if (fromLoginToSpeakerView)
            {
                bool AuthSucceeded = GetStateValue<bool>(StateType.InteractionState, "IsPairSuccessful");
                Web.Data.Web.DeviceCapabilityType deviceCapability = GetStateValue<Web.Data.Web.DeviceCapabilityType>(StateType.InteractionState, "SpeakerDeviceCapability");
                bool IsSkip = GetStateValue<bool>(StateType.InteractionState, "IsSkip");
                if (deviceCapability == Web.Data.Web.DeviceCapabilityType.HEOS)
                {
                    // For this capability, success or skip marks authentication complete. A
                    // failure leaves the dictionary untouched.
                    if (AuthSucceeded || IsSkip)
                        SpeakerAuthCompleted[Web.Data.Web.DeviceCapabilityType.HEOS] = true; 
                    else
                    {
                        // On failure, the first selected device of this capability that is also
                        // grouped is unchecked. The cast between the two DeviceCapabilityType
                        // enums maps by underlying numeric value.
                        var errorDevice = SelectedScannedDevicesList.Where(x => x.DeviceCapability == (Web.Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType)Web.Data.Web.DeviceCapabilityType.HEOS && x.IsGrouped).FirstOrDefault();
                        if (errorDevice != null)
                        {
                            errorDevice.IsItemChecked = false;
                            this.RaisePropertyChanged("ScannedDevices"); // To update the scanningGrid list ChkBox
                        }
                    }
                }

                // This check applies to any capability, not only the one handled above. Success or
                // skip moves on through HandleNextClick, and a failure simply stays on the view.
                if (AuthSucceeded || IsSkip)
                    HandleNextClick();

                return;
            }

            // The duplicate-IR fix flow prunes ScannedDevices and goes straight to the Next
            // handling without reinitialising anything.
            if (fromIpMap_InFixingDuplicateIRDeviceFlow)
            {
                InitiateDuplicateIrDeviceFixFlow();
                return;
            }

            //to pair HE inialisation
            if (GlobalState.ProductSupportsDishHopper && GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHEPairDevices") !=null && GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHEPairDevices").Count>0)
            {
                // The pending pairing lists are checked in a fixed order, and the first non-empty
                // one wins. Its first device is stored under /temp/addDevice and the view
                // navigates away. The lists are cleared further down only when none of them
                // redirected.
                GlobalState.SetValue<Web.Data.Web.Device>("/temp/addDevice", GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHEPairDevices").FirstOrDefault());
                // The navigated-from-message flag is cleared before each of the three redirects,
                // so the target view starts without it.
                GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", false);
                Navigate("pairIPDevice");
                return;
            }

            //to pair Phillips HUE devices initialisation
            if (GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHCPairDevices") != null && GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHCPairDevices").Count > 0)
            {
                // This is the second list in the order. It is reached only when the first list is
                // null or empty, or the product check above fails.
                GlobalState.SetValue<Web.Data.Web.Device>("/temp/addDevice", GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault());
                GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", false);
                Navigate("addHue");
                return;
            }

            if (GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHCOAuthDevices") != null && GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHCOAuthDevices").Count > 0)
            {
                // This is the third list. Its first device goes to the same /temp/addDevice key
                // before navigating to its own route.
                GlobalState.SetValue<Web.Data.Web.Device>("/temp/addDevice", GlobalState.GetValue<List<Web.Data.Web.Device>>("martiniweb/scannedHCOAuthDevices").FirstOrDefault());
                GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", false);
                Navigate("addNest");
                return;
            }

            // These lines are reached only when no pairing list had entries. Setting all three
            // keys to null stops stale lists from redirecting a later activation.
            GlobalState.SetValue("martiniweb/scannedHCPairDevices", (List<Web.Data.Web.Device>)null);
            GlobalState.SetValue("martiniweb/scannedHCOAuthDevices", (List<Web.Data.Web.Device>)null);
            GlobalState.SetValue("martiniweb/scannedHEPairDevices", (List<Web.Data.Web.Device>)null);

            // A proceed condition left by an earlier visit is used once. It is cleared after
            // navigating, so the next activation builds the scan normally.
            if (!string.IsNullOrEmpty(_proceedCondition))
            {
                // A guided run diverts to ZScanView only when all of these hold: MooseHead
                // support, Z_Scan capability, and the guided IP scan popup flag unset. In that
                // case it also records that the addition follows an IP scan. Otherwise it
                // navigates to the stored condition.
                if (GlobalState.GetValue<bool>("/martiniWeb/isGuided") &&
                    GlobalState.IsProductSupportsMooseHead &&
                    GlobalState.Product.HasCapability(SupportedCapability.Z_Scan, false) &&
                    !GlobalState.GetValue<bool>("martiniWeb/IsIpDeviceScanFlowPopupInGuided"))
                {
                    SetStateValue<bool>(StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow", true);
                    Navigate("ZScanView");
                }
                else
                    Navigate(_proceedCondition);
                
                _proceedCondition = string.Empty;
                return;
            }

            _proceedCondition = string.Empty;
            // Only a fresh activation reaches this point. Collections are rebuilt first, then
            // remote events are hooked, then base activation runs.
            InitializeNecessaryDataStructures();
            HookRemoteEvents();
            base.Activated();
        }
        
        /// <summary>
        /// To identify the ir devices which will be shown in IP scan and not as duplicate ir devices
        /// </summary>
        private void InitiateDuplicateIrDeviceFixFlow()
        {
            // The list comes from interaction state. When it is null, nothing is removed, but the
            // Next handling below still runs.
            irDevicesAlreadyMappedAsIpInIPMapView = State.Interaction.GetState<List<Web.Data.Web.Device>>("IRDeviceInAccountThatGotMappedAsIP");

            if (irDevicesAlreadyMappedAsIpInIPMapView != null)
            {
                // Matches are gathered first and removed afterwards, because removing items from
                // ScannedDevices while enumerating it would throw.
                var tobeRemovedCandidates = new ObservableCollection<UIScannedDevice>();

                foreach (var irDevice in irDevicesAlreadyMappedAsIpInIPMapView)
                {
                    foreach (var scannedDevice in ScannedDevices)
                    {
                        if (IsScannedDeviceSameAsAccountDevice(scannedDevice, irDevice))
                        {
                            // A scanned device that matches several IR devices is added once per
                            // match. Remove then returns false for the extra copies, with no other
                            // effect.
                            tobeRemovedCandidates.Add(scannedDevice);
                        }
                    }
                }

                foreach (var tobeRemovedCandidate in tobeRemovedCandidates)
                {
                    ScannedDevices.Remove(tobeRemovedCandidate);
                }
            }

            // The named argument tells the Next handling that this call comes from the
            // duplicate-IR fix flow.
            HandleNextClickInternal(isFromFixingDuplicateIRDeviceFlow: true);
        }

        /// <summary>
        /// Handles the MartiniWeb.View.Deactivated event of the view model.
        /// </summary>
        protected override void Deactivated()
        {
            // This unhooks what HookRemoteEvents attached in Activated. The popup flags are reset
            // so a later visit does not open with an alert showing.
            UnHookRemoteEvents();
            InfoPopup = false;
            IsMaxDeviceLimitReachedAlertPopupOpen = false;
            IsFavoritesAdditionFailedAlertPopupOpen = false;
            IsHubFirmwareAlertPopupOpen = false;
            IsHubDisconnectedAlertPopupOpen = false;
            base.Deactivated();
        }

        /// <summary>
        /// Initializes necessary datastructures.
        /// </summary>
        private void InitializeNecessaryDataStructures()
        {
            // Each fresh activation replaces these collections and counters with new instances
            // rather than clearing the old ones.
            ResourceList = new List<DisplayList>();
            NonExactMatchDevicesList = new ObservableCollection<string>();
            m_FailedDeviceList = new Dictionary<Guid, string>();
            m_AppsAdditionFailedList = new List<string>();
            SelectedScannedDevicesList = new ObservableCollection<UIScannedDevice>();
            m_scannedDevicesWithMatches = new ObservableCollection<UIScannedDevice>();
            InfoList = new ObservableCollection<UIScannedDevice>();
            HCPairingDeviceListInAccount = new ObservableCollection<Web.Data.Web.Device>();
            // A new DispatcherTimer is created on every fresh activation. Nothing here starts it.
            HubFirmwareUpgradeTimer = new DispatcherTimer();
            displayList = new DisplayList();
            HasScannedDevicesLoaded = false;
            IsRescanButtonEnabled = false;
            EnableOKButton = false;
            IsEnableHeader = true;
            IsCheckedHeader = false;
            _rokuDeviceCounter = 0;
            _didYouMeanMatchCount = 0;
            
            // ScannedDevicesForNetrics is recreated empty before IsImportsDone reads its Count, so
            // that check sees zero on this path.
            ScannedDevicesForNetrics = new ObservableCollection<UIScannedDevice>();
            matchedDevicesFromNetrics = new ObservableCollection<DeviceSearchResponse>();
            globalDevicesFormatchedDevices = new ObservableCollection<GlobalDevice>();
            irDevicesAlreadyMappedAsIpInIPMapView = new List<Web.Data.Web.Device>();

            // IsImportsDone may clear the stored model search match. SetInformationText reads that
            // match, so it must run afterwards to see the cleared value.
            IsImportsDone();
            SetInformationText();
            ResetDevicesListAndFlags();           
            
            // The once-per-session map is keyed by the account id as a string. If the current
            // account has any entry, IsManualAddDeviceFlowFlagSet is cleared, whatever bool is
            // stored.
            if (GlobalState.Account != null && GlobalState.Account.Id != null)
            {
                string accountId = GlobalState.Account.Id.Value.ToString();
                Dictionary<string, bool> enableIPScanOncePerSession = GlobalState.GetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession");

                if (enableIPScanOncePerSession != null && enableIPScanOncePerSession.Count > 0 && enableIPScanOncePerSession.ContainsKey(accountId))
                {
                    bool value;
                    var IsSessionFlagFound = enableIPScanOncePerSession.TryGetValue(accountId, out value);
                    if (IsSessionFlagFound)
                    {
                        IsManualAddDeviceFlowFlagSet = false;
                    }                    
                }
            }
      
            // The operation bag starts with an empty item collection and is tied to the current
            // account id.
            m_OperationBag = new OperationBag { Items = new ObservableCollection<Web.Data.Web.DeviceManagerOperation>(), ParentAccount = GlobalState.Account.Id };

            // A stored, non-empty IP list means a scan has already produced results. The list is
            // filtered into ScannedDevicesForNetrics, and if anything remains the exact model
            // match lookup starts. Otherwise the view shows the no-devices state with rescan
            // enabled and Next disabled.
            if (GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList") != null && GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList").Count > 0)
            {
                ObservableCollection<UIScannedDevice> ipLists = GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList");

                FilterScannedDevice(ipLists);

                if (ScannedDevicesForNetrics != null && ScannedDevicesForNetrics.Count > 0)
                {
                    GetGlobalExactMatchForModelName(ScannedDevicesForNetrics);
                }
                else
                {
                    HasScannedDevicesLoaded = true;
                    IsRescanButtonEnabled = true;
                    IsNextButtonEnabled = false;
                    NoDevices = true;
                }
            }
            else
            {
                // With no stored list, the remote is checked and the hub firmware update is
                // started. The scan-now flag is then set false.
                InitiateHubFirmwareUpdate();

                GlobalState.SetValue<bool>("martiniWeb/IsScanNowEnabled", false);
            }
        }

        /// <summary>
        /// Sets control information message.
        /// </summary>
        private void SetInformationText()
        {
            // The stored match decides the wording. For example, manufacturer "Maker" and model
            // "X1" give "Maker X1", which goes into the header and searching formats. The
            // information text uses the manufacturer alone.
            var modelSearchMatch = GlobalState.GetValue<Web.Data.Web.PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
            
            if (modelSearchMatch != null)
            {
                var modelProper = modelSearchMatch.Manufacturer + " " + modelSearchMatch.DeviceModel;
                ScannedDevicesTitle = string.Format(IpDeviceScanningView.ScanningForDeviceHeader, modelProper);
                ControlDeviceInformation = string.Format(IpDeviceScanningView.Info1_ModelSearchDevice, modelSearchMatch.Manufacturer);
                SearchingForDevicesText = string.Format(IpDeviceScanningView.SearchingForDevicesText_ModelSearchDevice, modelProper);
            }
            else
            {
                // Without a match, a non-empty stored IP list selects the scan title and the first
                // information text. An absent or empty list puts the searching text into the title
                // as well.
                SearchingForDevicesText = IpDeviceScanningView.SearchingForDevicesText;

                if (GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList") != null && GlobalState.GetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList").Count > 0)
                {
                    ScannedDevicesTitle = IpDeviceScanningView.Title;
                    ControlDeviceInformation = IpDeviceScanningView.Info1;
                    var modelSearchMatchIn = GlobalState.GetValue<Web.Data.Web.PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
                    if (modelSearchMatchIn != null)
                    {
                        ControlDeviceInformation = string.Format(IpDeviceScanningView.Info1_ModelSearchDevice, modelSearchMatchIn.Manufacturer);
                    }
                }
                else
                {
                    ScannedDevicesTitle = IpDeviceScanningView.SearchingForDevicesText;
                }
            }
        }

        /// <summary>
        /// Checks if the imports were done in the previous view.
        /// </summary>
        private void IsImportsDone()
        {
            // After an import or a return to the IP scan, the stored model match is cleared. Text
            // built later therefore no longer names a manufacturer, and the after-import text is
            // shown.
            if (GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan"))
            {
                GlobalState.SetValue<Web.Data.Web.PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null); 
                ControlDeviceInformation = IpDeviceScanningView.AfterImportInfo1;
                return;
            }
            
            if (ScannedDevicesForNetrics.Count > 0)
            {
                ControlDeviceInformation = IpDeviceScanningView.Info1;
                return;
            }

            var modelSearchMatch = GlobalState.GetValue<Web.Data.Web.PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
            // With no stored match, the information text becomes empty. With one, it is formatted
            // with the match's manufacturer.
            ControlDeviceInformation = modelSearchMatch != null ? string.Format(IpDeviceScanningView.Info1_ModelSearchDevice, modelSearchMatch.Manufacturer) : string.Empty;
        }

        /// <summary>
        /// Checks the connected remote and starts the hub firmware update.
        /// </summary>
        private void InitiateHubFirmwareUpdate()
        {
            // When there is no communicator or no active unit, the no-remote handling runs and no
            // update is requested.
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
            {
                NoRemoteConnectedAction();
                return;
            }

            // A wrong remote shows the wrong-hub alert on Hub products and falls back to the
            // no-remote handling on Z_Scan products. Otherwise nothing happens and no update is
            // requested.
            if (GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.Hub, false))
                    IsWrongHubConnectedAlertPopupOpen = true;
                else if (GlobalState.Product.HasCapability(SupportedCapability.Z_Scan, false))
                    NoRemoteConnectedAction();
            }
            else
            {
                StartHubFirmwareUpdate();
            }
        }
        
        /// <summary>
        /// Starts Hub FirmWare Update.
        /// </summary>
        private void StartHubFirmwareUpdate()
        {            
            // On Hub products, RF hot mode is switched off before the update is requested.
            if (GlobalState.Product.HasCapability(SupportedCapability.Hub, false))
            {
                HBusCommunicator.IsRFHotMode = false;
            }

            // An idle remote gets the request at once, with true. A busy or missing unit defers
            // it, and the later request passes false.
            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.InitiateFirmwareUpgradeOnRemote,
                 UserEventType.StartEvent, TargetType.InitiateFirmwareUpgradeOnRemote, SubType.None,
                new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel:InitiateHubFirmwareUpdate" });

                // The completion handler is attached just before the request, so it is in place
                // when the update reports completion.
                HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += new EventHandler<JsonPostResponseEventArgs<FirmwareUpdateDetail>>(HBusCommunicator_OnInitateHubFirmwareUpdateCompleted);
                
                HBusCommunicator.InitiateHubFirmwareUpdate(true);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.InitiateFirmwareUpgradeOnRemote,
                 UserEventType.StartEvent, TargetType.InitiateFirmwareUpgradeOnRemote, SubType.None,
                new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: Deferrring InitiateHubFirmwareUpdate" });

                // The deferred action attaches the same handler and sends the request once
                // CanExecuteDeferredAction returns true. The trailing argument is passed to
                // Execute as is.
                DeferredExecutionManager.Execute(() =>
                    {
                        HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += new EventHandler<JsonPostResponseEventArgs<FirmwareUpdateDetail>>(HBusCommunicator_OnInitateHubFirmwareUpdateCompleted);
                        HBusCommunicator.InitiateHubFirmwareUpdate(false);
                    },
                    () =>
                    {
                        return CanExecuteDeferredAction();
                    }, 2);
            }
        }
    }
}
