/*
 * Keeps the activity model that activity setup works on: the zones, the selected device ids, the
 * activity's devices and roles, and the display-and-sound and activity actions.
 * GetPrimaryRoleDevice picks the device that leads the activity, and IsPartOfStateSync and
 * PrimaryRoleDeviceTransportType are read from the selected devices. GetRoleByDevice maps a device
 * to its best role and sets that role's starting input. IsAdvancedPcz and
 * AddRoleDestinationsForPcz read the zones: the first publishes flags to the shared
 * RemoteSetupModel, and the second links primary-zone roles to matching roles in the other active
 * zones.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Zones;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.DataProviders;
using Calbelia.Harmony.Web.Data.Web.Providers.WFM;
using SL = Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState;
using Calbelia.Harmony.Web.Library.Providers;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    public partial class ActivityStore
    {
        /// <summary>
        /// Only the four collections below are created here; ActivityRoles and ActivityDevices stay
        /// null until assigned, and GetRoleByDevice, IsAdvancedPcz and GetPrimaryRoleDevice read
        /// them without a null check.
        /// </summary>
        public ActivityStore()
        {
            DisplayAndSoundActions = new CalbeliaObservableCollection<UXAction>();
            ActivityActions = new CalbeliaObservableCollection<UXAction>();
            Zones = new CalbeliaObservableCollection<Zone>();
            SelectedDevicesInActivity = new CalbeliaObservableCollection<long>();
        }

        public bool CanResetActivity//UI
        {
            get
            {
                if (Zones != null)
                {
                    // True as soon as one non-null zone holds at least one activity role; null
                    // zones and zones with a null role list count as empty.
                    var anyZoneHasActivityRole = Zones.Any(z => z != null && z.ActivityRoles != null && z.ActivityRoles.Any());
                    if (anyZoneHasActivityRole)
                        return true;
                }
                return false;
            }
        }

        public CalbeliaObservableCollection<Zone> Zones { get; set; }
        public CalbeliaObservableCollection<long> SelectedDevicesInActivity { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ActivityId { get; set; }

        public bool IsPartOfStateSync
        {
            get
            {
                // With no primary role device found, the activity is treated as part of state
                // sync.
                Device primaryRoleDevice = GetPrimaryRoleDevice();
                if (primaryRoleDevice != null && primaryRoleDevice is Device)
                {
                    return ((Device)primaryRoleDevice).IsPartOfStateSync;
                }
                return true;
            }
        }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int PingIntervalInMilliSeconds { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public CalbeliaObservableCollection<UXAction> DisplayAndSoundActions { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public CalbeliaObservableCollection<UXAction> ActivityActions { get; set; }

        public CalbeliaObservableCollection<AbstractActivityRole> ActivityRoles { get; set; }

        public CalbeliaObservableCollection<Device> ActivityDevices { get; set; }

        public TransportType PrimaryRoleDeviceTransportType
        {
            get
            {
                TransportType transportType = TransportType.None;
                // Result is IP when any selected device carries a PrimaryActivityRole capability,
                // because every entry in the list below has that capability and so meets the first
                // condition; otherwise None is returned.
                if (ActivityDevices != null && SelectedDevicesInActivity != null)
                {
                    // Keeps only activity devices whose id is in SelectedDevicesInActivity.
                    var selectedActivityDevices = ActivityDevices.Where(x => SelectedDevicesInActivity.Contains(x.DeviceId));

                    if (selectedActivityDevices != null)
                    {
                        IList<PrioritizedDeviceCapability> primaryRoleCapabilityList = new List<PrioritizedDeviceCapability>();
						foreach(Device d in selectedActivityDevices)
                        {
                            PrioritizedDeviceCapability dv = d.DeviceCapabilitiesWithPriority.FirstOrDefault(x => x.DeviceCapability == DeviceCapabilityType.PrimaryActivityRole);
                            if (dv != null)
                            {
                                primaryRoleCapabilityList.Add(dv);

                            }
                        }
                       
                        foreach (PrioritizedDeviceCapability d in primaryRoleCapabilityList)
                        {
                            if (d.DeviceCapability == DeviceCapabilityType.PrimaryActivityRole ||
                                  d.DeviceCapability == DeviceCapabilityType.PlaysMedia && transportType.HasFlag(TransportType.IP))
                            {
                                transportType = TransportType.IP;
                            }

                        }
                    }
                }
                return transportType;
            }
        }

        /// <summary>
        /// Returns null for a null device, or when no role matches and the device is not a Display.
        /// </summary>
        public AbstractActivityRole GetRoleByDevice(Device d)
        {
            if (d != null)
            {
                //Check SmartTV
                var tvRoles = ActivityRoles.Where(r => r is SmartTVActivityRole);

                #region Multi-Room

                // For a multi-zone capable device, the first SmartTV role wins over any role tied
                // to the device itself.
                if (RemoteSetupModel.Instance.CommonModel.IsMultiZoneCapableDevice(d))
                {

                    if (tvRoles.Any())
                    {
                        return tvRoles.FirstOrDefault();
                    }
                }

                #endregion

                // A role matches when one of its supporting devices is this same Device instance
                // and its DeviceId equals the device's id; DeviceId.Value throws if DeviceId has
                // no value. The highest Priority role comes first.
                var roleList =
                    ActivityRoles.Where(
                        r => r.SupportingDevices != null && r.SupportingDevices.Any(sd => sd.Device == d) && r.DeviceId.Value == d.DeviceId).OrderByDescending(r => r.Priority);

                if (roleList != null && roleList.Any())
                {
                    var role = roleList.FirstOrDefault();
                    if (role is ControlsComputerActivityRole)
                    {
                        if (SL.IsWindows(d))
                        {
                            // Name match ignores case; First throws InvalidOperationException if
                            // no input is named "Windows", or "Mac" below.
                            role.SelectedInput = role.Inputs.First(i => string.Compare(i.Name, "Windows", StringComparison.InvariantCultureIgnoreCase) == 0);
                        }
                        else if (SL.IsMacBook(d))
                        {
                            role.SelectedInput = role.Inputs.First(i => string.Compare(i.Name, "Mac", StringComparison.InvariantCultureIgnoreCase) == 0);
                        }
                        else
                        {
                            role.SelectedInput = role.Inputs != null ? role.Inputs.First() : null;
                        }
                    }
                    else if ((role is ControlsHamsterHubActivityRole) || (role is ControlsOculusActivityRole) || (role is ControlsEss16ActivityRole))
                    {
                        // The input name must equal "HDMI 1" exactly, case included, or First
                        // throws.
                        role.SelectedInput = role.Inputs.First(i => i.Name == "HDMI 1");
                    }
                    else
                    {
                        // A role with an empty, non-null Inputs list makes First throw; only a
                        // null list gives a null SelectedInput.
                        role.SelectedInput = role.Inputs != null ? role.Inputs.First() : null;
                    }

                    return role;
                }
                else if (d is Display)
                {
                    if (DisplayAndSoundActions == null || DisplayAndSoundActions.Count <= 0)
                        return null;

                    // With no matching role, a Display gets a new DisplayActivityRole built from
                    // the first display-and-sound action that supports it; with no such action the
                    // method returns null.
                    var dasAction = DisplayAndSoundActions.FirstOrDefault(x => x.IsDeviceSupport(d as Display));
                    if (dasAction != null)
                        return new DisplayActivityRole(dasAction);
                }
            }
            return null;
        }

        public void IsAdvancedPcz()
        {
            Debug.WriteLine("/nUpdate IsAdvancedPcz in activityStore/n");
            bool pczOn = false;
            bool checkTransitionDevices = false;

            // Advanced PCZ is on when at least one active zone is not the primary zone.
            foreach (Zone zone in Zones)
            {
                if (zone.Type != ZoneType.Primary && zone.IsActive)
                {
                    pczOn = true;
                    break;
                }
            }

            if (SelectedDevicesInActivity != null)
            {
                foreach (long id in SelectedDevicesInActivity)
                {
                    // Selected ids with no matching activity device are skipped.
                    Device d = ActivityDevices.FirstOrDefault(x => id == x.DeviceId);

                    if (d != null && d.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.TransitionDevice))
                    {
                        checkTransitionDevices = true;
                        break;
                    }
                }
            }

            // The transition-device flag is only passed on when the hub is enabled; otherwise it
            // is forced to false.
            RemoteSetupModel.Instance.CommonModel.ActivityContainsTransitionDevice = RemoteSetupModel.Instance.MailBox.IsHubEnabled ? checkTransitionDevices : false;
            RemoteSetupModel.Instance.CommonModel.IsAdvancedPcz = pczOn;
        }

        public void AddRoleDestinationsForPcz()
        {
            // For each active non-primary zone, every role of the primary zone is matched by Type
            // and Label against that zone's roles; each match gets a new destination group
            // pointing at the child zone's ZoneUID and is enabled for that zone.
            foreach (Zone zone in Zones)
            {
                Debug.WriteLine("Zone {0}:{1}", zone.Label, zone.Type);
                if (zone.Type != ZoneType.Primary && zone.IsActive)
                {
                    Zone primaryZone = Zones.FirstOrDefault(x => x.Type == ZoneType.Primary);
                    if (primaryZone != null)
                    {
                        foreach (AbstractActivityRole role in primaryZone.ActivityRoles)
                        {
                            // Media player, play media and play movie roles get no zone
                            // destinations.
                            if (role is ControlsMediaPlayerActivityRole || role is PlayMediaActivityRole || role is PlayMovieActivityRole)
                            {
                                continue;
                            }
                            Calbelia.Harmony.Web.Data.Web.PersistentDestinationGroup pdg = new Calbelia.Harmony.Web.Data.Web.PersistentDestinationGroup();
                            AbstractActivityRole childRole = zone.ActivityRoles.FirstOrDefault(x => x.Type == role.Type && x.Label == role.Label);

                            if (childRole != null)
                            {
                                pdg.DestinationZone = childRole.ZoneUID;
                                role.RoleDestinations.Add(pdg);
                                role.EnableDestination(childRole.ZoneUID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a fixed estimated ping time.
        /// </summary>
        /// <returns>the fixed estimate of 30000 milliseconds</returns>
        [Obsolete("Use HardwareRequirements.GetEstimatedPingTime instead to take into account the Hub model.")]
        public int GetEstimatedPingTime()
        {
            Debug.WriteLine("DEPRECATED - USE HARDWARE REQUIREMENTS");
            return 30000;
        }


        public Device GetPrimaryRoleDevice()
        {
            Device primaryRoleDevice = null;
            // Joins activity devices with the selected ids, keeping those that carry a
            // PrimaryActivityRole capability; both collections must be non-null for the join.
            var primaryRoleSelectedDeviceList = from ad in ActivityDevices
                                    join sd in SelectedDevicesInActivity on ad.DeviceId equals sd
                                    where ad.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.PrimaryActivityRole)
                                    select ad;
            if (primaryRoleSelectedDeviceList.Any())
            {
                foreach (Device d in primaryRoleSelectedDeviceList)
                {
                    IEnumerable<PrioritizedDeviceCapability> capabilityList = d.DeviceCapabilitiesWithPriority.Where(x => x.DeviceCapability == DeviceCapabilityType.PrimaryActivityRole);
                    // The first candidate is taken as is. A later candidate replaces it when the
                    // current pick has no PrimaryActivityRole entry or when any of the later
                    // candidate's entries has a higher Priority. Example: current priority 2, next
                    // device with 5 replaces it, and a device with 1 does not.
                    if (primaryRoleDevice != null)
                    {
                        foreach(PrioritizedDeviceCapability device in capabilityList)
                        {
                            PrioritizedDeviceCapability current = primaryRoleDevice.DeviceCapabilitiesWithPriority.FirstOrDefault(x => x.DeviceCapability == DeviceCapabilityType.PrimaryActivityRole);
                            if (current == null || device.Priority > current.Priority)
                                primaryRoleDevice = d;
                        }
                    }
                    else
                    {
                       primaryRoleDevice = d;
                    }
                    
                }
            }
            else
            {
                // With no selected device qualifying, any activity device with the capability is
                // used, and the loop leaves the last one in ActivityDevices order.
                IEnumerable<Device> primaryRoleDeviceList = from ad in ActivityDevices where ad.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.PrimaryActivityRole) select ad;

                if (primaryRoleDeviceList.Any())
                {
                    foreach (Device d in primaryRoleDeviceList)
                        primaryRoleDevice = d;
                }
            }
            return primaryRoleDevice;
        }
    }
}
