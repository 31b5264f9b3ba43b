/*
 * Runs a global device search for the current Device and turns the outcome into one of the string
 * results below, passed to the callback given to Search or to a public overload. The search result
 * fans out: a multi-code match is staged as an add operation in task state, a match is either
 * saved through a published save message and then given an input type, or added directly through
 * UpdateMyDataAsync and read back, and empty or failed results report PrivateMatch or Failure.
 * Most steps share data through GlobalState and the task state under "/temp/..." keys, so each
 * step expects the earlier ones to have written those keys. StoreFactory<T> finds or creates a
 * per-task CommandStore or UserFeatureStore in the same state lists.
 */
namespace Calbelia.Harmony.Web.Library.Models.Device
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Ninject.Core;

    /// <summary>
    /// Each instance holds the callback, account and pending match for one search flow, so the
    /// caller should not run two flows at once on the same instance.
    /// </summary>
    public class SearchGlobalDevice
    {
        #region Fields

        /// <summary>
        /// Result strings handed to the callback; callers compare against these values, and
        /// AllDevicesAdded carries the value "DeviceAdded" rather than its own name.
        /// </summary>
        public const string Match = "Match";
        public const string MultiCodeMatch = "MultiCodeMatch";
        public const string AllDevicesAdded = "DeviceAdded";
        public const string PrivateMatch = "PrivateMatch";
        public const string Failure = "Failure";
        public const string LastChanceMatch = "LastChanceMatch";
        public const string CloseMatch = "CloseMatch";

        /// <summary>
        /// Set by ObtainAccount from task state; GetAccountId and the input-type requests read it,
        /// so ObtainAccount must run before them.
        /// </summary>
        private Account m_Account;
        /// <summary>
        /// Set by Search and by the public StoreMultiCodeDevice and AddPublicDevice overloads;
        /// RaiseOperationCompleteEvent invokes it without a null check.
        /// </summary>
        private Action<Common.EventArgs<string>> m_Callback;
        /// <summary>
        /// Remembered by AddDevice so that DeviceSaveCompleted, which only receives a string, can
        /// still request the input type for that match.
        /// </summary>
        private PublicDeviceSearchMatch m_PublicDeviceSearchMatch;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Device being searched for; its manufacturer, model number and type drive the search, and
        /// GetDeviceInputTypeCompleted replaces it with the copy read from GlobalState.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Not injected, so the caller must set it before Search or AddPublicDevice runs.
        /// </summary>
        public IWebDeviceManager DeviceManager { get; set; }

        public GlobalDeviceSearchType GlobalDeviceSearchType { get; set; }

        public StateList States { get; set; }

        public bool AddToAccountIfMultiCode { get; set; }

        /// <summary>
        /// Injected, but DeviceSaveCompleted and SetDeviceInputType fall back to the service
        /// locator when it is still null.
        /// </summary>
        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        /// <summary>
        /// Holds only DeviceType.Hub, so IsCloseMatchCompatibleDeviceType is true for that type
        /// alone.
        /// </summary>
        public static readonly DeviceType[] CloseMatchCompatibleDeviceTypes = { DeviceType.Hub };

        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        #endregion Properties

        #region Operations

        /// <summary>
        /// Searches from page offset 1 and continues in SearchGlobalDevicesCompleted; a null Device
        /// reports Failure at once without calling the manager.
        /// </summary>
        public void Search(Action<Common.EventArgs<string>> callback)
        {
            m_Callback = callback;

            if (Device != null)
            {
                int pageOffset = 1;
                DeviceManager.SearchGlobalDevicesAsync(Device.Manufacturer, Device.ModelNumber, Device.DeviceType, GlobalDeviceSearchType, pageOffset, SearchGlobalDevicesCompleted);
            }
            else
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(Failure));
            }
        }

        public static bool IsCloseMatchCompatibleDeviceType(DeviceType deviceType)
        {
            return CloseMatchCompatibleDeviceTypes.Any(d => d == deviceType);
        }

        /// <summary>
        /// Only the first match is acted on. For example, a private search for a HomeAutomation
        /// device whose first match has a different type reports PrivateMatch and stops; otherwise
        /// a multi-code match with AddToAccountIfMultiCode false is staged, and any other match is
        /// saved or added depending on the product capability.
        /// </summary>
        protected void SearchGlobalDevicesCompleted(GlobalDevicesSearchResult result, String errorCondition, ResponseData responseData)
        {
            // A null result or responseData, a cancelled call or an error all report Failure
            // before the status is examined.
            if (result != null && responseData != null && !responseData.Cancelled && responseData.Error == null)
            {
                switch (result.Status)
                {
                    case GlobalDevicesSearchStatus.Success:
                        {
                            if (result.Matches.Count > 0)
                            {
                                if (GlobalDeviceSearchType == GlobalDeviceSearchType.Private)
                                {
                                    if (Device.DeviceType == DeviceType.HomeAutomation || GlobalState.Account.HomeAutomationDeviceTypes.Contains(Device.DeviceType) || GlobalState.IsHCOpenAuthDevice(Device))
                                    {
                                        if (result.Matches[0].DeviceType != Device.DeviceType)
                                        {
                                            RaiseOperationCompleteEvent(new Common.EventArgs<string>(PrivateMatch));
                                            return;
                                        }
                                    }
                                }

                                // Loads the account before any branch that builds an operation or
                                // reads the account's country type.
                                ObtainAccount();

                                if (result.Matches[0].IsMultiCode && !AddToAccountIfMultiCode)
                                {
                                    StoreMultiCodeDevice(result.Matches[0]);
                                }
                                else
                                {
                                    // Records which add flow the later pages follow, based on the
                                    // search type reported in the match itself; other search types
                                    // leave the path unchanged.
                                    switch (result.Matches[0].GlobalDeviceSearchType)
                                    {
                                        case GlobalDeviceSearchType.Public:
                                            GlobalState.SetValue("temp/adddevice/adddeviceflowpath", DeviceFlow.DeviceFixFlow);
                                            break;
                                        case GlobalDeviceSearchType.Private:
                                            GlobalState.SetValue("temp/adddevice/adddeviceflowpath", DeviceFlow.PrivateAddFlow);
                                            break;
                                        default:
                                            break;
                                    }

                                    // With the download capability the match is saved through
                                    // AddDevice and the save message; without it, AddPublicDevice
                                    // writes the device directly.
                                    if (GlobalState.Product.HasCapability(SupportedCapability.AllowedToDownloadMyData))
                                    {
                                        AddDevice(result.Matches[0]);
                                    }
                                    else
                                    {
                                        AddPublicDevice(result.Matches[0]);
                                    }
                                }
                            }
                            else
                            {
                                // A successful search with zero matches is reported the same way
                                // as NoMatch.
                                RaiseOperationCompleteEvent(new Common.EventArgs<string>(PrivateMatch));
                            }

                            break;
                        }
                    case GlobalDevicesSearchStatus.NoMatch:
                        {
                            RaiseOperationCompleteEvent(new Common.EventArgs<string>(PrivateMatch));
                            break;
                        }
                }
            }
            else
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(Failure));
            }
        }

        /// <summary>
        /// Saves only when the task state holds an unsaved device (DeviceId of zero or less) and
        /// the incorrect-model-number flag is off; otherwise it skips the save and moves to the
        /// next step.
        /// </summary>
        private void AddDevice(PublicDeviceSearchMatch deviceMatch)
        {
            Device device = States[StateType.TaskState].GetState<Device>("/temp/addDevice");
            if (device != null && device.DeviceId <= 0 && !GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
            {
                this.m_PublicDeviceSearchMatch = deviceMatch;
                // Copies the matched type and global version id onto the pending device before it
                // is written back and saved.
                device.DeviceType = deviceMatch.DeviceType;
                device.GlobalDeviceVersionId = new GlobalDeviceVersionId { Value = deviceMatch.Id.Value };
                GlobalState.SetValue("/temp/addDevice", device);
                // Only Public and Private matches are kept as the search match; any other search
                // type clears the key so a stale match is not reused.
                if (deviceMatch.GlobalDeviceSearchType == GlobalDeviceSearchType.Public ||
                    deviceMatch.GlobalDeviceSearchType == GlobalDeviceSearchType.Private)
                {
                    GlobalState.SetValue("/temp/searchDeviceMatch", deviceMatch);
                }
                else
                {
                    GlobalState.SetValue<PublicDeviceSearchMatch>("/temp/searchDeviceMatch", null);
                }

                GlobalState.SetValue("temp/globalLanguageVersionId", deviceMatch.GlobalLanguageVersionId);
                GlobalState.SetValue("temp/globalDeviceId", deviceMatch.Id);
                GlobalState.SetValue("temp/defaultGlobalLanguageVersionId", deviceMatch.GlobalLanguageVersionId);
                // The save runs elsewhere; DeviceSaveCompleted continues the flow when the
                // subscriber calls back.
                Messenger.Publish<SaveDeviceRequestMessage>(new SaveDeviceRequestMessage() { CallBack = DeviceSaveCompleted, State = States });
            }
            else
            {
                // When the incorrect-model-number flag is set, the match keys written earlier are
                // cleared so the following steps do not reuse them.
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                {
                    ClearStateVariables();
                }

                this.GoToNextOperation();
            }
        }

        /// <summary>
        /// Resets the four keys that AddDevice writes for a match, leaving the pending device
        /// itself in place.
        /// </summary>
        private static void ClearStateVariables()
        {
            GlobalState.SetValue<PublicDeviceSearchMatch>("/temp/searchDeviceMatch", null);
            GlobalState.SetValue<GlobalLanguageVersionId>("temp/globalLanguageVersionId", null);
            GlobalState.SetValue<PublicGlobalDeviceId>("temp/globalDeviceId", null);
            GlobalState.SetValue<GlobalLanguageVersionId>("temp/defaultGlobalLanguageVersionId", null);
        }

        /// <summary>
        /// Ignores the save result string and continues only when AddDevice stored a match;
        /// otherwise no event is raised.
        /// </summary>
        private void DeviceSaveCompleted(string result)
        {
            if (m_PublicDeviceSearchMatch != null)
            {
                // Rebuilds the match's id as a DeviceId so it can be passed to the input-type
                // request.
                DeviceId searchDeviceId = new DeviceId { Value = m_PublicDeviceSearchMatch.Id.Value, IsPersisted = m_PublicDeviceSearchMatch.Id.IsPersisted };
                if (GlobalDeviceManager == null)
                {
                    GlobalDeviceManager = ServiceLocator.GetInstance().Get<IWebGlobalDeviceManager>();
                }

                // Uses the account's country type, which relies on ObtainAccount having run during
                // SearchGlobalDevicesCompleted.
                GlobalDeviceManager.GetDeviceInputTypeAsync(searchDeviceId, m_Account.Properties.CountryType, GetDeviceInputTypeCompleted, null);
            }
        }

        /// <summary>
        /// Prepares the pending device and its add operation from the match, then requests the
        /// input type, with the match passed along as the request's last argument.
        /// </summary>
        protected void SetDeviceInputType(PublicDeviceSearchMatch deviceMatch)
        {
            ObtainAccount();

            // Assumes the task state already holds a pending device; it is not null-checked here.
            Device device = States[StateType.TaskState].GetState<Device>("/temp/addDevice");
            device.DeviceType = deviceMatch.DeviceType;
            GlobalState.SetValue("/temp/addDevice", device);
            GlobalState.SetValue("/temp/addDeviceOperation", GetDeviceSearchOperation(deviceMatch));
            GlobalState.SetValue("temp/globalLanguageVersionId", deviceMatch.GlobalLanguageVersionId);
            GlobalState.SetValue("temp/globalDeviceId", deviceMatch.Id);
            DeviceId searchDeviceId = new DeviceId { Value = deviceMatch.Id.Value, IsPersisted = deviceMatch.Id.IsPersisted };

            if (GlobalDeviceManager == null)
            {
                GlobalDeviceManager = ServiceLocator.GetInstance().Get<IWebGlobalDeviceManager>();
            }

            GlobalDeviceManager.GetDeviceInputTypeAsync(searchDeviceId, m_Account.Properties.CountryType, GetDeviceInputTypeCompleted, deviceMatch);
        }

        /// <summary>
        /// Sets the input type on the pending device in GlobalState, creating an InputFeature if
        /// there is none, syncs Device with it and moves to the next step; responseData is not
        /// examined.
        /// </summary>
        protected void GetDeviceInputTypeCompleted(InputType inputType, ResponseData responseData)
        {
            Device device = GlobalState.GetValue<Device>("/temp/addDevice");
            device.InputFeature = device.InputFeature ?? new InputFeature();
            device.InputFeature.InputType = inputType;
            GlobalState.SetValue("/temp/addDevice", device);
            Device = device;
            GoToNextOperation();
        }

        /// <summary>
        /// Public searches continue to CloseMatch; Private and any other search type continue to
        /// LastChanceMatch.
        /// </summary>
        private void GoToNextOperation()
        {
            if (GlobalDeviceSearchType == GlobalDeviceSearchType.Public)
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(CloseMatch));
            }
            else
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(LastChanceMatch));
            }
        }

        /// <summary>
        /// Entry point for callers holding a match; it sets the callback and account that the
        /// protected overload depends on.
        /// </summary>
        public void StoreMultiCodeDevice(PublicDeviceSearchMatch deviceMatch, Action<Common.EventArgs<string>> callback)
        {
            m_Callback = callback;

            ObtainAccount();

            StoreMultiCodeDevice(deviceMatch);
        }

        /// <summary>
        /// Marks Device as multi-code with the match as its parent and stages an add operation in
        /// task state instead of adding it now; Device must not be null.
        /// </summary>
        protected void StoreMultiCodeDevice(PublicDeviceSearchMatch deviceMatch)
        {
            Device.IsMultiCode = true;
            Device.ParentDevice = (GlobalDeviceId)deviceMatch.Id;

            States[StateType.TaskState].SetState("/temp/addDevice", Device);

            // Two fresh GUIDs are generated for each staged operation, so repeated calls never
            // share keys.
            AddDeviceBySearchResultOperation operation = new AddDeviceBySearchResultOperation
            {
                Match = deviceMatch,
                ParentAccount = GetAccountId(),
                DeviceName = Device.GetName(Device),
                ReturnIdAsKey = Guid.NewGuid(),
                TemporaryId = Guid.NewGuid()
            };

            // Removes any previous operation before storing the new one under the same key.
            States[StateType.TaskState].RemoveState("/temp/addDeviceOperation");
            States[StateType.TaskState].SetState("/temp/addDeviceOperation", operation);
            RaiseOperationCompleteEvent(new Common.EventArgs<string>(MultiCodeMatch));
        }

        /// <summary>
        /// Entry point for callers holding a match; it sets the callback and loads the account
        /// before adding.
        /// </summary>
        public void AddPublicDevice(PublicDeviceSearchMatch deviceMatch, Action<Common.EventArgs<string>> callback)
        {
            m_Callback = callback;

            ObtainAccount();

            AddPublicDevice(deviceMatch);
        }

        /// <summary>
        /// Builds the add operation, applies the Bluetooth settings and initial state, then sends
        /// it through UpdateMyDataAsync; a null Device means nothing is sent and no event is
        /// raised.
        /// </summary>
        protected void AddPublicDevice(PublicDeviceSearchMatch deviceMatch)
        {
            if (Device != null)
            {
                AddDeviceBySearchResultOperation operation = GetDeviceSearchOperation(deviceMatch);

                SetControlPortAndTransportType(operation);

                SetDeviceStateVariables(operation);

                DeviceManager.UpdateMyDataAsync(operation, PublicDeviceAdded, deviceMatch.IsMultiCode);
            }
        }

        /// <summary>
        /// Sets both State and SetupState to 1 on every operation sent by AddPublicDevice.
        /// </summary>
        private void SetDeviceStateVariables(AddDeviceOperation operation)
        {
            operation.State = 1;
            operation.SetupState = 1;
        }

        /// <summary>
        /// Changes the port and transport only when the product has BluetoothWrite; then the pair
        /// depends on whether the device counts as Bluetooth supported, and without that capability
        /// the operation keeps its values.
        /// </summary>
        private void SetControlPortAndTransportType(AddDeviceOperation operation)
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothWrite))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothOnBluetoothSupportedDevices) && GlobalState.IsBluetoothSupportedDevice(Device))
                {
                    operation.ControlPort = 1;
                    operation.Transport = 8;
                }
                else
                {
                    operation.ControlPort = 7;
                    operation.Transport = 1;
                }
            }
        }

        /// <summary>
        /// Copies the typed manufacturer, model number and this instance's search type onto the
        /// match itself before wrapping it, so the caller's match object is changed as a side
        /// effect; returns null when Device is null.
        /// </summary>
        protected AddDeviceBySearchResultOperation GetDeviceSearchOperation(PublicDeviceSearchMatch deviceMatch)
        {
            if (Device != null)
            {
                deviceMatch.TypedManufacturer = Device.Manufacturer;
                deviceMatch.TypedDeviceModel = Device.ModelNumber;
                deviceMatch.GlobalDeviceSearchType = GlobalDeviceSearchType;
                var operation = new AddDeviceBySearchResultOperation
                {
                    Match = deviceMatch,
                    DeviceName = Device.Name,
                    ParentAccount = GetAccountId(),
                    ReturnIdAsKey = Guid.NewGuid()
                };

                // Only private searches carry the private add type read from task state; all
                // others use PrivateAddType.None.
                if (GlobalDeviceSearchType == GlobalDeviceSearchType.Private)
                {
                    PrivateAddType privateAddTypeUsed = States[StateType.TaskState].GetState<PrivateAddType>("/temp/privateAddType");
                    operation.PrivateAddTypeUsed = privateAddTypeUsed;
                }
                else
                {
                    operation.PrivateAddTypeUsed = PrivateAddType.None;
                }

                return operation;
            }

            return null;
        }

        /// <summary>
        /// On success it clears the pending device and fetches the newly created device by the
        /// first id in the results; an error, cancellation or missing data reports Failure.
        /// </summary>
        protected void PublicDeviceAdded(Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            if (results != null && responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                States[StateType.TaskState].RemoveState("/temp/addDevice");

                // The loop exits after its first pass, so only one returned id is fetched, and an
                // empty dictionary fetches nothing.
                foreach (AbstractId id in results.Values)
                {
                    DeviceManager.GetDeviceAsync(new DeviceId { IsPersisted = false, Value = id.Value }, GetDeviceCompleted, responseData);
                    break;
                }
            }
            else
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(Failure));
            }
        }

        /// <summary>
        /// A null responseData is accepted here; only a null device, an error or a cancellation
        /// report Failure.
        /// </summary>
        protected void GetDeviceCompleted(Device result, ResponseData responseData)
        {
            if (result == null || (responseData != null && (responseData.Error != null || responseData.Cancelled)))
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(Failure));
                return;
            }

            UpdateCompleted(result);
        }

        /// <summary>
        /// Adds the fetched device to the account, clears the staged operation, and reports
        /// AllDevicesAdded when the account has reached its device limit, Match otherwise.
        /// </summary>
        private void UpdateCompleted(Device result)
        {
            GlobalState.Account.Devices.Add(result);
            GlobalState.SetValue<AddDeviceBySearchResultOperation>("/temp/addDeviceOperation", null);

            if (GlobalState.HasMaxDevices)
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(AllDevicesAdded));
            }
            else
            {
                RaiseOperationCompleteEvent(new Common.EventArgs<string>(Match));
            }
        }

        /// <summary>
        /// Requires m_Callback to have been set by Search or one of the public overloads.
        /// </summary>
        protected void RaiseOperationCompleteEvent(Common.EventArgs<string> e)
        {
            m_Callback.Invoke(e);
        }

        private void ObtainAccount()
        {
            m_Account = States[StateType.TaskState].GetState<Account>("/martiniWeb/account");
        }

        /// <summary>
        /// Falls back to an id value of 0 when no account or account id is loaded, so the operation
        /// still gets a parent account.
        /// </summary>
        private AccountId GetAccountId()
        {
            AccountId accountId = new AccountId
            {
                Value = m_Account == null || m_Account.Id == null ? (object)0 : m_Account.Id.Value
            };

            return accountId;
        }

        #endregion Operations
    }

    /// <summary>
    /// Keeps one store per task: GetStore finds a CommandStore or UserFeatureStore under a fixed
    /// key and creates it if absent.
    /// </summary>
    public static class StoreFactory<T>
    {
        /// <summary>
        /// The key is chosen from T, one fixed key each for CommandStore and UserFeatureStore; the
        /// device id only takes effect when a new store has to be created.
        /// </summary>
        public static T GetStore(DeviceId deviceId, StateList state)
        {
            string storeKey = string.Empty;
            if (typeof(T).Equals(typeof(CommandStore)))
            {
                storeKey = "temp/CommandStore";
            }
            else if (typeof(T).Equals(typeof(UserFeatureStore)))
            {
                storeKey = "temp/UserFeatureStore";
            }

            return GetStoreFromState(deviceId, storeKey, state);
        }

        /// <summary>
        /// Passes a null device id, so a store created through this overload is not initialized for
        /// a device.
        /// </summary>
        public static T GetStore(StateList state)
        {
            return GetStore(null, state);
        }

        /// <summary>
        /// Searches interaction state first and copies a hit into task state; failing that it uses
        /// task state, and only as a last step creates a store through the service locator, saves
        /// it and, when a device id is given, initializes it.
        /// </summary>
        private static T GetStoreFromState(DeviceId deviceId, string storeKey, StateList state)
        {
            T store = state.Interaction.GetState<T>(storeKey);

            if (store != null)
            {
                state.Task.SetState(storeKey, store);
            }
            else
            {
                store = state.Task.GetState<T>(storeKey);
                if (store == null)
                {
                    store = GetInstance<T>();
                    state.Task.SetState(storeKey, store);
                    if (deviceId != null)
                    {
                        TryInitializeStore(store, deviceId, storeKey);
                    }
                }
            }

            return store;
        }

        /// <summary>
        /// Dispatches on the key to call each store type's IntializeStore; any other key leaves the
        /// store as created.
        /// </summary>
        private static void TryInitializeStore(T store, DeviceId deviceId, string storeKey)
        {
            switch (storeKey)
            {
                case "temp/CommandStore":
                    {
                        (store as CommandStore).IntializeStore(deviceId);
                        break;
                    }
                case "temp/UserFeatureStore":
                    {
                        (store as UserFeatureStore).IntializeStore(deviceId);
                        break;
                    }
            }
        }

        private static TInstance GetInstance<TInstance>()
        {
            return ServiceLocator.GetInstance().Get<TInstance>();
        }

        /// <summary>
        /// Removes the store only from task state; a copy held in interaction state is left there,
        /// and a type without a key removes nothing.
        /// </summary>
        public static void RemoveStoreFromState(StateList state)
        {
            string storeKey = string.Empty;
            if (typeof(T).Equals(typeof(CommandStore)))
            {
                storeKey = "temp/CommandStore";
            }
            else if (typeof(T).Equals(typeof(UserFeatureStore)))
            {
                storeKey = "temp/UserFeatureStore";
            }

            if (!string.IsNullOrEmpty(storeKey))
            {
                state.Task.RemoveState(storeKey);
            }
        }
    }
}
