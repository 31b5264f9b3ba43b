/*
 * Extends the static GlobalState with helpers that build Device entries for automation gateways,
 * find the custom groups and activities that depend on devices behind a gateway, and answer
 * product capability questions. The Hunter Douglas and Qivicon builders supply a default gateway
 * when none is given and hand off to CreateDeviceForNewSupportedGateway, while the Nest builder
 * fills its Device directly. The group and activity lookups read the shared
 * CurrentAutomationConfigData and Account: they resolve the gateway from the device's Udn, then
 * collect the devices attached to that gateway, then the groups or programs that reference those
 * devices. Most capability properties combine Product.HasCapability with ActiveRemote.Mode and a
 * stored WifiConnected flag, so their answers change whenever those shared values change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.IsolatedStorage;
using System.Threading;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Collections.Generic;
using System.Linq;
using System;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    public static partial class GlobalState
    {
        #region Utility Functions

        /// <summary>
        /// Builds a Nest thermostat Device from the gateway's fields. A blank name falls back to
        /// "Nest" (a real name is trimmed), and a missing status or udn becomes an empty string.
        /// The gateway must be non-null, because its fields are read without a check.
        /// </summary>
        public static Device CreateDeviceForGateway_Nest(AutomationGateway gateway, string gatewayKey = "")
        {
            Device department_Meine = new Device();
            department_Meine.DeviceType = DeviceType.NestThermostat;
            department_Meine.Name = (string.IsNullOrEmpty(gateway.name) ? "Nest" : gateway.name.Trim());
            department_Meine.Status = ((string.IsNullOrEmpty(gateway.status)) ? string.Empty : gateway.status);
            department_Meine.Udn = (string.IsNullOrEmpty(gateway.udn) ? string.Empty : gateway.udn);
            department_Meine.Manufacturer = "Nest";
            department_Meine.ModelNumber = "";
            department_Meine.Icon = Icon.NestThermostat;
            department_Meine.FaqContent = string.Empty;
            department_Meine.State = null;
            // A non-empty gatewayKey overrides the udn copied from the gateway, so the key wins
            // when both are set.
            if (!string.IsNullOrEmpty(gatewayKey))
            {
                department_Meine.Udn = gatewayKey;
            }

            return department_Meine;
        }

        /// <summary>
        /// With no gateway, a new AutomationGateway named after the hub is used so the Device still
        /// gets a display name. The PowerView icon, manufacturer and model strings are passed to
        /// the shared builder together with gatewayKey.
        /// </summary>
        public static Device CreateDeviceForGateway_HunterDouglas(AutomationGateway gateway = null, string gatewayKey = "")
        {
            if (gateway == null)
            {
                gateway = new AutomationGateway();
                gateway.name = "Hunter Douglas PowerView Hub";
            }
            return CreateDeviceForNewSupportedGateway(gateway, Icon.PowerViewHub, "Hunter Douglas", "PowerView Hub", gatewayKey, null); ;
        }

        /// <summary>
        /// Follows the same defaulting as the Hunter Douglas builder, but passes an empty model
        /// string.
        /// </summary>
        public static Device CreateDeviceForGateway_Qivicon(AutomationGateway gateway = null, string gatewayKey = "")
        {
            if (gateway == null)
            {
                gateway = new AutomationGateway();
                gateway.name = "Qivicon Home Base";
            }
            return CreateDeviceForNewSupportedGateway(gateway, Icon.QiviconHomeBase, "Qivicon Home Base", "", gatewayKey, null);
        }

        /// <summary>
        /// Retreives list of names of device groups created by the device members
        /// </summary>
        /// <param name="device">One of the devices with Hub</param>
        public static ObservableCollection<string> GetGroupsOfHcDevice(Device device)
        {
            // The result stays empty whenever the device, its Udn or any link in the config chain
            // is null.
            var groupNames = new ObservableCollection<string>();

            if (device != null && device.Udn != null &&
                CurrentAutomationConfigData != null &&
                CurrentAutomationConfigData.AutomationConfig != null &&
                CurrentAutomationConfigData.AutomationConfig.gateways != null &&
                CurrentAutomationConfigData.AutomationConfig.devices != null &&
                CurrentAutomationConfigData.AutomationConfig.CustomGroups != null)
            {
                // The gateway is matched on the udn stored in its value, and every device whose
                // gatewayId equals that gateway's key joins the member set.
                var gateway = CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.udn == device.Udn);
                var devices = CurrentAutomationConfigData.AutomationConfig.devices.Where(d => d.Value.gatewayId == gateway.Key).ToList();

                // A group qualifies only if every id in its deviceIds belongs to the member set.
                // Example: with members {a, b}, group [a, b] qualifies but [a, c] does not. An
                // empty deviceIds list passes All and is included.
                foreach (var group in CurrentAutomationConfigData.AutomationConfig.CustomGroups.Where(g => g.Value.deviceIds != null && g.Value.deviceIds.All(id => devices.Exists(pDev => pDev.Key.Equals(id)))).ToList())
                {
                    // Entries without a name are skipped. Two groups that share a name both add
                    // it, so the name can appear twice.
                    if (group.Key != null && group.Value != null && group.Value.name != null)
                    {
                        groupNames.Add(group.Value.name);
                    }
                }
            }
            return groupNames;
        }

        /// <summary>
        /// Retrieves list of names of activities whose programs use devices of the Hub
        /// </summary>
        public static ObservableCollection<string> GetActivitesOfHcDevice(Device device)
        {
            var activityNames = new ObservableCollection<string>();

            if (device != null && device.Udn != null &&
               CurrentAutomationConfigData != null &&
               CurrentAutomationConfigData.AutomationConfig != null &&
               CurrentAutomationConfigData.AutomationConfig.gateways != null &&
               CurrentAutomationConfigData.AutomationConfig.devices != null &&
               CurrentAutomationConfigData.AutomationConfig.programs != null)
            {
                // Unlike GetGroupsOfHcDevice, the gateway here is matched by its dictionary key
                // rather than by its udn value.
                var gateway = CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Key == device.Udn);
                var devices = CurrentAutomationConfigData.AutomationConfig.devices.Where(dev => dev.Key != null && dev.Value != null && dev.Value.gatewayId == gateway.Key);

                // A program is picked if its device list contains at least one of the gateway's
                // devices, and other devices may appear alongside them. devices is a deferred
                // query, so it is re-evaluated for each program tested.
                foreach (var prg in CurrentAutomationConfigData.AutomationConfig.programs.Where(prg => prg.Key != null && prg.Value != null && prg.Value.devices != null && devices.Any(pDev => pDev.Key != null && pDev.Value != null && prg.Value.devices.Contains(pDev.Key))))
                {
                    if (prg.Key != null && prg.Value != null && prg.Value.activityId != null)
                    {
                        // activityId is compared with the activity's Id value as text.
                        // Account.Activities is read without a null check. An activity referenced
                        // by several matching programs has its name added once per program.
                        Activity activity = Account.Activities.FirstOrDefault(act => act.Id.Value.ToString() == prg.Value.activityId);
                        if (activity != null && activity.Name != null)
                        {
                            activityNames.Add(activity.Name);
                        }
                    }
                }
            }

            return activityNames;
        }

        /// <summary>
        /// Get ONLY HC owned activities which use only devices of the current HC device
        /// </summary>
        public static ObservableCollection<Activity> GetHCOnlyActivitesWithOnlyCurrentHCDevice(Device device)
        {
            var activities = new ObservableCollection<Activity>();
            // Any exception thrown in the lookups is swallowed by the empty catch, and whatever
            // was collected up to that point is returned.
            try
            {
                if (device != null && device.Udn != null &&
               CurrentAutomationConfigData != null &&
               CurrentAutomationConfigData.AutomationConfig != null &&
               CurrentAutomationConfigData.AutomationConfig.gateways != null &&
               CurrentAutomationConfigData.AutomationConfig.devices != null &&
               CurrentAutomationConfigData.AutomationConfig.programs != null)
                {
                    var gateway = CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Key == device.Udn);
                    var devices = CurrentAutomationConfigData.AutomationConfig.devices.Where(dev => dev.Key != null && dev.Value != null && dev.Value.gatewayId == gateway.Key);
                    var allPrograms = CurrentAutomationConfigData.AutomationConfig.programs.Where(prg => prg.Key != null && prg.Value != null && prg.Value.devices != null && devices.Any(pDev => pDev.Key != null && pDev.Value != null && prg.Value.devices.Contains(pDev.Key)));
                    // These are the programs that also reference a device not on this gateway. For
                    // each program device id, FirstOrDefault over the gateway's devices yields a
                    // default pair with a null Key when nothing matches.
                    var otherPrograms = allPrograms.Where(prg => prg.Key != null && prg.Value != null && prg.Value.devices != null && prg.Value.devices.Any(prgDev => devices.FirstOrDefault(dev => dev.Key == prgDev).Key == null));

                    foreach (var prg in allPrograms)
                    {
                        if (prg.Key != null && prg.Value != null && prg.Value.activityId != null)
                        {
                            // Only activities that pass IsHCOnlyActivity are collected. A matching
                            // program whose activity fails that test adds nothing.
                            Activity activity = Account.Activities.FirstOrDefault(act => IsHCOnlyActivity(act) && act.Id.Value.ToString() == prg.Value.activityId);
                            if (activity != null)
                            {
                                activities.Add(activity);
                            }
                        }
                    }

                    Activity currentActivity = null;
                    // This second pass removes activities whose programs touch other gateways.
                    // Example: program P1 uses {d1, x} for activity A, where d1 is on this gateway
                    // and x is not. A is added in the first loop and removed here.
                    foreach (var prg in otherPrograms)
                    {
                        if (prg.Key != null && prg.Value != null && prg.Value.activityId != null)
                        {
                            
                            currentActivity = activities.FirstOrDefault(al => al.Id.Value.ToString() == prg.Value.activityId);
                            if (currentActivity != null)
                            {
                                activities.Remove(currentActivity);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return activities;
        }

        /// <summary>
        /// Returns true for a supported activity on a product with HOME_CONTROL that lists no
        /// participating device ids. A null ParticipatingDeviceIds counts as an empty list.
        /// </summary>
        public static bool IsHCOnlyActivity(Activity activity)
        {
            return (activity != null) && 
                        (activity.State == ActivityState.ACTIVITY_SUPPORTED) &&
                        (Product != null && Product.HasCapability(SupportedCapability.HOME_CONTROL, false)) && 
                        ((activity.ParticipatingDeviceIds == null) || (activity.ParticipatingDeviceIds.Count <= 0));
        }

		/// <summary>
        /// Compiler flag to turn on configuration of devices in "Other Automation Products" section
        /// </summary>
        public static bool AllowHADevicesListingInUnusedPlaces
        {
            get
            {
                // Constant false, independent of Product or ActiveRemote.
                return false;
            }
        }

        public static bool SkipWifiEnableForHomeControl
        {
            get
            {
                // Constant true, independent of Product or ActiveRemote.
                return true;
            }
        }

        /// <summary>
        /// Stand Alone Upgraded Product (Having HC as well as BT-RF)
        /// </summary>
        public static bool StandaloneUpgradeableProduct
        {
            get
            {
                // Requires a Product with BLUETOOTH_RF and an ActiveRemote whose Mode is 0. A null
                // Product or ActiveRemote yields false.
                return (GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.BLUETOOTH_RF, false) && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == 0;
            }
        }

        /// <summary>
        /// Checks support for a product using the oauth version
        /// </summary>
        public static bool ProductSupportsHomeAutomation
        {
            get
            {
                // Mode 3 passes on its own, Mode 1 passes only when the stored
                // "martiniWeb/WifiConnected" value reads true, and any other Mode fails even when
                // the product has HOME_CONTROL.
                return (GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.HOME_CONTROL, false) &&
                        ((GlobalState.ActiveRemote != null) &&
                         ((GlobalState.ActiveRemote.Mode == 3) ||
                          (GlobalState.ActiveRemote.Mode == 1 && GetValue<bool>("martiniWeb/WifiConnected"))));
            }
        }

        /// <summary>
        /// Checks support for a product using the oauth version
        /// </summary>

        public static bool IsHCCapabilitySupported(SupportedCapability capability, bool ignoreManualSetup = false)
        {
            // Applies the same Mode and Wi-Fi gate as ProductSupportsHomeAutomation and also
            // requires the requested capability. ignoreManualSetup is forwarded only for that
            // capability; HOME_CONTROL is always checked with false.
            return (GlobalState.Product != null) &&
                   GlobalState.Product.HasCapability(SupportedCapability.HOME_CONTROL, false) &&
                   GlobalState.Product.HasCapability(capability, ignoreManualSetup) &&
                    ((GlobalState.ActiveRemote != null) &&
                     ((GlobalState.ActiveRemote.Mode == 3) ||
                      (GlobalState.ActiveRemote.Mode == 1 && GetValue<bool>("martiniWeb/WifiConnected"))));
        }

        public static bool ProductSupportsIPScanning
        {
            get
            {
                // Applies the Mode and Wi-Fi gate to IP_DEVICE_SCANNING.
                // ProductSupportsIPDeviceScanning checks the same capability without the gate.
                return (GlobalState.Product != null) &&
                       GlobalState.Product.HasCapability(SupportedCapability.IP_DEVICE_SCANNING, false) &&
                        ((GlobalState.ActiveRemote != null) &&
                         ((GlobalState.ActiveRemote.Mode == 3) ||
                          (GlobalState.ActiveRemote.Mode == 1 && GetValue<bool>("martiniWeb/WifiConnected"))));
            }
        }

        public static bool ProductSupportsDishHopper
        {
            get
            {
                // Unlike the other gated checks, this one passes true as the second HasCapability
                // argument.
                return (GlobalState.Product != null) &&
                       GlobalState.Product.HasCapability(SupportedCapability.CERAMIC_DEV_CONNECTIONS_BUMP, true) &&
                        ((GlobalState.ActiveRemote != null) &&
                         ((GlobalState.ActiveRemote.Mode == 3) ||
                          (GlobalState.ActiveRemote.Mode == 1 && GetValue<bool>("martiniWeb/WifiConnected"))));
            }
        }

        public static bool ProductSupportsCertificateActivation
        {
            get
            {
                // Reads only the capability flag, with no ActiveRemote or Wi-Fi condition. The
                // next few properties follow the same pattern.
                return (GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.BLUETOOTH_RF, false);
            }
        }

        public static bool ProductSupportsCosmo
        {
            get
            {
                return (GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.COSMO, false);
            }
        }

        public static bool ProductSupportsSonosGrouping
        {
            get
            {
                return (GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.SONOS_GROUP_SPEAKERS, false);
            }
        }

        public static bool ProductSupportsHEOS
        {
            get
            {
                return (GlobalState.Product != null) && GlobalState.Product.HasCapability(SupportedCapability.HEOS_LAYOUT_LINKER, false);
            }
        }

        /// <summary>
        /// Checks support for a product using the legacy version
        /// This is to be used only for the legacy flows.
        /// </summary>
        public static bool ProductSupportsIPDeviceScanning
        {
            get
            {
                // Because it skips the Mode and Wi-Fi gate, this can return true where
                // ProductSupportsIPScanning returns false.
                return (GlobalState.Product != null) &&
                       GlobalState.Product.HasCapability(SupportedCapability.IP_DEVICE_SCANNING, false);
            }
        }

        /// <summary>
        /// Returns true if the profile supports new button mapping
        /// </summary>
        public static bool ProductSupportsNewButtonMapping
        {
            get
            {
                // Depends on the active remote through IsActiveRemoteHarmony350, not on a Product
                // capability.
                return IsActiveRemoteHarmony350();
            }
        }

        public static bool ProductSupportsLanguagePicker
        {
            get
            {
                if (GlobalState.Product != null)
                {
                    // A screen counts only if the first display has at least one row. A null or
                    // empty Displays list means there is no screen.
                    var HasDisplaysScreen = ((GlobalState.Product.Displays != null) &&
                                                                    (GlobalState.Product.Displays.Count > 0) &&
                                                                    (GlobalState.Product.Displays[0].NumRows > 0));
                    if (GlobalState.Product.HasCapability(SupportedCapability.BLUETOOTH_RF, false) ||
                         GlobalState.Product.HasCapability(SupportedCapability.HAS_VIDEO, false) ||
                         HasDisplaysScreen
                        )
                    {
                        // Bluetooth RF, video or a screen each qualify the product, but
                        // SHOW_TXTOUTQ_ON_TV_LAYOUTS then turns the picker off. Example: a product
                        // with HAS_VIDEO and that flag returns false.
                        return !GlobalState.Product.HasCapability(SupportedCapability.SHOW_TXTOUTQ_ON_TV_LAYOUTS, false);
                    }
                }
                return false;
            }
        }

        public static bool ProductSupportsKeyboardUpgrade
        {
            get
            {
                return GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.USB_DEVICE, false);
            }
        }

        public static bool ProductSupportsPowerActivity
        {
            get
            {
                return GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.SELECTABLE_ACTIVITY_DESCRIPTIONS, false);
            }
        }
        #endregion

        #region Language
        public static String RemoteLanguage
        {
            get
            {
                // Caches the account's RemoteLanguage on the first read after Account.Properties
                // becomes available. While the cache stays null, later reads repeat this check.
                if (m_RemoteLanguage == null && Account != null && Account.Properties != null)
                {
                    m_RemoteLanguage = Account.Properties.RemoteLanguage;
                }

                // Falls back to the current thread's UI culture name without caching it, so the
                // result follows that culture until a language is set or loaded.
                return m_RemoteLanguage ?? Thread.CurrentThread.CurrentUICulture.Name;
            }
            set
            {
                // Any assigned value, including null, replaces the cache. Assigning null lets the
                // next read reload the language from Account.
                m_RemoteLanguage = value;
            }
        }
        #endregion

        /// <summary>
        /// Determines if the Product has Bluetooth HID control capability.
        /// </summary>
        public static bool HasBTHidControlCapability(System.Collections.ObjectModel.ObservableCollection<Data.Web.PrioritizedDeviceCapability> prioritizedDeviceCapability)
        {
            // A null collection yields false. Otherwise the result is true if any entry has
            // DCAP_BLUETOOTH_KEYPRESS, whatever its priority. The IP, TCP and IR checks below work
            // the same way for their own capability types.
            return prioritizedDeviceCapability is null ? false : prioritizedDeviceCapability.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DCAP_BLUETOOTH_KEYPRESS);
        }

        /// <summary>
        /// Determines if the Product has IP control capability.
        /// </summary>
        public static bool HasIPControlCapability(System.Collections.ObjectModel.ObservableCollection<Data.Web.PrioritizedDeviceCapability> prioritizedDeviceCapability)
        {
            return prioritizedDeviceCapability is null ? false : prioritizedDeviceCapability.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DCAP_IP_KEYPRESS);
        }

        /// <summary>
        /// Determines if the Product has TCP control capability.
        /// </summary>
        public static bool HasTCPControlCapability(System.Collections.ObjectModel.ObservableCollection<Data.Web.PrioritizedDeviceCapability> prioritizedDeviceCapability)
        {
            return prioritizedDeviceCapability is null ? false : prioritizedDeviceCapability.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DCAP_TCP_KEYPRESS);
        }

        /// <summary>
        /// Determines if the Product has ZigBee or ZWave control capability.
        /// </summary>
        public static bool HasZigBeeOrZWaveControlCapability(System.Collections.ObjectModel.ObservableCollection<Data.Web.PrioritizedDeviceCapability> prioritizedDeviceCapability)
        {
            // ZigBee is checked first, and ZWave only when ZigBee is absent. A null collection
            // skips both checks and leaves the result false.
            bool ispresent = false;
            if (prioritizedDeviceCapability != null)
            {
                ispresent = prioritizedDeviceCapability.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DCAP_ZIGBEE_KEYPRESS);
            }
            if (!ispresent && prioritizedDeviceCapability != null)
            {
                ispresent = prioritizedDeviceCapability.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DCAP_ZWAVE_KEYPRESS);
            }

            return ispresent;
        }

        public static bool HasIRControlCapability(System.Collections.ObjectModel.ObservableCollection<Data.Web.PrioritizedDeviceCapability> prioritizedDeviceCapability)
        {
            return prioritizedDeviceCapability is null ? false : prioritizedDeviceCapability.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DCAP_IR_KEYPRESS);
        }

        public static bool IsHomeAutomationDevice(Device device)
        {
            // A device accepted as an HC pairing or OAuth device counts at once. Otherwise its
            // DeviceType must be in HomeAutomationDeviceTypes for the current Account, and a null
            // device that reaches the last line yields false.
            if (IsHCPairingDevice(device) || IsHCOpenAuthDevice(device))
            {
                return true;
            }
            return (device != null && HomeAutomationDeviceTypes(Account).Contains(device.DeviceType));
        }
    }
}
