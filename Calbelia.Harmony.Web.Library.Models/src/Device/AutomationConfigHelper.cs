/*
 * Loads an account's home automation configuration into GlobalState through the web content
 * manager. Unless only a load was asked for, it then edits the configuration, saves it and reads
 * it back. A request starts in UpdateHomeAutomationConfigWithSpecificUpdateDetails, or in
 * GetHomeAutomationConfigForCurrentAccount, which sets _suppressSave to skip the save. The request
 * stores its callbacks and content manager in static properties, and each completion handler
 * chains the next call. A save answered with Conflict or PreconditionFailed restarts at the fetch.
 * Because the state is static and shared, a request started before another finishes replaces that
 * one's callbacks.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System;
using System.Linq;
using System.Net;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public static class AutomationConfigHelper
    {
        #region Private And Internal Fields

        /// <summary>
        /// Display names that AddAutomationDevice compares with, and assigns to, the HarmonyHub
        /// gateway's name.
        /// </summary>
        public static string _harmonyhub = "Harmony Hub";
        public static string _harmonyTouch = "Harmony Touch";
        /// <summary>
        /// True from GetHomeAutomationConfigForCurrentAccount until the completed callback runs;
        /// while it is true, a fetched config is reported without being edited or saved.
        /// </summary>
        private static bool _suppressSave = false;

        /// <summary>
        /// Optional edit step that runs before each save in place of UpdateAutomationConfigDetails;
        /// it is never cleared, so it stays until the next request replaces it.
        /// </summary>
        public static Action AutomationUpdateCallBack { get; set; }
        /// <summary>
        /// Receives the final success flag; it is cleared after being invoked, so each stored
        /// callback runs at most once.
        /// </summary>
        public static Action<bool> AutomationUpdateCompletedCallBack { get; set; }
        /// <summary>
        /// Set when a fetch is started, then reused by the save and by the later fetches.
        /// </summary>
        public static IWebContentManager ContentManager { get; set; }

        #endregion Private And Internal Fields

        #region Public Methods

        /// <summary>
        /// Reading this changes GlobalState: missing config data or config is created, and a null
        /// or empty gateways dictionary is replaced by a new empty one, so callers can add gateways
        /// without checking for null.
        /// </summary>
        public static AutomationConfig AutomationConfig
        {
            get
            {
                if (GlobalState.CurrentAutomationConfigData == null)
                    GlobalState.CurrentAutomationConfigData = new AutomationConfigData {AutomationConfig = new AutomationConfig()};

                if (GlobalState.CurrentAutomationConfigData.AutomationConfig == null)
                {
                    GlobalState.UpdateCurrentAutomationConfig(new AutomationConfig());
                }
                if (GlobalState.CurrentAutomationConfigData.AutomationConfig != null)
                {
                    if (
                        GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways == null ||
                        GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Count == 0)
                    {
                        GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways = new System.Collections.Generic.Dictionary<string, AutomationGateway>();
                    }
                }
                return GlobalState.CurrentAutomationConfigData.AutomationConfig;
            }
        }

        public static void AddAutomationGateway(string type, string name, string status, string udn, string urlBase, string secret)
        {
            var automationGateway = new AutomationGateway();
            // A udn such as "uuid:abc" is stored and keyed as "abc".
            if (!string.IsNullOrEmpty(udn) && udn.Contains("uuid:"))
            {
                udn = udn.Replace("uuid:", "");
            }
            automationGateway.type = type;
            automationGateway.name = name;
            automationGateway.status = status;
            automationGateway.udn = udn;
            automationGateway.urlBase = urlBase;
            automationGateway.secret = secret;
            if (AutomationConfig.gateways == null)
            {
                AutomationConfig.gateways = new System.Collections.Generic.Dictionary<string, AutomationGateway>();

            }
            // Without a udn, the key is the current gateway count as text, so with two gateways
            // the new one is keyed "2". Dictionary.Add throws ArgumentException when the key
            // already exists, for example when the same udn is added twice.
            if (string.IsNullOrEmpty(udn))
                AutomationConfig.gateways.Add(GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Count.ToString(), automationGateway);
            else
                AutomationConfig.gateways.Add(udn, automationGateway);
        }

        public static void AddAutomationDevice(string type, string name, string gatewayId, string gatewayDeviceId)
        {
            var automationDevice = new AutomationDevice
            {
                type = type,
                name = name,
                gatewayId = gatewayId,
                gatewayDeviceId = gatewayDeviceId
            };

            if (AutomationConfig.gateways != null)
            {
                // On a dictionary, FirstOrDefault returns a default pair with a null Key when no
                // HarmonyHub gateway exists, which the next line tests.
                var harmonyHubGateway = AutomationConfig.gateways.FirstOrDefault(g => g.Value.type.Equals(GatewayType.HarmonyHub.ToString()));
                // The hub gateway is renamed to the Touch name only while its name is still the
                // hub default and the active remote is a Harmony Touch; later calls leave it
                // unchanged.
                if (harmonyHubGateway.Key != null)
                    if ((harmonyHubGateway.Value.name.Equals(_harmonyhub) && GlobalState.IsActiveRemoteHarmonyTouch()))
                        harmonyHubGateway.Value.name = _harmonyTouch;
            }

            if (AutomationConfig.devices == null)
            {
                AutomationConfig.devices = new System.Collections.Generic.Dictionary<string, AutomationDevice>();
            }
            // Devices are matched by gatewayDeviceId. A repeat id adds nothing and keeps the first
            // entry's name and type, so repeated syncs don't duplicate devices.
            var existingAutomationDevice =
                AutomationConfig.devices.FirstOrDefault(d => d.Value.gatewayDeviceId.Equals(gatewayDeviceId));
            // Keys are the count before adding, so the first device is keyed "0" and the next "1".
            if (existingAutomationDevice.Key == null)
                AutomationConfig.devices.Add(AutomationConfig.devices.Count.ToString(), automationDevice);
        }

        public static void GetHomeAutomationConfigForCurrentAccount(IWebContentManager contentManagerInstance, Action<bool> updateCompletedCallBack)
        {
            // Makes GetAutomationConfigCompleted report the fetched config instead of saving it;
            // no update callback is passed because no edit happens.
            _suppressSave = true;
            UpdateHomeAutomationConfigWithSpecificUpdateDetails(contentManagerInstance, null, updateCompletedCallBack);
        }
        public static void UpdateHomeAutomationConfigWithSpecificUpdateDetails(
                IWebContentManager contentManagerInstance,
                Action updateCallBack,
                Action<bool> updateCompletedCallBack)
        {
            ClientSideLogger.Log(
                TargetOperation.RokuSignIn,
                UserEventType.General,
                TargetType.Roku,
                SubType.Informational,
                new NameValuePair
                {
                    Name = "Comment",
                    Value = "AutomationConfigHelper:UpdateHomeAutomationConfigWithSpecificUpdateDetails"
                },
                new NameValuePair
                {
                    Name = "contentManagerInstance",
                    Value = (contentManagerInstance!=null) ? contentManagerInstance.ToString() : "null"
                },
                new NameValuePair
                {
                    Name = "updateCallBack",
                        Value = (updateCallBack!=null)? updateCallBack.ToString():"null"
                },
                new NameValuePair
                {
                    Name = "updateCompletedCallBack",
                        Value =(updateCompletedCallBack!=null) ? updateCompletedCallBack.ToString():"null"
                }
                );
            // Stored even when no fetch follows, so the else branch can still report through the
            // completed callback.
            AutomationUpdateCallBack = updateCallBack;
            AutomationUpdateCompletedCallBack = updateCompletedCallBack;
            // Without the HomeAutomation capability or a content manager, nothing is fetched and
            // success is reported at once.
            if (GlobalState.Product.HasCapability(SupportedCapability.HomeAutomation, false)
                && contentManagerInstance != null)
            {
                ContentManager = contentManagerInstance;
                // Clearing the cached response and data means the fetch below is the only source
                // for the config.
                GlobalState.SetValue<string>("/martiniWeb/automationConfigResponse", null);
                GlobalState.CurrentAutomationConfigData = null;

                // The URL-encoded account URI is sent with an empty ETag.
                var uri = HttpUtility
                                .UrlEncode(GlobalState.Account.AccountUri.ToString());

                ContentManager.GetAutomationConfig(
                        uri,
                        string.Empty,
                        GetAutomationConfigCompleted);
            }
            else
            {
                TriggerAutomationUpdateCompletedCallBack(true);
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static void GetAutomationConfigCompleted(AutomationConfigData automationConfigData, HttpStatusCode httpStatusCode)
        {
            // The reply is handled inside SmartDispatcher.BeginInvoke, so it is queued rather than
            // processed directly in the reply callback.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(
                    TargetOperation.RokuSignIn,
                    UserEventType.General,
                    TargetType.Roku,
                    SubType.Informational,
                    new NameValuePair
                    {
                        Name = "Comment",
                        Value = "AutomationConfigHelper:GetAutomationConfigCompleted"
                    });
                // A null reply (no configuration kept for the account) leaves state unchanged; a
                // load still ends with success, an update ends with failure as nothing was saved.
                if (automationConfigData != null)
                {
                    GlobalState.CurrentAutomationConfigData = automationConfigData;
                    // Reassigning through the AutomationConfig getter fills in a missing config
                    // and gateways dictionary on the freshly stored data before any edit.
                    automationConfigData.AutomationConfig = AutomationConfig;
                    if (_suppressSave)
                        TriggerAutomationUpdateCompletedCallBack(true);
                    else
                        TriggerSaveAutomationConfig();
                }
                else
                    TriggerAutomationUpdateCompletedCallBack(_suppressSave);
            });
        }

        private static void TriggerSaveAutomationConfig()
        {
            // Either the caller's edit or the built-in device sync runs first, so its changes are
            // in GlobalState before the save below sends the whole data.
            if (AutomationUpdateCallBack != null)
            {
                AutomationUpdateCallBack.Invoke();
            }
            else
            {
                //Update it directly from here
                UpdateAutomationConfigDetails();
            }
            ContentManager.SaveAutomationConfig(GlobalState.CurrentAutomationConfigData, AutomationConfigSaveCompleted);

        }

        //Note: This function is exposed to be called only when specific updatecallback is not supplied from outside
        private static void UpdateAutomationConfigDetails()
        {
            //Do the actual updates of the config here
            if (GlobalState.HomeAutomationDevices.Count > 0)
            {
                // Key of the HarmonyHub gateway, or null when there is none; every device added
                // below gets it as its gatewayId.
                var gateway = AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GatewayType.HarmonyHub.ToString());
                foreach (var haDevice in GlobalState.HomeAutomationDevices)
                {
                    // Together with the inner check, this adds a device only when it is neither
                    // LightingPreset nor Unknown, whatever the capability check returns.
                    if (!GlobalState.IsHCCapabilitySupported(SupportedCapability.HomeAutomation, false) || (haDevice.DeviceType != DeviceType.LightingPreset))
                    {
                        if (haDevice.DeviceType != DeviceType.LightingPreset && haDevice.DeviceType != DeviceType.Unknown)
                            AddAutomationDevice(AutomationDeviceType.SmartDevice.ToString(), haDevice.Name, gateway.Key,
                                                haDevice.Id.Value.ToString());
                    }
                }
            }
        }

        private static void AutomationConfigSaveCompleted(AutomationConfigData automationConfigData, HttpStatusCode statusCode)
        {
            // Conflict or PreconditionFailed means the server copy changed; it is fetched again,
            // and the fresh copy is updated and saved once more.
            if (statusCode == HttpStatusCode.Conflict || statusCode == HttpStatusCode.PreconditionFailed) //"Updated detected" case
            {
                // Dropping the current data first keeps the getter from returning the rejected
                // copy. _suppressSave is still false, so GetAutomationConfigCompleted edits and
                // saves the new copy.
                SmartDispatcher.BeginInvoke(() =>
                {
                    GlobalState.CurrentAutomationConfigData = null;
                    var uri = HttpUtility
                                        .UrlEncode(GlobalState.Account.AccountUri.ToString());

                    ContentManager.GetAutomationConfig(
                            uri,
                            string.Empty,
                            GetAutomationConfigCompleted);
                });
            }
            else if (automationConfigData == null) // the service refused the save
            {
                TriggerAutomationUpdateCompletedCallBack(false);
            }
            else
            {
                // After a successful save, a fetch carrying the current ETag follows, and success
                // is reported when it returns.
                GetAutomationConfigForPost();
            }
        }

        private static void GetAutomationConfigForPost()
        {
            // Reads the ETag from the CurrentAutomationConfigData that was just saved; the reply
            // goes to AutomationConfigGetCompleted, which does not save again.
            var uri = HttpUtility.UrlEncode(GlobalState.Account.AccountUri.ToString());

            ContentManager.GetAutomationConfig(
                            uri,
                            GlobalState.CurrentAutomationConfigData.ETag,
                             AutomationConfigGetCompleted);
        }

        private static void AutomationConfigGetCompleted(AutomationConfigData automationConfigData, HttpStatusCode httpStatusCode)
        {
            // The save already succeeded, so success is reported even when the read-back brings
            // nothing; the stored data is replaced only when a copy arrives.
            if (automationConfigData != null)
                GlobalState.CurrentAutomationConfigData = automationConfigData;
            TriggerAutomationUpdateCompletedCallBack(true);
        }

        private static void TriggerAutomationUpdateCompletedCallBack(bool updateSuccess)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // Reset here so the next request saves again unless it asks for a load only.
                _suppressSave = false;
                ClientSideLogger.Log(
               TargetOperation.RokuSignIn,
               UserEventType.General,
               TargetType.Roku,
               SubType.Informational,
               new NameValuePair
               {
                   Name = "Comment",
                   Value = "AutomationConfigHelper:TriggerAutomationUpdateCallBack"
               },
               new NameValuePair
               {
                   Name = "updateSuccess",
                   Value = updateSuccess.ToString()
               });
                if (AutomationUpdateCompletedCallBack != null)
                {
                    AutomationUpdateCompletedCallBack.Invoke(updateSuccess);
                }
                // Only the completed callback is cleared; AutomationUpdateCallBack stays set.
                AutomationUpdateCompletedCallBack = null;
            });
        }

        #endregion Private Methods
    }
}
