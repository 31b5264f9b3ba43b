/*
 * Builds and maintains, per activity role, the list of devices an activity may use, then writes
 * roles onto the current activity from it. m_RolesToAccountDevicesMapping supplies every role's
 * candidates. CreateRoleMappingsForSelectedDevices rebuilds m_RolesToSelectedDevicesMapping from
 * it by filtering on the selected devices, and the zone and speaker update methods edit that same
 * dictionary in place. GetFirstAllowableDeviceForActivityRole and GetFirstUnSatisfiedRole read the
 * filtered mapping, while PopulateRoleWithDevice and AssignPassThroughRoleToUnusedDevices write
 * roles into m_CurrentActivity. Main-zone lookups go through GetMainZoneDeviceId, which throws
 * when no selected device qualifies as a main zone.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public partial class ActivityStore
    {
        /// <summary>
        /// Clears and refills the shared field, so the returned dictionary is the field itself, not
        /// a copy; callers that kept an earlier result see its contents change. Roles come from the
        /// account mapping, so a role with no qualifying device still gets an empty list, which
        /// GetFirstUnSatisfiedRole later reports.
        /// </summary>
        protected Dictionary<ActivityRole, ObservableCollection<Device>> CreateRoleMappingsForSelectedDevices()
        {
            m_RolesToSelectedDevicesMapping.Clear();
            foreach (var kvp in m_RolesToAccountDevicesMapping)
            {
                var tmpDevicesForRole = new ObservableCollection<Device>();
                // Camera view keeps at most one device: the break stops at the first selected
                // device in account-list order.
                if (kvp.Key == ActivityRole.CameraView)
                {
                    foreach (var dev in kvp.Value)
                    {
                        if (SelectedDevicesInActivity.Contains(dev.DeviceId))
                        {
                            tmpDevicesForRole.Add(dev);
                            break;
                        }
                    }
                }
                else
                {
                    foreach (var device in kvp.Value)
                    {
                        // Selected devices go through the tweaked-activity filter below;
                        // unselected ones can only enter through the Sonos or Yamaha speaker
                        // checks.
                        if (SelectedDevicesInActivity.Contains(device.DeviceId))
                        {
                            // For tweaked activities the Video and VideoDisplay roles take only a
                            // device whose capability matches the activity kind: Nexus or Shield
                            // for VideoDisplay, Netflix for Video. A selected device matching none
                            // of these is left out of the role, with no fallback to the plain add
                            // below.
                            if (ActivityUtilities.IsTweakedAcivity(m_CurrentActivity) && (kvp.Key == ActivityRole.VideoDisplay || kvp.Key == ActivityRole.Video))
                            {
                                if (ActivityUtilities.IsNexusActivity(m_CurrentActivity) && device.DeviceCapabilitiesWithPriority.Any((d => d.DeviceCapability == DeviceCapabilityType.Nexus)) && kvp.Key == ActivityRole.VideoDisplay)
                                {
                                    tmpDevicesForRole.Add(device);
                                }
                                else if (ActivityUtilities.IsShieldActivity(m_CurrentActivity) && device.DeviceCapabilitiesWithPriority.Any((d => d.DeviceCapability == DeviceCapabilityType.Shield)) && kvp.Key == ActivityRole.VideoDisplay)
                                {
                                    tmpDevicesForRole.Add(device);
                                }
                                else if (ActivityUtilities.IsNetflixActivity(m_CurrentActivity) && kvp.Key == ActivityRole.Video && device.DeviceCapabilitiesWithPriority.Any((d => d.DeviceCapability == DeviceCapabilityType.Netflix)))
                                {
                                    // A Netflix-capable device qualifies if it appears in
                                    // GlobalState.AccountAppDevicesWithFeatures, or failing that
                                    // if it has the Amazon Fire TV capability; a null feature
                                    // collection counts as not present.
                                    bool isInSosCache = false;
                                    if (GlobalState.AccountAppDevicesWithFeatures != null)
                                    {
                                        // FirstOrDefault yields a default pair when no entry
                                        // matches, so a null Key means the device id was not
                                        // found.
                                        var deviceFeatures = GlobalState.AccountAppDevicesWithFeatures.FirstOrDefault((df => (long)df.Key.Value == device.DeviceId));
                                        isInSosCache = deviceFeatures.Key!=null;
                                    }
                                    if (isInSosCache) {
                                        tmpDevicesForRole.Add(device);
                                    }
                                    else if (device.DeviceCapabilitiesWithPriority.Any((d => d.DeviceCapability == DeviceCapabilityType.AmazonFireTv)))
                                    {
                                        tmpDevicesForRole.Add(device);
                                    }
                                }
                            }
                            else
                            {
                                tmpDevicesForRole.Add(device);
                            }

                            // When IsActiveRemoteHarmony350 is true, the role stops after the
                            // first selected device, even if the tweaked filter rejected it;
                            // otherwise later selected devices are also considered. Either way a
                            // selected device skips the speaker checks below.
                            if (!GlobalState.IsActiveRemoteHarmony350()) {
                                continue;
                            } else {
                                break;
                            }
                        }
                        else if (isListenToNonSonosActivity() && device.DeviceCapabilitiesWithPriority != null)
                        {
                            if (device.DeviceCapabilitiesWithPriority.Any((cap => cap.DeviceCapability == DeviceCapabilityType.SonosPlayer)) &&
                            kvp.Key == ActivityRole.Speaker && SelectedAllSpeakersInActivity[DeviceCapabilityType.SonosPlayer].Any(x => x.DeviceObj.DeviceId == device.DeviceId))
                            {
                                tmpDevicesForRole.Add(device);
                                continue;
                            }
                        }
                        // Reached only by unselected devices that the Sonos check did not take.
                        if (isListenToNonSpeakerActivity(DeviceCapabilityType.YamahaPlayer) && device.DeviceCapabilitiesWithPriority != null)
                        {
                            if (device.DeviceCapabilitiesWithPriority.Any((cap => cap.DeviceCapability == DeviceCapabilityType.YamahaPlayer)) &&
                                kvp.Key == ActivityRole.Speaker && SelectedAllSpeakersInActivity[DeviceCapabilityType.YamahaPlayer].Any(x => x.DeviceObj.DeviceId == device.DeviceId))
                            {
                                tmpDevicesForRole.Add(device);
                            }
                        }
                    }
                }
                m_RolesToSelectedDevicesMapping.Add(kvp.Key, tmpDevicesForRole);
            }


            //when we create a new activity, since we source audio/video devices from AccountDevices, we get all devices for which we show roles.
            //we strip redundant ones for better user experience here
            if (m_CurrentActivity.Type == ActivityType.Custom)
            {
                ActivityRolesHelper.StripRedundantDevicesAndRolesForCustomActivity(m_RolesToSelectedDevicesMapping);
            }

            return m_RolesToSelectedDevicesMapping;
        }

        /// <summary>
        /// Returns the main zone id together with the ids of every device in GlobalState.Devices
        /// whose parent is that zone, in GlobalState.Devices order; e.g. main zone 10 with children
        /// 11 and 12 gives [10, 11, 12].
        /// </summary>
        public List<long> GetAvailableSubZones(long mainZoneDeviceId)
        {
            return Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Devices.Where(device => (device.DeviceId == mainZoneDeviceId) || (device.ParentDeviceId == mainZoneDeviceId) )
                             .Select(device => device.DeviceId).ToList();
        }


        /// <summary>
        /// Merges the selected zones into each role's filtered list: previously listed zone devices
        /// are dropped, the selected zones are added, and the result is rebuilt from the account
        /// list so it keeps that order and holds only devices the role allows. E.g. account list
        /// [TV, Zone1, Zone2], current [TV, Zone1], only Zone2 selected: result [TV, Zone2].
        /// </summary>
        protected void UpdateRoleMappingsForSelectedZones()
        {
            foreach (var kvp in m_RolesToAccountDevicesMapping)
            {
                var recommededDevices = new ObservableCollection<Device>();
                foreach (var device in kvp.Value)
                {

                    if (SelectedZonesInActivity.Contains(device.DeviceId))
                    {
                        recommededDevices.Add(device);
                    }
                }

                if (m_RolesToSelectedDevicesMapping.ContainsKey(kvp.Key))
                {
                    ObservableCollection<Device> devices = m_RolesToSelectedDevicesMapping[kvp.Key];

                    // Requires a main zone among the selected devices, since GetMainZoneDeviceId
                    // throws otherwise.
                    long mainZoneDeviceId = GetMainZoneDeviceId();
                    List<long> zoneDevices = GetAvailableSubZones(mainZoneDeviceId);
                    devices = new ObservableCollection<Device>(devices.Where((device => !zoneDevices.Any(zoneId => device.DeviceId == zoneId))));

                    // Matching is by DeviceId, so different Device instances with equal ids still
                    // count; filtering the account list instead of using the union directly keeps
                    // account order.
                    m_RolesToSelectedDevicesMapping[kvp.Key] = new ObservableCollection<Device>(m_RolesToAccountDevicesMapping[kvp.Key].Where(device => devices.Union(recommededDevices).Any((newDevice) => newDevice.DeviceId == device.DeviceId)));
                }
                else
                {
                    // A role missing from the filtered mapping starts with just its selected
                    // zones.
                    m_RolesToSelectedDevicesMapping.Add(kvp.Key, recommededDevices);
                }
            }

            //when we create a new activity, since we source audio/video devices from AccountDevices, we get all devices for which we show roles.
            //we strip redundant ones for better user experience here
            if (m_CurrentActivity.Type == ActivityType.Custom)
            {
                ActivityRolesHelper.StripRedundantDevicesAndRolesForCustomActivity(m_RolesToSelectedDevicesMapping);
            }
        }
        /// <summary>
        /// Adds the main speaker to each already-mapped role whose account list includes a
        /// Sonos-made device, unless that role already lists it, modifying the stored collection in
        /// place. Roles not yet mapped get all their Sonos-made devices instead.
        /// </summary>
        public void UpdateRoleMappingsForSelectedSpeakersChannel(long mainSpeakerDeviceId)
        {
            foreach (var kvp in m_RolesToAccountDevicesMapping)
            {
                var roleDevices = new ObservableCollection<Device>();
                foreach (var device in kvp.Value)
                {
                    // The manufacturer match ignores case through ToLower, so "Sonos" and "SONOS"
                    // both qualify.
                    if(device.Manufacturer.ToLower() == "sonos")
                    {
                        roleDevices.Add(device);
                    }
                }

                if (m_RolesToSelectedDevicesMapping.ContainsKey(kvp.Key))
                {
                    if (roleDevices != null && roleDevices.Count > 0 && SelectedDevicesInActivity != null)
                    {
                        ObservableCollection<Device> devices = m_RolesToSelectedDevicesMapping[kvp.Key];
                        if (devices.Where(x => x.DeviceId == mainSpeakerDeviceId).FirstOrDefault() == null) {

                             // The speaker object comes from SelectedAllSpeakersInActivity for the
                             // current speaker capability, so mainSpeakerDeviceId must be among
                             // those speakers.
                             devices.Add(SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()]
                                .Where(x => x.DeviceObj.DeviceId == mainSpeakerDeviceId)
                                .FirstOrDefault().DeviceObj); 

                            m_RolesToSelectedDevicesMapping[kvp.Key] = devices;
                        }
                    }
                }
                else
                {
                     m_RolesToSelectedDevicesMapping.Add(kvp.Key, roleDevices);
                }
            }

            //when we create a new activity, since we source audio/video devices from AccountDevices, we get all devices for which we show roles.
            //we strip redundant ones for better user experience here
            if (m_CurrentActivity.Type == ActivityType.Custom)
            {
                ActivityRolesHelper.StripRedundantDevicesAndRolesForCustomActivity(m_RolesToSelectedDevicesMapping);
            }
        }

        /// <summary>
        /// Returns the role's first filtered device, or null when the role is absent, null or
        /// empty.
        /// </summary>
        protected Device GetFirstAllowableDeviceForActivityRole(ActivityRole activityRole)
        {
            if (m_RolesToSelectedDevicesMapping.ContainsKey(activityRole) && m_RolesToSelectedDevicesMapping[activityRole] != null && m_RolesToSelectedDevicesMapping[activityRole].Count > 0)
                return m_RolesToSelectedDevicesMapping[activityRole][0];
            return null;
        }

        /// <summary>
        /// Looks first for a mapped role other than PassThrough whose filtered list is empty, in
        /// the dictionary's enumeration order; then takes the first role from
        /// GetMissingRolesInActivity; otherwise returns None.
        /// </summary>
        public ActivityRole GetFirstUnSatisfiedRole()
        {
            ActivityRole firstUnsatisfied = ActivityRole.None;
            foreach (var kvp in m_RolesToSelectedDevicesMapping)
            {
                if (kvp.Value.Count == 0 && kvp.Key != ActivityRole.PassThrough)
                {
                    firstUnsatisfied = kvp.Key;
                    return firstUnsatisfied;
                }
            }



            // Only consulted when every mapped role other than PassThrough has at least one
            // device.
            var missingRolesInActivity = GetMissingRolesInActivity();
            if (missingRolesInActivity != null && missingRolesInActivity.Count > 0)
            {
                foreach (var missingRole in missingRolesInActivity)
                {
                    firstUnsatisfied = missingRole.GetRoleType();
                    break;
                }
            }
            return firstUnsatisfied;
        }

        /// <summary>
        /// Under multi-zone, if the chosen device is the main zone but the main zone is not a
        /// selected zone, the role goes to the highest-priority selected sub-zone instead; every
        /// other case passes the device through unchanged.
        /// </summary>
        public void PopulateRoleWithDevice(ActivityRole activityRole, Device device)
        {
            if (IsMultiZoneIncludedInActivity())
            {
                long mainZoneDeviceId = GetMainZoneDeviceId();
                if (device.DeviceId == mainZoneDeviceId && !SelectedZonesInActivity.Contains(mainZoneDeviceId))
                {
                    Device subZone = GetHighestPrioritySubZone();
                    ActivityRolesHelper.PopulateRoleWithDevice(m_CurrentActivity, activityRole, subZone);
                }
                else
                {
                ActivityRolesHelper.PopulateRoleWithDevice(m_CurrentActivity, activityRole, device);
            }
            }
            else
            {
                ActivityRolesHelper.PopulateRoleWithDevice(m_CurrentActivity, activityRole, device);
            }
        }





        /// <summary>
        /// Looks up each selected zone on the account and returns the first one holding the
        /// HarmonyZ capability with the lowest priority number. E.g. zones with HarmonyZ priorities
        /// 3 and 1 give the zone with 1; on a tie, the earlier zone in SelectedZonesInActivity
        /// wins.
        /// </summary>
        public Device GetHighestPrioritySubZone()
        {
            List<long> lstZoneIds = SelectedZonesInActivity;
            List<Device> zoneDevices = new List<Device>();
            foreach (var zoneId in lstZoneIds)
            {
                var device = GlobalState.Account.GetDeviceById(zoneId);
                zoneDevices.Add(device);
            }
            var minPriority = zoneDevices.SelectMany((device => device.DeviceCapabilitiesWithPriority)).Where(capability => capability.DeviceCapability == DeviceCapabilityType.HarmonyZ).Select(x => x.Priority).Min();
            return zoneDevices.FirstOrDefault(device => device.DeviceCapabilitiesWithPriority.Any((capability) => capability.DeviceCapability == DeviceCapabilityType.HarmonyZ && capability.Priority == minPriority));
        }

        /// <summary>
        /// Gives a PassThroughActivityRole to every candidate device left without a role on the
        /// current activity. Candidates are the selected devices, plus the selected zones under
        /// multi-zone and the current capability's speakers in listening activities. E.g. selected
        /// devices 1, 2 and 3 with roles already on 1 and 2 add one pass-through role, for 3.
        /// </summary>
        public void AssignPassThroughRoleToUnusedDevices()
        {
            List<long> avDevices = new List<long>();
            if (IsMultiZoneIncludedInActivity())
            {
                avDevices = SelectedDevicesInActivity.Union(SelectedZonesInActivity).ToList();
            }
            else
            {
                // Same list instance as SelectedDevicesInActivity; it is only read here, since
                // candidates are copied out below.
                avDevices = SelectedDevicesInActivity;
            }

            var passThroughDeviceIds = new List<long>();
            // Working copy, so removals below never alter avDevices, which the final filtering
            // loop still enumerates.
            avDevices.ForEach(id => passThroughDeviceIds.Add(id));

            //if multi-zone is included in activity, do not include main zone as a pass through role
            if (IsMultiZoneIncludedInActivity())
            {
                var mainZoneId = GetMainZoneDeviceId();
                if (!SelectedZonesInActivity.Contains(mainZoneId))
                {
                    //remove the main zone role that would be added by default
                    var mainZoneRole = m_CurrentActivity.Roles.FirstOrDefault(role => role.DeviceId != null && (long)role.DeviceId.Value == mainZoneId);
                    // Roles with no device id are passed over; Remove with a null role simply
                    // returns false.
                    m_CurrentActivity.Roles.Remove(mainZoneRole);
                    // Drops the main zone from the candidates too, so the role just removed is not
                    // re-added as pass-through.
                    passThroughDeviceIds.Remove(mainZoneId);
                }
            }

            // In any listening activity, the current capability's speakers also become candidates,
            // each added once; those already holding a role are taken out again right after.
            if (IsListenSonosActivity() || IsListenSpeakerActivity() || isListenToNonSonosActivity() || isListenToNonSonosCustomActivity() || isListenToNonSpeakerActivity(GetCurrentSpeakerDeviceCapability()) || isListenToNonSpeakerCustomActivity(GetCurrentSpeakerDeviceCapability()))
            {
                foreach (var s in SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()])
                {
                  if (!passThroughDeviceIds.Contains(s.DeviceObj.DeviceId))
                  {
                     passThroughDeviceIds.Add(s.DeviceObj.DeviceId);
                  } 
                }

                SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()].ForEach(d =>
                {
                    foreach (var r in m_CurrentActivity.Roles)
                    {
                        // A speaker that already has any role is skipped so it does not
                        // get a second one.
                        if (r.DeviceId != null && (long)r.DeviceId.Value == d.DeviceObj.DeviceId && passThroughDeviceIds.Contains(d.DeviceObj.DeviceId))
                        {
                            passThroughDeviceIds.Remove(d.DeviceObj.DeviceId);
                        }
                    }
                });
            }
            //remove device ids that have already been assigned a device role
            avDevices.ForEach(d =>
            {
                foreach (var r in m_CurrentActivity.Roles)
                {
                    if (r.DeviceId != null && (long)r.DeviceId.Value == d && passThroughDeviceIds.Contains(d))
                    {
                        passThroughDeviceIds.Remove(d);

                    }
                }
            });

            // Remaining ids get roles in list order: selected devices first, then zones, then
            // speakers.
            if (passThroughDeviceIds.Count > 0)
            {
                passThroughDeviceIds.ForEach(id =>
                {
                    m_CurrentActivity.Roles.Add(new PassThroughActivityRole { DeviceId = new DeviceId { Value = id } });
                });
            }
        }

        /// <summary>
        /// Scans the selected devices and returns the id of the last one that has the HarmonyZ
        /// capability and no parent (ParentDeviceId null or 0), the same parent link
        /// GetAvailableSubZones uses to find sub-zones. If none qualifies, mainZoneDevice stays
        /// null and reading DeviceId throws a NullReferenceException.
        /// </summary>
        public long GetMainZoneDeviceId()
        {
            List<long> lstZoneIds = SelectedDevicesInActivity;
            Device mainZoneDevice = null;
            foreach (var zoneId in lstZoneIds)
            {
                var device = GlobalState.Account.GetDeviceById(zoneId);
                if (device.DeviceCapabilitiesWithPriority != null && device.DeviceCapabilitiesWithPriority.Any((capability) => capability.DeviceCapability == DeviceCapabilityType.HarmonyZ && (device.ParentDeviceId == null || device.ParentDeviceId == 0)))
                {
                    mainZoneDevice = device;
                }
            }
            return mainZoneDevice.DeviceId;
        }


    }
}
