#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Ninject.Core;
using SD = Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager;
using Calbelia.Harmony.Web.Data.Access.Interfaces;

#endregion

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// This class acts as host communicator
    /// and exposes methods that calls the 
    /// proxy created by the system for calling the desire method on server
    /// </summary>
    public class WebGlobalDeviceManager : IWebGlobalDeviceManager
    {
        /// <summary>
        /// Client used to communicate with the global device manager web service
        /// </summary>
        [Inject]
        public IGlobalDeviceManagerClient GlobalDeviceManagerClient { get; set; }

        /// <summary>
        /// Timer to Check for Timeout
        /// </summary>
        [Inject]
        public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// Number of input-info requests awaiting completion
        /// </summary>
        private int pendingInputInfoRequests;


        #region IWebGlobalDeviceManager Members

        /// <summary>
        /// Get input information for the device version ids
        /// Input information provides us with the format (RGB / Coponent) and the hdmi flag.
        /// </summary>
        /// <param name="versionIds">version ids</param>
        /// <param name="callback">Callback to call method when done</param>
        /// <param name="userState">User State to get on callback</param>
        public void GetInputInfoAsync(ObservableCollection<GlobalDeviceVersionId> versionIds,
                                      Action<Dictionary<GlobalDeviceVersionId, InputInformation>, ResponseData>
                                          callback,
                                      object userState)
        {
            // Both the conversion and the string built below walk the same caller collection, so a
            // null versionIds fails here before any handler is attached or any request is sent.
            var ids = versionIds.Convert<ObservableCollection<GlobalDeviceVersionId>, ObservableCollection<SD.GlobalDeviceVersionId>>();
            // The handler is attached once while any request is pending and detached when the
            // last pending request completes, so overlapping requests share one subscription.
            if (pendingInputInfoRequests++ == 0)
                GlobalDeviceManagerClient.GetInputInfoCompleted +=
                   new EventHandler<SD.GetInputInfoCompletedEventArgs>(GlobalDeviceManagerClient_GetInputInfoCompleted);

            // The comma-joined ids, e.g. "12,34,", are built but never passed on or logged, so
            // changing this loop alters nothing the service sees.
            StringBuilder ids_str = new StringBuilder();
            foreach (GlobalDeviceVersionId id in versionIds)
            {
                ids_str.AppendFormat("{0},", id.VersionId.ToString());
            }

            // The shared timer is restarted before every service call so a timeout check measures
            // from the latest request, not the first.
            AccessTimer.Reset();
            // The caller's state and callback travel together inside HarmonyWebUserState; the
            // completed handler relies on this wrapper being the event's UserState.
            GlobalDeviceManagerClient.GetInputInfoAsync(ids, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Handles the GetInputInfoCompleted event of the GlobalDeviceManagerClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GetInputInfoCompletedEventArgs"/> instance containing the event data.</param>
        private void GlobalDeviceManagerClient_GetInputInfoCompleted(object sender, SD.GetInputInfoCompletedEventArgs e)
        {
            // Counting down first means a handler that throws below still releases its request,
            // and the handler is removed once no request remains pending.
            if (--pendingInputInfoRequests == 0)
                GlobalDeviceManagerClient.GetInputInfoCompleted -=
                    new EventHandler<SD.GetInputInfoCompletedEventArgs>(
                        GlobalDeviceManagerClient_GetInputInfoCompleted);

            // The cast yields null for any state that is not a HarmonyWebUserState, and the next
            // line would then throw, so every request must go through GetInputInfoAsync.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The callback is recovered by its exact delegate type; a mismatch gives null and the
            // invoke below would throw.
            var callbackMethod = state.Callback as Action<Dictionary<GlobalDeviceVersionId, InputInformation>, ResponseData>;
            if ((e.Error == null) && (!e.Cancelled))
            {
                Dictionary<GlobalDeviceVersionId, InputInformation> inputInformation = null;
                // A successful call with no result still reaches the caller, as a null dictionary
                // rather than an empty one.
                if (e.Result != null)
                {
                    inputInformation = e.Result.Convert<Dictionary<SD.GlobalDeviceVersionId, SD.InputInformation>, Dictionary<GlobalDeviceVersionId, InputInformation>>();
                }
                callbackMethod.Invoke(inputInformation, new ResponseData(e.Cancelled, e.Error, state.UserState));
                
            }
            else
            {
                // On error or cancellation the caller's callback is never invoked; the failure is
                // logged and then surfaced as an exception instead.
                ClientSideLogger.Log(TargetOperation.GetInputInfoForGlobalDevicesVersionId, UserEventType.ConsumerApplication,
                                 TargetType.GlobalDeviceService, SubType.Failure,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value = "GlobalDeviceManager:GlobalDeviceManagerClient_GetInputInfoCompleted"
                                 },
                                 new NameValuePair
                                 {
                                     Name = "Service Exception",
                                     Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                                 });

                // On cancellation e.Error is null, so the exception is raised with no inner error
                // and only the error code explains it.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GlobalDeviceNotAvailable);
            }
        }

        /// <summary>
        /// Gets the Input Type for the passed in DeviceId
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="countryType">Type of the country.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void GetDeviceInputTypeAsync(DeviceId deviceId, CountryType countryType, Action<InputType, ResponseData> callback, object userState)
        {
            // Both caller values are mapped to the service contract types before the handler is
            // attached, so a conversion failure leaves no subscription behind.
            var conname = deviceId.Convert<DeviceId, SD.DeviceId>();
            var con = countryType.Convert<CountryType, SD.CountryType>();
            GlobalDeviceManagerClient.GetDeviceInputTypeCompleted +=
                new EventHandler<SD.GetDeviceInputTypeCompletedEventArgs>(GlobalDeviceManagerClient_GetDeviceInputTypeCompleted);

            // Restarts the shared timeout timer for this request.
            AccessTimer.Reset();
            GlobalDeviceManagerClient.GetDeviceInputTypeAsync(conname, con, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Handles the GetDeviceInputTypeCompleted event of the GlobalDeviceManagerClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GetDeviceInputTypeCompletedEventArgs"/> instance containing the event data.</param>
        private void GlobalDeviceManagerClient_GetDeviceInputTypeCompleted(object sender, SD.GetDeviceInputTypeCompletedEventArgs e)
        {
            // Removed before any other work so the handler fires once per request even if
            // conversion or the callback throws.
            GlobalDeviceManagerClient.GetDeviceInputTypeCompleted -=
                new EventHandler<SD.GetDeviceInputTypeCompletedEventArgs>(
                    GlobalDeviceManagerClient_GetDeviceInputTypeCompleted);

            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            var callbackMethod = state.Callback as Action<InputType, ResponseData>;
            if ((e.Error == null) && (!e.Cancelled))
            {
                // Unknown is overwritten by the conversion on the next line, so a null or
                // unmappable result is handled only by Convert itself.
                InputType inputType = InputType.Unknown;
                inputType = e.Result.Convert<SD.InputType, InputType>();
                callbackMethod.Invoke(inputType, new ResponseData(e.Cancelled, e.Error, state.UserState));

            }
            else
            {
                // Failures and cancellations are logged and raised; the callback is not called on
                // this path.
                ClientSideLogger.Log(TargetOperation.GetInputTypeForDevice, UserEventType.ConsumerApplication,
                                 TargetType.GlobalDeviceService, SubType.Failure,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value = "GlobalDeviceManager:GlobalDeviceManagerClient_GetDeviceInputTypeCompleted"
                                 },
                                 new NameValuePair
                                 {
                                     Name = "Service Exception",
                                     Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                                 });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GlobalDeviceNotAvailable);
            }
        }

        /// <summary>
        /// Method used for gettting the list of Global Device for multiple versions at a time
        /// </summary>
        /// <param name="deviceVersionIds">Collection of devices version ids</param>
        /// <param name="callback">Callback to call method when done </param>
        /// <param name="userState">User State to get on callback</param>
       public void GetGlobalDevicesAsync(ObservableCollection<GlobalDeviceVersionId> deviceVersionIds, 
            Action<ObservableCollection<SD.GlobalDevice>, ResponseData> callback,
             object userState)
        {
            // This method hands back the service's own GlobalDevice objects, so only the ids are
            // converted and the result is passed through unconverted.
            var con = deviceVersionIds.Convert<ObservableCollection<GlobalDeviceVersionId>, ObservableCollection<SD.GlobalDeviceVersionId>>();
            GlobalDeviceManagerClient.GetGlobalDevicesCompleted += 
                new EventHandler<SD.GetGlobalDevicesCompletedEventArgs>(GlobalDeviceManagerClient_GetGlobalDevicesCompleted);

            // Restarts the shared timeout timer for this request.
            AccessTimer.Reset();
            GlobalDeviceManagerClient.GetGlobalDevicesAsync(con, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Handles the GetGlobalDevicesCompleted event of the GlobalDeviceManagerClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GetGlobalDevicesCompletedEventArgs"/> instance containing the event data.</param>
        private void GlobalDeviceManagerClient_GetGlobalDevicesCompleted(object sender, SD.GetGlobalDevicesCompletedEventArgs e)
        {
            // Detached on completion so repeated requests do not stack handlers.
            GlobalDeviceManagerClient.GetGlobalDevicesCompleted -= 
                new EventHandler<SD.GetGlobalDevicesCompletedEventArgs>(GlobalDeviceManagerClient_GetGlobalDevicesCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            var callbackMethod = state.Callback as Action<ObservableCollection<SD.GlobalDevice>, ResponseData>;
            if ((e.Error == null) && (!e.Cancelled))
            {
                ObservableCollection<SD.GlobalDevice> deviceList = null;
                // A null result reaches the callback as null, not an empty collection.
                if (e.Result != null)
                {
                    deviceList = e.Result;
                }
                callbackMethod.Invoke(deviceList, new ResponseData(e.Cancelled, e.Error, state.UserState));
                
            }
            else
            {
                // Failures and cancellations are logged and raised as a data access exception; the
                // callback is not called on this path.
                ClientSideLogger.Log(TargetOperation.GetGlobalDevicesForVersionIds, UserEventType.ConsumerApplication,
                                 TargetType.GlobalDeviceService, SubType.Failure,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value = "GlobalDeviceManager:GlobalDeviceManagerClient_GetGlobalDevicesCompleted"
                                 },
                                 new NameValuePair
                                 {
                                     Name = "Service Exception",
                                     Value = e.Error != null ? e.Error.Message : "e.Cancelled was true"
                                 });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GlobalDeviceNotAvailable);
            }
        }

        #endregion
    }
}
