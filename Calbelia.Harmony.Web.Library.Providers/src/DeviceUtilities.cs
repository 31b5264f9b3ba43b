/*
 * Reshapes device collections in two independent ways: one picks the devices that list a given
 * capability and orders them by that capability's priority, and the other maps each device to a
 * DeviceWithCapabilities carrying its id, type and prioritized capabilities.
 */
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Providers
{
    public static class DeviceUtilities
    {
        internal static ObservableCollection<Device> FilterAndSortDevicesByCapability(ObservableCollection<Device> devices, DeviceCapabilityType capabilityType)
        {
            // Each device is paired with every one of its capability entries, so a device listing
            // the same capability twice appears twice; OrderBy is stable, so equal priorities keep
            // input order. For example, A with priority 2 and B with priority 1 give B, A.
            var deviceCapabilityPriorityList = devices.Where(d => d.DeviceCapabilitiesWithPriority != null)
                                                      .SelectMany(device => device.DeviceCapabilitiesWithPriority, (device, p) => new { device, p })
                                                      .Where(c => c.p.DeviceCapability == capabilityType)
                                                      .OrderBy(c => c.p.Priority)
                                                      .Select(c => c.device);

            ObservableCollection<Device> sortedDevices = new ObservableCollection<Device>();
            // ToList runs the query once, before anything is added.
            deviceCapabilityPriorityList.ToList().ForEach(d => sortedDevices.Add(d));
            
            return sortedDevices;
        }

        public static ObservableCollection<DeviceWithCapabilities> ConvertToDevicesWithCapabilities(IEnumerable<Device> devices)
        {
            // A null input yields null rather than an empty collection, while an empty input
            // yields an empty collection.
            if (devices == null)
            {
                return null;
            }

            var deviceCollection = new ObservableCollection<DeviceWithCapabilities>();
            foreach (Device d in devices)
            {
                DeviceWithCapabilities device = new DeviceWithCapabilities()
                {
                    DeviceId = d.Id,
                    PrioritizedCapabilities = d.DeviceCapabilitiesWithPriority,
                    DeviceType = d.DeviceType
                };
                deviceCollection.Add(device);
            }
            return deviceCollection;
        }
    }
}
