/*
 * Runs a device-scanning screen and a separate pairing-instructions flow. Activated hooks the
 * remote's plug events and loads a manufacturer catalogue over REST. It then makes sure the
 * automation config holds a gateway of type "moosehead", pairing one if none is found, before
 * starting a scan loop through HBusCommunicator. Each HBusCommunicator completion handler removes
 * itself and usually issues the next request, so at most one request is in flight. Scan results
 * build up in ScannedDevices, and failures either re-scan, redirect to the connect view or raise a
 * popup whose text comes from ErrorCode. Finishing goes through StopZScan, whose completion picks
 * the navigation target from GlobalState flags; m_cancelScan carries a stop request made while a
 * scan is running.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Browser;
using C1.Silverlight;
using C1.Silverlight.DataGrid;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Ninject.Core;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    public class ZScanViewModel : ViewModel
    {
        /// <summary>
        /// Devices found so far, added to across every repeated scan; only NavigateToNext clears
        /// it, and HasDevices and NextButtonText are derived from it.
        /// </summary>
        private ObservableCollection<UIScannedDevice> m_ScannedDevices = new ObservableCollection<UIScannedDevice>();
        /// <summary>
        /// Set by NextButtonClicked when a request is already in flight; the next scan completion
        /// reads it and ends the loop instead of scanning again. Activated resets it to false.
        /// </summary>
        private bool m_cancelScan;
        private string m_ErrorInfo = string.Empty;
        private string m_ErrorInfo2 = string.Empty;
        /// <summary>
        /// Friendly name taken from the first entry of a failed scan result and formatted into the
        /// 620, 596 and 621 messages. It must be set before ErrorCode, because the ErrorCode setter
        /// builds the popup text at once.
        /// </summary>
        private string m_CurrentDeviceName;
        private string m_PopupHeader = string.Empty;
        /// <summary>
        /// Becomes true once the gateway pairing call has completed. Later activations then skip
        /// the automation config check and scan directly; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool m_isPairAPIInvoked;
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        /// <summary>
        /// Backing field for the lazily created HBusCommunicator property below.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// The screen starts on the scan view; false switches to the pairing-instruction view.
        /// </summary>
        bool m_IsScanView = true;
        bool m_ErrorPopup;
        /// <summary>
        /// Backing field for ErrorCode; its value picks the popup header, body and button text in
        /// SetPopupText.
        /// </summary>
        int m_ErrorCode;
        string m_HubErrorMessage;
        public string m_OKText;
        private string m_ViewTitle;
        /// <summary>
        /// Full flat catalogue parsed from the manufacturer response, one entry per model. It stays
        /// loaded across activations, so GetZigBeeZWaveManufacturers fetches it only while it is
        /// null or empty.
        /// </summary>
        private ObservableCollection<ZDevice> m_ZDevices;
        /// <summary>
        /// Model list for the instruction screen. Any non-null value means the model screen is
        /// showing (see IsModelScreen).
        /// </summary>
        private ObservableCollection<ZDevice> m_ZModels;
        /// <summary>
        /// Catalogue grouped so that each type and friendly-name pair appears once; ZDevices shows
        /// it when no model list is set.
        /// </summary>
        private ObservableCollection<ZDevice> m_ZManufactures;
        private ZDevice m_SelectedZDevice;
        private string m_ZDeviceModels;
        private bool m_ShowFAQ;
        private string m_FaqContent;
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        [Inject]
        public WebManufacturerCache ManafacturerCache { get; set; }
        /// <summary>
        /// A new client is created for each FAQ request in InstructionNextClicked, and its
        /// completion handler is attached to that instance.
        /// </summary>
        private WebClient m_faqClient;

        public HBusCommunicator HBusCommunicator
        {
            // The communicator is created on first access from the injected RemoteCommunicator, so
            // injection must happen before any scan or config call. The instance is then cached,
            // so every subscription and unsubscription below targets the same object.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
        }

        /// <summary>
        /// Removes its own message subscription first, so it runs once for each subscription made.
        /// On a successful edit it matches the scanned row by comparing its Usn with the edited
        /// device's Udn. Closing the popup flag and then scanning again (when idle) restarts the
        /// loop that scan completions suspend while the edit popup is open.
        /// </summary>
        public void HandleZDeviceEditCompleted(ZDeviceEditCompleted obj)
        {
            Messenger.Unsubscribe<ZDeviceEditCompleted>(HandleZDeviceEditCompleted);
            if (obj != null && obj.EditDevice != null)
            {
                UIScannedDevice scandevice = ScannedDevices.FirstOrDefault(dev => dev.Usn == obj.EditDevice.Udn);
                if (scandevice != null)
                {
                    scandevice.FriendlyName = obj.EditDevice.Name;
                    // Only the dimLight and switchbinary icons replace the service type, in lower
                    // case; for example Icon.dimLight gives "dimlight". Any other icon keeps the
                    // type the row already had.
                    scandevice.ServiceType = (obj.EditDevice.Icon == Icon.dimLight || 
                        obj.EditDevice.Icon == Icon.switchbinary)? 
                        obj.EditDevice.Icon.ToString().ToLower():scandevice.ServiceType;
                    // Swapping the collection through null makes the setter report two different
                    // values, so bound lists rebuild their rows and show the edited name and type.
                    var tempdevices = ScannedDevices;
                    ScannedDevices = null;
                    ScannedDevices = tempdevices;
                }
            }
            else if ((obj != null) && obj.IsErrorPopup) {
                // ErrorCode must be set first: its setter runs SetPopupText, which clears the
                // header and info fields, and case 1000 leaves them empty. The edit result's texts
                // are written afterwards so the clearing does not erase them. Code 1000 also hides
                // the add-later button through PopupAddDeviceLaterVisible.
                ErrorCode = 1000;
                ErrorInfo2 = String.Empty;
                ErrorInfo = obj.ErrorPopupInfo1;
                PopupHeader = obj.ErrorPopupTitle;
                ErrorPopup = true;
            }
            // Clearing the flag lets the next scan completion issue another scan again.
            IsEditPopupOpened = false;

            // A request still in flight will re-issue the scan from its own completion. Starting
            // one here only while the remote is idle keeps a single request outstanding.
            if (RemoteCommunicator != null && RemoteCommunicator.Operating == false)
            {
                ScanZigbeeZwaveDevices();
            }
        }

        /// <summary>
        /// Resets the view state, loads the catalogue and then chooses how to start scanning. The
        /// order matters: the catalogue request goes out even when no remote is connected, while
        /// the scan path needs an active unit.
        /// </summary>
        protected override void Activated()
        {
            RaisePropertyChanged("NextButtonText");
            ShowFAQ = false;
            IsScanView = true;
            base.Activated();
            HookRemoteEvents();
            m_cancelScan = false;
            // Setting ZModels to null returns the instruction flow to the manufacturer list and
            // resets the instruction title.
            ZModels = null;
            GlobalState.SetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone", false);
            GetZigBeeZWaveManufacturers();
            // Busy is shown here and hidden again inside NavigateToConnectRemoteAndHubInfoView
            // once the navigation is dispatched.
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null)
            {
                UIStateHelper.ShowBusy();
                NavigateToConnectRemoteAndHubInfoView();
                return;
            }
            // When coming back with the edit popup still marked open, nothing starts here;
            // HandleZDeviceEditCompleted resumes scanning itself.
            if (IsEditPopupOpened == false)
            {
                if (m_isPairAPIInvoked)
                {
                    ScanZigbeeZwaveDevices();
                }
                else
                {
                    // The handler is attached before the request is sent so the response cannot be
                    // missed, and it detaches itself on arrival.
                    HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnGetHAConfigCompleted;
                    // RF hot mode is set before every request and is true only when the product
                    // lacks the MooseheadPairConfig capability. The scan completion handlers set
                    // it back to false.
                    HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.MooseheadPairConfig)==false;
                    HBusCommunicator.GetAutomationConfig();
                }
            }
        }

		/// <summary>
		/// Stores a fetched automation config and then either pairs a "moosehead" gateway or goes
		/// straight to scanning. A failed or empty response also leads to scanning, so the loop
		/// starts even when the config could not be read.
		/// </summary>
		private void HBusCommunicator_OnGetHAConfigCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
		{
			HBusCommunicator.OnProxyResourceGetCompleted -=
                     HBusCommunicator_OnGetHAConfigCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                // The work is marshalled through SmartDispatcher, and GlobalState is updated
                // there.
                if ((e != null) && (e.ErrorCode == 200) && (e.Data != null))
                {
                    ClientSideLogger.Log(TargetOperation.RemoteSaveRequest,
                                                         UserEventType.UserAction,
                                                         TargetType.AutomationConfig,
                                                         SubType.Start, new NameValuePair
                                                         {
                                                             Name = "comment",
                                                             Value = "ZScanViewModel: HBusCommunicator_OnProxyResourceGetCompleted"
                                                         });
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);

                    // FirstOrDefault over the gateway dictionary returns a default entry whose
                    // Value is null when no gateway has type "moosehead", so a null Value means
                    // the gateway is absent.
                    if (GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Where(g => g.Value.type.Equals("moosehead")).FirstOrDefault().Value==null)
                    {
                        // The pairing request carries only the gateway type; the first argument to
                        // PairAutomationDevice is null.
                        PairAutomationGateway pairData =new PairAutomationGateway();
                        
                        pairData.Gateway = new Gateway() { type = "moosehead" };
                        HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.MooseheadPairConfig) == false;
                        HBusCommunicator.OnPairAutomationDeviceCompleted += HBusCommunicator_OnPairAutomationDeviceCompleted;
                        HBusCommunicator.PairAutomationDevice(null,pairData);
                    }
                    else
                    {
                        ScanZigbeeZwaveDevices();
                    }
                }
                else
                {   
                    ScanZigbeeZwaveDevices();
                }
            });
		}

		/// <summary>
		/// Logs the pairing result code, marks pairing as done and starts the scan loop. None of
		/// these steps depends on e.ErrorCode, which is only logged.
		/// </summary>
		private void HBusCommunicator_OnPairAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
                                            {
                                                ClientSideLogger.Log(TargetOperation.PairAutomationGateway,
                                                                             UserEventType.UserAction,
                                                                             TargetType.AutomationConfig,
                                                                             SubType.Completed,
                                                                             new NameValuePair
                                                                             {
                                                                                 Name = "comment",
                                                                                 Value = "ZScanViewModel:OnPairAutomationDeviceCompleted"
                                                                             },
                                                                             new NameValuePair()
                                                                             {
                                                                                 Name = "exception",
                                                                                 Value = e.ErrorCode.ToString()
                                                                             });
                                                HBusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                                                m_isPairAPIInvoked = true;
                                                ScanZigbeeZwaveDevices();
                                            });
        }

        /// <summary>
        /// Loads the catalogue once per instance. When it is already loaded, raising ZDevices only
        /// makes the bound list re-read the current grouped or model collection.
        /// </summary>
        void GetZigBeeZWaveManufacturers()
        {
            if (m_ZDevices == null || m_ZDevices.Count()==0)
            {
                // Every occurrence of "Discovery" is removed from the configured discovery address
                // before the device manager path is appended. For example, an address ending in
                // "/Discovery/" ends in "/" after the Replace, so the relative path joins
                // directly.
                string url = GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress").Replace("Discovery", "") + @"HarmonyPlatform/DeviceManager.svc/json2/GetManufacturers?excludeMasterList=true";
                // The response is handled asynchronously by GetZigBeeZWaveManufacturersCompleted.
                RestPlatformCommunicator.Post(url, null, null, ServiceType.RemoteUpdate, GetZigBeeZWaveManufacturersCompleted, null);
            }
            else
            {
                RaisePropertyChanged("ZDevices");
            }
        }

        /// <summary>
        /// Turns the catalogue response into m_ZDevices and the grouped ZManufactures list. A null
        /// or non-OK response is only logged, which leaves the lists as they were. The try block
        /// covers only the scheduling of the parse; the parse itself runs later inside the
        /// dispatched lambda, outside this catch.
        /// </summary>
        protected void GetZigBeeZWaveManufacturersCompleted(JsonResponseData response, System.Exception ex)
        {
            try
            {
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        // The response must be a JSON object with a top-level "zigbee_zwave"
                        // array; each element becomes one ZDevice.
                        var zdevices=JObject.Parse(response.Result.ToString())["zigbee_zwave"] as JArray;
                       
                        m_ZDevices = new ObservableCollection<ZDevice>();
                        foreach (JObject obj in zdevices)
                        {
                           
                            var zdevice = new ZDevice();
                            // Id starts empty, and a missing or non-numeric "id" is swallowed by
                            // the catch below, so such entries keep an empty Id.
                            zdevice.Id = string.Empty;
                            zdevice.Name = (string)obj["name"];
                            zdevice.Manufacturer = (string)obj["manufacturer"];
                            zdevice.Model = (string)obj["model"];
                            zdevice.FriendlyName = (string)obj["friendlyName"];
                            try
                            {
                                zdevice.Id = Convert.ToString((long)obj["id"]);
                            }
                            catch { }
                            // The category and type come from the first capability code matched,
                            // in the fixed order 44, 39, 43 or 42, 38, 41; anything else falls
                            // under Others. For example, capabilities [38, 44] give Light, because
                            // 44 is tested before 38.
                            var capabilities = ((JArray)obj["capabilities"]).Select(d => (int)(JToken)d).ToList();
                            if (capabilities.Contains(44))
                            {
                                zdevice.Category = Resources.ZScanView.GroupLightBulbsText; 
                                zdevice.Type = "Light";
                            }
                            else if (capabilities.Contains(39))
                            {
                                zdevice.Category = Resources.ZScanView.GroupLocksText;
                                zdevice.Type = "Lock";
                            }
                            else if (capabilities.Contains(43) || capabilities.Contains(42))
                            {
                                zdevice.Category = Resources.ZScanView.GroupSwitchesAndDimmersText;
                                zdevice.Type = "Switch/Dimmer";
                            }
                            else if (capabilities.Contains(38))
                            {
                                zdevice.Category = Resources.ZScanView.GroupPlugsText; 
                                zdevice.Type = "Plug";
                            }
                            else if (capabilities.Contains(41))
                            {
                                zdevice.Category = Resources.ZScanView.GroupSensorsText;
                                zdevice.Type = "Sensor"; 
                            }
                            else
                            {
                                zdevice.Category = Resources.ZScanView.GroupOthersText;
                                if (capabilities.Contains(38))
                                    zdevice.Type = "Module";
                                else
                                    zdevice.Type = "Other"; 
                            }  
                            m_ZDevices.Add(zdevice);
                        }
                        // The catalogue is sorted by friendly name and grouped by type plus
                        // friendly name, and each group's first entry supplies every field. For
                        // example, two Light entries named "Foo" with models A1 and A2 collapse
                        // into one entry with Model A1, while a Lock also named "Foo" stays
                        // separate. Name is filled from Manufacturer, and InstructionNextClicked
                        // later expands the same key back into all its models.
                        ZManufactures = m_ZDevices.OrderBy(d => d.FriendlyName).GroupBy(dev => (dev.Type + (dev.FriendlyName ?? string.Empty))).Select(grp => new ZDevice()
                        {
                            Name = grp.First().Manufacturer,
                            FriendlyName = grp.First().FriendlyName,
                            Category = grp.First().Category,
                            Manufacturer = grp.First().Manufacturer,
                            Model = grp.First().Model,
                            Type = grp.First().Type,
                            Id=grp.First().Id
                        }).ToObservableCollection();
                    });
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.GetZigBeeZWaveManufacturers,
                                             UserEventType.UserAction,
                                             TargetType.ZigBeeZWaveDevices,
                                             SubType.Completed, new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "ZScanViewModel: GetZigBeeZWaveManufacturersCompleted failed"
                                             },
                                             new NameValuePair
                                             {
                                                 Name = "Result Status Code",
                                                 Value = response != null ? response.StatusCode.ToString() : string.Empty
                                             });
                }
            }
            catch (System.Exception e)
            {
                ClientSideLogger.Log(TargetOperation.GetZigBeeZWaveManufacturers,
                                             UserEventType.UserAction,
                                             TargetType.ZigBeeZWaveDevices,
                                             SubType.Completed, new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "ZScanViewModel: GetZigBeeZWaveManufacturersCompleted failed"
                                             },
                                             new NameValuePair
                                             {
                                                 Name = "Exception",
                                                 Value = e.ToString()
                                             });
            }
        }

        /// <summary>
        /// Starts one scan request and the start animation. The completion handler is attached for
        /// each request and detaches itself, so the number of attached handlers matches the number
        /// of outstanding requests.
        /// </summary>
        void ScanZigbeeZwaveDevices(bool cancelOperation = false)
        {
            Messenger.Publish<ZScanMessage>(new ZScanMessage() { AnimationState = ZScanMessage.AnimationStates.Start });
            HBusCommunicator.OnGetHubIPScanResultsCompleted += HBusCommunicator_OnScanZigbeeZWaveOperationCompleted;
            HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.MooseheadPairConfig) == false;
            HBusCommunicator.ScanZigbeeZWaveDevices(cancelOperation);
        }

        /// <summary>
        /// Central step of the scan loop. It detaches itself, and if the view has closed it does
        /// nothing more, which ends the loop. A pending cancel leads to stopping, a success adds
        /// devices and scans again, and other codes re-scan, redirect or raise a popup. Every path
        /// that continues the loop calls ScanZigbeeZwaveDevices again, so each response causes at
        /// most one new request.
        /// </summary>
        void HBusCommunicator_OnScanZigbeeZWaveOperationCompleted(object sender, JsonPostResponseEventArgs<HubIPScannedResult> e)
        {
            ClientSideLogger.Log(TargetOperation.HubIPSearchOperation,
                                              UserEventType.UserAction,
                                              TargetType.IPScanResults,
                                              SubType.Completed, new NameValuePair
                                              {
                                                  Name = "comment",
                                                  Value = "ZScanViewModel:" +
                                                           "HBusCommunicator_OnScanZigbeeZWaveOperationCompleted"
                                              });

            // Reset after every response; the next request sets the mode again from the product
            // capability.
            HBusCommunicator.IsRFHotMode = false;

            HBusCommunicator.OnGetHubIPScanResultsCompleted -=
               HBusCommunicator_OnScanZigbeeZWaveOperationCompleted;
            // Once the view is closed, returning here without scanning again lets the loop end
            // quietly.
            if (IsViewOpen)
            {
                Messenger.Publish<ZScanMessage>(new ZScanMessage() { AnimationState = ZScanMessage.AnimationStates.Stop });
                if (m_cancelScan)
                {
                    // Stopping is cancelled-aware: if any devices were collected or this last
                    // response succeeded, the automation config is refreshed first and its handler
                    // then calls StopZScan. Otherwise the scan is stopped directly.
                    if (ScannedDevices.Count > 0 ||
                        e.ErrorCode == 200)
                    {
                        HBusCommunicator.OnProxyResourceGetCompleted +=
                            HBusCommunicator_OnProxyResourceGetCompleted;
                        HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.MooseheadPairConfig) == false;
                        HBusCommunicator.GetAutomationConfig();
                        return;
                    }
                    else
                    {
                        StopZScan();
                    }
                }
                else
                {
                    if (e.ErrorCode == 200)
                    {
                        if (e.Data != null)
                        {

                            // Each scanned entry becomes a UIScannedDevice with its service type
                            // normalised by GetDeviceType, and a setup event is submitted for it.
                            foreach (var kvp in e.Data.ScannedDevices.Values)
                            {
                                //Return to the scan view once a device is discovered
                                if (IsScanView == false)
                                    IsScanView = true;
                                ScannedDevices.Add(new UIScannedDevice()
                                {
                                    FriendlyName = kvp.FriendlyName,
                                    ServiceType = GetDeviceType(kvp.ServiceType),
                                    Manufacturer = kvp.Manufacturer,
                                    ModelName = kvp.ModelName,
                                    Usn = kvp.Usn
                                });
                                LogHomeControlDeviceAddition(kvp);
                            }

                            // Adding items does not go through the ScannedDevices setter, so the
                            // values derived from the list are announced here.
                            RaisePropertyChanged("HasDevices");
                            RaisePropertyChanged("NextButtonText");
                        }
                        // While the edit popup is open the loop pauses here, and
                        // HandleZDeviceEditCompleted restarts it.
                        if (IsEditPopupOpened == false)
                        {
                            // Adding 3 seconds sleep time, since client is getting immediate resonse from hub.
                            Thread.Sleep(3000);
                            // A successful response always schedules exactly one follow-up scan,
                            // which keeps the loop running until cancelled or closed.
                            ScanZigbeeZwaveDevices();
                        }
                    }
                    else if (IsEditPopupOpened == false)
                    {
                        // Code 503 abandons the scan and sends the user to the connect view
                        // without showing a popup.
                        if (e.ErrorCode == 503)
                        {
                            NavigateToConnectRemoteAndHubInfoView();
                        }
                        else if (RemoteCommunicator.ActiveUnit != null)
                        {
                            // A 621 whose first reported Usn is already in the list is treated as
                            // the same device reported again: the loop scans again with no popup.
                            // For example, a list holding Usn "u1" and a 621 naming "u1" silently
                            // rescans, while a 621 naming "u2" shows the 621 popup.
                            if (e.ErrorCode == 621 &&
                                e.Data != null && e.Data.ScannedDevices.Count() > 0)
                            {
                                var responseUsn = e.Data.ScannedDevices.First().Value.Usn;
                                if (ScannedDevices.Any(dev => dev.Usn == responseUsn))
                                {
                                    ScanZigbeeZwaveDevices();
                                    return;
                                }
                            }
                            // Code 500 also rescans silently, so it never reaches the popup path
                            // from here.
                            if (e != null && e.ErrorCode == 500)
                            {
                                ScanZigbeeZwaveDevices();
                                return;
                            }
                            // The device name is prepared before ErrorCode is assigned, because
                            // that setter formats the 620, 596 and 621 messages with it. For
                            // example, a 620 naming "Lamp" shows Error620_Info formatted with
                            // "Lamp". With no entries it stays empty.
                            m_CurrentDeviceName = string.Empty;
                            if ((e != null) && (e.Data != null) && (e.Data.ScannedDevices != null) && (e.Data.ScannedDevices.Count > 0))
                            {
                                if (e.Data.ScannedDevices.First().Key != null)
                                {
                                    m_CurrentDeviceName = e.Data.ScannedDevices.First().Value.FriendlyName ?? string.Empty;
                                }
                            }
                            // HubErrorMessage is set before ErrorCode so that the default case of
                            // SetPopupText can copy it into ErrorInfo2.
                            HubErrorMessage = e.ErrorDescription ?? string.Empty;
                            ErrorCode = e.ErrorCode;
                            // The popup is opened last, after all of its text is ready. It is
                            // closed through HandleErrorPopupOkClick or HandleAddDeviceLaterClick.
                            ErrorPopup = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports one discovered device as a setup event. The device id is included only when
        /// GlobalState.DataConsent is true, and any exception is swallowed so that logging cannot
        /// interrupt the scan loop.
        /// </summary>
        private void LogHomeControlDeviceAddition(ScannedDevice device)
        {
            try
            {
                JObject jProp = new JObject();
                jProp.Add(new JProperty("action", "create"));
                jProp.Add(new JProperty("deviceType", "moosehead"));
                jProp.Add(new JProperty("deviceName", device.FriendlyName));
                if (GlobalState.DataConsent)
                {
                    jProp.Add(new JProperty("deviceid", device.Usn));
                }
                jProp.Add(new JProperty("model", device.ModelName));
                jProp.Add(new JProperty("manufacturer", device.Manufacturer));
                RestPlatformCommunicator.SubmitSetupEvent("automation device config", "config", jProp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the four values bsensor, asensor, nsensor and multi, in any letter case, to
        /// "sensor" and returns every other type unchanged with its original case. For example,
        /// "BSensor" gives "sensor" and "Dimmer" stays "Dimmer". A null type throws on ToLower.
        /// </summary>
        public string GetDeviceType(string  type)
        {
            string lower = type.ToLower();
            if ((lower.Equals("bsensor")) || (lower.Equals("asensor")) || (lower.Equals("nsensor")) || (lower.Equals("multi")))
                return "sensor";
            else
                return type;
        }

        /// <summary>
        /// Final config refresh before leaving. A success is stored in GlobalState and a failure is
        /// logged with its code, and in both cases StopZScan runs afterwards, so the screen always
        /// goes on to stop and navigate.
        /// </summary>
        private void HBusCommunicator_OnProxyResourceGetCompleted(
            object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            HBusCommunicator.OnProxyResourceGetCompleted -=
                HBusCommunicator_OnProxyResourceGetCompleted;
            SmartDispatcher.BeginInvoke(() =>
            {
                if ((e != null) && (e.ErrorCode == 200) && (e.Data != null))
                {
                    ClientSideLogger.Log(TargetOperation.RemoteSaveRequest,
                                                         UserEventType.UserAction,
                                                         TargetType.AutomationConfig,
                                                         SubType.Start, new NameValuePair
                                                         {
                                                             Name = "comment",
                                                             Value = "ZScanViewModel: HBusCommunicator_OnProxyResourceGetCompleted"
                                                         });
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.RemoteSaveRequest,
                                                         UserEventType.UserAction,
                                                         TargetType.AutomationConfig,
                                                         SubType.Start, new NameValuePair
                                                         {
                                                             Name = "comment",
                                                             Value = "ZScanViewModel: HBusCommunicator_OnProxyResourceGetCompleted"
                                                         },
                                                         new NameValuePair
                                                         {
                                                             Name = "exception",
                                                             Value = e.ErrorCode + " " + (e.ErrorDescription ?? string.Empty)
                                                         });
                }

                StopZScan();
            });
        }

        /// <summary>
        /// Both flows stop the same way and differ only in the flag set for the add-device path. If
        /// the remote is idle the scan is stopped now; otherwise m_cancelScan lets the in-flight
        /// scan's completion finish the job. Busy stays shown until the stop completion hides it.
        /// </summary>
        public void NextButtonClicked()
        {
            //Navigation case for adding mooshead from moosh update flow from IP Scan Page
            if (GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow"))
            {
                //If the main thread is busy, then cancel the scanning process 
                //So that it will gracefully come out of main thread and close the view
                if (RemoteCommunicator.Operating == false)
                {
                    UIStateHelper.ShowBusy();
                    StopZScan();
                }
                else
                {  
                    // Read by HBusCommunicator_OnScanZigbeeZWaveOperationCompleted, which then
                    // refreshes the config or stops instead of scanning again.
                    m_cancelScan = true;
                    UIStateHelper.ShowBusy();
                }
            }
            else
            {
                //Navigation case for adding moosehead flow from Add Device page
                GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true);

                //If the main thread is busy, then cancel the scanning process 
                //So that it will gracefully come out of main thread and close the view
                if (RemoteCommunicator.Operating == false)
                {
                    UIStateHelper.ShowBusy();
                    StopZScan();
                }
                else
                {
                    m_cancelScan = true;
                    UIStateHelper.ShowBusy();
                }
            }
        }

        /// <summary>
        /// Stops by issuing the scan request with a second true argument, on the same completion
        /// event. The different handler attached here turns that response into navigation.
        /// </summary>
        public void StopZScan()
        {
            HBusCommunicator.OnGetHubIPScanResultsCompleted += 
                HBusCommunicator_OnZScanStopOperationCompleted;
            HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.MooseheadPairConfig) == false;
            HBusCommunicator.ScanZigbeeZWaveDevices(false, true);
        }

        /// <summary>
        /// Hides busy and navigates whatever the response code was, so a failed stop still leaves
        /// the screen.
        /// </summary>
        void HBusCommunicator_OnZScanStopOperationCompleted(object sender, JsonPostResponseEventArgs<HubIPScannedResult> e)
        {
            ClientSideLogger.Log(TargetOperation.HubIPSearchOperation,
                                               UserEventType.UserAction,
                                               TargetType.IPScanResults,
                                               SubType.Completed, new NameValuePair
                                               {
                                                   Name = "comment",
                                                   Value = "ZScanViewModel:" +
                                                            "HBusCommunicator_OnZScanStopOperationCompleted"
                                               });

           
            HBusCommunicator.IsRFHotMode = false; 
            HBusCommunicator.OnGetHubIPScanResultsCompleted -=
               HBusCommunicator_OnZScanStopOperationCompleted;
            UIStateHelper.HideBusy();
            NavigateToNext();
        }

        /// <summary>
        /// Clears the scan results and flow flags, then picks the target. The upgrade flow goes to
        /// "sync". The after-IP-scan flag goes to "next" and is cleared, so it applies only once.
        /// Any other case goes to "close".
        /// </summary>
        public void NavigateToNext()
        {
            ScannedDevices.Clear();
            GlobalState.SetValue<bool>("martiniWeb/IsZDevicesScanFlow", false);
            GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);
            //This boolean would be true if the forward navigation is happening from InstallationSteps to Scan view
            if (GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow"))
            {
                Navigate("sync");
            }
            //this boolean would be true if the forward navigation is happening from IPScan Page to Scan view
            else if (GetStateValue<bool>(StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow"))
            {
                SetStateValue<bool>(StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow", false);
                Navigate("next");
            }            
            else
            {
                Navigate("close");
            }
        }

        public void HandleReadInstruction()
        {
            // The setter also hides the FAQ and switches ViewTitle to the instruction title.
            IsScanView = false;
        }

        /// <summary>
        /// A newly initialised unit causes a redirect only when GlobalState reports it as the wrong
        /// remote.
        /// </summary>
        void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                NavigateToConnectRemoteAndHubInfoView();
            }
        }

        void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            NavigateToConnectRemoteAndHubInfoView();
        }

        /// <summary>
        /// Runs on the dispatcher. It marks IsZDevicesScanFlow true (NavigateToNext sets it false)
        /// and hides any busy indicator that callers showed before the redirect.
        /// </summary>
        void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.NavigateToConnectRemoteAndInfoView,
                UserEventType.UserAction,
                TargetType.Nothing,
                SubType.Error, new NameValuePair
                {
                    Name = "comment",
                    Value = "ZScanViewModel: NavigateToConnectRemoteAndHubInfoView()"
                });
                GlobalState.SetValue<bool>("martiniWeb/IsZDevicesScanFlow", true);
                UIStateHelper.HideBusy();
                base.Navigate("connectRemoteAndHubInfoView");
            });
        }

        /// <summary>
        /// Attached in Activated and removed in Deactivated, so repeated activations do not attach
        /// the same handlers twice.
        /// </summary>
        void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized +=
                RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged +=
                RemoteCommunicator_UnitUnPlugged;
        }

        void UnHookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized -=
                RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -=
                RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// Clearing the edit-popup flag here means the next Activated takes the normal scan start
        /// path.
        /// </summary>
        protected override void Deactivated()
        {
            UnHookRemoteEvents();
            IsEditPopupOpened = false;
            base.Deactivated();
        }

        /// <summary>
        /// Closing the error popup resumes scanning when the remote is idle, including after a 1000
        /// edit error; a scan still in flight re-arms itself.
        /// </summary>
        public void HandleErrorPopupOkClick()
        {
            ErrorPopup = false;
            if (RemoteCommunicator != null && RemoteCommunicator.Operating == false)
            {
                ScanZigbeeZwaveDevices();
            }
        }

        /// <summary>
        /// With devices found outside the upgrade flow, the automation config is refreshed first
        /// and its handler calls StopZScan. Otherwise the scan stops at once.
        /// </summary>
        public void HandleAddDeviceLaterClick()
        {
            ErrorPopup = false;
            if (ScannedDevices.Count > 0 && GlobalState.GetValue<bool>("martiniWeb/IsMooseHeadUpgradeFlow") == false)
            {
                UIStateHelper.ShowBusy();
                HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
                HBusCommunicator.IsRFHotMode = GlobalState.Product.HasCapability(SupportedCapability.MooseheadPairConfig) == false;
                HBusCommunicator.GetAutomationConfig();
            }
            else
            {
                StopZScan();
            }
        }

        /// <summary>
        /// False only for code 1000, the edit-error popup, which offers OK alone.
        /// </summary>
        public bool PopupAddDeviceLaterVisible
        { get { return (ErrorCode != 1000); } }
        /// <summary>
        /// Nothing in this class sets it to true. While it is true, scan completions stop issuing
        /// new scans and Activated does not start one.
        /// </summary>
        public bool IsEditPopupOpened { get; set; }

        public string NextButtonText
        {
            get
            {
                // Before any device is found the button shows the NextButtonText resource;
                // afterwards it shows NextText.
                if (HasDevices==false)
                {
                    return Resources.ZScanView.NextButtonText;
                }
                else
                {
                    return Resources.ZScanView.NextText;
                }
            }
        }

        public bool ErrorPopup
        {
            get { return m_ErrorPopup; }
            // Also raises PopupAddDeviceLaterVisible so the button state is re-read every time the
            // popup opens or closes.
            set 
            { 
                m_ErrorPopup = value;
                RaisePropertyChanged("PopupAddDeviceLaterVisible");
                RaisePropertyChanged("ErrorPopup");
            }
        }

        public int ErrorCode
        {
            get { return m_ErrorCode; }
            // SetPopupText runs before the change is announced, so the header, info and button
            // text already match the new code.
            set 
            { 
                m_ErrorCode = value;
                SetPopupText();
                RaisePropertyChanged("ErrorCode"); 
            }
        }

        public string HubErrorMessage
        {
            get { return m_HubErrorMessage; }
            set
            {
                m_HubErrorMessage = value;
                RaisePropertyChanged("HubErrorMessage");
            }
        }
        
        public string OKText
        {
            get { return m_OKText; }
            set 
            {
                m_OKText = value;
                RaisePropertyChanged("OKText");
            }
        }

        /// <summary>
        /// Clears the three text fields directly without notifications, then fills them through
        /// their properties for the current code. Codes 500 and 603 share one message with
        /// ResumeText on the button. Code 1000 leaves the header and info for the caller to fill.
        /// Any unlisted code, for example 700, reuses the 592 texts and shows HubErrorMessage as
        /// the second line.
        /// </summary>
        void SetPopupText()
        {
            this.m_ErrorInfo = string.Empty;
            this.m_PopupHeader = string.Empty;
            this.m_ErrorInfo2 = string.Empty;
            switch (ErrorCode)
            {
                case 600:
                    PopupHeader = Resources.ZScanView.Error600_Header;
                    ErrorInfo = Resources.ZScanView.Error600_Info;
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.OKText;
                    break;
                case 620:
                    PopupHeader = Resources.ZScanView.Error620_Header;
                    ErrorInfo = string.Format(Resources.ZScanView.Error620_Info, m_CurrentDeviceName ?? string.Empty);
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.OKText;
                    break;
                case 596:
                    PopupHeader = Resources.ZScanView.Error596_Header;
                    ErrorInfo = string.Format(Resources.ZScanView.Error596_Info, m_CurrentDeviceName ?? string.Empty);
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.OKText;
                    break;
                case 621:
                    PopupHeader = Resources.ZScanView.Error621_Header;
                    ErrorInfo = string.Format(Resources.ZScanView.Error621_Info, m_CurrentDeviceName ?? string.Empty);
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.OKText;
                    break;
                case 592:
                    PopupHeader = Resources.ZScanView.Error592_Header;
                    ErrorInfo = Resources.ZScanView.Error592_Info;
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.OKText;
                    break;
                case 500:
                case 603:
                    PopupHeader = Resources.ZScanView.Error500_Header;
                    ErrorInfo = Resources.ZScanView.Error500_Info;
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.ResumeText;
                    break;
                case 1000:
                    ErrorInfo2 = string.Empty;
                    OKText = Resources.ZScanView.OKText;
                    break;
                    
                default:
                    PopupHeader = Resources.ZScanView.Error592_Header;
                    ErrorInfo = Resources.ZScanView.Error592_Info;
                    ErrorInfo2 = HubErrorMessage;
                    OKText = Resources.ZScanView.OKText;
                    break;
            }
            // Announced here because some ErrorCode changes move into or out of 1000, which
            // decides whether the add-later button is visible.
            RaisePropertyChanged("PopupAddDeviceLaterVisible");
        }

        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
            set
            {
                m_ErrorInfo = value;
                RaisePropertyChanged("ErrorInfo");
            }
        }

        public string ErrorInfo2
        {
            get { return m_ErrorInfo2; }
            // Changing the second line also re-announces its visibility, which depends on it being
            // non-empty.
            set
            {
                m_ErrorInfo2 = value;
                RaisePropertyChanged("ErrorInfo2Visiblity");
                RaisePropertyChanged("ErrorInfo2");
            }
        }

        /// <summary>
        /// True only for a non-empty second line; in SetPopupText only the default case fills it.
        /// </summary>
        public bool ErrorInfo2Visiblity {
            get {
                return string.IsNullOrEmpty(m_ErrorInfo2) == false;
            }
        }

        public string PopupHeader
        {
            get { return m_PopupHeader; }
            set
            {
                m_PopupHeader = value;
                RaisePropertyChanged("PopupHeader");
            }
        }

        public ObservableCollection<UIScannedDevice> ScannedDevices
        {
            get { return m_ScannedDevices; }
            // The setter raises HasDevices but not NextButtonText; code that adds items announces
            // both itself.
            set
            {
                m_ScannedDevices = value;
                RaisePropertyChanged("ScannedDevices");
                RaisePropertyChanged("HasDevices");
            }
        }

        public bool HasDevices
        {
            get
            {
                // The null check covers the moment in HandleZDeviceEditCompleted when the
                // collection is briefly null.
                return (m_ScannedDevices != null) && (m_ScannedDevices.Count > 0);
            }
        }

        public bool IsScanView
        {
            get { return m_IsScanView; }
            // Each switch of view also hides the FAQ, and the title is re-announced because
            // ViewTitle depends on this flag.
            set
            {
                m_IsScanView = value;
                ShowFAQ = false;
                RaisePropertyChanged("IsScanView");
                RaisePropertyChanged("ViewTitle");
            }
        }

        public string ViewTitle
        {
            get
            {
                // On the instruction view the title is m_ViewTitle, which is set only when ZModels
                // becomes null.
                return IsScanView ? Resources.ZScanView.ViewTitle : m_ViewTitle;
            }
            
           
        }

        public ObservableCollection<ZDevice> ZDevices
        {
            get 
            {
                // One bound list that switches between the model list and the grouped manufacturer
                // list, depending on IsModelScreen.
                return IsModelScreen ? m_ZModels : m_ZManufactures;
            }
        }
         
        public ObservableCollection<ZDevice> ZModels
        {
            get {return m_ZModels;}
            // Only null is assigned within this class. It returns to the manufacturer list and
            // resets the title, and the dependent list, title and pairing text are announced with
            // it.
            set
            {
                m_ZModels = value;
                if (value == null)
                    m_ViewTitle = Resources.ZScanView.PairingInstructionsTitle;
                RaisePropertyChanged("ZModels");
                RaisePropertyChanged("ZDevices");
                RaisePropertyChanged("ViewTitle");
                RaisePropertyChanged("PairingInfo");
            }
        }

        public bool IsModelScreen
        {
            get { return ZModels != null; }
        }

        public ObservableCollection<ZDevice> ZManufactures
        {
            get { return m_ZManufactures;}
            // Raising ZDevices and PairingInfo here refreshes the bound list once the catalogue
            // has been parsed.
            set
            {
                m_ZManufactures = value;
                RaisePropertyChanged("ZManufactures");
                RaisePropertyChanged("ZDevices");
                RaisePropertyChanged("ViewTitle");
                RaisePropertyChanged("PairingInfo");
            }
        }

        public ZDevice SelectedZDevice
        {
            get { return m_SelectedZDevice; }
            // Does not announce ZDeviceName; that name is refreshed when ShowFAQ changes, which is
            // when the FAQ shows it.
            set
            {
                m_SelectedZDevice = value;
                RaisePropertyChanged("SelectedZDevice");
            }
        }

        public string ZDeviceName
        {
            get 
            {
                // Empty when nothing is selected or the selection has no friendly name.
                if (SelectedZDevice == null)
                    return string.Empty;
               return SelectedZDevice.FriendlyName ?? string.Empty;
            }
        }

        public string ZDeviceModels
        {
            get { return m_ZDeviceModels; }
            set 
            {
                m_ZDeviceModels = value;
                RaisePropertyChanged("ZDeviceModels");
            }
        }

        public string PairingInfo
        {
            // Uses the Type of the first model. For example, models of Type "Lock" give
            // PairingInfoModel formatted with "Lock"; an empty model list gives an empty type.
            get
            {
                if (!IsModelScreen)
                    return Resources.ZScanView.PairingInfo;
                return string.Format(Resources.ZScanView.PairingInfoModel,
                    ZModels.FirstOrDefault() != null ? ZModels.FirstOrDefault().Type : string.Empty);
            }
        }

        public bool ShowFAQ
        {
            get { return m_ShowFAQ;}
            set
            {
                m_ShowFAQ = value;
                RaisePropertyChanged("ZDeviceName");
                RaisePropertyChanged("ShowFAQ");
            }
        }

        public string FaqContent
        {
            get { return m_FaqContent;}
            set
            {
                m_FaqContent = value;
                RaisePropertyChanged("FaqContent");
            }
        }

        /// <summary>
        /// Back steps one level at a time: from the model list to the manufacturer list, then from
        /// there to the scan view.
        /// </summary>
        public void InstructionCancelClicked()
        {
            if (IsModelScreen) {
                ZModels = null;
            }else{
                IsScanView = true;
            }
        }


        /// <summary>
        /// Does nothing without a selection. It re-expands the grouped selection into every
        /// catalogue model with the same type and friendly name; for example, "Foo" Light with
        /// models A1 and A2 gives "A1, A2". It then downloads the FAQ page, and busy stays shown
        /// until faqClient_DownloadStringCompleted.
        /// </summary>
        public void InstructionNextClicked()
        {
            if (SelectedZDevice != null)
            {
                UIStateHelper.ShowBusy();
                string[] models = m_ZDevices.Where(dev => dev.Type == SelectedZDevice.Type && dev.FriendlyName == SelectedZDevice.FriendlyName).Select(sel => sel.Model ?? string.Empty).ToArray();
                ZDeviceModels = string.Join(", ", models);
                
                m_faqClient = new WebClient();
                m_faqClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(faqClient_DownloadStringCompleted);
                // The FAQ address comes from the manufacturer cache for the selected manufacturer,
                // model and product identifier, with its client query value replaced.
                m_faqClient.DownloadStringAsync(new System.Uri(
                    ManafacturerCache.GetFAQUrl(SelectedZDevice.Manufacturer ,SelectedZDevice.Model ,GlobalState.Account.ActiveRemote.OriginalProductIdentifier).Replace("client=silverlight", "client=zigbeezwave")));
            }
        }

        /// <summary>
        /// Always hides busy. A failed or empty download shows the fixed fallback text and is
        /// logged with the device details. The content and the FAQ flag are set on the dispatcher,
        /// and ShowFAQ also refreshes ZDeviceName.
        /// </summary>
        void faqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            string faqContent = string.Empty;
            UIStateHelper.HideBusy();
            if(e.Error == null && string.IsNullOrEmpty(e.Result)==false)
            {
                faqContent = FormatFAQContent(e.Result.ToString());
            }
            else
            {
                faqContent = "Instruction not available."; 
                string error = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                ClientSideLogger.Log(TargetOperation.ManufacturerFAQ,
                                                       UserEventType.UserAction,
                                                       TargetType.ManufacturerFAQ,
                                                       SubType.Error,
                                                       new NameValuePair
                                                       {
                                                           Name = "Device",
                                                           Value = "Manufacturer : " + SelectedZDevice.Manufacturer + " Model : " + SelectedZDevice.Model + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier
                                                       },
                                                                                                              new NameValuePair()
                                                       {
                                                           Name = "comment",
                                                           Value = "ZScanViewModel : faqClient_DownloadStringCompleted" + error
                                                       });
               
            }
            SmartDispatcher.BeginInvoke(() =>
            {
                FaqContent = faqContent;
                ShowFAQ = true;
            });
        }

        /// <summary>
        /// Builds the FAQ HTML from a fixed left-aligned style block, an optional device image, and
        /// content reshaped by a script function of the hosting page. The function receives the
        /// localised pairing, unpairing and article labels.
        /// </summary>
        private string FormatFAQContent(string content)
        {
            string style = "<head><style type=\"text/css\">\r\n" +
                    "                    body { text-align: left; }\r\n" +
                    "                    div { text-align: left; }\r\n" +
                    "                    p { text-align: left; }\r\n" +
                    "                    table { text-align: left; }\r\n" +
                    "                    title { text-align: left; }\r\n" +
                    "                    link { text-align: left; }\r\n" +
                    "                    ol { text-align: left; }\r\n" +
                    "                    td { text-align: left; }\r\n" +
                    "                    li { margin-bottom: 5px; }\r\n" +
					"\t\t\t\t\t.ZDevices div.product {\r\n" +
					"\t\t\t\t\tbackground-color: #fff !important;\r\n" +
					"\t\t\t\t\ttext-align: center !important;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t.ZDevices div.product img {\r\n" +
					"\t\t\t\t\tmargin-top: 1.25em !important;\r\n" +
					"\t\t\t\t\tmargin-bottom: 10px !important;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t.ZDevices p {\r\n" +
					"\t\t\t\t\tpadding: 0 1.25em !important;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t.ZDeviceHeading {\r\n" +
					"\t\t\t\t\tfont-weight: bold !important;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\tp.ZDeviceName {\r\n" +
					"\t\t\t\t\tfont-weight: bold !important;\r\n" +
					"\t\t\t\t\toverflow: hidden !important;\r\n" +
					"\t\t\t\t\t-ms-text-overflow: ellipsis;\r\n" +
					"\t\t\t\t\t-o-text-overflow: ellipsis;\r\n" +
					"\t\t\t\t\ttext-overflow: ellipsis;\r\n" +
					"\t\t\t\t\twhite-space: nowrap;\r\n" +
					"\t\t\t\t\tmargin: 0 !important;\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\tp.ZDeviceType, p.ZDeviceMode {\r\n" +
					"\t\t\t\t\toverflow: hidden !important;\r\n" +
					"\t\t\t\t\t-ms-text-overflow: ellipsis;\r\n" +
					"\t\t\t\t\t-o-text-overflow: ellipsis;\r\n" +
					"\t\t\t\t\ttext-overflow: ellipsis;\r\n" +
					"\t\t\t\t\twhite-space: nowrap;\r\n" +
					"\t\t\t\t\tmargin: 0 !important;\r\n" +
					"\t\t\t\t\t}\r\n" +
                    "                    </style></head>";

            string faqImage = string.Empty;
            if (string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/FAQAssetsImage")) == false)
            {
                // The image address is the configured asset base followed by the selected device's
                // Id and ".png"; no image is added when the base is empty.
                faqImage = "<img src=\"" + GlobalState.GetValue<string>("/martiniWeb/FAQAssetsImage") + SelectedZDevice.Id + ".png\">";
            }
            // HtmlPage.Window.Invoke calls the page's formatFAQContent function, and its return
            // value is cast to string.
            return style + faqImage + (string)HtmlPage.Window.Invoke("formatFAQContent", new object[] { content, Resources.ZScanView.PairingInstructionsTitle, Resources.ZScanView.UnPairingInstructionsText, Resources.ZScanView.ArticleDetailsText });
        }

        public void FaqBackClicked()
        {
            // Goes back to the instruction list and keeps the selection and the model list.
            ShowFAQ = false;
        }

        public void FaqOkClicked()
        {
            // IsScanView already hides the FAQ, and clearing ZModels resets the instruction flow
            // to the manufacturer list for the next visit.
            IsScanView = true;
            ZModels = null;
            ShowFAQ = false;
        }
    }
}
