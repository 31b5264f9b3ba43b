/*
 * Sends requests to a remote bus (IP pair status, adding an automation device, reading the
 * automation configuration and reading an account's capability list) and turns each JSON reply
 * into a typed event for listeners. Each public request method either sends at once or, when
 * RemoteCommunicator.Operating is true, passes the same steps to DeferredExecutionManager together
 * with CanExecuteDeferredAction. Sending always runs in this order: log, store the payload with
 * SetJsonRequest, attach a completion handler to the shared SimplePostResponseCompleted event,
 * then call BeginSimplePostResponse. Each completion handler detaches itself first, reads the
 * reply text with GetJsonData and, only if its outgoing event has a subscriber, maps error replies
 * to an error code and other replies to data plus a code.
 */
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Engine;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public partial class HBusCommunicator
    {
        /// <summary>
        /// Queues or sends the IP pair status request; its result arrives later through
        /// IPPairStatusCompleted and OnIPPairStatusCompleted, not as a return value.
        /// </summary>
        public void IPPairStatus(IPPairStatusRequest ipPairStatusRequest)
        {
            // A null request is rejected before anything is logged or queued, so no half-built
            // request reaches the communicator.
            if (ipPairStatusRequest == null)
            {
                throw new ArgumentNullException("pairStatusRequest");
            }
            // Operating is read only at call time, so a request made while another is in flight is
            // deferred rather than overwriting the payload that SetJsonRequest holds for the
            // current one.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.CommandStatus, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                  new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairStatus" });
                // This request uses hbusTimeOut, while the automation and proxy requests below use
                // hbusDefaultTimeOut; keep that difference in mind when changing timeouts.
                SetJsonRequest(cmdIPPairStatus, ipPairStatusRequest, hbusTimeOut, false);
                // The handler must be attached before BeginSimplePostResponse, so a reply that
                // comes back quickly still has a listener. The handler detaches itself when it
                // runs.
                RemoteCommunicator.SimplePostResponseCompleted += IPPairStatusCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.POST_VIZIO_STATUS);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CommandStatus, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairStatus deferred execution" });
                // The lambda captures the request object by reference, so any change a caller
                // makes to it before the deferred action runs is what gets serialized. It repeats
                // the immediate path step for step, so keep both copies in step when editing
                // either one.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.CommandStatus, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                      new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PairStatus" });
                    SetJsonRequest(cmdIPPairStatus, ipPairStatusRequest, hbusTimeOut, false);
                    RemoteCommunicator.SimplePostResponseCompleted += IPPairStatusCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.POST_VIZIO_STATUS);
                }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Follows the same send-or-defer pattern as IPPairStatus; the reply is delivered through
        /// AddAutomationDeviceCompleted to OnAddAutomationDeviceCompleted.
        /// </summary>
        public void AddAutomationDevice(AddDeviceInfoRequest addDeviceInfoRequest)
        {
            if (addDeviceInfoRequest == null)
            {
                throw new ArgumentNullException("gateway");
            }
            // Same Operating check as above. Both branches build the request from the same
            // command, timeout and operation type, so only the timing differs.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:AddAutomationDevice" });
                SetJsonRequest(cmdAddAutomationDevice, addDeviceInfoRequest, hbusDefaultTimeOut, false);
                RemoteCommunicator.SimplePostResponseCompleted += AddAutomationDeviceCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.POST_VMWARE);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:AddAutomationDevice deferred execution" });
                // Deferred copy of the send steps above, run later by DeferredExecutionManager and
                // gated by CanExecuteDeferredAction.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                         new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:AddAutomationDevice" });
                    SetJsonRequest(cmdAddAutomationDevice, addDeviceInfoRequest, hbusDefaultTimeOut, false);
                    RemoteCommunicator.SimplePostResponseCompleted += AddAutomationDeviceCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.POST_VMWARE);
                }, CanExecuteDeferredAction);
            }
        }
        /// <summary>
        /// Maps a pairing reply onto OnPairAutomationDeviceCompleted with the error-or-data logic
        /// that the other string-typed handlers in this file also use.
        /// </summary>
        private void PairAutomationDeviceCompleted(object sender, DesktopServiceEventArgs e)
        {
            // SimplePostResponseCompleted is shared by every request, so the handler removes
            // itself first. Otherwise the next, unrelated reply would also be routed here.
            RemoteCommunicator.SimplePostResponseCompleted -= PairAutomationDeviceCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:OnPairAutomationDeviceCompleted" });

            // The reply text is read even when nobody listens; the log entry above is written in
            // either case.
            string jsonString = GetJsonData(e);

            // With no subscriber the reply is dropped after logging, and none of the parsing below
            // runs.
            if (OnPairAutomationDeviceCompleted != null)
            {
                // The HasError branch turns a reply into an error code only, so Data stays null
                // for listeners.
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    // A 200 outer code with an error body means the service answered but reported
                    // a failure, so the inner ErrorCode is passed on. For example, an outer 200
                    // carrying inner error 4xx gives listeners 4xx, while an outer 500 gives them
                    // 500 directly.
                    if (rsp.Code == 200)
                    {
                        OnPairAutomationDeviceCompleted(sender,
                                                        new JsonPostResponseEventArgs<string>()
                                                        {
                                                            ErrorCode = rsp.Data.ErrorCode
                                                        });
                    }
                    else
                    {
                        OnPairAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    // On success "data" must be a JSON object or absent: an array there fails the
                    // JObject cast. "code" must be present and numeric text, e.g. "code": 200
                    // becomes ErrorCode 200. Data is passed on as re-serialized JSON text, not as
                    // a parsed object.
                    JObject jsonObject = JObject.Parse(jsonString);
                    OnPairAutomationDeviceCompleted(sender,
                                                            new JsonPostResponseEventArgs<string>()
                                                            {
                                                                Data = jsonObject["data"] == null ? null : ((JObject)jsonObject["data"]).ToString(),
                                                                ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                                                            });
                }
            }
        }

        /// <summary>
        /// Same mapping as PairAutomationDeviceCompleted, raised on
        /// OnRefreshAutomationDeviceCompleted after the handler detaches from the shared event.
        /// </summary>
        private void RefreshAutomationDeviceCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= RefreshAutomationDeviceCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:RefreshAutomationDeviceCompleted" });

            string jsonString = GetJsonData(e);

            if (OnRefreshAutomationDeviceCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnRefreshAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnRefreshAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    JObject jsonObject = JObject.Parse(jsonString);
                    OnRefreshAutomationDeviceCompleted(sender,
                                                            new JsonPostResponseEventArgs<string>()
                                                            {
                                                                Data = jsonObject["data"] == null ? null : ((JObject)jsonObject["data"]).ToString(),
                                                                ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                                                            });
                }
            }
        }

        /// <summary>
        /// Handles the reply to starting IP pairing. It logs under StartIPPair and feeds
        /// OnStartIPPairCompleted with the error code, or the "data" JSON text and "code".
        /// </summary>
        private void StartIPPairingCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= StartIPPairingCompleted;
            ClientSideLogger.Log(TargetOperation.StartIPPair, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:StartIPPairingCompleted" });

            string jsonString = GetJsonData(e);

            if (OnStartIPPairCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnStartIPPairCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnStartIPPairCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    JObject jsonObject = JObject.Parse(jsonString);
                    OnStartIPPairCompleted(sender,
                                                            new JsonPostResponseEventArgs<string>()
                                                            {
                                                                Data = jsonObject["data"] == null ? null : ((JObject)jsonObject["data"]).ToString(),
                                                                ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                                                            });
                }
            }
        }

        /// <summary>
        /// Completion for IPPairStatus, attached in both its immediate and deferred paths; it logs
        /// under CommandStatus to match the request's log entries.
        /// </summary>
        private void IPPairStatusCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= IPPairStatusCompleted;
            ClientSideLogger.Log(TargetOperation.CommandStatus, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:IPPairStatusCompleted" });

            string jsonString = GetJsonData(e);

            if (OnIPPairStatusCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnIPPairStatusCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnIPPairStatusCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    JObject jsonObject = JObject.Parse(jsonString);
                    OnIPPairStatusCompleted(sender,
                                                            new JsonPostResponseEventArgs<string>()
                                                            {
                                                                Data = jsonObject["data"] == null ? null : ((JObject)jsonObject["data"]).ToString(),
                                                                ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                                                            });
                }
            }
        }

        /// <summary>
        /// Handles the reply to finishing IP pairing. It logs under FinishIPPair and otherwise
        /// follows the shared string-result mapping.
        /// </summary>
        private void FinishIPPairingCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= FinishIPPairingCompleted;
            ClientSideLogger.Log(TargetOperation.FinishIPPair, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:FinishIPPairingCompleted" });

            string jsonString = GetJsonData(e);

            if (OnFinishIPPairCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnFinishIPPairCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnFinishIPPairCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    JObject jsonObject = JObject.Parse(jsonString);
                    OnFinishIPPairCompleted(sender,
                                                            new JsonPostResponseEventArgs<string>()
                                                            {
                                                                Data = jsonObject["data"] == null ? null : ((JObject)jsonObject["data"]).ToString(),
                                                                ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                                                            });
                }
            }
        }

        /// <summary>
        /// Completion for AddAutomationDevice. A success reply without "data" still raises the
        /// event, with Data null and the parsed code.
        /// </summary>
        private void AddAutomationDeviceCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= AddAutomationDeviceCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:AddAutomationDeviceCompleted" });

            string jsonString = GetJsonData(e);

            if (OnAddAutomationDeviceCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnAddAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnAddAutomationDeviceCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    JObject jsonObject = JObject.Parse(jsonString);
                    OnAddAutomationDeviceCompleted(sender,
                                                            new JsonPostResponseEventArgs<string>()
                                                            {
                                                                Data = jsonObject["data"] == null ? null : ((JObject)jsonObject["data"]).ToString(),
                                                                ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                                                            });
                }
            }
        }

        /// <summary>
        /// Reads the automation configuration through the generic proxy-resource command with a
        /// fixed resource URI. Unlike the other requests here, it takes no arguments.
        /// </summary>
        public void GetAutomationConfig()
        {
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetAutomationConfig" });
                // The request object is built separately in each branch, so the deferred path
                // creates its own copy when it runs.
                ProxyResourceRequest proxyReq = new ProxyResourceRequest() { Uri = "dynamite://HomeAutomationService/Config/" };
                SetJsonRequest(cmdGetProxyResource, proxyReq, hbusDefaultTimeOut, false);
                RemoteCommunicator.SimplePostResponseCompleted += GetAutomationConfigCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GET_CONFIG);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetAutomationConfig deferred execution" });
                // Deferred copy of the proxy request; keep its URI, command and operation type
                // identical to the immediate branch.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                         new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetAutomationConfig" });
                    ProxyResourceRequest proxyReq = new ProxyResourceRequest() { Uri = "dynamite://HomeAutomationService/Config/" };
                    SetJsonRequest(cmdGetProxyResource, proxyReq, hbusDefaultTimeOut, false);
                    RemoteCommunicator.SimplePostResponseCompleted += GetAutomationConfigCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GET_CONFIG);
                }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Turns the configuration reply into an AutomationConfig for OnProxyResourceGetCompleted;
        /// the event arguments are typed to AutomationConfig rather than string.
        /// </summary>
        private void GetAutomationConfigCompleted(object sender, DesktopServiceEventArgs e)
        {
            // Detaches before any parsing, so a parse failure below still leaves the shared event
            // free of this handler.
            RemoteCommunicator.SimplePostResponseCompleted -= GetAutomationConfigCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetAutomationConfigCompleted" });

            string jsonString = GetJsonData(e);

            if (OnProxyResourceGetCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnProxyResourceGetCompleted(sender, new JsonPostResponseEventArgs<AutomationConfig>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnProxyResourceGetCompleted(sender, new JsonPostResponseEventArgs<AutomationConfig>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    // The raw reply is stored before the bracket replacement, so GlobalState keeps
                    // the text as received, including any "[]".
                    GlobalState.SetValue("/martiniWeb/automationConfigResponseHbus", jsonString);

                    // The service returns [] instead of {} for empty collections,
                    // which breaks deserialization.
                    jsonString = jsonString.Replace("[]", "{}");
                    // The replacement is plain text substitution on the whole reply, so any "[]"
                    // inside string values changes too. The reply must then contain data.resource
                    // as an object, otherwise a cast fails.
                    JObject jsonObject = (JObject)((JObject)JObject.Parse(jsonString)["data"])["resource"];
                    // JObjectConvert receives only the resource object's JSON, not the outer
                    // envelope with "code" and "data".
                    AutomationConfig config = JObjectConvert(jsonObject.ToString());

                    // ErrorCode is set to 200 here rather than read from the reply's "code" field;
                    // a successful parse alone counts as success.
                    OnProxyResourceGetCompleted(sender, new JsonPostResponseEventArgs<AutomationConfig>() { Data = config, ErrorCode = 200 });
                }
            }
        }
        
        /// <summary>
        /// Gets the capabilities for a hub.
        /// </summary>
        /// <param name="accountId">The account ID for the hub.</param>
        public void GetHubCapabilities(long accountId)
        {
            // Requests the capability list for one account through the same proxy-resource
            // command. The reply arrives on OnHBusRequestCompleted as a raw JObject.
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubCapabilities" });

                // The account ID goes into the resource URI as decimal text; for example,
                // accountId 42 produces the path Account/42/CapabilityList.
                ProxyResourceRequest proxyReq = new ProxyResourceRequest() { Uri = string.Format("harmony://Account/{0}/CapabilityList", accountId.ToString()) };
                SetJsonRequest(cmdGetProxyResource, proxyReq, hbusDefaultTimeOut, false);
                RemoteCommunicator.SimplePostResponseCompleted += GetHubCapabilitiesCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GET_ACCOUNT_CAPABILITIES);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubCapabilities deferred execution" });

                // The lambda captures accountId, which is never reassigned, so the deferred
                // request targets the same account as the call.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                         new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubCapabilities" });

                    ProxyResourceRequest proxyReq = new ProxyResourceRequest() { Uri = string.Format("harmony://Account/{0}/CapabilityList", accountId.ToString()) };
                    SetJsonRequest(cmdGetProxyResource, proxyReq, hbusDefaultTimeOut, false);
                    RemoteCommunicator.SimplePostResponseCompleted += GetHubCapabilitiesCompleted;
                    RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.GET_ACCOUNT_CAPABILITIES);
                }, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// Unlike GetAutomationConfigCompleted, this handler stores nothing in GlobalState and
        /// passes the resource object on without converting it.
        /// </summary>
        private void GetHubCapabilitiesCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= GetHubCapabilitiesCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                    new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:GetHubCapabilitiesCompleted" });

            string jsonString = GetJsonData(e);

            // OnHBusRequestCompleted is raised only for this request in this file. Its subscribers
            // receive a JObject-typed result, or just an error code on failure.
            if (OnHBusRequestCompleted != null)
            {
                if (jsonString.HasError())
                {
                    JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                    if (rsp.Code == 200)
                    {
                        OnHBusRequestCompleted(sender, new JsonPostResponseEventArgs<JObject>() { ErrorCode = rsp.Data.ErrorCode });
                    }
                    else
                    {
                        OnHBusRequestCompleted(sender, new JsonPostResponseEventArgs<JObject>() { ErrorCode = rsp.Code });
                    }

                }
                else
                {
                    // The service returns [] instead of {} for empty collections,
                    // which breaks deserialization.
                    jsonString = jsonString.Replace("[]", "{}");
                    // After the text substitution, data.resource must be a JSON object. The
                    // resulting JObject is handed to listeners as is, so they see "{}" wherever
                    // the service sent "[]".
                    JObject jsonObject = (JObject)((JObject)JObject.Parse(jsonString)["data"])["resource"];

                    // As with the configuration reply, success reports a fixed 200 instead of the
                    // reply's own "code" value.
                    OnHBusRequestCompleted(sender, new JsonPostResponseEventArgs<JObject>() { Data = jsonObject, ErrorCode = 200 });
                }
            }
        }
    }
}
