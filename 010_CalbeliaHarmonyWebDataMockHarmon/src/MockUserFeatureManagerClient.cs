using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Completes every request synchronously: each ...Async method raises its Completed event
    /// before returning, with no error and not cancelled, so handlers run on the caller's thread.
    /// </summary>
    public class MockUserFeatureManagerClient : IUserFeatureManagerClient
    {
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
                // Ping returns an empty result array.
                PingCompleted(this, new PingCompletedEventArgs(new object[] {}, null, false, null));
            }
        }

        public void GetUserFeaturesAsync(ObservableCollection<DeviceId> devicesInAccount)
        {
            GetUserFeaturesAsync(devicesInAccount, null);
        }

        public void GetUserFeaturesAsync(ObservableCollection<DeviceId> devicesInAccount, object userState)
        {
            // With no subscriber nothing is built, so an empty device list goes unnoticed.
            if (GetUserFeaturesCompleted == null)
            {
                return;
            }

            // Result order is fixed: an InputFeature then a PowerFeature, both on the first
            // device. Given two devices, the second gets no features.
            GetUserFeaturesCompleted(this, new GetUserFeaturesCompletedEventArgs(new object[]
                                                                                     {
                                                                                         new InputFeature
                                                                                             {
                                                                                                 // Requires at least one device; an empty collection
                                                                                                 // throws ArgumentOutOfRangeException here, and a
                                                                                                 // null one throws NullReferenceException, but only
                                                                                                 // when a handler is attached.
                                                                                                 DeviceId = devicesInAccount[0],
                                                                                                 InputType = InputType.HarmonyButton
                                                                                             },
                                                                                         new PowerFeature
                                                                                             {
                                                                                                 DeviceId = devicesInAccount[0],
                                                                                                 PowerTypeId = PowerType.Toggle
                                                                                             }
                                                                                     }, null, false, userState));
        }

        public void SaveUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures)
        {
            SaveUserFeaturesAsync(userfeatures, null);
        }

        /// <summary>
        /// The features passed in are neither kept nor checked; a later GetUserFeaturesAsync still
        /// returns the same sample features.
        /// </summary>
        public void SaveUserFeaturesAsync(ObservableCollection<DeviceFeature> userfeatures, object userState)
        {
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
                // The result array holds the whole collection as its single element, unlike
                // GetUserFeaturesAsync, whose array holds the features themselves.
                var collection = new ObservableCollection<DeviceFeature>();
                // These features carry no DeviceId; the deviceId and globalDeviceVersionId
                // arguments are ignored.
                collection.Add(new InputFeature() { InputType = InputType.HarmonyButton });
                // Status here, while GetUserFeaturesAsync returns Toggle, so callers can tell
                // copied features from loaded ones.
                collection.Add(new PowerFeature() { PowerTypeId = PowerType.Status });

                CopyFeaturesFromGlobalDeviceCompleted(this, 
                    new CopyFeaturesFromGlobalDeviceCompletedEventArgs(
                        new object[] { collection }, null, false, userState));
            }
        }
    }
}
