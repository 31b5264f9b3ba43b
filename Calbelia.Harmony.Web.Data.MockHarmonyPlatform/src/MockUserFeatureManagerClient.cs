/*
 * Stands in for the user feature service. Each call finishes synchronously and raises its
 * Completed event on the caller's thread before returning, with a null error and cancelled set to
 * false. Feature lists live in the injected MockDataModel's UserFeatures, keyed by the device id
 * converted to a long. So SaveUserFeaturesAsync and DeleteUserFeaturesAsync change what a later
 * GetUserFeaturesAsync returns. Each overload without userState forwards a null userState, which
 * the completed event hands back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public class MockUserFeatureManagerClient : IUserFeatureManagerClient
    {
        /// <summary>
        /// Filled by Ninject field injection; saved features are kept there.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        public event EventHandler<PingCompletedEventArgs> PingCompleted;
        public event EventHandler<GetUserFeaturesCompletedEventArgs> GetUserFeaturesCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SaveUserFeaturesCompleted;
        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted;
        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted;
        public event EventHandler<AsyncCompletedEventArgs> DeleteUserFeaturesCompleted;
        public event EventHandler<CopyFeaturesFromGlobalDeviceCompletedEventArgs> CopyFeaturesFromGlobalDeviceCompleted;

        public void PingAsync()
        {
            if (PingCompleted != null)
            {
                // The reply carries an empty result array and the caller's thread runs the handler
                // before PingAsync returns.
                PingCompleted(this, new PingCompletedEventArgs(new object[] {}, null, false, null));
            }
        }

        public void GetUserFeaturesAsync(ObservableCollection<DeviceId> devicesInAccount)
        {
            GetUserFeaturesAsync(devicesInAccount, null);
        }

        public void GetUserFeaturesAsync(ObservableCollection<DeviceId> devicesInAccount, object userState)
        {
            // Without a handler nothing is computed, so even a null or empty collection returns
            // quietly here.
            if (GetUserFeaturesCompleted == null)
            {
                return;
            }

            // The result maps each device to its features: those last saved for it, or, for the
            // first device when none were saved, an InputFeature then a PowerFeature. Requires at
            // least one device; an empty collection throws ArgumentOutOfRangeException here.
            var features = new Dictionary<DeviceId, ObservableCollection<DeviceFeature>>();
            foreach (DeviceId deviceId in devicesInAccount)
            {
                ObservableCollection<DeviceFeature> saved;
                // Devices are matched by Convert.ToInt64 of their Value, the same key
                // SaveUserFeaturesAsync writes. The saved list is copied, so handlers that edit
                // the result leave the model unchanged.
                if (MockDataModel.UserFeatures.TryGetValue(Convert.ToInt64(deviceId.Value), out saved))
                {
                    features[deviceId] = new ObservableCollection<DeviceFeature>(saved);
                }
            }
            // The default applies only when the first device has no entry at all. An entry emptied
            // by DeleteUserFeaturesAsync still counts, so that device maps to an empty list. For
            // devices 5 then 7 with only 7 saved, the result holds 7 with its copy and 5 with the
            // two defaults.
            if (!features.ContainsKey(devicesInAccount[0]) && !MockDataModel.UserFeatures.ContainsKey(Convert.ToInt64(devicesInAccount[0].Value)))
            {
                features[devicesInAccount[0]] = new ObservableCollection<DeviceFeature>
                {
                    new InputFeature { DeviceId = devicesInAccount[0], InputType = InputType.Discrete },
                    new PowerFeature { DeviceId = devicesInAccount[0], PowerTypeId = PowerType.Toggle }
                };
            }
            GetUserFeaturesCompleted(this, new GetUserFeaturesCompletedEventArgs(new object[] { features }, null, false, userState));
        }

        public void SaveUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures)
        {
            SaveUserFeaturesAsync(userfeatures, null);
        }

        /// <summary>
        /// The features passed in replace the saved features of their devices in MockDataModel, and
        /// a later GetUserFeaturesAsync answers with them.
        /// </summary>
        public void SaveUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures, object userState)
        {
            // Features are grouped by device, and each group replaces the whole saved list instead
            // of merging into it. Saving A and B for device 3 and C for device 9 leaves exactly
            // {A, B} under 3 and {C} under 9, and earlier features of 3 are dropped. Features
            // without a DeviceId are skipped.
            foreach (var device in (userfeatures ?? new ObservableCollection<DeviceFeature>()).Where(f => f.DeviceId != null).GroupBy(f => Convert.ToInt64(f.DeviceId.Value)))
            {
                MockDataModel.UserFeatures[device.Key] = new ObservableCollection<DeviceFeature>(device);
                // Set only when at least one group is stored, so a null or empty input leaves the
                // flag as it was.
                MockDataModel.ConfigurationChanged = true;
            }
            // Raised whether or not anything was stored.
            if (SaveUserFeaturesCompleted != null)
            {
                SaveUserFeaturesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        public void DeleteUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures)
        {
            DeleteUserFeaturesAsync(userfeatures, null);
        }

        public void DeleteUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures, object userState)
        {
            foreach (DeviceFeature feature in (userfeatures ?? new ObservableCollection<DeviceFeature>()).Where(f => f.DeviceId != null))
            {
                ObservableCollection<DeviceFeature> saved;
                // Removal edits the stored list in place. Remove takes out the first element equal
                // to the feature and does nothing when none matches, and devices with no saved
                // list are ignored.
                if (MockDataModel.UserFeatures.TryGetValue(Convert.ToInt64(feature.DeviceId.Value), out saved))
                {
                    saved.Remove(feature);
                }
            }
            if (DeleteUserFeaturesCompleted != null)
            {
                DeleteUserFeaturesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        public void CopyFeaturesFromGlobalDeviceAsync(DeviceId deviceId,
            GlobalDeviceVersionId globalDeviceVersionId)
        {
            CopyFeaturesFromGlobalDeviceAsync(deviceId, 
                globalDeviceVersionId, null);
        }

        public void CopyFeaturesFromGlobalDeviceAsync(DeviceId deviceId, 
            GlobalDeviceVersionId globalDeviceVersionId, object userState)
        {
            if (CopyFeaturesFromGlobalDeviceCompleted != null)
            {
                // The list does not depend on deviceId or globalDeviceVersionId, and its features
                // carry no DeviceId. Saving them as they are stores nothing, since
                // SaveUserFeaturesAsync skips such features. Nothing is built when no handler is
                // attached.
                var collection = new ObservableCollection<DeviceFeature>();
                collection.Add(new InputFeature() { InputType = InputType.Discrete });
                // Manual here, while GetUserFeaturesAsync returns Toggle, so callers can tell
                // copied features from loaded ones.
                collection.Add(new PowerFeature() { PowerTypeId = PowerType.Manual });

                CopyFeaturesFromGlobalDeviceCompleted(this, 
                    new CopyFeaturesFromGlobalDeviceCompletedEventArgs(
                        new object[] { collection }, null, false, userState));
            }
        }
    }
}
