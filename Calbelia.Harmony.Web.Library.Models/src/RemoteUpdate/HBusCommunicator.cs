/*
 * Sends hub-bus command strings through an IRemoteCommunicator and reports each reply through its
 * own typed public event. Each public request first checks whether the communicator is already
 * operating. If it is idle, the request sets the JSON command, attaches a private completion
 * handler to the shared SimplePostResponseCompleted event and begins the post. If it is busy, the
 * same steps are queued through DeferredExecutionManager. Each completion handler detaches itself,
 * reads the reply text, decodes error replies through DeSerializeUnitResponse, parses successful
 * payloads into the event's data type and raises the matching event. The hub system-info reply
 * also writes the master unit and product ids into GlobalState and the hub firmware version onto
 * the active unit.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access.Interfaces;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        /// <summary>
        /// Command strings come in two shapes: slash paths such as "/rf/pair", and dotted names,
        /// most of which start with the same text as rfHotCommandPrefix. In the dotted names, the
        /// part after the question mark picks an action on a shared stem, as in
        /// setup.firmware?update and setup.firmware?status.
        /// </summary>
        private const string cmdRemoteDeviceInfo = "/rf/deviceinfo";
        private const string cmdRFPairing = "/rf/pair";
        private const string cmdRFUnPairing = "hot.1.rf.unpair";
        private const string rfHotCommandPrefix = "hot.1.";
        private const string cmdHubSysInfo = "hot.1.sys.info";
        private const string cmdHubRFConnectivityStatus = "hot.1.sys.ping";
        private const string cmdHubFirmwareUpdate = "hot.1.setup.firmware?update";
        private const string cmdHubFirmwareStatus = "hot.1.setup.firmware?status";
        private const string cmdHubSync = "hot.1.setup.sync";
        private const string cmdHubGetProvisionInfo = "hot.1.setup.account?getProvisionInfo";
        private const string cmdHubProvision = "hot.1.setup.account?provision";
        /// <summary>
        /// Apart from the prefix constant itself, this and cmdRemoteSysLogRead are the only dotted
        /// commands here that lack the "hot.1." start the hub commands carry.
        /// </summary>
        private const string cmdRemoteProvision = "setup.account?provision";
        private const string cmdWifiStatus = "hot.1.wifi.status";
        private const string cmdRemoteSysLogRead = "sys.logread";
        private const string cmdHubSysLogRead = "hot.1.sys.logread";
        private const string cmdHubDeviceInfo = "hot.1.rf.info";
        private const string cmdCheckHubFirmwareUpdate = "/rf/hot/1/setup.firmware?check";
        private const string cmdGetHubFirmwareUpdateStatus = "/rf/hot/1/setup.firmware?status";
        private const string cmdGetHubIpScanResults = "hot.1.connect.ssdp?scan";
        private const string cmdGetRokuChannels = "hot.1.setup.content?getchannels";
        private const string cmdChangeChannels = "hot.1.harmony.engine?changeChannel"; 
        private const string cmdGetAllMetadata = "hot.1.setup.content?getAllMetadata";
        private const string cmdControlButtonPress = "hot.1.control.button?press";
        private const string cmdControlButtonHold = "hot.1.control.button?hold";
        private const string cmdControlButtonRelease = "hot.1.control.button?release";
        
        private const string cmdPairAutomationDevice = "hot.1.harmony.automation?pair";
        private const string cmdRefreshAutomationDevice = "hot.1.harmony.automation?refresh";
        private const string cmdDiscoverAutomationDevice = "hot.1.harmony.automation?discover";
        private const string cmdGetProxyResource = "hot.1.proxy.resource?get";
        private const string cmdPutProxyResource = "hot.1.proxy.resource?put";
        private const string cmdRemoveGateway = "hot.1.harmony.automation?remove";
        private const string cmdZigbeeZwaveScan = "hot.1.harmony.automation?addDevice";
        private const string cmdRemoveDevice = "hot.1.harmony.automation?removedevice";
        private const string cmdAddAutomationDevice = "hot.1.harmony.automation?adddevice";
        private const string cmdGatewayStatus = "hot.1.harmony.automation?status";

        private const string cmdStartIPPair = "hot.1.harmony.engine?startippair";
        private const string cmdFinishIPPair = "hot.1.harmony.engine?finishippair";
        private const string cmdIPPairStatus = "hot.1.harmony.engine?pairstatus";

        private const string cmdRFAutoPairing = "hot.1.rf.pairing";

        /// <summary>
        /// Timeouts are in milliseconds, written as seconds times 1000: 180 * 1000 is 180000 ms, or
        /// three minutes, and hbusDefaultTimeOut is 60000 ms, or one minute.
        /// </summary>
        const int hbusTimeOut = 180 * 1000;
        const int hbusDefaultTimeOut = 60 * 1000; 
        const int hbusPairGatewayTimeOut = 180 * 1000;
        const int hbusEditDeleteAutomationElementsTimeOut = 180 * 1000;
        const int hbusIPScanTimeout = 60 * 1000;
        /// <summary>
        /// Ten seconds. The syslog reads below pass this value to SetJsonRequest in one of their
        /// two branches each.
        /// </summary>
        const int hbusHubUnpairingTimeOut = 10 * 1000;
        const int hbusProvisionAndSyncTimeout = 180 * 1000;
        const int hbusZigbeeZWaveScanTimeout = 90 * 1000;

        private const string DS_REMOTE_DISCONNECTED_ERROR_CODE = "DS5003";
        string remoteToUnpair;
        /// <summary>
        /// Ninject fills this property by injection after the object is built, so it has no value
        /// yet while either constructor runs.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Every completion handler checks its event for null before raising it, so a reply that
        /// arrives when nobody is subscribed is read and then dropped without being parsed.
        /// </summary>
        public event EventHandler<JsonPostResponseEventArgs> OnValidatePairingInfoCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JsonRemoteUnit>> OnGetHubSysInfoCompleted;
        public event EventHandler<JsonAbstractPostResponseEventArgs> OnGetHubRFConnectivityStatusCompleted;
        public event EventHandler<JsonAbstractPostResponseEventArgs> OnInitiateRFPairingCompleted;
        public event EventHandler<JsonPostResponseEventArgs<FirmwareUpdateDetail>> OnInitateHubFirmwareUpdateCompleted;
        public event EventHandler<JsonAbstractPostResponseEventArgs> OnInitiateHubSyncCompleted;
        public event EventHandler<JsonPostResponseEventArgs<ProvisionInfo>> OnHubProvisionCompleted;
        public event EventHandler<JsonPostResponseEventArgs<ProvisionInfo>> OnRemoteProvisionCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JsonNetworkStatus>> OnGetWifiNetworkStatusCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>> OnGetRemoteDeviceInfoCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>> OnGetHubDeviceInfoCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JsonPostResponseError>> OnError;
        public event EventHandler<JsonPostResponseEventArgs<FirmwareUpdateDetail>> OnCheckFirmwareUpdateCompleted;
        public event EventHandler<JsonPostResponseEventArgs<FirmwareUpdateDetail>> OnGetFirmwareUpdateStatusCompleted;
        public event EventHandler<JsonPostResponseEventArgs<ProvisionInfo>> OnGetHubProvisionInfoCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnGetSysLogsCompleted;
        public event EventHandler<JsonPostResponseEventArgs<HubIPScannedResult>> OnGetHubIPScanResultsCompleted;
        public event EventHandler<JsonAbstractPostResponseEventArgs> OnInitiateRFUnPairingCompleted;
        public event EventHandler<JsonPostResponseEventArgs<RokuFavoriteChannelResult>> OnGetRokuChannelsCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnChangeChannelCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnSendCommandCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnSetVolumeCompleted;
        
        public event EventHandler<JsonPostResponseEventArgs<GetAllMetaDataResult>> OnGetAllMetadataCompleted;

        public event EventHandler<JsonPostResponseEventArgs<string>> OnPairAutomationDeviceCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnRefreshAutomationDeviceCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnStartIPPairCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnFinishIPPairCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnIPPairStatusCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JsonPostResponseStatus>> OnGatewayStatusCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnAddAutomationDeviceCompleted;
        public event EventHandler<JsonPostResponseEventArgs<List<AutomationGateway>>> OnDiscoverAutomationDeviceCompleted;


        public event EventHandler<JsonPostResponseEventArgs<AutomationConfig>> OnProxyResourceGetCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JObject>> OnProxyResourcePutCompleted;
        public event EventHandler<JsonPostResponseEventArgs<string>> OnRemoveGatewayCompleted;
        public event EventHandler<JsonPostResponseEventArgs<JObject>> OnHBusRequestCompleted;

        public event EventHandler<JsonPostResponseEventArgs<PairedDevice>> OnInitiateRFAutoPairingCompleted;
        
        /// <summary>
        /// All requests go through this communicator and share its one SimplePostResponseCompleted
        /// event. For that reason each handler here is attached just before its post and detaches
        /// itself as soon as it runs.
        /// </summary>
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        public bool IsRFHotMode { get; set; }
        /// <summary>
        /// The private setter means only code inside this class can assign it.
        /// </summary>
        public JsonDeviceInfo RemoteDeviceInfo
        {
            get; 
            private set;
        }

       
        public JsonDeviceInfo HubDeviceInfo
        {
            get; 
            private set;
        }

      
        /// <summary>
        /// The one-argument constructor defaults IsRFHotMode to true; use the two-argument overload
        /// to choose the mode explicitly.
        /// </summary>
        public HBusCommunicator(IRemoteCommunicator remoteCommunicator)
        {
            RemoteCommunicator = remoteCommunicator;
            IsRFHotMode = true;
        }

        public HBusCommunicator(IRemoteCommunicator remoteCommunicator, bool isRFHotMode)
        {
            RemoteCommunicator = remoteCommunicator;
            IsRFHotMode = isRFHotMode;
        }

        /// <summary>
        /// Retrieves hub provisiong info from HUB, raising OnGetHubProvisionInfoCompleted event passing ProvisionInfo object as return value.  If problems, return value will be null.
        /// </summary>
        public void GetHubProvisionInfo()
        {
            // Operating means a post is already in flight. Rather than start a second post and put
            // a second handler on the shared completion event, a busy communicator gets the same
            // work queued through DeferredExecutionManager, with CanExecuteDeferredAction as its
            // condition.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubProvisionInfo" });
                // The order matters: set the command, attach the handler, then begin the post.
                // That way the handler is already in place when the reply completes.
                SetJsonRequest(cmdHubGetProvisionInfo);
                RemoteCommunicator.SimplePostResponseCompleted += GetHubProvisionInfoCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GetHubProvisionInfo);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubProvisionInfo deferred execution" });
                    // The queued delegate repeats the immediate branch step for step, so any
                    // change to one branch needs the same change in the other.
                    DeferredExecutionManager.Execute(delegate
                    {
                        ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubProvisionInfo" });
                        SetJsonRequest(cmdHubGetProvisionInfo);
                        RemoteCommunicator.SimplePostResponseCompleted += GetHubProvisionInfoCompleted;
                        RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GetHubProvisionInfo);
                    }
                    , CanExecuteDeferredAction);
            }
        }

        private void GetHubProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            // The handler detaches first so that the completion of the next operation on the
            // shared event does not run it again.
            RemoteCommunicator.SimplePostResponseCompleted -= GetHubProvisionInfoCompleted;
            ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Success, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubProvisionInfoCompleted" });
            var jsonData = GetJsonData(e);
            if (OnGetHubProvisionInfoCompleted != null)
            {
                // Only error replies go through DeSerializeUnitResponse. A successful reply is
                // parsed straight into the provision type further down.
                if (jsonData.HasError())
                {
                    var errorResponse = DeSerializeUnitResponse(jsonData);

                    // A Code of 200 means the error envelope parsed, and the device's own error
                    // code and text are in Data. Any other Code is passed on as the ErrorCode with
                    // Data left unset. This includes the 400 that DeSerializeUnitResponse returns
                    // when the error JSON cannot be parsed.
                    if (errorResponse.Code == 200)
                    {
                        OnGetHubProvisionInfoCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo> { ErrorCode = errorResponse.Data.ErrorCode, ErrorDescription = errorResponse.Data.ErrorString });
                    }
                    else
                    {
                        OnGetHubProvisionInfoCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo> { ErrorCode = errorResponse.Code });
                    }
                    return;
                }

                // The whole reply is parsed into JsonPostResponse<ProvisionInfo>, and its Code
                // becomes the event's ErrorCode, so a normal reply carries its own status code
                // next to Data.
                var provInfo = JsonRemoteResponseParser.JsonToType<JsonPostResponse<ProvisionInfo>>(jsonData, true);
                OnGetHubProvisionInfoCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo> { Data = provInfo.Data, ErrorCode = provInfo.Code });
            }
        }

        /// <summary>
        /// Get remote syslogs
        /// </summary>
        public void GetRemoteSysLogs()
        {
            // The same idle-or-queued split as GetHubProvisionInfo, but the reply goes to
            // GetSysLogsCompleted, which is shared with GetHubSysLogs.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetRemoteSysLogs" });
                SetJsonRequest(cmdRemoteSysLogRead);
                RemoteCommunicator.SimplePostResponseCompleted += GetSysLogsCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.RemoteSysLog);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetRemoteSysLogs deferred execution" });
                DeferredExecutionManager.Execute(delegate
                   {
                       ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetRemoteSysLogs" });
                       // This queued remote read passes hbusHubUnpairingTimeOut, which is ten
                       // seconds, while the immediate branch above calls SetJsonRequest without a
                       // timeout. GetHubSysLogs below does the reverse.
                       SetJsonRequest(cmdRemoteSysLogRead, hbusHubUnpairingTimeOut);
                       RemoteCommunicator.SimplePostResponseCompleted += GetSysLogsCompleted;
                       RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.RemoteSysLog);
                   }, CanExecuteDeferredAction);
            }

        }

        /// <summary>
        /// Get hub syslogs
        /// </summary>
        public void GetHubSysLogs()
        {
            // Hub logs follow the same split and share GetSysLogsCompleted with the remote read.
            // Only the command and the HBusOperationType differ.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysLogs" });
                SetJsonRequest(cmdHubSysLogRead, hbusHubUnpairingTimeOut);
                RemoteCommunicator.SimplePostResponseCompleted += GetSysLogsCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubSysLog);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysLogs deferred execution" });
                DeferredExecutionManager.Execute(delegate
                       {
                           ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysLogs" });
                           SetJsonRequest(cmdHubSysLogRead);
                           RemoteCommunicator.SimplePostResponseCompleted += GetSysLogsCompleted;
                           RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubSysLog);
                       }, CanExecuteDeferredAction);
            }

        }


        /// <summary>
        /// This handler is shared by the remote and hub syslog reads, and nothing in the event args
        /// says which of the two produced the text.
        /// </summary>
        private void GetSysLogsCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= GetSysLogsCompleted;
            ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Success, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetSysLogsCompleted" });
            var jsonData = GetJsonData(e);

            if (OnGetSysLogsCompleted != null)
            {
                // The raw reply string is passed on unparsed with ErrorCode fixed at 200. This
                // path runs no HasError check, so subscribers must inspect the text themselves.
                OnGetSysLogsCompleted(sender, new JsonPostResponseEventArgs<string> { Data = jsonData, ErrorCode = 200 });
            }
        }

        /// <summary>
        /// Retrieves hub device information from HUB, raising OnGetHubSysInfoCompleted event passing JsonRemoteUnit object as return value.  If problems, return value will be null.
        /// </summary>
        public void GetHubSysInfo()
        {
            // The completion handler writes the hub firmware version onto ActiveUnit. With no
            // active unit, nothing is sent and no event is raised, and the caller gets no signal
            // either way.
            if (RemoteCommunicator.ActiveUnit == null)
            {
                return;
            }

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysInfo" });
                SetJsonRequest(cmdHubSysInfo);
                RemoteCommunicator.SimplePostResponseCompleted += GetHubSysInfoCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubSysInfo);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysInfo deferred execution" });
                DeferredExecutionManager.Execute(delegate
                 {
                     ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysInfo" });
                     SetJsonRequest(cmdHubSysInfo);
                     RemoteCommunicator.SimplePostResponseCompleted += GetHubSysInfoCompleted;
                     RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubSysInfo);
                 }, CanExecuteDeferredAction);
            }
        }

        private void GetHubSysInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            // The handler detaches from the shared completion event before doing anything else,
            // for the same reason as the other handlers.
            RemoteCommunicator.SimplePostResponseCompleted -= GetHubSysInfoCompleted;
            ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Success, new NameValuePair { Name = "Comment", Value = "HBusCommunicator:GetHubSysInfoCompleted" });
            var jsonData = GetJsonData(e);

            if (OnGetHubSysInfoCompleted != null)
            {
                // This uses the same error split as the provision-info handler, but only the
                // device error code is passed on here, not the error text.
                if (jsonData.HasError())
                {
                    var errorResponse = DeSerializeUnitResponse(jsonData);

                    if (errorResponse.Code == 200)
                    {
                        OnGetHubSysInfoCompleted(sender, new JsonPostResponseEventArgs<JsonRemoteUnit> { ErrorCode = errorResponse.Data.ErrorCode});
                    }
                    else
                    {
                        OnGetHubSysInfoCompleted(sender, new JsonPostResponseEventArgs<JsonRemoteUnit> { ErrorCode = errorResponse.Code });
                    }
                    return;
                }

                // The writes to GlobalState and ActiveUnit happen only on this success path. They
                // therefore change only when a handler is attached to OnGetHubSysInfoCompleted and
                // the reply is not an error.
                var hubInfo = JsonRemoteResponseParser.JsonToType<JsonPostResponse<JsonRemoteUnit>>(jsonData, true);
                GlobalState.MasterUnitId = hubInfo.Data.SerialNumber;
                // Skin is read as a hexadecimal string and stored as decimal text: "1F" gives 31,
                // so MasterProductId becomes "31". A value that is not valid hex makes
                // Convert.ToInt32 throw a FormatException before the event is raised.
                GlobalState.MasterProductId = Convert.ToInt32(hubInfo.Data.Skin, 16).ToString();
                RemoteCommunicator.ActiveUnit.HubFirmwareVersion = hubInfo.Data.FirmwareVersion;
                OnGetHubSysInfoCompleted(sender, new JsonPostResponseEventArgs<JsonRemoteUnit> { Data = hubInfo.Data, ErrorCode = hubInfo.Code });
            }
        }

        /// <summary>
        /// Parses an error reply into the common envelope. Any parse exception is caught and its
        /// message logged, and the method returns an envelope with Code 400 and null Data, which
        /// callers report as a plain error code.
        /// </summary>
        private static JsonPostResponse<JsonPostResponseError> DeSerializeUnitResponse(string json)
        {
            JsonPostResponse<JsonPostResponseError> jsonPostResponse = null;
            try
            {
                jsonPostResponse = JsonRemoteResponseParser.JsonToType
                    <JsonPostResponse<JsonPostResponseError>>(json, true);

            }
            catch (Exception cx)
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Exception, new[] { new NameValuePair { Name = "HBusCommunicator:DeSerializeUnitResponse", Value = cx.Message } });
                jsonPostResponse = new JsonPostResponse<JsonPostResponseError>()
                {
                    Code = 400
                };
            }

            return jsonPostResponse;
        }

        /// <summary>
        /// Follows the same pattern for status replies, parsed as JsonPostResponseStatus. A parse
        /// failure is logged and gives back an envelope with Code 400 and no Data.
        /// </summary>
        private static JsonPostResponse<JsonPostResponseStatus> DeSerializeGatewayStatusResponse(string json)
        {
            JsonPostResponse<JsonPostResponseStatus> jsonPostResponse = null;
            try
            {
                jsonPostResponse = JsonRemoteResponseParser.JsonToType
                    <JsonPostResponse<JsonPostResponseStatus>>(json, true);

            }
            catch (Exception cx)
            {
                ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Exception, new[] { new NameValuePair { Name = "HBusCommunicator:DeSerializeUnitResponse", Value = cx.Message } });
                jsonPostResponse = new JsonPostResponse<JsonPostResponseStatus>()
                {
                    Code = 400
                };
            }

            return jsonPostResponse;
        }
    }
}
