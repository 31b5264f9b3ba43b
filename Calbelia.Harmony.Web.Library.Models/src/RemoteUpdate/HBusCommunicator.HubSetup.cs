/*
 * Sends hub setup requests (RF connectivity status, RF pairing, RF auto pairing, hub firmware
 * update or status check, hub sync and hub provisioning) over the shared RemoteCommunicator and
 * turns each reply into a typed completion event. Each public method follows one pattern: when the
 * communicator is idle, it builds the request payload, subscribes its private completion handler
 * to SimplePostResponseCompleted and starts BeginSimplePostResponse with its operation type. When
 * the communicator is busy, four of them queue those same steps through DeferredExecutionManager,
 * gated on CanExecuteDeferredAction, while the two pairing calls only log. Each completion handler
 * detaches itself first and reads the reply with GetJsonData. Only when its public event has a
 * subscriber does it map an error reply to an error code, or a success reply to a code and
 * sometimes a data payload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Data.Web;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        #region Hub RF Connectivity Status
        /// <summary>
        /// Asks the hub for its RF connectivity status; the result arrives later through
        /// OnGetHubRFConnectivityStatusCompleted, never as a return value.
        /// </summary>
        public void GetHubRFConnectivityStatus()
        {
            // All handlers hang off one shared SimplePostResponseCompleted event, so a handler
            // attached while another post is running would also fire on that post's completion;
            // starting only when idle keeps the requests apart.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubRFConnectivityStatus" });

                // The payload must be set before BeginSimplePostResponse, and the handler attached
                // before the post starts, so that the completion is not raised with no handler
                // listening.
                SetJsonRequest(cmdHubRFConnectivityStatus);
                RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(GetHubRFConnectivityStatusCompleted);
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubRFConnectivityStatus);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionDefer
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubRFConnectivityStatus deferred execution" });

                // The lambda repeats the idle-path steps once the deferred manager runs it;
                // CanExecuteDeferredAction decides when that is allowed. The trailing argument 2
                // is passed only by this call site.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                        , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubRFConnectivityStatus" });

                    SetJsonRequest(cmdHubRFConnectivityStatus);
                    RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(GetHubRFConnectivityStatusCompleted);
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubRFConnectivityStatus);
                }
                , () => { return CanExecuteDeferredAction(); }
                    , 2);
            }
        }

        /// <summary>
        /// Completion handler for the connectivity status post; it runs once per request because it
        /// removes itself before doing anything else.
        /// </summary>
        private void GetHubRFConnectivityStatusCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaching first stops this handler from firing again on a later, unrelated post that
            // completes through the same shared event.
            RemoteCommunicator.SimplePostResponseCompleted -= GetHubRFConnectivityStatusCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionCallback
                , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubRFConnectivityStatusCompleted" });
            var data = GetJsonData(e);
            // With no subscriber, the reply is read and logged but never parsed, so a malformed
            // reply raises nothing here.
            if (OnGetHubRFConnectivityStatusCompleted != null)
            {
                // Error replies are parsed as a unit response, whose outer Code tells whether the
                // inner data carries the real error.
                if (data.HasError())
                {
                    var jsonResponse = DeSerializeUnitResponse(data);
                    // An outer Code of 200 means the transport succeeded but the hub reported an
                    // error, so the inner Data.ErrorCode is forwarded; any other outer code is
                    // forwarded as is.
                    if (jsonResponse.Code == 200)
                    {
                        OnGetHubRFConnectivityStatusCompleted(sender, new JsonPostResponseEventArgs<JsonRemoteUnit>() { ErrorCode = jsonResponse.Data.ErrorCode });
                    }
                    else
                    {
                        OnGetHubRFConnectivityStatusCompleted(sender, new JsonPostResponseEventArgs<JsonRemoteUnit>() { ErrorCode = jsonResponse.Code });
                    }

                }
                else
                {
                    // The success path raises JsonAbstractPostResponseEventArgs while the error
                    // path raises JsonPostResponseEventArgs<JsonRemoteUnit>, so subscribers
                    // receive different argument types depending on the outcome.
                    var jsonResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse>(data);
                    OnGetHubRFConnectivityStatusCompleted(sender, new JsonAbstractPostResponseEventArgs() { ErrorCode = jsonResponse.Code });
                }
            }
        }
        #endregion//Hub RF Connectivity Status

        #region Initiate RF Pairing
        /// <summary>
        /// Starts manual RF pairing; the outcome is reported through OnInitiateRFPairingCompleted.
        /// </summary>
        public void InitiateRFPairing()
        {

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRFPairing" });

                SetJsonRequest(cmdRFPairing);
                RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateRFPairingCompleted);
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.InitiateRFPairing);
            }
            else
            {
                // When the communicator is busy, this branch only logs: no request is queued or
                // sent and no completion event is raised for this call.
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionDefer
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRFPairing deferred execution" });
            }
        }

        /// <summary>
        /// Same reply mapping as the other handlers, using the non-generic
        /// JsonPostResponseEventArgs on the error path and carrying no data payload.
        /// </summary>
        private void InitiateRFPairingCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateRFPairingCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionCallback
                , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRFPairingCompleted" });
            var data = GetJsonData(e);
            if (OnInitiateRFPairingCompleted != null)
            {
                if (data.HasError())
                {
                    var jsonResponse = DeSerializeUnitResponse(data);
                    if (jsonResponse.Code == 200)
                    {
                        OnInitiateRFPairingCompleted(sender, new JsonPostResponseEventArgs() { ErrorCode = jsonResponse.Data.ErrorCode });
                    }
                    else
                    {
                        OnInitiateRFPairingCompleted(sender, new JsonPostResponseEventArgs() { ErrorCode = jsonResponse.Code });
                    }

                }
                else
                {
                    var jsonResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse>(data);
                    OnInitiateRFPairingCompleted(sender, new JsonAbstractPostResponseEventArgs() { ErrorCode = jsonResponse.Code });
                }
            }
        }
        #endregion//Initiate RF Pairing

        #region Initiate RF Auto Pairing
        /// <summary>
        /// Starts RF auto pairing with a JSON payload built by hand, attached to the active unit's
        /// properties instead of going through SetJsonRequest. Like InitiateRFPairing, a busy
        /// communicator only produces a log entry.
        /// </summary>
        public void InitiateRFAutoPairing()
        {
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRFAutoPairing" });

                // rawdata ends up holding one of the two formatted payloads below. The doubled
                // braces in those format strings produce literal JSON braces.
                string rawdata = string.Empty;
                // The request id is drawn from Random.Next(1, Int32.MaxValue), so it lies between
                // 1 and Int32.MaxValue - 1 and is never zero or negative.
                var random = new Random();
                var usableCommand = cmdRFAutoPairing;
                // The non-hot payload is used when hot mode is off or when the communicator
                // reports IsOOH; only hot mode without IsOOH uses the second format.
                if (IsRFHotMode == false || global::Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator.IsOOH)
                {
                    //if it is not hot mode but mistakenly added "hot." to the command. this will raise error message in ZDE.
                    //Remove "hot." here.
                    if (usableCommand.StartsWith(rfHotCommandPrefix))
                    {
                        // Strips exactly as many leading characters as the prefix has; for a
                        // four-character prefix, Remove(0, 4) keeps the command from its fifth
                        // character on. The hot-mode branch sends the command with the prefix
                        // kept.
                        usableCommand = usableCommand.Remove(0, rfHotCommandPrefix.Count());
                    }
                    // Outside hot mode the request waits 30000 for pairing and sends cancel
                    // set to 1.
                    rawdata = string.Format(CultureInfo.InvariantCulture, @"{{""id"":{0},""cmd"":""{1}"",""data"":{{""timeout"": 30000, ""cancel"": 1}}}}",
                                   random.Next(1, Int32.MaxValue), usableCommand);
                }
                else
                {
                    //for hot mode:
                   rawdata = string.Format(CultureInfo.InvariantCulture, @"{{""id"":{0},""cmd"":""{1}"",""data"":{{""timeout"": 30, ""delayunpair"": 1}},""timeout"":40000}}",
                                       random.Next(1, Int32.MaxValue), usableCommand);
                }

                if (rawdata != null)
                {
                    // Writes the outgoing payload to the request log before it is attached.
                    rawdata.Log(JsonStringExtensions.LogType.RemoteRequest);
                }
                // With no active unit, the payload is not attached anywhere, but the cloud
                // parameters are still set and the post still starts.
                if (RemoteCommunicator.ActiveUnit != null)
                {
                    // Replaces the unit's whole Properties dictionary with a single "property"
                    // entry holding the raw JSON, dropping any earlier entries.
                    RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, string>() { { "property", rawdata } };
                   
                }
               
                // Sets the cloud request parameters after the payload is attached and before the
                // post starts, matching the order the other methods get from SetJsonRequest.
                SetCloudRequestParams();
                RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateRFAutoPairingCompleted);
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.InitiateRFAutoPairing);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionDefer
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRFAutoPairing deferred execution" });
            }
        }

        /// <summary>
        /// Unlike the status and sync handlers, the success path here forwards the parsed
        /// PairedDevice data alongside the code.
        /// </summary>
        private void InitiateRFAutoPairingCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateRFAutoPairingCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionCallback
                , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRFAutoPairingCompleted" });
            var data = GetJsonData(e);
            if (OnInitiateRFAutoPairingCompleted != null)
            {
                if (data.HasError())
                {
                    var jsonResponse = DeSerializeUnitResponse(data);
                    if (jsonResponse.Code == 200)
                    {
                        OnInitiateRFAutoPairingCompleted(sender, new JsonPostResponseEventArgs<PairedDevice>() { ErrorCode = jsonResponse.Data.ErrorCode });
                    }
                    else
                    {
                        OnInitiateRFAutoPairingCompleted(sender, new JsonPostResponseEventArgs<PairedDevice>() { ErrorCode = jsonResponse.Code });
                    }

                }
                else
                {
                    // The success reply is parsed as JsonPostResponse<PairedDevice>, so
                    // subscribers get the paired device in Data; error replies leave Data unset.
                    var jsonResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse<PairedDevice>>(data);
                    OnInitiateRFAutoPairingCompleted(sender, new JsonPostResponseEventArgs<PairedDevice>() { ErrorCode = jsonResponse.Code, Data = jsonResponse.Data });
                }
            }
        }
        #endregion//Initiate RF Auto Pairing

        #region Initiate Hub Firmware Update
        /// <summary>
        /// Starts a hub firmware update or, with checkStatus true, only asks for firmware status.
        /// Both use the same operation type and the same completion handler, so subscribers cannot
        /// tell them apart by the event alone.
        /// </summary>
        public void InitiateHubFirmwareUpdate(bool checkStatus = false)
        {
            
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubFirmwareUpdate" });

                // CriticalOnly is a string, so the request always carries "false" as text rather
                // than as a boolean.
                var firmware = new FirmwareUpdateRequest() { CriticalOnly = "false" };
                // checkStatus only chooses which command name goes into the request; the payload
                // object is the same either way.
                if (checkStatus)
                    SetJsonRequest(cmdHubFirmwareStatus, firmware);
                else
                    SetJsonRequest(cmdHubFirmwareUpdate, firmware);
                RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateHubFirmwareUpdateCompleted);
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.InitiateHubFirmwareUpdate);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubFirmwareUpdate deferred execution" });

                // The deferred lambda captures checkStatus and repeats the idle-path steps,
                // including a fresh FirmwareUpdateRequest.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                        , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubFirmwareUpdate" });

                    var firmware = new FirmwareUpdateRequest() { CriticalOnly = "false" };
                    if (checkStatus)
                        SetJsonRequest(cmdHubFirmwareStatus, firmware);
                    else
                        SetJsonRequest(cmdHubFirmwareUpdate, firmware);
                    RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateHubFirmwareUpdateCompleted);
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.InitiateHubFirmwareUpdate);
                }
            , () => { return CanExecuteDeferredAction(); }
                );
            }
        }

        /// <summary>
        /// Maps the firmware reply, sending an analytics event when the reply's Status is 1 before
        /// raising OnInitateHubFirmwareUpdateCompleted.
        /// </summary>
        private void InitiateHubFirmwareUpdateCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateHubFirmwareUpdateCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionCallback
                , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubFirmwareUpdateCompleted" });
            var data = GetJsonData(e);
            if (OnInitateHubFirmwareUpdateCompleted != null)
            {
                if (data.HasError())
                {
                    var jsonResponse = DeSerializeUnitResponse(data);
                    if (jsonResponse.Code == 200)
                    {
                        OnInitateHubFirmwareUpdateCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { ErrorCode = jsonResponse.Data.ErrorCode });
                    }
                    else
                    {
                        OnInitateHubFirmwareUpdateCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { ErrorCode = jsonResponse.Code });
                    }

                }
                else
                {
                    var jsonResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse<FirmwareUpdateDetail>>(data);
                    // On Status 1, the version being downloaded is reported as a "hub upgrade"
                    // setup event. No other status sends analytics.
                    if (jsonResponse.Data.Status == 1)
                    {
                        // Any exception from building or submitting the analytics event is
                        // swallowed, so a failed submission never stops the completion event below
                        // from being raised.
                        try
                        {
                            var analyticsData = new JObject();
                            analyticsData.Add(new JProperty("hubFWVersion", jsonResponse.Data.DownloadingVersion));
                            RestPlatformCommunicator.SubmitSetupEvent("hub upgrade", "setup", analyticsData, "analytic");
                        }
                        catch { }
                    }
                    // The full FirmwareUpdateDetail is passed on in Data whatever its Status,
                    // together with the reply code.
                    OnInitateHubFirmwareUpdateCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { Data = jsonResponse.Data, ErrorCode = jsonResponse.Code });
                }
            }
        }
        #endregion//Initiate Hub Firmware Update

        #region Initiate Hub Sync
        /// <summary>
        /// Starts a hub sync, optionally for a custom remote under an access policy; the reply
        /// comes through OnInitiateHubSyncCompleted.
        /// </summary>
        public void InitiateHubSync(Remote customRemote = null, string access_policy = null, int timeOut = 0)
        {

            // The default of 180000 ms is 3 minutes. The caller's timeOut replaces it only
            // when both a custom remote and a non-blank access policy are given, so timeOut
            // alone has no effect. A deferred sync sends the same.
            int timeout = hbusProvisionAndSyncTimeout;
            // Examples: InitiateHubSync(remote, "", 5000) keeps the default because the policy is
            // blank; InitiateHubSync(remote, "p", 0) sends a timeout of 0, since the caller's
            // value is used unchecked.
            if (customRemote != null && 
                !string.IsNullOrWhiteSpace(access_policy)
                )
            { timeout = timeOut; }
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubSync" });
                SetJsonRequest(cmdHubSync, timeout, customRemote, access_policy);
                RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateHubSyncCompleted);
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.InitiateHubSync);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionDefer
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubSync deferred execution" });

                // The lambda captures the timeout already resolved above, along with customRemote
                // and access_policy, so a queued sync sends the same request an immediate one
                // would.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                        , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubSync" });

                    //NOTE: 180000, it's 3 min, since firmware update of remote can't be terminated once started, we need to wait till firmware if finished
                    //      180 sec, as per ZDE.
                    SetJsonRequest(cmdHubSync, timeout, customRemote, access_policy);
                    RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateHubSyncCompleted);
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.InitiateHubSync);
                }
            , () => { return CanExecuteDeferredAction(); }
                );
            }
        }

        /// <summary>
        /// Error replies carry the hub's ErrorString as ErrorDescription when the outer code is
        /// 200.
        /// </summary>
        private void InitiateHubSyncCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateHubSyncCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionCallback
                , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubSyncCompleted" });
            var data = GetJsonData(e);
            if (OnInitiateHubSyncCompleted != null)
            {
                if (data.HasError())
                {
                    var jsonResponse = DeSerializeUnitResponse(data);
                    if (jsonResponse.Code == 200)
                    {
                        // Both ErrorCode and ErrorDescription come from the inner data here; the
                        // non-200 branch below fills only ErrorCode.
                        OnInitiateHubSyncCompleted(sender, 
                            new JsonPostResponseEventArgs<ProvisionInfo>() { ErrorCode = jsonResponse.Data.ErrorCode, ErrorDescription = jsonResponse.Data.ErrorString });
                    }
                    else
                    {
                        OnInitiateHubSyncCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo>() { ErrorCode = jsonResponse.Code });
                    }

                }
                else
                {
                    // Success replies are parsed without a data type and raised as
                    // JsonAbstractPostResponseEventArgs, so no ProvisionInfo reaches subscribers
                    // on success, although the error path uses
                    // JsonPostResponseEventArgs<ProvisionInfo>.
                    var jsonResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse>(data);
                    OnInitiateHubSyncCompleted(sender, new JsonAbstractPostResponseEventArgs() { ErrorCode = jsonResponse.Code });
                }
            }
        }
        #endregion//Initiate Hub Sync

        #region Hub Provision
        /// <summary>
        /// Provisions the hub in the given mode. ConfigurationMode always uses
        /// hbusProvisionAndSyncTimeout and ignores the caller's timeout; every other mode uses the
        /// caller's value, 10000 by default.
        /// </summary>
        public void InitiateHubProvision(RemoteMode mode, int timeout = 10000)
        {
            // The override happens before either branch, so immediate and deferred provisioning
            // send the same timeout.
            if (mode == RemoteMode.ConfigurationMode)
                timeout = hbusProvisionAndSyncTimeout;

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubProvision with mode as " + mode });

                // GetProvisionData(mode) builds the mode-specific payload each time it is called,
                // so a deferred request builds it when the lambda runs, not when it is queued.
                SetJsonRequest(cmdHubProvision, GetProvisionData(mode), timeout);
                RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateHubProvisionCompleted);
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubProvision);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionDefer
                    , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubProvision with mode " + mode + "deferred execution" });

                // Queues the same provisioning steps as the idle path, gated on
                // CanExecuteDeferredAction, with mode and the resolved timeout captured.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteraction
                        , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubProvision with mode as " + mode });

                    SetJsonRequest(cmdHubProvision, GetProvisionData(mode), timeout);
                    RemoteCommunicator.SimplePostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(InitiateHubProvisionCompleted);
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubProvision);
                }
            , () => { return CanExecuteDeferredAction(); }
                );
            }
        }

        /// <summary>
        /// Unlike the sync handler, the success path here parses
        /// JsonPostResponse&lt;ProvisionInfo&gt; and forwards the provision details.
        /// </summary>
        private void InitiateHubProvisionCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateHubProvisionCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.RemoteControl, SubType.RemoteInteractionCallback
                , new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateHubProvisionCompleted" });
            var data = GetJsonData(e);
            if (OnHubProvisionCompleted != null)
            {
                if (data.HasError())
                {
                    var jsonResponse = DeSerializeUnitResponse(data);
                    if (jsonResponse.Code == 200)
                    {
                        OnHubProvisionCompleted(sender, 
                            new JsonPostResponseEventArgs<ProvisionInfo>() { ErrorCode = jsonResponse.Data.ErrorCode, ErrorDescription = jsonResponse.Data.ErrorString });
                    }
                    else
                    {
                        OnHubProvisionCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo>() { ErrorCode = jsonResponse.Code });
                    }

                }
                else
                {
                    // Subscribers get the parsed ProvisionInfo in Data with the reply code; on the
                    // error path, Data stays unset and only ErrorCode, plus ErrorDescription for
                    // an outer 200, is filled.
                    var jsonResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse<ProvisionInfo>>(data);
                    OnHubProvisionCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo>() { Data = jsonResponse.Data, ErrorCode = jsonResponse.Code });
                }
            }
        }
        #endregion//Hub Provision
    }
}
