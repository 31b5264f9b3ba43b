using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// The hub's home-automation writes that the views call (saving the automation config, removing
    /// a gateway or a device of a gateway), and the slot lookup of a pairing on the hub. Each goes
    /// out at once when the communicator is idle, else once it is.
    /// </summary>
    public partial class HBusCommunicator
    {
        /// <summary>
        /// The hub slot (DeviceIndex) of the first paired device of the given product, as the
        /// unpairing finds it; 0 when none is paired.
        /// </summary>
        public int GetPairingSlot(IEnumerable<PairedDevice> devices, string productIdentifier)
        {
            PairedDevice device = devices == null ? null : devices.FirstOrDefault(d =>
                ModelNameUtil.ConvertEquadIdToProductIdentifier(int.Parse(d.EquadID)) == productIdentifier);
            return device != null ? device.DeviceIndex : 0;
        }

        /// <summary>
        /// Writes the automation config back to the hub through the proxy-resource command; the
        /// reply's "data" arrives through OnProxyResourcePutCompleted.
        /// </summary>
        public void PutAutomationConfig<T>(T request)
        {
            SendWhenIdle("HBusCommunicator:PutAutomationConfig", () =>
            {
                SetJsonRequest(cmdPutProxyResource, request, hbusDefaultTimeOut, false);
                RemoteCommunicator.SimplePostResponseCompleted += PutAutomationConfigCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
            });
        }

        /// <summary>
        /// Removes a home-automation gateway from the hub; the reply arrives through
        /// OnRemoveGatewayCompleted.
        /// </summary>
        public void RemoveAutomationGateway(string gatewayId)
        {
            SendWhenIdle("HBusCommunicator:RemoveAutomationGateway", () =>
            {
                SetJsonRequest(cmdRemoveGateway, new RemoveGatewayRequest { GatewayId = gatewayId }, hbusEditDeleteAutomationElementsTimeOut, false);
                RemoteCommunicator.SimplePostResponseCompleted += RemoveGatewayCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
            });
        }

        /// <summary>
        /// Removes one device (ZigBee or Z-Wave) from its gateway on the hub; the reply arrives
        /// through OnRemoveGatewayCompleted as for a gateway.
        /// </summary>
        public void RemoveDeviceInGateway(string deviceId)
        {
            SendWhenIdle("HBusCommunicator:RemoveDeviceInGateway", () =>
            {
                SetJsonRequest(cmdRemoveDevice, new RemoveDeviceRequest { DeviceId = deviceId }, hbusEditDeleteAutomationElementsTimeOut, false);
                RemoteCommunicator.SimplePostResponseCompleted += RemoveGatewayCompleted;
                RemoteCommunicator.BeginSimplePostResponse(HBusOperationType.PostToResource);
            });
        }

        private void SendWhenIdle(string comment, Action send)
        {
            if (!RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = comment });
                send();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Request,
                                     new NameValuePair() { Name = "Comment", Value = comment + " deferred execution" });
                DeferredExecutionManager.Execute(send, CanExecuteDeferredAction);
            }
        }

        /// <summary>
        /// An error reply whose own code is 200 reports the inner error code; any other error code
        /// is passed on. A good reply passes on its "data" object with its "code".
        /// </summary>
        private void PutAutomationConfigCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= PutAutomationConfigCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                 new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:PutAutomationConfigCompleted" });
            string jsonString = GetJsonData(e);
            if (OnProxyResourcePutCompleted == null)
            {
                return;
            }

            if (jsonString.HasError())
            {
                JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                OnProxyResourcePutCompleted(sender, new JsonPostResponseEventArgs<JObject>() { ErrorCode = rsp.Code == 200 ? rsp.Data.ErrorCode : rsp.Code });
            }
            else
            {
                JObject jsonObject = JObject.Parse(jsonString);
                OnProxyResourcePutCompleted(sender, new JsonPostResponseEventArgs<JObject>()
                {
                    Data = jsonObject["data"] as JObject,
                    ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                });
            }
        }

        /// <summary>
        /// Same reply handling as PairAutomationDeviceCompleted, raised through
        /// OnRemoveGatewayCompleted.
        /// </summary>
        private void RemoveGatewayCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SimplePostResponseCompleted -= RemoveGatewayCompleted;
            ClientSideLogger.Log(TargetOperation.HomeAutomation, UserEventType.Action, TargetType.HBUS, SubType.Response,
                                 new NameValuePair() { Name = "Comment", Value = "HBusCommunicator:RemoveGatewayCompleted" });
            string jsonString = GetJsonData(e);
            if (OnRemoveGatewayCompleted == null)
            {
                return;
            }

            if (jsonString.HasError())
            {
                JsonPostResponse<JsonPostResponseError> rsp = DeSerializeUnitResponse(jsonString);
                OnRemoveGatewayCompleted(sender, new JsonPostResponseEventArgs<string>() { ErrorCode = rsp.Code == 200 ? rsp.Data.ErrorCode : rsp.Code });
            }
            else
            {
                JObject jsonObject = JObject.Parse(jsonString);
                OnRemoveGatewayCompleted(sender, new JsonPostResponseEventArgs<string>()
                {
                    Data = jsonObject["data"] == null ? null : jsonObject["data"].ToString(),
                    ErrorCode = Convert.ToInt32(((JValue)jsonObject["code"]).ToString())
                });
            }
        }
    }
}
