/*
 * View model for the model-search step of adding a device: once a match is chosen, it picks the
 * next screen from the product's capabilities, whether a suitable remote is connected, and that
 * remote's Wi-Fi status. It also drives the FAQ panel for the device stored in global state under
 * "/temp/addDevice". StateListChanged subscribes to ScanningRequestMessage and sets up the
 * communicators. A scanning request unsubscribes and calls NavigationAfterDeviceAddition, which
 * resets scan-flow flags and then either navigates directly or starts an asynchronous Wi-Fi status
 * query. The query's completion handler goes to IP scanning, starts a hub firmware check, or opens
 * the Wi-Fi error popup, whose OK handler subscribes again. Each completion handler detaches
 * itself, so one query produces one navigation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class ModelSearchViewModel : ViewModel
    {
        /// <summary>
        /// Set in StateListChanged through GetHbusCommunicator and used for the Wi-Fi status
        /// queries. It is a separate instance from the lazily built one behind the HBusCommunicator
        /// property, which handles the firmware update check.
        /// </summary>
        Library.Models.RemoteUpdate.HBusCommunicator hBusCommunicator;

        /// <summary>
        /// Prefix joined with the parent device id to form the key looked up in the
        /// unsupported-lighting resource table.
        /// </summary>
        private const string CONSTGLOBALDEVICEID = "GlobalDeviceId_";

        private Library.Models.RemoteUpdate.HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// Assigned by CheckFaqNeeded and CheckIsHueAdded and read by CheckRokuStreamingStick, so
        /// one of those two must run before it.
        /// </summary>
        private Data.Web.Device Device;
        
        private bool m_IsWifiErrorAlertPopupOpen;

        private bool m_IsRemoteModelAlertPopupOpen;

        private Data.Web.Device m_MultiCodeDevice;

        private bool m_IsFaqDetailsExpanded;
        private bool m_IsFaqPanelRequired;
        private String m_FaqLinkText;

        private String m_FaqUri;

        [Inject]
        public WebManufacturerCache ManafacturerCache { get; set; }
        /// <summary>
        /// The handler of the task's save requests (SaveDeviceRequestMessage), created with the
        /// task's first view.
        /// </summary>
        [Inject]
        public DeviceSaveOrchestrator DeviceSaveOrchestrator { get; set; }
        /// <summary>
        /// Not injected; StateListChanged fills it from the service locator when it is still null.
        /// </summary>
        public RemoteCommunicator RemoteCommunicator { get; set; }
        public Library.Models.RemoteUpdate.HBusCommunicator HBusCommunicator
        {
            // Created on first access with whatever RemoteCommunicator holds at that moment, and
            // reused afterwards.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new Library.Models.RemoteUpdate.HBusCommunicator(RemoteCommunicator)); }
        }

        #region Overrides
        protected override void StateListChanged()
        {
            UIStateHelper.HideBusy();
            base.StateListChanged();
            // Subscribes again on every state-list change. HandleIPScanningRequest drops the
            // subscription after the first message.
            Messenger.Subscribe<ScanningRequestMessage>(HandleIPScanningRequest);
            if (RemoteCommunicator == null)
            {
                RemoteCommunicator = ServiceLocator.GetInstance().Get<RemoteCommunicator>();
            }
            // Because GetHbusCommunicator returns the existing instance once one is set, the false
            // RF-hot-mode argument takes effect only when the instance is first created.
            hBusCommunicator = GetHbusCommunicator(false);
        }
        protected override void Activated()
        {
            base.Activated();
            if (GlobalState.GetValue<bool>("/temp/IsNavigatedFromNestMessage"))
            {
                // The flag is cleared before navigating so that a later activation of this view
                // does not cancel the flow again.
                GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", false);
                Navigate("cancel");
            }
        }

        public void HandleIPScanningRequest(ScanningRequestMessage obj)
        {
            // Unsubscribing first makes a single request trigger a single navigation until the
            // subscription is renewed.
            Messenger.Unsubscribe<ScanningRequestMessage>(HandleIPScanningRequest);
            NavigationAfterDeviceAddition(obj.Type);
        }

        /// <summary>
        /// this opens and closes the wifi error popup on add device screen
        /// </summary>
        public bool IsWifiErrorAlertPopupOpen
        {
            get
            {
                return m_IsWifiErrorAlertPopupOpen;
            }
            set
            {
                m_IsWifiErrorAlertPopupOpen = value;
                RaisePropertyChanged("IsWifiErrorAlertPopupOpen");
            }
        }

        public bool IsRemoteModelAlertPopupOpen
        {
            get
            {
                return m_IsRemoteModelAlertPopupOpen;
            }
            set
            {
                m_IsRemoteModelAlertPopupOpen = value;
                RaisePropertyChanged("IsRemoteModelAlertPopupOpen");
            }
        }

        protected override void Activating()
        {
            UIStateHelper.HideBusy();
            base.Activating();                            
        }

        public Data.Web.Device MultiCodeDevice
        {
            get
            {
                return m_MultiCodeDevice;
            }
            set
            {
                m_MultiCodeDevice = value;
                RaisePropertyChanged("MultiCodeDevice");
            }
        }

        public bool IsFaqDetailsExpanded
        {
            get
            {
                return m_IsFaqDetailsExpanded;
            }
            set
            {
                m_IsFaqDetailsExpanded = value;
                RaisePropertyChanged("IsFaqDetailsExpanded");
            }
        }

        public bool IsFaqPanelRequired
        {
            get
            {
                return m_IsFaqPanelRequired;
            }
            set
            {
                m_IsFaqPanelRequired = value;
                RaisePropertyChanged("IsFaqPanelRequired");
            }
        }

        public String FaqLinkText
        {
            get
            {
                return m_FaqLinkText;
            }
            set
            {
                m_FaqLinkText = value;
                RaisePropertyChanged("FaqLinkText");
            }
        }

        public String FaqIconPath
        {
            // The configured asset path is placed into the icon path format string.
            get { return String.Format(Tasks_Device_AddDevice_ModelSearchView.FaqIconPath, GlobalState.GetValue<String>("/martiniWeb/assetPath")); }
        }

        public String PageHeaderText
        {
            get
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                    return Tasks_Device_AddDevice_ModelSearchView.FixDevicePageTitle;
                else
                    return Tasks_Device_AddDevice_ModelSearchView.PageTitle;
            }
        }

        public String FaqUri
        {
            get
            {
                return m_FaqUri;
            }
            set
            {
                m_FaqUri = value;
                RaisePropertyChanged("FaqUri");
            }
        }
        #endregion Overrides

        #region Private methods

        private void SetFaqDocumentViewerState(bool isExpanded)
        {
            IsFaqDetailsExpanded = isExpanded;
            // The link text uses the "hide" wording while the panel is expanded and the "show"
            // wording while it is collapsed.
            FaqLinkText = string.Format(Tasks_Device_AddDevice_ModelSearchView.FaqText, isExpanded ? Tasks_Device_AddDevice_ModelSearchView.FaqHideLinkText : Tasks_Device_AddDevice_ModelSearchView.FaqShowLinkText);
        }
        #endregion Private methods

        #region Internal methods

        /// <summary>
        /// This method shows/hides the FAQ panel based on if this is a new "FAQable" device add.
        /// </summary>        
        internal void SetFaqDetailsVisibility(bool isInitializing)
        {
            // When initializing, the panel is required only if MultiCodeDevice exists and has FAQ
            // content; otherwise the current value is kept. For example, with isInitializing
            // false, IsFaqPanelRequired and the expansion state stay as they were, and FaqUri is
            // cleared.
            IsFaqPanelRequired = isInitializing ? MultiCodeDevice != null && !string.IsNullOrEmpty(MultiCodeDevice.FaqContent) : IsFaqPanelRequired;

            FaqUri = isInitializing ? FaqUri : null;

            if (isInitializing)
            {
                SetFaqDocumentViewerState(false);
            }
        }
        #endregion Internal methods

        /// <summary>
        /// The parameter defaults to true, but the only call here passes false.
        /// </summary>
        private Library.Models.RemoteUpdate.HBusCommunicator GetHbusCommunicator(bool isRFHotMode = true)
        {
            if (hBusCommunicator != null)
            {
                return hBusCommunicator;
            }
            else
            {
                return new Library.Models.RemoteUpdate.HBusCommunicator(RemoteCommunicator, isRFHotMode);
            }
        }
        
        public void NavigationAfterDeviceAddition(String type = "IPScan")
        {
            // Both scan-flow flags are reset first, so each call starts with neither flow marked;
            // only the ZDeviceScan case sets one again.
            GlobalState.IsRokuDeviceAddedManually = true; 
            GlobalState.SetValue<bool>("martiniWeb/IsIpDevicesScanFlow", false);
            GlobalState.SetValue<bool>("martiniWeb/IsZDevicesScanFlow", false); 
            GlobalDevice selectedDevice = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
            // This overrides the caller's type whenever the selected match has prioritized
            // capabilities, the product supports the required hub features, and the converted
            // capability list shows control capability, whatever type was passed in.
            if (selectedDevice != null && selectedDevice.DeviceCapabilitiesWithPriority != null && GlobalState.IsProductSupportsMooseHead 
                && GlobalState.Product.HasCapability(SupportedCapability.Zigbee)
                && (GlobalState.HasZigBeeOrZWaveControlCapability(ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(selectedDevice.DeviceCapabilitiesWithPriority))))
            {
                type = "ZDeviceScan";
            }
            if (type.Equals("ZDeviceScan"))
            {
                GlobalState.SetValue<bool>("martiniWeb/IsZDevicesScanFlow", true);
            }
            if (GlobalState.Product.HasCapability(SupportedCapability.IP))
            {
                // A remote counts as usable only when an active unit exists and it is not the
                // wrong remote for the product.
                if (RemoteCommunicator.ActiveUnit != null && !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
                {
                    UIStateHelper.ShowTopMostBusy();
                    // The work is queued on the dispatcher, so the busy overlay shown just before
                    // it is displayed while the query starts.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        hBusCommunicator.OnGetWifiNetworkStatusCompleted += hBusCommunicator_OnGetWifiNetworkStatusCompleted;
                        // The 3-minute timeout is passed as 180000 milliseconds.
                        hBusCommunicator.GetWifiNetworkStatus((int)TimeSpan.FromMinutes(3).TotalMilliseconds);
                    });
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        // With no usable remote, these flags tell the hub reset view that it was
                        // reached from the IP scan entry point.
                        GlobalState.SetValue<bool>("martiniWeb/IsWifiListToIpMapOrIpScanView", true);
                        GlobalState.SetValue<bool>("martiniWeb/IsIpDeviceScanFlowFromScanNowPopup", true);
                        Navigate("hubResetView");
                    });
                }
            }
            else
            {
                if (RemoteCommunicator.ActiveUnit != null && !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
                {
                    // For this remote model, a Z-device scan goes straight to ZScanView. Any other
                    // scan first checks Wi-Fi in RF hot mode, which the completion handler
                    // switches off again.
                    if (GlobalState.IsHarmonyTouchPlus())
                    {
                        ClientSideLogger.Log(Library.Common.TargetOperation.CheckingRemoteConnectivity, UserEventType.Launched, Library.Common.TargetType.Page, Library.Common.SubType.Success, new NameValuePair { Name = "Comment", Value = "ModelSearchViewModel:NavigateAfterDeviceAddition" });
                        if (type.Equals("ZDeviceScan"))
                        {
                            Navigate("ZScanView");
                        }
                        else
                        {
                            UIStateHelper.ShowTopMostBusy();
                            SmartDispatcher.BeginInvoke(() =>
                            {
                                hBusCommunicator.OnGetWifiNetworkStatusCompleted += hBusCommunicator_OnGetWifiNetworkStatusCompleted;
                                hBusCommunicator.IsRFHotMode = true;
                                hBusCommunicator.GetWifiNetworkStatus((int)TimeSpan.FromMinutes(3).TotalMilliseconds);
                            });
                        }
                    }
                    else
                    {
                        IState state = StateFactory.GetStateInstance(StateType.InteractionState);
                        // The interaction state tells the scanning view that it was opened from
                        // model search.
                        state.SetState<bool>("IsInModelSearchFlow", true);
                        Navigate("IpDeviceScanningView", state);
                    }
                }
                else
                {
                    Navigate("connectRemoteAndHubInfoView");
                }
            }

        }

        private void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            UIStateHelper.HideTopMostBusy();
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            ClientSideLogger.Log(Library.Common.TargetOperation.CheckingRemoteConnectivity, UserEventType.Launched, Library.Common.TargetType.Page, Library.Common.SubType.Failure, new NameValuePair { Name = "Comment", Value = "ModelSearchViewModel:OnInitateHubFirmwareUpdateCompleted" });
            IState state = StateFactory.GetStateInstance(StateType.InteractionState);
            state.SetState<bool>("IsInModelSearchFlow", true);
            // A firmware status of Available leads to the upgrade screen. Any other status, or a
            // response with no data, continues to IP device scanning.
            if (e.Data != null)
            {
                if (e.Data.Status == FirmwareUpdateStatus.Available)
                {
                    Navigate("firmwareUpgrade");
                }
                else
                {
                    Navigate("IpDeviceScanningView", state);
                }
            }
            else
            {
                Navigate("IpDeviceScanningView", state);
            }
        }

        public void ExactMatchNavigation(Data.Web.Device device)
        {
            //Show sCart setup view depending on the ScartCable input of Device
            if (device != null && GlobalState.GetValue<Data.Web.Device>("/temp/addDevice") != null && GlobalState.GetValue<Data.Web.Device>("/temp/addDevice").IsScartCableSupported)
            {
                Navigate("scartcableview");
            }
            else
            {
                Navigate("exactDeviceMatch");
                
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    // The overlay flag is set after navigation has been requested, and only when
                    // the active remote is the specific model checked.
                    GlobalState.SetValue<bool>("/temp/DisplayTempletonOverlay", true);
                }
            }
        }

        void hBusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            ClientSideLogger.Log(TargetOperation.HueManualIPEntry, UserEventType.Launched, TargetType.Page, SubType.Failure, new NameValuePair { Name = "Comment", Value = "ModelSearchViewModel:hBusCommunicator_OnGetWifiNetworkStatusCompleted" });
            UIStateHelper.HideTopMostBusy();
            // The handler detaches itself and clears RF hot mode before deciding, so a repeated
            // query starts from the default mode.
            hBusCommunicator.OnGetWifiNetworkStatusCompleted -= hBusCommunicator_OnGetWifiNetworkStatusCompleted;
            hBusCommunicator.IsRFHotMode = false;
            if (IsWiFiConnected(e)) 
            {
                // IP-capable products reach this handler only from the IP branch and go directly
                // to scanning. The other products arrive through the RF-hot-mode branch and first
                // check for a hub firmware update.
                if (GlobalState.Product.HasCapability(SupportedCapability.IP))
                 {
                   IState state = StateFactory.GetStateInstance(StateType.InteractionState);
                   state.SetState<bool>("IsInModelSearchFlow", true);
                   Navigate("IpDeviceScanningView", state);
                 }
                else {
                UIStateHelper.ShowTopMostBusy();
                HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
                // This uses the lazily created HBusCommunicator instance rather than the one that
                // ran the Wi-Fi query.
                HBusCommunicator.InitiateHubFirmwareUpdate(false);
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HueManualIPEntry, UserEventType.Launched, TargetType.Page, SubType.Failure, new NameValuePair { Name = "Comment", Value = "Wifi error popup shown" });
                IsWifiErrorAlertPopupOpen = true;
            }
        }

        public void HandleWifiErrorAlertPopupOkClicked()
        {   
            IsWifiErrorAlertPopupOpen = false;
            // Subscribing again lets the user retry after closing the error popup, because the
            // earlier subscription was dropped when the request was handled.
            Messenger.Subscribe<ScanningRequestMessage>(HandleIPScanningRequest);
        }

        private static bool HasInternetConnectivity(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            // Returns the HTTP flag of the first server-status entry, and false when there is no
            // data or no entries.
            if (e.Data != null && e.Data.ServerStatus.Count > 0)
                return e.Data.ServerStatus.FirstOrDefault().Value.Http;
            return false;
        }

        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e) 
        {
            // Connected requires HTTP code 200 and a client network status equal to "connected" by
            // ordinal comparison, so "Connected" yields false.
            return (e.ErrorCode == 200 && e.Data != null && e.Data.ClientNetwork != null && e.Data.ClientNetwork.Status == "connected");
        }
        
        public void HandleFaqPanelToggle()
        {
            // MultiCodeDevice must be non-null here because its FaqContent is read without a
            // check. FaqUri is set only when there is content; otherwise it keeps its previous
            // value.
            SetFaqDocumentViewerState(!IsFaqDetailsExpanded);

            if (!String.IsNullOrEmpty(MultiCodeDevice.FaqContent))
            {
                FaqUri = MultiCodeDevice.FaqContent;
            }
        }

        public void SetMultiCodeDevice()
        {
             Data.Web.Device device = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");

             MultiCodeDevice = device;

            // In the multi-code flow on a product with that capability, the non-initializing path
            // keeps the panel flag and clears FaqUri. Otherwise the panel requirement is
            // recomputed from the device and the panel is collapsed.
            if (GlobalState.GetValue<bool>("/martiniWeb/multiCodeAddDeviceFlow") && GlobalState.Product.HasCapability(SupportedCapability.MultiCodeDevice))
            {
                SetFaqDetailsVisibility(false);
            }
            else
            {
                SetFaqDetailsVisibility(true);
            }
        }
        
        public bool CheckFaqNeeded()
        {
            Device = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice"); 

            // Also stores the device in Device, which CheckRokuStreamingStick relies on. The
            // result is true only for a stored device with non-empty FAQ content.
            return  Device != null && (!String.IsNullOrEmpty(Device.FaqContent));
        }
       
        /// <summary>
        /// This is just to verify whether Streaming Stick is a Roku device or not.
        /// </summary>
        public bool CheckRokuStreamingStick()
        {
            // Spaces are removed and the comparison ignores case, so a model number of "Streaming
            // Stick" matches "StreamingStick". Device, its Manufacturer and its ModelNumber must
            // all be non-null.
            String manufacturer = Device.Manufacturer.Replace(" ", String.Empty);
            String modelNumber = Device.ModelNumber.Replace(" ", String.Empty);
            string Roku = "Roku";
            string StreamingStick = "StreamingStick";
            return (Roku.Equals(manufacturer, StringComparison.OrdinalIgnoreCase) && StreamingStick.Equals(modelNumber, StringComparison.OrdinalIgnoreCase));
        }
        public bool CheckIsHueAdded()
        {
            // Refreshes Device from global state in the same way as CheckFaqNeeded.
            Device = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");
            // A device counts as listed when the resource table holds a non-empty entry under
            // "GlobalDeviceId_" plus the parent device id; a device without a parent (not
            // multi-code) is not listed.
            if (Device != null && Device.ParentDevice != null && !String.IsNullOrEmpty(Tasks.Device.AddDevice.Resources.NotSupportedLightingDevices.ResourceManager.GetString(CONSTGLOBALDEVICEID + Device.ParentDevice.Value.ToString())))
            {
                return true;
            }
            return false;
        }

    }
}
