/*
 * Declares the asynchronous contract for reading global device data. Device records and input
 * information are both requested with collections of GlobalDeviceVersionId, while a device's input
 * type is requested per device and country. Each void ...Async method reports through the
 * Completed event of the same name, and the second overload of each adds an object userState. All
 * argument types come from the GlobalDeviceManager namespace and are distinct from same-named
 * types under DeviceManager.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;
    using System.Collections.ObjectModel;

    public interface IGlobalDeviceManagerClient
    {
        event EventHandler<HarmonyPlatform.GlobalDeviceManager.GetDeviceInputTypeCompletedEventArgs> GetDeviceInputTypeCompleted;
        event EventHandler<HarmonyPlatform.GlobalDeviceManager.GetGlobalDevicesCompletedEventArgs> GetGlobalDevicesCompleted;
        event EventHandler<HarmonyPlatform.GlobalDeviceManager.GetInputInfoCompletedEventArgs> GetInputInfoCompleted;
        /// <summary>
        /// Unlike the other two calls, which take version ids, this one addresses the device by
        /// DeviceId together with a CountryType.
        /// </summary>
        void GetDeviceInputTypeAsync(HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, HarmonyPlatform.GlobalDeviceManager.CountryType countryType);
        void GetDeviceInputTypeAsync(HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, HarmonyPlatform.GlobalDeviceManager.CountryType countryType, object userState);
        void GetGlobalDevicesAsync(ObservableCollection<HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds);
        void GetGlobalDevicesAsync(ObservableCollection<HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds, object userState);
        void GetInputInfoAsync(ObservableCollection<HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds);
        void GetInputInfoAsync(ObservableCollection<HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds, object userState);
    }
}
