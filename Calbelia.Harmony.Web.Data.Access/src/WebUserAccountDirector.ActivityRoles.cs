/*
 * Fetches, for an account, which devices fill which roles in each activity. Web-layer models are
 * converted to platform service types, sent as async service requests, and the replies are
 * converted back for a caller-supplied callback. Each start method wraps the caller's state and
 * callback in one HarmonyWebUserState that travels as the request's user state, and the completed
 * handlers read both back from it. The service-client handlers call back only when the event
 * reports neither error nor cancellation; otherwise they log and raise a data access exception. A
 * separate HTTP JSON handler unwraps a Data envelope, deserializes the mappings with
 * DataContractJsonSerializer, and posts either the result or the failure to the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using System.Json;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using DataHarmonyPlatformUserAccountDirector = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Access
{
    public partial class WebUserAccountDirector : IWebUserAccountDirector
    {
        /// <summary>
        /// Gets the activity roles async.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="activityTypes">The activity types.</param>
        /// <param name="devicesWithCapabilities">The devices with capabilities.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">Custom user state</param>
        public void GetActivityRolesAsync(AccountId accountId, ObservableCollection<ActivityType> activityTypes, ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, Action<IDictionary<ActivityType, RoleToDeviceMapping>, ResponseData> callback, object userState)
        {
            // Logging comes before any conversion, so a request entry is written even if a
            // conversion below throws.
            Library.Common.ClientSideLogger.Log(TargetOperation.UserAccountDirector, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Construct, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetActivityRoles" });
            // The web models and the platform contract types are distinct classes, so each
            // argument is mapped across with ConversionHelper before it can go into the request.
            var platformAccountId = ConversionHelper.Convert<AccountId, HarmonyPlatform.UserAccountDirector.AccountId>(accountId);

            // Both collections are converted whole, so the request carries platform ActivityType
            // and DeviceWithCapabilities items rather than the web ones.
            var platformActivityTypes = ConversionHelper.Convert<ObservableCollection<ActivityType>, ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.ActivityType>>(activityTypes);
            var platformDevicesWithCapabilities = ConversionHelper.Convert<ObservableCollection<DeviceWithCapabilities>, ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities>>(devicesWithCapabilities);

            DataHarmonyPlatformUserAccountDirector.GetActivityRolesRequest getRequest = new DataHarmonyPlatformUserAccountDirector.GetActivityRolesRequest()
            {
                AccountId = platformAccountId,
                ActivityTypes = platformActivityTypes,
                DevicesWithCapabilities = platformDevicesWithCapabilities,
            };
            
            // A handler is attached for each request. It only handles the completion that carries
            // its own state and detaches itself then, so overlapping calls each get one callback.
            var requestState = new HarmonyWebUserState(userState, callback);
            this.UserAccountDirectorClient.GetActivityRolesCompleted += requestState.HandlerFor<DataHarmonyPlatformUserAccountDirector.GetActivityRolesCompletedEventArgs>(this.UserAccountDirectorClient_GetActivityRolesCompleted, h => this.UserAccountDirectorClient.GetActivityRolesCompleted -= h);
            // The same requestState instance must be both the handler's owner and the call's user
            // state, because the completed handler recovers the caller's callback and state from
            // e.UserState.
            this.UserAccountDirectorClient.GetActivityRolesAsync(getRequest, requestState);
        }

        /// <summary>
        /// Completed event of Get Activity Roles.
        /// </summary>
        /// <param name="sender">Instance of the calling class.</param>
        /// <param name="e">The event args.</param>
        public void UserAccountDirectorClient_GetActivityRolesCompleted(object sender, DataHarmonyPlatformUserAccountDirector.GetActivityRolesCompletedEventArgs e)
        {
            // To plumb the user state back to our models.
            this.UserAccountDirectorClient.GetActivityRolesCompleted -= this.UserAccountDirectorClient_GetActivityRolesCompleted; 
            Library.Common.ClientSideLogger.Log(TargetOperation.UserAccountDirector, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Completed, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetActivityRoles Completed" });
            // The delegate type in the as-cast must match the one GetActivityRolesAsync stored;
            // any other callback type yields null here.
            var harmonyWebUserState = e.UserState as HarmonyWebUserState;
            var dataCallback = harmonyWebUserState.Callback as Action<IDictionary<ActivityType, RoleToDeviceMapping>, ResponseData>;
            
            // A cancelled call counts as a failure even when Error is null, and the callback is
            // invoked only inside this success branch.
            if (e.Error == null && !e.Cancelled)
            {
                var res = e.Result;
                if (res.Data != null)
                {
                    var activityRoleMapping = new Dictionary<ActivityType, RoleToDeviceMapping>();
                    // Keys and values are converted one by one; Dictionary.Add throws if two
                    // platform keys convert to equal ActivityType keys, and that exception leaves
                    // this handler.
                    foreach (var activityType in res.Data.Keys)
                    {
                        activityRoleMapping.Add(ConversionHelper.Convert<HarmonyPlatform.UserAccountDirector.ActivityType, ActivityType>(activityType), ConversionHelper.Convert<HarmonyPlatform.UserAccountDirector.RoleToDeviceMapping, RoleToDeviceMapping>(res.Data[activityType]));
                    }

                    // An empty map is reported as null, the same as a missing Data, so a reply
                    // whose Data has zero keys reaches the caller as callback(null, ...).
                    if (activityRoleMapping.Count > 0)
                    {
                        // On this branch Error is null and Cancelled is false, so the ResponseData
                        // reports success together with the caller's original state.
                        dataCallback(activityRoleMapping, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
                    }
                    else
                    {
                        dataCallback(null, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
                    }
                }
                else
                {
                    // A reply with no Data at all is also a success with a null map, not an error.
                    dataCallback(null, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
                }
            }
            else
            {
                // The error message is logged when there is one; a plain cancellation logs a fixed
                // text instead.
                Library.Common.ClientSideLogger.Log(TargetOperation.UserAccountDirector, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Completed, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // No callback is made on this path; the failure surfaces only as the raised
                // exception under the UserAccountDirector base error code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.UserAccountDirector_Base_DataAccessException);
            }
        }

        /// <summary>
        /// Method to build Activity types to Role mapping.
        /// </summary>
        /// <param name="accountId">Account id.</param>
        /// <param name="activityTypes">The activity type.</param>
        /// <param name="devicesWithCapabilities">The device with capability.</param>
        /// <param name="callback">Call back action.</param>
        /// <param name="userState">This is an opaque object that the client passes to the async call, and returned as is to the Completed callback.</param>
        public void GetActivityTypeRoles(
            AccountId accountId,
            ObservableCollection<RecommendedActivity> activityTypes,
            ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities,
            Action<IDictionary<string, RoleToDeviceMapping>, ResponseData> callback,
            object userState)
        {
            // Any exception from logging, conversion or sending is caught below and only logged,
            // so on such a failure the caller's callback is never invoked.
            try
            {
                ClientSideLogger.Log(TargetOperation.UserAccountDirector, UserEventType.Request, TargetType.Device, SubType.Construct,
                    new NameValuePair { Name = "Devices Count", Value = (accountId.Value ?? string.Empty).ToString(), IsPiiData = true });
                this.AccessTimer.Reset();

                string url = string.Empty;
                ServiceDescription desc;
                if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(ActivityTypeRoles, out desc))
                {
                    url = desc.Address.ToString().Replace("json2", "json");
                }

                var platformAccountId = ConversionHelper.Convert<AccountId, Data.HarmonyPlatform.UserAccountDirector.AccountId>(accountId);

                // RecommendedActivity items, not ActivityType, are converted here, which is what
                // sets this request apart from GetActivityRolesAsync.
                var platformActivityTypes = ConversionHelper.Convert<ObservableCollection<RecommendedActivity>, ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.RecommendedActivity>>(activityTypes);
                var platformDevicesWithCapabilities = ConversionHelper.Convert<ObservableCollection<DeviceWithCapabilities>, ObservableCollection<Data.HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities>>(devicesWithCapabilities);

                DataHarmonyPlatformUserAccountDirector.GetActivityTypeRolesRequest getRequest = new DataHarmonyPlatformUserAccountDirector.GetActivityTypeRolesRequest()
                {
                    AccountId = platformAccountId,
                    ActivityTypes = platformActivityTypes,
                    DevicesWithCapabilities = platformDevicesWithCapabilities,
                };

                // The stored callback is string-keyed, and the completed handler casts it back to
                // exactly that delegate type.
                var requestState = new HarmonyWebUserState(userState, callback);
                // As above, the handler is tied to this requestState, and the same object is sent
                // as the call's user state on the next line.
                this.UserAccountDirectorClient.GetActivityTypeRolesCompleted += requestState.HandlerFor<DataHarmonyPlatformUserAccountDirector.GetActivityTypeRolesCompletedEventArgs>(this.UserAccountDirectorClient_GetActivityTypeRolesCompleted, h => this.UserAccountDirectorClient.GetActivityTypeRolesCompleted -= h);
                this.UserAccountDirectorClient.GetActivityTypeRolesAsync(getRequest, requestState);
            }
            catch (Exception ex)
            {
                // Failures are logged under the client-side exception operation with the exception
                // message only.
                ClientSideLogger.Log(TargetOperation.UserAccountDirectorClientSideException, UserEventType.Request, TargetType.Exception, SubType.Exception, new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }

        }

        /// <summary>
        /// Completed event of Get Activity Roles.
        /// </summary>
        /// <param name="sender">Instance of the calling class.</param>
        /// <param name="e">The event args.</param>
        public void UserAccountDirectorClient_GetActivityTypeRolesCompleted(object sender, DataHarmonyPlatformUserAccountDirector.GetActivityTypeRolesCompletedEventArgs e)
        {
            // To plumb the user state back to our models.
            this.UserAccountDirectorClient.GetActivityTypeRolesCompleted -= this.UserAccountDirectorClient_GetActivityTypeRolesCompleted;
            ClientSideLogger.Log(TargetOperation.UserAccountDirectorClientSideException, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Completed, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetActivityTypeRolesCompleted Completed" });
            var harmonyWebUserState = e.UserState as HarmonyWebUserState;
            var dataCallback = harmonyWebUserState.Callback as Action<IDictionary<string, RoleToDeviceMapping>, ResponseData>;

            // As with activity roles, cancellation without an Error still takes the failure
            // branch, and only the success branch calls back.
            if (e.Error == null && !e.Cancelled)
            {
                var res = e.Result;
                if (res.Data != null)
                {
                    var activityRoleMapping = new Dictionary<string, RoleToDeviceMapping>();
                    // Keys are activity type names kept as strings unchanged; only values are
                    // converted, so Add cannot meet a duplicate produced by conversion.
                    foreach (var activityType in res.Data.Keys)
                    {
                        activityRoleMapping.Add(activityType, ConversionHelper.Convert<HarmonyPlatform.UserAccountDirector.RoleToDeviceMapping, RoleToDeviceMapping>(res.Data[activityType]));
                    }

                    // An empty result is passed on as null, matching the null passed when Data is
                    // missing.
                    if (activityRoleMapping.Count > 0)
                    {
                        dataCallback(activityRoleMapping, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
                    }
                    else
                    {
                        dataCallback(null, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
                    }
                }
                else
                {
                    dataCallback(null, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.UserAccountDirectorClientSideException, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Completed, new NameValuePair() { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // The failure is raised rather than passed to the callback, so callers relying
                // only on the callback get no notice of it.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.UserAccountDirector_Base_DataAccessException);
            }
        }

        /// <summary>
        /// Handles a raw HTTP JSON reply for activity type roles; state and callback come from
        /// result.UserState, and every outcome, success or failure, is posted through
        /// SmartDispatcher rather than run on the calling thread.
        /// </summary>
        protected void GetActivityTypeRolesCompleted(Data.Web.JsonResponseData result, Exception ex)
        {
            try
            {
                ClientSideLogger.Log(TargetOperation.WebUserAccountDirector, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Completed,
                                 new NameValuePair() { Name = "Comment", Value = "WebUserAccountDirector: GetActivityTypeRolesCompleted completed" });
                var httpState = result.UserState as HarmonyWebUserState;
                var callback = httpState.Callback;
                // Only HTTP 200 is parsed; any other status is logged and raised as a data access
                // exception carrying ex.
                if (result != null && result.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        string swsResponse = string.Empty;
                        var JsonString = (result.Result).ToString();
                        // Json2toJsonConverter rewrites the body first, and the envelope stripping
                        // below works on its output, not on the raw text.
                        swsResponse = Json2toJsonConverter(JsonString);

                        // An empty string skips the stripping; ReadObject then fails on the empty
                        // stream, and that failure lands in the conversion catch below.
                        if (!string.IsNullOrEmpty(swsResponse))
                        {
                            // The reply wraps the map in a single Data member; removing the prefix
                            // and the final closing brace leaves the inner dictionary, so
                            // {"Data":{"Watch":{...}}} becomes {"Watch":{...}}.
                            swsResponse = swsResponse.Replace("{\"Data\":", "");
                            swsResponse = swsResponse.Remove(swsResponse.Length - 1);
                        }
                        // DataContractJsonSerializer can only create the concrete
                        // AbstractActivityRole subclasses named in this known-types list, so a
                        // reply containing a role class that is not listed fails to deserialize
                        // and new role classes must be added here.
                        var dataContractJsonSerializerSettings = new List<Type>() { typeof(RoleToDeviceMapping),
                            typeof(AbstractActivityRole),
                            typeof(DeviceId),
                            typeof(DisplayActivityRole),
                            typeof(ControlsSpeakerActivityRole),
                            typeof(VolumeActivityRole),
                            typeof(PassThroughActivityRole),
                            typeof(ControlsAppActivityRole),
                            typeof(ControlsAppleTVActivityRole),
                            typeof(ControlsComputerActivityRole),
                            typeof(ControlsMediaPlayerActivityRole),
                            typeof(ControlsNetflixActivityRole),
                            typeof(ControlsRokuActivityRole),
                            typeof(ControlsSonosActivityRole),
                            typeof(ControlsVideoCallActivityRole),
                            typeof(AccessInternetActivityRole),
                            typeof(KeyboardTextEntryActivityRole),
                            typeof(PlayGameActivityRole),
                            typeof(PlayMediaActivityRole),
                            typeof(RunCalbeliaGoogleTVActivityRole),
                            typeof(SilentActivityRole),
                            typeof(SmartTVActivityRole),
                            };
                        // Keys deserialize as plain strings, matching the string-keyed callback
                        // type.
                        DataContractJsonSerializer actvityRoleMapSer = new DataContractJsonSerializer(typeof(Dictionary<string, RoleToDeviceMapping>), dataContractJsonSerializerSettings);
                        MemoryStream actvityRoleMapStream = new MemoryStream(Encoding.UTF8.GetBytes(swsResponse));

                        // The deserialized dictionary is handed to the stored callback on the UI
                        // thread.
                        var activityRoleMap = actvityRoleMapSer.ReadObject(actvityRoleMapStream) as Dictionary<string, RoleToDeviceMapping>;
                        // The stored callback must be of this exact delegate type; otherwise the
                        // cast gives null.
                        var dataCallback = callback as Action<IDictionary<string, RoleToDeviceMapping>, ResponseData>;
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            // Success is reported with Cancelled false and no error, plus the
                            // caller's original state.
                            dataCallback(activityRoleMap, new ResponseData(false, null, httpState.UserState));
                        });
                    }
                    catch (Exception cEx)
                    {
                        // A parse or conversion failure is logged with the status code and both
                        // exception messages, then rethrown as an ApplicationException with the
                        // conversion-failure code for the outer catch.
                        ClientSideLogger.Log(TargetOperation.ClientSideException, UserEventType.Request, TargetType.Exception, SubType.Completed,
                                                new NameValuePair() { Name = "Comment", Value = "WebUserAccountDirector: GetActivityTypeRolesCompleted json conversion failed" },
                                                new NameValuePair() { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                                                new NameValuePair() { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" },
                                                new NameValuePair() { Name = "Convertion Exception", Value = cEx != null ? cEx.Message ?? string.Empty : string.Empty });
                        throw new Library.Common.CustomExceptions.ApplicationException() { ErrorCode = CustomErrorCodes.WebUserAccountDirector_ConvertionFailure };
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.ClientSideException, UserEventType.Request, TargetType.Exception, SubType.Completed,
                                            new NameValuePair() { Name = "Comment", Value = "WebUserAccountDirector: GetActivityTypeRolesCompleted completed failed" },
                                            new NameValuePair() { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                                            new NameValuePair() { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" });
                    // ex, which may be null, is raised on the dispatcher so the failure appears on
                    // the same thread as a successful callback would.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        ExceptionHelper.RaiseDataAccessException(ex, CustomErrorCodes.UserAccountDirector_Base_DataAccessException);

                    });
                }
            }
            catch (Library.Common.CustomExceptions.ApplicationException apEx)
            {
                // ApplicationException is caught ahead of the general handler so its
                // conversion-failure code is kept; rethrowing it inside the dispatched action
                // makes it surface on the dispatcher thread, not here.
                SmartDispatcher.BeginInvoke(() =>
                {
                    throw apEx;
                });
            }
            catch (Exception thisEx)
            {
                // Any other exception, such as one from logging or from reading the state, is
                // logged with the status code when there is a result, then raised on the
                // dispatcher as a data access exception.
                ClientSideLogger.Log(TargetOperation.UserAccountDirector, UserEventType.Request, TargetType.Device, SubType.Completed,
                                                    new NameValuePair() { Name = "Comment", Value = "Wed device manager: Get Activity Type Roles Completed failed" },
                                                    new NameValuePair() { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                                                    new NameValuePair() { Name = "Service Exception", Value = thisEx != null ? thisEx.Message ?? string.Empty : "e.Cancelled was true" });
                SmartDispatcher.BeginInvoke(() =>
                {
                    ExceptionHelper.RaiseDataAccessException(thisEx, CustomErrorCodes.UserAccountDirector_Base_DataAccessException);
                });
            }
        }

        /// <summary>
        /// Gets the activity type roles async.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">Custom user state</param>
        public void GetActivityTypesAndRolesAsync(AccountId accountId, Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData> callback, object userState)
        {
            Library.Common.ClientSideLogger.Log(TargetOperation.GetActivityTypesAndRoles, UserEventType.Request, TargetType.RoleToDeviceMapping, SubType.Construct, new NameValuePair() { Name = "comment", Value = "UserAccountDirector:GetActivityTypesAndRoles" });
            // Only the account id is converted; this request takes no activity or device lists.
            HarmonyPlatform.UserAccountDirector.AccountId platformAccountId = Web.ConversionHelper.Convert<AccountId, HarmonyPlatform.UserAccountDirector.AccountId>(accountId);
            var platFormRequest = new DataHarmonyPlatformUserAccountDirector.GetActivityTypesAndRolesRequest()
                {
                    AccountId = platformAccountId,
                };
            
            // Unlike the other two start methods, the named handler is attached directly rather
            // than through HandlerFor, so each call adds one more subscription that stays until
            // something removes it.
            this.UserAccountDirectorClient.GetActivityTypesAndRolesCompleted += this.UserAccountDirectorClient_GetActivityTypesAndRolesCompleted;
            // The wrapper state is created inline, carrying a callback keyed by ActivityType with
            // role collections as values.
            this.UserAccountDirectorClient.GetActivityTypesAndRolesAsync(platFormRequest, new HarmonyWebUserState(userState, callback));
        }
    }
}
