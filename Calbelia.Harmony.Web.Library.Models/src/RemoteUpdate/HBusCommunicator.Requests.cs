using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OutOfHome = Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// How a request reaches the unit and its reply comes back. A request is one JSON object,
    /// {"id":..,"cmd":..,"data":..,"timeout":..}, put on the active unit under "property" (and,
    /// out of home, the cloud parameters under "cloudParams"); BeginSimplePostResponse sends it and
    /// the unit's answer comes back under "Response".
    /// </summary>
    public partial class HBusCommunicator
    {
        private static readonly Random requestIds = new Random();

        private void SetJsonRequest(string command)
        {
            SetJsonRequest<object>(command, null, hbusDefaultTimeOut, true);
        }

        private void SetJsonRequest(string command, int timeout)
        {
            SetJsonRequest<object>(command, null, timeout, true);
        }

        /// <summary>
        /// A request that may be sent out of home for another remote than the active one, with its
        /// own access policy.
        /// </summary>
        private void SetJsonRequest(string command, int timeout, Remote customRemote, string accessPolicy)
        {
            SetJsonRequest<object>(command, null, timeout, true);
            SetCloudRequestParams(customRemote, accessPolicy);
        }

        private void SetJsonRequest<T>(string command, T data)
        {
            SetJsonRequest(command, data, hbusDefaultTimeOut, true);
        }

        private void SetJsonRequest<T>(string command, T data, int timeout)
        {
            SetJsonRequest(command, data, timeout, true);
        }

        /// <summary>
        /// Writes the request for the active unit; with no active unit nothing is written. Out of
        /// hot mode, and out of home, the hub prefix "hot.1." is taken off the command. The data
        /// is written with the data contract serializer or, when isDataContractSerializer is false,
        /// with Json.NET.
        /// </summary>
        private void SetJsonRequest<T>(string command, T data, int timeout, bool isDataContractSerializer)
        {
            if (RemoteCommunicator.ActiveUnit == null)
            {
                return;
            }

            if ((!IsRFHotMode || OutOfHome.IsOOH) && command.StartsWith(rfHotCommandPrefix, StringComparison.Ordinal))
            {
                command = command.Substring(rfHotCommandPrefix.Length);
            }

            JObject request = new JObject();
            lock (requestIds)
            {
                request.Add("id", requestIds.Next(1, Int32.MaxValue));
            }
            request.Add("cmd", command);
            if (data != null)
            {
                string dataJson = isDataContractSerializer
                                      ? JsonRemoteResponseParser.TypeToJson<string>(data)
                                      : JsonConvert.SerializeObject(data);
                request.Add("data", JToken.Parse(dataJson));
            }
            request.Add("timeout", timeout);

            string json = request.ToString(Formatting.None);
            json.Log(JsonStringExtensions.LogType.RemoteRequest);
            RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, string>() { { "property", json } };
            SetCloudRequestParams();
        }

        /// <summary>
        /// Out of home the request goes through the cloud: the connect address, the remote it is
        /// meant for and the token that allows it are put beside the request under "cloudParams".
        /// At home nothing is added.
        /// </summary>
        private void SetCloudRequestParams(Remote customRemote = null, string accessPolicy = null)
        {
            if (!OutOfHome.IsOOH || RemoteCommunicator.ActiveUnit == null || RemoteCommunicator.ActiveUnit.Properties == null)
            {
                return;
            }

            Remote remote = customRemote ?? GlobalState.ActiveRemote;
            JObject cloudParams = new JObject();
            cloudParams.Add("url", OutOfHome.cloudeUrl ?? string.Empty);
            cloudParams.Add("remoteId", remote != null && remote.Id != null ? remote.Id.Value.ToString() : string.Empty);
            cloudParams.Add("accessPolicy", accessPolicy ?? GlobalState.GetValue<string>("/martiniweb/AuthToken") ?? string.Empty);
            RemoteCommunicator.ActiveUnit.Properties["cloudParams"] = cloudParams.ToString(Formatting.None);
        }

        /// <summary>
        /// The unit's answer to the last request. A failed request, or one that brought no answer,
        /// gives an error reply instead: {"code":20008} when the remote is disconnected (DS5003),
        /// {"code":500} otherwise; so a reply is never null.
        /// </summary>
        private string GetJsonData(DesktopServiceEventArgs e)
        {
            string json = null;
            if (e != null && e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                RemoteCommunicator.ActiveUnit.Properties.TryGetValue("Response", out json);
            }
            if (!string.IsNullOrEmpty(json))
            {
                return json;
            }

            string errorCode = e != null ? DsErrorCodes.ParseErrorCode(e.Error) : string.Empty;
            JObject error = new JObject();
            error.Add("code", errorCode == DS_REMOTE_DISCONNECTED_ERROR_CODE ? HBusErrorCodes.REMOTE_DISCONNECTED : HBusErrorCodes.HBUS_ERROR);
            error.Add("msg", e != null && e.Error != null ? e.Error.Message : "No response");
            return error.ToString(Formatting.None);
        }

        /// <summary>
        /// A deferred request may go out once the communicator is no longer busy.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return !RemoteCommunicator.Operating;
        }

        /// <summary>
        /// The account the hub or remote is provisioned for, and the mode it is provisioned in.
        /// </summary>
        private Data GetProvisionData(Calbelia.Harmony.Web.Data.Web.RemoteMode mode)
        {
            string discoveryServerAddress = GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress") + "/Discovery.svc";
            Remote activeRemote = GlobalState.ActiveRemote;

            ProvisionInfo provisionInfo = new ProvisionInfo();
            provisionInfo.ActiveRemoteId = activeRemote != null && activeRemote.Id != null ? activeRemote.Id.Value.ToString() : string.Empty;
            provisionInfo.AccountId = GlobalState.Account.Id.Value.ToString();
            provisionInfo.AuthToken = GlobalState.GetValue<string>("/martiniweb/AuthToken");
            provisionInfo.DiscoveryServer = discoveryServerAddress;
            provisionInfo.Language = GlobalState.RemoteLanguage;
            provisionInfo.Mode = ((int)mode).ToString();
            provisionInfo.Username = GlobalState.Account.Email;
            provisionInfo.Email = GlobalState.Account.Email;
            provisionInfo.SUSChannel = GlobalState.GetValue<string>("/martiniWeb/SUSChannel");
            provisionInfo.HubName = activeRemote != null && activeRemote.RemoteProperties != null ? activeRemote.RemoteProperties.RemoteName : string.Empty;

            return new Data { ProvisionInfo = provisionInfo };
        }
    }
}
