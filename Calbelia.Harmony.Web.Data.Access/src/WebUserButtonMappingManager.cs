/*
 * Connects client-side button-mapping models to an injected asynchronous service client, and also
 * downloads the home-control mapper as JSON. Requests and completions are paired through the
 * client's Completed events. The request side attaches a handler, usually resets the injected
 * AccessTimer, and passes a HarmonyWebUserState that carries the callback. The completion handler
 * unwraps that state to find which callback to run. Each handler is attached before its Async call
 * starts, so it is in place when the completion is raised. Two handlers are attached once per
 * process through a static flag, and the rest attach per call and detach on completion.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Net;
using System.Runtime.Serialization.Json;

using Ninject;
using Ninject.Core;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using Calbelia.Harmony.Web.Data.RestPlatform;
using System.Windows.Browser;
using System.Net.Browser;

#endregion Using Directives

namespace Calbelia.Harmony.Web.Data.Access
{
    using Web = Calbelia.Harmony.Web;
    using Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// Client-side access to the button-mapping service. Each public *Async method converts client
    /// models to service models, logs the request and starts the service call. The matching
    /// *Completed handler converts the result back and invokes the caller's callback. On error or
    /// cancellation, most handlers log and raise a data-access exception instead of invoking the
    /// callback.
    /// </summary>
    public class WebUserButtonMappingManager : Web.Data.Access.Interfaces.IWebUserButtonMappingManager
    {
        /// <summary>
        /// Set by Ninject property injection after construction. Every request method here
        /// subscribes to events on this client and starts calls through it, so it must be set
        /// before any of them runs. Pending calls of one operation share one event, so handlers
        /// tell them apart only through e.UserState.
        /// </summary>
        [Inject]
        public IUserButtonMappingManagerClient ButtonMappingManagerClient { get; set; }

        /// <summary>
        /// Injected by Ninject like the client. Only Reset is called on it in this class. What a
        /// reset does to its timing belongs to WebDispatcherTimer.
        /// </summary>
        [Inject]
        public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// The flag is static, so it is shared by every instance in the process. The two handlers
        /// attached in Subscribe are added at most once for the whole process, not once per
        /// instance.
        /// </summary>
        static bool loaded = false;
        /// <summary>
        /// Attaches the completion handlers for GetRootDeviceModeButtonMap and GetButtonMaps. Those
        /// two handlers stay attached and never detach themselves, unlike the per-call handlers
        /// used by the other operations.
        /// </summary>
        private void Subscribe()
        {
             // The flag is read and written only inside this lock. Two calls on the same instance
             // therefore cannot both see loaded as false and both attach the handlers.
             lock(this)
             {
                 // Without this check, each call would add another copy of the handlers, and every
                 // completion would then invoke the caller's callback once per copy.
                 if (!loaded)
                 {
                     // The delegate targets this instance, so the client's event keeps this
                     // instance reachable for as long as the client and the subscription live.
                     ButtonMappingManagerClient.GetRootDeviceModeButtonMapCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetRootDeviceModeButtonMapCompletedEventArgs>(ButtonMappingManagerClient_GetRootDeviceModeButtonMapCompleted);
                     // GetButtonMapsAsync adds no per-call handler, so this subscription is the
                     // only route by which its results reach a callback.
                     ButtonMappingManagerClient.GetButtonMapsCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_GetButtonMapsCompleted);
                 }
                 // Assigned after the if, whether or not the handlers were just attached. Every
                 // later call then finds true and attaches nothing.
                 loaded = true;
             }
        }

        /// <summary>
        /// Downloads the home-control mapper as JSON and passes it to the callback parsed two ways:
        /// as home-control actions and as program actions. Every failure path calls back with
        /// (null, null), so callers must accept nulls.
        /// </summary>
        public void GetHCMapper(Action<Dictionary<string, Dictionary<string, Dictionary<string, ButtonHomeControlAction>>>,
            Dictionary<string, Dictionary<string, Dictionary<string, ButtonProgramAction>>>> callBack)
        {
            // The try covers building the URL, registering the prefix and starting the download.
            // The completion lambda runs later, outside it, so exceptions thrown inside that
            // lambda are not caught here.
            try
            {
                // The current time in the query string gives each request a distinct URL. A cached
                // response for an earlier request therefore does not match.
                var url = HarmonyPlatformServices.Instance.AddressOfIdentifier("AWSServices/HCMapper") 
                    + "?datetime=" + HttpUtility.UrlEncode(DateTime.Now.ToString());
                // Throws if the resolved address plus query is not an absolute URI. The catch
                // below then logs the exception and calls back with (null, null).
                var uri = new Uri(url);
                // Sends requests for this scheme and host through the client HTTP stack instead of
                // the browser stack. Registration is keyed on scheme plus host only, so the path
                // and query do not matter.
                WebRequest.RegisterPrefix(uri.Scheme + "://" + uri.Host, WebRequestCreator.ClientHttp);
                // A new WebClient is created for each call, so handlers from earlier downloads are
                // never attached to it. Encoding is set to UTF-8 for turning the downloaded bytes
                // into e.Result.
                var webGetClient = new WebClient { Encoding = Encoding.UTF8 };
                // The handler reaches the callback through this closure. The user-state argument
                // of DownloadStringAsync is not read here.
                webGetClient.DownloadStringCompleted += (sender, e) =>
                {
                    // Error and cancellation share one branch. Only a completion with neither
                    // reaches the parsing below.
                    if(null != e.Error || e.Cancelled)
                    {
                        // When there is an inner exception its message is logged, otherwise an
                        // empty string, so the entry always has the same three pairs.
                        ClientSideLogger.Log(TargetOperation.EditButtonList, UserEventType.ServiceCall, TargetType.RemoteManager, SubType.SilverlightException,
                            new NameValuePair { Name = "Comment", Value = "GetHCMapper: Get Error" }, new NameValuePair { Name = "Error", Value = e.Error.Message }, 
                             new NameValuePair { Name = "InnerError", Value = (e.Error.InnerException != null) ? e.Error.InnerException.Message : string.Empty });
                        // Failure is reported to the caller only as nulls here, not as a raised
                        // exception as in the service completion handlers.
                        callBack(null, null);
                        // Returning stops the result branch below from running after the failure
                        // callback, so the caller is called back exactly once on this path.
                        return;
                    }
                    // A completion with no error but a null body goes to the else branch and is
                    // treated as a failure.
                    if(null != e.Result)
                    {
                        // The same JSON text is parsed twice, once into each dictionary shape.
                        // Both results come from one response.
                        callBack(RestPlatform.JsonSerializer.JsonToDictionary<Dictionary<string, Dictionary<string, Dictionary<string, ButtonHomeControlAction>>>>(e.Result),
                                    RestPlatform.JsonSerializer.JsonToDictionary<Dictionary<string, Dictionary<string, Dictionary<string, ButtonProgramAction>>>>(e.Result));
                    }
                    else
                    {
                        // Uses the same operation and subtype as the error branch but a different
                        // comment, so a null body can be told apart from a transport error in the
                        // log.
                        ClientSideLogger.Log(TargetOperation.EditButtonList, UserEventType.ServiceCall, TargetType.RemoteManager, SubType.SilverlightException,
                            new NameValuePair{Name = "Comment", Value = "GetHCMapper: Get Null"}, new NameValuePair{Name = "Error", Value = "GetHCMapper is null"});
                        // Same (null, null) outcome as the error branch, so the caller sees no
                        // difference between the two failures.
                        callBack(null, null);
                    }
                };
                // The callback passed as user state is only carried along; completion uses the
                // closure above.
                webGetClient.DownloadStringAsync(uri, callBack);
            }
            catch (Exception ex)
            {
                // ex.ToString() logs the exception type, message and stack trace. The completion
                // branch logs only messages.
                ClientSideLogger.Log(TargetOperation.EditButtonList, UserEventType.ServiceCall, TargetType.RemoteManager, SubType.SilverlightException,
                    new NameValuePair { Name = "Comment", Value = "GetHCMapper: Unknown Exception" }, new NameValuePair { Name = "Error", Value = ex.ToString() });
                // On this path the callback runs synchronously, before GetHCMapper returns. Every
                // other path calls it later from the download completion.
                callBack(null, null);
            }
        }


        // ---- GetRemoteCanvas
        public void GetRemoteCanvasAsync(
            long skinId,
            Action<ObservableCollection<AbstractRemoteButton>, ResponseData> callback,
            object userState
        )
        {
            // One handler is added per call. It handles only the completion of its own call and
            // then removes itself, so each pending call is matched by exactly one handler.
            HarmonyWebUserState state = new HarmonyWebUserState(userState, callback);
            // HandlerFor receives both the completion method and a lambda that removes a given
            // handler from the event. How it combines them is decided by HarmonyWebUserState.
            ButtonMappingManagerClient.GetRemoteCanvasCompleted += state.HandlerFor<HarmonyPlatform.UserButtonMappingManager.GetRemoteCanvasCompletedEventArgs>(ButtonMappingManagerClient_GetRemoteCanvasCompleted, h => ButtonMappingManagerClient.GetRemoteCanvasCompleted -= h);
            // Logged before the timer reset and the call, with the skin id as its only pair.
            ClientSideLogger.Log(TargetOperation.GettingRemoteInformation, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "skinid", Value = skinId.ToString() });
            // The access timer is reset at the start of every service call in this class, except
            // Regenerate, ResetToDefaultDeviceMode and ResetUserModeMappings.
            AccessTimer.Reset();
            // The HarmonyWebUserState pairs the caller's state with the callback. The completion
            // handler recovers both from e.UserState.
            ButtonMappingManagerClient.GetRemoteCanvasAsync(skinId, state);
        }

        /// <summary>
        /// Completion for GetRemoteCanvas. A null result is passed to the callback as null, not as
        /// an empty collection.
        /// </summary>
        protected void ButtonMappingManagerClient_GetRemoteCanvasCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.GetRemoteCanvasCompletedEventArgs e)
        {
            // Detaching is the first step, before the state is read or the callback runs, so it
            // happens even if a later step throws.
            ButtonMappingManagerClient.GetRemoteCanvasCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetRemoteCanvasCompletedEventArgs>(ButtonMappingManagerClient_GetRemoteCanvasCompleted);
            // The as-cast gives null for any user state that is not a HarmonyWebUserState.
            // GetRemoteCanvasAsync always passes one.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Recovered by casting back to the exact delegate type that GetRemoteCanvasAsync
            // stored. A different delegate type would give null.
            Action<ObservableCollection<AbstractRemoteButton>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<AbstractRemoteButton>, ResponseData>;

            // The callback runs only when there was no error and no cancellation. Otherwise an
            // exception is raised, and the caller is not called back.
            if (null == e.Error && !e.Cancelled)
            {
                // Written before the result is looked at, so it appears even when the service
                // returned no buttons.
                ClientSideLogger.Log(TargetOperation.GettingRemoteInformation, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                                    new NameValuePair { Name = "Message", Value = "GetRemoteCanvas Completed Successfully" });

                // Starts as null so that a null service result reaches the callback unchanged.
                ObservableCollection<AbstractRemoteButton> remoteButtons = null;
                // The conversion is skipped for a null result, so ConversionHelper only ever gets
                // a real collection here.
                if (null != e.Result)
                {
                    // One ConversionHelper call maps the whole service collection to the client
                    // collection type.
                    remoteButtons = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton>,
                        ObservableCollection<AbstractRemoteButton>>(e.Result);
                }

                // On this path, ResponseData always carries Cancelled = false and Error = null.
                callback(remoteButtons, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // When the call was only cancelled, e.Error is null and the fixed cancellation
                // text is logged instead of a message.
                ClientSideLogger.Log(TargetOperation.GettingRemoteInformation, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised from the service completion thread. The pending callback is dropped.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ----- GetDefaultButtonMaps
        public void GetDefaultButtonMapsAsync(
            ObservableCollection<Web.Data.Web.DeviceId> deviceIds,
            ObservableCollection<Web.Data.Web.ActivityId> activityIds,
            long remoteSkinId,
            Web.Data.Web.AccountId accountId,
            Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback,
            object userState
        )
        {
            // Attached first. The conversions and logging below run after the handler is in place,
            // and the service call comes last.
            ButtonMappingManagerClient.GetDefaultButtonMapsCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetDefaultButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_GetDefaultButtonMapsCompleted);

            // Unlike most other methods here, this one sends null, not an empty collection, when
            // the input is null or empty.
            ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds2 = null;
            // Like deviceIds2, stays null unless a non-empty activity list is given.
            ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds2 = null;
            // Count > 0 keeps an empty list from being converted, so it is sent as null just like
            // a missing list.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // The whole collection is converted in one call, unlike GetButtonMapsAsync, which
                // converts element by element.
                deviceIds2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.DeviceId>,
                                ObservableCollection<HarmonyPlatform.UserButtonMappingManager.DeviceId>>(deviceIds);
                // Each id list gets its own builder, so device and activity ids go to separate log
                // entries.
                var sb = new StringBuilder();
                // Builds a comma-terminated list for the log. For example, ids 12 and 7 give
                // "12,7,".
                deviceIds.ToList<Web.Data.Web.DeviceId>().ForEach(d => sb.Append(d.Value.ToString() + ","));
                // Written only when at least one device id was given. No entry is logged for a
                // missing list, and the skin id is not logged by this method.
                ClientSideLogger.Log(TargetOperation.ProcessMappingRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true });
            }
            // Checked on its own, so either list may be absent without affecting the other.
            if (null != activityIds && activityIds.Count > 0)
            {
                // Converted whole, as with the device ids.
                activityIds2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.ActivityId>,
                                    ObservableCollection<HarmonyPlatform.UserButtonMappingManager.ActivityId>>(activityIds);
                // A fresh builder keeps activity ids out of the device-id text.
                var sb = new StringBuilder();
                // Uses the same comma-terminated format as the device ids. For example, activity
                // ids 3 and 4 give "3,4,".
                activityIds.ToList<Web.Data.Web.ActivityId>().ForEach(a => sb.Append(a.Value.ToString() + ","));
                // Second entry, written only for a non-empty activity list.
                ClientSideLogger.Log(TargetOperation.ProcessMappingRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "activityIds", Value = sb.ToString(), IsPiiData = true });
            }

            // The account id is converted even when it is null. How the conversion treats null is
            // decided by ConversionHelper.
            var accountId2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                                HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // Reached only after every conversion and log call above has returned.
            AccessTimer.Reset();
            // deviceIds2 and activityIds2 are null here when their inputs were null or empty. The
            // caller's state and callback travel together in the new HarmonyWebUserState.
            ButtonMappingManagerClient.GetDefaultButtonMapsAsync(deviceIds2, activityIds2,
                remoteSkinId, accountId2, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetDefaultButtonMaps. The success log entry is written only when a result
        /// came back.
        /// </summary>
        private void ButtonMappingManagerClient_GetDefaultButtonMapsCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.GetDefaultButtonMapsCompletedEventArgs e)
        {
            // Detaching comes first, so the handler is removed before the callback or the
            // exception path can throw.
            ButtonMappingManagerClient.GetDefaultButtonMapsCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetDefaultButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_GetDefaultButtonMapsCompleted);
            // The as-cast gives null for a user state of another type. GetDefaultButtonMapsAsync
            // always passes a HarmonyWebUserState.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type stored by GetDefaultButtonMapsAsync exactly for the
            // cast to succeed.
            Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<AbstractButtonMap>, ResponseData>;

            // Success needs both no error and no cancellation. Anything else goes to the logging
            // and exception branch.
            if (null == e.Error && !e.Cancelled)
            {
                // Remains null when the service returns nothing, and the callback then receives
                // null.
                ObservableCollection<AbstractButtonMap> buttonMaps = null;
                // Conversion and the success log happen only inside this check.
                if (null != e.Result)
                {
                    // The service map collection is converted to the client AbstractButtonMap
                    // collection in one step.
                    buttonMaps = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>,
                        ObservableCollection<AbstractButtonMap>>(e.Result);

                    // Logged after conversion, so a conversion that throws leaves no success
                    // entry.
                    ClientSideLogger.Log(TargetOperation.ProcessMappingRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                                    new NameValuePair { Name = "Message", Value = "GetDefaultButtonMaps Completed Successfully" });

                }
                // Runs for both a converted and a null result. ResponseData carries the caller's
                // original userState back.
                callback(buttonMaps, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // The entry holds either the error message or the fixed cancellation text.
                ClientSideLogger.Log(TargetOperation.ProcessMappingRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // e.Error is passed as is, which is null when only cancellation occurred, together
                // with the CannotContactServer code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ----- GetButtonMaps

        public void GetButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> deviceIds,
            ObservableCollection<Web.Data.Web.AbstractId> activityIds,
            long remoteSkinId,
            Web.Data.Web.AccountId accountId,
            Web.Data.Web.SurfaceId surfaceId,
            Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback,
            object userState
        )
        {
            // Ensures the process-wide GetButtonMapsCompleted handler is attached. This method
            // does not add a per-call handler of its own.
            Subscribe();
            // Empty collections, never null, are sent when no device or activity ids are given.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> devices2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();
            // Starts empty, so the service gets an empty activity list rather than null when none
            // are given.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> activities2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();

            // A null or empty list skips both conversion and logging, and devices2 stays empty.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // The foreach casts every element to DeviceId. Any other AbstractId subtype in the
                // list throws InvalidCastException.
                foreach (Web.Data.Web.DeviceId deviceId in deviceIds)
                {
                    // Each converted id is added in input order, so devices2 lines up with
                    // deviceIds element by element.
                    devices2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.DeviceId,
                        HarmonyPlatform.UserButtonMappingManager.DeviceId>(deviceId));
                }
                // The builder collects only log text. It has no effect on what is sent to the
                // service.
                var sb = new StringBuilder();
                // A null Value is logged as an empty entry. For example, ids 5, null and 9 give
                // "5,,9,".
                deviceIds.ToList<Web.Data.Web.AbstractId>().ForEach(d => sb.Append(((d.Value == null) ? "" : d.Value.ToString()) + ","));
                // Logs the device list together with the skin id in one entry, written only for a
                // non-empty list.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true }, new NameValuePair { Name = "skinID", Value = remoteSkinId.ToString() });
            }

            // Handled on its own, so activities may be given without devices and the reverse.
            if (null != activityIds && activityIds.Count > 0)
            {
                // Every element must be an ActivityId for the same reason.
                foreach (Web.Data.Web.ActivityId activityId in activityIds)
                {
                    // Converted element by element into activities2, keeping the input order.
                    activities2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.ActivityId,
                        HarmonyPlatform.UserButtonMappingManager.ActivityId>(activityId));
                }
                // A separate builder keeps the activity text apart from the device text.
                var sb = new StringBuilder();
                // A null Value becomes an empty entry here too. For example, activity ids 2 and
                // null give "2,,".
                activityIds.ToList<Web.Data.Web.AbstractId>().ForEach(a => sb.Append(((a.Value == null) ? "" : a.Value.ToString()) + ","));
                // Second entry, again paired with the skin id.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "activityIds", Value = sb.ToString(), IsPiiData = true }, new NameValuePair { Name = "skinID", Value = remoteSkinId.ToString() });
            }

            // Reset comes after all logging and before the account conversion and the call.
            AccessTimer.Reset();

            // The account id is converted just before the call. It is not logged by this method.
            var accountId2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.AccountId,
               HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // surfaceId must be non-null. Its Value is cast to long when the call is made.
            ButtonMappingManagerClient.GetButtonMapsAsync(
                devices2,
                activities2,
                remoteSkinId,
                accountId2,
                (long)surfaceId.Value,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// This handler stays subscribed, as attached in Subscribe, so it does not detach itself.
        /// </summary>
        private void ButtonMappingManagerClient_GetButtonMapsCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.GetButtonMapsCompletedEventArgs e)
        {
            // This handler also receives completions of calls started by any instance whose
            // Subscribe attached it. It recognises its own state only through the as-cast.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The delegate type must match what GetButtonMapsAsync stored for the cast to succeed.
            Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<AbstractButtonMap>, ResponseData>;

            // Success requires no error and no cancellation. Otherwise the caller gets an
            // exception instead of a callback.
            if (null == e.Error && !e.Cancelled)
            {
                // A null result is passed on as null rather than as an empty collection.
                ObservableCollection<AbstractButtonMap> buttonMaps = null;
                // Conversion and the success log run only for a non-null result.
                if (null != e.Result)
                {
                    // The whole service collection is mapped to client AbstractButtonMap objects.
                    buttonMaps = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>,
                        ObservableCollection<AbstractButtonMap>>(e.Result);

                    // Only the first map's id is logged. "null" is logged when the list is empty
                    // or that id is missing.
                    ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                                    new NameValuePair { Name = "Message", Value = "GetButtonMaps Completed Successfully" }, new NameValuePair { Name = "ButtonMapId", Value = buttonMaps.Count > 0 ? buttonMaps[0].ButtonMapId != null ? buttonMaps[0].ButtonMapId.Value.ToString() : "null" : "null", IsPiiData = true });

                }
                // Invoked after conversion and logging. ResponseData returns the caller's
                // userState.
                callback(buttonMaps, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Logs the error message, or the fixed text when only cancellation occurred.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised from within the completion, so the pending callback is not called.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ----- SaveButtonMaps

        public void SaveButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractButtonMap> buttonMaps,
            Action<ResponseData> callback,
            object userState
        )
        {
            // The whole collection is converted at once. buttonMaps must be non-null, because its
            // Count is read for the log below.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps2 = null;
            // The converted collection is what the service receives. The original list is used
            // only for the log entry below.
            buttonMaps2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.AbstractButtonMap>,
                ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>>(buttonMaps);
            // Attached after the conversion, so a conversion that throws leaves no handler behind.
            ButtonMappingManagerClient.SaveButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_SaveButtonMapsCompleted);

            // Reset before the log entry and the call.
            AccessTimer.Reset();
            // A missing id on the first map is logged as "Null" and an empty list as "null". The
            // two spellings tell the cases apart in the log.
            ClientSideLogger.Log(TargetOperation.SaveButtonMappings, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                new NameValuePair { Name = "buttonmapId", Value = (buttonMaps.Count > 0) ? (buttonMaps[0].ButtonMapId != null) ? buttonMaps[0].ButtonMapId.Value.ToString() : "Null" : "null", IsPiiData = true });
            // The call carries only the converted maps and the state that wraps the caller's
            // callback.
            ButtonMappingManagerClient.SaveButtonMapsAsync(
                buttonMaps2,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for SaveButtonMaps. It marks the account for sync, then either calls back
        /// with ResponseData or raises a data-access exception.
        /// </summary>
        protected void ButtonMappingManagerClient_SaveButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached first, so later steps that throw cannot leave it attached.
            ButtonMappingManagerClient.SaveButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_SaveButtonMapsCompleted);
            // The as-cast gives null for other user-state types. SaveButtonMapsAsync always
            // supplies a HarmonyWebUserState.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The stored delegate must be an Action<ResponseData> for the cast to succeed.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;
            // The sync flag is set before the outcome is checked, so it is also set when the save
            // failed or was cancelled.
            Web.Data.Web.Account.SetAccountSyncRequired(true);
            // Success means no error and no cancellation. Only then is the callback invoked.
            if (null == e.Error && !e.Cancelled)
            {
                // The success entry is written before the callback, so it appears even if the
                // callback throws.
                ClientSideLogger.Log(TargetOperation.SaveButtonMappings, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "Message", Value = "SaveButtonMaps Completed Successfully" });
                // No result data comes back from a save. The callback gets only the ResponseData
                // with the caller's userState.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // The comment pair names the operation, so this failure entry can be found among
                // the others.
                ClientSideLogger.Log(TargetOperation.SaveButtonMappings, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:SaveButtonMapsCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Passes e.Error, which is null for a cancellation, together with the
                // CannotContactServer code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        /// <summary>
        /// Overload without user state; the completion passes null back as ResponseData's user
        /// state.
        /// </summary>
        public void SaveButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractButtonMap> buttonMaps,
            Action<ResponseData> callback)
        {
            // Passing null here means ResponseData.UserState is null when the callback runs.
            SaveButtonMapsAsync(buttonMaps, callback, null);
        }


        // ----- RestoreToDefaultButtonMaps

        public void RestoreToDefaultButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> buttonMapIds,
            Action<ResponseData> callback)
        {
            // Delegates with a null userState to the overload that takes one.
            RestoreToDefaultButtonMapsAsync(buttonMapIds, callback, null);
        }


        /// <summary>
        /// Restores defaults for an explicit list of button map ids. The ids are converted one at a
        /// time before the handler is attached and the call is made.
        /// </summary>
        public void RestoreToDefaultButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> buttonMapIds,
            Action<ResponseData> callback,
            object userState
        )
        {
            // An empty input yields an empty request. A null input throws at the foreach.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds2 =
                new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();

            // The loop runs over the caller's list directly, so it needs a non-null list.
            foreach (Web.Data.Web.AbstractId bmId in buttonMapIds)
            {
                // Every id must be a ButtonMapId; the explicit cast throws for any other subtype.
                var buttonMapId2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.ButtonMapId,
                    HarmonyPlatform.UserButtonMappingManager.ButtonMapId>((Web.Data.Web.ButtonMapId)bmId);
                // Ids are added in input order. For example, an input of three ids yields a
                // three-element request.
                buttonMapIds2.Add(buttonMapId2);
            }

            // Attached only after every id converted without throwing, so a failed cast above
            // leaves no handler behind.
            ButtonMappingManagerClient.RestoreToDefaultButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_RestoreToDefaultButtonMapsCompleted);
            // Reset after the handler is attached and right before the call. No request log entry
            // is written for this overload.
            AccessTimer.Reset();
            // The request holds only the converted ids and the state that wraps the callback.
            ButtonMappingManagerClient.RestoreToDefaultButtonMapsAsync(buttonMapIds2, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for the id-list restore. It sets the sync flag first and then either calls
        /// back or raises.
        /// </summary>
        protected void ButtonMappingManagerClient_RestoreToDefaultButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Removed first, before any step that might throw.
            ButtonMappingManagerClient.RestoreToDefaultButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_RestoreToDefaultButtonMapsCompleted);
            // The as-cast gives null for a user state of another type. The request side always
            // passes a HarmonyWebUserState.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The stored delegate must be an Action<ResponseData>.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;
            // The sync flag is set whatever the outcome.
            Web.Data.Web.Account.SetAccountSyncRequired(true);
            // Both no error and no cancellation are required to reach the callback.
            if (null == e.Error && !e.Cancelled)
            {
                // No result is returned by a restore. Only ResponseData reaches the caller.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // The comment text in this log entry is the same one used by the
                // by-activity-and-device restore below.
                ClientSideLogger.Log(TargetOperation.RestoreMapToDefault, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "comment", Value = "RemoteManager:SaveRemotePropertiesCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Passes e.Error, possibly null on cancellation, with the CannotContactServer
                // code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ------ RestoreToDefaultButtonMapsByActivityAndDeviceIds


        public void RestoreToDefaultButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> deviceIds,
            ObservableCollection<Web.Data.Web.AbstractId> activityIds,
            long remoteSkinId,
            Web.Data.Web.AccountId accountId,
            Action<ResponseData> callback)
        {
            // Forwards with a null userState, so ResponseData.UserState is null in the callback.
            RestoreToDefaultButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, callback, null);
        }

        /// <summary>
        /// Restores defaults selected by device and activity ids for one skin and account. Empty
        /// collections are sent when an id list is null or empty.
        /// </summary>
        public void RestoreToDefaultButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> deviceIds,
            ObservableCollection<Web.Data.Web.AbstractId> activityIds,
            long remoteSkinId,
            Web.Data.Web.AccountId accountId,
            Action<ResponseData> callback,
            object userState)
        {
            // Attached before any conversion or logging, and it stays attached for the completion
            // of this call.
            ButtonMappingManagerClient.RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted +=
                new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted);

            // Empty by default, so no device ids means an empty list is sent.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();
            // Also empty by default, for the same reason.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();

            // Conversion and logging happen only for a non-empty list.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // Each element is cast to DeviceId by the foreach.
                foreach (Web.Data.Web.DeviceId deviceId in deviceIds)
                {
                    // Added in input order, one converted id per element.
                    deviceIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.DeviceId,
                        HarmonyPlatform.UserButtonMappingManager.DeviceId>(deviceId));
                }
                // Builds log text only. It does not affect the request.
                var sb = new StringBuilder();
                // Unlike GetButtonMapsAsync, a null Value here throws NullReferenceException while
                // the log string is built.
                deviceIds.ToList<Web.Data.Web.AbstractId>().ForEach(d => sb.Append(d.Value.ToString() + ","));
                // Logged under the restore operation, with no skin id pair.
                ClientSideLogger.Log(TargetOperation.RestoreMapToDefault, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true });
            }

            // Handled separately, so one list may be empty while the other is not.
            if (null != activityIds && activityIds.Count > 0)
            {
                // Each element is cast to ActivityId by the foreach.
                foreach (Web.Data.Web.ActivityId activityId in activityIds)
                {
                    // Converted ids keep the input order.
                    activityIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.ActivityId,
                        HarmonyPlatform.UserButtonMappingManager.ActivityId>(activityId));
                }
                // A separate builder keeps the activity text apart.
                var sb = new StringBuilder();
                // Same comma-terminated format. For example, ids 8 and 9 give "8,9,".
                activityIds.ToList<Web.Data.Web.AbstractId>().ForEach(a => sb.Append(a.Value.ToString() + ","));
                // Written only for a non-empty activity list.
                ClientSideLogger.Log(TargetOperation.RestoreMapToDefault, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "activityIds", Value = sb.ToString(), IsPiiData = true });
            }

            // Reset comes after logging and before the account conversion.
            AccessTimer.Reset();

            // The account id is converted last, just before it is sent.
            var accountId2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.AccountId,
               HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);
            // The skin id goes through as the raw long, unconverted.
            ButtonMappingManagerClient.RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(
                deviceIds2,
                activityIds2,
                remoteSkinId,
                accountId2,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for the restore by device and activity ids. It follows the same
        /// sync-then-callback order as the id-list restore.
        /// </summary>
        protected void ButtonMappingManagerClient_RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached before the state is read.
            ButtonMappingManagerClient.RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted);
            // The as-cast gives null if the user state is not a HarmonyWebUserState.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Recovered with the same Action<ResponseData> type the request stored.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;
            // The sync flag is set whatever the outcome.
            Web.Data.Web.Account.SetAccountSyncRequired(true);
            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Only ResponseData reaches the caller. Restores return no data.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Logs the error message, or the fixed text on a plain cancellation.
                ClientSideLogger.Log(TargetOperation.RestoreMapToDefault, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "comment", Value = "RemoteManager:SaveRemotePropertiesCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The caller's callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        // ----- DeleteButtonMaps
        public void DeleteButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> deviceIds,
            ObservableCollection<Web.Data.Web.AbstractId> activityIds,
            Action<ResponseData> callback,
            object userState
        )
        {
            // Attached first, before the ids are converted.
            ButtonMappingManagerClient.DeleteButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_DeleteButtonMapsCompleted);
            // Empty by default, so missing device ids become an empty list in the request.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();
            // Empty by default for activities as well.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();

            // A null or empty list skips conversion and logging.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // The foreach casts each element to DeviceId.
                foreach (Web.Data.Web.DeviceId deviceId in deviceIds)
                {
                    // Converted one by one in input order.
                    deviceIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.DeviceId,
                        HarmonyPlatform.UserButtonMappingManager.DeviceId>(deviceId));
                }
                // Builds the text for the log entry only.
                var sb = new StringBuilder();
                // Comma-terminated. For example, ids 1 and 2 give "1,2,".
                deviceIds.ToList<Web.Data.Web.AbstractId>().ForEach(d => sb.Append(d.Value.ToString() + ","));
                // Logged under the same operation as the button-map requests, without a skin id.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true });
            }

            // Checked on its own, so deleting by devices only or by activities only both work.
            if (null != activityIds && activityIds.Count > 0)
            {
                // The foreach casts each element to ActivityId.
                foreach (Web.Data.Web.ActivityId activityId in activityIds)
                {
                    // Converted in input order.
                    activityIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.ActivityId,
                        HarmonyPlatform.UserButtonMappingManager.ActivityId>(activityId));
                }
                // A separate builder for the activity text.
                var sb = new StringBuilder();
                // Same format as the device ids.
                activityIds.ToList<Web.Data.Web.AbstractId>().ForEach(a => sb.Append(a.Value.ToString() + ","));
                // Second entry, only for a non-empty activity list.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "activityIds", Value = sb.ToString(), IsPiiData = true });
            }

            // Reset right before the call.
            AccessTimer.Reset();
            // Both lists are always non-null here, possibly empty.
            ButtonMappingManagerClient.DeleteButtonMapsAsync(
                deviceIds2,
                activityIds2,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// No account sync flag is set after a delete, unlike after save or restore.
        /// </summary>
        protected void ButtonMappingManagerClient_DeleteButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Removed first, so the handler is gone even if the callback throws.
            ButtonMappingManagerClient.DeleteButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_DeleteButtonMapsCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the Action<ResponseData> stored by DeleteButtonMapsAsync.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;
            // Both conditions must hold for the callback to run.
            if (null == e.Error && !e.Cancelled)
            {
                // Deletes return no data, so only ResponseData is passed.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Logged under a different operation from the request entry.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesImageMapsResponse, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is skipped when this exception path is taken.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        //-----EditShortcut
        public void UpdateDeviceModeButtonMapsAsync(
            ObservableCollection<ButtonMap> buttonMaps,
            Action<ResponseData> callback,
            object userState)
        {
            // Attached before the maps are converted.
            ButtonMappingManagerClient.UpdateDeviceModeButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_UpdateDeviceModeButtonMapsCompleted);
            // The whole ButtonMap collection is converted to the service ButtonMap type in one
            // call.
            var buttonMaps2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Calbelia.Harmony.Web.Data.Web.ButtonMap>,
                    ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap>>(buttonMaps);
            // Reset after conversion and before the call.
            AccessTimer.Reset();
            // The converted maps and the wrapped callback are all the service receives.
            ButtonMappingManagerClient.UpdateDeviceModeButtonMapsAsync(buttonMaps2, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for UpdateDeviceModeButtonMaps. Unlike most handlers here, it branches on
        /// Error alone.
        /// </summary>
        public void ButtonMappingManagerClient_UpdateDeviceModeButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached before the casts, so a failing cast still leaves the handler removed.
            ButtonMappingManagerClient.UpdateDeviceModeButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_UpdateDeviceModeButtonMapsCompleted);
            // Hard casts are used here, so an unexpected user state or callback type throws
            // InvalidCastException instead of yielding null.
            HarmonyWebUserState state = (HarmonyWebUserState)e.UserState;
            Action<ResponseData> callback = (Action<ResponseData>)(state.Callback);
            // Only Error is checked. A cancelled call with no error still reaches the callback,
            // with Cancelled = true.
            if (e.Error == null)
            {
                // ResponseData passes e.Cancelled on to the caller, because cancellation is not
                // filtered out above.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                // The sync flag is set only after the callback has returned, and only on this
                // path.
                Web.Data.Web.Account.SetAccountSyncRequired(true);
            }
            else
            {
                // Reached only when Error is set, so the logged message is always the error's.
                ClientSideLogger.Log(TargetOperation.UpdateDeviceModeMap, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:UpdateDeviceModeButtonMapsCompleted" },
                        new NameValuePair { Name = "Exception Message", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                // Raised with the non-null error and the CannotContactServer code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        //----- ResetToDefaultDeviceModeButtonMaps

        public void ResetToDefaultDeviceModeButtonMapsAsync(
            ObservableCollection<Calbelia.Harmony.Web.Data.Web.ButtonMapId> buttonMapIds,
            Action<ResponseData> callback,
            object userState)
        {
            // Attached before the button map ids are converted.
            ButtonMappingManagerClient.ResetToDefaultDeviceModeButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_ResetToDefaultDeviceModeButtonMapsCompleted);
            // The whole id collection is converted in one call and passed to the service unchanged
            // in order.
            var deviceIds2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.ButtonMapId>,
                    ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId>>(buttonMapIds);
            // The call is started directly after conversion.
            ButtonMappingManagerClient.ResetToDefaultDeviceModeButtonMapsAsync(deviceIds2, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for ResetToDefaultDeviceModeButtonMaps. It sets the sync flag before calling
        /// back, the reverse of the UpdateDeviceModeButtonMaps completion.
        /// </summary>
        public void ButtonMappingManagerClient_ResetToDefaultDeviceModeButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached first, before the hard casts.
            ButtonMappingManagerClient.ResetToDefaultDeviceModeButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_ResetToDefaultDeviceModeButtonMapsCompleted);
            // A hard cast, so a user state of another type throws here.
            HarmonyWebUserState state = (HarmonyWebUserState)e.UserState;
            // Also a hard cast, so a wrong delegate type throws InvalidCastException.
            Action<ResponseData> callback = (Action<ResponseData>)(state.Callback);
            // As with UpdateDeviceModeButtonMaps, cancellation without an error goes to the
            // callback.
            if (e.Error == null)
            {
                // Set before the callback, so the flag is already set when the caller is notified.
                Web.Data.Web.Account.SetAccountSyncRequired(true);
                // Cancelled may be true here, as only Error is checked.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Reached only with a non-null error.
                ClientSideLogger.Log(TargetOperation.RestoreMapToDefault, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:ResetToDefaultDeviceModeButtonMapsCompleted" },
                        new NameValuePair { Name = "Exception Message", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                // Raised with that error and the CannotContactServer code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ------ GetRootDeviceModeButtonMap

        public void GetRootDeviceModeButtonMapAsync(Web.Data.Web.RemoteId remoteId,
            Action<ObservableCollection<AbstractButton>, ResponseData> callback,
            object userState)
        {
            // Converted before Subscribe and before logging. The result is used only in the
            // service call.
            var remoteId2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.RemoteId,
                    Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId>(remoteId);
            // Uses the persistent handler attached in Subscribe, so no per-call handler is added
            // here.
            Subscribe();
           // A failure while logging, for example a null remoteId.Value, is logged and swallowed.
           // The service call below is still made.
           try
            {
                // Logs the raw remote id value as PII with a fixed comment naming the operation.
                ClientSideLogger.Log(TargetOperation.GetRemoteMap, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:GetRootDeviceModeButtonMap" },
                        new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString() , IsPiiData=true});
                // Inside the try after the log, so a throw while logging skips this reset while
                // the call still goes out.
                AccessTimer.Reset();
            }
            catch (Exception e)
            {
                // The catch logs under SubType.ServiceEnd with only the exception message.
                ClientSideLogger.Log(TargetOperation.GetRemoteMap, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceEnd,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:GetRootDeviceModeButtonMap;Log" },
                        new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // Placed outside the try, so the call is made whether or not logging succeeded.
            ButtonMappingManagerClient.GetRootDeviceModeButtonMapAsync(remoteId2, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// This handler stays subscribed, as attached in Subscribe, so it does not detach itself.
        /// </summary>
        protected void ButtonMappingManagerClient_GetRootDeviceModeButtonMapCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.GetRootDeviceModeButtonMapCompletedEventArgs e)
        {
            // The as-cast gives null for a user state of another type.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The stored delegate must take a button collection and ResponseData.
            Action<ObservableCollection<AbstractButton>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<AbstractButton>, ResponseData>;

            // Success requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Stays null if the service returned no map.
                ObservableCollection<AbstractButton> abstractButtons = null;
                // The Buttons property is read only after this null check.
                if (null != e.Result)
                {
                    // Only the Buttons of the returned map are passed on; the rest of the root map
                    // is not.
                    abstractButtons = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButton>,
                        ObservableCollection<AbstractButton>>(e.Result.Buttons);

                }
                // Called with the converted buttons, or null, and the caller's userState.
                callback(abstractButtons, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // The comment pair names this completion so the entry can be traced.
                ClientSideLogger.Log(TargetOperation.GetRemoteMap, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:GetRootDeviceModeButtonMapCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The pending callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        //---- UpdateUserModeMapping
        public void UpdateUserModeMappingAsync(Calbelia.Harmony.Web.Data.Web.AccountId accountId,
            Dictionary<ButtonMapType, DeviceId> buttonMaptypes,
            bool deleteModeMapping,
            Action<ResponseData> callback,
            object userState)
        {
            // Attached before the mapping dictionary and account id are converted.
            ButtonMappingManagerClient.UpdateUserModeMappingCompleted +=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.UpdateUserModeMappingCompletedEventArgs>(ButtonMappingManagerClient_UpdateUserModeMappingCompleted);
            // The dictionary is converted in one call, covering both its ButtonMapType keys and
            // its DeviceId values.
            var deviceIds2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Dictionary<ButtonMapType, DeviceId>,
                    Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>>(buttonMaptypes);

            // Converted after the dictionary, right before the reset.
            var accountId2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.AccountId,
                HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);
            // No request log entry is written for this operation.
            AccessTimer.Reset();
            // deleteModeMapping is passed through unchanged to the service.
            ButtonMappingManagerClient.UpdateUserModeMappingAsync(accountId2, deviceIds2, deleteModeMapping, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for UpdateUserModeMapping. It is the only handler here that skips the
        /// callback on a successful but null result.
        /// </summary>
        private void ButtonMappingManagerClient_UpdateUserModeMappingCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.UpdateUserModeMappingCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.UpdateUserModeMappingCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.UpdateUserModeMappingCompletedEventArgs>(ButtonMappingManagerClient_UpdateUserModeMappingCompleted);
            // The as-cast gives null if the user state is not a HarmonyWebUserState.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the Action<ResponseData> stored by the request.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;

            // Success requires no error and no cancellation. The sync flag is set even when the
            // result is null.
            if (null == e.Error && !e.Cancelled)
            {
                Web.Data.Web.Account.SetAccountSyncRequired(true);
                // The callback runs only when a result came back. A null result on success leaves
                // the caller without a callback.
                if (null != e.Result)
                {
                    // The callback runs before the conversion below, so an exception thrown by
                    // that conversion comes after the caller was notified.
                    callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                    // The converted mapping infos are not stored or passed on; only the
                    // ResponseData reaches the callback.
                    Web.Data.Web.ConversionHelper.Convert<
                    ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>,
                    ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>>(e.Result);
                }

            }
            else
            {
                // The entry carries the comment naming this completion and the error or
                // cancellation text.
                ClientSideLogger.Log(TargetOperation.UpdateUserMode, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:UpdateUserModeMappingCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The caller gets this exception and no callback.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ------ GetDeviceModeButtonMaps

        public void GetDeviceModeButtonMapsAsync(ObservableCollection<Web.Data.Web.DeviceId> deviceIds,
            Action<Dictionary<Web.Data.Web.DeviceId, Web.Data.Web.ButtonMap>, ResponseData> callback,
            object userState)
        {
            // Converted before the handler is attached and before logging. A null deviceIds is
            // passed to ConversionHelper as is.
            var deviceIds2 = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.DeviceId>,
                    ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>>(deviceIds);
            // Attached after conversion, so a conversion that throws leaves no handler.
            ButtonMappingManagerClient.GetDeviceModeButtonMapsCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetDeviceModeButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_GetDeviceModeButtonMapsCompleted);
            // Only logging and the timer reset are inside the try. Conversion and the call are
            // outside it.
            try
            {
                // One log pair is written per device. A null list or a null Value throws here, and
                // that is caught below so the service call still goes out.
                var sParms = deviceIds.Select((device) => { return new NameValuePair { Name = "DeviceId", Value = device.Value.ToString(), IsPiiData = true }; }).ToArray();
                // The array holds one "DeviceId" pair per device. For example, three devices give
                // three pairs in one entry.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart, sParms);
                // If building the log pairs throws, this reset is skipped, yet the call below
                // still runs.
                AccessTimer.Reset();
            }
            catch (Exception e)
            {
                // Logged under SubType.ServiceEnd with a comment marking it as a logging failure.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceEnd,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:GetDeviceModeButtonMaps;Log" },
                        new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // Runs after the try/catch, so the request is sent even when logging failed.
            ButtonMappingManagerClient.GetDeviceModeButtonMapsAsync(deviceIds2, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetDeviceModeButtonMaps. It converts the keyed result and calls back, or
        /// raises on failure.
        /// </summary>
        protected void ButtonMappingManagerClient_GetDeviceModeButtonMapsCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.GetDeviceModeButtonMapsCompletedEventArgs e)
        {
            // Detached before anything else.
            ButtonMappingManagerClient.GetDeviceModeButtonMapsCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetDeviceModeButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_GetDeviceModeButtonMapsCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The stored delegate must take the DeviceId-to-ButtonMap dictionary and ResponseData.
            Action<Dictionary<Web.Data.Web.DeviceId, Web.Data.Web.ButtonMap>, ResponseData> callback
                = state.Callback as Action<Dictionary<Web.Data.Web.DeviceId, Web.Data.Web.ButtonMap>, ResponseData>;

            // Both no error and no cancellation are required.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless the service returned a dictionary.
                Dictionary<Web.Data.Web.DeviceId, Web.Data.Web.ButtonMap> buttonMaps = null;
                // Conversion is skipped for a null result.
                if (null != e.Result)
                {
                    // The result is a dictionary keyed by device id. Keys and values are converted
                    // together.
                    buttonMaps = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Dictionary<HarmonyPlatform.UserButtonMappingManager.DeviceId, HarmonyPlatform.UserButtonMappingManager.ButtonMap>,
                        Dictionary<Web.Data.Web.DeviceId, Web.Data.Web.ButtonMap>>(e.Result);

                }
                // Gets the converted dictionary, or null, plus the caller's userState.
                callback(buttonMaps, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // The comment pair names this completion in the log.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:GetDeviceModeButtonMapsCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        // ---- SaveSequence


        public void SaveSequenceAsync(
            Calbelia.Harmony.Web.Data.Web.AccountId accountId,
            Calbelia.Harmony.Web.Data.Web.ButtonMapId buttonMapId,
            Calbelia.Harmony.Web.Data.Web.Sequence sequence,
            Action<Calbelia.Harmony.Web.Data.Web.Sequence, ResponseData> callback,
            object userState
        )
        {
            // Attached before any of the three arguments is converted.
            ButtonMappingManagerClient.SaveSequenceCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.SaveSequenceCompletedEventArgs>(ButtonMappingManagerClient_SaveSequenceCompleted);

            // Converted with ConversionHelper. The result may be null, which the log line below
            // allows for.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId serviceAccountId =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // Also converted with ConversionHelper and may be null, as logged below.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId serviceButtonMapId =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.ButtonMapId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId>(buttonMapId);

            // The sequence goes through a dedicated converter rather than ConversionHelper. The
            // completion converts the returned sequence back with ConversionHelper.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence serviceSequence =
                Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager.SequenceToUBMSequence.Convert(sequence);

            // Reset before the log entry and the call.
            AccessTimer.Reset();
            // A null converted id is logged as "null" rather than throwing.
            ClientSideLogger.Log(TargetOperation.SaveSequence, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                new NameValuePair { Name = "serviceAccountId", Value = serviceAccountId != null ? serviceAccountId.Value.ToString() : "null", IsPiiData = true },
                                new NameValuePair { Name = "serviceButtonMapId", Value = serviceButtonMapId != null ? serviceButtonMapId.Value.ToString() : "null", IsPiiData = true }
                                );
            // The three converted values go to the service with the wrapped callback.
            ButtonMappingManagerClient.SaveSequenceAsync(
                serviceAccountId,
                serviceButtonMapId,
                serviceSequence,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for SaveSequence. It hands the caller the sequence converted back from the
        /// service.
        /// </summary>
        protected void ButtonMappingManagerClient_SaveSequenceCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.SaveSequenceCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.SaveSequenceCompleted -=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.SaveSequenceCompletedEventArgs>(ButtonMappingManagerClient_SaveSequenceCompleted);
            // The as-cast gives null for a user state of another type.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type stored by SaveSequenceAsync.
            Action<Calbelia.Harmony.Web.Data.Web.Sequence, ResponseData> callback
                = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.Sequence, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Logged before the result is checked, so it appears even for a null result.
                ClientSideLogger.Log(TargetOperation.SaveSequence, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                new NameValuePair { Name = "Message", Value = "SaveSequence Completed Successfully" });
                // Stays null when the service returns no sequence.
                Calbelia.Harmony.Web.Data.Web.Sequence sequence = null;

                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The service Sequence is mapped to the client Sequence with ConversionHelper.
                    sequence = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence,
                        Calbelia.Harmony.Web.Data.Web.Sequence>(e.Result);
                }
                // The callback receives the sequence returned by the service, not the one passed
                // in.
                callback(sequence, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error message or the cancellation text.
                ClientSideLogger.Log(TargetOperation.SaveSequence, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        //------ DeleteSequence

        public void DeleteSequenceAsync(
            Calbelia.Harmony.Web.Data.Web.AccountId accountId,
            Calbelia.Harmony.Web.Data.Web.ButtonMapId buttonMapId,
            long sequenceId,
            Action<ResponseData> callback,
            object userState
        )
        {
            // Attached before the ids are converted.
            ButtonMappingManagerClient.DeleteSequenceCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.DeleteSequenceCompletedEventArgs>(ButtonMappingManagerClient_DeleteSequenceCompleted);

            // May be null after conversion, and the log line allows for that.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId serviceAccountId =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // Same null allowance as the account id.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId serviceButtonMapId =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.ButtonMapId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId>(buttonMapId);

            // The same ids as in SaveSequence are logged here, but without the IsPiiData mark.
            ClientSideLogger.Log(TargetOperation.DeleteSequence, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                new NameValuePair { Name = "serviceAccountId", Value = serviceAccountId != null ? serviceAccountId.Value.ToString() : "null" },
                                new NameValuePair { Name = "serviceButtonMapId", Value = serviceButtonMapId != null ? serviceButtonMapId.Value.ToString() : "null" }
                                );
            // Reset after the log entry here, the reverse of SaveSequenceAsync's order.
            AccessTimer.Reset();
            // The sequence id is a plain long and is sent unconverted.
            ButtonMappingManagerClient.DeleteSequenceAsync(
                serviceAccountId,
                serviceButtonMapId,
                sequenceId,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for DeleteSequence. It logs success and calls back, or logs and raises.
        /// </summary>
        protected void ButtonMappingManagerClient_DeleteSequenceCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.DeleteSequenceCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.DeleteSequenceCompleted -=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.DeleteSequenceCompletedEventArgs>(ButtonMappingManagerClient_DeleteSequenceCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the Action<ResponseData> the request stored.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // The success entry is written before the callback.
                ClientSideLogger.Log(TargetOperation.DeleteSequence, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                new NameValuePair { Name = "Message", Value = "DeleteSequence Completed Successfully" });
                // No result data, only ResponseData.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.DeleteSequence, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ------ CreateButtonMaps
        public void CreateButtonMapsAsync(
            ObservableCollection<Web.Data.Web.AbstractId> deviceIds,
            ObservableCollection<Web.Data.Web.AbstractId> activityIds,
            long remoteSkinId,
            Web.Data.Web.AccountId accountId,
            long surfaceId,
            Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback,
            object userState
        )
        {
            // Attached first, before the account id and lists are converted.
            ButtonMappingManagerClient.CreateButtonMapsCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.CreateButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_CreateButtonMapsCompleted);

            // Converted before the id lists, unlike the other list-based requests here.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId2 =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // Empty by default, so missing device ids become an empty list.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();
            // Empty by default for activities.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();

            // Conversion and logging only for a non-empty list.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // The foreach casts each element to DeviceId.
                foreach (Web.Data.Web.DeviceId deviceId in deviceIds)
                {
                    // Converted in input order.
                    deviceIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.DeviceId,
                        HarmonyPlatform.UserButtonMappingManager.DeviceId>(deviceId));
                }
                // Builds log text only.
                var sb = new StringBuilder();
                // A null Value throws NullReferenceException while the log string is built.
                deviceIds.ToList<Web.Data.Web.AbstractId>().ForEach(d => sb.Append(d.Value.ToString() + ","));
                // Logs the device ids together with the skin id.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true }, new NameValuePair { Name = "skinID", Value = remoteSkinId.ToString() });
            }

            // Handled on its own, like the device ids.
            if (null != activityIds && activityIds.Count > 0)
            {
                // The foreach casts each element to ActivityId.
                foreach (Web.Data.Web.ActivityId activityId in activityIds)
                {
                    // Converted in input order.
                    activityIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.ActivityId,
                        HarmonyPlatform.UserButtonMappingManager.ActivityId>(activityId));
                }
                // A separate builder for the activity text.
                var sb = new StringBuilder();
                // Same comma-terminated format. For example, ids 4 and 6 give "4,6,".
                activityIds.ToList<Web.Data.Web.AbstractId>().ForEach(a => sb.Append(a.Value.ToString() + ","));
            // Second entry, also paired with the skin id.
            ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "activityIds", Value = sb.ToString(), IsPiiData = true }, new NameValuePair { Name = "skinID", Value = remoteSkinId.ToString() });
            }
            // Reset right before the call.
            AccessTimer.Reset();
            // Here surfaceId is a plain long passed through as is, unlike GetButtonMapsAsync,
            // which takes a SurfaceId object.
            ButtonMappingManagerClient.CreateButtonMapsAsync(
                deviceIds2,
                activityIds2,
                remoteSkinId,
                accountId2,
                surfaceId,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for CreateButtonMaps. It converts the created maps and calls back, or raises
        /// on failure.
        /// </summary>
        protected void ButtonMappingManagerClient_CreateButtonMapsCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.CreateButtonMapsCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.CreateButtonMapsCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.CreateButtonMapsCompletedEventArgs>(ButtonMappingManagerClient_CreateButtonMapsCompleted); 
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type stored by CreateButtonMapsAsync.
            Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<AbstractButtonMap>, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless maps came back.
                ObservableCollection<AbstractButtonMap> buttonMaps = null;

                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The whole service collection is mapped to client AbstractButtonMap objects.
                    buttonMaps = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>,
                        ObservableCollection<AbstractButtonMap>>(e.Result);
                }
                // No success log entry is written by this handler before calling back.
                callback(buttonMaps, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logged under a create-or-restore operation, distinct from the request's entries.
                ClientSideLogger.Log(TargetOperation.ProcessMappingCreateOrRestore, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        //----- GetImageStoreInfo

        public void GetImageStoreInfoAsync(
            Action<Web.Data.Web.ImageStoreInfo, ResponseData> callback
        )
        {
            // Forwards with a null userState.
            GetImageStoreInfoAsync(callback, null);
        }

        /// <summary>
        /// Requests image store information. It takes no arguments besides the callback and state.
        /// </summary>
        public void GetImageStoreInfoAsync(
            Action<Web.Data.Web.ImageStoreInfo, ResponseData> callback,
            object userState
        )
        {
            // Attached before the reset and the call.
            ButtonMappingManagerClient.GetImageStoreInfoCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetImageStoreInfoCompletedEventArgs>(ButtonMappingManagerClient_GetImageStoreInfoCompleted);
            // No request log entry is written for this operation.
            AccessTimer.Reset();
            // Only the wrapped callback and state are sent.
            ButtonMappingManagerClient.GetImageStoreInfoAsync(
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetImageStoreInfo. It converts the single result object and calls back.
        /// </summary>
        protected void ButtonMappingManagerClient_GetImageStoreInfoCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.GetImageStoreInfoCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.GetImageStoreInfoCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetImageStoreInfoCompletedEventArgs>(ButtonMappingManagerClient_GetImageStoreInfoCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type the request stored.
            Action<Calbelia.Harmony.Web.Data.Web.ImageStoreInfo, ResponseData> callback
                = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.ImageStoreInfo, ResponseData>;

            // Unlike most handlers here, there is no null check on e.Result. Whatever the service
            // returned goes straight into ConversionHelper.
            if (null == e.Error && !e.Cancelled)
            {
                // The result is converted only on the success path; on a failure reading it would throw.
                Web.Data.Web.ImageStoreInfo imageStoreInfo = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<
                        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo,
                        Calbelia.Harmony.Web.Data.Web.ImageStoreInfo>(e.Result);
                // Called with the converted info and the caller's userState.
                callback(imageStoreInfo, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // The comment pair names this completion.
                ClientSideLogger.Log(TargetOperation.GetImageStoreInformation, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:GetImageStoreInfoCompleted" },
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        // --------- GetActivityUserModeMappingByAccountId

        public void GetActivityUserModeMappingByAccountIdAsync(Web.Data.Web.AccountId accountId,
            Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo>, ResponseData> callback,
            object userState
        )
        {
            // Attached before logging, so the handler is already attached when the log line below
            // runs.
            ButtonMappingManagerClient.GetActivityUserModeMappingByAccountIdCompleted +=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetActivityUserModeMappingByAccountIdCompletedEventArgs>(ButtonMappingManagerClient_GetActivityUserModeMappingByAccountIdCompleted);
            // accountId and its Value must be non-null, or this log line throws before the call is
            // started.
            ClientSideLogger.Log(TargetOperation.GetActivityUserMap, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                
                        new NameValuePair { Name = "accountId", Value = accountId.Value.ToString() , IsPiiData=true});
            // Converted after logging, just before the reset.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId1 =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);
            // Reset right before the call.
            AccessTimer.Reset();
            // Sends only the converted account id and the wrapped callback.
            ButtonMappingManagerClient.GetActivityUserModeMappingByAccountIdAsync(accountId1, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetActivityUserModeMappingByAccountId. It converts the returned mapping
        /// list and calls back.
        /// </summary>
        private void ButtonMappingManagerClient_GetActivityUserModeMappingByAccountIdCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.GetActivityUserModeMappingByAccountIdCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.GetActivityUserModeMappingByAccountIdCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetActivityUserModeMappingByAccountIdCompletedEventArgs>(ButtonMappingManagerClient_GetActivityUserModeMappingByAccountIdCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type the request stored.
            Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo>, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless mappings came back.
                ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo> modeMappingInfos = null;
                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The service mapping infos are mapped to the client
                    // UserActivityModeMappingInfo type.
                    modeMappingInfos = Web.Data.Web.ConversionHelper.Convert<
                    ObservableCollection<Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo>,
                    ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo>>(e.Result);
                }
                // Gets the converted list, or null, and the caller's userState.
                callback(modeMappingInfos, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.GetActivityUserMap, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // --------- SaveUserActivityModeMappings

        public void SaveUserActivityModeMappingsAsync(
            Web.Data.Web.AccountId accountId,
            ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos,
            Action<ResponseData> callback,
            object userState
        )
        {
            // Attached before logging and conversion.
            ButtonMappingManagerClient.SaveUserActivityModeMappingsCompleted +=
                new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_SaveUserActivityModeMappingsCompleted);
            // Reads accountId.Value directly, so a null account id or Value throws here, before
            // the call starts.
            ClientSideLogger.Log(TargetOperation.SaveActivityUserMap, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                
                        new NameValuePair { Name = "accountId", Value = accountId.Value.ToString() , IsPiiData = true});
            // Converted after the log line.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId1 =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // The whole mapping collection is converted in one call.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos2 =
                Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserActivityModeMappingInfo>,
                    ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo>>(modeMapInfos);

            // Reset right before the call.
            AccessTimer.Reset();
            // Sends the converted account id and mappings with the wrapped callback.
            ButtonMappingManagerClient.SaveUserActivityModeMappingsAsync(accountId1, modeMapInfos2,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for SaveUserActivityModeMappings. It calls back with ResponseData only and
        /// does not set the sync flag.
        /// </summary>
        private void ButtonMappingManagerClient_SaveUserActivityModeMappingsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.SaveUserActivityModeMappingsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_SaveUserActivityModeMappingsCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the Action<ResponseData> stored by the request.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // No result data is returned by this save.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.SaveActivityUserMap, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        //---- GetRootButtonMapForSurface
        public void GetRootButtonMapForSurfaceAsync(
            Web.Data.Web.AccountId accountId,
            long remoteSkinId,
            Web.Data.Web.SurfaceId surfaceId,
            Action<Web.Data.Web.RootButtonMap, ResponseData> callback,
            object userState
        )
        {
            // Attached before the log values are built.
            ButtonMappingManagerClient.GetRootButtonMapForSurfaceCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetRootButtonMapForSurfaceCompletedEventArgs>(ButtonMappingManagerClient_GetRootButtonMapForSurfaceCompleted);
            // Both log values fall back to an empty string for null input, so this method does not
            // throw while logging.
            var accountIdValue = accountId != null ? (accountId.Value != null ? accountId.Value.ToString() : "" ): "";
            // Logs surfaceId's own ToString(), not its Value, so the text depends on how SurfaceId
            // formats itself.
            var surfaceIdValue = surfaceId != null ? surfaceId.ToString() : "";
            // One entry holds the account id (as PII), the skin id and the surface text.
            ClientSideLogger.Log(TargetOperation.GetSurfaceMap, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                new NameValuePair { Name = "accountId", Value = accountIdValue, IsPiiData = true }, new NameValuePair { Name = "remoteSkinId", Value = remoteSkinId.ToString() }, new NameValuePair{ Name="surfaceId", Value= surfaceIdValue});
            // Converted after logging. A null account id is handed to ConversionHelper as is.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId2 =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);
            // The SurfaceId object is converted here, while GetButtonMapsAsync sends its Value as
            // a long.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId2 =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.SurfaceId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId>(surfaceId);
            // Reset right before the call.
            AccessTimer.Reset();
            // The skin id goes through as the raw long.
            ButtonMappingManagerClient.GetRootButtonMapForSurfaceAsync(accountId2, remoteSkinId, surfaceId2,
                                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetRootButtonMapForSurface. It converts the single returned map and calls
        /// back.
        /// </summary>
        private void ButtonMappingManagerClient_GetRootButtonMapForSurfaceCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.GetRootButtonMapForSurfaceCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.GetRootButtonMapForSurfaceCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetRootButtonMapForSurfaceCompletedEventArgs>(ButtonMappingManagerClient_GetRootButtonMapForSurfaceCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type the request stored.
            Action<Web.Data.Web.RootButtonMap, ResponseData> callback
                = state.Callback as Action<Web.Data.Web.RootButtonMap, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless a map came back.
                Web.Data.Web.RootButtonMap buttonMap = null;
                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The service returns an AbstractButtonMap, which is converted to the client
                    // RootButtonMap.
                    buttonMap = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap,
                        Calbelia.Harmony.Web.Data.Web.RootButtonMap>(e.Result);
                }
                // Gets the converted root map, or null, and the caller's userState.
                callback(buttonMap, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.GetSurfaceMap, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                    
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        // ------ GetNamedActivityTypes

        public void GetNamedActivityTypesAsync(
            long remoteSkinId,
            Action<ObservableCollection<Web.Data.Web.ActivityType>, ResponseData> callback,
            object userState
        )
        {
            // Attached before the log entry and the call.
            ButtonMappingManagerClient.GetNamedActivityTypesCompleted += new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetNamedActivityTypesCompletedEventArgs>(ButtonMappingManagerClient_GetNamedActivityTypesCompleted);
            // Logs only the skin id, which is not marked as PII.
            ClientSideLogger.Log(TargetOperation.GetNamedActivityList, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                new NameValuePair { Name = "remoteSkinId", Value = remoteSkinId.ToString() });
            // Reset right before the call.
            AccessTimer.Reset();
            // The skin id is sent as the raw long.
            ButtonMappingManagerClient.GetNamedActivityTypesAsync(
                remoteSkinId,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetNamedActivityTypes. It converts the returned activity types and calls
        /// back.
        /// </summary>
        private void ButtonMappingManagerClient_GetNamedActivityTypesCompleted(object sender,
            HarmonyPlatform.UserButtonMappingManager.GetNamedActivityTypesCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.GetNamedActivityTypesCompleted -= new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetNamedActivityTypesCompletedEventArgs>(ButtonMappingManagerClient_GetNamedActivityTypesCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type the request stored.
            Action<ObservableCollection<Web.Data.Web.ActivityType>, ResponseData> callback
                = state.Callback as Action<ObservableCollection<Web.Data.Web.ActivityType>, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless types came back.
                ObservableCollection<Web.Data.Web.ActivityType> activityTypes = null;
                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The service ActivityType collection is mapped to the client type in one
                    // call.
                    activityTypes = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.UserButtonMappingManager.ActivityType>,
                        ObservableCollection<Web.Data.Web.ActivityType>>(e.Result);
                }
                // Gets the converted list, or null, with the caller's userState.
                callback(activityTypes, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.GetNamedActivityList, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // ----- Delete TaughtCommand

        public void DeleteTaughtCommandButtonMapsAsync(ObservableCollection<Web.Data.Web.AbstractId> deviceIds,
            ObservableCollection<Web.Data.Web.AbstractId> activityIds,
            ObservableCollection<string> taughtCommandNames,
            Action<ResponseData> callback,
            object userState)
        {
            // Attached first, before the ids are converted.
            ButtonMappingManagerClient.DeleteTaughtCommandButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_DeleteTaughtCommandButtonMapsCompleted);
            // Empty by default, so missing device ids become an empty list.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();
            // Empty by default for activities.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.AbstractId>();
           
            // Conversion and logging only for a non-empty list.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // The foreach casts each element to DeviceId.
                foreach (Web.Data.Web.DeviceId deviceId in deviceIds)
                {
                    // Converted in input order.
                    deviceIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.DeviceId,
                        HarmonyPlatform.UserButtonMappingManager.DeviceId>(deviceId));
                }
                // Builds log text only.
                var sb = new StringBuilder();
                // Comma-terminated. For example, ids 10 and 11 give "10,11,".
                deviceIds.ToList<Web.Data.Web.AbstractId>().ForEach(d => sb.Append(d.Value.ToString() + ","));
                // Written only for a non-empty device list.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true });
            }

            // Checked on its own, like the device ids.
            if (null != activityIds && activityIds.Count > 0)
            {
                // The foreach casts each element to ActivityId.
                foreach (Web.Data.Web.ActivityId activityId in activityIds)
                {
                    // Converted in input order.
                    activityIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.ActivityId,
                        HarmonyPlatform.UserButtonMappingManager.ActivityId>(activityId));
                }
                // A separate builder for the activity text.
                var sb = new StringBuilder();
                // Same comma-terminated format.
                activityIds.ToList<Web.Data.Web.AbstractId>().ForEach(a => sb.Append(a.Value.ToString() + ","));
                // Second entry, only for a non-empty activity list.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "activityIds", Value = sb.ToString(), IsPiiData = true });
            }

            // Reset right before the call.
            AccessTimer.Reset();
            // The taught command names are passed through unconverted and are not logged.
            ButtonMappingManagerClient.DeleteTaughtCommandButtonMapsAsync(
                deviceIds2,
                activityIds2,
                taughtCommandNames,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for DeleteTaughtCommandButtonMaps. It calls back with ResponseData only, or
        /// raises on failure.
        /// </summary>
        protected void ButtonMappingManagerClient_DeleteTaughtCommandButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.DeleteTaughtCommandButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_DeleteTaughtCommandButtonMapsCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the Action<ResponseData> the request stored.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;
           
            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // No result data, only ResponseData.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Uses the same operation as the DeleteButtonMaps failure entry.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesImageMapsResponse, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        /// <summary>
        /// Here the device ids are typed as DeviceId, so no cast is needed. Taught commands are
        /// identified by id rather than by name.
        /// </summary>
        public void DeleteTaughtDeviceModeCommandButtonMapsAsync(ObservableCollection<Web.Data.Web.DeviceId> deviceIds,
                ObservableCollection<long> taughtCommandIds,
                Action<ResponseData> callback,
                object userState)
        {
            // Attached before the device ids are converted.
            ButtonMappingManagerClient.DeleteTaughtDeviceModeCommandButtonMapsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_DeleteTaughtDeviceModeCommandButtonMapsCompleted);
            // Empty by default, so missing device ids become an empty list.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds2 = new ObservableCollection<HarmonyPlatform.UserButtonMappingManager.DeviceId>();

            // Conversion and logging only for a non-empty list.
            if (null != deviceIds && deviceIds.Count > 0)
            {
                // Converted one by one from DeviceId to the service DeviceId.
                foreach (Web.Data.Web.DeviceId deviceId in deviceIds)
                {
                    // Added in input order.
                    deviceIds2.Add(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Web.Data.Web.DeviceId,
                        HarmonyPlatform.UserButtonMappingManager.DeviceId>(deviceId));
                }
                // Builds log text only.
                var sb = new StringBuilder();
                // Comma-terminated. For example, ids 5 and 7 give "5,7,".
                deviceIds.ToList<Web.Data.Web.DeviceId>().ForEach(d => sb.Append(d.Value.ToString() + ","));
                // Written only for a non-empty device list.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesRequest, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                                    new NameValuePair { Name = "deviceIds", Value = sb.ToString(), IsPiiData = true });
            }
            // Reset right before the call.
            AccessTimer.Reset();
            // The taught command ids go through unconverted and are not logged.
            ButtonMappingManagerClient.DeleteTaughtDeviceModeCommandButtonMapsAsync(
                deviceIds2,
                taughtCommandIds,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for DeleteTaughtDeviceModeCommandButtonMaps. It follows the same pattern as
        /// the name-based delete.
        /// </summary>
        protected void ButtonMappingManagerClient_DeleteTaughtDeviceModeCommandButtonMapsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.DeleteTaughtDeviceModeCommandButtonMapsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_DeleteTaughtDeviceModeCommandButtonMapsCompleted);
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the Action<ResponseData> the request stored.
            Action<ResponseData> callback
                = state.Callback as Action<ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // No result data, only ResponseData.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Logs the error or cancellation text under the same operation as the other
                // deletes.
                ClientSideLogger.Log(TargetOperation.ProcessMappingPucDevicesImageMapsResponse, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        // ---- RegenerateButtonMaps
        public void RegenerateButtonMapsAsync(
            Web.Data.Web.RegenerateButtonMapsRequest request,
            Action<Web.Data.Web.RegenerateButtonMapsResponse, ResponseData> callback,
            object userState
        )
        {
            // Attached as a method group. The -= in the completion removes the same handler,
            // because delegates to the same method and target compare equal.
            ButtonMappingManagerClient.RegenerateButtonMapsCompleted += OnRegenerateButtonMapsCompleted;
            
            // The whole request object is converted to the service request type in one call.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request2 = 
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.RegenerateButtonMapsRequest,
                    Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest>(request);

            // No access-timer reset and no request log entry for this call.
            ButtonMappingManagerClient.RegenerateButtonMapsAsync(request2, new HarmonyWebUserState(userState, callback));
        }


        /// <summary>
        /// Completion for RegenerateButtonMaps. It converts the response object and calls back, or
        /// raises on failure.
        /// </summary>
        private void OnRegenerateButtonMapsCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsCompletedEventArgs e)
        {
            // Removes the same method-group handler that RegenerateButtonMapsAsync attached.
            ButtonMappingManagerClient.RegenerateButtonMapsCompleted -= OnRegenerateButtonMapsCompleted;
            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type the request stored.
            Action<Web.Data.Web.RegenerateButtonMapsResponse, ResponseData> callback
                = state.Callback as Action<Web.Data.Web.RegenerateButtonMapsResponse, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {

                // Null unless a response came back.
                Web.Data.Web.RegenerateButtonMapsResponse response = null;
                // Conversion and the success log only for a non-null result.
                if (null != e.Result)
                {
                    // The service response is mapped to the client RegenerateButtonMapsResponse.
                    response = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse,
                        Calbelia.Harmony.Web.Data.Web.RegenerateButtonMapsResponse>(e.Result);


                    // Written only after a successful conversion.
                    ClientSideLogger.Log(TargetOperation.RegenerateButtonMaps, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                                    new NameValuePair { Name = "Message", Value = "RegenerateButtonMaps Completed Successfully" });

                }
                // Gets the converted response, or null, with the caller's userState.
                callback(response, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.RegenerateButtonMaps, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // The callback is not invoked on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // --- GetUserModeMappings

        public void GetUserModeMappingsAsync(
            long accountId,
            Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>, ResponseData> callback,
            object userState)
        {
            // Attached before the log entry and the call.
            ButtonMappingManagerClient.GetUserModeMappingsCompleted +=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetUserModeMappingsCompletedEventArgs>(
                    ButtonMappingManagerClient_GetUserModeMappingsCompleted);

            // The account id is already a long, so it is logged directly and cannot be null.
            ClientSideLogger.Log(TargetOperation.GetAllUserModeMaps, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                
                        new NameValuePair { Name = "accountId", Value = accountId.ToString(), IsPiiData = true });
            // Reset right before the call.
            AccessTimer.Reset();
            // The long account id is sent without any conversion.
            ButtonMappingManagerClient.GetUserModeMappingsAsync(accountId, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for GetUserModeMappings. It converts the returned mapping list and calls
        /// back.
        /// </summary>
        private void ButtonMappingManagerClient_GetUserModeMappingsCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.GetUserModeMappingsCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.GetUserModeMappingsCompleted -=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.GetUserModeMappingsCompletedEventArgs>(
                    ButtonMappingManagerClient_GetUserModeMappingsCompleted);

            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type GetUserModeMappingsAsync stored.
            var callback = state.Callback as Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless mappings came back.
                ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo> modeMappings = null;
                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The service UserModeMappingInfo collection is mapped to the client type.
                    modeMappings = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<
                           ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>,
                           ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>>(e.Result);
                }

                // Gets the converted list, or null, with the caller's userState.
                callback(modeMappings, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.GetAllUserModeMaps, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }

        // --------- SaveUserModeMappings

        public void SaveUserModeMappingsAsync(
            Web.Data.Web.AccountId accountId,
            ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos,
            Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>, ResponseData> callback,
            object userState)
        {
            // Attached before logging and conversion.
            ButtonMappingManagerClient.SaveUserModeMappingsCompleted +=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.SaveUserModeMappingsCompletedEventArgs>(
                    ButtonMappingManagerClient_SaveUserModeMappingsCompleted);

            // Reads accountId.Value directly, so a null account id or Value throws here, before
            // the call.
            ClientSideLogger.Log(TargetOperation.SaveUserModeMaps, UserEventType.ServiceCall, TargetType.Remote, SubType.ServiceStart,
                
                        new NameValuePair { Name = "accountId", Value = accountId.Value.ToString() , IsPiiData = true});

            // Converted after logging.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId1 =
                Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId,
                     Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId>(accountId);

            // The whole mapping collection is converted in one call.
            ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos2 =
                Web.Data.Web.ConversionHelper.Convert<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>,
                    ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>>(modeMapInfos);
            // Reset right before the call.
            AccessTimer.Reset();
            // Sends the converted account id and mappings with the wrapped callback.
            ButtonMappingManagerClient.SaveUserModeMappingsAsync(accountId1, modeMapInfos2,
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for SaveUserModeMappings. It converts the returned mappings and calls back,
        /// and sets no sync flag.
        /// </summary>
        private void ButtonMappingManagerClient_SaveUserModeMappingsCompleted(object sender, HarmonyPlatform.UserButtonMappingManager.SaveUserModeMappingsCompletedEventArgs e)
        {
            // Detached first.
            ButtonMappingManagerClient.SaveUserModeMappingsCompleted -=
                new EventHandler<HarmonyPlatform.UserButtonMappingManager.SaveUserModeMappingsCompletedEventArgs>(
                    ButtonMappingManagerClient_SaveUserModeMappingsCompleted);

            // The as-cast gives null for other user-state types.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // Must match the delegate type the request stored.
            var callback = state.Callback as Action<ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>, ResponseData>;

            // Requires no error and no cancellation.
            if (null == e.Error && !e.Cancelled)
            {
                // Null unless mappings came back.
                ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo> modeMappings = null;
                // Conversion only for a non-null result.
                if (null != e.Result)
                {
                    // The service mappings are mapped back to the client UserModeMappingInfo type.
                    modeMappings = Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<
                           ObservableCollection<HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>,
                           ObservableCollection<Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo>>(e.Result);

                }

                // The callback receives the mappings as returned by the service after the save.
                callback(modeMappings, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Logs the error or cancellation text.
                ClientSideLogger.Log(TargetOperation.SaveUserModeMaps, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "Service Exception", Value = (e.Error != null) ? e.Error.Message : "e.Cancelled was true" });
                // Raised instead of calling back.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }


        //-----Reset user mode Maps Async

        public void ResetUserModeMappingsAsync(long accountId,
            Action<ResponseData> callback,
            object userState)
        {
            // Attached directly before the call.
            ButtonMappingManagerClient.ResetUserModeMappingsCompleted += new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_ResetUserModeMappingsCompleted);
            // Starts the call with no request log entry. The account id goes to the service as a
            // plain long.
            ButtonMappingManagerClient.ResetUserModeMappingsAsync(accountId, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completion for ResetUserModeMappings. Like the other reset handlers, it uses hard casts
        /// and branches on Error alone.
        /// </summary>
        public void ButtonMappingManagerClient_ResetUserModeMappingsCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Detached before the hard casts, so a failing cast still leaves the handler removed.
            ButtonMappingManagerClient.ResetUserModeMappingsCompleted -= new EventHandler<AsyncCompletedEventArgs>(ButtonMappingManagerClient_ResetUserModeMappingsCompleted);
            // A hard cast, so a user state of another type throws here.
            HarmonyWebUserState state = (HarmonyWebUserState)e.UserState;
            // A hard cast, so a wrong delegate type throws InvalidCastException.
            Action<ResponseData> callback = (Action<ResponseData>)(state.Callback);
            // As with the other reset handlers, only Error is checked, so cancellation without an
            // error still reaches the callback.
            if (e.Error == null)
            {
                // Set before the callback, so the flag is already set when the caller is notified.
                Web.Data.Web.Account.SetAccountSyncRequired(true);
                // Cancelled may be true here, since only Error is checked.
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                // Reached only with a non-null error, so the message pair always holds that
                // error's message.
                ClientSideLogger.Log(TargetOperation.ResetUserModeMap, UserEventType.ServiceCall, TargetType.Remote, SubType.SilverlightException,
                        new NameValuePair { Name = "comment", Value = "UserButtonMappingManager:ResetUserModeMappingsCompleted" },
                        new NameValuePair { Name = "Exception Message", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
                // Raised with the non-null error and the CannotContactServer code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.CannotContactServer);
            }
        }
    }
}
