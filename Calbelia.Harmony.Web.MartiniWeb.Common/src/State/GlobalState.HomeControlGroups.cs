/*
 * Turns the current automation configuration into observable Device collections: a cached combined
 * list of devices and groups, scenes (all of them, or only version "2"), groups of a given type,
 * the members of one group or of a fixed type group, and a check for duplicate group names. Each
 * query reads CurrentAutomationConfigData once, does nothing unless IsHCCapabilitySupported
 * reports ACL3_MERGED, and swallows any exception, so callers get whatever was built before the
 * failure. Every entry is made by CreateDeviceForNewSupportedGateway, with its Udn set to the
 * configuration key. Only GetHCDevicesAndGroups keeps its result between calls, in
 * m_HCDevicesAndGroups. Its group pass also rewrites lamp group types in the configuration, and
 * GetGroups reads those rewritten types later.
 */
#region

using Calbelia.Harmony.Web.Data.Web;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    public static partial class GlobalState
    {
        /// <summary>
        /// Gets the hc devices and groups.
        /// </summary>
        public static ObservableCollection<Device> GetHCDevicesAndGroups(bool refreshData = false)
        {
            // The cached list is returned as is unless it is null or refreshData is true.
            // Otherwise a fresh collection replaces it before any check runs. So when the
            // capability or the configuration is missing, an empty list is what gets cached, and
            // an exception partway through leaves a partial list cached until the next refresh.
            if (m_HCDevicesAndGroups == null || refreshData)
                m_HCDevicesAndGroups = new ObservableCollection<Device>();
            else
                return m_HCDevicesAndGroups;

            // The configuration is read once into a local, so every step of the build works on the
            // same snapshot.
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;

            // Any exception below ends the whole build silently, and the method still returns the
            // cached collection with whatever had been added up to that point.
            try
            {
                // The devices pass runs only when gateways and devices are both present. The
                // groups dictionary is not part of this guard.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null)
                        if (v_AutomationConfigData.AutomationConfig != null)
                            if (v_AutomationConfigData.AutomationConfig.gateways != null)
                                if (v_AutomationConfigData.AutomationConfig.devices != null)
                                {
                                    #region Devices

                                    // Only devices whose type is Plug, Lamp, SWITCH, Thermostat or
                                    // Covering are listed. The comparison ignores case, so "lamp"
                                    // and "LAMP" both pass. Any other type, such as a scene or an
                                    // unknown string, never reaches Enum.Parse below.
                                    foreach (KeyValuePair<string, AutomationDevice> device in v_AutomationConfigData.AutomationConfig.devices.Where(dev => dev.Key != null && (dev.Value.type.Equals(Icon.Plug.ToString(), StringComparison.OrdinalIgnoreCase) || dev.Value.type.Equals(Icon.Lamp.ToString(), StringComparison.OrdinalIgnoreCase) || dev.Value.type.Equals(Icon.SWITCH.ToString(), StringComparison.OrdinalIgnoreCase) || dev.Value.type.Equals(Icon.Thermostat.ToString(), StringComparison.OrdinalIgnoreCase) || dev.Value.type.Equals(Icon.Covering.ToString(), StringComparison.OrdinalIgnoreCase))))
                                    {
                                        if (device.Key != null)
                                        {
                                            // A Lamp that reports dimLevel or dimUpDown is listed
                                            // with the LIGHTBULB icon, and continue skips the
                                            // generic add. For example, type "lamp" with dimLevel
                                            // true gives Icon.LIGHTBULB, while type "lamp" with no
                                            // capabilities falls through and is parsed as
                                            // Icon.Lamp.
                                            if (device.Value.type.Equals(Icon.Lamp.ToString(), StringComparison.OrdinalIgnoreCase))
                                                if (device.Value.capabilities != null)
                                                    if (device.Value.capabilities.dimLevel || device.Value.capabilities.dimUpDown)
                                                        if (m_HCDevicesAndGroups.Any(hcg => hcg.Udn.Equals(device.Key)) == false)
                                                        {
                                                            // The configuration key becomes the Udn. The later
                                                            // duplicate checks match on it, and the group pass
                                                            // searches these entries' Udn values to decide
                                                            // whether a group holds dimmable lights.
                                                            m_HCDevicesAndGroups.Add(CreateDeviceForNewSupportedGateway(new AutomationGateway() { name = device.Value.name, udn = device.Key }, Icon.LIGHTBULB, device.Value.name, "", device.Key));
                                                            continue;
                                                        }
                                            // The type string is parsed into Icon with ignoreCase
                                            // true, so the Icon enum must have a member for each
                                            // type let through by the filter. The Udn check keeps
                                            // a key from being added twice.
                                            if (m_HCDevicesAndGroups.Any(hcg => hcg.Udn.Equals(device.Key)) == false)
                                                m_HCDevicesAndGroups.Add(CreateDeviceForNewSupportedGateway(new AutomationGateway() { name = device.Value.name, udn = device.Key }, (Icon)Enum.Parse(typeof(Icon), device.Value.type, true), device.Value.name, "", device.Key));
                                        }
                                    }

                                    #endregion Devices

                                    #region Groups

                                    // The query is deferred and runs only when the foreach below
                                    // enumerates it. Plug, Lamp and Covering groups are always
                                    // taken, but Thermostat groups only when auto is true. SWITCH
                                    // groups are not listed, even though SWITCH devices are.
                                    IEnumerable<KeyValuePair<string, AutomationDeviceGroup>> v_Groups = from a in v_AutomationConfigData.AutomationConfig.groups
                                                                                                        where a.Key != null && (a.Value.type.Equals(Icon.Plug.ToString(), StringComparison.OrdinalIgnoreCase) || a.Value.type.Equals(Icon.Lamp.ToString(), StringComparison.OrdinalIgnoreCase) || a.Value.type.Equals(Icon.Covering.ToString(), StringComparison.OrdinalIgnoreCase) || (a.Value.type.Equals(Icon.Thermostat.ToString(), StringComparison.OrdinalIgnoreCase) && a.Value.auto))
                                                                                                        select a;

                                    // One variable is reused for each group created in the loop.
                                    Device v_DeviceGroup = null;

                                    // Groups are added after all devices. That order matters: the
                                    // duplicate check and the lamp relabel below both look at the
                                    // device entries already in the list.
                                    foreach (KeyValuePair<string, AutomationDeviceGroup> group in v_Groups)
                                    {
                                        if (group.Key != null)
                                        {
                                            // A group whose key equals the Udn of any entry
                                            // already listed, device or group, is skipped.
                                            if (!m_HCDevicesAndGroups.Any(hcg => hcg.Udn.Equals(group.Key)))
                                            {
                                                if (group.Value != null)
                                                {
                                                    if (group.Value.deviceIds != null)
                                                    {
                                                        // Groups with no member ids are left out of the
                                                        // list.
                                                        if (group.Value.deviceIds.Count > 0)
                                                        {
                                                            // A failure inside the relabel check is ignored
                                                            // here, so the group keeps its original type and the
                                                            // loop goes on.
                                                            try
                                                            {
                                                                //A lamp group holding dimmable lights is shown as a light bulb group
                                                                if (group.Value.type.Equals(Icon.Lamp.ToString(), StringComparison.OrdinalIgnoreCase) && m_HCDevicesAndGroups.Any(d => d.Icon.ToString().Equals(Icon.LIGHTBULB.ToString(), StringComparison.OrdinalIgnoreCase) && group.Value.deviceIds.Contains(d.Udn)))
                                                                    group.Value.type = Icon.LIGHTBULB.ToString();
                                                            }
                                                            catch
                                                            {
                                                            }

                                                            // This uses the group's type, which may have just
                                                            // been changed to LIGHTBULB. Because that change is
                                                            // written to the shared configuration object, later
                                                            // calls see LIGHTBULB as the group's type too.
                                                            v_DeviceGroup = CreateDeviceForNewSupportedGateway(new AutomationGateway { name = group.Value.name, udn = group.Key }, (Icon)Enum.Parse(typeof(Icon), group.Value.type, true), group.Value.name, "", group.Key);
                                                            // The flag sets groups apart from single devices in
                                                            // the mixed list.
                                                            v_DeviceGroup.IsAutomationGroup = true;
                                                            m_HCDevicesAndGroups.Add(v_DeviceGroup);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    #endregion Groups
                                }
            }
            catch
            {
            }
            // The shared cached collection is returned itself, not a copy, so callers see changes
            // made by a later refresh only if they fetch it again.
            return m_HCDevicesAndGroups;
        }

        /// <summary>
        /// Gets the scenes.
        /// </summary>
        public static ObservableCollection<Device> GetScenes(string gatewayId = "")
        {
            // A new collection is built on each call and nothing is cached.
            ObservableCollection<Device> v_Scenes = new ObservableCollection<Device>();
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;
            // An exception stops the scan, and the scenes added so far are still returned.
            try
            {
                // Without the capability, the configuration, or its scenes dictionary, the result
                // is an empty collection.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null)
                        if (v_AutomationConfigData.AutomationConfig != null)
                            if (v_AutomationConfigData.AutomationConfig.scenes != null)
                            {
                                #region Scenes

                                IEnumerable<KeyValuePair<string, AutomationScene>> v_MatchingScenes;

                                // An empty or null gatewayId means no gateway filter, so every
                                // scene with a non-null key is taken.
                                if (string.IsNullOrEmpty(gatewayId))
                                {
                                    v_MatchingScenes = from a in v_AutomationConfigData.AutomationConfig.scenes
                                                where a.Key != null
                                                select a;
                                }
                                else
                                {
                                    // With a gatewayId, a scene matches only when its own
                                    // gatewayId is non-empty and equal to the given one under
                                    // ordinal, case-sensitive ==. For example, "GW1" does not
                                    // match "gw1".
                                    v_MatchingScenes = from a in v_AutomationConfigData.AutomationConfig.scenes
                                                where a.Key != null && a.Value != null && !string.IsNullOrEmpty(a.Value.gatewayId) && a.Value.gatewayId == gatewayId
                                                select a;
                                }

                                foreach (KeyValuePair<string, AutomationScene> scene in v_MatchingScenes)
                                {
                                    // The scene's ImageUrl is passed as the deviceIcon argument,
                                    // so the entry gets a DeviceIcon only when that URL is
                                    // non-empty.
                                    if (scene.Key != null)
                                        v_Scenes.Add(CreateDeviceForNewSupportedGateway(new AutomationGateway { name = scene.Value.name, udn = scene.Key }, Icon.SCENE, scene.Value.name, "", scene.Key, scene.Value.ImageUrl));
                                }

                                #endregion Scenes
                            }
            }
            catch (Exception)
            {
            }

            return v_Scenes;
        }

        /// <summary>
        /// Gets the scenes.
        /// </summary>
        public static ObservableCollection<Device> GetScenesV2(string gatewayId = "")
        {
            // This works like GetScenes, except that both branches also require SceneVersion to be
            // exactly the string "2".
            ObservableCollection<Device> v_Scenes = new ObservableCollection<Device>();
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;
            try
            {
                // The same guards as GetScenes apply, and an unmet guard gives an empty
                // collection.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null)
                        if (v_AutomationConfigData.AutomationConfig != null)
                            if (v_AutomationConfigData.AutomationConfig.scenes != null)
                            {
                                #region Scenes

                                IEnumerable<KeyValuePair<string, AutomationScene>> v_MatchingScenes;

                                // Without a gatewayId, scenes are filtered by version alone. A
                                // scene with SceneVersion "1" or null is excluded.
                                if (string.IsNullOrEmpty(gatewayId))
                                {
                                    v_MatchingScenes = from a in v_AutomationConfigData.AutomationConfig.scenes
                                                where a.Key != null && a.Value != null && a.Value.SceneVersion == "2"
                                                select a;
                                }
                                else
                                {
                                    // Gateway filtering uses the same ordinal comparison as
                                    // GetScenes, combined with the version check.
                                    v_MatchingScenes = from a in v_AutomationConfigData.AutomationConfig.scenes
                                                where a.Key != null && a.Value != null && !string.IsNullOrEmpty(a.Value.gatewayId) && a.Value.gatewayId == gatewayId && a.Value.SceneVersion == "2"
                                                select a;
                                }
                                
                                // Each matching scene becomes a SCENE entry whose Udn is the scene
                                // key.
                                foreach (KeyValuePair<string, AutomationScene> scene in v_MatchingScenes)
                                {
                                    if (scene.Key != null)
                                        v_Scenes.Add(CreateDeviceForNewSupportedGateway(new AutomationGateway { name = scene.Value.name, udn = scene.Key }, Icon.SCENE, scene.Value.name, "", scene.Key, scene.Value.ImageUrl));
                                }

                                #endregion Scenes
                            }
            }
            catch (Exception)
            {
            }

            return v_Scenes;
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <param name="groupType">Type of the group.</param>
        public static ObservableCollection<Device> GetGroups(Icon groupType)
        {
            // A new result is built on each call, and nothing is read from or written to the
            // cache.
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;
            ObservableCollection<Device> v_Groups = new ObservableCollection<Device>();

            try
            {
                // The groups dictionary is checked here, unlike in GetHCDevicesAndGroups, so a
                // missing dictionary simply yields an empty list.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null)
                        if (v_AutomationConfigData.AutomationConfig != null)
                            if (v_AutomationConfigData.AutomationConfig.gateways != null)
                                if (v_AutomationConfigData.AutomationConfig.groups != null)
                                {
                                    IEnumerable<KeyValuePair<string, AutomationDeviceGroup>> v_AutomationGroups;

                                    // Asking for a lamp or a blind type returns groups of either
                                    // of its two spellings. Any other type must match the group's
                                    // type string exactly, ignoring case.
                                    switch (groupType)
                                    {
                                        //Show Lights or Light Groups
                                        case Icon.LIGHTBULB:
                                        // LIGHTBULB is included because GetHCDevicesAndGroups may
                                        // have rewritten a Lamp group's type to LIGHTBULB.
                                        case Icon.Lamp:
                                            // Both type names are compared ignoring case. For
                                            // example, a group typed "lamp" and one typed
                                            // "LIGHTBULB" are both returned for Icon.Lamp.
                                            v_AutomationGroups = from dev in v_AutomationConfigData.AutomationConfig.groups
                                                                 where dev.Key != null && dev.Value != null && (dev.Value.type.Equals(Icon.Lamp.ToString(), StringComparison.OrdinalIgnoreCase) || dev.Value.type.Equals(Icon.LIGHTBULB.ToString(), StringComparison.OrdinalIgnoreCase))
                                                                 select dev;

                                            // The two lamp spellings share one result.
                                            break;

                                        // BLIND and Covering are treated the same way as the two
                                        // lamp names.
                                        case Icon.BLIND:
                                        case Icon.Covering:
                                            // Groups typed as either BLIND or Covering match this
                                            // case.
                                            v_AutomationGroups = from dev in v_AutomationConfigData.AutomationConfig.groups
                                                                 where dev.Key != null && dev.Value != null && (dev.Value.type.Equals(Icon.BLIND.ToString(), StringComparison.OrdinalIgnoreCase) || dev.Value.type.Equals(Icon.Covering.ToString(), StringComparison.OrdinalIgnoreCase))
                                                                 select dev;

                                            // The blind and covering spellings share one result.
                                            break;

                                        // Other types, such as Plug or Thermostat, compare
                                        // groupType's name to the group's type string, ignoring
                                        // case. For example, Icon.Plug matches groups typed
                                        // "plug".
                                        default:
                                            //Show rest of the types of groups
                                            v_AutomationGroups = from dev in v_AutomationConfigData.AutomationConfig.groups
                                                                 where dev.Key != null && dev.Value != null && dev.Value.type.Equals(groupType.ToString(), StringComparison.OrdinalIgnoreCase)
                                                                 select dev;
                                            // The default case covers every other group type.
                                            break;
                                    }

                                    // One variable is reused for each group built in the loop.
                                    Device v_DeviceGroup;

                                    // The deferred query runs here, so a failure while filtering
                                    // ends up in the catch below.
                                    foreach (KeyValuePair<string, AutomationDeviceGroup> group in v_AutomationGroups)
                                    {
                                        if (group.Key != null)
                                        {
                                            // Duplicate checks cover only this result, not the
                                            // cached list of devices and groups.
                                            if (!v_Groups.Any(hcg => hcg.Udn.Equals(group.Key)))
                                            {
                                                if (group.Value != null)
                                                {
                                                    if (group.Value.deviceIds != null)
                                                    {
                                                        // Groups with no member ids are left out, as in the
                                                        // combined list.
                                                        if (group.Value.deviceIds.Count > 0)
                                                        {
                                                            // The icon comes from the group's own stored type,
                                                            // not from groupType. A request for Icon.Lamp can
                                                            // therefore return entries with both the Lamp and
                                                            // the LIGHTBULB icons.
                                                            v_DeviceGroup = CreateDeviceForNewSupportedGateway(new AutomationGateway { name = group.Value.name, udn = group.Key }, (Icon)Enum.Parse(typeof(Icon), group.Value.type, true), group.Value.name, "", group.Key);
                                                            // The group's auto flag is copied onto the entry,
                                                            // together with the automation group marker.
                                                            v_DeviceGroup.IsAuto = group.Value.auto;
                                                            v_DeviceGroup.IsAutomationGroup = true;
                                                            // The group entry is added to this call's result
                                                            // only.
                                                            v_Groups.Add(v_DeviceGroup);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
            }
            catch
            {
            }

            // The result is empty when the capability or configuration is missing, or when no
            // group matches.
            return v_Groups;
        }

        /// <summary>
        /// Determines whether group name already exists.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <returns><c>true</c> if [is group name exists] [the specified group name]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsGroupNameExists(string groupName)
        {
            // The configuration is read once, and any problem leads to the false result at the
            // end.
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;

            try
            {
                // Names are compared ignoring case, so "Kitchen" matches an existing "kitchen".
                // Only group names are checked, not device or scene names. If a group's name is
                // null, Equals throws and the catch makes the method return false.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null && v_AutomationConfigData.AutomationConfig != null && v_AutomationConfigData.AutomationConfig.gateways != null && v_AutomationConfigData.AutomationConfig.groups != null)
                        return v_AutomationConfigData.AutomationConfig.groups.Any(dev => dev.Key != null && dev.Value != null && dev.Value.name.Equals(groupName, StringComparison.OrdinalIgnoreCase));
            }
            catch
            {
            }
            // False is returned for no match, an unsupported capability, missing configuration, or
            // a swallowed exception.
            return false;
        }

        /// <summary>
        /// Gets the devices of group.
        /// </summary>
        /// <param name="group">The group.</param>
        public static ObservableCollection<Device> GetDevicesOfGroup(Device group)
        {
            // A new collection is built for each call.
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;
            ObservableCollection<Device> v_Devices = new ObservableCollection<Device>();

            // If group is null or its Udn is null, the lookup throws and the caught exception
            // leaves the result empty.
            try
            {
                // The group is found by its Udn, which the builders here set to the configuration
                // key.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null)
                        if (v_AutomationConfigData.AutomationConfig != null)
                            if (v_AutomationConfigData.AutomationConfig.gateways != null)
                                if (v_AutomationConfigData.AutomationConfig.groups != null)
                                    if (v_AutomationConfigData.AutomationConfig.groups.ContainsKey(group.Udn))
                                    {
                                        #region Get Each Device and Create Device for each device Id in the group

                                        // One variable is reused for each member device.
                                        Device v_Device;

                                        // Members are returned in the order of the group's
                                        // deviceIds. An id listed twice produces two entries,
                                        // because nothing removes duplicates here.
                                        foreach (string v_DeviceId in v_AutomationConfigData.AutomationConfig.groups[group.Udn].deviceIds)
                                        {
                                            // Ids with no entry in the devices dictionary are
                                            // skipped without notice.
                                            if (v_AutomationConfigData.AutomationConfig.devices.ContainsKey(v_DeviceId))
                                            {
                                                AutomationDevice v_AutomationDevice = v_AutomationConfigData.AutomationConfig.devices[v_DeviceId];
                                                // The icon is parsed from the device's own type
                                                // string, ignoring case.
                                                v_Device = CreateDeviceForNewSupportedGateway(new AutomationGateway { name = v_AutomationDevice.name, udn = v_DeviceId }, (Icon)Enum.Parse(typeof(Icon), v_AutomationDevice.type, true), v_AutomationDevice.name, "", v_DeviceId);
                                                // The member device is added to the result.
                                                v_Devices.Add(v_Device);
                                            }
                                        }

                                        #endregion Get Each Device and Create Device for each device Id in the group
                                    }
            }
            catch
            {
            }

            // The result is empty when the group is unknown or nothing resolved.
            return v_Devices;
        }

        /// <summary>
        /// Determines whether [has multiple hc devices for grouping].
        /// </summary>
        public static bool HasMultipleHCDevicesForGrouping()
        {
            // Each call rebuilds its list from the configuration, so this makes up to three full
            // scans. It is true when any one of the fixed lamp, blind or plug groups resolves to
            // two or more devices. For example, one lamp, one blind and one plug give false.
            return GetDevicesOfType(Icon.Lamp).Count > 1 || GetDevicesOfType(Icon.BLIND).Count > 1 || GetDevicesOfType(Icon.Plug).Count > 1;
        }

        /// <summary>
        /// Gets the devices of all types.
        /// </summary>
        /// <param name="type">The type.</param>
        public static ObservableCollection<Device> GetDevicesOfType(Icon type)
        {
            // A new collection is built for each call.
            AutomationConfigData v_AutomationConfigData = CurrentAutomationConfigData;
            ObservableCollection<Device> v_Devices = new ObservableCollection<Device>();

            try
            {
                // The guards match GetGroups, and an unmet guard gives an empty collection.
                if (IsHCCapabilitySupported(SupportedCapability.ACL3_MERGED))
                    if (v_AutomationConfigData != null)
                        if (v_AutomationConfigData.AutomationConfig != null)
                            if (v_AutomationConfigData.AutomationConfig.gateways != null)
                                if (v_AutomationConfigData.AutomationConfig.groups != null)
                                {
                                    // The key is always replaced by the switch below.
                                    string v_Key = string.Empty;
                                    // The type picks one of the fixed group keys. PLUG maps to
                                    // m_PlugsGroupKey, BLIND and COVERING to m_BlindsGroupKey, and
                                    // every other type, LAMP and LIGHTBULB included, to
                                    // m_LampsGroupKey.
                                    switch (type)
                                    {
                                        // Plug requests read the plug group.
                                        case Icon.Plug:
                                            v_Key = m_PlugsGroupKey;
                                            break;

                                        // Blind and covering requests share one key.
                                        case Icon.BLIND:
                                        case Icon.Covering:
                                            v_Key = m_BlindsGroupKey;
                                            break;

                                        // LIGHTBULB is listed for clarity, but default already
                                        // sends it to the lamp key.
                                        case Icon.LIGHTBULB:
                                        default:
                                            v_Key = m_LampsGroupKey;
                                            break;
                                    }

                                    // If the configuration has no group under the chosen key, the
                                    // result stays empty.
                                    if (v_AutomationConfigData.AutomationConfig.groups.ContainsKey(v_Key))
                                    {
                                        #region Get Each Device and Create Device for each device Id in the group

                                        // One variable is reused for each member device.
                                        Device v_Device;

                                        // Member order follows deviceIds, and ids missing from the
                                        // devices dictionary are skipped.
                                        foreach (string v_DeviceId in v_AutomationConfigData.AutomationConfig.groups[v_Key].deviceIds)
                                        {
                                            if (v_AutomationConfigData.AutomationConfig.devices.ContainsKey(v_DeviceId))
                                            {
                                                AutomationDevice v_AutomationDevice = v_AutomationConfigData.AutomationConfig.devices[v_DeviceId];
                                                // The icon comes from the device's stored type, not
                                                // from the requested type. A dimmable lamp listed
                                                // here keeps the Lamp icon, unlike in
                                                // GetHCDevicesAndGroups.
                                                v_Device = CreateDeviceForNewSupportedGateway(new AutomationGateway { name = v_AutomationDevice.name, udn = v_DeviceId }, (Icon)Enum.Parse(typeof(Icon), v_AutomationDevice.type, true), v_AutomationDevice.name, "", v_DeviceId);
                                                // The resolved device is added to the result.
                                                v_Devices.Add(v_Device);
                                            }
                                        }

                                        #endregion Get Each Device and Create Device for each device Id in the group
                                    }
                                }
            }
            catch
            {
            }

            // The result is empty when the group key is missing or no id resolved.
            return v_Devices;
        }

        /// <summary>
        /// Creates the device for gateways.
        /// </summary>
        /// <param name="gateway">The gateway.</param>
        /// <param name="icon">Icon of the device.</param>
        /// <param name="manufacturer">The manufacturer name.</param>
        /// <param name="model">The model of the device.</param>
        /// <param name="gatewayKey">The key used as the device udn, when given.</param>
        /// <param name="deviceIcon">The device icon, when given.</param>
        public static Device CreateDeviceForNewSupportedGateway(AutomationGateway gateway, Icon icon, string manufacturer, string model, string gatewayKey = "", string deviceIcon = null)
        {
            // Each call returns a new Device, and nothing here is shared or cached.
            Device v_BridgeDevice = new Device();

            // Every entry is marked with the same hub device type, whether it stands for a device,
            // group or scene.
            v_BridgeDevice.DeviceType = DeviceType.CALBELIA_HUB;

            // An empty or null name falls back to the icon's enum name. For example, a nameless
            // scene is called "SCENE", and "  Hall  " becomes "Hall".
            v_BridgeDevice.Name = string.IsNullOrEmpty(gateway.name) ? icon.ToString() : gateway.name.Trim();
            // Status and Udn default to an empty string rather than null, so the Udn.Equals checks
            // in the queries above never call a method on null.
            v_BridgeDevice.Status = string.IsNullOrEmpty(gateway.status) ? string.Empty : gateway.status;
            v_BridgeDevice.Udn = string.IsNullOrEmpty(gateway.udn) ? string.Empty : gateway.udn;
            v_BridgeDevice.Manufacturer = manufacturer;
            v_BridgeDevice.ModelNumber = model;
            v_BridgeDevice.Icon = icon;
            // The FAQ text and the state are reset here, and each caller fills in any state later.
            v_BridgeDevice.FaqContent = string.Empty;
            v_BridgeDevice.State = null;

            // A capability list is created only when the gateway names an interface. The gateway
            // objects built in this document set only name and udn, so for them the list is left
            // as it is.
            if (gateway.deviceInterface != null)
            {
                v_BridgeDevice.DeviceCapabilitiesWithPriority = new ObservableCollection<PrioritizedDeviceCapability>();

                // Only the two generic interface names, compared ignoring case, add a capability.
                // Any other interface value leaves the new list empty.
                if (gateway.deviceInterface.Equals(DeviceCapabilityType.GENERIC_RESPONDER.ToString(), StringComparison.OrdinalIgnoreCase))
                    v_BridgeDevice.DeviceCapabilitiesWithPriority.Add(new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.GENERIC_RESPONDER });
                else if (gateway.deviceInterface.Equals(DeviceCapabilityType.GENERIC_INITIATOR.ToString(), StringComparison.OrdinalIgnoreCase))
                    v_BridgeDevice.DeviceCapabilitiesWithPriority.Add(new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.GENERIC_INITIATOR });
            }

            //Update Names for certain types of bridges
            if (v_BridgeDevice.Icon == Icon.LUTRONHUB)
                v_BridgeDevice.Name = @"Lutron Bridge/Main Repeater";

            // Fixed names for these icons replace any name set above.
            if (v_BridgeDevice.Icon == Icon.PEQWIRELESS)
                v_BridgeDevice.Name = @"PEQ";

            // This fixed name also overrides the gateway's own name.
            if (v_BridgeDevice.Icon == Icon.QIVICONHUB)
                v_BridgeDevice.Name = @"Qivicon Home Base";
            
            // A non-empty gatewayKey replaces the udn. Every caller in this document passes the
            // same key as both udn and gatewayKey.
            if (!string.IsNullOrEmpty(gatewayKey))
                v_BridgeDevice.Udn = gatewayKey;

            // DeviceIcon is assigned only for a non-empty value, so callers that omit it leave the
            // Device default unchanged.
            if (!string.IsNullOrEmpty(deviceIcon))
                v_BridgeDevice.DeviceIcon = deviceIcon;

            // The finished entry is returned without being added to any collection.
            return v_BridgeDevice;
        }
        

        /// <summary>
        /// Creates the device for a Hue gateway.
        /// </summary>
        /// <param name="gateway">The gateway.</param>
        /// <param name="gatewayKey">The key used as the device udn, when given.</param>
        public static Device CreateDeviceForGateway_Hue(AutomationGateway gateway, string gatewayKey = "")
        {
            // This builds a new Device with the same shape as the generic builder, but its
            // manufacturer, model and icon are fixed.
            Device v_BridgeDevice = new Device();

            // It uses the same hub device type as the generic builder.
            v_BridgeDevice.DeviceType = DeviceType.CALBELIA_HUB;

            // A missing name, or one that matches the bridge's default name after trimming and
            // lowercasing, is replaced with a fixed display name. Any other name is kept, trimmed.
            v_BridgeDevice.Name = string.IsNullOrEmpty(gateway.name) || gateway.name.Trim().ToLower().Equals("philips hue") ? "Philips Light" : gateway.name.Trim();
            // Status and Udn default to empty strings, as in the generic builder.
            v_BridgeDevice.Status = string.IsNullOrEmpty(gateway.status) ? string.Empty : gateway.status;
            v_BridgeDevice.Udn = string.IsNullOrEmpty(gateway.udn) ? string.Empty : gateway.udn;
            v_BridgeDevice.Manufacturer = "Philips";
            v_BridgeDevice.ModelNumber = "hue";
            // The icon is fixed whatever the gateway data says, and no capability list is built
            // here.
            v_BridgeDevice.Icon = Icon.PHILIPSLIGHT;
            v_BridgeDevice.FaqContent = string.Empty;
            v_BridgeDevice.State = null;

            // A non-empty key overrides the gateway's udn, as in the generic builder.
            if (!string.IsNullOrEmpty(gatewayKey))
                v_BridgeDevice.Udn = gatewayKey;

            // The new entry is returned without being cached.
            return v_BridgeDevice;
        }
    }
}
