/*
 * Checks whether the devices chosen for the current activity satisfy its roles, and works out
 * which device to recommend for each role and which devices make up the activity. The results come
 * from the partial class's shared state: m_CurrentActivity, m_SavedActivityCopy, and the
 * role-to-device maps m_RolesToSelectedDevicesMapping and m_RolesToAccountDevicesMapping, which
 * need to be filled before these methods are called. Role lookups prefer what the current activity
 * already assigns, then the saved copy, then the first candidate in the role map.
 * UpdateActivityActions filters the current activity's enter and leave actions to match its
 * participating devices.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models.Resources;
using Calbelia.Harmony.Web.Library.Providers;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    #region ActivityStore
    public partial class ActivityStore
    {
        #region Methods


        // Public Methods

        public bool DevicesMeetActivityRequirements()
        {
            // one of our caches is empty, nothing meets the requirements, return false
            if (this.m_RolesToSelectedDevicesMapping.Count == 0)
            {
                // With no roles mapped there is nothing to check against, so the activity is
                // treated as incomplete.
                return false;
            }

            // For a multizone activity, we need to make sure that we have 1 or more zones added.
            if (m_CurrentActivity.Type == ActivityType.MultiZone)
            {
                // Multizone activities skip the per-role checks: they pass once at least one
                // device is selected and no more than one selected or recommended device has the
                // SuperZone capability.
                return SelectedDevicesInActivity.Count > 0 && DevicesMeetMultiZoneActivityRequirments();
            }
            else
            {
                // A role counts as unassigned when its device list is null or empty; Inputs, Watch
                // and Dpad are exempt from this check.
                var unassignedRoles = m_RolesToSelectedDevicesMapping.Where(role => role.Key != ActivityRole.Inputs && role.Key != ActivityRole.Watch && role.Key != ActivityRole.Dpad && (role.Value == null || role.Value.Count == 0)).ToList();
                var requiredRoles = GetMissingRolesInActivity();

                // right now, all AbstractActivityRoles have a role name that matches the equiv ActivityRole value
                // check that they match up
                int requiredRoleCount = m_DefaultActivityTypeRoleMapping[m_CurrentActivity.Type].Count + (m_CurrentActivity.Type == ActivityType.WatchTV && m_RolesToSelectedDevicesMapping.Keys.Contains(ActivityRole.Watch) ? 1 : 0);
                // The number of mapped roles must equal the default role count for the activity
                // type, plus one for WatchTV when a Watch role is mapped; for example, three
                // default WatchTV roles with Watch present require exactly four keys. Any
                // unassigned role, or any role reported by GetMissingRolesInActivity, also fails
                // the check.
                if ((unassignedRoles.Count != 0) ||
                    m_RolesToSelectedDevicesMapping.Keys.Count != requiredRoleCount ||
                    (requiredRoles != null && requiredRoles.Count != 0)
                    )
                {
                    return false;
                }
                
                // Even with every role filled, a non-multizone activity that includes multizone
                // devices must still keep to the SuperZone limit.
                return DevicesMeetMultiZoneActivityRequirments();
            }
        }

        /// <summary>
        /// Returns true when no multizone device is included; otherwise it counts the devices from
        /// GetRecommendedOrSelectedDevices that carry the SuperZone capability and allows zero or
        /// one, so two such devices fail.
        /// </summary>
        public bool DevicesMeetMultiZoneActivityRequirments()
        {
            if (!IsMultiZoneIncludedInActivity())
            {
                return true;
            }

            // there is only one super zone so don't need any checks
            var PrimaryZoneDeviceCount = this.GetRecommendedOrSelectedDevices().Count(device => device.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.SuperZone));
            if (PrimaryZoneDeviceCount <= 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the device list for the activity: the selected devices when
        /// GetSelectedDevicesInActivity returns a list, otherwise one default device per role from
        /// m_RolesToAccountDevicesMapping, and an empty list for a multizone activity with no
        /// selection.
        /// </summary>
        public ObservableCollection<Device> GetRecommendedOrSelectedDevices()
        {
            ObservableCollection<Device> list;

            // the devices selected in the activity take precedence
            var selectedDevices = GetSelectedDevicesInActivity();
            // A non-null selection wins even when it is empty, and that collection is returned as
            // is.
            if (selectedDevices != null)
            {
                list = selectedDevices;
            }
                // we need to check the active activity, because we set several of the roles up to be harmonyonly discoverable
            else if (m_CurrentActivity.Type != ActivityType.MultiZone)
            {
                var devicesInActivity = new ObservableCollection<Device>();
                foreach (var role in this.m_RolesToAccountDevicesMapping)
                {
                    // The Inputs and Dpad roles contribute no device here.
                    if (role.Key == ActivityRole.Inputs || role.Key == ActivityRole.Dpad)
                    {
                        continue;
                    }

                    // The first account device listed for the role is the default unless one of
                    // the rules below replaces it.
                    DeviceId defaultDeviceId = role.Value.FirstOrDefault().Id;

                    //if the current activity is EasySetup, use the Sonos device named by the selected activity
                    if (m_CurrentActivity.Type == ActivityType.EasySetupGeneric)
                    {
                        // For easy-setup activities, the default is replaced by the device
                        // accepted by IsSonosDevice whose name, formatted with
                        // ActivityNames.ListenToSonos, equals the default name of the activity
                        // stored under /temp/selectedActivity. With no selected activity the name
                        // is empty and the loop exits at once.
                        string selectedActivityName = GlobalState.GetValue<Data.Web.Activity>("/temp/selectedActivity") != null
                                        ? GlobalState.GetValue<Data.Web.Activity>("/temp/selectedActivity").DefaultName
                                        : string.Empty;
                        foreach (var defaultdevices in GlobalState.Devices)
                        {
                            if (string.IsNullOrEmpty(selectedActivityName)) break;
                            if (GlobalState.IsSonosDevice(defaultdevices))
                            {
                                // The auto-detected name is used when it is non-empty; otherwise
                                // the device's own name is used.
                                string sonosDeviceName = defaultdevices.AutoDetectedDevice != null && !string.IsNullOrEmpty(defaultdevices.AutoDetectedDevice.Name) ? defaultdevices.AutoDetectedDevice.Name : defaultdevices.Name;
                                if (string.Format(ActivityNames.ListenToSonos, sonosDeviceName).Equals(selectedActivityName))
                                {
                                    defaultDeviceId = defaultdevices.Id;
                                    break;
                                }
                            }

                        }                       
                        
                    }
                    //if the current activity is tweaked and the role is Lights, use the device that handles the dpad automations
                    else if (ActivityUtilities.IsTweakedAcivity(m_CurrentActivity) && role.Key == ActivityRole.Lights)
                    {
                        // For tweaked activities, the Lights role defaults to a device with the
                        // BridgeDevice capability when IsNexusActivity holds, or
                        // SonosNativeCustomVirtualDevice when IsShieldActivity holds. If both
                        // hold, the second lookup's result is kept even when it is null.
                        // Exceptions raised during the search are swallowed, and the default stays
                        // unchanged.
                        Device deviceForDpadAutomation=null;
                        try
                        {
                            if (ActivityUtilities.IsNexusActivity(m_CurrentActivity))
                            {
                                deviceForDpadAutomation = role.Value.FirstOrDefault(d => d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.BridgeDevice));
                            }
                            if (ActivityUtilities.IsShieldActivity(m_CurrentActivity))
                            {
                                deviceForDpadAutomation = role.Value.FirstOrDefault(d => d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.SonosNativeCustomVirtualDevice));
                            }
                        }
                        catch { }

                        if (deviceForDpadAutomation != null)
                            defaultDeviceId = deviceForDpadAutomation.Id;
                    }

                    // The chosen id is resolved against the account; an id not found there gives
                    // null, and the role adds nothing.
                    var device = GlobalState.Account.GetDeviceById((long)defaultDeviceId.Value);
                    // In WatchTV, a television is kept only when it has the MasterVolume
                    // capability, and every other device found is added. The Contains checks keep
                    // the list free of duplicates when several roles share a device.
                    bool hasMastervolControl = device != null && device.DeviceCapabilitiesWithPriority != null && device.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.MasterVolume);                 

                    // default to the first device in the list
                    if (device != null && m_CurrentActivity.Type == ActivityType.WatchTV && IsOfTypeTelevision(device.DeviceType))
                    {
                        //if the device is TV then drop it unless it has MV capability                        
                        if (hasMastervolControl && !devicesInActivity.Contains(device))
                        {
                            devicesInActivity.Add(device);
                        }
                    }
                    else if(device != null && !devicesInActivity.Contains(device))
                    {
                        devicesInActivity.Add(device);
                    }
                }
                list = devicesInActivity;
            }
            else
            {
                // A multizone activity with no selection recommends nothing.
                list = new ObservableCollection<Device>();
            }

            return list;
        }

        /// <summary>
        /// Looks up the entries stored under /temp/recommendedAvailableActivityTypes for one of the
        /// same type. When the activity has a SuggestedDisplay, the display must also match,
        /// ignoring case. Returns the first match, or null when there is none.
        /// </summary>
        public RecommendedActivity GetRecommendedActivity(Data.Web.Activity activity)
        {
            RecommendedActivity recommendedActivity = null;
            var availableActivityTypes = GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes");

            if (!string.IsNullOrWhiteSpace(activity.SuggestedDisplay))
            {
                recommendedActivity = availableActivityTypes.Where(x => x.Type == activity.Type && string.Equals(x.SuggestedDisplay, activity.SuggestedDisplay, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
            else
            {
                recommendedActivity = availableActivityTypes.Where(x => x.Type == activity.Type).FirstOrDefault();
            }

            return recommendedActivity;
        }

        public ObservableCollection<Device> GetDevicesWithMultipleInputs()
        {
            // Returns the stored collection itself, so callers that edit it change the store's own
            // list.
            return m_DevicesWithInputsSelections;
        }

        public void SetDeviceInput(Device device, InputWithOptionalChannel input)
        {
            // The input is recorded through ActivityInputsHelper against m_CurrentActivity.
            ActivityInputsHelper.SetDeviceInput(this.m_CurrentActivity, device, input);
        }

        /// <summary>
        /// Search order: the device's input in the current activity; then, when multizone is
        /// included, the input of the highest-priority subzone in the current activity; then the
        /// device's input in the saved copy when IsSavedActivity is set. Returns null for a null
        /// device or when no source has a choice.
        /// </summary>
        public InputWithOptionalChannel GetUserSelectedDeviceInput(Device device)
        {
            InputWithOptionalChannel returnInputChoice = null;
            if (device == null)
            {
                return null;
            }

            //first try active activity
            returnInputChoice = this.GetSelectedDeviceInput(device, m_CurrentActivity);
            
            //if its multizone try to get the input from the subzone device instead of supperzone
            if (returnInputChoice == null && IsMultiZoneIncludedInActivity())
            {
                var subDevice = GetHighestPrioritySubZone();
                returnInputChoice = this.GetSelectedDeviceInput(subDevice, m_CurrentActivity);
            }

            //next try savedactivitycopy
            if (returnInputChoice == null  && this.IsSavedActivity)
            {
                returnInputChoice = this.GetSelectedDeviceInput(device, m_SavedActivityCopy);
            }

            //don't bother with default activity - it's probably prepopulated to something anyway
            return returnInputChoice;
        }

        public Dictionary<Device, List<AbstractActivityRole>> GetRolesAssignedToDevices()
        {
            if (m_CurrentActivity == null)
            {
                return null;
            }

            // Returns null when no activity is loaded; otherwise returns the helper's
            // device-to-roles map for the current activity.
            return ActivityRolesHelper.GetRolesAssignedToDevices(m_CurrentActivity);
        }

        public Dictionary<Device, List<AbstractActivityRole>> GetSilentRolesAssignedToDevices()
        {
            if (m_CurrentActivity == null)
            {
                return null;
            }
            //when Clock device has Virtual Combine additional capability then we are Autoassigning the device to AudioRole
            //Only for Mobile Remote
            if (GlobalState.ActiveRemote.SkinId.Equals(RemoteInfoConstants.SKIN_RAVENSWOOD_AMR))
            {
                // The reassignment is skipped when the first VirtualCombine device is already the
                // default device of the activity, compared by DeviceId. Because
                // PopulateRoleWithDevice changes the current activity, this getter has a side
                // effect before the roles are read.
                if (GlobalState.Account.Devices.Any(device => device.AdditionalControlType.Equals(ControlType.VirtualCombine)))
                {
                    long? id = ActivityRolesHelper.GetDefaultDeviceForActivity(m_CurrentActivity)?.DeviceId;
                    if (!id.Equals(GlobalState.Account.Devices.Where(device => device.AdditionalControlType.Equals(ControlType.VirtualCombine)).FirstOrDefault().DeviceId))
                    {
                        Device device = GlobalState.Account.Devices.Where(device1 => device1.AdditionalControlType.Equals(ControlType.VirtualCombine)).FirstOrDefault();
                        this.PopulateRoleWithDevice(ActivityRole.AudioRole, device);
                    }
                }
            }
            return ActivityRolesHelper.GetRolesAssignedToDevices(m_CurrentActivity);
        }                

        /// <summary>
        /// Rebuilds EnterActions and LeaveActions, keeping command and channel actions only when
        /// their DeviceId is in ParticipatingDeviceIds; other action kinds are always kept. For
        /// example, with participants {5}, a command for device 7 is dropped while one for device 5
        /// stays. Nothing changes when ParticipatingDeviceIds is null.
        /// </summary>
        public void UpdateActivityActions()
        {
            if (m_CurrentActivity == null || m_CurrentActivity.ParticipatingDeviceIds == null)
            {
                return;
            }

            if (m_CurrentActivity.EnterActions != null)
            {
                ObservableCollection<AbstractActivityAction> newEnterActions = new ObservableCollection<AbstractActivityAction>();

                foreach (AbstractActivityAction action in m_CurrentActivity.EnterActions)
                {
                    if (action is CommandActivityAction)
                    {
                        // DeviceId.Value is converted to long to compare against the participating
                        // id list.
                        if (m_CurrentActivity.ParticipatingDeviceIds.Contains(Convert.ToInt64(((CommandActivityAction)action).DeviceId.Value)))
                        {
                            newEnterActions.Add(action);
                        }
                    }
                    else if (action is ChannelActivityAction)
                    {
                        if (m_CurrentActivity.ParticipatingDeviceIds.Contains(Convert.ToInt64(((ChannelActivityAction)action).DeviceId.Value)))
                        {
                            newEnterActions.Add(action);
                        }
                    }
                    else
                    {
                        newEnterActions.Add(action);
                    }
                }

                // The property gets a new collection rather than an edited one, so any holder of
                // the old collection still sees the unfiltered actions.
                m_CurrentActivity.EnterActions = newEnterActions;
            }

            if (m_CurrentActivity.LeaveActions != null)
            {
                ObservableCollection<AbstractActivityAction> newLeaveActions = new ObservableCollection<AbstractActivityAction>();

                foreach (AbstractActivityAction action in m_CurrentActivity.LeaveActions)
                {
                    if (action is CommandActivityAction)
                    {
                        if (m_CurrentActivity.ParticipatingDeviceIds.Contains(Convert.ToInt64(((CommandActivityAction)action).DeviceId.Value)))
                        {
                            newLeaveActions.Add(action);
                        }
                    }
                    else if (action is ChannelActivityAction)
                    {
                        if (m_CurrentActivity.ParticipatingDeviceIds.Contains(Convert.ToInt64(((ChannelActivityAction)action).DeviceId.Value)))
                        {
                            newLeaveActions.Add(action);
                        }
                    }
                    else
                    {
                        newLeaveActions.Add(action);
                    }
                }

                m_CurrentActivity.LeaveActions = newLeaveActions;
            }
        }

        /// <summary>
        /// Returns the device the current activity assigns to the role. Failing that, it returns
        /// the saved copy's device for the role, but only when that device's id is still in
        /// SelectedDevicesInActivity. Otherwise it returns the recommended device, which throws
        /// when the role has no candidates.
        /// </summary>
        public Device GetRecommendedOrSelectedDeviceForRole(ActivityRole activityRole)
        {
            // first check the active activity
            Device device = ActivityRolesHelper.GetDeviceAssignedToRole(activityRole, m_CurrentActivity);
            if (device != null)
            {
                return device;
            }

            // second check saved activity
            if (m_SavedActivityCopy != null)
            {
                Device savedActivityDevice = ActivityRolesHelper.GetDeviceAssignedToRole(activityRole, m_SavedActivityCopy);
                if (savedActivityDevice != null && SelectedDevicesInActivity.Contains(savedActivityDevice.DeviceId))
                {
                    return savedActivityDevice;
                }
            }

            // finally, fall back to the recommended device for the role
            return GetRecommendedDeviceBasedOnRole(activityRole);
        }

        public Device GetRecommendedOrSelectedDeviceForCurrentRole()
        {
            // Runs the same lookup for the role at CurrentActivityRoleCursor.
            return GetRecommendedOrSelectedDeviceForRole(CurrentActivityRoleCursor);
        }

        public ObservableCollection<Device> GetDevicesForCurrentActivityRole()
        {
            // Returns the role's candidate list itself, not a copy.
            return this.m_RolesToSelectedDevicesMapping[CurrentActivityRoleCursor];
        }

        // Protected Methods

        protected Device GetRecommendedDeviceBasedOnRole(ActivityRole role)
        {
            // default index to the first entry in the dictionary list
            if (m_RolesToSelectedDevicesMapping.ContainsKey(role) && m_RolesToSelectedDevicesMapping[role] != null && m_RolesToSelectedDevicesMapping[role].Count > 0)
            {
                //start fix for 966-1444
                if (role == ActivityRole.AudioInput || role == ActivityRole.AudioOutput)
                {
                    // For AudioInput and AudioOutput, the dashboard dongle device stored under
                    // temp/DashboardDongleDevice wins when it is not a hub, is among the selected
                    // devices, and is either a receiver, an AV receiver, or has the Game
                    // capability.
                    Device currentDongleDevice = GlobalState.GetValue<Device>("temp/DashboardDongleDevice");
                    ObservableCollection<Device> selectedDevicesInActivity = GetSelectedDevicesInActivity();

                    if ((currentDongleDevice != null) && (currentDongleDevice.DeviceType != DeviceType.Hub))
                    {
                        var surroundSoundCapObj = currentDongleDevice.DeviceCapabilitiesWithPriority.Where(p => p.DeviceCapability == DeviceCapabilityType.Game).FirstOrDefault();
                        if (selectedDevicesInActivity != null && selectedDevicesInActivity.Where(dev => dev.DeviceId == currentDongleDevice.DeviceId).FirstOrDefault() != null)
                        {
                            if ((currentDongleDevice.DeviceType == DeviceType.AudioVideoReceiver || currentDongleDevice.DeviceType == DeviceType.Receiver) || (surroundSoundCapObj != null))
                            {
                                return currentDongleDevice;
                            }
                        }
                    }

                }
                //end fix for 966-1444

                return this.m_RolesToSelectedDevicesMapping[role][0];
            }
            else
            {              
                // Otherwise the first candidate in the role's list is returned. A missing, null or
                // empty list throws NullReferenceException, so the role map must be filled before
                // any recommendation is asked for.
                throw new NullReferenceException("Its not possible to not have a default recommended device for a role");
            }
        }
        #endregion Methods 
    }
    #endregion ActivityStore
}
