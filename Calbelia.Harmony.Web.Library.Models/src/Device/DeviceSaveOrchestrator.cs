/*
 * Coordinates saving a newly added device and updating an existing one in response to Messenger
 * messages, chaining store calls and reporting "Success" through a string callback. A save reads
 * the device from global state and saves it through DeviceStore. On completion it picks one of
 * three handlers, depending on whether a replacement-device fix flow is active. The normal and
 * private-replacement handlers then save commands and features together through a CallCoordinator.
 * An update saves the scart-cable setting, commands and either input or power features; for input
 * changes it also rewrites activity roles whose selected input no longer exists. The caller's
 * callback is kept in one field shared by every operation of this singleton, and several finishing
 * paths clear temporary save keys from global state before invoking it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    /// <summary>
    /// Ninject's Singleton scope means one instance serves every request, so m_Callback and
    /// DeviceStore.Device are shared by every save and update in flight.
    /// </summary>
    [Singleton]
    public class DeviceSaveOrchestrator : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Holds the "Success" callback of the operation in progress. BeginSaveOperation always
        /// overwrites it, while an update only overwrites it when its callback is non-null, so a
        /// null update callback leaves the previous one in place.
        /// </summary>
        Action<string> m_Callback;
        
        #endregion

        #region Injections

        [Inject]
        public DeviceStore DeviceStore { get; set; }

        [Inject]
        public IUserButtonMappingManagerClient ButtonMappingManager { get; set; }

        [Inject]
        public ActivityStore ActivityStore { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribing here means the instance starts handling save and update messages as soon as
        /// the container creates it.
        /// </summary>
        public DeviceSaveOrchestrator()
        {
            Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // Subscribes for the save and update device messages
            Messenger.Subscribe<SaveDeviceRequestMessage>(BeginSaveOperation);
            Messenger.Subscribe<UpdateDeviceRequestMessage>(BeginUpdateOperation);

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a handler that ignores its response. It is the initial value of each coordinator
        /// slot, and it is what a store call in that slot ends up invoking.
        /// </summary>
        private Action<ResponseData> GetDefaultActionCallback()
        {
            Action<ResponseData> CallBack = delegate(ResponseData data)
            {
            };
            return CallBack;

        }

        public void BeginUpdateOperation(UpdateDeviceRequestMessage message)
        {
            // Passes the message's callback separately so UpdateOperationCompleted can decide
            // whether to replace m_Callback.
            UpdateFeatureAndDevice(message, message.CallBack);
        }
        private void UpdateFeatureAndDevice(UpdateDeviceRequestMessage message, Action<string> callback)
        {
            // Both stores are looked up by the message's state list, so the update acts on the
            // feature and command data of that particular flow.
            UserFeatureStore featureStore = StoreFactory<UserFeatureStore>.GetStore( message.State);
            CommandStore commandStore = StoreFactory<CommandStore>.GetStore(message.State);

            var defaultCallBack = GetDefaultActionCallback();

            var executor = new CallCoordinator();
            // When the coordinator reports completion, UpdateOperationCompleted decides between
            // refreshing activities and reporting success.
            executor.Complete =
                (data) =>
                {
                    this.UpdateOperationCompleted(message, data, callback);
                };
            executor.CallBack1 = defaultCallBack;
            executor.CallBack2 = defaultCallBack;
            executor.CallBack3 = defaultCallBack;
            // Three requests are handed to the coordinator: the scart-cable update, the command
            // save and a feature update chosen by UpdateAction.
            executor.Call(() =>
            {
                this.UpdateDevice(executor.CallBack1);
            }
            , () =>
            {
                commandStore.Save(executor.CallBack2);
            }, () =>
            {
                // "Input" updates the input features and "Power" only the power feature. For any
                // other action this slot issues no request and does not invoke CallBack3.
                if (message.UpdateAction.Equals("Input"))
                {
                    featureStore.UpdateFeatures(executor.CallBack3);
                }
                else if (message.UpdateAction.Equals("Power"))
                {
                    featureStore.UpdatePowerFeature(executor.CallBack3);
                }
            }
          );


        }

        /// <summary>
        /// Updates the device
        /// </summary>
        /// <param name="completed">The callback invoked when the update completes</param>
        private void UpdateDevice(Action<ResponseData> completed)
        {
            // The device being edited comes from the /temp/selectedDevice key and replaces
            // DeviceStore.Device, which UpdateActivities later reads when matching roles.
            this.DeviceStore.Device = GlobalState.GetValue<Web.Data.Web.Device>("/temp/selectedDevice");
            // Only the device id, the scart-cable flag and the owning account id are sent.
            var updateScartCableOperation = new UpdateScartCableOperation
                                                                {
                                                                    DeviceId = this.DeviceStore.Device.Id,
                                                                    IsScartCableSupported =
                                                                        this.DeviceStore.Device.IsScartCableSupported,
                                                                    ParentAccount = GlobalState.Account.Id
                                                                };
            this.DeviceStore.UpdateDevice(updateScartCableOperation, completed);
        }

        protected void UpdateOperationCompleted(UpdateDeviceRequestMessage message, ResponseData data, Action<string> callback)
        {
            if (callback != null)
                m_Callback = callback; 

            // Input changes can leave activity roles pointing at inputs that no longer exist, so
            // the success report waits until UpdateActivities has corrected and saved them.
            if (message.UpdateAction.Equals("Input"))
            {
                UpdateActivities(message.State);
                return;
            }

            // For every other action, success is reported straight away and no temporary save
            // state is cleared.
            if (m_Callback != null)
                m_Callback("Success");
        }

        public void UpdateActivities(StateList state)
        {

            // These are the device's current inputs as held by the flow's feature store; each
            // activity's roles are compared against these names.
            var deviceInput = StoreFactory<UserFeatureStore>.GetStore(state).InputFeature.Inputs;
            ObservableCollection<Web.Data.Web.Activity> updatedActivities = new ObservableCollection<Web.Data.Web.Activity>();

            // With no activity list on the account there is nothing to correct, and the callback
            // runs at once.
            if(GlobalState.Account.Activities != null)
            {
                foreach (var activity in GlobalState.Account.Activities)
                {
                    // GetUserSelectedDeviceInput both tests and rewrites role inputs, so
                    // activities are changed in place before being collected for saving.
                    if (GetUserSelectedDeviceInput(this.DeviceStore.Device, activity, deviceInput))
                        updatedActivities.Add(activity);
                }

                this.SaveActivities(updatedActivities);
                return;
            }

            this.ExecuteSaveActivitiesCallback();



        }


        private void SaveActivities(ObservableCollection<Web.Data.Web.Activity> updatedActivities)
        {
            // An empty list skips the request entirely, but the callback still runs without a
            // round trip.
            if (updatedActivities.Count > 0)
                this.ActivityStore.SaveActivities(updatedActivities, SaveActivitiesCompleted);
            else
                this.ExecuteSaveActivitiesCallback();

        }

        /// <summary>
        /// Beings the save operation
        /// </summary>
        /// <param name="message">SaveDeviceRequestMessage type</param>
        public void BeginSaveOperation(SaveDeviceRequestMessage message)
        {
            // The callback is stored before the save starts because the completion handlers run
            // later and read it from the field.
            m_Callback = message.CallBack; 
            this.SaveDevice(message, SaveDeviceCompleted);            
        }

        /// <summary>
        /// Executes the save operation
        /// </summary>
        /// <param name="message">SaveDeviceRequestMessage</param>
        /// <param name="data">The completion callback</param>
        private void SaveDevice(SaveDeviceRequestMessage message, Action<ResponseData> data)
        {
            // The device to add comes from the /temp/addDevice key. It becomes DeviceStore.Device,
            // whose Id the normal completion handler copies into the feature and command stores.
            this.DeviceStore.Device = GlobalState.GetValue<Web.Data.Web.Device>("/temp/addDevice");
            // When the flag for fixing an incorrect model number is set, the save replaces an
            // existing device, and a replacement completion handler is used instead of
            // SaveDeviceCompleted.
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
            {
                var deviceFlow = GlobalState.GetValue<Web.Data.Web.DeviceFlow>("temp/adddevice/adddeviceflowpath");
                var lang = GlobalState.GetValue<UpdateLanguageOperation>("temp/UpdateLanguageOperation");

                // A private IR blaster with a pending language operation, or a private unsupported
                // device, also needs its commands and features saved against the replacement
                // device. Any other replacement only needs the callback.
                if ((deviceFlow.Equals(DeviceFlow.PrivateIRBlaster) && lang != null) || deviceFlow.Equals(DeviceFlow.PrivateUnsupportedDevice))
                {
                    
                    // The message goes along with the save so the completion handler can recover
                    // it from the response's user state.
                    this.DeviceStore.Save(AddPrivateReplacementDeviceCompleted,message);
                    
                    return;                
                }
                else
                {
                    this.DeviceStore.Save(AddReplacementDeviceCompleted, message);
                    
                    return;
                }

            }
            this.DeviceStore.Save(SaveDeviceCompleted, message);
        }

        protected void SaveDeviceCompleted(ResponseData obj)
        {
            // A DeviceNameChangedMessage is published only in the guided flow, and only when the
            // product supports nicknames.
            if (GlobalState.Product.HasCapability(SupportedCapability.NickName, false) && GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                Messenger.Publish(new DeviceNameChangedMessage());

            // Recovers the original request, which carries the state list used to find this flow's
            // stores.
            SaveDeviceRequestMessage saveMessage = (obj.UserState as HarmonyWebUserState).UserState as SaveDeviceRequestMessage;

            UserFeatureStore featureStore = StoreFactory<UserFeatureStore>.GetStore(saveMessage.State);
            CommandStore commandStore = StoreFactory<CommandStore>.GetStore(saveMessage.State);

            // The feature store and its power and input features must carry the new device's id,
            // and the command store is reinitialized for that id. Without this, the following
            // saves would not be tied to the device just created.
            featureStore.DeviceId = this.DeviceStore.Device.Id;
            (featureStore.PowerFeature as DeviceFeature).DeviceId = (featureStore.InputFeature as DeviceFeature).DeviceId = this.DeviceStore.Device.Id;
            commandStore.IntializeStore(this.DeviceStore.Device.Id);

            var defaultCallBack = GetDefaultActionCallback();

            var executor = new CallCoordinator();
            executor.Complete =
                (data) =>
                {
                    this.SaveUserFeatureCompleted(data);
                };
            executor.CallBack1 = defaultCallBack;
            executor.CallBack2 = defaultCallBack;
            executor.CallBack3 = defaultCallBack;
            // The first slot has no request to make, so its callback is invoked directly with
            // null. The other two slots save commands and features.
            executor.Call(() =>
            {
                executor.CallBack1(null);
            }
           , () =>
           {
               commandStore.Save(executor.CallBack2);
           }, () =>
           {
               featureStore.Save(executor.CallBack3);
           }
         );



        }


        protected void AddReplacementDeviceCompleted(ResponseData obj)
        {
            SaveDeviceRequestMessage saveMessage = (obj.UserState as HarmonyWebUserState).UserState as SaveDeviceRequestMessage;
            
            // Replacements outside the private cases only report success and hide the busy
            // indicator. No commands or features are saved and no temporary state is cleared.
            if (saveMessage.CallBack != null)
            {
                saveMessage.CallBack("Success");     
            }
            UIStateHelper.HideBusy();
        }

        protected void AddPrivateReplacementDeviceCompleted(ResponseData obj)
        {
            SaveDeviceRequestMessage saveMessage = (obj.UserState as HarmonyWebUserState).UserState as SaveDeviceRequestMessage;
            UserFeatureStore featureStore = StoreFactory<UserFeatureStore>.GetStore(saveMessage.State);
            CommandStore commandStore = StoreFactory<CommandStore>.GetStore(saveMessage.State);

            // Here the id comes from the replacement device kept under
            // /martiniWeb/NewReplacementDevice, rather than from DeviceStore.Device.
            var newrepldevice = GlobalState.GetValue<Web.Data.Web.Device>("/martiniWeb/NewReplacementDevice");
            featureStore.DeviceId = newrepldevice.Id;
            (featureStore.PowerFeature as DeviceFeature).DeviceId = (featureStore.InputFeature as DeviceFeature).DeviceId = newrepldevice.Id;
            commandStore.IntializeStore(newrepldevice.Id);

            var defaultCallBack = GetDefaultActionCallback();

            var executor = new CallCoordinator();
            executor.Complete =
                (data) =>
                {
                    // SaveFeaturesCompleted leaves GlobalState.Devices unchanged, unlike the
                    // normal save path.
                    this.SaveFeaturesCompleted(data);
                };
            executor.CallBack1 = defaultCallBack;
            executor.CallBack2 = defaultCallBack;
            executor.CallBack3 = defaultCallBack;
            executor.Call(() =>
            {
                executor.CallBack1(null);
            }
           , () =>
           {
               commandStore.Save(executor.CallBack2);
           }, () =>
           {
               featureStore.Save(executor.CallBack3);
           }
         );
        }


        


        /// <summary>
        /// Clear the relevant state properties after the save operation of device
        /// </summary>
        private void ClearSaveRelatedState()
        {
            // Clears the pending add-device, language and taught-command entries so a later add
            // flow does not pick them up.
            GlobalState.SetValue<AddDeviceOperation>("/temp/addDeviceOperation", null);
            GlobalState.SetValue<UpdateLanguageOperation>("temp/UpdateLanguageOperation", null);
            GlobalState.SetValue<UpdateLanguageOperation>("temp/privateadddevice/taughtcommand", null);
            
        }

        private bool GetUserSelectedDeviceInput(Web.Data.Web.Device device, Web.Data.Web.Activity activity,
            ObservableCollection<UserInput> deviceInputList)
        {
            // Finds the device inside the activity and checks 
            // whether any input is configured for the user
            bool update = false;

            foreach (var role in activity.Roles)
            {
                if (this.IsMatchDeviceAndRole(device, role))
                {
                    // A role needs correcting only when its selected input name no longer matches
                    // any of the device's inputs, and the device has an input to take instead. It
                    // is then reset to the first input, and the activity is marked for saving.
                    if (deviceInputList.Count > 0 && deviceInputList.Where(item => role.SelectedInput.Name.Equals(item.InputName)).FirstOrDefault() == null)
                    {
                        //If the private remote is multizone and zone is greater than 1 then fix the private input name to download to remote separately

                        if (GlobalState.IsMultiZoneDevice(device) && GlobalState.IsProductSupportsMultiZone)
                        {
                            // The sibling zone devices are adjusted as well only when the activity
                            // has a private role bound to this exact device.
                            if (activity.Roles.Any(rol => rol.GetRoleType() == ActivityRole.Private && rol.DeviceId != null && rol.DeviceId.Value != null && device.Id != null && device.Id.Value != null && rol.DeviceId.Equals(device.Id)))
                            {
                                // The parent id is the device's ParentDeviceId when that is
                                // positive, otherwise its own Id. For example, ParentDeviceId 12
                                // gives 12, while a null or 0 ParentDeviceId on device 40 gives
                                // 40.
                                var parentDeviceId = ((device.ParentDeviceId ?? 0) <= 0) ? (long)device.Id.Value : device.ParentDeviceId.Value;
                                if (parentDeviceId > 0)
                                {
                                    // Picks each known device that has that parent and also
                                    // participates in the activity.
                                    foreach (var dev in GlobalState.Devices.Where(dev => (dev.Id != null && dev.Id.Value != null) && parentDeviceId == dev.ParentDeviceId && activity.ParticipatingDeviceIds.Any(pdev => pdev == (long)dev.Id.Value)).ToObservableCollection<Web.Data.Web.Device>())
                                    {
                                        // Every role of those devices that has a non-empty input
                                        // is pointed at the same first input as the matched role.
                                        foreach (var rol in activity.Roles.Where(rol => rol.DeviceId != null && rol.DeviceId.Equals(dev.Id) && rol.SelectedInput != null && !String.IsNullOrEmpty(rol.SelectedInput.Name)))
                                        {
                                            rol.SelectedInput.Name = deviceInputList[0].InputName;
                                        }
                                    }
                                }
                            }
                        }
                        // Example: with inputs "HDMI 1" and "HDMI 2", a role on "AV" becomes "HDMI
                        // 1" and the activity is marked for saving. A role already on "HDMI 2" is
                        // left alone, and with no inputs nothing changes.
                        role.SelectedInput.Name = deviceInputList[0].InputName;
                        update = true;
                    }
                }
            }

            return update;
        }

        private bool IsMatchDeviceAndRole(Web.Data.Web.Device device, AbstractActivityRole role)
        {
            // Compares the role's device id with device.DeviceId and excludes roles without a
            // named input, so the caller can read SelectedInput.Name without a null check.
            return (role.DeviceId != null && (long)role.DeviceId.Value == device.DeviceId && role.SelectedInput != null && role.SelectedInput.Name != string.Empty);
        }

        #endregion

        public void SaveActivitiesCompleted(ResponseData data)
        {
            // Ignores the response content; reaching this point after the activity save is enough
            // to report success.
            this.ExecuteSaveActivitiesCallback();
            
        }

        private void ExecuteSaveActivitiesCallback()
        {
            // This is the shared finish for the input-update path: temporary save keys are cleared
            // before success is reported.
            ClearSaveRelatedState();
            if (m_Callback != null)
            {
                m_Callback("Success");
                
            }
        }


        protected void SaveUserFeatureCompleted(ResponseData obj)
        {
            // Adds the new device to the global list only if no entry has its Id. SingleOrDefault
            // throws if more than one entry already has that Id.
            if(GlobalState.Devices.SingleOrDefault(device => device.Id != null && device.Id.Equals(this.DeviceStore.Device.Id)) == null)
                GlobalState.Devices.Add(this.DeviceStore.Device);
            ClearSaveRelatedState();
            if (m_Callback != null)
            {
                m_Callback("Success");
                
            }
        }

        protected void SaveFeaturesCompleted(ResponseData obj)
        {
            // Serves the private replacement path, so only temporary state is cleared before
            // reporting.
            ClearSaveRelatedState();
            if (m_Callback != null)
            {
                m_Callback("Success");
                
            }
        }

        /// <summary>
        /// Removes the save-message subscription; Dispose calls this.
        /// </summary>
        public void DeInitialize()
        {
            Messenger.Unsubscribe<SaveDeviceRequestMessage>(BeginSaveOperation);
        }

        public void Dispose()
        {
            this.DeInitialize();
        }
    }
}
