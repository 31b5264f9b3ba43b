/*
 * Sends a Zigbee/Z-Wave scan command to the hub and turns hub JSON into model objects.
 * ScanZigbeeZWaveDevices posts the request, or defers it while the communicator is busy.
 * ScanZigbeeZWaveDevicesCompleted parses the reply through ConvertRawResponseToDevices, picks a
 * status code from the first scanned device, and reports it through
 * OnGetHubIPScanResultsCompleted. JObjectConvert and JObjectConvertToGateways are independent
 * parsers: the first builds a whole AutomationConfig from a configuration document, and the second
 * lists gateways from a "data" object.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Json;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.Models.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Providers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        #region Harmony 2.1 - Remote Commands

        /// <summary>
        /// Scans for Zigbee and Z-Wave devices in the area.
        /// </summary>
        public void ScanZigbeeZWaveDevices(bool cancelOperation = false, bool doneOperation = false)
        {

            // A request can only be posted while the shared RemoteCommunicator is idle. Otherwise
            // the same logging, request setup and post are queued through
            // DeferredExecutionManager, gated by CanExecuteDeferredAction.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HONeworkDeviceScan, UserEventType.Click, TargetType.Hub, SubType.Request, new[] { new NameValuePair { Name = "Comment", Value = "HBusCommunicator:ScanZigbeeZWaveDevices" } });
                // Note: cmdZigbeeZwaveScan takes longer than the default timeout we give to requests, so we pass a different timeout here.                
                SetJsonRequest(cmdZigbeeZwaveScan, new ZScanRequest(cancelOperation, doneOperation), hbusZigbeeZWaveScanTimeout, false);
                // The completion handler is attached before the post starts, so a reply that
                // arrives at once is still seen. The handler detaches itself, so each scan request
                // gets exactly one callback.
                RemoteCommunicator.SimplePostResponseCompleted += ScanZigbeeZWaveDevicesCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubZScan);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HONeworkDeviceScan, UserEventType.Click, TargetType.Hub, SubType.Request, new[] { new NameValuePair { Name = "Comment", Value = "HBusCommunicator:ScanZigbeeZWaveDevices deferred execution" } });
                // The deferred lambda captures cancelOperation and doneOperation, so the queued
                // request carries the flags from this call.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HONeworkDeviceScan, UserEventType.Click, TargetType.Hub, SubType.Request, new[] { new NameValuePair { Name = "Comment", Value = "HBusCommunicator:ScanZigbeeZWaveDevices" } });
                    // Note: cmdZigbeeZwaveScan takes longer than the default timeout we give to requests, so we pass a different timeout here.                
                    SetJsonRequest(cmdZigbeeZwaveScan, new ZScanRequest(cancelOperation, doneOperation), hbusZigbeeZWaveScanTimeout, false);
                    RemoteCommunicator.SimplePostResponseCompleted += ScanZigbeeZWaveDevicesCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubZScan);
                }, CanExecuteDeferredAction, 10);
            }
        }

        private void ScanZigbeeZWaveDevicesCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaching first keeps a later, unrelated SimplePostResponseCompleted from running
            // this handler again.
            RemoteCommunicator.SimplePostResponseCompleted -= ScanZigbeeZWaveDevicesCompleted;

            ClientSideLogger.Log(TargetOperation.HONeworkDeviceScan, UserEventType.Click, TargetType.Hub, SubType.Response, new[] { new NameValuePair { Name = "Comment", Value = "HBusCommunicator:ScanZigbeeZWaveDevicesCompleted" } });

            // Note: Sometimes this call returns with no error; however, the response comes back with errors populated within it, including "errorCode".  
            var jsonResponse = GetJsonData(e);

            // With no subscriber the reply is read and logged but then dropped, and no parsing of
            // devices takes place.
            if (OnGetHubIPScanResultsCompleted != null)
            {
                if (jsonResponse.HasError())
                {
                    // A reply with errors is unwrapped into a JsonPostResponseError so that its
                    // error code can be reported.
                    JsonPostResponse<JsonPostResponseError> parsedResponseWithError = DeSerializeUnitResponse(jsonResponse);
                    // An outer code of 200 means the transport succeeded and the failure is
                    // carried inside the data. For example, code 200 with data errorCode 5 reports
                    // ErrorCode 5 and "Error : 5". Any other outer code, such as 500, is reported
                    // as is.
                    if (parsedResponseWithError.Code == 200)
                    {
                        OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult>
                        {
                            ErrorCode = parsedResponseWithError.Data.ErrorCode,
                            ErrorDescription = "Error : " + parsedResponseWithError.Data.ErrorCode
                        });
                    }
                    else
                    {
                        OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult>
                        {
                            ErrorCode = parsedResponseWithError.Code,
                            ErrorDescription = "Error : " + parsedResponseWithError.Code
                        });
                    }
                    // Error replies end here, with no device data attached.
                    return;
                }
                // The reply is read as a dictionary of scanned devices keyed by device id. Only
                // the first device is examined below.
                var scanResult = ConvertRawResponseToDevices(jsonResponse);
                ScannedDevice hub = null;
                if (scanResult.ScannedDevices.Values != null && scanResult.ScannedDevices.Values.Count > 0)
                {
                    hub = scanResult.ScannedDevices.Values.FirstOrDefault();
                }

                // The checks run in a fixed order. An "unknown" type wins over already-paired, and
                // already-paired wins over success. DeviceClass holds the text of the
                // alreadyPaired flag, so "True" means the device is already paired.
                if (hub != null && !string.IsNullOrEmpty(hub.ServiceType) && hub.ServiceType.Equals("unknown", StringComparison.OrdinalIgnoreCase))
                {
                    OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult> { Data = scanResult, ErrorCode = HBusErrorCodes.ZDEVICE_NOT_SUPPORTED });
                }
                else if (hub != null && !string.IsNullOrEmpty(hub.DeviceClass) && hub.DeviceClass.Equals("True", StringComparison.OrdinalIgnoreCase))
                {
                    OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult> { Data = scanResult, ErrorCode = HBusErrorCodes.ZDEVICE_ALREADY_PAIRED });
                }
                else if (hub == null) // zigbee and zwave both failed because hub is not in response.
                {
                    // An empty device list means neither radio found anything, so no data is
                    // passed with the failure code.
                    OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult> { Data = null, ErrorCode = HBusErrorCodes.ZDEVICE_ADDITION_FAILURE });
                }
                else
                {
                    OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult> { Data = scanResult, ErrorCode = 200 });
                }

            }
            
            }

        /// <summary>
        /// Builds a HubIPScannedResult from a scan reply. Each property of "data" except errorCode
        /// becomes one ScannedDevice, keyed by the property name. Returns null for a null or empty
        /// string.
        /// </summary>
        public HubIPScannedResult ConvertRawResponseToDevices(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            json.Log(JsonStringExtensions.LogType.RemoteResponse);

            // Every "[]" in the text is rewritten as "{}", so an empty array anywhere, including
            // in the capabilities or data sections, parses as an empty object and the JObject
            // casts below succeed.
            json = json.Replace("[]", "{}"); // to avoid null reference exp when a resource comes empty - [] instead of {}
            JObject data = (JObject)JObject.Parse(json)["data"];
            HubIPScannedResult hiss = new HubIPScannedResult();
            hiss.ScannedDevices = new Dictionary<string, ScannedDevice>();
            ScannedDevice device;
            foreach (var obj in data)
            {
                // The comparison ignores case, so "errorCode" and "ErrorCode" are both treated as
                // status rather than as a device.
                if (!obj.Key.Equals("errorCode", StringComparison.OrdinalIgnoreCase))
                {
                    JObject device_attributes = (JObject)obj.Value;
                    JObject capabilities = (JObject)device_attributes["capabilities"];
                    device = new ScannedDevice();
                    // The boolean alreadyPaired is stored as its text, "True" or "False", which
                    // the completion handler compares against.
                    device.DeviceClass = device_attributes.Value<bool>("alreadyPaired").ToString();
                    device.Manufacturer = device_attributes.Value<string>("manufacturer");
                    device.ServiceType = device_attributes.Value<string>("type");
                    device.ModelName = device_attributes.Value<string>("model");
                    device.FriendlyName = device_attributes.Value<string>("name");
                    device.Usn = device_attributes.Value<string>("gatewayDeviceId");
                    // The device is added before its type is refined. ScannedDevice is a reference
                    // type, so the change below is seen through the dictionary entry too.
                    hiss.ScannedDevices.Add(obj.Key, device);
                    try
                    {
                        // Only "lamp" and "plug" are reclassified, and capabilities decide the
                        // type. If both dim fields are missing, the device is a plug. If both are
                        // true, it is a lamp. Failing those, a class of plug, switch or outlet
                        // makes it a plug. Anything else keeps the reported type.
                        if (device.ServiceType == "lamp" || device.ServiceType == "plug")
                        {
                            // A dim field holding a value that cannot be read as a boolean throws
                            // in the next test. The empty catch then leaves the type as reported.
                            if (capabilities != null && capabilities.Value<string>("dimLevel") == null && capabilities.Value<string>("dimUpDown") == null)
                            {
                                device.ServiceType = "plug";
                            }
                            else if (capabilities != null && capabilities.Value<bool>("dimLevel") && capabilities.Value<bool>("dimUpDown"))
                            {
                                device.ServiceType = "lamp";
                            }
                            else if (capabilities != null && (capabilities.Value<string>("class") == "plug" || capabilities.Value<string>("class") == "switch" || capabilities.Value<string>("class") == "outlet"))
                            {
                                device.ServiceType = "plug";
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            return hiss;
        }
        /// <summary>
        /// Parses a full automation configuration into an AutomationConfig. Gateways, devices,
        /// scenes, programs and groups are filled in that order, and the device pass depends on the
        /// gateway dictionary already built. Returns null only for a null string.
        /// </summary>
        public AutomationConfig JObjectConvert(string stream)
        {
            if(stream == null)
            {
                return null;
            }
            JObject data = JObject.Parse(stream);
            // The id and account_uri fields are read without null checks, so the document is
            // expected to contain both.
            JValue id = (JValue)data["id"];
            JValue account_uri = (JValue)data["account_uri"];
            JObject gateways = (JObject)data["gateways"];
            JObject devices = (JObject)data["devices"];
            JObject programs = (JObject)data["programs"];
            JObject groups = (JObject)data["groups"];
            JObject scene = (JObject)data["scenes2"];

            AutomationConfig config = new AutomationConfig();
            config.id = id.Value.ToString();
            config.account_uri = account_uri.Value.ToString();

            Dictionary<string, AutomationGateway> allGateway = new Dictionary<string, AutomationGateway>();
            foreach (KeyValuePair<string, JToken> gateway in gateways)
            {
                JObject gtway = (JObject)gateway.Value;
                // Only gateways whose type matches one of these fifteen names, ignoring case, are
                // kept. Devices on any other gateway are dropped in the device pass.
                if (gtway.Value<string>("type").Equals("hue", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("nest", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("icontrol", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("honeywell", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("smartthings", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("caseta", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("rheem", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("moosehead", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("august", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("insteon", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("qivicon", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("ecobee", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("lifx", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("wemo", StringComparison.InvariantCultureIgnoreCase) ||
                    gtway.Value<string>("type").Equals("hunterdouglas", StringComparison.InvariantCultureIgnoreCase))
                {
                    AutomationGateway ag = new AutomationGateway();
                    ag.name = gtway.Value<string>("name");
                    ag.type = gtway.Value<string>("type");
                    ag.status = gtway.Value<string>("status");
                    ag.udn = gtway.Value<string>("udn");
                    ag.urlBase = gtway.Value<string>("urlBase");
                    // Each optional field has its own try, so a bad secret does not stop product
                    // or bridgeUrlBase from being read.
                    try
                    {
                        ag.secret = gtway.Value<string>("secret");
                    }
                    catch { }
                    try
                    {
                        ag.product = gtway.Value<string>("product");
                    }
                    catch { }

                    try
                    {
                        ag.bridgeUrlBase = gtway.Value<string>("bridgeUrlBase");
                    }
                    catch { }
                    allGateway.Add(gateway.Key, ag);
                }
                
            }
            config.gateways = allGateway;

            Dictionary<string, AutomationDevice> allDevices = new Dictionary<string, AutomationDevice>();

            foreach (KeyValuePair<string, JToken> device in devices)
            {
                JObject dev = (JObject)device.Value;
                // A device is kept only if its gatewayId names a gateway kept above. Of its types,
                // extScene and empty types are skipped.
                if (!string.IsNullOrEmpty(dev.Value<string>("gatewayId")) && dev.Value<string>("gatewayId") != null && allGateway.Keys.Contains(dev.Value<string>("gatewayId")))
                {
                    string devType = dev.Value<string>("type");
                    if (!string.IsNullOrEmpty(devType) && !devType.Equals("extScene",StringComparison.OrdinalIgnoreCase))
                    {
                        JObject capabilities = (JObject)dev["capabilities"];
                        AutomationDevice ad = new AutomationDevice();
                        // A non-empty "rename" takes precedence over the original "name".
                        if (!string.IsNullOrEmpty(dev.Value<string>("rename")))
                        {
                            ad.name = dev.Value<string>("rename");
                        }
                        else
                        {
                            ad.name = dev.Value<string>("name");
                        }
                        ad.type = dev.Value<string>("type");
                        ad.gatewayId = dev.Value<string>("gatewayId");
                        ad.gatewayDeviceId = dev.Value<string>("gatewayDeviceId");
                        if (capabilities != null)
                        {
                            ad.capabilities = new AutomationCapabilities();
                            // Both flags share one try. If dimLevel cannot be converted, dimUpDown
                            // is not read and keeps its default.
                            try
                            {
                                ad.capabilities.dimLevel = Convert.ToBoolean(capabilities.Value<string>("dimLevel"));
                                ad.capabilities.dimUpDown = Convert.ToBoolean(capabilities.Value<string>("dimUpDown"));
                            }
                            catch { }
                        }
                        JObject group;
                        var arr = new JArray();
                        // Only auto groups can retype a device. The first auto group that lists
                        // this device key and has a groupType supplies the device type, and the
                        // loop stops there.
                        foreach (KeyValuePair<string, JToken> groupArray in groups)
                        {
                            group = (JObject)groupArray.Value;
                            if (group["auto"] != null && (bool)group["auto"])
                            {
                                if (group["deviceIds"] is JArray)
                                {
                                    arr = (JArray)group["deviceIds"];
                                }
                                else
                                {
                                    // This writes an empty array back into the parsed group. Once
                                    // any device reaches this loop, the later group pass therefore
                                    // reads an empty deviceIds list for that group.
                                    group["deviceIds"] = new JArray();
                                }
                                //setting device type as groupType
                                if (arr.Select(d => (string)d).ToList().Contains(device.Key) && group["groupType"] != null)
                                {
                                    ad.type = (string)group["groupType"];
                                    break;
                                }

                            }
                        }
                        // The interface value is read only when capabilities has at least one
                        // property. Otherwise deviceInterface stays unset.
                        if (capabilities != null && capabilities.HasValues)
                        {
                            ad.deviceInterface = capabilities.Value<string>("interface");
                        }

                        allDevices.Add(device.Key, ad);
                    }
                }
            }
            config.devices = allDevices;

            Dictionary<string, AutomationScene> allScenes = new Dictionary<string, AutomationScene>();

            // "scenes2" is optional. When it is absent, config.scenes is an empty dictionary.
            if(scene!=null)
            foreach (KeyValuePair<string, JToken> scus in scene)
            {
                AutomationScene ad = new AutomationScene();
                JObject sce = (JObject)scus.Value;
                try
                {
                    // Scene keys are looked up in the raw devices object, not in the filtered one,
                    // so scenes are kept even when their gateway was filtered out. A missing entry
                    // only leaves gatewayId and SceneVersion unset.
                    JObject device = (JObject)devices[scus.Key];
                    ad.gatewayId = device.Value<string>("gatewayId");
                    var ex = (JObject)device["data"];
                    if(ex!=null)
                    ad.SceneVersion = ex.Value<string>("hueAppVersion");
                }
                catch { }
                ad.name = sce.Value<string>("name");
                ad.type = sce.Value<string>("type");
                ad.ImageUrl = sce.Value<string>("image");
                allScenes.Add(scus.Key, ad);
            }
            config.scenes = allScenes;

            Dictionary<string, AutomationProgram> allPrograms = new Dictionary<string, AutomationProgram>();
            // Every program is added, even when its fields fail to parse.
            foreach (KeyValuePair<string, JToken> pgw in programs)
            {
                JObject program = (JObject)pgw.Value;
                AutomationProgram pv = new AutomationProgram();
                try
                {                    
                    pv.activityId = program.Value<string>("activityId");
                    // If "devices" is missing, SelectToken returns null and Select throws. The
                    // catch then leaves devices unset, while activityId has already been assigned.
                    pv.devices = ((JToken)program.SelectToken("devices")).Select(s => (string)s).ToList();
                }
                catch { }
                allPrograms.Add(pgw.Key, pv);
            }
            config.programs = allPrograms;

            Dictionary<string, AutomationDeviceGroup> allDeviceGroups = new Dictionary<string, AutomationDeviceGroup>();
            // Groups that have no properties are skipped entirely, so they do not appear in
            // config.groups.
            if (groups.HasValues)
            {
                foreach (KeyValuePair<string, JToken> Group in groups)
                {
                    JObject group = (JObject)Group.Value;
                    bool auto = false;
                    if (group.HasValues)
                    {
                        try
                        {
                            JToken access;
                            if (group.TryGetValue("auto", out access))
                            {
                                // "auto" is compared as text after lowercasing, so true, "True"
                                // and "TRUE" all count. Any other value, or a missing key, gives
                                // false.
                                auto = group.Value<string>("auto").ToLower() == "true" ? true : false;
                            }
                        }
                        catch { }
                        
                        AutomationDeviceGroup adg = new AutomationDeviceGroup();
                        // Fields are assigned in order inside one try. A missing deviceIds leaves
                        // type unset and auto false, but the group is still added.
                        try
                        {
                            adg.name = group.Value<string>("name");
                            adg.deviceIds = ((JToken)group.SelectToken("deviceIds")).Select(s => (string)s).ToList();
                            adg.type = group.Value<string>("groupType");
                            adg.auto = auto;
                        }
                        catch { }
                        allDeviceGroups.Add(Group.Key, adg);
                    }
                }
            }
            config.groups = allDeviceGroups;
            return config;
        }
        /// <summary>
        /// Convert the JObject stream to AutomationGateway object
        /// </summary>
        public List<AutomationGateway> JObjectConvertToGateways(string stream)
        {
            // Unlike JObjectConvert, a null input gives an empty list rather than null.
            if (stream == null)
            {
                return new List<AutomationGateway>();
            }

            JObject data = (JObject)JObject.Parse(stream)["data"];
            List<AutomationGateway> list = new List<AutomationGateway>();
            AutomationGateway ag;
           
            foreach (var gateway in data)
            {
                // Every property of "data" except an errorcode entry, matched regardless of case,
                // is taken to be a gateway. No type filter is applied here.
                if (!gateway.Key.Equals("errorcode", StringComparison.OrdinalIgnoreCase))
                {
                    JObject gtway = (JObject)gateway.Value;
                    ag = new AutomationGateway();
                    ag.name = gtway.Value<string>("name");
                    ag.type = gtway.Value<string>("type");
                    ag.status = gtway.Value<string>("status");
                    // The udn comes from the property key rather than from a "udn" field inside
                    // the gateway.
                    ag.udn = gateway.Key;
                    ag.urlBase = gtway.Value<string>("urlBase");
                    ag.product = gtway.Value<string>("product");
                    // Only bridgeUrlBase is guarded. A product value that cannot be read as a
                    // string throws out of the method.
                    try
                    {
                        ag.bridgeUrlBase = gtway.Value<string>("bridgeUrlBase");
                    }
                    catch { }
                    list.Add(ag);
                }
            }
            return list;
        }
        #endregion
    }
}
