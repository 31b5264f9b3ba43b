using Calbelia.Harmony.Web.Library.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// Checks and logging of the JSON texts exchanged with the hub and the remote.
    /// </summary>
    public static class JsonStringExtensions
    {
        public enum LogType
        {
            RemoteRequest,
            RemoteResponse
        }

        private const string SuccessCode = "200";

        /// <summary>
        /// A reply is an error when there is none, when it is not a JSON object, or when its
        /// "code" or "errorCode", or the "errorCode" inside its "data", is other than 200.
        /// </summary>
        public static bool HasError(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return true;
            }
            try
            {
                JObject reply = JToken.Parse(json) as JObject;
                if (reply == null)
                {
                    return true;
                }
                if (IsFailure(reply["code"]) || IsFailure(reply["errorCode"]))
                {
                    return true;
                }
                JObject data = reply["data"] as JObject;
                return data != null && IsFailure(data["errorCode"]);
            }
            catch (JsonException)
            {
                return true;
            }
        }

        public static void Log(this string json, LogType logType)
        {
            ClientSideLogger.Log(TargetOperation.HBusCommunication, UserEventType.APIRequest, TargetType.HBUS,
                logType == LogType.RemoteRequest ? SubType.Request : SubType.Response,
                new NameValuePair { Name = logType.ToString(), Value = json, IsPiiData = true });
        }

        private static bool IsFailure(JToken code)
        {
            return code != null && code.Type != JTokenType.Null && code.ToString() != SuccessCode;
        }
    }
}
