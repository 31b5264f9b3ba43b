/*
 * Wraps the device manager service for the web client. Most public calls log the request, restart
 * the access timer and convert web-side ids and operations to the service contract types. They
 * then subscribe a completion handler and start the asynchronous call with a HarmonyWebUserState
 * that carries the caller's callback and state. The matching handler unpacks that state, converts
 * the result back to web types and calls the callback on success; otherwise it logs and hands the
 * error to ExceptionHelper. Device lists come from a JSON endpoint, when HarmonyPlatformServices
 * lists one, or from the proxy, and land in the shared m_devices field. A chain of FAQ downloads,
 * one device at a time and driven by m_ProcessedFaqIndex, then fills them in before the caller
 * hears back, while the single-device lookup does the same with m_device and one download.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.ObjectModel;
using System.Net;
using System.Text.RegularExpressions;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using ContractDeviceManager = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using CustomExceptions = Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.Access.Utils;
using System.Runtime.Serialization.Json;
using System.Net;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Newtonsoft.Json;
using System.Linq;
using WDM = Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Implementation for the <see cref="IWebDeviceManager"/> interface.
    /// An instance of this service client proxy facilitates communication with the DeviceManager service.
    /// </summary>
    public class WebDeviceManager : IWebDeviceManager
    {
        #region Fields

        /// <summary>
        /// Both the single-device lookup and the device list chain assign a new WebClient to this
        /// field. faqClient_DownloadStringCompleted unsubscribes through the field rather than
        /// through its sender, so when that handler runs the field is expected to hold the client
        /// that raised the completion.
        /// </summary>
        private WebClient faqClient;
        /// <summary>
        /// Devices of the latest list load, already converted to web types. The FAQ chain indexes
        /// into this collection with m_ProcessedFaqIndex and finally hands this same collection to
        /// the caller's callback, so a newer load replaces what a chain still in progress reads.
        /// </summary>
        private ObservableCollection<Device> m_devices;
        /// <summary>
        /// Device of the latest GetDeviceAsync result. Device_FaqClient_DownloadStringCompleted
        /// writes the FAQ into whatever this field holds when its download finishes and passes that
        /// device to the callback.
        /// </summary>
        private Device m_device;
        /// <summary>
        /// Position in m_devices of the device whose FAQ download is in flight. It is set to 0
        /// before a chain starts and raised by one after each completed download until it reaches
        /// Count - 1.
        /// </summary>
        private int m_ProcessedFaqIndex;
        /// <summary>
        /// Key looked up in HarmonyPlatformServices.Instance.RestApiServices. When an entry exists,
        /// its address is the JSON endpoint for device lists, and the account variant appends
        /// "InAccount" to that address.
        /// </summary>
        private const string GetDevices = "DeviceManager/GetDevices";
        /// <summary>
        /// Callback of the latest JSON device list load. Both JSON completion handlers clear it and
        /// then set it from their own state. faqClient_DownloadStringCompleted prefers it over the
        /// callback in the download's state when a chain step throws.
        /// </summary>
        private Action<ObservableCollection<Device>, JsonResponseData, Exception> m_devicesLoadCompletedCallback;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the manufacturer cache.
        /// </summary>
        /// <value>
        /// The manufacturer cache.
        /// </value>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Gets or sets the device manager client.
        /// </summary>
        /// <value>
        /// The device manager client.
        /// </value>
        [Inject]
        public IDeviceManagerClient DeviceManagerClient { get; set; }

        /// <summary>
        /// Gets or sets the user button mapping manager client.
        /// </summary>
        /// <value>
        /// The button mapping manager client.
        /// </value>
        [Inject]
        public IUserButtonMappingManagerClient ButtonMappingManagerClient { get; set; }

        /// <summary>
        /// Gets or sets the access timer.
        /// </summary>
        /// <value>
        /// The access timer.
        /// </value>
        [Inject]
        public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// Second injected cache of the same type as ManufacturerCache. The FAQ URLs for the single
        /// device and for every device of a list are built from this property, not from
        /// ManufacturerCache.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManafacturerCache { get; set; }

        /// <summary>
        /// Gets or sets the RestPlatform communicator.
        /// </summary>
        /// <value>
        /// The RestPlatform communicator.
        /// </value>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        #endregion
        #region IWebDeviceManager Members

        /// <summary>
        /// Updates the data on the server. The service instance will determine which user to operate against.
        /// This follows the common pattern for all IMyData services ..        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void UpdateMyDataAsync(DeviceManagerOperation operation, Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState)
        {
            // Each call subscribes its own completion handler, which handles only its own call's
            // completion and then unsubscribes itself, so overlapping updates are each answered once.
            var state = new HarmonyWebUserState(userState, callback);
            // HandlerFor pairs DeviceManager_UpdateMyDataCompleted with this call's state and
            // receives a lambda that detaches a given handler h from UpdateMyDataCompleted. The
            // subscription is in place before the request goes out, so a completion raised during
            // the call still finds it.
            DeviceManagerClient.UpdateMyDataCompleted += state.HandlerFor<ContractDeviceManager.UpdateMyDataCompletedEventArgs>(DeviceManager_UpdateMyDataCompleted, h => DeviceManagerClient.UpdateMyDataCompleted -= h);
            // Logging and the timer reset share one try. A failure in either is logged under
            // ServiceExceptionLog and the service call still goes ahead; a log call that throws
            // also skips the timer reset after it.
            try
            {
                // The runtime type name of the operation is logged, for example the full name of
                // AddNewDeviceOperation, not the operation's content.
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMyData, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "OperationType", Value = operation.GetType().ToString() });
                #region Reset the access timer

                // Every request sent through this method restarts the injected access timer before
                // the service is called.
                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMyData, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            // Only the three add-operation types hook WebDeviceManager_OnDeviceAdded, and the hook
            // is added before the request so the completion finds it when it raises OnDeviceAdded.
            // Other operation types add no hook.
            if (operation is AddDeviceBySearchResultOperation || operation is AddNewDeviceOperation || operation is AddDeviceOperation)
            {
                //this is device add from webapp
                OnDeviceAdded += WebDeviceManager_OnDeviceAdded;
            }
            // The web-side operation is converted to the contract Operation type. The
            // HarmonyWebUserState returns as e.UserState in the completion, which is how the
            // completion finds the callback and the caller's state.
            DeviceManagerClient.UpdateMyDataAsync(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<DeviceManagerOperation, ContractDeviceManager.Operation>(operation), state);
        }

        /// <summary>
        /// Updateds my data completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.AsyncCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManager_UpdateMyDataCompleted(object sender, ContractDeviceManager.UpdateMyDataCompletedEventArgs e)
        {
            DeviceManagerClient.UpdateMyDataCompleted -= DeviceManager_UpdateMyDataCompleted;
            // The state is the HarmonyWebUserState built in UpdateMyDataAsync. The cast with as
            // yields null if the callback stored there has a different delegate type.
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<Dictionary<Guid, AbstractId>, ResponseData>;

            // Success needs both no error and no cancellation. A cancelled call with no error
            // takes the else branch, which logs the fixed cancelled text and passes a null error
            // on.
            if (e.Error == null && !e.Cancelled)
            {
                Dictionary<Guid, AbstractId> processedresult = null;
                // A successful update marks the account as needing sync before the caller is told
                // of the result.
                Account.SetAccountSyncRequired(true, true);
                #region Resolve client id's to permanent ids

                #region Convert the result

                #region Convert keys

                // The map is created fresh for each completion, so an empty service result gives
                // the caller an empty map, not null.
                processedresult = new Dictionary<Guid, AbstractId>();
                // Each key of the service result is cast to Guid and each value is converted to
                // the web AbstractId. The caller therefore gets a map keyed by the same Guids the
                // service returned.
                foreach (var idPair in e.Result)
                {
                    processedresult.Add((Guid)idPair.Key, ConversionHelper.Convert<ContractDeviceManager.AbstractId, AbstractId>(idPair.Value));
                }

                #endregion

                #endregion

                #endregion

                // On this branch the ResponseData carries false and null, since cancellation and
                // error were excluded above. It also carries the caller's own state, taken out of
                // the HarmonyWebUserState.
                webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMyData, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                // e.Error is null when the call was only cancelled. No callback is made on this
                // branch.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
            // Reached after either branch whenever RaiseDataAccessException returns. Any
            // subscriber of OnDeviceAdded is raised on every update completion, not only on adds.
            // WebDeviceManager_OnDeviceAdded is present only after an add operation subscribed it.
            if (OnDeviceAdded != null)
            {
                //this is add from webapp
                OnDeviceAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Public event raised at the end of DeviceManager_UpdateMyDataCompleted. UpdateMyDataAsync
        /// subscribes WebDeviceManager_OnDeviceAdded to it for add operations.
        /// </summary>
        public event EventHandler OnDeviceAdded;
        //this is called when device is added from webapp
        void WebDeviceManager_OnDeviceAdded(object sender, EventArgs e)
        {
            // Requests button maps for the current account, converted to the button mapping
            // service's AccountId. Every other argument is null or 0, and the completion of this
            // request is not observed here.
            this.ButtonMappingManagerClient.CreateButtonMapsAsync(
                null,
                null,
                0,
                ConversionHelper.Convert<AccountId, HarmonyPlatform.UserButtonMappingManager.AccountId>(Account.GetAccountId()),
                0,
                null);
            // The handler unsubscribes itself after one run, so each subscription made by
            // UpdateMyDataAsync requests button maps once.
            OnDeviceAdded -= WebDeviceManager_OnDeviceAdded;
        }

        /// <summary>
        /// Updates multiple data.
        /// </summary>
        /// <param name="operation">The operations.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void UpdateMultipleAsync(OperationBag operation, Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState)
        {
            // Same logging and timer reset as UpdateMyDataAsync, but here they run before the
            // completion handler is attached. A failure is logged and the request still proceeds.
            try
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMultiple, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "OperationType", Value = operation.GetType().ToString() });

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMultiple, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            // The caller's state and callback are wrapped together so the completion can call back
            // without any field of this class.
            var state = new HarmonyWebUserState(userState, callback);
            // Attached through HarmonyWebUserState.HandlerFor with a removal lambda for
            // UpdateMultipleCompleted, the same way UpdateMyDataAsync attaches its handler.
            DeviceManagerClient.UpdateMultipleCompleted += state.HandlerFor<ContractDeviceManager.UpdateMultipleCompletedEventArgs>(DeviceManagerClient_UpdateMultipleCompleted, h => DeviceManagerClient.UpdateMultipleCompleted -= h);

            #region Call the service operation

            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            // The whole OperationBag is converted in one step to its contract counterpart and sent
            // in a single service call.
            ContractDeviceManager.OperationBag repOperation = ConversionHelper.Convert<OperationBag, ContractDeviceManager.OperationBag>(operation);

            #endregion

            #region Invoke service with converted operations

            DeviceManagerClient.UpdateMultipleAsync(repOperation, state);

            #endregion

            #endregion
        }

        /// <summary>
        /// Devices the manager client_ update multiple completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateMultipleCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_UpdateMultipleCompleted(object sender, ContractDeviceManager.UpdateMultipleCompletedEventArgs e)
        {
            DeviceManagerClient.UpdateMultipleCompleted -= DeviceManagerClient_UpdateMultipleCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<Dictionary<Guid, AbstractId>, ResponseData>;

            // Unlike the single update, this completion raises no OnDeviceAdded. Adds sent inside
            // a bag therefore trigger no button map request from this class.
            if (e.Error == null && !e.Cancelled)
            {
                Dictionary<Guid, AbstractId> processedresult = null;
                // Marks the account for sync, passing false as the second flag where the single
                // update passes true.
                Account.SetAccountSyncRequired(true, false);
                #region Resolve client id's to permanent ids

                #region Convert the result

                #region Convert keys

                // Builds the Guid-to-AbstractId map the same way as
                // DeviceManager_UpdateMyDataCompleted, starting from an empty dictionary.
                processedresult = new Dictionary<Guid, AbstractId>();
                foreach (var idPair in e.Result)
                {
                    processedresult.Add((Guid)idPair.Key, ConversionHelper.Convert<ContractDeviceManager.AbstractId, AbstractId>(idPair.Value));
                }

                #endregion

                #endregion

                #endregion

                webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMultiple, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }

        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void GetDeviceAsync(DeviceId deviceId, Action<Device, ResponseData> callback, object userState)
        {
            try
            {
                // The device id is logged and flagged as PII. A null deviceId or a null Value
                // throws here, and the catch below turns that into a logged exception before the
                // request continues.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog,
                    new NameValuePair { Name = "DeviceId", Value = deviceId.Value.ToString(), IsPiiData = true});

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            // Each call subscribes its own completion handler, which handles only its own call's
            // completion and then unsubscribes itself, so overlapping reads are each answered once.
            var state = new HarmonyWebUserState(userState, callback);
            DeviceManagerClient.GetDeviceCompleted += state.HandlerFor<ContractDeviceManager.GetDeviceCompletedEventArgs>(DeviceManagerClient_GetDeviceCompleted, h => DeviceManagerClient.GetDeviceCompleted -= h);

            #region Call the service operation

            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            // The web DeviceId is converted to the contract type. The state sent with it carries
            // the Action<Device, ResponseData> that the FAQ step finally calls.
            ContractDeviceManager.DeviceId repDeviceId = ConversionHelper.Convert<DeviceId, ContractDeviceManager.DeviceId>(deviceId);
            #endregion
            #region Invoke service with converted operations

            DeviceManagerClient.GetDeviceAsync(repDeviceId, state);
            #endregion

            #endregion
        }

        /// <summary>
        /// Devices the manager client_ get device completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetDeviceCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetDeviceCompleted(object sender, ContractDeviceManager.GetDeviceCompletedEventArgs e)
        {
            // The device lookup completes in two stages. This handler converts the device and
            // starts its FAQ download, and Device_FaqClient_DownloadStringCompleted makes the
            // caller's callback once that download ends.
            var userState = e.UserState as HarmonyWebUserState;
            DeviceManagerClient.GetDeviceCompleted -= DeviceManagerClient_GetDeviceCompleted;
            var webCallback = userState.Callback as Action<Device, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                #region Resolve client id's to permanent ids
                #region Convert the result
                #region Convert keys
                // m_device carries the device from here to
                // Device_FaqClient_DownloadStringCompleted. That handler reads the field rather
                // than any copy kept in the download's state.
                m_device = null;
                m_device = Web.ConversionHelper.Convert<ContractDeviceManager.Device, Device>(e.Result);
                #endregion
                #endregion
                #endregion

                // A null conversion result goes straight to the callback with the service's
                // response flags, and no FAQ download is started.
                if (m_device == null)
                {
                    webCallback(m_device, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                    return;
                }
                // HealedSetupState copies SetupState here with no special case. The device list
                // chain instead forces it to 1 when State is 1.
                m_device.HealedSetupState = m_device.SetupState.Value;

                // A new WebClient for each lookup, stored in the shared faqClient field. Its
                // completion handler detaches itself through the sender rather than through that
                // field.
                faqClient = new WebClient();
                faqClient.DownloadStringCompleted += Device_FaqClient_DownloadStringCompleted;
                // The FAQ URL comes from ManafacturerCache for the device's parent manufacturer
                // and model, plus the active remote's OriginalProductIdentifier from the global
                // account state. The new user state pairs the caller's own state with the typed
                // callback, so the FAQ handler can finish the call.
                faqClient.DownloadStringAsync(new Uri(ManafacturerCache.GetFAQUrl(m_device.ParentDeviceManufacturer, m_device.ParentDeviceModel, MartiniWeb.Common.State.GlobalState.Account.ActiveRemote.OriginalProductIdentifier)), new HarmonyWebUserState(userState.UserState, webCallback));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                // On failure no callback is made and no FAQ is fetched. e.Error is null when the
                // call was only cancelled.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Handles the completed FAQ download of a single device.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Net.DownloadStringCompletedEventArgs"/> instance containing the event data.</param>
        void Device_FaqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            ((WebClient)sender).DownloadStringCompleted -= Device_FaqClient_DownloadStringCompleted;

            #region Deconstruct the callback and the user state
            // Unpacks the state built in DeviceManagerClient_GetDeviceCompleted, whose UserState
            // is the caller's own state.
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<Device, ResponseData>;
            #endregion
            // A failed or empty download leaves FaqContent as the conversion set it, and the
            // device is returned regardless.
            try
            {
                if (e.Error == null && !string.IsNullOrEmpty(e.Result))
                {
                    m_device.FaqContent = e.Result.ToString();
                }
            }
            catch (Exception faqEx)
            {
                // Only exceptions from storing the FAQ reach this log, for example when m_device
                // is null at that moment. The callback below still runs afterwards.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetFaq, UserEventType.Start, TargetType.ServiceCallback, SubType.ServiceCallLog,
                    new NameValuePair { Name = "comment", Value = "FAQ call failed with msg : " + faqEx.ToString() });
            }
            // The ResponseData reports no cancellation and no error whatever the download's
            // outcome, so a FAQ that could not be fetched never fails the device lookup.
            webCallback(m_device, new ResponseData(false, null, userState.UserState));
        }

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void GetDevicesAsync(ObservableCollection<DeviceId> deviceIds, Action<ObservableCollection<Device>, JsonResponseData, Exception> callback, object userState)
        {
            try
            {
                // Only the number of ids is logged. A null deviceIds throws here, and since the
                // whole method sits inside this try, the call ends after logging with no request
                // and no callback.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "Devices Count", Value = deviceIds.Count.ToString() });

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion

                ServiceDescription value;
                string operation = string.Empty;
                ServiceType type = ServiceType.Unknown;
                // The JSON route is chosen when RestApiServices has an entry under the GetDevices
                // key; the entry's Address becomes the post target and the type RestPlatform.
                if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(GetDevices, out value))
                {
                    operation = GetDevices;
                    // operation ends up as the service address; the key assigned just before is
                    // replaced here.
                    operation = value.Address.ToString();
                    type = ServiceType.RestPlatform;
                }
                else
                {
                    // No JSON service for the operation (the program's mock platform): the device manager client
                    // answers, through DeviceManagerClient_GetDevicesCompleted.
                    DeviceManagerClient.GetDevicesCompleted += DeviceManagerClient_GetDevicesCompleted;
                    // The proxy receives the ids converted to contract DeviceIds. Its completion
                    // converts the devices and starts the same FAQ chain as the JSON route.
                    DeviceManagerClient.GetDevicesAsync(ConversionHelper.Convert<ObservableCollection<DeviceId>, ObservableCollection<ContractDeviceManager.DeviceId>>(deviceIds), new HarmonyWebUserState(userState, callback));
                    // Returning here keeps the JSON post below from also being sent.
                    return;
                }
                var parameter = "";
                // Each id's Value is turned into text with ToString and later placed in the JSON
                // unquoted, so the values must print as JSON numbers.
                var ids = (from dev in deviceIds
                           select dev.Value.ToString()).ToArray();
                // Example: ids 12 and 34 give {"deviceIds" : [{"Value":12},{"Value":34}]}. An
                // empty id list gives {"deviceIds" : []}.
                parameter = ConstructParameterString("{\"deviceIds\" : [@1]}", ids);
                // GetDevicesCompleted handles the response. The HarmonyWebUserState carries the
                // callback that the FAQ chain calls at its end.
                RestPlatformCommunicator.Post(operation, "", parameter, type, GetDevicesCompleted, new HarmonyWebUserState(userState, callback));
            }
            catch (Exception webEx)
            {
                // Any exception while choosing the route or sending the request is only logged,
                // and the caller's callback is not called from here.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
        }

        /// <summary>
        /// Devices the manager client_ get device completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetDevicesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetDevicesCompleted(object sender, ContractDeviceManager.GetDevicesCompletedEventArgs e)
        {
            // Completion of the proxy route of GetDevicesAsync for a list of ids.
            DeviceManagerClient.GetDevicesCompleted -= DeviceManagerClient_GetDevicesCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<ObservableCollection<Device>, JsonResponseData, Exception>;
            if (e.Error == null && !e.Cancelled)
            {
                #region Resolve client id's to permanent ids
                #region Convert the result
                #region Convert keys
                // The contract device collection is converted as a whole into web devices and
                // becomes the shared list the FAQ chain walks.
                m_devices = Web.ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.Device>, ObservableCollection<Device>>(e.Result);
                #endregion
                #endregion
                #endregion
                // faqClient is replaced here and again by DownloadFaqContent for each device. The
                // index restarts at 0 so the chain begins with the first device.
                faqClient = new WebClient();
                m_ProcessedFaqIndex = 0;
                // With devices present, the chain runs and the callback waits for its end. With
                // none, or with a null conversion result, the callback gets the collection at once
                // with status OK.
                if (m_devices != null && m_devices.Count > 0 && m_ProcessedFaqIndex < m_devices.Count)
                {
                    DownloadFaqContent(userState);
                }
                else
                {
                    webCallback(m_devices, new JsonResponseData { StatusCode = HttpStatusCode.OK }, e.Error);
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
                // The callback is made after the exception is raised, provided
                // RaiseDataAccessException returns. It gets a fresh JsonResponseData, the error,
                // and m_devices as left by the previous load, since this branch does not set it.
                webCallback(m_devices, new JsonResponseData(), e.Error);
            }
        }

        public void GetDevicesAsync(AccountId accountId, Action<ObservableCollection<Device>, JsonResponseData, Exception> callback, object userState)
        {
            try
            {
                // The account id is logged as PII under the name Devices Count. A null Value is
                // logged as an empty string.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "Devices Count", Value = (accountId.Value ?? string.Empty).ToString(), IsPiiData = true});

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion

                ServiceDescription value;
                string operation = string.Empty;
                ServiceType type = ServiceType.Unknown;
                // With a JSON entry for GetDevices, the post goes to its address with "InAccount"
                // appended; an address ending in GetDevices thus ends in GetDevicesInAccount.
                // Without an entry, operation stays empty and the type stays Unknown, and the post
                // below is still made.
                if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(GetDevices, out value))
                {
                    operation = value.Address.ToString();
                    operation += "InAccount";
                    type = ServiceType.RestPlatform;
                }

                JObject obj = new JObject();
                // The body has a single property whose name ends in "-", the marker that
                // Json2toJsonConverter unwraps in responses. An id value abc gives
                // {"accountId-":"abc"} when the value is a string.
                obj.Add(new JProperty("accountId-", accountId.Value));

                // GetDevicesInAccountCompleted strips the GetDevicesInAccountResult wrapper
                // instead of GetDevicesResult, and otherwise works like GetDevicesCompleted.
                RestPlatformCommunicator.Post(operation, "", JsonConvert.SerializeObject(obj), type, GetDevicesInAccountCompleted, new HarmonyWebUserState(userState, callback));
            }
            catch (Exception webEx)
            {
                // As in the id-list overload, failures are logged and no callback is made.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
        }

        /// <summary>
        /// Completion of the JSON post for an account. Starting the FAQ chain and raising every
        /// exception are queued through SmartDispatcher.BeginInvoke, while the callback for an
        /// empty list is called directly in this handler.
        /// </summary>
        protected void GetDevicesInAccountCompleted(JsonResponseData result, Exception ex)
        {
            // Cleared first, so a failure before the next assignment leaves no callback of an
            // earlier load for the FAQ handler's catch to fall back on.
            m_devicesLoadCompletedCallback = null;
            try
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevicesCallback, UserEventType.Start, TargetType.ServiceCallback, SubType.ServiceCallbackLog,
                  new NameValuePair { Name = "Comment", Value = "DeviceManager: GetDevicesCompleted completed" });

                // result is read here before its null check below. A null result throws here and
                // ends in the outer general catch, which logs and raises a data access exception
                // through the dispatcher.
                var userState = result.UserState as HarmonyWebUserState;

                m_devicesLoadCompletedCallback = userState.Callback as Action<ObservableCollection<Device>, JsonResponseData, Exception>;

                // Only HTTP 200 counts as success. Any other status takes the else branch, which
                // raises ex through the dispatcher and does not call the callback.
                if (result != null && result.StatusCode == HttpStatusCode.OK)
                {
                    try
                    {
                        #region Convert the result

                        #region Update devices with client id's

                        string resultJson = string.Empty;
                        // Json2toJsonConverter first rewrites every hyphen-marked property so its
                        // value arrives as an object with a Value property.
                        resultJson = Json2toJsonConverter(result.Result.ToString());
                        if (!string.IsNullOrEmpty(resultJson))
                        {
                            // Drops the {"GetDevicesInAccountResult": prefix and then the final
                            // character, the closing brace: {"GetDevicesInAccountResult":[...]}
                            // becomes [...]. The last character is removed whether or not the
                            // prefix was found, so the response is expected to be exactly that
                            // wrapper.
                            resultJson = resultJson.Replace("{\"GetDevicesInAccountResult\":", "");
                            resultJson = resultJson.Remove(resultJson.Length - 1);
                        }

                        // Deserializes the bare array into contract devices. A failure here or in
                        // the steps above is turned into a JsonConversionError in the catch below.
                        var repdevices = Calbelia.Harmony.Web.Data.RestPlatform.JsonSerializer.JsonToType<ObservableCollection<ContractDeviceManager.Device>>(resultJson);

                        // Null devices and devices with a null id are skipped by the id rewrite.
                        foreach (ContractDeviceManager.Device device in repdevices)
                        {
                            if (device != null)
                            {
                                if (device.Id != null && device.Id.Value != null)
                                {
                                    // Each remaining id is normalized to a long via
                                    // Convert.ToInt64 before the conversion to web devices. A
                                    // value Convert.ToInt64 cannot handle throws and ends as a
                                    // JsonConversionError.
                                    device.Id.Value = Convert.ToInt64(device.Id.Value);
                                }
                            }
                        }

                        // The converted devices replace the shared m_devices, which the FAQ chain
                        // then walks.
                        m_devices = Web.ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.Device>, ObservableCollection<Device>>(repdevices);

                        #endregion

                        #endregion
                        if (m_devices != null && m_devices.Count > 0)
                        {
                            // The queued action resets the index and faqClient itself, so both
                            // change only when the dispatcher runs it, just before the first
                            // download starts.
                            SmartDispatcher.BeginInvoke(() =>
                            {

                                m_ProcessedFaqIndex = 0;
                                faqClient = new WebClient();

                                DownloadFaqContent(userState);
                            });
                        }
                        else
                        {
                            // With no devices, the callback gets the null or empty collection, the
                            // raw result and ex at once, without any FAQ download.
                            m_devicesLoadCompletedCallback(m_devices, result, ex);
                        }
                    }
                    catch (Exception convertEx)
                    {
                        #region Handle exception

                        // The log keeps both the service exception, shown as the fixed cancelled
                        // text when ex is null, and the conversion exception's message.
                        ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog,
                            new NameValuePair { Name = "Comment", Value = "Wed device manager: Get devices json conversion failed" },
                            new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                            new NameValuePair { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" },
                            new NameValuePair { Name = "Convertion Exception", Value = convertEx != null ? convertEx.Message ?? string.Empty : string.Empty });

                        // The conversion failure is replaced by an ApplicationException carrying
                        // the code JsonConversionError. The first exception survives only in the
                        // log, and the new one goes to the outer catch for ApplicationException
                        // below.
                        CustomExceptions.ApplicationException apEx = new CustomExceptions.ApplicationException();
                        apEx.ErrorCode = CustomErrorCodes.JsonConversionError;

                        throw apEx;
                        #endregion
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog,
                           new NameValuePair { Name = "Comment", Value = "Wed device manager: Get devices completed failed" },
                            new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                           new NameValuePair { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" });

                    #region Handle the exception
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        // ex is raised through the dispatcher. It can be null when the status was
                        // not OK without a transport error.
                        ExceptionHelper.RaiseDataAccessException(ex, CustomErrorCodes.DeviceManager);
                    });
                    #endregion
                }
            }
            catch (CustomExceptions.ApplicationException apEx)
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    // Throwing inside the queued action moves the JsonConversionError onto the
                    // dispatcher; the caller's callback is not called for it.
                    throw apEx;
                });
            }
            catch (Exception thisEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog,
                           new NameValuePair { Name = "Comment", Value = "Wed device manager: Get devices completed failed" },
                            new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                           new NameValuePair { Name = "Service Exception", Value = thisEx != null ? thisEx.Message ?? string.Empty : "e.Cancelled was true" });
                // Any other failure, a null result or a null state included, is logged and raised
                // as a data access exception through the dispatcher.
                SmartDispatcher.BeginInvoke(() =>
                {
                    ExceptionHelper.RaiseDataAccessException(thisEx, CustomErrorCodes.DeviceManager);
                });
            }
        }

        /// <summary>
        /// Completion of the JSON post for a list of ids. It matches GetDevicesInAccountCompleted
        /// step for step except for the result wrapper it strips.
        /// </summary>
        protected void GetDevicesCompleted(JsonResponseData result, Exception ex)
        {
            // The stored callback is shared with the account handler, so whichever JSON completion
            // ran last decides which callback the FAQ handler's catch falls back on.
            m_devicesLoadCompletedCallback = null;
            try
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevicesCallback, UserEventType.Start, TargetType.ServiceCallback, SubType.ServiceCallbackLog,
                  new NameValuePair { Name = "Comment", Value = "DeviceManager: GetDevicesCompleted completed" });

                var userState = result.UserState as HarmonyWebUserState;

                m_devicesLoadCompletedCallback = userState.Callback as Action<ObservableCollection<Device>, JsonResponseData, Exception>;

                if (result != null && result.StatusCode == HttpStatusCode.OK)
                {
                    try
                    {
                        #region Convert the result

                        #region Update devices with client id's

                        string resultJson = string.Empty;
                        // Example: {"GetDevicesResult":[{"Id-":7,"Name":"TV"}]} becomes
                        // [{"Id":{"Value":7},"Name":"TV"}] after this conversion and the wrapper
                        // removal below.
                        resultJson = Json2toJsonConverter(result.Result.ToString());
                        if (!string.IsNullOrEmpty(resultJson))
                        {
                            // Strips the GetDevicesResult wrapper; this is the only step that
                            // differs from the account handler.
                            resultJson = resultJson.Replace("{\"GetDevicesResult\":", "");
                            resultJson = resultJson.Remove(resultJson.Length - 1);
                        }
                        var repdevices = Calbelia.Harmony.Web.Data.RestPlatform.JsonSerializer.JsonToType<ObservableCollection<ContractDeviceManager.Device>>(resultJson);

                        foreach (ContractDeviceManager.Device device in repdevices)
                        {
                            if (device != null)
                            {
                                if (device.Id != null && device.Id.Value != null)
                                {
                                    device.Id.Value = Convert.ToInt64(device.Id.Value);
                                }
                            }
                        }

                        m_devices = Web.ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.Device>, ObservableCollection<Device>>(repdevices);

                        #endregion

                        #endregion
                        // With devices present, the FAQ chain is queued on the dispatcher and
                        // calls the callback after the last device's download.
                        if (m_devices != null && m_devices.Count > 0)
                        {
                            SmartDispatcher.BeginInvoke(() =>
                            {

                                m_ProcessedFaqIndex = 0;
                                faqClient = new WebClient();

                                DownloadFaqContent(userState);
                            });
                        }
                        else
                        {
                            // The empty or null collection is handed back at once, with the raw
                            // result and ex.
                            m_devicesLoadCompletedCallback(m_devices, result, ex);
                        }
                    }
                    catch (Exception convertEx)
                    {
                        #region Handle exception

                        ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog,
                            new NameValuePair { Name = "Comment", Value = "Wed device manager: Get devices json conversion failed" },
                            new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                            new NameValuePair { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" },
                            new NameValuePair { Name = "Convertion Exception", Value = convertEx != null ? convertEx.Message ?? string.Empty : string.Empty });

                        // The same JsonConversionError substitution as in the account handler;
                        // only the log keeps the conversion exception's message.
                        CustomExceptions.ApplicationException apEx = new CustomExceptions.ApplicationException();
                        apEx.ErrorCode = CustomErrorCodes.JsonConversionError;

                        throw apEx;
                        #endregion
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog,
                           new NameValuePair { Name = "Comment", Value = "Wed device manager: Get devices completed failed" },
                            new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                           new NameValuePair { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" });

                    #region Handle the exception
                    // A non-OK status raises ex through the dispatcher, and no callback is made.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        ExceptionHelper.RaiseDataAccessException(ex, CustomErrorCodes.DeviceManager);
                    });
                    #endregion
                }
            }
            catch (CustomExceptions.ApplicationException apEx)
            {
                // Rethrown inside the queued action so the JsonConversionError surfaces on the
                // dispatcher.
                SmartDispatcher.BeginInvoke(() =>
                {
                    throw apEx;
                });
            }
            catch (Exception thisEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog,
                           new NameValuePair { Name = "Comment", Value = "Wed device manager: Get devices completed failed" },
                            new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty },
                           new NameValuePair { Name = "Service Exception", Value = thisEx != null ? thisEx.Message ?? string.Empty : "e.Cancelled was true" });
                // Other failures, including a null result, are raised as data access exceptions
                // through the dispatcher.
                SmartDispatcher.BeginInvoke(() =>
                {
                    ExceptionHelper.RaiseDataAccessException(thisEx, CustomErrorCodes.DeviceManager);
                });
            }
        }

        /// <summary>
        /// Handles the completed FAQ download of the current device and continues with the next one.
        /// </summary>
        protected void faqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // One step of the FAQ chain. DownloadFaqContent starts a download for
            // m_devices[m_ProcessedFaqIndex]; this handler stores the result, then either starts
            // the next device's download or calls the caller's callback after the last device. For
            // three devices that means downloads at indexes 0, 1 and 2, then the callback.
            try
            {

                // Detaches from the client held in faqClient, which DownloadFaqContent set for
                // this download; the field is used, not the sender.
                faqClient.DownloadStringCompleted -= faqClient_DownloadStringCompleted;

                #region Deconstruct the callback and the user state
                // The state built by DownloadFaqContent, whose Callback is the caller's list
                // callback.
                var userState = e.UserState as HarmonyWebUserState;
                var webCallback = userState.Callback as Action<ObservableCollection<Device>, JsonResponseData, Exception>;
                #endregion
                // The chain's own device at its index; m_device is the single device lookup's.
                var device = m_devices[m_ProcessedFaqIndex];
                var deviceName = string.Empty;
                if (device != null)
                {
                    deviceName = device.Name;
                }
                // A null device throws at this State read, which ends the chain in the catch
                // below. When State is 1, HealedSetupState is forced to 1; otherwise it copies
                // SetupState, whereas the single-device path always copies.
                if (device.State == 1)
                {
                    device.HealedSetupState = 1;
                }
                else
                {
                    device.HealedSetupState = device.SetupState.Value;
                }
                // A failed or empty download leaves FaqContent unchanged, and the chain moves on
                // to the next device either way.
                if (e.Error == null)
                {
                    if (!string.IsNullOrEmpty(e.Result))
                    {
                        device.FaqContent = e.Result.ToString();
                    }
                }
                // The chain advances while the index is below Count - 1 and stops at the last
                // device. Example: Count 2 gives a download at index 0, then one at index 1, then
                // the callback.
                if (m_ProcessedFaqIndex < m_devices.Count() - 1)
                {
                    m_ProcessedFaqIndex += 1;
                    DownloadFaqContent(userState);
                }
                else
                {
                    // Only the last download's error is passed on; earlier failed downloads show
                    // up just as devices without FAQ text.
                    webCallback(m_devices, new JsonResponseData { StatusCode = HttpStatusCode.OK }, e.Error);
                }
            }
            catch (Exception thisEx)
            {
                // Any exception ends the chain at the current device. Devices after it get no FAQ
                // and no HealedSetupState from this handler, and the callback still receives the
                // collection with status OK.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevicesCallback, UserEventType.Start, TargetType.ServiceCallback, SubType.ServiceCallbackLog,
                        new NameValuePair { Name = "Comment", Value = "DeviceManager: Exception in FAQComplete for Device, Ex msg:" + thisEx.ToString() });
                // Prefers the callback saved by the latest JSON completion handler, which the
                // proxy route does not set; otherwise it takes the callback from this download's
                // state.
                if (m_devicesLoadCompletedCallback != null)
                {
                    m_devicesLoadCompletedCallback(m_devices, new JsonResponseData { StatusCode = HttpStatusCode.OK }, e.Error);
                }
                else
                {
                    var userState = e.UserState as HarmonyWebUserState;
                    var webCallback = userState.Callback as Action<ObservableCollection<Device>, JsonResponseData, Exception>;
                    webCallback(m_devices, new JsonResponseData { StatusCode = HttpStatusCode.OK }, e.Error);
                }
            }
        }

        /// <summary>
        /// Builds the request parameter by replacing the placeholder with the given values.
        /// </summary>
        /// <param name="parameter">The parameter template.</param>
        /// <param name="data">The values.</param>
        /// <returns>The parameter string.</returns>
        private string ConstructParameterString(string parameter, string[] data)
        {
            // Joins one {"Value":item} object per item with commas and puts that list where @1
            // stands in the template. Items are inserted as they are, unquoted and unescaped.
            string values = string.Empty;
            foreach (string item in data)
            {
                // values is empty only before the first item, so a comma goes before every item
                // but the first.
                if (!string.IsNullOrEmpty(values))
                {
                    values += ",";
                }
                values = values + "{\"Value\":" + item + "}";
            }
            // Every occurrence of @1 is replaced; with no items the placeholder becomes an empty
            // string.
            values = parameter.Replace("@1", values);
            return values;
        }

        /// <summary>
        /// Converts the id values of the service json into value objects.
        /// </summary>
        /// <param name="inputJson">The input json.</param>
        /// <returns>The converted json.</returns>
        private static string Json2toJsonConverter(string inputJson)
        {
            // Repeats until no hyphen-marked key is left. Each pass rewrites the first match, and
            // deleting its hyphen keeps the same key from matching again.
            while (inputJson.Contains("-\":"))
            {
                // valueStart points just past the colon of the first marked key.
                int valueStart = inputJson.IndexOf("-\":", StringComparison.OrdinalIgnoreCase) + 3;
                // The value ends at the next comma, so a marked value must be a scalar with no
                // comma inside and must be followed by another member or element. With no later
                // comma, valueEnd is -1 and Substring throws.
                int valueEnd = inputJson.IndexOf(",", valueStart, StringComparison.OrdinalIgnoreCase);
                string value = inputJson.Substring(valueStart, valueEnd - valueStart);
                // Example: {"id-":42,"n":1} gives valueStart 7 and valueEnd 9, so value is 42 and
                // becomes {"Value":42}, and the text turns into {"id-":{"Value":42},"n":1}.
                value = "{\"Value\":" + value + "}";
                inputJson = inputJson.Remove(valueStart, valueEnd - valueStart);
                inputJson = inputJson.Insert(valueStart, value);
                // valueStart - 3 is the hyphen's position, which the edits after it do not move,
                // so the example ends as {"id":{"Value":42},"n":1}.
                inputJson = inputJson.Remove(valueStart - 3, 1);
            }
            return inputJson;
        }

        /// <summary>
        /// Downloads the FAQ content of the device at the current index.
        /// </summary>
        /// <param name="userState">State of the user.</param>
        private void DownloadFaqContent(HarmonyWebUserState userState)
        {
            // The device at the chain's index is the one whose FAQ is in flight, and the completion
            // handler writes the FAQ into it. m_device, which a single device lookup sets, is not
            // used, so a lookup in flight together with the chain neither takes nor gives a FAQ.
            var device = m_devices[m_ProcessedFaqIndex];
            // A fresh WebClient for each device, with the handler attached before the download
            // starts.
            faqClient = new WebClient();
            faqClient.DownloadStringCompleted += faqClient_DownloadStringCompleted;
            // The new state wraps the incoming HarmonyWebUserState once more and copies its
            // callback, so the state nests one level deeper per device;
            // faqClient_DownloadStringCompleted reads only Callback from it. The URL needs the
            // active remote in the global account state for its OriginalProductIdentifier.
            faqClient.DownloadStringAsync(new Uri(ManafacturerCache.GetFAQUrl(device.ParentDeviceManufacturer, device.ParentDeviceModel, MartiniWeb.Common.State.GlobalState.Account.ActiveRemote.OriginalProductIdentifier)), new HarmonyWebUserState(userState, userState.Callback as Action<ObservableCollection<Device>, JsonResponseData, Exception>));
        }

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void GetCommandsAsync(ObservableCollection<DeviceId> deviceIds, Action<Dictionary<DeviceId, ObservableCollection<LanguageCommand>>, ResponseData> callback, object userState)
        {
            try
            {
                // Ids are joined with commas for the PII-flagged log entry, for example 5,9.
                var ids = deviceIds.Select(d => d.Value.ToString()).ToArray();
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog,
                    new NameValuePair { Name = "DeviceIds", Value = string.Join(",", ids), IsPiiData = true});

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            // Attached directly for each call; the completion detaches one copy when it runs.
            DeviceManagerClient.GetCommandsCompleted += DeviceManagerClient_GetCommandsCompleted;

            #region Call the service operation
            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            ObservableCollection<ContractDeviceManager.DeviceId> repDeviceIds = ConversionHelper.Convert<ObservableCollection<DeviceId>, ObservableCollection<ContractDeviceManager.DeviceId>>(deviceIds);
            UserStateOverLoad<ObservableCollection<DeviceId>> uState;
            #endregion

            #region Invoke service with converted operations

            // UserStateOverLoad keeps the caller's state in State and the web-side id collection
            // in OverloadObject. That pair becomes the UserState inside the HarmonyWebUserState,
            // two levels deep.
            uState = new UserStateOverLoad<ObservableCollection<DeviceId>>
            {
                State = userState,
                OverloadObject = deviceIds
            };

            DeviceManagerClient.GetCommandsAsync(repDeviceIds, new HarmonyWebUserState(uState, callback));
            #endregion
            #endregion
        }

        /// <summary>
        /// Devices the manager client_ get commands completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetCommandsCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetCommandsCompleted(object sender, ContractDeviceManager.GetCommandsCompletedEventArgs e)
        {
            DeviceManagerClient.GetCommandsCompleted -= DeviceManagerClient_GetCommandsCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            // Two levels of state: the HarmonyWebUserState holds the callback, and its UserState
            // is the UserStateOverLoad built in GetCommandsAsync, whose State is the caller's own.
            var userOverloadState = userState.UserState as UserStateOverLoad<ObservableCollection<DeviceId>>;
            var deviceIds = userOverloadState.OverloadObject;
            var webCallback = userState.Callback as Action<Dictionary<DeviceId, ObservableCollection<LanguageCommand>>, ResponseData>;
            // Built before the branch so the success callback receives the caller's own state, not
            // the UserStateOverLoad wrapper.
            var webResponse = new ResponseData(e.Cancelled, e.Error, userOverloadState.State);

            if (e.Error == null && !e.Cancelled)
            {
                #region Resolve client id's to permanent ids

                #region Convert the result

                #region Convert DeviceIds + Commands

                Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands = ConversionHelper.Convert<Dictionary<ContractDeviceManager.DeviceId, ObservableCollection<ContractDeviceManager.Command>>, Dictionary<DeviceId, ObservableCollection<LanguageCommand>>>(e.Result);
                Dictionary<DeviceId, ObservableCollection<LanguageCommand>> sortedCommands = new Dictionary<DeviceId, ObservableCollection<LanguageCommand>>();
                foreach (KeyValuePair<DeviceId, ObservableCollection<LanguageCommand>> deviceCommands in commands)
                {
                    DeviceId deviceId = deviceCommands.Key;
                    foreach (LanguageCommand cmd in deviceCommands.Value)
                    {
                        // Every command is tagged with the DeviceId key it was returned under, so
                        // each command carries its device's id.
                        cmd.DeviceId = deviceId;
                    }
                    // The sorted pair's key is a new DeviceId that copies Value and IsPersisted,
                    // or the converted key itself if sorting failed. The commands' DeviceId still
                    // refers to the converted key.
                    KeyValuePair<DeviceId, ObservableCollection<LanguageCommand>> sortedCommandList = SortLanguageCommands(deviceCommands);
                    sortedCommands.Add(sortedCommandList.Key, sortedCommandList.Value);
                }

                #endregion

                #endregion

                #endregion

                webCallback(sortedCommands, webResponse);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                // No callback on failure; e.Error is null when the call was only cancelled.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        #region Sorting Commands
        /// <summary>
        /// Orders one device's commands into five groups, appended in turn: learned commands,
        /// newest DateTaught first; unlearned names with an ASCII letter, by name; unlearned "."
        /// and "-", descending by name; unlearned all-digit names, by numeric value; then all the
        /// rest in incoming order. Example: unlearned 10, Mute, 2, #, . plus learned Play give
        /// Play, Mute, ., 2, 10, #.
        /// </summary>
        protected KeyValuePair<DeviceId, ObservableCollection<LanguageCommand>> SortLanguageCommands(KeyValuePair<DeviceId, ObservableCollection<LanguageCommand>> deviceCommands)
        {
            List<LanguageCommand> sortedList = new List<LanguageCommand>();
            try
            {
                // Learned commands come first whatever their names are.
                sortedList.AddRange(deviceCommands.Value.Where(cmd => cmd.IsLearned).OrderByDescending(cmd => cmd.DateTaught));

                Regex searchTerm = null;
                //Commands with alphabets, sorted by name
                searchTerm = new Regex(@"[a-zA-Z]+");
                // AddRange enumerates this query at once. The lambdas capture the variable
                // searchTerm, and they run before it is reassigned to the digit pattern below.
                sortedList.AddRange(deviceCommands.Value.Select(cmd => new
                                                            {
                                                                cmd,
                                                                matches = searchTerm.Matches(cmd.Name)
                                                            })
                                                        .Where(a => a.cmd.IsLearned == false && searchTerm.Matches(a.cmd.Name).Count > 0)
                                                        .OrderBy(a => a.cmd.Name)
                                                        .Select(a => a.cmd));

                // Exactly "." or "-". Neither contains a letter or digit, so no other group takes
                // them.
                sortedList.AddRange(deviceCommands.Value.Where(cmd => (cmd.Name.Equals(".") || cmd.Name.Equals("-")) && cmd.IsLearned == false).OrderByDescending(cmd => cmd.Name));

                // The anchored pattern needs the whole name to be digits. An empty name also
                // matches and int.Parse then throws, as it does for a digit string beyond int
                // range such as 99999999999; either exception abandons the sort.
                searchTerm = new Regex(@"^[0-9]*$");
                //Commands with numbers, sorted by numeric value
                sortedList.AddRange(deviceCommands.Value.Select(cmd => new
                                                            {
                                                                cmd,
                                                                matches = searchTerm.Matches(cmd.Name)
                                                            })
                                                        .Where(a => a.cmd.IsLearned == false && searchTerm.Matches(a.cmd.Name).Count > 0)
                                                        .OrderBy(a => int.Parse(a.cmd.Name))
                                                        .Select(a => a.cmd));

                // Collects what no group took, for example # or +, in incoming order. Contains
                // compares through LanguageCommand's equality.
                List<LanguageCommand> otherCommands = new List<LanguageCommand>();
                foreach (LanguageCommand item in deviceCommands.Value)
                {
                    if (!sortedList.Contains(item))
                    {
                        otherCommands.Add(item);
                    }
                }
                sortedList.AddRange(otherCommands);
                ObservableCollection<LanguageCommand> sortedCommands = new ObservableCollection<LanguageCommand>();
                sortedList.ForEach(f => sortedCommands.Add(f));

                // The key is rebuilt as a new DeviceId that carries only Value and IsPersisted.
                DeviceId d = new DeviceId();
                d.Value = deviceCommands.Key.Value;
                d.IsPersisted = deviceCommands.Key.IsPersisted;
                KeyValuePair<DeviceId, ObservableCollection<LanguageCommand>> result = new KeyValuePair<DeviceId, ObservableCollection<LanguageCommand>>(d, sortedCommands);
                return result;
            }
            catch (Exception )
            {
            }
            // Reached only after an exception; the caller then gets the input pair unchanged, in
            // the service's order and with its converted key.
            return deviceCommands;
        }
        #endregion Sorting Commands

        /// <summary>
        /// Gets the device type properties.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public void GetDeviceTypePropertiesAsync(DeviceType deviceType)
        {
        }

        /// <summary>
        /// Like GetDeviceTypePropertiesAsync, these calls of the contract take no callback and do
        /// nothing here.
        /// </summary>
        public void PingAsync()
        {
        }

        public void GetPublicDeviceAsync(PublicGlobalDeviceId deviceId)
        {
        }

        public void GetDeviceTypesAsync()
        {
        }

        /// <summary>
        /// States of SearchManufacturersAsync calls not yet answered, changed under a lock. The
        /// completion acts on a result only while its state is still in this list.
        /// </summary>
        protected List<HarmonyWebUserState> m_SearchManufacturersCallStateList = new List<HarmonyWebUserState>();

        /// <summary>
        /// Searches the manufacturers.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="maxResults">The max results.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void SearchManufacturersAsync(string manufacturer, int maxResults, Action<ObservableCollection<string>, ResponseData> callback, object userState)
        {
            try
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchManufacturers, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog,
                    new NameValuePair { Name = "Manufacturer", Value = manufacturer },
                    new NameValuePair { Name = "MaxResults", Value = maxResults.ToString() });

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            // The handler is added once per call, so with several calls outstanding it runs
            // several times per completion; the state list lets only the first of those runs act.
            DeviceManagerClient.SearchManufacturersCompleted += DeviceManagerClient_SearchManufacturersCompleted;

            #region Call the service operation
            // The state joins the list before the request goes out, so even an immediate
            // completion finds it.
            var harmonyWebUserState = new HarmonyWebUserState(userState, callback);

            lock (m_SearchManufacturersCallStateList)
            {
                m_SearchManufacturersCallStateList.Add(harmonyWebUserState);
            }

            #region Invoke service with converted operations

            DeviceManagerClient.SearchManufacturersAsync(manufacturer, maxResults, harmonyWebUserState);
            #endregion
            #endregion


        }

        /// <summary>
        /// Devices the manager client_ search manufacturers completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.SearchManufacturersCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_SearchManufacturersCompleted(object sender, ContractDeviceManager.SearchManufacturersCompletedEventArgs e)
        {
            var state = e.UserState as HarmonyWebUserState;
            // A state not in the list, one already handled or not from this method, makes this run
            // return before touching the subscription or the callback.
            if (!m_SearchManufacturersCallStateList.Contains(state))
            {
                return;
            }
            else
            {
                lock (m_SearchManufacturersCallStateList)
                {
                    // Removing the state marks the completion as handled, so any further run for
                    // it returns at the check above.
                    m_SearchManufacturersCallStateList.Remove(state);
                }
            }

            // Removes one subscription copy, matching the one added by the call that just
            // finished.
            DeviceManagerClient.SearchManufacturersCompleted -= DeviceManagerClient_SearchManufacturersCompleted;
            var webCallback = state.Callback as Action<ObservableCollection<string>, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                ObservableCollection<string> processedresult = null;
                #region Resolve client id's to permanent ids

                #region Convert the result
                #region Convert keys
                // The manufacturer names are passed on exactly as the service returned them.
                processedresult = e.Result;
                #endregion
                #endregion
                #endregion

                webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, state.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchManufacturers, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Validates the device.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="modelNumber">The model number.</param>
        /// <param name="deviceId">The device id.</param>
        /// <param name="answeredQuestions">The answered questions.</param>
        /// <param name="maxResults">The max results.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void ValidateDeviceAsync(string manufacturer, string modelNumber, PublicGlobalDeviceId deviceId, ObservableCollection<DeviceManagerAnswer> answeredQuestions, int maxResults, Action<object, ResponseData> callback, object userState)
        {
            try
            {
                // A null answeredQuestions throws inside this try and is only logged; the request
                // is still sent further down, with null answers.
                List<NameValuePair> answers = answeredQuestions.Select(a => new NameValuePair { Name = a.QuestionType.ToString(), Value = a.ChosenAnswer.Value.ToString() }).ToList<NameValuePair>();
                answers.Add(new NameValuePair { Name = "Manufacturer", Value = manufacturer });
                answers.Add(new NameValuePair { Name = "DeviceModel", Value = modelNumber });
                answers.Add(new NameValuePair { Name = "MaxResults", Value = maxResults.ToString() });
                answers.Add(new NameValuePair { Name = "PublicGlobalDeviceId", Value = deviceId.Value.ToString() });
                ClientSideLogger.Log(TargetOperation.DeviceManagerValidateDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, answers.ToArray());

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerValidateDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.ValidateDeviceCompleted += DeviceManager_ValidateDeviceCompleted;

            #region Call the service operation

            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            ContractDeviceManager.PublicGlobalDeviceId repDeviceId = ConversionHelper.Convert<PublicGlobalDeviceId, ContractDeviceManager.PublicGlobalDeviceId>(deviceId);
            ObservableCollection<ContractDeviceManager.Answer> repAnswers = null;
            // A null answer collection stays null rather than becoming empty.
            if (answeredQuestions != null)
            {
                repAnswers = new ObservableCollection<ContractDeviceManager.Answer>();

                foreach (DeviceManagerAnswer answer in answeredQuestions)
                {
                    // Answers are converted one at a time, in their incoming order.
                    repAnswers.Add(ConversionHelper.Convert<DeviceManagerAnswer, ContractDeviceManager.Answer>(answer));
                }
            }
            #endregion

            #region Invoke service with converted operations

            DeviceManagerClient.ValidateDeviceAsync(manufacturer, modelNumber, repDeviceId, repAnswers, maxResults, new HarmonyWebUserState(userState, callback));
            #endregion

            #endregion
        }

        /// <summary>
        /// Devices the manager_ validate device completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ValidateDeviceCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManager_ValidateDeviceCompleted(object sender, ContractDeviceManager.ValidateDeviceCompletedEventArgs e)
        {
            DeviceManagerClient.ValidateDeviceCompleted -= DeviceManager_ValidateDeviceCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<object, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                // Without a callback of the expected type, a successful result is dropped and
                // nothing is called.
                if (webCallback != null)
                {
                    object processedresult = null;
                    #region Convert the result
                    // Two result kinds are converted: a success result becomes
                    // ValidateDeviceSuccessResult and a question result becomes
                    // ValidateDeviceQuestionsResult. Any other kind reaches the callback as null.
                    if (e.Result is ContractDeviceManager.SuccessVerifyDeviceResult)
                    {
                        processedresult = ConversionHelper.Convert<ContractDeviceManager.SuccessVerifyDeviceResult, ValidateDeviceSuccessResult>(e.Result as ContractDeviceManager.SuccessVerifyDeviceResult);
                    }
                    else if (e.Result is ContractDeviceManager.QuestionVerifyDeviceResult)
                    {
                        processedresult = ConversionHelper.Convert<ContractDeviceManager.QuestionVerifyDeviceResult, ValidateDeviceQuestionsResult>(e.Result as ContractDeviceManager.QuestionVerifyDeviceResult);
                    }
                    #endregion

                    webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerValidateDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }


        /// <summary>
        /// To Detect Language When Recieved from Harmony Desktop
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="maxNewCommands"></param>
        /// <param name="learnedCommands"></param>
        /// <param name="callback"></param>
        public void DetectLanguageAsync(DeviceType deviceType, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageResult, string, ResponseData> callback)
        {
            // The overload without userState passes null, which comes back as the UserState of the
            // ResponseData.
            DetectLanguageAsync(deviceType, maxNewCommands, learnedCommands, callback, null);
        }

        public void DetectLanguageAsync(DeviceType deviceType, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageResult, string, ResponseData> callback, object userState)
        {
            try
            {
                // Each learned command is logged with its key code, status and raw IR text. A null
                // collection throws here and is only logged.
                List<NameValuePair> answers = learnedCommands.Select(l => new NameValuePair { Name = string.Format("Language Command {0}", l.Name), Value = string.Format("Keycode:{0} Status:{1} RawIr:{2}", l.KeyCode, l.Status, l.RawIr) }).ToList<NameValuePair>();
                answers.Add(new NameValuePair { Name = "DeviceType", Value = deviceType.ToString() });
                answers.Add(new NameValuePair { Name = "maxNewCommands", Value = maxNewCommands.ToString() });
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguage, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, answers.ToArray());
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguage, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.DetectLanguageCompleted += DeviceManagerClient_DetectLanguageCompleted;


            #region Invoke service with converted operations
            var repDeviceType = ConversionHelper.Convert<DeviceType, ContractDeviceManager.DeviceType>(deviceType);
            var repLearnedCommands = ConversionHelper.Convert<ObservableCollection<LearnedCommand>, ObservableCollection<ContractDeviceManager.LearnedCommand>>(learnedCommands);
            // The device type and the learned commands are converted to contract types and sent
            // together with maxNewCommands.
            DeviceManagerClient.DetectLanguageAsync(repDeviceType, maxNewCommands, repLearnedCommands, new HarmonyWebUserState(userState, callback));
            #endregion
        }

        /// <summary>
        /// Adds the device ids of the given accounts for assistance.
        /// </summary>
        /// <param name="accountIds"></param>
        /// <param name="callback"></param>
        /// <param name="userState"></param>
        public void AddDeviceIdsIntheAccountForMHAssistAsync(ObservableCollection<AccountId> accountIds, Action<bool, ResponseData> callback, object userState)
        {
            // Unlike the other calls here, nothing is logged and the access timer is not
            // restarted.
            DeviceManagerClient.AddDeviceIdsInTokenForMHAssistCompleted += DeviceManagerClient_AddDeviceIdsInTokenForMHAssistCompleted;
            #region Convert Account Ids
            ObservableCollection<ContractDeviceManager.AccountId> repIds = ConversionHelper.Convert<ObservableCollection<AccountId>, ObservableCollection<ContractDeviceManager.AccountId>>(accountIds);
            #endregion
            DeviceManagerClient.AddDeviceIdsInTokenForMHAssistAsync(repIds, new HarmonyWebUserState(userState, callback));
        }
        
        /// <summary>
        /// Devices the manager client_ add device ids in token for MH assist completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceIdsInTokenForMHAssistCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_AddDeviceIdsInTokenForMHAssistCompleted(object sender, ContractDeviceManager.AddDeviceIdsInTokenForMHAssistCompletedEventArgs e)
        {
            DeviceManagerClient.AddDeviceIdsInTokenForMHAssistCompleted -= DeviceManagerClient_AddDeviceIdsInTokenForMHAssistCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<bool, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                bool processedresult = false;
                if (webCallback != null)
                {
                    // processedresult ends equal to e.Result: true is copied, and false is already
                    // the starting value.
                    if (e.Result)
                    { 
                        processedresult = e.Result;
                    }

                    webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguage, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        void DeviceManagerClient_DetectLanguageCompleted(object sender, ContractDeviceManager.DetectLanguageCompletedEventArgs e)
        {
            DeviceManagerClient.DetectLanguageCompleted -= DeviceManagerClient_DetectLanguageCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<DetectLanguageResult, string, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                if (webCallback != null)
                {
                    DetectLanguageResult processedresult = null;
                    // recognizedModel stays null, so the callback's string argument carries
                    // nothing from this result.
                    string recognizedModel = null;
                    #region Convert the result
                    // A null result is passed on as null rather than converted.
                    if (e.Result != null)
                    {
                        processedresult = ConversionHelper.Convert<ContractDeviceManager.DetectLanguageResult, DetectLanguageResult>(e.Result);
                    }
                    #endregion

                    webCallback(processedresult, recognizedModel, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguage, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// To Detect Language For Multi Codes When Recieved from Harmony Desktop or HarmonyProvisioning(all non-learning clients)
        /// </summary>
        /// <param name="publicGlobalDeviceId"></param>
        /// <param name="maxNewCommands"></param>
        /// <param name="learnedCommands"></param>
        /// <param name="callback"></param>
        public void DetectLanguageForMultiCodeDeviceAsync(PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageForMultiCodeDeviceResult, string, ResponseData> callback)
        {
            // The short overload passes a null user state.
            DetectLanguageForMultiCodeDeviceAsync(publicGlobalDeviceId, maxNewCommands, learnedCommands, callback, null);
        }
        public void DetectLanguageForMultiCodeDeviceAsync(PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageForMultiCodeDeviceResult, string, ResponseData> callback, object userState)
        {
            try
            {
                // Logs the same learned-command details as DetectLanguageAsync, with the global
                // device id in place of the device type.
                List<NameValuePair> answers = learnedCommands.Select(l => new NameValuePair { Name = string.Format("Language Command {0}", l.Name), Value = string.Format("Keycode:{0} Status:{1} RawIr:{2}", l.KeyCode, l.Status, l.RawIr) }).ToList<NameValuePair>();
                answers.Add(new NameValuePair { Name = "GlobalDeviceId", Value = publicGlobalDeviceId.Value.ToString() });
                answers.Add(new NameValuePair { Name = "maxNewCommands", Value = maxNewCommands.ToString() });
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguageForMultiCodeDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, answers.ToArray());
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguageForMultiCodeDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.DetectLanguageForMultiCodeDeviceCompleted += DeviceManagerClient_DetectLanguageForMultiCodeDeviceCompleted;


            #region Invoke service with converted operations

            // The device is identified by its public global id converted to the contract type, not
            // by a device type.
            ContractDeviceManager.PublicGlobalDeviceId repGlobalDeviceId = ConversionHelper.Convert<PublicGlobalDeviceId, ContractDeviceManager.PublicGlobalDeviceId>(publicGlobalDeviceId);
            var repLearnedCommands = ConversionHelper.Convert<ObservableCollection<LearnedCommand>, ObservableCollection<ContractDeviceManager.LearnedCommand>>(learnedCommands);
            DeviceManagerClient.DetectLanguageForMultiCodeDeviceAsync(repGlobalDeviceId, maxNewCommands, repLearnedCommands, new HarmonyWebUserState(userState, callback));
            #endregion
        }

        /// <summary>
        /// Devices the manager client_ detect language for multi code device completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_DetectLanguageForMultiCodeDeviceCompleted(object sender, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceCompletedEventArgs e)
        {
            DeviceManagerClient.DetectLanguageForMultiCodeDeviceCompleted -= DeviceManagerClient_DetectLanguageForMultiCodeDeviceCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<DetectLanguageForMultiCodeDeviceResult, string, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                if (webCallback != null)
                {
                    DetectLanguageForMultiCodeDeviceResult processedresult = null;
                    // As in DetectLanguage, the string handed to the callback is null in this
                    // handler.
                    string recognizedModel = null;
                    #region Convert the result
                    if (e.Result != null)
                    {
                        processedresult = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult, DetectLanguageForMultiCodeDeviceResult>(e.Result);
                    }
                    #endregion

                    webCallback(processedresult, recognizedModel, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerDetectLanguageForMultiCodeDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }


        /// <summary>
        /// Gets all teaching commands.
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="callback"></param>
        public void GetAllTeachingCommandsAsync(DeviceType deviceType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback)
        {
            // The short overload passes a null user state.
            GetAllTeachingCommandsAsync(deviceType, callback, null);
        }
        /// <summary>
        /// Gets all teaching commands.
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="callback"></param>
        public void GetAllTeachingCommandsAsync(DeviceType deviceType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback, object userState)
        {
            try
            {
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "DeviceType", Value = deviceType.ToString() });
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.GetAllTeachingCommandsCompleted += DeviceManagerClient_GetAllTeachingCommandsCompleted;

            #region Call the service operation

            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            // Only the converted device type is sent; the completion converts a
            // GetAllTeachingCommandsResult back to the web type.
            var repDeviceType = ConversionHelper.Convert<DeviceType, ContractDeviceManager.DeviceType>(deviceType);
            #endregion

            #region Invoke service with converted operations

            DeviceManagerClient.GetAllTeachingCommandsAsync(repDeviceType, new HarmonyWebUserState(userState, callback));
            #endregion

            #endregion

        }

        /// <summary>
        /// Devices the manager client_ get all teaching commands completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetAllTeachingCommandsCompleted(object sender, ContractDeviceManager.GetAllTeachingCommandsCompletedEventArgs e)
        {
            DeviceManagerClient.GetAllTeachingCommandsCompleted -= DeviceManagerClient_GetAllTeachingCommandsCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<GetAllTeachingCommandsResult, string, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                if (webCallback != null)
                {
                    GetAllTeachingCommandsResult processedresult = null;
                    // As in the language detection handlers, recognizedModel is passed on as null.
                    string recognizedModel = null;
                    #region Convert the result
                    if (e.Result != null)
                    {
                        processedresult = ConversionHelper.Convert<ContractDeviceManager.GetAllTeachingCommandsResult, GetAllTeachingCommandsResult>(e.Result);
                    }
                    #endregion

                    webCallback(processedresult, recognizedModel, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Searches the global devices.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="modelNumber">The model number.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="maxResults">The max results.</param>
        /// <param name="callback">The callback.</param>
        public void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, DeviceType deviceType, GlobalDeviceSearchType searchType, int maxResults, Action<GlobalDevicesSearchResult, string, ResponseData> callback)
        {
            // The short overload passes a null user state.
            SearchGlobalDevicesAsync(manufacturer, modelNumber, deviceType, searchType, maxResults, callback, null);
        }

        /// <summary>
        /// Searches the global devices.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="modelNumber">The model number.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="maxResults">The max results.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, DeviceType deviceType, GlobalDeviceSearchType searchType, int maxResults, Action<GlobalDevicesSearchResult, string, ResponseData> callback, object userState)
        {
            try
            {
                // Logs every search parameter; none of them is flagged as PII here.
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog,
                    new NameValuePair { Name = "Manufacturer", Value = manufacturer },
                    new NameValuePair { Name = "Model Number", Value = modelNumber },
                    new NameValuePair { Name = "DeviceType", Value = deviceType.ToString() },
                    new NameValuePair { Name = "GlobalDeviceSearchType", Value = searchType.ToString() },
                    new NameValuePair { Name = "MaxResults", Value = maxResults.ToString() });

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.SearchGlobalDevicesCompleted += DeviceManagerClient_SearchGlobalDevicesCompleted;

            #region Call the service operation

            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            var repDeviceType = ConversionHelper.Convert<DeviceType, ContractDeviceManager.DeviceType>(deviceType);
            var repSearchType = ConversionHelper.Convert<GlobalDeviceSearchType, ContractDeviceManager.GlobalDeviceSearchType>(searchType);
            #endregion

            #region Invoke service with converted operations
            var harmonyWebUserState = new HarmonyWebUserState(userState, callback);

            // The state joins m_SearchGlobalDevicesCallStateList under its lock before the request
            // leaves, as in the manufacturer search.
            lock (m_SearchGlobalDevicesCallStateList)
            {
                m_SearchGlobalDevicesCallStateList.Add(harmonyWebUserState);
            }

            DeviceManagerClient.SearchGlobalDevicesAsync(manufacturer, modelNumber, repDeviceType, repSearchType, maxResults, harmonyWebUserState);
            #endregion

            #endregion
        }

        protected List<HarmonyWebUserState> m_SearchPublicDevicesCallStateList = new List<HarmonyWebUserState>();
        /// <summary>
        /// Outstanding global device search states.
        /// DeviceManagerClient_SearchGlobalDevicesCompleted acts only on a state still in this list
        /// and removes that state as it does.
        /// </summary>
        protected List<HarmonyWebUserState> m_SearchGlobalDevicesCallStateList = new List<HarmonyWebUserState>();

        /// <summary>
        /// Devices the manager client_ search global devices completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.SearchGlobalDevicesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_SearchGlobalDevicesCompleted(object sender, ContractDeviceManager.SearchGlobalDevicesCompletedEventArgs e)
        {
            var state = e.UserState as HarmonyWebUserState;

            // Same duplicate filter as the manufacturer search: a state not in the list makes this
            // run return at once.
            if (!m_SearchGlobalDevicesCallStateList.Contains(state))
            {
                return;
            }
            else
            {
                lock (m_SearchGlobalDevicesCallStateList)
                {
                    m_SearchGlobalDevicesCallStateList.Remove(state);
                }
            }

            // Removes one subscription copy, matching the one added by the finished call.
            DeviceManagerClient.SearchGlobalDevicesCompleted -= DeviceManagerClient_SearchGlobalDevicesCompleted;
            var webCallback = state.Callback as Action<GlobalDevicesSearchResult, string, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                if (webCallback != null)
                {
                    GlobalDevicesSearchResult processedresult = null;
                    string recognizedModel = null;
                    #region Convert the result
                    if (e.Result != null)
                    {
                        processedresult = ConversionHelper.Convert<ContractDeviceManager.GlobalDevicesSearchResult, GlobalDevicesSearchResult>(e.Result);
                    }
                    #endregion

                    webCallback(processedresult, recognizedModel, new ResponseData(e.Cancelled, e.Error, state.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Handles the completed request for the global language commands.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetGlobalLanguageCommandsCompletedEventArgs"/> instance containing the event data.</param>
        public void DeviceManagerClient_GetGlobalLanguageCommandsCompleted(object sender, ContractDeviceManager.GetGlobalLanguageCommandsCompletedEventArgs e)
        {
            // Public, unlike the other completion handlers. It detaches one subscription copy and
            // unpacks the HarmonyWebUserState built in GetGlobalLanguageCommandsAsync.
            DeviceManagerClient.GetGlobalLanguageCommandsCompleted -= DeviceManagerClient_GetGlobalLanguageCommandsCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<ObservableCollection<LanguageCommand>, string, ResponseData>;
            // Built before the branch; on success it carries false, null and the caller's own
            // state.
            var webResponse = new ResponseData(e.Cancelled, e.Error, userState.UserState);

            if (e.Error == null && !e.Cancelled)
            {
                #region Resolve client id's to permanent ids

                #region Convert the result

                #region Convert result

                // The contract commands become web LanguageCommands. Unlike GetCommands, no
                // DeviceId is set on them and no sorting is done.
                ObservableCollection<LanguageCommand> commands = ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.Command>, ObservableCollection<LanguageCommand>>(e.Result);

                #endregion

                #endregion

                #endregion

                // The string argument is String.Empty here, where the teaching command handlers
                // pass null.
                webCallback(commands, String.Empty, webResponse);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Gets the global language commands for a device.
        /// </summary>
        /// <param name="globalLanguageVersionId">The global language version id.</param>
        /// <param name="callback">The callback function called when this method is completed.</param>
        public void GetGlobalLanguageCommandsAsync(GlobalLanguageVersionId globalLanguageVersionId, Action<ObservableCollection<LanguageCommand>, string, ResponseData> callback)
        {
            // The short overload passes a null user state.
            GetGlobalLanguageCommandsAsync(globalLanguageVersionId, callback, null);
        }

        /// <summary>
        /// Gets the global language commands for a device.
        /// </summary>
        /// <param name="globalLanguageVersionId">The global language version id.</param>
        /// <param name="callback">The callback function called when this method is completed.</param>
        public void GetGlobalLanguageCommandsAsync(GlobalLanguageVersionId globalLanguageVersionId, Action<ObservableCollection<LanguageCommand>, string, ResponseData> callback, object userState)
        {
            try
            {
                // The id is logged through its own ToString, so the log shows whatever that type
                // prints.
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "GlobalLanguageVersionId", Value = globalLanguageVersionId.ToString() });

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.GetGlobalLanguageCommandsCompleted += DeviceManagerClient_GetGlobalLanguageCommandsCompleted;

            #region Call the service operation
            #region Convert WebOperation to equivalent HarmonyPlatform Operation

            ContractDeviceManager.GlobalLanguageVersionId repGlobalLanguageVersionId = ConversionHelper.Convert<GlobalLanguageVersionId, ContractDeviceManager.GlobalLanguageVersionId>(globalLanguageVersionId);

            #endregion

            #region Invoke service with converted operations

            // The state pairs the caller's state with the callback; the completion handler uses it
            // to find both.
            var uState = new HarmonyWebUserState(userState, callback);

            DeviceManagerClient.GetGlobalLanguageCommandsAsync(repGlobalLanguageVersionId, uState);

            #endregion

            #endregion
        }

        /// <summary>
        /// Gets all teaching commands that can be blasted for the given power and input types
        /// </summary>
        /// <param name="deviceType">Device type which must be any one of TV or receiver</param>
        /// <param name="powerType">Power type which must be one of power on, power off or universal</param>
        /// <param name="inputType">Input type which must be one of in-place switching or sequential switching</param>
        /// <param name="callback">Callback to which data must be returned</param>
        public void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(DeviceType deviceType, PowerType powerType, InputType inputType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback)
        {
            // The short overload passes a null user state.
            GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(deviceType, powerType, inputType, callback, null);
        }

        /// <summary>
        /// Gets all teaching commands that can be blasted for the given power and input types
        /// </summary>
        /// <param name="deviceType">Device type which must be any one of TV or receiver</param>
        /// <param name="powerType">Power type which must be one of power on, power off or universal</param>
        /// <param name="inputType">Input type which must be one of in-place switching or sequential switching</param>
        /// <param name="callback">Callback to which data must be returned</param>
        public void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(DeviceType deviceType, PowerType powerType, InputType inputType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback, object userState)
        {
            try
            {
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "DeviceType", Value = deviceType.ToString() });
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted += DeviceManagerClient_GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted;

            #region Call the service operation

            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            var repDeviceType = ConversionHelper.Convert<DeviceType, ContractDeviceManager.DeviceType>(deviceType);
            // The power type is mapped by member name with case-sensitive Enum.Parse, so each
            // PowerType name must also exist in PowerButtonType. An unknown name throws
            // ArgumentException out of this method, outside the logging try.
            var repPowerType = (ContractDeviceManager.PowerButtonType)Enum.Parse(typeof(ContractDeviceManager.PowerButtonType), powerType.ToString(), false);
            // The input type goes through ConversionHelper to the contract InputSwitchingType
            // instead.
            var repInputType = ConversionHelper.Convert<InputType, ContractDeviceManager.InputSwitchingType>(inputType);
            #endregion

            #region Invoke service with converted operations

            DeviceManagerClient.GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(repDeviceType, repPowerType, repInputType, new HarmonyWebUserState(userState, callback));
            #endregion

            #endregion
        }

        /// <summary>
        /// Handles the completed request for the teaching commands of the given power and input types.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted(object sender, ContractDeviceManager.GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs e)
        {
            DeviceManagerClient.GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted -= DeviceManagerClient_GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<GetAllTeachingCommandsResult, string, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                if (webCallback != null)
                {
                    GetAllTeachingCommandsResult processedresult = null;
                    // As in the other teaching command handler, recognizedModel is passed on as
                    // null.
                    string recognizedModel = null;
                    #region Convert the result

                    if (e.Result != null)
                    {
                        processedresult = ConversionHelper.Convert<ContractDeviceManager.GetAllTeachingCommandsResult, GetAllTeachingCommandsResult>(e.Result);
                    }

                    #endregion

                    webCallback(processedresult, recognizedModel, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DCGetTeachingCommands, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }
        /// <summary>
        /// Gets the keyboard locales.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void GetKeyboardLocalesAsync(DeviceId deviceId, Action<ObservableCollection<WDM.KeyboardLocale>, ResponseData> callback, object userState)
        {
            // Here the handler is attached before logging and the timer restart, the reverse of
            // most calls in this class.
            DeviceManagerClient.GetKeyboardLocalesCompleted += DeviceManagerClient_GetKeyboardLocalesCompleted;

            #region Call the service operation

            #region Invoke service with converted operations

            try
            {
                // deviceId itself is logged through ToString as PII, not its Value.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetKeyboardLocale, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog, new NameValuePair { Name = "DeviceId", Value = deviceId.ToString(), IsPiiData = true});

                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerUpdateMyData, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.GetKeyboardLocalesAsync(Calbelia.Harmony.Web.Data.Web.ConversionHelper.Convert<DeviceId, ContractDeviceManager.DeviceId>(deviceId), new HarmonyWebUserState(userState, callback));

            #endregion

            #endregion
        }

        /// <summary>
        /// Devices the manager client_ get keyboard locales completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetKeyboardLocalesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetKeyboardLocalesCompleted(object sender, ContractDeviceManager.GetKeyboardLocalesCompletedEventArgs e)
        {
            DeviceManagerClient.GetKeyboardLocalesCompleted -= DeviceManagerClient_GetKeyboardLocalesCompleted;
            var userState = e.UserState as HarmonyWebUserState;
            var webCallback = userState.Callback as Action<ObservableCollection<WDM.KeyboardLocale>, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                if (webCallback != null)
                {
                    // A null result without an error leads to no callback at all, while an empty
                    // collection is converted and passed on.
                    if (e.Result != null)
                    {
                        ObservableCollection<WDM.KeyboardLocale> processedresult = new ObservableCollection<WDM.KeyboardLocale>();

                        #region Convert the result

                        // The empty collection created just before is replaced by the conversion's
                        // result.
                        processedresult = ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.KeyboardLocale>, ObservableCollection<WDM.KeyboardLocale>>(e.Result);

                        #endregion

                        webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
                    }
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetKeyboardLocale, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Searches multiple GlobalDevices
        /// </summary>
        /// <param name="deviceSearchRequest"></param>
        /// <param name="callback"></param>
        /// <param name="userState"></param>
        public void SearchMultipleGlobalDevicesAsync(ObservableCollection<DeviceSearchRequest> deviceSearchRequest, Action<ObservableCollection<DeviceSearchResponse>, ResponseData> callback, object userState)
        {
            try
            {
                // Only the start of the search is logged, not the requests themselves.
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchMultipleGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog);
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchMultipleGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            // The whole request collection is converted before the handler is attached.
            ObservableCollection<ContractDeviceManager.DeviceSearchRequest> repSearchType = ConversionHelper.Convert<ObservableCollection<DeviceSearchRequest>, ObservableCollection<ContractDeviceManager.DeviceSearchRequest>>(deviceSearchRequest);
            #endregion
            DeviceManagerClient.SearchMultipleGlobalDevicesCompleted += DeviceManagerClient_SearchMultipleGlobalDevicesCompleted;
            DeviceManagerClient.SearchMultipleGlobalDevicesAsync(repSearchType, new HarmonyWebUserState(userState, callback));

        }

        /// <summary>
        /// Devices the manager client_ search multiple global devices completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.SearchMultipleGlobalDevicesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_SearchMultipleGlobalDevicesCompleted(object sender, ContractDeviceManager.SearchMultipleGlobalDevicesCompletedEventArgs e)
        {
            DeviceManagerClient.SearchMultipleGlobalDevicesCompleted -= DeviceManagerClient_SearchMultipleGlobalDevicesCompleted;
            var userState = e.UserState as HarmonyWebUserState;

            var webCallback = userState.Callback as Action<ObservableCollection<DeviceSearchResponse>, ResponseData>;
            // The callback check is part of the success condition. When a successful call has no
            // callback of the expected type, it goes to the else branch, which logs the cancelled
            // text and passes a null error on.
            if (e.Error == null && !e.Cancelled && webCallback != null)
            {
                ObservableCollection<DeviceSearchResponse> processedresult = null;
                // A null result reaches the callback as null.
                if (e.Result != null)
                {
                    processedresult = ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.DeviceSearchResponse>, ObservableCollection<DeviceSearchResponse>>(e.Result);
                }
                webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchMultipleGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Searches the devices found by an IP scan.
        /// </summary>
        /// <param name="deviceSearchRequest"></param>
        /// <param name="callback"></param>
        /// <param name="userState"></param>
        public void SearchIPScanDevicesAsync(ObservableCollection<IPScanDeviceSearchRequest> deviceSearchRequest, Action<ObservableCollection<DeviceSearchResponse>, ResponseData> callback, object userState)
        {
            try
            {
                // As with the multiple search, only the start is logged.
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchIPScanDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog);
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchIPScanDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            #region Convert WebOperation to equivalent HarmonyPlatform Operation
            // The IP scan requests are converted as a whole to their contract type.
            ObservableCollection<ContractDeviceManager.IPScanDeviceSearchRequest> repSearchType = ConversionHelper.Convert<ObservableCollection<IPScanDeviceSearchRequest>, ObservableCollection<ContractDeviceManager.IPScanDeviceSearchRequest>>(deviceSearchRequest);            
            #endregion
            DeviceManagerClient.SearchIPScanDevicesCompleted += DeviceManagerClient_SearchIPScanDevicesCompleted;
            DeviceManagerClient.SearchIPScanDevicesAsync(repSearchType, new HarmonyWebUserState(userState, callback));

        }

        /// <summary>
        /// Devices the manager client_ search IP scan devices completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.SearchIPScanDevicesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_SearchIPScanDevicesCompleted(object sender, ContractDeviceManager.SearchIPScanDevicesCompletedEventArgs e)
        {
            DeviceManagerClient.SearchIPScanDevicesCompleted -= DeviceManagerClient_SearchIPScanDevicesCompleted;
            var userState = e.UserState as HarmonyWebUserState;

            var webCallback = userState.Callback as Action<ObservableCollection<DeviceSearchResponse>, ResponseData>;
            // The same success condition as the multiple search: a callback of the expected type
            // is required as well.
            if (e.Error == null && !e.Cancelled && webCallback != null)
            {
                ObservableCollection<DeviceSearchResponse> processedresult = null;
                if (e.Result != null)
                {
                    processedresult = ConversionHelper.Convert<ObservableCollection<ContractDeviceManager.DeviceSearchResponse>, ObservableCollection<DeviceSearchResponse>>(e.Result);
                }
                webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerSearchIPScanDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }

        /// <summary>
        /// Gets the global devices asynchronous.
        /// </summary>
        /// <param name="globalDeviceIds">The global device ids.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="userState">State of the user.</param>
        public void GetGlobalDevicesAsync(ObservableCollection<long> globalDeviceIds, Action<ObservableCollection<Data.HarmonyPlatform.DeviceManager.GlobalDevice>, ResponseData> callback, object userState)
        {
            try
            {
                // No parameters are logged for this call.
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetGlobalDevices, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallLog);
                #region Reset the access timer

                AccessTimer.Reset();

                #endregion
            }
            catch (Exception webEx)
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceExceptionLog, new NameValuePair { Name = "Exception Message", Value = webEx.Message });
            }
            DeviceManagerClient.GetGlobalDevicesCompleted += DeviceManagerClient_GetGlobalDevicesCompleted;

            // The long ids are sent as they are, with no conversion.
            DeviceManagerClient.GetGlobalDevicesAsync(globalDeviceIds, new HarmonyWebUserState(userState, callback));

        }

        /// <summary>
        /// Handles the GetGlobalDevicesCompleted event of the DeviceManagerClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Data.HarmonyPlatform.DeviceManager.GetGlobalDevicesCompletedEventArgs"/> instance containing the event data.</param>
        void DeviceManagerClient_GetGlobalDevicesCompleted(object sender, ContractDeviceManager.GetGlobalDevicesCompletedEventArgs e)
        {
            DeviceManagerClient.GetGlobalDevicesCompleted -= DeviceManagerClient_GetGlobalDevicesCompleted;

            #region Deconstruct the callback and the user state

            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;

            var webCallback = userState.Callback as Action<ObservableCollection<Data.HarmonyPlatform.DeviceManager.GlobalDevice>, ResponseData>;

            #endregion

            // The same success condition as the search handlers, callback included.
            if (e.Error == null && !e.Cancelled && webCallback != null)
            {
                ObservableCollection<ContractDeviceManager.GlobalDevice> processedresult = null;
                if (e.Result != null)
                {
                    // The service's GlobalDevice collection is handed over without conversion, so
                    // processedresult always equals e.Result.
                    processedresult = e.Result;
                }
                webCallback(processedresult, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManagerGetDevice, UserEventType.Start, TargetType.ServiceAPI, SubType.ServiceCallbackLog, new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

                #region Handle the exception

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.DeviceManager);

                #endregion
            }
        }


        #endregion
    }
}
