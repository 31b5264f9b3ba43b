/*
 * Works out which activity roles have device conflicts, which selected devices still need an input
 * choice, and which input a device had before the activity was edited.
 * SetRolesThatHaveDeviceConflicts fills m_RolesWithDeviceConflicts, and
 * SetDevicesThatNeedInputSelection fills m_DevicesWithInputsSelections. The UI then steps through
 * each collection with a 1-based cursor (m_RoleCursor, m_InputCursor) through the Next/Previous
 * methods. The cursors are never reset or clamped here, so each collection should be rebuilt
 * before its cursor is walked again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM;


namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class ActivityStore
    {
        /// <summary>
        /// Headphones wins over Audio: a device listing both capabilities returns Headphones. A
        /// device with neither returns Undefined.
        /// </summary>
        public DeviceCapabilityType GetSpeakerDeviceCapability(Device speaker)
        {
            if (speaker.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.Headphones))
            {
                return DeviceCapabilityType.Headphones;
            }
            else if (speaker.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.Audio))
            {
                return DeviceCapabilityType.Audio;
            }
            return DeviceCapabilityType.Undefined;
        }

        /// <summary>
        /// Only the Headphones capability can return true. Any other capability, Audio included,
        /// always returns false.
        /// </summary>
        public bool HasSpeakerWithCapability(DeviceCapabilityType deviceCapability, ObservableCollection<Device> selectedDevices)
        {
            // A null list falls back to every device in GlobalState.
            if (selectedDevices == null)
            {
                selectedDevices = GlobalState.Devices;
            }

            if (deviceCapability == DeviceCapabilityType.Headphones)
            {
                // All of these must hold: the global product flag is set, the activity has
                // selected ids, and some listed device has one of those ids and the Headphones
                // capability.
                if (GlobalState.ProductSupportsHEOS && this.SelectedDevicesInActivity != null && this.SelectedDevicesInActivity.Count > 0 && selectedDevices.Any(x => this.SelectedDevicesInActivity.Contains(x.DeviceId) && x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapability)))
                {
                    return true;
                }
            }

            return false;
        }

        private void SetRolesThatHaveDeviceConflicts()
        {
            // Cleared first so that a rebuild does not keep conflicts from an earlier selection.
            m_RolesWithDeviceConflicts.Clear();
            foreach (KeyValuePair<ActivityRole, ObservableCollection<Device>> kvp in m_RolesToSelectedDevicesMapping)
            {                
                // Pass-through roles are never treated as conflicts.
                if (ActivityRolesHelper.GetAbstractActivityRoleTypeFromActivityRole(kvp.Key) != typeof(PassThroughActivityRole))
                {
                    // A role mapped to zero or one device has nothing to conflict with.
                    if (kvp.Value.Count > 1)
                    {
                        // Without multi-zone, every non-Listen role with two or more devices is a
                        // conflict. This and the multi-zone branch below exclude each other, so
                        // each role is added at most once by them.
                        if (kvp.Key != ActivityRole.Listen && !this.IsMultiZoneIncludedInActivity())
                        {
                            m_RolesWithDeviceConflicts.Add(kvp.Key, kvp.Value);
                        }

                        if (this.IsMultiZoneIncludedInActivity())
                        {
                            // The allowed set is the main zone device plus any device whose
                            // ParentDeviceId points to it. With main zone 10, a zone whose parent
                            // is 10 passes, while a device with id 20 makes the role a conflict.
                            var multiZoneDevices = GlobalState.Devices.Where(device => device.DeviceId == GetMainZoneDeviceId() || (device.ParentDeviceId.HasValue && device.ParentDeviceId.Value == GetMainZoneDeviceId()));

                            if (kvp.Value.Any(device => !multiZoneDevices.Any(mz => mz.DeviceId == device.DeviceId)))
                            {
                                m_RolesWithDeviceConflicts.Add(kvp.Key, kvp.Value);
                            }
                        }

                        // Check if any available devices doesn't exit in the selected speaker list when activity include speaker and based on the capability we need to revert back user selected device.
                        if (this.SelectedAllSpeakersInActivity[DeviceCapabilityType.Audio] != null && this.SelectedAllSpeakersInActivity[DeviceCapabilityType.Audio].Count > 0)
                        {
                            // For the Listen role under either of these listen-to checks, the
                            // selected speakers for the current capability are merged into the
                            // role's conflict list.
                            if (isListenToNonSonosActivity() || isListenToNonSonosCustomActivity())
                            {
                                if (kvp.Key == ActivityRole.Listen)
                                {
                                    var SelectedDevices = m_RolesWithDeviceConflicts[kvp.Key];
                                    GlobalState.Devices
                                     .Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Audio)).ToList();
                                    foreach (var speaker in this.SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()])
                                    {
                                        // The speaker's device is appended unless the list already
                                        // holds a device with its id and that id is also among the
                                        // activity's selected ids.
                                        if (SelectedDevices.Where(x => x.DeviceId == speaker.DeviceObj.DeviceId && this.SelectedDevicesInActivity.Contains(speaker.DeviceObj.DeviceId)).FirstOrDefault() == null)
                                        {
                                            SelectedDevices.Add(speaker.DeviceObj);
                                        }
                                    }
                                    // Writes the merged list back under the same role key.
                                    m_RolesWithDeviceConflicts[kvp.Key] = SelectedDevices;
                                }
                            }
                        }

                        // Same merge as above, keyed by the current speaker capability. It runs
                        // only if the Listen role already has a conflict entry.
                        if (this.SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()] != null && this.SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()].Count > 0)
                        {
                            if (isListenToNonSpeakerActivity(GetCurrentSpeakerDeviceCapability()) || isListenToNonSpeakerCustomActivity(GetCurrentSpeakerDeviceCapability()))
                            {
                                if (kvp.Key == ActivityRole.Listen && m_RolesWithDeviceConflicts.ContainsKey(kvp.Key))
                                {
                                    var selectedDevices = m_RolesWithDeviceConflicts[kvp.Key];
                                    GlobalState.Devices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == (GetCurrentSpeakerDeviceCapability()))).ToList();

                                    foreach (var speaker in this.SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()])
                                    {
                                        if (selectedDevices.Where(x => x.DeviceId == speaker.DeviceObj.DeviceId && this.SelectedDevicesInActivity.Contains(speaker.DeviceObj.DeviceId)).FirstOrDefault() == null)
                                        {
                                            selectedDevices.Add(speaker.DeviceObj);
                                        }
                                    }
                                    
                                    m_RolesWithDeviceConflicts[kvp.Key] = selectedDevices;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SetDevicesThatNeedInputSelection()
        {
            // Stays empty when nothing is selected, so the result is an empty collection rather
            // than null and HasDevicesWithMultipleInputs reads false.
            var orderedDevicesWithInputs = new ObservableCollection<Device>();
            ObservableCollection<Device> unOrderedDevicesWithInputs = new ObservableCollection<Device>();
            ObservableCollection<Device> selectedDevicesInActivity = GetSelectedDevicesInActivity();
            // Computed once for the whole selection, because it depends on every device together
            // and not on the one in the loop.
            bool hasOneOnlineInputsDeviceInActivity = HasOneOnlineInputsDeviceInActivity(selectedDevicesInActivity);

            if (selectedDevicesInActivity != null && selectedDevicesInActivity.Count > 0)
            {
                foreach (var device in selectedDevicesInActivity)
                {
                    // Devices with no input feature or no input list are never offered for input
                    // selection.
                    if (device.InputFeature != null && device.InputFeature.AllInputs != null)
                    {
                        // Even when device skip the input selection page in AW because of single input device but,
                        // when device with different capability selected in product connect(for example - headphones-capability device like sonos pairl and s.2k) and set to null by AW
                        // then by HarmonyHeost not setting those device inputs as pass thru and WFM not having to show input selection popup for the same device.
                        if (device.InputFeature.AllInputs.Count <= 1)
                        {
                            // A single-input device is skipped unless it has the Headphones
                            // capability and some selected headphone speaker has more than one
                            // input.
                            if (!device.DeviceCapabilitiesWithPriority.Any(cap=>cap.DeviceCapability==DeviceCapabilityType.Headphones))
                            {
                                continue;
                            }

                            if (!SelectedAllSpeakersInActivity[DeviceCapabilityType.Headphones].Any(dev => dev.DeviceObj != null 
                                                                                                        && dev.DeviceObj.InputFeature != null 
                                                                                                        && dev.DeviceObj.InputFeature.AllInputs != null
                                                                                                        && dev.DeviceObj.InputFeature.AllInputs.Count > 1))
                            {
                                continue;
                            }
                        }

                        // When the IsActiveRemoteHarmony350 check holds, only Linear or
                        // Application input types go on to be considered.
                        if ((GlobalState.IsActiveRemoteHarmony350() == false) || (device.InputFeature.InputType == InputType.Linear) || (device.InputFeature.InputType == InputType.Application))
                        {
                            // When the activity passes the ActivityUtilities check and exactly one
                            // device offers that online input, devices that offer it need no input
                            // choice.
                            if (ActivityUtilities.IsNetflixActivity(m_CurrentActivity) && hasOneOnlineInputsDeviceInActivity)
                            {
                                if (device.InputFeature.AllInputs.FirstOrDefault(i => i.IsOnline && i.InputName.Equals("Netflix", StringComparison.OrdinalIgnoreCase)) != null)
                                    continue;
                            }

                            // For a ListenTo activity with that specific suggested display value,
                            // headphone devices are left out.
                            if (this.ActivityType == ActivityType.ListenTo && RecommendedActivityType != null && !string.IsNullOrWhiteSpace(RecommendedActivityType.SuggestedDisplay)
                                && RecommendedActivityType.SuggestedDisplay == "ListenToHeos")
                            {
                                if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.Headphones))
                                    continue;
                            }

                            // With any other non-blank suggested display, a headphone device is
                            // replaced by the selected headphone speakers that have more than one
                            // input. If no headphone speaker is selected, the device itself is
                            // kept.
                            if (RecommendedActivityType != null && !string.IsNullOrWhiteSpace(RecommendedActivityType.SuggestedDisplay)
                                && RecommendedActivityType.SuggestedDisplay != "ListenToHeos")
                            {
                                if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.Headphones))
                                {
                                    if (this.SelectedAllSpeakersInActivity[DeviceCapabilityType.Headphones].Count > 0)
                                    {
                                        foreach (var item in this.SelectedAllSpeakersInActivity[DeviceCapabilityType.Headphones])
                                        {
                                            if (item.DeviceObj.InputFeature != null && item.DeviceObj.InputFeature.AllInputs != null && item.DeviceObj.InputFeature.AllInputs.Count > 1)
                                            {
                                                unOrderedDevicesWithInputs.Add(item.DeviceObj);
                                            }
                                        }
                                        // Skips the generic add below, so the headphone device is
                                        // not added a second time.
                                        continue;
                                    }
                                    else
                                    {
                                        unOrderedDevicesWithInputs.Add(device);
                                        continue;
                                    }
                                }
                            }

                            unOrderedDevicesWithInputs.Add(device);
                        }

                    }
                }

                // The final list follows DeviceTypeDisplayOrder rather than the activity's device
                // order.
                DeviceTypeDisplayOrder.Order(unOrderedDevicesWithInputs).ToList().ForEach(d => orderedDevicesWithInputs.Add(d));
            }

            // Replaces the field, so an earlier list and its cursor position no longer apply.
            m_DevicesWithInputsSelections = orderedDevicesWithInputs;
        }

        /// <summary>
        /// True only when no selected device has the TV capability and exactly one device has an
        /// online input matching the name literal, compared case-insensitively. Two such devices
        /// give a count of 2, so the result is false.
        /// </summary>
        private bool HasOneOnlineInputsDeviceInActivity(ObservableCollection<Device> selectedDevices)
        {
            if (selectedDevices != null)
            {
                if (!selectedDevices.Any(d => d.DeviceCapabilitiesWithPriority != null && d.DeviceCapabilitiesWithPriority.FirstOrDefault(dc => dc.DeviceCapability == DeviceCapabilityType.TV) != null))
                {
                    if (selectedDevices.Count(d => d.InputFeature != null && d.InputFeature.AllInputs != null && d.InputFeature.AllInputs.FirstOrDefault(i => i.IsOnline && i.InputName.Equals("Netflix", StringComparison.OrdinalIgnoreCase)) != null) == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes only the first device with a matching id. The input cursor is not adjusted, so
        /// later devices move down one position.
        /// </summary>
        public void RemoveDeviceFromInputSelectionGroup(DeviceId deviceId)
        {
            // Null ids, or a list not yet built, leave the collection unchanged.
            if (m_DevicesWithInputsSelections != null && deviceId != null && deviceId.Value != null)
            {
                if (m_DevicesWithInputsSelections.Any(d => d.DeviceId == (long)deviceId.Value))
                {
                    m_DevicesWithInputsSelections.Remove(m_DevicesWithInputsSelections.FirstOrDefault(d => d.DeviceId == (long)deviceId.Value));
                }
            }
        }

        private void UpdateInputFeatureForGlobalDevices(Action callback)
        {
            // The callback is passed straight to FeatureStore, which decides when it runs.
            FeatureStore.UpdateGlobalDevicesInputFeature(callback);
        }

        // If user selected input before edit the activity then make that input selected otherwise use default input.
        private InputWithOptionalChannel GetSelectedDeviceInput(Device device, Web.Data.Web.Activity activity)
        {
            // Returns the input of the first role bound to this device whose selected input name
            // is still among the device's Inputs. The name comparison is case-sensitive. Null
            // means there is no earlier choice.
            foreach (AbstractActivityRole role in activity.Roles)
            {
                if (role.DeviceId != null && (long)role.DeviceId.Value == device.DeviceId && role.SelectedInput != null &&
                    device.InputFeature.Inputs.FirstOrDefault(i => i.InputName.Equals(role.SelectedInput.Name)) != null)
                {
                    InputWithOptionalChannel input = new InputWithOptionalChannel(role.SelectedInput.Name);

                    // For a tuner input, the role's channel number is copied as well. HasChannel
                    // is true only when that channel is non-empty.
                    if(UserInput.IsTunerInput(role.SelectedInput.Name, device))
                    {
                        input.Channel = role.SelectedInput.ChannelNumber;
                        input.HasChannel = !string.IsNullOrEmpty(input.Channel);
                        input.InternalInputName = role.SelectedInput.Name;
                        input.IsTunerInput = true;

                        // Name is set to the internal input name, which is the role's selected
                        // input name.
                        input.Name = input.InternalInputName;
                    }
                    return input;
                }
            }

            return null;
        }

        public bool HasDeviceConflictsForRoles
        {
            get
            {
                // Reflects only the last run of SetRolesThatHaveDeviceConflicts.
                return m_RolesWithDeviceConflicts.Count > 0;
            }
        }

        public ActivityRole CurrentActivityRoleCursor
        {
            get
            {
                // The cursor is 1-based and counts through the conflicts in the collection's
                // enumeration order. With two conflicting roles, cursor 1 gives the first role,
                // while 0 or 3 gives NotSet.
                int i = 1;
                foreach (KeyValuePair<ActivityRole, ObservableCollection<Device>> kvp in m_RolesWithDeviceConflicts)
                {
                    if (i == m_RoleCursor)
                    {
                        return kvp.Key;
                    }
                    i++;
                }
                return ActivityRole.NotSet;
            }
        }

        public ActivityRole GetNextRoleWithDeviceConflict()
        {
            // Moves the cursor before reading it, so starting from 0 the first call returns the
            // first role. Past the end it keeps rising and returns NotSet.
            m_RoleCursor++;
            return CurrentActivityRoleCursor;
        }

        public ActivityRole GetPreviousRoleWithDeviceConflict()
        {
            // Going below 1 also yields NotSet, and the cursor can become negative.
            m_RoleCursor--;
            return CurrentActivityRoleCursor;
        }

        public bool HasDevicesWithMultipleInputs
        {
            get
            {
                // Assumes SetDevicesThatNeedInputSelection has run, because the field is read
                // without a null check.
                return m_DevicesWithInputsSelections.Count > 0;
            }
        }

        public Device CurrentDeviceWithInputsCursor
        {
            get
            {
                // Cursor 1 maps to index 0. A cursor of 0, a negative cursor or one past the end
                // gives null through ElementAtOrDefault.
                return m_DevicesWithInputsSelections.ElementAtOrDefault(m_InputCursor - 1);
            }
        }

        public Device GetNextDeviceForInputSelection()
        {
            // Starting from 0, the first call returns the first device. Calls after the last
            // device return null.
            m_InputCursor++;
            return CurrentDeviceWithInputsCursor;
        }

        public Device GetPreviousDeviceForInputSelection()
        {
            // Moving back from the first device returns null, and the cursor keeps decreasing.
            m_InputCursor--;
            return CurrentDeviceWithInputsCursor;
        }
    }
}
