/*
 * Stands in for the global device manager service by answering each request synchronously: every
 * Async method builds a canned result and raises its completion event before returning, with no
 * network call and no state kept between calls. The one-argument overloads forward with a null
 * user state, which comes back untouched in the event arguments. Each event is raised with Invoke
 * on the field itself, so a handler must be attached before any call, or a NullReferenceException
 * is thrown.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public class MockGlobalDeviceManagerCleint : IGlobalDeviceManagerClient
    {
        #region IGlobalDeviceManagerClient Members

        public event System.EventHandler<GetInputInfoCompletedEventArgs> GetInputInfoCompleted;

        public void GetInputInfoAsync(ObservableCollection<GlobalDeviceVersionId> versionIds)
        {
            GetInputInfoAsync(versionIds, null);
        }

        public void GetInputInfoAsync(ObservableCollection<GlobalDeviceVersionId> versionIds, object userState)
        {
            // Keyed by the requested version ids; Add throws ArgumentException for an id equal to
            // an earlier one, and an empty collection still raises the event, with an empty
            // dictionary.
            Dictionary<GlobalDeviceVersionId, InputInformation> ids = new Dictionary<GlobalDeviceVersionId, InputInformation>();
            foreach (GlobalDeviceVersionId id in versionIds)
            {
                // Every id gets its own new InputInformation with the same nine inputs in the same
                // order, so a handler editing one entry leaves the others alone.
                ids.Add(id, new InputInformation
                                {
                                    Inputs = new ObservableCollection<Input>
                                                 {
                                                     new Input() {InputName = "HDMI 1"},
                                                     new Input() {InputName = "HDMI 2"},
                                                     new Input() {InputName = "HDMI 3"},
                                                     new Input() {InputName = "HDMI 4"},
                                                     new Input() {InputName = "Composite 1"},
                                                     new Input() {InputName = "Composite 2"},
                                                     new Input() {InputName = "S-Video"},
                                                     new Input() {InputName = "Antenna"},
                                                     new Input() {InputName = "None"}
                                                 },
                                    InputType = InputType.MenuDiscrete
                                });
            }

            // The dictionary is the sole result element; the null error and false cancelled flag
            // mark the call as succeeded.
            GetInputInfoCompleted.Invoke(this, new GetInputInfoCompletedEventArgs(new object[] { ids }, null, false, userState));
        }

        public event System.EventHandler<GetDeviceInputTypeCompletedEventArgs> GetDeviceInputTypeCompleted;

        public void GetDeviceInputTypeAsync(DeviceId deviceId, CountryType countryType)
        {
            GetDeviceInputTypeAsync(deviceId, countryType, null);
        }

        public void GetDeviceInputTypeAsync(DeviceId deviceId, CountryType countryType, object userState)
        {
            // Toggle for any device and country; neither argument is read.
            GetDeviceInputTypeCompleted.Invoke(this, new GetDeviceInputTypeCompletedEventArgs(new object[] { InputType.Toggle }, null, false, userState));
        }

        public event System.EventHandler<GetGlobalDevicesCompletedEventArgs> GetGlobalDevicesCompleted;

        public void GetGlobalDevicesAsync(ObservableCollection<GlobalDeviceVersionId> versionIds)
        {
            GetGlobalDevicesAsync(versionIds, null);
        }

        public void GetGlobalDevicesAsync(ObservableCollection<GlobalDeviceVersionId> versionIds, object userState)
        {
            // The requested ids are not read; the answer is always an empty collection.
            ObservableCollection<GlobalDevice> devices = new ObservableCollection<GlobalDevice>();

            GetGlobalDevicesCompleted.Invoke(this, new GetGlobalDevicesCompletedEventArgs(new object[] { devices }, null, false, userState));
        }

        #endregion
    }
}
