/*
 * Sends HBus commands for remote provisioning, Wi-Fi network status, remote and hub device info,
 * and hub firmware update checks and status, and reports each result through its own completion
 * event. Every public method sends at once when RemoteCommunicator is not Operating. Otherwise it
 * hands an identical send to DeferredExecutionManager, gated by CanExecuteDeferredAction. A send
 * stages the request with SetJsonRequest, attaches a private handler to the shared
 * SimplePostResponseCompleted event, and then starts the post with a command-specific
 * HBusOperationType. Each handler detaches itself, reads the JSON, and maps either a device error
 * or the parsed JsonPostResponse into JsonPostResponseEventArgs; device info lists are first
 * stripped of pairings with unknown EquadId values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json;
using Ninject;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        /// <summary>
        /// Starts a remote provision for the given mode; the outcome arrives later through
        /// OnRemoteProvisionCompleted, not through a return value.
        /// </summary>
        public void InitiateRemoteProvision(Calbelia.Harmony.Web.Data.Web.RemoteMode mode)
        {
            // The Operating flag decides the path: false means the communicator is idle and the
            // request is sent now, true means the send is queued until CanExecuteDeferredAction
            // allows it.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                          new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRemoteProvision with RemoteMode as " + mode.ToString() } });

                // The provision payload is built from mode by GetProvisionData and staged before
                // the post starts, so BeginSimplePostResponse sends this command and its data.
                this.SetJsonRequest<Data>(cmdRemoteProvision, GetProvisionData(mode), hbusDefaultTimeOut, false);

                // The handler is attached before the post begins, so a completion raised during
                // BeginSimplePostResponse still reaches it.
                RemoteCommunicator.SimplePostResponseCompleted += InitiateRemoteProvisionCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.JSonConnection);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.InitiatedFromDeferred,
                    new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRemoteProvision with RemoteMode as " + mode.ToString()+"deferred execution" } });
                // The queued lambda repeats the immediate path in full, so the payload is built
                // and staged when the action runs rather than when it is queued; mode is captured
                // by the closure.
                DeferredExecutionManager.Execute(new Action(() =>
                    {
                        ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                              new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRemoteProvision with RemoteMode as " + mode.ToString() } });
                        this.SetJsonRequest<Data>(cmdRemoteProvision, GetProvisionData(mode), hbusDefaultTimeOut, false);

                        RemoteCommunicator.SimplePostResponseCompleted += InitiateRemoteProvisionCompleted;
                        RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.JSonConnection);
                    }), () => CanExecuteDeferredAction());
            }
        }

        /// <summary>
        /// Completion for the provision post; it turns the raw response into either an error code
        /// or ProvisionInfo data for OnRemoteProvisionCompleted.
        /// </summary>
        private void InitiateRemoteProvisionCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaching first limits this handler to one completion per request, so completions of
            // later commands on the same shared event do not reach it.
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateRemoteProvisionCompleted;
            ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.ResponseReceived,
                     new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:InitiateRemoteProvisionCompleted" } });
            string json = GetJsonData(e);

            // With no subscriber the response is read but never parsed or reported.
            if (OnRemoteProvisionCompleted != null)
            {
                // On the error branch only ErrorCode is set and Data stays at its default.
                if (json.HasError())//device error
                {
                    var errorDetail = DeSerializeUnitResponse(json);
                    // When the error envelope's own Code is 200, the error number comes from
                    // Data.ErrorCode, otherwise from the envelope Code. For example, Code 200 with
                    // Data.ErrorCode 7 reports 7, and Code 500 reports 500.
                    if (errorDetail.Code == 200)
                    {
                        OnRemoteProvisionCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo>() { ErrorCode = errorDetail.Data.ErrorCode });
                    }
                    else
                    {
                        OnRemoteProvisionCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo>() { ErrorCode = errorDetail.Code });
                    }
                }
                else
                {
                    // On success the parsed Data and Code are forwarded unchanged; any check of
                    // Code is left to the subscriber.
                    JsonPostResponse<ProvisionInfo> response = JsonRemoteResponseParser.JsonToType<JsonPostResponse<ProvisionInfo>>(json, true);
                    OnRemoteProvisionCompleted(sender, new JsonPostResponseEventArgs<ProvisionInfo>() { Data = response.Data, ErrorCode = response.Code });
                }
            }
        }

        /// <summary>
        /// Get Remote WIFI network status
        /// </summary>
        /// <param name="timeout">Timeout</param>
        public void GetWifiNetworkStatus(int timeout = hbusTimeOut)
        {
            // Unlike the other sends, this one takes its timeout from the caller, defaulting to
            // hbusTimeOut rather than hbusDefaultTimeOut, and it posts with
            // JSonConnectionWithoutCloseChannel.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetWifiNetworkStatus" } });
                // This overload stages only the command and timeout, with no request body.
                SetJsonRequest(cmdWifiStatus, timeout);

                RemoteCommunicator.SimplePostResponseCompleted += GetWifiNetworkStatusCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.JSonConnectionWithoutCloseChannel);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                    new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetWifiNetworkStatus deferred execution" } });
                DeferredExecutionManager.Execute(new Action(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                    new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetWifiNetworkStatus"} });
                    // The timeout argument is captured by the deferred lambda, so the queued send
                    // uses the caller's value, not the default.
                    SetJsonRequest(cmdWifiStatus, timeout);

                    RemoteCommunicator.SimplePostResponseCompleted += GetWifiNetworkStatusCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.JSonConnectionWithoutCloseChannel);
                }), () =>  CanExecuteDeferredAction());
            }
        }

        /// <summary>
        /// Completion for the Wi-Fi status post, reported through OnGetWifiNetworkStatusCompleted
        /// as JsonNetworkStatus data.
        /// </summary>
        private void GetWifiNetworkStatusCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= GetWifiNetworkStatusCompleted;
            ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.ResponseReceived,
                     new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetWifiNetworkStatusCompleted" } });
            // The JSON is extracted before the subscriber check, so this happens even when nobody
            // listens.
            string json = GetJsonData(e);

            if (OnGetWifiNetworkStatusCompleted != null)
            {
                // Device errors are mapped the same way as in the other handlers: Data.ErrorCode
                // when the envelope Code is 200, the envelope Code otherwise.
                if (json.HasError())//device error
                {
                    var errorDetail = DeSerializeUnitResponse(json);
                    if (errorDetail.Code == 200)
                    {
                        OnGetWifiNetworkStatusCompleted(sender, new JsonPostResponseEventArgs<JsonNetworkStatus>() { ErrorCode = errorDetail.Data.ErrorCode });
                    }
                    else
                    {
                        OnGetWifiNetworkStatusCompleted(sender, new JsonPostResponseEventArgs<JsonNetworkStatus>() { ErrorCode = errorDetail.Code });
                    }
                }
                else
                {
                    // Only this handler logs the raw successful response body before parsing it.
                    json.Log(JsonStringExtensions.LogType.RemoteResponse);
                    // It also parses with the second argument false where the other handlers pass
                    // true.
                    var result = JsonRemoteResponseParser.JsonToType<JsonPostResponse<JsonNetworkStatus>>(json, false);
                    // A non-200 Code is not passed through. It is replaced by the fixed 20004
                    // while the parsed Data is still attached, so Code 404 reaches the subscriber
                    // as ErrorCode 20004.
                    if (result.Code == 200)
                        OnGetWifiNetworkStatusCompleted(sender, new JsonPostResponseEventArgs<JsonNetworkStatus>() { Data = result.Data, ErrorCode = result.Code });
                    else
                        OnGetWifiNetworkStatusCompleted(sender, new JsonPostResponseEventArgs<JsonNetworkStatus>() { Data = result.Data, ErrorCode = 20004 });
                }
            }
        }

        /// <summary>
        /// Get remote device info
        /// </summary>
        public void GetRemoteDeviceInfo()
        {
            // Requests the remote's device info; the result arrives through
            // OnGetRemoteDeviceInfoCompleted.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetRemoteDeviceInfo" } });
                // This command is staged with explicit nulls for the two trailing parameters
                // together with the default timeout.
                SetJsonRequest(cmdRemoteDeviceInfo, hbusDefaultTimeOut, null, null);

                RemoteCommunicator.SimplePostResponseCompleted += GetRemoteDeviceInfoCompleted;
                // RemoteDeviceInfo is the operation type for this command; the handler attached
                // just before it only parses the response as JsonDeviceInfo.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.RemoteDeviceInfo);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetRemoteDeviceInfo deferred execution" } });
                // The deferred path performs the same three steps (log, stage, attach and post)
                // once CanExecuteDeferredAction permits.
                DeferredExecutionManager.Execute(new Action(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                       new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetRemoteDeviceInfo" } });
                    SetJsonRequest(cmdRemoteDeviceInfo, hbusDefaultTimeOut, null, null);

                    RemoteCommunicator.SimplePostResponseCompleted += GetRemoteDeviceInfoCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.RemoteDeviceInfo);
                }), () => CanExecuteDeferredAction());
            }
        }

        /// <summary>
        /// Completion for the remote device info post; successful data passes through
        /// FilterOutUnsupportedPairings before it is reported.
        /// </summary>
        private void GetRemoteDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaching comes first, as in every handler here, so this handler runs once per
            // request.
            RemoteCommunicator.SimplePostResponseCompleted -= GetRemoteDeviceInfoCompleted;
            
            ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.ResponseReceived,
                     new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetRemoteDeviceInfoCompleted" } });
            string json = GetJsonData(e);

            if (OnGetRemoteDeviceInfoCompleted != null)
            {
                if (json.HasError())//device error
                {
                    var errorDetail = DeSerializeUnitResponse(json);
                    // The same error mapping applies: Code 200 defers to Data.ErrorCode, and any
                    // other Code is reported as is.
                    if (errorDetail.Code == 200)
                    {
                        OnGetRemoteDeviceInfoCompleted(sender, new JsonPostResponseEventArgs<JsonDeviceInfo>() { ErrorCode = errorDetail.Data.ErrorCode });
                    }
                    else
                    {
                        OnGetRemoteDeviceInfoCompleted(sender, new JsonPostResponseEventArgs<JsonDeviceInfo>() { ErrorCode = errorDetail.Code });
                    }
                }
                else
                {
                    JsonPostResponse<JsonDeviceInfo> response = JsonRemoteResponseParser.JsonToType<JsonPostResponse<JsonDeviceInfo>>(json, true);

                    // Filtering happens before the event is raised, so subscribers see only
                    // pairings whose EquadID maps to a defined EquadId value.
                    JsonDeviceInfo pairings = FilterOutUnsupportedPairings(response.Data);

                    // ErrorCode is the response Code from before filtering; removing pairings
                    // never changes it.
                    OnGetRemoteDeviceInfoCompleted(sender, new JsonPostResponseEventArgs<JsonDeviceInfo>() { Data = pairings, ErrorCode = response.Code });
                }
            }
        }

        /// <summary>
        /// Remove the pairings whose equad id is not supported and return the remaining device info.
        /// </summary>
        private JsonDeviceInfo FilterOutUnsupportedPairings(JsonDeviceInfo pairings)
        {
            // Guarantees a non-null object: a null argument, or one whose Devices is null, is
            // replaced by a new JsonDeviceInfo, and any other fields of that argument are dropped.
            // An argument with a device list is used as is and edited in place.
            var pairingsNonNull = (pairings != null) ? ((pairings.Devices != null) ? pairings : new JsonDeviceInfo()) : new JsonDeviceInfo();

            // Starts as null and is only set once the query has been materialized below.
            List<PairedDevice> unsupportedPairings = null;
            // Keeps a device when its EquadID, converted with Convert.ToInt32, matches no member
            // of EquadId. For example, IDs 1 and 99 with no member valued 99 select only the
            // second. The query is lazy, and a value that Convert.ToInt32 cannot convert throws
            // when it runs.
            var unsupportedPairingsQuery = from device in pairingsNonNull.Devices
                                           where Enum.IsDefined(typeof(EquadId), Convert.ToInt32(device.EquadID)) == false
                                           select device;

            if (unsupportedPairingsQuery != null)
            {
                // Materializing with ToList runs the query before any removal; removing from
                // Devices while still enumerating the live query over it would throw
                // InvalidOperationException.
                unsupportedPairings = unsupportedPairingsQuery.ToList<PairedDevice>();
            }

            // Removal only happens when at least one unsupported pairing was found and the device
            // list is not empty; otherwise the list is returned untouched.
            if ((unsupportedPairings != null) && (unsupportedPairings.Count > 0) && (pairingsNonNull != null) && (pairingsNonNull.Devices.Count > 0))
            {
                foreach (var device in unsupportedPairings)
                {
                    // Each selected item is removed from the same Devices list it was read from,
                    // so for IDs 1 and 99 the list ends with only the device with ID 1.
                    pairingsNonNull.Devices.Remove(device);
                }
            }

            // Returns the argument itself when it had a list, so the caller's response.Data is
            // filtered too, or the new empty instance otherwise.
            return pairingsNonNull;
        }

        /// <summary>
        /// Get hub device info
        /// </summary>
        public void GetHubDeviceInfo()
        {
            // Requests the hub's device info; this mirrors GetRemoteDeviceInfo but sends
            // cmdHubDeviceInfo with HubDeviceInfo as the operation type.
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubDeviceInfo" } });
                SetJsonRequest(cmdHubDeviceInfo, hbusDefaultTimeOut, null, null);

                RemoteCommunicator.SimplePostResponseCompleted += GetHubDeviceInfoCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubDeviceInfo);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubDeviceInfo deferred execution" } });
                DeferredExecutionManager.Execute(new Action(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                      new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubDeviceInfo" } });
                    SetJsonRequest(cmdHubDeviceInfo, hbusDefaultTimeOut, null, null);

                    RemoteCommunicator.SimplePostResponseCompleted += GetHubDeviceInfoCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HubDeviceInfo);
                }), () => CanExecuteDeferredAction());
            }
        }

        /// <summary>
        /// Completion for the hub device info post, reported through OnGetHubDeviceInfoCompleted
        /// after the same pairing filter.
        /// </summary>
        private void GetHubDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= GetHubDeviceInfoCompleted;

            ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.ResponseReceived,
                     new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubDeviceInfoCompleted" } });

            if (OnGetHubDeviceInfoCompleted != null)
            {
                // Here the JSON is only extracted once a subscriber is known to exist, unlike the
                // other handlers, which read it first.
                string json = GetJsonData(e);
                if (json.HasError())//device error
                {
                    var errorDetail = DeSerializeUnitResponse(json);
                    // A device error with envelope Code 200 reports Data.ErrorCode, and any other
                    // Code is reported directly, with no device data attached.
                    if (errorDetail.Code == 200)
                    {
                        OnGetHubDeviceInfoCompleted(sender, new JsonPostResponseEventArgs<JsonDeviceInfo>() { ErrorCode = errorDetail.Data.ErrorCode });
                    }
                    else
                    {
                        OnGetHubDeviceInfoCompleted(sender, new JsonPostResponseEventArgs<JsonDeviceInfo>() { ErrorCode = errorDetail.Code });
                    }
                }
                else
                {
                    JsonPostResponse<JsonDeviceInfo> response = JsonRemoteResponseParser.JsonToType<JsonPostResponse<JsonDeviceInfo>>(json, true);

                    // The shared filter removes undefined EquadId pairings from the hub list
                    // exactly as for the remote.
                    JsonDeviceInfo pairings = FilterOutUnsupportedPairings(response.Data);

                    OnGetHubDeviceInfoCompleted(sender, new JsonPostResponseEventArgs<JsonDeviceInfo>() { Data = pairings, ErrorCode = response.Code });
                }
            }
        }

        /// <summary>
        /// Asks whether a hub firmware update is available; the result arrives as
        /// FirmwareUpdateDetail through OnCheckFirmwareUpdateCompleted.
        /// </summary>
        public void CheckHubFirmwareUpdate()
        {
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:CheckHubFirmwareUpdate" } });
                SetJsonRequest(cmdCheckHubFirmwareUpdate, hbusDefaultTimeOut, null, null);

                RemoteCommunicator.SimplePostResponseCompleted += CheckHubFirmwareUpdateCompleted;
                // CheckHubFirmwareUpdate is the operation type passed for this command, alongside
                // cmdCheckHubFirmwareUpdate staged just before it.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.CheckHubFirmwareUpdate);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:CheckHubFirmwareUpdate deferred execution" } });
                DeferredExecutionManager.Execute(new Action(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                      new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:CheckHubFirmwareUpdate" } });
                    SetJsonRequest(cmdCheckHubFirmwareUpdate, hbusDefaultTimeOut, null, null);

                    RemoteCommunicator.SimplePostResponseCompleted += CheckHubFirmwareUpdateCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.CheckHubFirmwareUpdate);
                }), () => CanExecuteDeferredAction());
            }
        }

        /// <summary>
        /// Completion for the firmware check post; unlike most handlers it writes no
        /// response-received log entry.
        /// </summary>
        private void CheckHubFirmwareUpdateCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= CheckHubFirmwareUpdateCompleted;

            string json = GetJsonData(e);
            // The event raised here is OnCheckFirmwareUpdateCompleted, whose name differs from the
            // handler's; a subscriber must attach to that name.
            if (OnCheckFirmwareUpdateCompleted != null)
            {
                if (json.HasError())//device error
                {
                    var errorDetail = DeSerializeUnitResponse(json);
                    // The same error mapping applies: Data.ErrorCode when the envelope Code is
                    // 200, otherwise the envelope Code.
                    if (errorDetail.Code == 200)
                    {
                        OnCheckFirmwareUpdateCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { ErrorCode = errorDetail.Data.ErrorCode });
                    }
                    else
                    {
                        OnCheckFirmwareUpdateCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { ErrorCode = errorDetail.Code });
                    }
                }
                else
                {
                    // On success FirmwareUpdateDetail and Code are forwarded without further
                    // checks.
                    JsonPostResponse<FirmwareUpdateDetail> response = JsonRemoteResponseParser.JsonToType<JsonPostResponse<FirmwareUpdateDetail>>(json, true);
                    OnCheckFirmwareUpdateCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { Data = response.Data, ErrorCode = response.Code });
                }
            }
        }

        /// <summary>
        /// Queries the progress of a hub firmware update; the result arrives as
        /// FirmwareUpdateDetail through OnGetFirmwareUpdateStatusCompleted.
        /// </summary>
        public void GetHubFirmwareUpdateStatus()
        {
            if (RemoteCommunicator.Operating == false)
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubFirmwareUpdateStatus" } });
                SetJsonRequest(cmdGetHubFirmwareUpdateStatus, hbusDefaultTimeOut, null, null);

                RemoteCommunicator.SimplePostResponseCompleted += GetHubFirmwareUpdateStatusCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GetHubFirmwareUpdateStatus);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                   new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubFirmwareUpdateStatus deferred execution" } });
                // The deferred path repeats the staging, the attaching of the handler and the
                // post, so the queued action starts the same request when it runs.
                DeferredExecutionManager.Execute(new Action(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HBusCommand, UserEventType.Unknown, TargetType.Product, SubType.Requested,
                     new NameValuePair[] { new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubFirmwareUpdateStatus" } });
                    SetJsonRequest(cmdGetHubFirmwareUpdateStatus, hbusDefaultTimeOut, null, null);

                    RemoteCommunicator.SimplePostResponseCompleted += GetHubFirmwareUpdateStatusCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GetHubFirmwareUpdateStatus);
                }), () => CanExecuteDeferredAction());
            }
        }

        /// <summary>
        /// Completion for the firmware status post, with the same detach, parse and error mapping
        /// as the firmware check, and no response log.
        /// </summary>
        private void GetHubFirmwareUpdateStatusCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= GetHubFirmwareUpdateStatusCompleted;

            string json = GetJsonData(e);
            if (OnGetFirmwareUpdateStatusCompleted != null)
            {
                if (json.HasError())//device error
                {
                    var errorDetail = DeSerializeUnitResponse(json);
                    // The inner Data.ErrorCode is reported when the envelope Code is 200, the
                    // envelope Code otherwise.
                    if (errorDetail.Code == 200)
                    {
                        OnGetFirmwareUpdateStatusCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { ErrorCode = errorDetail.Data.ErrorCode });
                    }
                    else
                    {
                        OnGetFirmwareUpdateStatusCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { ErrorCode = errorDetail.Code });
                    }
                }
                else
                {
                    // Successful responses are parsed with the same FirmwareUpdateDetail type as
                    // the firmware check and forwarded with their Code.
                    JsonPostResponse<FirmwareUpdateDetail> response = JsonRemoteResponseParser.JsonToType<JsonPostResponse<FirmwareUpdateDetail>>(json, true);
                    OnGetFirmwareUpdateStatusCompleted(sender, new JsonPostResponseEventArgs<FirmwareUpdateDetail>() { Data = response.Data, ErrorCode = response.Code });
                }
            }
        }
    }
}
