/*
 * Runs three request flows against a connected remote and hub through the shared
 * RemoteCommunicator: pairing validation, RF unpairing, and fetching the hub's IP scan results.
 * Each flow sends its request right away when the communicator is not Operating. Otherwise it
 * hands the same steps to DeferredExecutionManager, gated by CanExecuteDeferredAction. A send sets
 * the JSON request with SetJsonRequest, subscribes a one-shot completion handler and then begins
 * the post; each handler unsubscribes itself first and reports back through one of this class's
 * completion events. Pairing validation chains two posts, remote info and then hub info, sharing
 * RemoteDeviceInfo between them, while hot-mode unpairing passes the target remote through the
 * remoteToUnpair field.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        /// <summary>
        /// This is the entry point method to validate both remote and hub pairing information
        /// </summary>
        public void ValidatePairingInfo()
        {
            // Operating marks the communicator as busy with another post; starting a second one
            // then would share its single completion event, so the work is queued instead.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                   new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:ValidatePairingInfo" });
                // The request is set before the handler is attached and the post begins, the same
                // order used by every send path in this file.
                SetJsonRequest(cmdRemoteDeviceInfo);
                // The handler is attached before the post starts so it is in place whenever the
                // completion fires, and it detaches itself on arrival.
                RemoteCommunicator.SimplePostResponseCompleted += OnRemotePairingInfoRetrieveCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBHub_GetDeviceInfo);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.DeferredStart,
                    new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:ValidatePairingInfo deferred execution" });
                // The lambda repeats the immediate path, including its start log, and is handed
                // over together with the CanExecuteDeferredAction predicate.
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                           new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:ValidatePairingInfo" });
                        SetJsonRequest(cmdRemoteDeviceInfo);
                        RemoteCommunicator.SimplePostResponseCompleted += OnRemotePairingInfoRetrieveCompleted;
                        RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBHub_GetDeviceInfo);
                    }, () => { return CanExecuteDeferredAction(); }, 2);
            }
        }

        /// <summary>
        /// Call back for OnRemotePairingInfoRetrieveCompleted. Initiatiate GetHubPairingInfo or construct response if remote or hub returned an error
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRemotePairingInfoRetrieveCompleted(object sender, DesktopServiceEventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // earlier subscription; without it every later post completion on the shared
            // communicator would also run this handler.
            this.RemoteCommunicator.SimplePostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(OnRemotePairingInfoRetrieveCompleted);

            ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.End,
                new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:OnRemotePairingInfoRetrieveCompleted" });
            // The raw response string is checked for an error marker before any parsing is
            // attempted.
            var strJson = GetJsonData(e);

            #region Response
            var response = new JsonPostResponseEventArgs();
            // A transport or unit error ends validation at once with RemoteInfoAccessError, and
            // the hub is never queried.
            if (strJson.HasError())
            {
                response.ErrorCode = ErrorCode.RemoteInfoAccessError;
                RaiseOnValidatePairingInfoCompleted(sender, response);

                return;
            }
            // Remote and hub replies are both read as a device-info payload wrapped in a post
            // response that carries a result code.
            var postResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse<JsonDeviceInfo>>(strJson);
            if (postResponse.Code == ErrorCode.RetrieveInfoSuccess)
            {
                //Update RemoteDeviceInfo in instance and global state
                RemoteDeviceInfo = postResponse.Data;
                // The reply is stored in the instance and in GlobalState before its device list is
                // checked, so an empty or null list is still published.
                GlobalState.SetValue<JsonDeviceInfo>(WebURI.RemoteDeviceInfo, RemoteDeviceInfo);
                // Of the four outcomes (non-empty Devices, empty Devices, null Devices, null
                // Data), only the first continues, and it raises no event here; the final result
                // comes from the hub handler.
                if (RemoteDeviceInfo != null && RemoteDeviceInfo.Devices != null)
                {
                    if (RemoteDeviceInfo.Devices.Count == 0)
                    {
                        response.ErrorCode = ErrorCode.RemoteInfoAccessError;
                        RaiseOnValidatePairingInfoCompleted(sender, response);
                        return;
                    }
                    // RemoteDeviceInfo stays set on the instance because the hub handler compares
                    // hub devices against its RFID.
                    GetHubPairingInfo();
                }
                else if (RemoteDeviceInfo != null && RemoteDeviceInfo.Devices == null)
                {
                    response.ErrorCode = ErrorCode.RemoteInfoAccessError;
                    RaiseOnValidatePairingInfoCompleted(sender, response);
                }
                else
                {
                    response.ErrorCode = ErrorCode.RemoteInfoAccessError;
                    RaiseOnValidatePairingInfoCompleted(sender, response);
                }
            }
            else
            {
                // Any code other than RetrieveInfoSuccess is reported as RemoteInfoAccessError
                // without looking at Data.
                response.ErrorCode = ErrorCode.RemoteInfoAccessError;
                RaiseOnValidatePairingInfoCompleted(sender, response);
                return;
            }
            #endregion
        }

        /// <summary>
        /// Retrieves device information of hub. called by <see cref="OnRemotePairingInfoRetrieveCompleted"/> 
        /// </summary>
        private void GetHubPairingInfo()
        {
            // Called from inside the remote completion handler after it has unsubscribed, so the
            // communicator may already be free again.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                   new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubPairingInfo" });

                //Code contracts not working sometime. hence explicit 
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    // A missing ActiveUnit ends validation with RemoteDisconnected, raised with
                    // this instance as sender; the deferred branch below does not repeat this
                    // check.
                    ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                   new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubPairingInfo" }, new NameValuePair { Name = ClientSideLogger.VariableNames.Error, Value = "Remote disconnected" });

                    var errorEvent = new JsonPostResponseEventArgs();
                    errorEvent.ErrorCode = ErrorCode.RemoteDisconnected;
                    RaiseOnValidatePairingInfoCompleted(this, errorEvent);

                    return;
                }

                // The hub query uses its own command and operation type but the same
                // SimplePostResponseCompleted event, which is why the remote handler must already
                // be detached.
                SetJsonRequest(cmdHubDeviceInfo);
                RemoteCommunicator.SimplePostResponseCompleted += OnHubPairingInfoRetrieveCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBHub_GetHubDeviceInfo);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.DeferredStart,
                    new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubPairingInfo deferred execution" });
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                  new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubPairingInfo" });

                        SetJsonRequest(cmdHubDeviceInfo);
                        RemoteCommunicator.SimplePostResponseCompleted += OnHubPairingInfoRetrieveCompleted;
                        RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBHub_GetHubDeviceInfo);
                    }, () => { return CanExecuteDeferredAction(); }, 2);
            }
        }

        /// <summary>
        /// Callback for <see cref="GetHubPairingInfo"/>, Constructs response with IsSuccess property
        /// Raise <see cref="OnValidatePairingInfoCompleted"/> on completion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHubPairingInfoRetrieveCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaches this one-shot handler, mirroring the remote handler.
            this.RemoteCommunicator.SimplePostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(OnHubPairingInfoRetrieveCompleted);

            ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.End,
                new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:OnValidatePairingInfoCompleted" });
            var strJson = GetJsonData(e);
            #region Response

            var response = new JsonPostResponseEventArgs();

            // Unlike the remote handler, this one never returns early: every branch only fills in
            // the response, and the event is raised once at the end.
            if (strJson.HasError())
            {
                response.ErrorCode = ErrorCode.HubInfoAccessError;
            }
            else
            {
                var postResponse = JsonRemoteResponseParser.JsonToType<JsonPostResponse<JsonDeviceInfo>>(strJson);

                // A code other than RetrieveInfoSuccess skips to the IsSuccess check below, which
                // sets HubInfoAccessError.
                if (postResponse.Code == ErrorCode.RetrieveInfoSuccess)
                {
                    //Update HubDeviceInfo in instance
                    HubDeviceInfo = postResponse.Data;
                    // HubDeviceInfo is kept on the instance only; unlike the remote info it is not
                    // written to GlobalState.
                    if (HubDeviceInfo != null && HubDeviceInfo.Devices != null)
                    {
                        // With zero devices IsSuccess stays false, so the check below reports
                        // HubInfoAccessError.
                        if (HubDeviceInfo.Devices.Count > 0)
                        {
                            //There should be atleast 1 remote for success. else fail
                            response.IsSuccess = HubDeviceInfo.Devices.Any(d => d.RFID.Equals(RemoteDeviceInfo.RFID, StringComparison.OrdinalIgnoreCase));
                            if (!response.IsSuccess)
                                response.ErrorCode = ErrorCode.HubInfoAccessError;

                            // Example: hub devices "AB12" and "cd34" with remote "ab12" give
                            // IsSuccess true, ErrorCode MultipleRemotePaired and the device list
                            // in Data, so the caller can tell which extra remote is paired.
                            if (HubDeviceInfo.Devices.Count > 1)
                            {
                                response.ErrorCode = ErrorCode.MultipleRemotePaired;
                                response.Data = HubDeviceInfo.Devices;
                            }
                        }
                    }
                    else //error
                    {
                        response.ErrorCode = ErrorCode.HubInfoAccessError;
                    }

                }
                // Catch-all for every failed path: it also overwrites MultipleRemotePaired. With
                // two hub devices and no RFID match, the result is HubInfoAccessError while Data
                // still holds the device list.
                if (!response.IsSuccess)
                {
                    response.ErrorCode = ErrorCode.HubInfoAccessError; //"We're not sure that your hub and remote are paired properly."

                }
            }

            // Same null check as RaiseOnValidatePairingInfoCompleted, with the communicator's
            // sender passed through.
            if (OnValidatePairingInfoCompleted != null)
                OnValidatePairingInfoCompleted(sender, response);

            #endregion
        }

        /// <summary>
        /// Raise On Validate Pairing Information complete with response
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="jsonPostResponseEventArgs"></param>
        private void RaiseOnValidatePairingInfoCompleted(object sender, JsonPostResponseEventArgs jsonPostResponseEventArgs)
        {
            // With no subscriber the result is dropped silently.
            if (OnValidatePairingInfoCompleted != null)
                OnValidatePairingInfoCompleted(sender, jsonPostResponseEventArgs);
        }


        /// <summary>
        /// start RF unpairing.
        /// </summary>
        /// <param name="slot">hub slot, default is 1</param>
        public void InitiateRFUnPairing(int slot = 1, string unpairRemote = "99")
        {
            // Kept in a field because the hot-mode path reads it only later, in
            // HBusCommunicator_OnGetHubDeviceInfoCompleted.
            remoteToUnpair = unpairRemote;
            // In hot mode, when the RemoteCommunicator type does not report IsOOH, the slot is
            // looked up from the hub's device list by product identifier and the slot argument is
            // ignored; otherwise the given slot is unpaired directly.
            if (IsRFHotMode && !global::Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator.IsOOH)
            {
                if (!RemoteCommunicator.Operating)
                {
                    ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                        new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:InitiateRFUnPairing - Hot mode" });
                    // Subscribes to this class's own hub-info event before requesting it; the
                    // handler removes itself when the reply arrives.
                    OnGetHubDeviceInfoCompleted += HBusCommunicator_OnGetHubDeviceInfoCompleted;
                    GetHubDeviceInfo();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.DeferredStart,
                    new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:InitiateRFUnPairing - Hot mode Deferred execution" });
                    DeferredExecutionManager.Execute(
                        () =>
                        {
                            OnGetHubDeviceInfoCompleted += HBusCommunicator_OnGetHubDeviceInfoCompleted;
                            GetHubDeviceInfo();
                        }, () => { return CanExecuteDeferredAction(); }, 2);
                }
            }
            else
            {
                if (!RemoteCommunicator.Operating)
                {
                    ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                         new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:InitiateRFUnPairing - Non Hot Mode" });

                    // Unpairs by hub slot, 1 by default, using the unpairing timeout rather than
                    // the default one used by the info queries.
                    var unpairInfo = new UnpairRequest() { DeviceIndex = slot };
                    SetJsonRequest(cmdRFUnPairing, unpairInfo, hbusHubUnpairingTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += InitiateRFUnPairingCompleted;

                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBRemote_UnpairFromHub);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.DeferredStart,
                    new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:InitiateRFUnPairing - Non Hot Mode deferred execution" });

                    DeferredExecutionManager.Execute(
                        () =>
                        {
                            // slot is captured by the lambda, so the value passed in is the one
                            // used when the deferred action finally runs.
                            var unpairInfo = new UnpairRequest() { DeviceIndex = slot };
                            SetJsonRequest(cmdRFUnPairing, unpairInfo, hbusHubUnpairingTimeOut, false);

                            RemoteCommunicator.SimplePostResponseCompleted += InitiateRFUnPairingCompleted;

                            RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBRemote_UnpairFromHub);

                        }, () => { return CanExecuteDeferredAction(); }, 2);
                }
            }
        }

        void HBusCommunicator_OnGetHubDeviceInfoCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> e)
        {
            // Detaches first so a later hub-info request made for another purpose does not restart
            // unpairing.
            OnGetHubDeviceInfoCompleted -= HBusCommunicator_OnGetHubDeviceInfoCompleted;
            ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.End,
                new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubDeviceInfoCompleted Completed " });
            // On a failed hub-info lookup the method falls through to the fallback below and
            // unpairs slot 1.
            if (e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
            {
                // Where is lazy. The EquadID parse and the product-identifier conversion run only
                // when Any and FirstOrDefault enumerate. int.Parse throws if an EquadID is not numeric.
                var deviceToUnpair = e.Data.Devices.Where(remote =>
                    {
                        // The converted identifier is compared with remoteToUnpair using
                        // case-sensitive string equality.
                        var _remote = ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(remote.EquadID));
                        return _remote == remoteToUnpair;
                    });
                // Any enumerates the query once and FirstOrDefault enumerates it again, so the
                // conversion runs for devices up to the first match on each pass.
                if (deviceToUnpair.Any())
                {
                    var toUnPair = deviceToUnpair.FirstOrDefault();
                    if (toUnPair != null)
                    {
                        // The unpair request targets the matched device's own DeviceIndex rather
                        // than the slot argument.
                        var unpairInfo = new UnpairRequest() { DeviceIndex = toUnPair.DeviceIndex };
                        SetJsonRequest(cmdRFUnPairing, unpairInfo, hbusHubUnpairingTimeOut, false);
                    }
                    
                    RemoteCommunicator.SimplePostResponseCompleted += InitiateRFUnPairingCompleted;

                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBRemote_UnpairFromHub);
                }
                else
                {
                    // A remote that is not in the hub's list counts as already unpaired: success
                    // is reported and no unpair request is sent.
                    OnInitiateRFUnPairingCompleted(sender, new JsonAbstractPostResponseEventArgs { ErrorCode = ErrorCode.RetrieveInfoSuccess });
                }
                return;
            }

            // Fallback when the hub's device list could not be read: unpair slot 1, with the same
            // timeout as the other unpair paths.
            var defaultUnpairInfo = new UnpairRequest() { DeviceIndex = 1};
            SetJsonRequest(cmdRFUnPairing, defaultUnpairInfo, hbusHubUnpairingTimeOut, false);

            RemoteCommunicator.SimplePostResponseCompleted += InitiateRFUnPairingCompleted;

            RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBRemote_UnpairFromHub);
        }

        /// <summary>
        /// Constructs response after RF Un pairing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitiateRFUnPairingCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaches this handler, which all unpair paths share.
            RemoteCommunicator.SimplePostResponseCompleted -= InitiateRFUnPairingCompleted;
            ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.End,
                new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:InitiateRFUnPairingCompleted" });
            var dataString = GetJsonData(e);
            // Without a subscriber the reply is read but never parsed or reported.
            if (OnInitiateRFUnPairingCompleted != null)
            {
                // On an error reply the unit response decides the code: Code 200 reports the code
                // inside Data, and any other Code is reported as is; for example, a reply with
                // Code 200 whose Data carries code X yields X.
                if (dataString.HasError())
                {
                    var response = DeSerializeUnitResponse(dataString);
                    if (response.Code == 200)
                    {
                        OnInitiateRFUnPairingCompleted(sender, new JsonPostResponseEventArgs()
                        {
                            ErrorCode = response.Data.ErrorCode
                        });
                    }
                    else
                    {
                        OnInitiateRFUnPairingCompleted(sender, new JsonPostResponseEventArgs()
                        {
                            ErrorCode = response.Code
                        });
                    }
                }
                else
                {
                    // A normal reply's Code is cast to int and wrapped in a
                    // JsonAbstractPostResponseEventArgs with no data attached.
                    var response = JsonRemoteResponseParser.JsonToType<JsonPostResponse>(dataString);
                    var args = new JsonAbstractPostResponseEventArgs
                        {
                            ErrorCode = (int)response.Code
                        };
                    OnInitiateRFUnPairingCompleted(sender, args);
                }
            }
        }

        public void GetHubIPScanResults()
        {
            // Same immediate-or-deferred send pattern as the pairing flows, for the hub's IP scan
            // results.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                   new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubIPScanResults" });
                SetJsonRequest(cmdGetHubIpScanResults);
                RemoteCommunicator.SimplePostResponseCompleted += GetHubIPScanResultsCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBHub_GetHubIpScanResults);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                    new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubIPScanResults deferred execution" });
                DeferredExecutionManager.Execute(
                    () =>
                    {
                        ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.Start,
                  new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubIPScanResults" });
                        SetJsonRequest(cmdGetHubIpScanResults);
                        RemoteCommunicator.SimplePostResponseCompleted += GetHubIPScanResultsCompleted;
                        RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.HBHub_GetHubIpScanResults);
                    }, () => { return CanExecuteDeferredAction(); }, 2);
            }
        }

        private void GetHubIPScanResultsCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaches this one-shot handler before any processing.
            RemoteCommunicator.SimplePostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(GetHubIPScanResultsCompleted);
            ClientSideLogger.Log(TargetOperation.ValidatePairingInfo, UserEventType.ExecutionMessage, TargetType.HBusCommunicator, SubType.End,
                new NameValuePair() { Name = ClientSideLogger.VariableNames.Comment, Value = "HBusCommunicator:GetHubIPScanResultsCompleted" });
            var dataString = GetJsonData(e);
            if (OnGetHubIPScanResultsCompleted != null)
            {
                // Error replies map to a code the same way as in InitiateRFUnPairingCompleted,
                // with no scan data attached.
                if (dataString.HasError())
                {
                    var response = DeSerializeUnitResponse(dataString);
                    if (response.Code == 200)
                    {
                        OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult>
                        {
                            ErrorCode = response.Data.ErrorCode
                        });
                    }
                    else
                    {
                        OnGetHubIPScanResultsCompleted(sender, new JsonPostResponseEventArgs<HubIPScannedResult>
                        {
                            ErrorCode = response.Code
                        });
                    }

                }
                else
                {
                    //Handling the fix when hub returns "scanResults":[] instead of "scanResults":{} any empty list as "scanResults":[]
                    //this is to guard us even if hub keeps messing with it and returns scanResults as [] inst of {} and fails to deserialize
                    dataString = dataString.Replace("\"scanResults\":[]},", "\"scanResults\":{}},");
                    // The text logged here is the rewritten one. The rewrite only matches that
                    // exact spacing, for example "scanResults":[]}, becomes "scanResults":{}},,
                    // while "scanResults": [] with a space or without the following comma is left
                    // unchanged.
                    JsonStringExtensions.Log(dataString, JsonStringExtensions.LogType.RemoteResponse);
                    var response = JsonRemoteResponseParser.JsonToType<JsonPostResponse<HubIPScannedResult>>(dataString, false);
                    // Filters response.Data in place before it is wrapped in args, so subscribers
                    // only see the devices that remain.
                    WhitelistConsolidation(response.Data);
                    var args = new JsonPostResponseEventArgs<HubIPScannedResult>()
                    {
                        Data = response.Data,
                        ErrorCode = (int)response.Code
                    };
                    OnGetHubIPScanResultsCompleted(sender, args);
                }
            }
        }

        /// <summary>
        /// Normalizes each scanned device's null string fields to empty strings, then drops entries
        /// whose DeviceClass is not in IPManufacturerList.WhiteList, mutating the dictionary passed
        /// in. A null result or a null ScannedDevices leaves it untouched.
        /// </summary>
        private void WhitelistConsolidation(HubIPScannedResult hubIPScannedResult)
        {
            // The outer catch swallows any failure. A null DeviceClass makes ToLower throw outside
            // the inner try, so the loop stops before any removal and every device is kept.
            try
            {
                if (hubIPScannedResult != null && hubIPScannedResult.ScannedDevices != null)
                {
                    // Keys are gathered during the loop and removed afterwards, so the collection
                    // is not changed while it is being enumerated.
                    var keysToTrash = new List<string>();

                    foreach (var scannedDevice in hubIPScannedResult.ScannedDevices)
                    {
                        // The inner catch only covers field normalization, so a failure on one
                        // device still lets its whitelist check run.
                        try
                        {
                            if (scannedDevice.Value.IpAddress == null)
                                scannedDevice.Value.IpAddress = String.Empty;
                            // Usn is filled from SerialNumber before SerialNumber is normalized:
                            // Usn null with SerialNumber "S1" gives Usn "S1", and both null gives
                            // both empty.
                            if (scannedDevice.Value.Usn == null)
                            {
                                if (scannedDevice.Value.SerialNumber == null)
                                    scannedDevice.Value.Usn = String.Empty;
                                else
                                    scannedDevice.Value.Usn = scannedDevice.Value.SerialNumber;
                            }
                            if (scannedDevice.Value.SerialNumber == null)
                                scannedDevice.Value.SerialNumber = String.Empty;
                            if (scannedDevice.Value.Manufacturer == null)
                                scannedDevice.Value.Manufacturer = String.Empty;
                            if (scannedDevice.Value.ModelName == null)
                                scannedDevice.Value.ModelName = String.Empty;
                            if (scannedDevice.Value.FriendlyName == null)
                                scannedDevice.Value.FriendlyName = String.Empty;
                        }
                        catch
                        {
                        }
                        // Only the lowercased DeviceClass is looked up, so the match depends on
                        // the list holding lowercase entries.
                        if (!IPManufacturerList.WhiteList.Contains(scannedDevice.Value.DeviceClass.ToLower()))
                        {
                            keysToTrash.Add(scannedDevice.Key);
                        }
                    }

                    // Removal happens only after every device has been checked.
                    foreach (var key in keysToTrash)
                    {
                        hubIPScannedResult.ScannedDevices.Remove(key);
                    }
                }
            }
            catch
            {

            }
        }
    }
}
