/*
 * Turns a collection of devices into devices paired with their prioritized capabilities, in one of
 * two forms. GetDevicesWithCapabilities builds platform-layer objects, running the id, type,
 * transport and each capability through ConversionHelper.Convert. GetUserDevicesWithCapabilities
 * stays in web types and assigns the values as they are. Both keep the input order and give an
 * empty collection for an empty input.
 */
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector {
    public static class DeviceCapabilityHelper {
        public static ObservableCollection<HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities> GetDevicesWithCapabilities(ObservableCollection<Device> devices) {
            var dwcCollection = new ObservableCollection<HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities>();

            foreach (Device device in devices) {
                var dwc = new HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities();
                dwc.DeviceId = ConversionHelper.Convert<DeviceId, HarmonyPlatform.UserAccountDirector.DeviceId>(device.Id);
                dwc.DeviceType = ConversionHelper.Convert<DeviceType, HarmonyPlatform.UserAccountDirector.DeviceType>(device.DeviceType);
                // The transport is cast to the web TransportType first, because that is the source
                // type the generic Convert call is given.
                dwc.Transport = ConversionHelper.Convert<TransportType, HarmonyPlatform.UserAccountDirector.TransportType>((TransportType)device.Transport);
                // A fresh collection holds the converted copies, so the result holds no reference
                // to the device's own capability list.
                dwc.PrioritizedCapabilities = new ObservableCollection<HarmonyPlatform.UserAccountDirector.PrioritizedDeviceCapability>();
                // Capabilities are added in the order they are enumerated, so the order of the
                // input list carries over unchanged.
                foreach (PrioritizedDeviceCapability pdc in device.DeviceCapabilitiesWithPriority) {
                    dwc.PrioritizedCapabilities.Add(ConversionHelper.Convert<PrioritizedDeviceCapability, HarmonyPlatform.UserAccountDirector.PrioritizedDeviceCapability>(pdc));
                }
                dwcCollection.Add(dwc);
            }

            return dwcCollection;
        }

        public static ObservableCollection<DeviceWithCapabilities> GetUserDevicesWithCapabilities(ObservableCollection<Device> devices) {
            ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities = new ObservableCollection<DeviceWithCapabilities>();
            foreach (var device in devices)
            {
                var dwc = new DeviceWithCapabilities();
                dwc.DeviceId = device.Id;
                dwc.DeviceType = device.DeviceType;
                dwc.Transport = (TransportType)device.Transport;
                // Unlike the platform version, this assigns the same collection instance. Adding
                // to or removing from one is therefore seen through the other.
                dwc.PrioritizedCapabilities = device.DeviceCapabilitiesWithPriority;
                devicesWithCapabilities.Add(dwc);
            }
            return devicesWithCapabilities;
        }

    }
}
