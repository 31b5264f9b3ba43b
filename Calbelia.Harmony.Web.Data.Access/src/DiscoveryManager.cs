/*
 * Fetches runtime configuration from the discovery service and passes the raw result text back to
 * a caller's callback. GetRunTimeConfig builds the URL from the discovery address with a fixed
 * component query. It hands the caller's callback to the communicator as user state.
 * GetRunTimeConfigCompleted then takes that callback back out of the response, logs the outcome,
 * and invokes it with the result text on success or with null and the exception on error.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class DiscoveryManager : IDiscoveryManager
    {
        /// <summary>
        /// Set by Ninject injection. It must be in place before GetRunTimeConfig runs, because it
        /// is used without a null check.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator
        {
            get;
            set;
        }

        public void GetRunTimeConfig(System.Action<string, System.Exception> callback)
        {
            string serviceUrl = HarmonyPlatformServices.Instance.DiscoveryUrl + @"/json/GetRunTimeConfig?" + @"component=HarmonyWeb";
            // The callback travels as user state because the completion handler is a shared method
            // and has no other way to know whom to answer.
            RestPlatformCommunicator.Get(serviceUrl, "", GetRunTimeConfigCompleted, callback);
        }

        void GetRunTimeConfigCompleted(JsonResponseData jsonResponseData, System.Exception ex)
        {
            if (ex==null)
            {
                ClientSideLogger.Log(TargetOperation.Platform,
                                     UserEventType.Click,
                                     TargetType.PlatformService, SubType.Success,
                                     new NameValuePair() { Name = "Comment", Value = "RuntimeConfig call successful" }
                                     );

                (jsonResponseData.UserState as System.Action<string, System.Exception>)(jsonResponseData.Result.ToString(), null);
        }
            else
            {
                // On the error path the callback gets null as its result, so callers must check
                // the exception first.
                var Callback = jsonResponseData.UserState as System.Action<string, System.Exception>;
                ClientSideLogger.Log(TargetOperation.Platform,
                                     UserEventType.Click,
                                     TargetType.PlatformService, SubType.Success,
                                     new NameValuePair() { Name = "Comment", Value = "Error fetching TLS Deprecation date from RuntimeConfig" },
                                     new NameValuePair() { Name = "Exception", Value = ex.ToString() }
                                     );
                Callback(null, ex);
        }
    }
}
}
