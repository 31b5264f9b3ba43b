/*
 * Sends automation-gateway and IP pairing commands to the remote over the shared
 * RemoteCommunicator, and turns the discovery and gateway-status replies into typed events. Each
 * public method first checks its argument. It then either starts the post at once or, while the
 * communicator is busy, queues the same steps with DeferredExecutionManager, which is given
 * CanExecuteDeferredAction to decide when they may run. Every post is started in the same order:
 * SetJsonRequest stages the command, payload and timeout, a handler is attached to
 * SimplePostResponseCompleted, and BeginSimplePostResponse is called with an operation type. The
 * discovery and status handlers detach themselves first, read the JSON reply, and raise
 * OnDiscoverAutomationDeviceCompleted or OnGatewayStatusCompleted with either an error code or
 * parsed data.
 */
using System;
using System.Linq;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        #region Public Methods

        /// <summary>
        /// Asks the remote to discover gateways of the given device type. The result does not come
        /// back as a return value; it arrives later through DiscoverAutomationDeviceCompleted and
        /// then OnDiscoverAutomationDeviceCompleted.
        /// </summary>
        public void DiscoverAutomationDevice(HCDeviceType deviceType)
        {
            // A null type fails here, before anything is logged or queued, so the deferred lambda
            // never receives a null argument.
            if (deviceType == null)
                throw new ArgumentNullException("deviceType");

            // The post starts immediately only when the shared communicator is not already
            // operating, so this method never starts a second post over one in progress.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:DiscoverAutomationDevice" });

                // Stages the discover command, the device type and the default timeout.
                // BeginSimplePostResponse takes only an operation type, so the payload must be set
                // here before the post begins.
                SetJsonRequest<HCDeviceType>(cmdDiscoverAutomationDevice, deviceType, hbusDefaultTimeOut, false);

                // The handler is attached before the post starts so a completion raised quickly is
                // not missed; the handler removes itself when it runs.
                RemoteCommunicator.SimplePostResponseCompleted += DiscoverAutomationDeviceCompleted;
                // The operation type is paired with the command. Other commands here use
                // PostToResource, PostToResourceJson_XX, _NoFlash or _WithFlash, so keep each
                // method's type as it is when editing.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson);
            }
            else
            {
                // Logged at queue time, so the log shows both the deferral and, later, the real
                // start from inside the lambda.
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:DiscoverAutomationDevice deferred execution" });

                // The lambda repeats the immediate path step for step with the captured
                // deviceType. Any change to the immediate branch must be mirrored here, or
                // deferred and direct calls will send different requests.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:DiscoverAutomationDevice" });


                    SetJsonRequest<HCDeviceType>(cmdDiscoverAutomationDevice, deviceType, hbusDefaultTimeOut, false);

                    // Subscribing inside the lambda, not at queue time, keeps this handler from
                    // reacting to the completion of the post that is currently running.
                    RemoteCommunicator.SimplePostResponseCompleted += DiscoverAutomationDeviceCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Runs when the discover post completes. It detaches itself, logs, then raises an event
        /// carrying either an error code or the list of discovered gateways.
        /// </summary>
        void DiscoverAutomationDeviceCompleted(object sender, Driver.DesktopServiceEventArgs e)
        {
            // Detaching first makes the subscription one-shot. SimplePostResponseCompleted is used
            // by every command in this file, so leaving the handler attached would run it again
            // for later, unrelated replies.
            RemoteCommunicator.SimplePostResponseCompleted -= DiscoverAutomationDeviceCompleted;

            ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_COMPLETE,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:DiscoverAutomationDeviceCompleted" });

            // The raw reply text; both branches below work on this string.
            var data = GetJsonData(e);

            // With no subscriber the reply is fetched but neither parsed nor reported.
            if (OnDiscoverAutomationDeviceCompleted != null)
            {
                if (data.HasError())
                {
                    // An error response can still carry a success outer code. In that case the
                    // real failure is the inner ErrorCode in Data, so that one is reported when
                    // Data is present. Otherwise the outer code is reported.
                    JsonPostResponse<JsonPostResponseError> deSerializeUnitResponse = DeSerializeUnitResponse(data);

                    if (deSerializeUnitResponse.Code == SpringBoardErrorCode.RETURN_CODE_SUCCESS && deSerializeUnitResponse.Data != null)
                    {
                        // Example: an outer Code of RETURN_CODE_SUCCESS with Data present reports
                        // Data.ErrorCode. The gateway list stays null on every error path.
                        OnDiscoverAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<List<AutomationGateway>>() { ErrorCode = deSerializeUnitResponse.Data.ErrorCode });
                    }
                    else
                    {
                        // Reached when the outer code is already a failure, or when it is success
                        // but Data is null. The event then carries the outer Code and no gateways.
                        OnDiscoverAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<List<AutomationGateway>> { ErrorCode = deSerializeUnitResponse.Code });
                    }
                }
                else
                {
                    // Every occurrence of [] in the reply text is rewritten to {} before
                    // JObjectConvertToGateways reads it, not only a top-level one. For example, a
                    // value written as [] reaches the converter as {}.
                    data = data.Replace("[]", "{}");
                    List<AutomationGateway> automationGateways = JObjectConvertToGateways(data);

                    // Success is reported with RETURN_CODE_SUCCESS set explicitly rather than read
                    // from the reply.
                    OnDiscoverAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<List<AutomationGateway>>
                                                                      {
                                                                          Data = automationGateways,
                                                                          ErrorCode = SpringBoardErrorCode.RETURN_CODE_SUCCESS
                                                                      });
                }
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Pairs a gateway by sending either a bare GatewayId or a fuller PairAutomationGateway
        /// under the same pairing command. The reply is handled by PairAutomationDeviceCompleted.
        /// </summary>
        public void PairAutomationDevice(GatewayId gatewayId, PairAutomationGateway gateway = null)
        {
            // Throws only when both arguments are null, so one non-null argument is enough. The
            // exception names gatewayId in either case.
            if (gatewayId == null && gateway == null)
                throw new ArgumentNullException("gatewayId");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairAutomationDevice - gatewayId" });

                // When both arguments are supplied, gateway wins and gatewayId is ignored.
                // gatewayId is sent only when gateway is null.
                if (gateway == null)
                    SetJsonRequest<GatewayId>(cmdPairAutomationDevice, gatewayId, hbusPairGatewayTimeOut, false);
                else
                    SetJsonRequest<PairAutomationGateway>(cmdPairAutomationDevice, gateway, hbusPairGatewayTimeOut, false);

                // PairAutomationDeviceCompleted is shared with the other PairAutomationDevice
                // overload, so both pairing requests report through the same completion path.
                RemoteCommunicator.SimplePostResponseCompleted += PairAutomationDeviceCompleted;
                // Pairing posts with PostToResource rather than a JSON operation type, and uses
                // hbusPairGatewayTimeOut instead of the default timeout.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairAutomationDevice - gatwayID deferred execution" });

                // Both arguments are captured, so the choice between gateway and gatewayId is made
                // again when the lambda runs, using the values passed to this call.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairAutomationDevice" });

                    if (gateway == null)
                        SetJsonRequest<GatewayId>(cmdPairAutomationDevice, gatewayId, hbusPairGatewayTimeOut, false);
                    else
                        SetJsonRequest<PairAutomationGateway>(cmdPairAutomationDevice, gateway, hbusPairGatewayTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += PairAutomationDeviceCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Requests the status of one gateway. OnGatewayStatusCompleted later carries either an
        /// error code or an ErrorStatus value.
        /// </summary>
        public void GatewayStatus(GatewayId gatewayId)
        {
            // gatewayId is mandatory here, unlike PairAutomationDevice, where a gateway object may
            // take its place.
            if (gatewayId == null)
                throw new ArgumentNullException("gatewayId");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GatewayStatus - gatewayId" });

                // Uses the same default timeout as discovery.
                SetJsonRequest<GatewayId>(cmdGatewayStatus, gatewayId, hbusDefaultTimeOut, false);

                RemoteCommunicator.SimplePostResponseCompleted += GatewayStatusCompleted;
                // Among these commands, only status uses PostToResourceJson_XX.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_XX);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GatewayStatus - gatwayID deferred execution" });

                // Deferred like the others; the captured gatewayId is resent unchanged when the
                // lambda runs.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                      new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GatewayStatus - gatewayId " });

                    SetJsonRequest<GatewayId>(cmdGatewayStatus, gatewayId, hbusDefaultTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += GatewayStatusCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_XX);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Handles the status reply. It detaches itself, then reports either an error code or a
        /// status built from the reply.
        /// </summary>
        void GatewayStatusCompleted(object sender, Driver.DesktopServiceEventArgs e)
        {
            // Detached before any parsing, so an exception thrown below still leaves the shared
            // event without this handler.
            RemoteCommunicator.SimplePostResponseCompleted -= GatewayStatusCompleted;

            ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_COMPLETE,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GatewayStatusCompleted" });


            // The raw reply string; the success branch below reads it twice, once deserialized and
            // once as plain text.
            var data = GetJsonData(e);

            if (OnGatewayStatusCompleted != null)
            {
                if (data.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> deSerializeUnitResponse = DeSerializeUnitResponse(data);

                    // Like discovery, this handler also requires Data to be present before using
                    // the inner code. A success with no Data falls through and reports the outer
                    // code.
                    if (deSerializeUnitResponse.Code == SpringBoardErrorCode.RETURN_CODE_SUCCESS && deSerializeUnitResponse.Data != null)
                    {
                        // Only the inner ErrorCode is reported; no JsonPostResponseStatus is
                        // attached on this path.
                        OnGatewayStatusCompleted(sender,
                                                  new JsonPostResponseEventArgs<JsonPostResponseStatus>
                                                  {
                                                      ErrorCode = deSerializeUnitResponse.Data.ErrorCode
                                                  });
                    }
                    else
                    {
                        OnGatewayStatusCompleted(sender, new JsonPostResponseEventArgs<JsonPostResponseStatus> { ErrorCode = deSerializeUnitResponse.Code });
                    }
                }
                else
                {
                    // Deserializes the typed status response. Its Code becomes the event's
                    // ErrorCode whatever that value is.
                    JsonPostResponse<JsonPostResponseStatus> inforamtion = DeSerializeGatewayStatusResponse(data);
                    var parsedInformation = JObject.Parse(data);

                    var jsonPostResponseEventArgs = new JsonPostResponseEventArgs<JsonPostResponseStatus>();
                    jsonPostResponseEventArgs.ErrorCode = inforamtion.Code;
                    // Data is filled only for a success code. Any other Code leaves Data null, so
                    // subscribers must check ErrorCode before reading ErrorStatus.
                    if (inforamtion.Code == SpringBoardErrorCode.RETURN_CODE_SUCCESS)
                    {
                        // The raw text is searched for the exact characters errorStatus":3. When
                        // they appear, ErrorStatus is set to 3 directly; otherwise it is copied
                        // from the deserialized Data. Example: a reply containing "errorStatus":3
                        // yields 3 without reading inforamtion.Data, while "errorStatus": 3 with a
                        // space does not match and uses the deserialized value.
                        if (data.Contains("errorStatus\":3"))
                            jsonPostResponseEventArgs.Data = new JsonPostResponseStatus { ErrorStatus = 3 };
                        else
                            jsonPostResponseEventArgs.Data = new JsonPostResponseStatus { ErrorStatus = inforamtion.Data.ErrorStatus };
                    }

                    // Raised on every path of the non-error branch, including when Code is not
                    // success.
                    OnGatewayStatusCompleted(sender, jsonPostResponseEventArgs);
                }
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Asks the remote to refresh an automation device described by the request. The reply goes
        /// to RefreshAutomationDeviceCompleted.
        /// </summary>
        public void RefreshAutomationDevice(HCDeviceRefreshRequest gateway)
        {
            if (gateway == null)
                throw new ArgumentNullException("gateway");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:RefreshAutomationDevice" });

                // Refresh uses hbusTimeOut, not the default timeout or the pairing timeout.
                SetJsonRequest<HCDeviceRefreshRequest>(cmdRefreshAutomationDevice, gateway, hbusTimeOut, false);

                RemoteCommunicator.SimplePostResponseCompleted += RefreshAutomationDeviceCompleted;
                // Sent with PostToResourceJson_NoFlash, unlike the IP pairing commands, which use
                // PostToResourceJson_WithFlash.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_NoFlash);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:RefreshAutomationDevice deferred execution" });

                // Queued with the captured request, which is replayed unchanged.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                      new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:RefreshAutomationDevice" });

                    SetJsonRequest<HCDeviceRefreshRequest>(cmdRefreshAutomationDevice, gateway, hbusTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += RefreshAutomationDeviceCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_NoFlash);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Overload that sends this request type with the same pairing command, timeout, operation
        /// type and completion handler as the GatewayId overload. Unlike that overload, its single
        /// argument is always required.
        /// </summary>
        public void PairAutomationDevice(NestGatewayPairRequest gateway)
        {
            // Null is rejected before anything is logged or queued.
            if (gateway == null)
                throw new ArgumentNullException("gateway");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairAutomationDevice" });

                SetJsonRequest<NestGatewayPairRequest>(cmdPairAutomationDevice, gateway, hbusPairGatewayTimeOut, false);

                RemoteCommunicator.SimplePostResponseCompleted += PairAutomationDeviceCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairAutomationDevice deferred execution" });

                // Same deferral pattern; the subscription to PairAutomationDeviceCompleted happens
                // only when the lambda runs.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_PAIR_AUTOMATION, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairAutomationDevice" });

                    SetJsonRequest<NestGatewayPairRequest>(cmdPairAutomationDevice, gateway, hbusPairGatewayTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += PairAutomationDeviceCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Starts IP pairing. It is logged under REMOTEUPDATE_STARTIPPAIR instead of the automation
        /// pairing operation, and its reply goes to StartIPPairingCompleted.
        /// </summary>
        public void StartIPPairing(IPPairRequest ipPairRequest)
        {
            if (ipPairRequest == null)
                throw new ArgumentNullException("ipPairRequest");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_STARTIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:StartIPPairing" });

                // Uses cmdStartIPPair with hbusTimeOut. FinishIPPairing sends the same
                // IPPairRequest type under cmdFinishIPPair.
                SetJsonRequest<IPPairRequest>(cmdStartIPPair, ipPairRequest, hbusTimeOut, false);

                RemoteCommunicator.SimplePostResponseCompleted += StartIPPairingCompleted;
                // PostToResourceJson_WithFlash is used by all three IP pairing methods in this
                // file.
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_WithFlash);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_STARTIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:StartIPPairing deferred execution" });

                // The deferred copy captures ipPairRequest and repeats the start steps unchanged.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_STARTIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:StartIPPairing" });

                    SetJsonRequest<IPPairRequest>(cmdStartIPPair, ipPairRequest, hbusTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += StartIPPairingCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_WithFlash);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Mirrors StartIPPairing except for cmdFinishIPPair, the REMOTEUPDATE_FINISHIPPAIR log
        /// operation and the FinishIPPairingCompleted handler.
        /// </summary>
        public void FinishIPPairing(IPPairRequest ipPairRequest)
        {
            if (ipPairRequest == null)
                throw new ArgumentNullException("ipPairRequest");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_FINISHIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:FinishIPPairing" });

                SetJsonRequest<IPPairRequest>(cmdFinishIPPair, ipPairRequest, hbusTimeOut, false);

                // FinishIPPairingCompleted also receives the reply to SpeakerFinishIPPairing, so
                // both finish requests report through one completion path.
                RemoteCommunicator.SimplePostResponseCompleted += FinishIPPairingCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_WithFlash);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_FINISHIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:FinishIPPairing deferred execution" });

                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_FINISHIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:FinishIPPairing" });

                    SetJsonRequest<IPPairRequest>(cmdFinishIPPair, ipPairRequest, hbusTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += FinishIPPairingCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_WithFlash);
                }, CanExecuteDeferredAction);
            }
        }

        #endregion

        /// <summary>
        /// Sends a SpeakerIPPairRequest with the same finish command, timeout, operation type and
        /// handler as FinishIPPairing. Only the payload type and the log comment differ.
        /// </summary>
        public void SpeakerFinishIPPairing(SpeakerIPPairRequest ipPairRequest)
        {
            if (ipPairRequest == null)
                throw new ArgumentNullException("ipPairRequest");

            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_FINISHIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:SpeakerFinishIPPairing" });

                SetJsonRequest<SpeakerIPPairRequest>(cmdFinishIPPair, ipPairRequest, hbusTimeOut, false);

                RemoteCommunicator.SimplePostResponseCompleted += FinishIPPairingCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_WithFlash);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_FINISHIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:SpeakerFinishIPPairing deferred execution" });

                // The deferred path is identical to the immediate one, as in every method here,
                // with ipPairRequest captured for the later run.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.REMOTEUPDATE_FINISHIPPAIR, UserEventType.newSetupWizard,
                                     TargetType.REMOTE, SubType.UI_START,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:SpeakerFinishIPPairing" });

                    SetJsonRequest<SpeakerIPPairRequest>(cmdFinishIPPair, ipPairRequest, hbusTimeOut, false);

                    RemoteCommunicator.SimplePostResponseCompleted += FinishIPPairingCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResourceJson_WithFlash);
                }, CanExecuteDeferredAction);
            }
        }
    }
}
