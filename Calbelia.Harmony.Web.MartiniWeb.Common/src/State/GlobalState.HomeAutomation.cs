/*
 * Keeps static, observable lists of home-automation devices built from an automation config and
 * the hub capability check. The gateway method reconciles its cached list in place: it drops
 * devices whose Udn is no longer a gateway key, then adds at most one device for each recognised
 * gateway kind. A second list collects gateways of one type kept apart as unsupported, and a third
 * is rebuilt from the config's device entries attached to the first ZigBee gateway. Each builder
 * swallows exceptions and returns whatever its cached collection holds. The property getters
 * rebuild from CurrentAutomationConfigData on every read.
 */
#region Using Directives
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.Generic;
using Newtonsoft.Json;


#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    public static partial class GlobalState
    {
        /// <summary>
        /// Updates and returns the cached m_automationDevices rather than a new list, so a view
        /// bound to it sees the individual Add and Remove notifications. The reconcile runs in two
        /// passes: it removes devices whose gateway has gone, then adds a device for each listed
        /// gateway type that has none yet. A device is matched to its kind by icon, or by device
        /// type, and never by udn.
        /// </summary>
        public static ObservableCollection<Device> GetHomeAutomationDevices(Calbelia.Harmony.Web.Data.Web.AutomationConfigData automationConfigData, ObservableCollection<Device> devices, Calbelia.Harmony.Web.Data.Web.Account currentAccount = null)
        {
            // Created lazily once and then kept for later calls, so every caller shares the same
            // instance.
            if (m_automationDevices == null)
            {
                m_automationDevices = new ObservableCollection<Device>();
            }

            // Any exception ends the pass. The collection is returned as it stands, which may
            // leave it partly updated.
            try
            {
                // When the capability is off or the config is missing, the cached list is returned
                // untouched, including any devices from earlier calls.
                if (IsHCCapabilitySupported(SupportedCapability.HabaneroEnabled) && automationConfigData != null && automationConfigData.AutomationConfig != null)
                {

                    // The Udns are copied into a new list first, because removing items from the
                    // collection while enumerating it directly would throw. Because each Udn came
                    // from the collection itself, First always finds a match.
                    foreach (var deviceUDN in new List<string>(m_automationDevices.Select((dev) => dev.Udn)))
                    {
                        // A cached device stays only while some gateway key equals its Udn. For
                        // example, with cached Udns "a" and "b" and only gateway key "a" in the
                        // config, the device "b" is removed.
                        if (!automationConfigData.AutomationConfig.gateways.Any(g => g.Key == deviceUDN))
                            m_automationDevices.Remove(m_automationDevices.First((dev) => dev.Udn == deviceUDN));
                    }

                    // The enum ToString gives the member name, so a gateway passes only when its
                    // type string equals one of these names exactly, case included. Any other
                    // gateway type is never turned into a device here.
                    foreach (var gateway in automationConfigData.AutomationConfig.gateways.Where(g =>
                                                                                                g.Value.type == GatewayType.PhilipsCorp.ToString()
                                                                                                || g.Value.type == GatewayType.nest.ToString()
                                                                                                || g.Value.type == GatewayType.smartthings.ToString()
                                                                                                || g.Value.type == GatewayType.honeywell.ToString()
                                                                                                || g.Value.type == GatewayType.LutronCorp.ToString()
                                                                                                || g.Value.type == GatewayType.PEQ.ToString()
                                                                                                || g.Value.type == GatewayType.rheem.ToString()
                                                                                                || g.Value.type == GatewayType.Belkin.ToString()
                                                                                                || g.Value.type == GatewayType.lifx.ToString()
                                                                                                || g.Value.type == GatewayType.insteon.ToString()
                                                                                                || g.Value.type == GatewayType.qivicon.ToString()
                                                                                                || g.Value.type == GatewayType.ecobee.ToString()
                                                                                                || g.Value.type == GatewayType.hunterdouglas.ToString()
                                                                                                )
                                                                                            )
                    {
                        // Each block below first looks for an existing device of its kind. As a
                        // result, if the config lists several gateways of one type, only the first
                        // one in enumeration order produces a device.
                        if (gateway.Value.type == GatewayType.PhilipsCorp.ToString())
                        {
                            // The match for this kind needs both the device type and the icon, so
                            // a device with only one of them does not block a new one being added.
                            Device hueDevice = m_automationDevices.FirstOrDefault((dev) => dev.DeviceType == DeviceType.PhilipsCorpHue && dev.Icon == Icon.PhilipsHue);
                            if (hueDevice == null)
                            {
                                Device device = CreateDeviceForGateway_Hue(gateway.Value, gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        } 
                        
                        if (gateway.Value.type == GatewayType.nest.ToString())
                        {
                            // This kind is matched on DeviceType alone, unlike most blocks, which
                            // match on Icon.
                            Device nestDevice = m_automationDevices.FirstOrDefault((dev) => dev.DeviceType == DeviceType.NestTStat);
                            if (nestDevice == null)
                            {
                                Device device = CreateDeviceForGateway_Nest(gateway.Value, gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }  
                        
                        if (gateway.Value.type == GatewayType.honeywell.ToString())
                        {
                            Device honeywellDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.HoneywellTstat);
                            if (honeywellDevice == null)
                            {
                                // The generic factory takes the gateway, an icon, two display
                                // strings and the gateway key as the udn. The key is what the
                                // removal pass later compares against Udn.
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.HoneywellTstat, "HoneyWell", "Wi-Fi Thermostat", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.smartthings.ToString())
                        {
                            Device smartThingsDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.SmartThings);
                            if (smartThingsDevice == null)
                            {
                                // The second display string is empty for this kind.
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.SmartThings, "SmartThings", "", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.LutronCorp.ToString())
                        {
                            Device lutronDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.LutronLight);
                            if (lutronDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.LutronLight, "Lutron", "Bridge/Main Repeater", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.Kwikset.ToString())
                        {
                            Device kwiksetDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Kwikset);
                            if (kwiksetDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Kwikset, "August", "Lock", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }
                        
                        // The lookup is by icon only, so a device with this icon from any source
                        // prevents the add.
                        if (gateway.Value.type == GatewayType.lifx.ToString())
                        {
                            Device lutronDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.LifxBulb);
                            if (lutronDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.LifxBulb, "Lifx", "Smart Bulbs", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }  
                        
                        if (gateway.Value.type == GatewayType.Belkin.ToString())
                        {
                            Device kwiksetDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Belkin);
                            if (kwiksetDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Belkin, "Belkin", "Smart Plugs", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.PEQ.ToString())
                        {
                            Device peqDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Peq);
                            if (peqDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Peq, "PEQ", "", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.rheem.ToString())
                        {
                            Device rheemDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Rheem);
                            if (rheemDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Rheem, "Rheem", "Water Heater", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.insteon.ToString())
                        {
                            Device insteonDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Insteon);
                            if (insteonDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Insteon, "Insteon", "Hub", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.qivicon.ToString())
                        {
                            Device qiviconDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Qivicon);
                            if (qiviconDevice == null)
                            {
                                // This kind and the last one use their own factory methods instead
                                // of the generic one.
                                m_automationDevices.Add(CreateDeviceForGateway_Qivicon(gateway.Value, gateway.Key));
                            }
                        }

                        if (gateway.Value.type == GatewayType.ecobee.ToString())
                        {
                            Device ecobeeDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Ecobee);
                            if (ecobeeDevice == null)
                            {
                                Device device = CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Ecobee, "Ecobee", "Thermostat", gateway.Key);
                                m_automationDevices.Add(device);
                            }
                        }

                        if (gateway.Value.type == GatewayType.hunterdouglas.ToString())
                        {
                            Device hunterDouglasDevice = m_automationDevices.FirstOrDefault((dev) => dev.Icon == Icon.HunterDouglas);
                            if (hunterDouglasDevice == null)
                            {
                                m_automationDevices.Add(CreateDeviceForGateway_HunterDouglas(gateway.Value, gateway.Key));
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Same instance on every path, including after a swallowed exception.
            return m_automationDevices;
        }

        /// <summary>
        /// Delegates entirely to IsAugustDevice. The device lists built below do not affect the
        /// result.
        /// </summary>
        public static bool IsNonSupportedHomeAutomationDevice(Device device)
        {
            return IsAugustDevice(device);
        }

        /// <summary>
        /// Each read rebuilds from CurrentAutomationConfigData. A value assigned through the setter
        /// becomes the cached collection that the next read adds to.
        /// </summary>
        public static ObservableCollection<Device> NonSupportedHomeAutomationDevices
        {
            get
            {
                return GetNonSupportedHomeAutomationDevices(CurrentAutomationConfigData);
            }

            set
            {
                m_nonSupportedAutomationDevices = value;
            }
        }

        /// <summary>
        /// Unlike the gateway reconcile, this method only adds and never removes, so an entry stays
        /// after its gateway leaves the config. It holds at most one device with the Kwikset icon.
        /// </summary>
        public static ObservableCollection<Device> GetNonSupportedHomeAutomationDevices(Calbelia.Harmony.Web.Data.Web.AutomationConfigData automationConfigData)
        {
            if (m_nonSupportedAutomationDevices == null)
            {
                m_nonSupportedAutomationDevices = new ObservableCollection<Device>();
            }

            try
            {
                // Same guard as the gateway reconcile. If it fails, the cached list is returned
                // unchanged.
                if (IsHCCapabilitySupported(SupportedCapability.HabaneroEnabled) && automationConfigData != null && automationConfigData.AutomationConfig != null)
                {
                    foreach (var gateway in automationConfigData.AutomationConfig.gateways.Where(g =>  g.Value.type == GatewayType.Kwikset.ToString() ))
                    {
                        // Once a device with this icon exists, any further gateways of the same
                        // type are skipped.
                        Device augustDevice = m_nonSupportedAutomationDevices.FirstOrDefault((dev) => dev.Icon == Icon.Kwikset);
                        if (augustDevice == null)
                        {
                            if (gateway.Value.type == GatewayType.Kwikset.ToString())
                            {
                                // Created through the same generic factory and display strings
                                // that the gateway reconcile uses for this type. The gateway key
                                // becomes the udn.
                                m_nonSupportedAutomationDevices.Add(CreateDeviceForNewSupportedGateway(gateway.Value, Icon.Kwikset, "August", "Lock", gateway.Key));
                            }
                        }
                    }
                }
            }

            catch
            {
            }

            return m_nonSupportedAutomationDevices;
        }

        /// <summary>
        /// Like the property above: it rebuilds on each read, and the setter replaces the cached
        /// collection.
        /// </summary>
        public static ObservableCollection<Device> ZigbeeZWaveHomeAutomationDevices
        {
            get
            {
                return GetZigbeeZWaveHomeAutomationDevices(CurrentAutomationConfigData);
            }

            set
            {
                m_ZigbeeZWaveHomeAutomationDevices = value;
            }
        }

        /// <summary>
        /// When a ZigBee gateway is present, the cache is replaced by a fresh collection rather
        /// than updated in place. Holders of the old instance therefore see no change, and the list
        /// never keeps stale entries. When there is no ZigBee gateway, the previous collection is
        /// returned unchanged.
        /// </summary>
        public static ObservableCollection<Device> GetZigbeeZWaveHomeAutomationDevices(Calbelia.Harmony.Web.Data.Web.AutomationConfigData automationConfigData)
        {
            if (m_ZigbeeZWaveHomeAutomationDevices == null)
            {
                m_ZigbeeZWaveHomeAutomationDevices = new ObservableCollection<Device>();
            }

            try
            {
                // This guard also needs both the gateways and devices maps, since both are
                // enumerated below.
                if (IsHCCapabilitySupported(SupportedCapability.HabaneroEnabled) && automationConfigData != null
                    && automationConfigData.AutomationConfig != null
                    && automationConfigData.AutomationConfig.gateways != null
                    && automationConfigData.AutomationConfig.devices != null)
                {
                    // FirstOrDefault over key/value pairs returns a default pair whose Key is null
                    // when nothing matches, which is why Key is checked rather than the pair. Only
                    // the first ZigBee gateway is used, even if there are several.
                    var gateway = automationConfigData.AutomationConfig.gateways.FirstOrDefault((m) => m.Value.type == GatewayType.ZigBee.ToString());
                    if(gateway.Key != null)
                    {
                        // The swap happens before the loop. If an exception stops the loop, a
                        // partly filled list is cached and returned.
                        m_ZigbeeZWaveHomeAutomationDevices = new ObservableCollection<Device>();

                        // Only device entries whose gatewayId equals the ZigBee gateway key are
                        // included. Entries for other gateways are ignored.
                        foreach (var d in automationConfigData.AutomationConfig.devices.Where(dev => dev.Value.gatewayId == gateway.Key))
                        {
                            if (d.Key != null)
                            {
                                // The type string is compared case-insensitively with icon names.
                                // For example, "dimmablelight" maps to DimmableLight and "PLUG" to
                                // Plug, and any other value maps to ICONVALUE_EMPTY.
                                Icon icon = d.Value.type.Equals(Icon.DimmableLight.ToString(), StringComparison.OrdinalIgnoreCase) ? Icon.DimmableLight
                                    : d.Value.type.Equals(Icon.Light.ToString(), StringComparison.OrdinalIgnoreCase) ? Icon.Light
                                    : d.Value.type.Equals(Icon.Blinds.ToString(), StringComparison.OrdinalIgnoreCase) ? Icon.Blinds
                                    : d.Value.type.Equals(Icon.Switch.ToString(), StringComparison.OrdinalIgnoreCase) ? Icon.Switch
                                    : d.Value.type.Equals(Icon.Plug.ToString(), StringComparison.OrdinalIgnoreCase) ? Icon.Plug
                                    : Icon.ICONVALUE_EMPTY;

                                // Builds a gateway object from the device entry itself, with its
                                // name, its key as udn and its interface, so the generic gateway
                                // factory can create the device. The entry name doubles as the
                                // first display string, and the second is empty.
                                m_ZigbeeZWaveHomeAutomationDevices.Add(CreateDeviceForNewSupportedGateway(new AutomationGateway() { name = d.Value.name, udn = d.Key, deviceInterface = d.Value.deviceInterface }, icon, d.Value.name, "", d.Key));
                            }
                        }
                        
                    }
                }
            }

            catch
            {
            }

            return m_ZigbeeZWaveHomeAutomationDevices;
        }

        /// <summary>
        /// Reads CurrentAutomationConfigData directly rather than taking a config argument. The
        /// result can therefore change when that global changes, even for the same device.
        /// </summary>
        public static bool IsZigBeeZWaveDevice(Device device)
        {

            // Every config level is checked here because no exception handler surrounds this
            // method.
            if (device != null && CurrentAutomationConfigData != null
                    && CurrentAutomationConfigData.AutomationConfig != null
                    && CurrentAutomationConfigData.AutomationConfig.gateways != null
                    && CurrentAutomationConfigData.AutomationConfig.devices != null)
            {
                // Entries with a null key or value are skipped, so the first usable ZigBee gateway
                // is chosen.
                var gateway = CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault((gWay) => gWay.Key != null && gWay.Value != null && gWay.Value.type == GatewayType.ZigBee.ToString());

                if (gateway.Key != null)
                {
                    // The device Udn is looked up among the device entry keys, and the first entry
                    // with that key is used.
                    var deviceEntry = CurrentAutomationConfigData.AutomationConfig.devices.FirstOrDefault((dev) => dev.Key != null && dev.Value != null && dev.Key == device.Udn);
                    if(deviceEntry.Key != null && deviceEntry.Value != null && deviceEntry.Value.gatewayId != null)
                    {
                        // True only when the entry's gatewayId equals the ZigBee gateway key. An
                        // entry attached to another gateway gives false.
                        return deviceEntry.Value.gatewayId == gateway.Key;
                    }
                }
            }
            // Reached for a null device, missing config or maps, no ZigBee gateway, an unknown
            // Udn, or a null gatewayId.
            return false;
        }
    }
}
