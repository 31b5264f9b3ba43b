/*
 * Works out which account devices can fill each role of the activity being edited, and answers
 * speaker, zone and activity-type questions about the devices the user selected.
 * UpdateDeviceInputsAndRoleToDeviceMapping starts four loads and waits for all of them. One of
 * those loads picks a recommended activity type and sends it, with the account's devices, to
 * UserAccountDirector. A completion handler then rebuilds m_RolesToAccountDevicesMapping from the
 * device ids that come back. The predicates and speaker-capability helpers read state shared
 * across the partial class: m_CurrentActivity, SelectedDevicesInActivity,
 * SelectedAllSpeakersInActivity, CurrentSpeakerDeviceCapability, and the GlobalState device and
 * product data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class ActivityStore
    {
        /// <summary>
        /// This method builds a representation of what the model jaba suggests
        /// is the possible list of devices that can fill each role in the activity
        /// based upon the current configuration of the device account.
        /// </summary>
        /// <param name="completedCallback"> A method that is invoked when the mapping is created. </param>
        protected void GetActivityRolesToAccountDevicesMapping(Data.Web.ActivityType activityType,Action completedCallback)
        {
            // Every device known to GlobalState is converted and sent, not only the ones selected
            // for the activity, so the returned candidates can cover the whole account.
            var devices = DeviceUtilities.ConvertToDevicesWithCapabilities(GlobalState.Devices.ToList());

            ObservableCollection<Data.Web.ActivityType> activityTypes = new ObservableCollection<Data.Web.ActivityType>();
            activityTypes.Add(activityType);

            var newRecommendations = new ObservableCollection<RecommendedActivity>();
            // A recommendation is looked up in the cached list under the temporary GlobalState key
            // only when the activity has none with a usable display name and that list has
            // entries; otherwise the existing recommendation is reused, even if it is null.
            if ((m_CurrentActivity.RecommendedActivityType == null || string.IsNullOrWhiteSpace(m_CurrentActivity.RecommendedActivityType.SuggestedDisplay))
                && GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes") != null && GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes").Count > 0)
            {
                // Takes the first cached recommendation whose Type equals the requested type; when
                // none matches this is null, it overwrites the activity's recommendation, and the
                // completion handler then finds no mapping.
                var recommendedActivity = GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes").Where(x => x.Type == activityType).FirstOrDefault();
                m_CurrentActivity.RecommendedActivityType = recommendedActivity;
                newRecommendations.Add(recommendedActivity);                    
            }
            else
            {
                var recommendedActivity = m_CurrentActivity.RecommendedActivityType;
                newRecommendations.Add(recommendedActivity);
            }
            
            // The completion handler wired here is the string-keyed one, which looks up the result
            // by the recommendation's SuggestedDisplay; it expects completedCallback to come back
            // in response.UserState.
            UserAccountDirector.GetActivityTypeRoles(GlobalState.Account.Id, newRecommendations, devices, GetActivityTypeRolesToAccountDevicesMappingCompleted, completedCallback);
        }

        // BEGIN: CALLBACK METHODS ////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Builds the role to device mapping for the current activity type
        /// from the mapping returned by the service.
        /// </summary>
        /// <param name="activityTypeToRoleMapping"> The mapping from activity types to roles and device ids </param>
        /// <param name="response"> The response, carrying the completion callback </param>
        protected void GetActivityRolesToAccountDevicesMappingCompleted(IDictionary<Data.Web.ActivityType, RoleToDeviceMapping> activityTypeToRoleMapping, ResponseData response)
        {
            // The caller's continuation travels in UserState; if that is not an Action the cast
            // gives null and the final invocation fails, so every request routed here must pass
            // one.
            var completedCallback = response.UserState as Action;

            RoleToDeviceMapping roleToDevice = null;
            // The result is keyed by activity type; when the current activity's type is absent, or
            // the dictionary is null, the mapping below stays empty but the callback still runs.
            if (activityTypeToRoleMapping != null && activityTypeToRoleMapping.ContainsKey(m_CurrentActivity.Type))
            {
                roleToDevice = activityTypeToRoleMapping[m_CurrentActivity.Type];
            }

            // Both collections are cleared before refilling so roles from an earlier activity type
            // cannot linger; conflicts are reset even though these handlers never add to them.
            m_RolesToAccountDevicesMapping.Clear();
            m_RolesWithDeviceConflicts.Clear();

            if (roleToDevice != null)
            {
                // iterate through the mapping
                foreach (var roleDeviceItem in roleToDevice.Mapping)
                {
                    // Get the device ids from the model jaba response
                    var potientialDevicesFromMapping = roleDeviceItem.Value;

                    var devices = new ObservableCollection<Device>();

                    // for device
                    foreach (var potientialDeviceId in potientialDevicesFromMapping)
                    {
                        // Ids are resolved against the account, and an id with no matching device
                        // is skipped, so a role can end up with an empty candidate list. Example:
                        // ids 12 and 40 where only 12 exists give a one-device list.
                        var potentialDevice = GlobalState.Account.GetDeviceById((long)potientialDeviceId.Value);
                        if (potentialDevice != null)
                        {
                            devices.Add(potentialDevice);
                        }
                    }

                    // self assign the roll
                    var role = roleDeviceItem.Key.GetRoleType();

                    // Keys whose role type resolves to ActivityRole.None are dropped rather than
                    // stored.
                    if (role != ActivityRole.None)
                    {
                        m_RolesToAccountDevicesMapping.Add(role, devices);
                    }
                }
            }
            completedCallback();
        }

        /// <summary>
        /// Performs the same rebuild as the handler above, but the service result is keyed by
        /// string and looked up with the current recommendation's SuggestedDisplay. A missing
        /// recommendation or key leaves m_RolesToAccountDevicesMapping empty, and the continuation
        /// from response.UserState is still invoked.
        /// </summary>
        protected void GetActivityTypeRolesToAccountDevicesMappingCompleted(IDictionary<string, RoleToDeviceMapping> activityTypeToRoleMapping, ResponseData response)
        {
            var completedCallback = response.UserState as Action;

            RoleToDeviceMapping roleToDevice = null;
            if (activityTypeToRoleMapping != null && m_CurrentActivity.RecommendedActivityType != null && activityTypeToRoleMapping.ContainsKey(m_CurrentActivity.RecommendedActivityType.SuggestedDisplay))
            {
                roleToDevice = activityTypeToRoleMapping[m_CurrentActivity.RecommendedActivityType.SuggestedDisplay];
            }

            m_RolesToAccountDevicesMapping.Clear();
            m_RolesWithDeviceConflicts.Clear();

            if (roleToDevice != null)
            {
                // iterate through the mapping
                foreach (var roleDeviceItem in roleToDevice.Mapping)
                {
                    // Get the device ids from the model jaba response
                    var potientialDevicesFromMapping = roleDeviceItem.Value;

                    var devices = new ObservableCollection<Device>();

                    // for device
                    foreach (var potientialDeviceId in potientialDevicesFromMapping)
                    {
                        var potentialDevice = GlobalState.Account.GetDeviceById((long)potientialDeviceId.Value);
                        if (potentialDevice != null)
                        {
                            devices.Add(potentialDevice);
                        }
                    }

                    // self assign the roll
                    var role = roleDeviceItem.Key.GetRoleType();

                    if (role != ActivityRole.None)
                    {
                        m_RolesToAccountDevicesMapping.Add(role, devices);
                    }
                }
            }
            completedCallback();
        }

        /// <summary>
        /// Fans out four independent loads that share one counter captured by the lambdas;
        /// whichever completion arrives fourth, in any order, runs callback. If any load never
        /// calls back, callback never runs, and adding another load means raising every 4 to match.
        /// </summary>
        protected void UpdateDeviceInputsAndRoleToDeviceMapping(Action callback)
        {
            int updateCounter = 0;
            // Passes the activity's own type; the recommendation chosen inside may replace
            // m_CurrentActivity.RecommendedActivityType.
            GetActivityRolesToAccountDevicesMapping(m_CurrentActivity.Type, () =>
            {
                if (++updateCounter == 4) { callback(); }
            });
            FeatureStore.UpdateGlobalDevicesInputFeature(() =>
            {
                if (++updateCounter == 4) { callback(); }
            });

            LoadDefaultActivityTypeRolesMapping(() =>
            {
                if (++updateCounter == 4) { callback(); }
            });

            GetSmartTVNames(() =>
            {
                if (++updateCounter == 4) { callback(); }
            });
        }

        /// <summary>
        /// Reports only selected ids that are missing from the participating ids; participants that
        /// are no longer selected do not count. Example: selected [1,2,3] and participating [1,3]
        /// intersect to 2 ids, fewer than 3, so the result is true; selected [1] and participating
        /// [1,4] give false. Intersect also drops duplicates, so a selection listing one id twice
        /// reads as changed.
        /// </summary>
        protected bool DeviceSelectionInActivityHasChanged()
        {
            var selectedDevice = SelectedDevicesInActivity.Intersect(m_CurrentActivity.ParticipatingDeviceIds);

            if (selectedDevice.Count() < SelectedDevicesInActivity.Count)
            {
                return true;
            }
            return false;
        }

        // END: CALLBACK METHODS ////////////////////////////////////////////////////////////////////
        protected void ClearAllActivityRoles()
        {
            // Assigns a new collection instead of clearing the existing one, so code still holding
            // the old Roles collection keeps its contents.
            m_CurrentActivity.Roles = new ObservableCollection<AbstractActivityRole>();
        }

        /// <summary>
        /// Rebuilds the current activity's roles from m_RolesToSelectedDevicesMapping, filling only
        /// roles that need no user choice. A role with exactly one candidate gets that candidate
        /// unless the role maps to PassThroughActivityRole. When multi-zone is in play, a role
        /// whose candidates are all subzones or the main zone is also filled from the selected
        /// zones. Both steps can apply to the same role.
        /// </summary>
        private void CreateRolesForNonConflictDevices()
        {
            // reset roles for equipment tube
            m_CurrentActivity.Roles.Clear();

            // go through the list of roles that suggested by our model jababa
            foreach (var role in m_RolesToSelectedDevicesMapping.Keys)
            {
                // create a role for the users current device selection if
                // the selected device array only contains 1 device
                if ((m_RolesToSelectedDevicesMapping[role].Count == 1) &&
                    ActivityRolesHelper.GetAbstractActivityRoleTypeFromActivityRole(role) != typeof(PassThroughActivityRole))
                {
                    // Add roles that only have one device available. Slightly confusing object model here, but for Equipment tube, m_RolesToSelectedDevicesMapping for each role is an array
                    // of available devices that can perform that role, so if it only has one device, there is no ambiguity, and all from m_RolesToSelectedDevicesMapping that have device counts
                    // greater than one get the ambiguous activity model treatment.  Re-iterate, the devices that are mapped to a role here at this point are not part of the activity, only
                    // the potential devces that can fulfill that role are part of the rolesToSelectedDevices array
                    var device = m_RolesToSelectedDevicesMapping[role][0];
                    ActivityRolesHelper.PopulateRoleWithDevice(m_CurrentActivity, role, device);
                }
                // If MultiZone is available, any Device that is not a Main Zone or a subzone is added since there will not be any ambiguation device/MainZone.
                // Add also subzones since if multiple subzones come in following equipment tube usercases, the subzone will be automatically selected even though having different priority level.
                if (IsMultiZoneIncludedInActivity() && (!m_RolesToSelectedDevicesMapping[role].Any(d => (d.ParentDeviceId == null || d.ParentDeviceId == 0) && d.DeviceId != GetMainZoneDeviceId())))
                {
                    foreach (var device in m_RolesToSelectedDevicesMapping[role])
                    {
                        // A candidate is populated only if it is a selected zone and also the
                        // highest-priority subzone, which is recomputed for each candidate.
                        if (SelectedZonesInActivity.Contains(device.DeviceId) && GetHighestPrioritySubZone().DeviceId == device.DeviceId)
                            ActivityRolesHelper.PopulateRoleWithDevice(m_CurrentActivity, role, device);
                    }

                }
            }
        }

        // ActivityType related methods

        private ObservableCollection<Device> GetSelectedDevicesInActivity()
        {
            // Returns null rather than an empty collection to signal no selection;
            // IsMultiZoneIncludedInActivity checks for that null.
            if (SelectedDevicesInActivity == null || SelectedDevicesInActivity.Count == 0)
                return null;
            // Results follow GlobalState.Devices order, not selection order, and selected ids with
            // no known device are dropped.
            var selectedDevices = GlobalState.Devices.Where(d => SelectedDevicesInActivity.Contains(d.DeviceId)).ToList();
            var recommendedDevices = new ObservableCollection<Device>();
            selectedDevices.ForEach(device => recommendedDevices.Add(device));

            return recommendedDevices;
        }

        public bool IsMultiZoneIncludedInActivity()
        {
            // The product must support multi-zone before any device is examined; after that, one
            // selected device advertising the MultiZone capability is enough. Devices with a null
            // capability list are skipped.
            if (!GlobalState.Product.HasCapability(SupportedCapability.MultiZone))
                return false;
            var participatingDevices = GetSelectedDevicesInActivity();
            if (participatingDevices != null)
            {
                return participatingDevices.Any(device => device.DeviceCapabilitiesWithPriority != null && 
                        device.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.MultiZone));
            }
            return false;
        }

        public bool IsSpeakerIncludedInActivity()
        {
            // Runs two independent checks, and either one returns true. The first finds a selected
            // device whose manufacturer matches the literal, compared in lower case, when the
            // product has GroupBySonosSpeaker. The second finds a selected device with
            // DeviceCapabilityType.HEOS when the product has HeosGrouping.
            if (GlobalState.Product.HasCapability(SupportedCapability.GroupBySonosSpeaker)
                && SelectedDevicesInActivity != null && SelectedDevicesInActivity.Count > 0)
            {
                if (GlobalState.Devices.Where(x => (SelectedDevicesInActivity.Contains(x.DeviceId)
                    && x.Manufacturer.ToLower() == "sonos")).Count() > 0)
                {
                    return true;
                }
            }
            if (GlobalState.Product.HasCapability(SupportedCapability.HeosGrouping)
                 && SelectedDevicesInActivity != null && SelectedDevicesInActivity.Count > 0)
            {
                if (GlobalState.Devices.Where(x => SelectedDevicesInActivity.Contains(x.DeviceId)
                    && x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.HEOS)).Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public bool IsListenSonosActivity()
        {
            // Requires GlobalState.ProductSupportsSonosGrouping, which is a different flag from
            // the GroupBySonosSpeaker capability that the neighbouring checks test.
            if (!GlobalState.ProductSupportsSonosGrouping)
                return false;
            if (ActivityType == Data.Web.ActivityType.ListenToSonos)
            {
                return true;
            }
            return false;
        }
        public bool isListenToNonSonosActivity()
        {
            // Together with the method below, this splits selections that contain a device from
            // the checked manufacturer by activity type: this method covers types other than
            // ListenToSonos and Custom, and the next covers only Custom.
            if (GlobalState.Product.HasCapability(SupportedCapability.GroupBySonosSpeaker)
                && ActivityType != Data.Web.ActivityType.ListenToSonos
                && ActivityType != Data.Web.ActivityType.Custom
                && SelectedDevicesInActivity != null
                && SelectedDevicesInActivity.Count > 0)
            {
                if (GlobalState.Devices.Where(x => SelectedDevicesInActivity.Contains(x.DeviceId)
                    && x.Manufacturer.ToLower() == "sonos").Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public bool isListenToNonSonosCustomActivity()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.GroupBySonosSpeaker)
                 && ActivityType == Data.Web.ActivityType.Custom
                 && SelectedDevicesInActivity != null
                 && SelectedDevicesInActivity.Count > 0)
            {
                if (GlobalState.Devices.Where(x => SelectedDevicesInActivity.Contains(x.DeviceId)
                    && x.Manufacturer.ToLower() == "sonos").Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public bool IsListenSpeakerActivity()
        {
            // Returns true only for ListenToSpeakerG3 when the recommendation's SuggestedDisplay
            // matches the HEOS literal and the product supports HEOS.
            if (ProductSupportsCurrentActivityType() && ActivityType == Data.Web.ActivityType.ListenToSpeakerG3)
            {
                return true;
            }
            return false;
        }
        public bool isListenToNonSpeakerActivity(ObservableCollection<Device> selectedDevices = null)
        {
            // get device in the activity
            if (GlobalState.Product.HasCapability(SupportedCapability.HeosGrouping)
                && ActivityType != Data.Web.ActivityType.ListenToSpeakerG3
                && ActivityType != Data.Web.ActivityType.Custom
                && HasSpeakerWithCapability(DeviceCapabilityType.HEOS, selectedDevices))
            {
                return true;
            }
            return false;
        }
        public bool isListenToNonSpeakerCustomActivity(ObservableCollection<Device> selectedDevices = null)
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.HeosGrouping)
                 && ActivityType == Data.Web.ActivityType.Custom
                 && HasSpeakerWithCapability(DeviceCapabilityType.HEOS, selectedDevices))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generalises the HEOS check to any capability and drops the product-capability test, so
        /// callers that need that test must make it themselves.
        /// </summary>
        public bool isListenToNonSpeakerActivity(DeviceCapabilityType deviceCapabilityType, ObservableCollection<Device> selectedDevices = null)
        {
            // get device in the activity
            if (ActivityType != Data.Web.ActivityType.ListenToSpeakerG3
                && ActivityType != Data.Web.ActivityType.Custom
                && HasSpeakerWithCapability(deviceCapabilityType, selectedDevices))
            {
                return true;
            }
            return false;
        }

        public bool isListenToNonSpeakerCustomActivity(DeviceCapabilityType deviceCapabilityType, ObservableCollection<Device> selectedDevices = null)
        {
            if (ActivityType == Data.Web.ActivityType.Custom
                 && HasSpeakerWithCapability(deviceCapabilityType, selectedDevices))
            {
                return true;
            }
            return false;
        }

        public bool ProductSupportsCurrentActivityType()
        {
            // Only the HEOS display string counts here; the overload below also accepts
            // AudioGrouping.
            if (RecommendedActivityType != null && RecommendedActivityType.SuggestedDisplay == "ListenToHeos" && GlobalState.ProductSupportsHEOS)
                return true;
            
            return false;
        }

        public bool ProductSupportsCurrentActivityType(DeviceCapabilityType deviceCapability)
        {
            // Maps HEOS to ProductSupportsHEOS and AudioGrouping to ProductSupportsSonosGrouping;
            // every other capability counts as unsupported.
            if (deviceCapability == DeviceCapabilityType.HEOS) 
            {
                if (GlobalState.ProductSupportsHEOS)
                    return true;
            }
            if (deviceCapability == DeviceCapabilityType.AudioGrouping)
            {
                if (GlobalState.ProductSupportsSonosGrouping)
                    return true;
            }
            return false;
        }

        public string GetRecommendedDeviceTypeValue(DeviceCapabilityType deviceCapability)
        {
            // The returned strings are the SuggestedDisplay values that
            // GetCurrentSpeakerDeviceCapability maps back to capabilities; an unsupported or
            // unlisted capability yields an empty string.
            if (deviceCapability == DeviceCapabilityType.HEOS && GlobalState.ProductSupportsHEOS)
            {
                return "ListenToHeos";
            }
            if (deviceCapability == DeviceCapabilityType.AudioGrouping && GlobalState.ProductSupportsSonosGrouping)
            {
                return "ListenToSonos";
            }
            return string.Empty;
        }
        /// <summary>
        /// Picks the first capability key of SelectedAllSpeakersInActivity, in the collection's
        /// enumeration order, that some selected device has. CurrentSpeakerDeviceCapability stays
        /// unchanged when none matches, and the method returns true either way.
        /// </summary>
        public bool UpdateCurrentSpeakerDeviceCapability(List<long> selectedDeviceIds = null)
        {
            if (selectedDeviceIds == null)
            {
                // With no argument the activity's selection is used; that list must be non-null
                // whenever there are keys, because Contains is called on it.
                selectedDeviceIds = SelectedDevicesInActivity;
            }
            foreach (Data.Web.DeviceCapabilityType deviceCapability in SelectedAllSpeakersInActivity.Keys)
            {
                var devices = GlobalState.Devices.Where(q => ( selectedDeviceIds.Contains(q.DeviceId) && q.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == deviceCapability)))?.ToList();
                if (devices != null && devices.Count > 0)
                {
                    CurrentSpeakerDeviceCapability = deviceCapability;
                    break;
                }
            }
            return true;
        }
        public bool UpdateSelectedAllSpeakersInActivity(Data.Web.DeviceCapabilityType deviceCapabilitype = 0)
        {
            // A non-zero capability resets just that entry to an empty list. Zero, the default,
            // instead empties every capability that no selected device has, and does nothing when
            // nothing is selected. The method always returns true.
            if (deviceCapabilitype != 0)
            {
                SelectedAllSpeakersInActivity[deviceCapabilitype] = new List<Speaker>();
            }
            else if (SelectedDevicesInActivity != null && SelectedDevicesInActivity.Count > 0)
            {
                // Iterates a copy of the keys because the loop body writes entries of the same
                // collection. Example: with keys HEOS and AudioGrouping and only a HEOS device
                // selected, the AudioGrouping list is emptied and the HEOS list is kept.
                foreach (Data.Web.DeviceCapabilityType deviceCapability in SelectedAllSpeakersInActivity.Keys.ToList())
                {
                    var devices = GlobalState.Devices.Where(q => (SelectedDevicesInActivity.Contains(q.DeviceId) && q.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == deviceCapability)))?.ToList();
                    if (devices == null || devices.Count == 0)
                    {
                        SelectedAllSpeakersInActivity[deviceCapability] = new List<Speaker>();
                    }
                }
            }
            return true;
        }

        public bool SetCurrentSpeakerDeviceCapability(DeviceCapabilityType deviceCapabilityType)
        {
            CurrentSpeakerDeviceCapability = deviceCapabilityType;

            return true;
        }
        public DeviceCapabilityType GetCurrentSpeakerDeviceCapability()
        {
            // For the two listen types the recommendation decides: the two strings from
            // GetRecommendedDeviceTypeValue map back to HEOS and AudioGrouping. Any other display
            // falls through to AudioGrouping without consulting the stored value.
            if (RecommendedActivityType != null && (RecommendedActivityType.Type == Data.Web.ActivityType.ListenToSpeakerG3 || RecommendedActivityType.Type == Data.Web.ActivityType.ListenToSonos))
            {
                if (RecommendedActivityType.SuggestedDisplay == "ListenToHeos")
                {
                    return DeviceCapabilityType.HEOS;
                }
                if (RecommendedActivityType.SuggestedDisplay == "ListenToSonos")
                {
                    return DeviceCapabilityType.AudioGrouping;
                }
            }
            else
            {
                // Otherwise a stored non-zero capability wins; zero means unset and yields the
                // AudioGrouping default. Example: with no recommendation and nothing stored, the
                // result is AudioGrouping.
                if (CurrentSpeakerDeviceCapability != 0)
                {
                    return CurrentSpeakerDeviceCapability;
                }
            }

            return DeviceCapabilityType.AudioGrouping;
        }
    }
}
