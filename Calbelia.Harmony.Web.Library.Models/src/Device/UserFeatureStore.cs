/*
 * Holds the input, power and internal-state features of one device, loads them through the
 * injected user feature manager and saves them back. Every service call is asynchronous. The
 * caller's callback travels inside a HarmonyWebUserState, and a completion handler unwraps it and
 * invokes it once the service answers. Successful loads go through SetLocalFeatureVariables, which
 * replaces the cached list and the typed features that Save and the Update methods later rebuild
 * the list from. DeviceId must be set, by IntializeStore or by GetFeatures with an id, before the
 * parameterless GetFeatures runs. UpdateGlobalDevicesInputFeature works on every device in the
 * global state instead of the stored one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using HarmonyWeb = Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common ;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public class UserFeatureStore
	{
        private const string IRPRESSACTION = "IRPressAction";
        private const string IRDEVACTION = "IRDevAction";
        private const string IRHOLDACTION = "IRHoldAction";
        private const string IRDELAYACTION = "IRDelayAction";

        /// <summary>
        /// Backing fields for the lazy properties below, whose getters create an empty instance on
        /// first read.
        /// </summary>
        private ObservableCollection<HarmonyWeb.DeviceFeature> m_UserFeatures;
        private HarmonyWeb.PowerFeature m_PowerFeature;
        private HarmonyWeb.InputFeature m_InputFeature;
        private ObservableCollection<HarmonyWeb.InternalStateFeature> m_InternalStateFeature;

        public UserFeatureStore()
        {
            UserFeatures = new ObservableCollection<DeviceFeature>();
        }

        #region Inject Setter/Getters
        /// <summary>
        /// Filled in by Ninject; every load and save goes through it, so it must be set before any
        /// of them runs.
        /// </summary>
        [Inject]
        public IWebUserFeatureManager UserFeatureManager { get; set; }
        public HarmonyWeb.DeviceId DeviceId { get; set; }
        /// <summary>
        /// The getter never returns null: assigning null makes the next read create an empty
        /// collection.
        /// </summary>
        public ObservableCollection<HarmonyWeb.DeviceFeature> UserFeatures
        {
            get
            {
                if (m_UserFeatures == null)
                {
                    m_UserFeatures = new ObservableCollection<HarmonyWeb.DeviceFeature>();
                }
                return m_UserFeatures;
            }
            set
            {
                m_UserFeatures = value;
            }
        }

        public HarmonyWeb.PowerFeature PowerFeature
        {
            get
            {
                if (m_PowerFeature == null)
                {
                    m_PowerFeature = new HarmonyWeb.PowerFeature();
                }
                return m_PowerFeature;
            }
            set
            {
                m_PowerFeature = value;
            }
        }

        public HarmonyWeb.InputFeature InputFeature
        {
            get
            {
                if (m_InputFeature == null)
                {
                    m_InputFeature = new HarmonyWeb.InputFeature();
                }
                return m_InputFeature;
            }
            set
            {
                m_InputFeature = value;
            }
        }

        public ObservableCollection<HarmonyWeb.InternalStateFeature> InternalStateFeature
        {
            get
            {
                if (m_InternalStateFeature == null)
                {
                    m_InternalStateFeature = new ObservableCollection<HarmonyWeb.InternalStateFeature>();
                }
                return m_InternalStateFeature;
            }
            set
            {
                m_InternalStateFeature = value;
            }
        }
        #endregion


        public void GetFeatureByGlobalDeviceVersionId(HarmonyWeb.DeviceId deviceId, HarmonyWeb.GlobalDeviceVersionId globalDeviceVersionId, Action<ObservableCollection<HarmonyWeb.DeviceFeature>, ResponseData> callback)
        {
            try
            {
                // A null id, or one without a value, becomes an id of 0 before the copy request is
                // sent.
                deviceId = deviceId == null || deviceId.Value == null ? new HarmonyWeb.DeviceId { Value = 0L } : deviceId;

                UserFeatureManager.CopyFeaturesFromGlobalDeviceAsync(deviceId, globalDeviceVersionId, OnGetFeaturesCompleted, new HarmonyWebUserState(null, callback));
            }
            catch (Exception e)
            {
                // The failure is logged and then thrown again to the caller.
                ClientSideLogger.Log(TargetOperation.ServiceException, UserEventType.Error, TargetType.Service, SubType.FunctionSet,
                     new NameValuePair { Name = "Service Exception : CopyFeaturesFromGlobalDeviceAsync : ", Value = e.Message });
                throw e;
            }
        }

        /// <summary>
        /// Local features are replaced only on a successful, uncancelled result, but the caller's
        /// callback runs in every case with the returned list.
        /// </summary>
        protected void OnGetFeaturesCompleted(ObservableCollection<DeviceFeature> featuresList, ResponseData result)
        {
            if (!result.Cancelled && result.Error == null)
            {
                SetLocalFeatureVariables(featuresList);
            }

            var userState = result.UserState as HarmonyWebUserState;

            if (userState != null)
            {
                var callback = userState.Callback as Action<ObservableCollection<DeviceFeature>, ResponseData>;
                if (callback != null) callback(featuresList, result);
            }
        }

        /// <summary>
        /// Starts a fresh power feature for the new device; the cached feature list and input
        /// feature are left as they are.
        /// </summary>
        public void IntializeStore(HarmonyWeb.DeviceId deviceId)
        {
            PowerFeature = new HarmonyWeb.PowerFeature();
            DeviceId = deviceId;
        }

        public void Reset()
        {
            // Clearing only the id means a later GetFeatures with a non-null id no longer matches
            // and fetches again.
            DeviceId = null;
        }

        public void GetFeatures(HarmonyWeb.DeviceId deviceId, Action<ResponseData> getFeaturesCompleteCallback)
        {
            // If the stored id equals the requested one and features are already loaded, no
            // service call is made and the callback runs at once with a non-cancelled, error-free
            // response.
            if (DeviceId == deviceId && UserFeatures != null && UserFeatures.Count > 0)
            { // no need to get
                //call back to reset buttons.
                getFeaturesCompleteCallback(new ResponseData(false, null, null));
                return;
            }
            
            DeviceId = deviceId;
            var deviceIds = new ObservableCollection<long>();
            // The id's Value is cast to long, so it must not be null.
            deviceIds.Add((long)DeviceId.Value);
            GetFeatures(deviceIds, getFeaturesCompleteCallback);
        }

        public void UpdateFeatures(Action<ResponseData> callback)
        {
            // A list that exists but is empty ends the update with a null response. A list never
            // created passes this check, because the getter below creates it.
            if (m_UserFeatures != null && m_UserFeatures.Count == 0)
            {
                callback(null);
                return;
            }

            // Clearing and re-adding puts exactly the input and power features in the list, both
            // enabled, whatever it held before.
            UserFeatures.Clear();

            InputFeature.State = HarmonyWeb.FeatureState.Enabled;
            PowerFeature.State = HarmonyWeb.FeatureState.Enabled;

            UserFeatures.Add(InputFeature);

            // Disabling the power on reset when it is set to Save the input at time of power-on reset
            if (PowerFeature != null && PowerFeature.SavePowerOnResetInput)
                PowerFeature.PowerOnResetActions = null;

            UserFeatures.Add(PowerFeature);

            // SaveComplete unwraps the callback from the user state and passes it the service
            // response.
            UserFeatureManager.SaveUserFeaturesAsync(UserFeatures, SaveComplete, new HarmonyWebUserState(null, callback));
        }

        public void UpdatePowerFeature(Action<ResponseData> callback)
        {

            // Same empty-list guard as UpdateFeatures, then only the power feature is saved.
            if (m_UserFeatures != null && m_UserFeatures.Count == 0)
            {
                callback(null);
                return;
            }

            UserFeatures.Clear();
            PowerFeature.State = HarmonyWeb.FeatureState.Enabled;
            UserFeatures.Add(PowerFeature);

            UserFeatureManager.SaveUserFeaturesAsync(UserFeatures, SaveComplete, new HarmonyWebUserState(null, callback));
        }

        public void UpdateInputFeature(Action<ResponseData> callback)
        {
            // Same empty-list guard as UpdateFeatures, then only the input feature is saved.
            if (m_UserFeatures != null && m_UserFeatures.Count == 0)
            {
                callback(null);
                return;
            }

            UserFeatures.Clear();
            InputFeature.State = HarmonyWeb.FeatureState.Enabled;
            UserFeatures.Add(InputFeature);

            UserFeatureManager.SaveUserFeaturesAsync(UserFeatures, SaveComplete, new HarmonyWebUserState(null, callback));
        }

        public void Save(Action<ResponseData> saveCompleteCallback)
        {
            // Unlike the Update methods, Save has no empty-list guard and rebuilds the list from
            // the typed features alone.
            UserFeatures.Clear();

            // Internal-state features go out only together with an input feature, and each one
            // takes that input feature's device id.
            if (InputFeature.InputType !=  HarmonyWeb.InputType.None)
            {
                InputFeature.State = HarmonyWeb.FeatureState.Enabled;
                UserFeatures.Add(InputFeature);

                foreach (var feature in InternalStateFeature)
                {
                    feature.DeviceId = InputFeature.DeviceId;
                    UserFeatures.Add(feature);
                }
            }

            // A device with no power type sends no power feature; for example, InputType None with
            // a power type set saves the power feature alone.
            if (PowerFeature.PowerTypeId != HarmonyWeb.PowerType.NoPower)
            {
                PowerFeature.State = HarmonyWeb.FeatureState.Enabled;
                UserFeatures.Add(PowerFeature);
            }

            // When nothing qualifies, no service call is made and the callback gets a null
            // response.
            if (UserFeatures.Count > 0)
                UserFeatureManager.SaveUserFeaturesAsync(UserFeatures, SaveComplete, new HarmonyWebUserState(null, saveCompleteCallback));
            else
                saveCompleteCallback(null);
        }

        protected void SaveComplete(ResponseData responseData)
        {
            var userState = responseData.UserState as HarmonyWebUserState;

            if (userState != null)
            {
                var callback = userState.Callback as Action<ResponseData>;
                if (callback != null) callback(responseData);
            }
        }

        public void GetFeatures(Action<ResponseData> getFeaturesCompleteCallback)
        {
            var deviceIds = new ObservableCollection<long>();
            // Reads DeviceId.Value directly, so DeviceId must already be set.
            deviceIds.Add((long)DeviceId.Value);
            GetFeatures(deviceIds, getFeaturesCompleteCallback);
        }

        private void GetFeatures(ObservableCollection<long> deviceIds, Action<ResponseData> getFeaturesCompleteCallback)
        {
            // The busy indicator shown here is hidden first thing in GetFeaturesComplete, whatever
            // the outcome.
            UIStateHelper.ShowBusy();
            UserFeatureManager.GetUserFeaturesAsync(deviceIds, GetFeaturesComplete, new HarmonyWebUserState(null, getFeaturesCompleteCallback));
        }

        /// <summary>
        /// Errors and cancellation are not checked here; only a null result or a missing key leaves
        /// the local features unchanged.
        /// </summary>
        protected void GetFeaturesComplete(Dictionary<HarmonyWeb.DeviceId, ObservableCollection<HarmonyWeb.DeviceFeature>> result, ResponseData responseData)
        {
            UIStateHelper.HideBusy();
            // Looks up the result by the stored DeviceId; a result missing that key leaves the
            // local features as they are, and the callback still runs.
            if (result != null && DeviceId != null && result.ContainsKey(DeviceId))
                SetLocalFeatureVariables(result[DeviceId]);

            var userState = responseData.UserState as HarmonyWebUserState;

            if (userState != null)
            {
                var callback = userState.Callback as Action<ResponseData>;
                if (callback != null) callback(responseData);
            }
        }

        /// <summary>
        /// Replaces the feature list and the internal state features collection, so loading twice
        /// does not repeat them.
        /// </summary>
        private void SetLocalFeatureVariables(ObservableCollection<HarmonyWeb.DeviceFeature> list)
        {
            UserFeatures = list;
            InternalStateFeature = new ObservableCollection<HarmonyWeb.InternalStateFeature>();
            // Only the last input and power feature in the list are kept in the typed properties;
            // if none is present, the previous one stays. Other feature types remain only in
            // UserFeatures. The list must not be null, since it is enumerated.
            foreach (HarmonyWeb.DeviceFeature feature in list)
            {
                if (feature is HarmonyWeb.InputFeature)
                    InputFeature = feature as HarmonyWeb.InputFeature;
                else if (feature is HarmonyWeb.PowerFeature)
                    PowerFeature = feature as HarmonyWeb.PowerFeature;
                else if (feature is HarmonyWeb.InternalStateFeature)
                    InternalStateFeature.Add(feature as HarmonyWeb.InternalStateFeature);
            }
        }

        public void UpdateGlobalDevicesInputFeature(Action callback)
        {
            var deviceIds = new ObservableCollection<long>();

            // Devices without an id are skipped and get no features from the service.
            foreach (HarmonyWeb.Device device in GlobalState.Devices)
            {
                if (device.Id != null)
                {
                    deviceIds.Add((long)device.Id.Value);
                }
            }
            
            // Make sure we have some devices to get data for
            if (deviceIds.Count > 0)
            {
                // The bare callback is passed as the user state rather than wrapped in a
                // HarmonyWebUserState; the completion handler casts it back to an Action.
                UserFeatureManager.GetUserFeaturesAsync(deviceIds, UpdateGlobalDevicesInputFeatureComplete, callback);
            }
            else
            {
                callback();
            }
        }

        public void UpdateGlobalDevicesInputFeatureComplete(Dictionary<HarmonyWeb.DeviceId, ObservableCollection<HarmonyWeb.DeviceFeature>> result, ResponseData responseData)
        {
            var callback = responseData.UserState as Action;
            // On cancellation or error, no device is changed and only the callback runs.
            if (responseData.Cancelled || responseData.Error != null)
            {
                if (callback != null)
                {
                    callback();
                }
                return;
            }

            // Copies input and power features onto each global device found in the result; other
            // feature types are ignored.
            foreach (HarmonyWeb.Device device in GlobalState.Devices)
            {
                if (device.Id != null && result.ContainsKey(device.Id))
                {
                    foreach (HarmonyWeb.DeviceFeature feature in result[device.Id])
                    {
                        if (feature is HarmonyWeb.InputFeature)
                            device.InputFeature = feature as HarmonyWeb.InputFeature;
                        else if (feature is HarmonyWeb.PowerFeature)
                            device.PowerFeature = feature as HarmonyWeb.PowerFeature;
                    }
                }
            }

            // After this loop, every device in the global list has a non-null InputFeature, with
            // InputType None and no inputs when the service returned none.
            foreach (HarmonyWeb.Device device in GlobalState.Devices)
            {
                if (device.InputFeature == null)
                {
                    device.InputFeature = new HarmonyWeb.InputFeature
                    {
                        Inputs = new ObservableCollection<UserInput>(),
                        InputType = HarmonyWeb.InputType.None
                    };
                }
            }

            if (callback != null)
            {
                callback();
            }
        }
    }
}
