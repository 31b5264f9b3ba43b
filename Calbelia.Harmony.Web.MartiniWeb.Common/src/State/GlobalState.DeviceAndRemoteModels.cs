/*
 * Answers device and remote classification questions against shared static state. Device
 * predicates look at a Device's capability list, its parent model string or its
 * manufacturer-plus-model text. Some of them also require the current Product to report a matching
 * SupportedCapability, so they return false when no Product is loaded. Account-level checks walk
 * Devices, Account or Accounts and reuse the per-device predicates. Other members read and write
 * keyed entries through GetValue, SetValue, GetState and SetState, or plain static fields, and a
 * few build small JObject payloads. The active-remote checks compare Product identifiers and fall
 * back to the account's OriginalProductIdentifier, which
 * UpdateConfigVersionAliasOriginalProductIdentifier fills in.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Newtonsoft.Json.Linq;


#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    public static partial class GlobalState
    {
        /// <summary>
        /// Returns true as soon as any capability entry is SmartTV; the priority order of the
        /// entries plays no part, only presence. A null device or a null capability list gives
        /// false.
        /// </summary>
        public static bool IsSmartTV(Device device)
        {
            if (device == null) return false;
            if (device.DeviceCapabilitiesWithPriority == null) return false;
            var firstSmartTv = device.DeviceCapabilitiesWithPriority.FirstOrDefault(c => c.DeviceCapability == DeviceCapabilityType.SmartTV);
            return firstSmartTv != null;
        }

        /// <summary>
        /// A NexusPlayer capability on the device is not enough on its own: the current Product
        /// must also report ProductSupportsNexusPlayer. The same device therefore reads false while
        /// Product is null.
        /// </summary>
        public static bool IsNexusPlayer(Device device)
        {
            if (device == null) return false;
            if (device.DeviceCapabilitiesWithPriority == null) return false;
            var firstNexusPlayer = device.DeviceCapabilitiesWithPriority.FirstOrDefault(c => c.DeviceCapability  == DeviceCapabilityType.NexusPlayer);
            if (firstNexusPlayer != null && Product != null)
            {
                return Product.HasCapability(SupportedCapability.ProductSupportsNexusPlayer);
            }
            return false;
        }

        /// <summary>
        /// Matches the AndroidTV capability on the device, but only counts when Product also
        /// reports ProductSupportsShieldTVV1; both sides must agree.
        /// </summary>
        public static bool IsShieldTV(Device device)
        {
            if (device == null) return false;
            if (device.DeviceCapabilitiesWithPriority == null) return false;
            var firstShieldTv = device.DeviceCapabilitiesWithPriority.FirstOrDefault(c => c.DeviceCapability == DeviceCapabilityType.AndroidTV);
            if (firstShieldTv != null && Product != null)
            {
                return Product.HasCapability(SupportedCapability.ProductSupportsShieldTVV1);
            }
            return false;
        }

        /// <summary>
        /// Stops at the first account device that IsDeviceInvolvedInModeMap rejects. An account
        /// with no devices yields true. Account and its Devices list are dereferenced without a
        /// null check.
        /// </summary>
        public static bool AllDevicesMappedToModeMap()
        {
            foreach (Device d in GlobalState.Account.Devices)
            {
                if (IsDeviceInvolvedInModeMap(d) == false)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Compares ParentDeviceModel with the SonyPS3 constant regardless of case. Unlike the
        /// capability predicates, there is no null guard, so device and ParentDeviceModel must be
        /// non-null; the same holds for the two checks below.
        /// </summary>
        public static bool IsSonyPS3(Device device)
        {
            return device.ParentDeviceModel.ToLowerInvariant().Equals(SonyPS3.ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase);
        }
        public static bool IsSonyPS4(Device device)
        {
            return device.ParentDeviceModel.ToLowerInvariant().Equals(SonyPS4.ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase);
        }
        public static bool IsXbox360(Device device)
        {
            return device.ParentDeviceModel.ToLowerInvariant().Equals(Xbox360.ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase);

        }

        /// <summary>
        /// Reads the mapping list from the "temp/UserModeMappings" state entry and applies these
        /// checks in order. A missing or empty list gives true. Any entry whose short-press or
        /// long-press device id matches this device gives true. Any entry with a null or zero id on
        /// either press gives true. Fewer than four entries gives true. Only otherwise is the
        /// result false. Example: four entries that all point at devices 11 and 12 give false for
        /// device 13; with three such entries the result is true.
        /// </summary>
        public static bool IsDeviceInvolvedInModeMap(Device device)
        {
            List<Data.Web.UserButtonMappingManager.UserModeMappingInfo> backupModeMap = GetValue<List<Data.Web.UserButtonMappingManager.UserModeMappingInfo>>("temp/UserModeMappings");
            if (backupModeMap == null || backupModeMap.Count() == 0)
            {
                //There won't be backupmodemap for new user, if device added means it has to mapped to mode map
                return true;
            }

            foreach (Data.Web.UserButtonMappingManager.UserModeMappingInfo info in backupModeMap)
            {
                // Ids are compared through their string forms, so the two Id value types need not
                // match. device.Id must be non-null.
                if (info.ShortPressActionDeviceId != null && info.ShortPressActionDeviceId.Value.ToString() == device.Id.Value.ToString())
                {
                    return true;
                }
                else if (info.LongPressActionDeviceId != null && info.LongPressActionDeviceId.Value.ToString() == device.Id.Value.ToString())
                {
                    return true;
                }
            }

            // The null tests come first and || short-circuits, so a null id never reaches
            // Convert.ToInt32. Any entry with an unassigned press slot makes every device count as
            // involved.
            if (backupModeMap.Where(i => i.ShortPressActionDeviceId == null || i.LongPressActionDeviceId == null
                    || Convert.ToInt32(i.ShortPressActionDeviceId.Value) == 0 || Convert.ToInt32(i.LongPressActionDeviceId.Value) == 0).Count() > 0)
            {
                return true;
            }

            // A map with fewer than four entries is treated as incomplete, so any device passes.
            if (backupModeMap.Count() < 4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike IsNexusPlayer, this looks only at ParentDeviceModel and ignores capabilities and
        /// Product.
        /// </summary>
        public static bool IsDeviceNexusPlayer(Device device)
        {
            return device.ParentDeviceModel.ToLowerInvariant().Equals(NexusPlayer.ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The Product capability is checked once up front, and IsNexusPlayer checks it again for
        /// each device. Devices must be non-null.
        /// </summary>
        public static bool IsNexusPlayerAvailableInAccount()
        {
            if (Product != null && Product.HasCapability(SupportedCapability.ProductSupportsNexusPlayer))
            {
                var npDevice = Devices.FirstOrDefault(d => IsNexusPlayer(d));
                return npDevice != null;
            }
            return false;
        }

        /// <summary>
        /// Uses the same pattern as the check above, with the ShieldTVV1 product capability and
        /// IsShieldTV as the per-device test.
        /// </summary>
        public static bool IsSheildTVAvailableInAccount()
        {
            if (Product != null && Product.HasCapability(SupportedCapability.ProductSupportsShieldTVV1))
            {
                var shieldtvDevice = Devices.FirstOrDefault(d => IsShieldTV(d));
                return shieldtvDevice != null;
            }
            return false;
        }

        /// <summary>
        /// Compares SkinId in its string form with two skin constants, ignoring case. A null
        /// account or no ActiveRemote gives false. SkinId must be non-null whenever ActiveRemote
        /// exists.
        /// </summary>
        public static bool IsOliveRemoteAccount(Account account)
        {
            bool isOliveRemote = false;
            if (account != null && account.ActiveRemote != null)
            {
                if(string.Equals(account.ActiveRemote.SkinId.ToString(), RemoteInfoConstants.SKIN_OLIVE_AMR, StringComparison.OrdinalIgnoreCase) == true ||
                    string.Equals(account.ActiveRemote.SkinId.ToString(), RemoteInfoConstants.SKIN_OLIVE_EMEA, StringComparison.OrdinalIgnoreCase) == true)
                {
                    isOliveRemote = true;
                }
            }
            return isOliveRemote;
        }

        /// <summary>
        /// Policies come from the "/martiniWeb/PolicyData" state entry, a map from account id to
        /// policy lists. Only the first policy's HardwareSupportDays is looked at, and a positive
        /// value means under warranty. Example: [{30}] gives true, while [{0},{365}] gives false
        /// because index 0 decides.
        /// </summary>
        public static bool IsProductUnderWarranty(Account account)
        {
            bool isProductUnderWarranty = false;
            var devicesPolicyData = GetValue<Dictionary<long, List<CSPolicy>>>("/martiniWeb/PolicyData");
            if (devicesPolicyData != null)
            {
                List<CSPolicy> policies;
                // A null account or Id leaves the lookup key at 0.
                long accountId = 0;
                if (account != null && account.Id != null && account.Id.Value != null)
                {
                    // The Id value is parsed from its string form, so it has to be numeric text.
                    accountId = long.Parse(account.Id.Value.ToString());
                }
                // When the key is absent, TryGetValue leaves policies null, and the result stays
                // false.
                devicesPolicyData.TryGetValue(accountId, out policies);
                if (policies != null && policies.Count > 0 && policies[0].HardwareSupportDays > 0)
                {
                    isProductUnderWarranty = true;
                }
            }
            return isProductUnderWarranty;
        }
        #region Sonos
        /// <summary>
        /// Unlike the Nexus and Shield account checks, there is no upfront Product test here;
        /// IsSonosDevice applies it for each device.
        /// </summary>
        public static bool IsSonosAvailableInAccount()
        {
            var sonosDevice = Devices.FirstOrDefault(d => IsSonosDevice(d));
            return sonosDevice != null;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits: with no Product or without the SonosAndRoku capability,
        /// GetDeviceName is never called, so a null device only fails once the capability is
        /// present. The "Roku" substring test is case-sensitive.
        /// </summary>
        public static bool IsRokuDevice(Device device)
        {
            return ((Product != null && Product.HasCapability(SupportedCapability.ProductSupportsSonosAndRoku))
                                                   && (GetDeviceName(device).Contains("Roku")));
        }

        /// <summary>
        /// Narrows IsSonosDevice to devices that also carry a Speaker capability. A matching name
        /// without that capability gives false.
        /// </summary>
        public static bool IsControllableSonos(Device device)
        {
            bool isControllableSonos = IsSonosDevice(device);
            if (isControllableSonos && device != null)
            {
                isControllableSonos = device.DeviceCapabilitiesWithPriority != null &&
                             device.DeviceCapabilitiesWithPriority.Any(p => p.DeviceCapability == DeviceCapabilityType.Speaker);
            }

            return isControllableSonos;
        }

        /// <summary>
        /// Requires both a controllable device and a parent device in the IsParentDevice sense.
        /// </summary>
        public static bool IsSonosParentDevice(Device device)
        {
            bool isSonosParentDevice = IsControllableSonos(device);
            if (isSonosParentDevice)
            {
                isSonosParentDevice = IsParentDevice(device);
            }
            return isSonosParentDevice;
        }

        public static bool IsSonosDevice(Device device)
        {
            if (device == null) return false;
            // The name test is a case-sensitive substring match on the concatenated manufacturer
            // and model text.
            return ((Product != null && Product.HasCapability(SupportedCapability.ProductSupportsSonosAndRoku))
                                     && (GetDeviceName(device).Contains("Sonos")));
        }

        /// <summary>
        /// Unlike IsSonosDevice, this checks the name only: there is no Product gate and no null
        /// guard.
        /// </summary>
        public static bool IsSonos(Device device)
        {
            return GetDeviceName(device).Contains("Sonos") ;
        }

        /// <summary>
        /// The result depends on a device capability, not on the name text.
        /// </summary>
        public static bool IsHEOSDevice(Device device)
        {
            return HasDeviceCapability(device, DeviceCapabilityType.HEOS);
        }

        /// <summary>
        /// A device must pass IsHEOSDevice first, and then IsParentDevice.
        /// </summary>
        public static bool IsHEOSParentDevice(Device device)
        {
            bool isHEOSParentDevice = IsHEOSDevice(device);
            if (isHEOSParentDevice)
            {
                isHEOSParentDevice = IsParentDevice(device);
            }
            return isHEOSParentDevice;
        }

        /// <summary>
        /// A parent device has no ParentDeviceModel and a GlobalDeviceVersionId whose string form
        /// parses to a positive long. Example: "1234" gives true; "0" or non-numeric text leaves
        /// gdvid at 0 and gives false.
        /// </summary>
        public static bool IsParentDevice(Device device)
        {
            if (device != null && string.IsNullOrEmpty(device.ParentDeviceModel) && device.GlobalDeviceVersionId != null)
            {
                long gdvid = 0;
                long.TryParse(device.GlobalDeviceVersionId.Value.ToString(), out gdvid);
                if (gdvid > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Joins the two fields with no separator. A null ModelNumber becomes empty, so
        /// Manufacturer "Acme" with ModelNumber "X1" gives "AcmeX1". Substring matches can
        /// therefore span the join.
        /// </summary>
        private static string GetDeviceName(Device device)
        {
            return device.Manufacturer + (device.ModelNumber ?? string.Empty);
        }
        #endregion

        #region DHA
        /// <summary>
        /// Lowers both sides so the match ignores case. Because &amp;&amp; binds tighter than ||,
        /// the name test runs whenever the auto-detected class is missing or does not match.
        /// </summary>
        public static bool IsDishHopper(Device device)
        {
            if (device == null) return false;
            return (device.AutoDetectedDevice != null && ((device.AutoDetectedDevice.Class != null) && device.AutoDetectedDevice.Class.ToLower().Contains("Hopper".ToLower()))
                                     || GetDeviceName(device).ToLower().Contains("Hopper".ToLower()));
        }
        /// <summary>
        /// Applies the same two-source, case-insensitive substring test as IsDishHopper, with the
        /// Joey text.
        /// </summary>
        public static bool IsDishJoey(Device device)
        {
            if (device == null) return false;
            return (device.AutoDetectedDevice != null && ((device.AutoDetectedDevice.Class != null) && device.AutoDetectedDevice.Class.ToLower().Contains("Joey".ToLower()))
                                     || GetDeviceName(device).ToLower().Contains("Joey".ToLower()));
        }

        /// <summary>
        /// True only when the capability list contains the PairableIPDevice entry; a null device or
        /// list gives false.
        /// </summary>
        public static bool IsPairableIPDevice(Device device)
        {
            return device != null && device.DeviceCapabilitiesWithPriority != null &&
                device.DeviceCapabilitiesWithPriority.Any(d => d.DeviceCapability == DeviceCapabilityType.PairableIPDevice);
        }

        public static bool IsYesOrNoPairableIPDevice(Device device)
        {
            return device != null && device.DeviceCapabilitiesWithPriority != null &&
                device.DeviceCapabilitiesWithPriority.Any(d => d.DeviceCapability == DeviceCapabilityType.YesOrNoPairableIPDevice);
        }

        /// <summary>
        /// Finds the first gateway in the current automation config whose udn matches the udn
        /// argument or whose type matches gatewayType, both ignoring case. From it, builds a
        /// JObject with action, gatewayType and gatewayName. It returns null when there is no
        /// config, no match, or any exception, because the catch swallows the error and returns the
        /// still-null deviceInfo.
        /// </summary>
        public static JObject GetHomeControlDeviceInfo(string gatewayType, string udn = "", string action = "create")
        {
            //Container for giving feed back to add/delete/modify calls.
            JObject deviceInfo = null;

            try
            {
                AutomationConfig automationConfig = GlobalState.CurrentAutomationConfigData.AutomationConfig;

                if (automationConfig == null)
                {
                    return null;
                }

                // gateways is enumerated as key/value pairs. With no match, FirstOrDefault yields
                // the default pair, whose Value is null, and that is what the next check tests.
                var gatewayDeviceInfo = automationConfig.gateways.Where((g) => { return (g.Value.udn.Equals(udn, StringComparison.OrdinalIgnoreCase) || g.Value.type.Equals(gatewayType, StringComparison.OrdinalIgnoreCase)); }).FirstOrDefault();
                if (gatewayDeviceInfo.Value != null)
                {
                    deviceInfo = new JObject();
                    deviceInfo.Add(new JProperty("action", action));
                    deviceInfo.Add(new JProperty("gatewayType", gatewayDeviceInfo.Value.type));
                    deviceInfo.Add(new JProperty("gatewayName", gatewayDeviceInfo.Value.name));

                    // The gateway's dictionary key is added as gatewayId only when DataConsent is
                    // set; otherwise the payload omits it.
                    if (GlobalState.DataConsent)
                    {
                        deviceInfo.Add(new JProperty("gatewayId", gatewayDeviceInfo.Key));
                    }
                }
            }
            catch { }

            return deviceInfo;
        }

        /// <summary>
        /// Builds a JObject whose only property is success set to true. It can be null only if
        /// building that object fails inside the try.
        /// </summary>
        public static JObject GetSyncAttributesforLogging()
        {
            //Container for giving feed back to sync to monitoring/analytics.
            JObject syncStatus = null;

            try
            {
                syncStatus = new JObject();
                syncStatus.Add(new JProperty("success", true));
            }
            catch { }

            return syncStatus;
        }

        public static bool IsBluetoothSupportedDevice(Device device)
        {
            return device != null && device.DeviceCapabilitiesWithPriority != null &&
                device.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.Bluetooth);
        }

        #endregion

        #region Nest
        /// <summary>
        /// The two Nest flags are read from the state store on every access, so they reflect the
        /// latest value stored under these keys.
        /// </summary>
        public static bool IsNestAddedFlow
        {
            get { return GlobalState.GetValue<bool>("martiniWeb/AddNestFlow"); }
        }
        public static bool IsNestDeleteFlow
        {
            get { return GlobalState.GetValue<bool>("martiniWeb/DeleteNestFlow"); }
        }
        #endregion
        #region Firmware
        /// <summary>
        /// These flags are plain wrappers over static fields; unlike the keyed-state properties,
        /// they are not stored under a state key.
        /// </summary>
        public static bool IsCosmoUpgradedRMARemote
        {
            get { return m_IsCosmoUpgradedRMARemote; }
            set { m_IsCosmoUpgradedRMARemote = value; }
        }
        public static bool IsFirmwareUpdateRequired
        {
            get { return m_IsFirmwareUpdateRequired; }
            set { m_IsFirmwareUpdateRequired = value; }
        }

        /// <summary>
        /// Returns false without a Product, or once "/martiniWeb/IsFirmwareUpgraded" is set.
        /// Otherwise it is true if any supported capability is not disabled and has RequiredFor
        /// equal to "setup", ignoring case. Example: {Status null, RequiredFor "Setup"} gives true;
        /// {Status "DISABLED", RequiredFor "setup"} gives false.
        /// </summary>
        public static bool IsFirmwareUpdateAvailable
        {
            get
            {
                if (Product == null)
                {
                    return false;
                }

                if (GlobalState.GetValue<bool>("/martiniWeb/IsFirmwareUpgraded"))
                {
                    return false;
                }

                return Product.SupportedCapabilities.Any(cap =>
                {
                    // A null Status is treated as empty, so a capability with no status counts as
                    // enabled.
                    return cap != null && !(cap.Status ?? string.Empty).Equals("disabled", StringComparison.OrdinalIgnoreCase)
                        && !string.IsNullOrEmpty(cap.RequiredFor)
                        && cap.RequiredFor.Equals("setup", StringComparison.OrdinalIgnoreCase);
                });
            }
        }

        public static bool IsRemoteDisconnected
        {
            get { return m_IsRemoteDisconnected; }
            set { m_IsRemoteDisconnected = value; }
        }

        /// <summary>
        /// Splits the pipe-separated group and returns true if any part equals
        /// Product.HarmonyModelName, ignoring case. Example: "A|B" against model "b" gives true.
        /// Product and the argument must be non-null, and an empty argument yields a single empty
        /// name.
        /// </summary>
        public static bool IsProductSupportedInRemoteNamesGroup(string remoteNamesGroup) //group1|group2......groupn
        {
            if(remoteNamesGroup.Split('|').Any(n => RemoteSkinIdMatchesFamily(n)))
            {
                    return true;
            }

            return false;
        }
        #endregion

        private static bool RemoteSkinIdMatchesFamily(string newValue)
        {
           return Product.HarmonyModelName.Equals(newValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Acts only when OriginalProductIdentifier is empty and ProductIdentifier is set. The
        /// substring tests run in order, so the first match wins: "99.100" becomes "99" and "1002"
        /// becomes "97.100". If none match, it copies the active remote's value, or else
        /// ProductIdentifier. The account must be non-null.
        /// </summary>
        public static void UpdateConfigVersionAliasOriginalProductIdentifier(Account account)
        {
            //Return if OriginalProductIdentifier is already set
            if (!string.IsNullOrEmpty(account.OriginalProductIdentifier) || string.IsNullOrEmpty(account.ProductIdentifier))
            {
                //Already Set
                return;
            }

            //If the OriginalProductIdentifier is empty, we will take it from product identifier
            if (account.ProductIdentifier.Contains("99"))
            {
                // These are substring tests, not equality, so any identifier containing 99
                // anywhere takes this branch.
                account.OriginalProductIdentifier = "99";
            }
            else if (account.ProductIdentifier.Contains("102"))
            {
                account.OriginalProductIdentifier = "102";
            }
            else if (account.ProductIdentifier.Contains("100"))
            {
                account.OriginalProductIdentifier = "97.100";
            }
            else if (account.ActiveRemote != null && !string.IsNullOrEmpty(account.ActiveRemote.OriginalProductIdentifier))
            {
                account.OriginalProductIdentifier = account.ActiveRemote.OriginalProductIdentifier;
            }
            else
            {
                account.OriginalProductIdentifier = account.ProductIdentifier;
            }
        }

        /// <summary>
        /// Clears "martiniWeb/SyncView" first, so no earlier target stays stored. When language
        /// picking is supported and RemoteLanguage is unset, it stores syncViewName there and
        /// navigates to LanguagePicker instead, which records the sync view that was deferred.
        /// </summary>
        public static void NavigateToSync(this ViewModel currentView, string syncViewName)
        {
            SetValue<string>("martiniWeb/SyncView", null);

            if (ProductSupportsLanguagePicker && GlobalState.Account.Properties.RemoteLanguage == null)
            {
                SetValue<string>("martiniWeb/SyncView", syncViewName);
                currentView.Navigate("LanguagePicker");
            }
            else
            {
                currentView.Navigate(syncViewName);
            }
        }

        /// <summary>
        /// Requires at least one remote with a LastSyncDate. After that, either the preview-stream
        /// flag or, outside extender configuration, one of three routes: keyboard upgrade, home hub
        /// extender, or an active remote that is StandAlone or in ConnectedXMode with ROM upgrade
        /// support. Example: a synced remote in StandAlone mode with no other support gives true.
        /// </summary>
        public static bool IsUpgradeTabAvailable
        {
            get
            {
                return GlobalState.Account.Remotes.Any<Remote>(r => !string.IsNullOrEmpty(r.LastSyncDate)) && 
                    (GlobalState.GetValue<bool>("/martiniWeb/previewStreamAvailable") ||
                            (!IsHarmonyExtenderConfiguration &&
                                (ProductSupportsKeyboardUpgrade ||
                                 IsProductSupportsHomeHubExtender ||
                                 (ActiveRemote != null && (((ActiveRemote.Mode == IRMode.ConnectedXMode) && Product != null && Product.HasCapability(SupportedCapability.ProductSupportsROMUpgradeOverHarmonyPlatform))
                                                       || (ActiveRemote.Mode == IRMode.StandAlone))))
                            ));
            }
        }

        /// <summary>
        /// When nothing is stored, the getter returns a new empty RemoteSettings without storing
        /// it. Changes to that object persist only once they are assigned back through the setter.
        /// </summary>
        public static RemoteSettings RemoteSettings
        {
            get
            {
                RemoteSettings settings = m_GlobalState.GetState<RemoteSettings>("martiniWeb/RemoteSettings");
                if (settings == null)
                {
                    settings = new RemoteSettings();
                    settings.Settings = new ObservableCollection<RemoteSetting>();
                }
                return settings;
            }
            set
            {
                m_GlobalState.SetState<RemoteSettings>("martiniWeb/RemoteSettings", value);
            }
        }

        public static int SupportedCapabilityInPairing
        {
            get { return m_SupportedCapabilityInPairing; }
            set { m_SupportedCapabilityInPairing = value; }
        }

        /// <summary>
        /// The device must be IP-mappable by one of the four tests and also use Ethernet transport.
        /// The device must be non-null, since its capability list is read directly.
        /// </summary>
        public static bool IsIPMapRequired(Device device)
        {
            return ((GlobalState.IsDishHopper(device) || GlobalState.IsDishJoey(device) || GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) || GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority))
                   && (device.Transport == DeviceTransportType.Ethernet));
        }

        /// <summary>
        /// True when any account has a non-empty InstallerId; a null Accounts list, or accounts
        /// with null Properties, do not count.
        /// </summary>
        public static bool IsProCustomer()
        {
            if (GlobalState.Accounts == null)
            {
                return false;
            }

            return GlobalState.Accounts.Any(a => a.Properties != null && !string.IsNullOrEmpty(a.Properties.InstallerId));
        }

        public static List<DiscontinuedProduct> DiscontinuedProducts
        {
            get 
            {
                return discontinuedProducts;
            }
        }

        public static bool IsDiscontinuedProductExpandedShown
        {
            get { return isDiscontinuedProductExpandedShown; }
            set { isDiscontinuedProductExpandedShown = value; }
        }

        /// <summary>
        /// Each single-family check like this one passes a different ProductFamily value to
        /// IsActiveRemoteFamily.
        /// </summary>
        public static bool IsActiveRemoteMolson()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Molson);
        }

        public static bool IsActiveRemoteHarmony300()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Harmony300);
        }

        public static bool IsActiveRemoteHarmony200()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Harmony200);
        }

        public static bool IsActiveRemoteOlive()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Olive);
        }

        public static bool IsActiveRemoteHarmonyUltimateHub()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyUltimateHub);
        }

        public static bool IsActiveRemoteHarmonyKeyboard()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyKeyboardControl);
        }

        /// <summary>
        /// Prefers Product.ProductIdentifier and falls back to Account.OriginalProductIdentifier
        /// without a Product, which then requires a non-null Account. Both the plain skin constant
        /// and its keyboard variant are accepted.
        /// </summary>
        public static bool IsActiveRemoteHarmonyTouchAndSmartControl()
        {
            if (Product != null)
            {
                return (Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDSMARTCONTROL || Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDSMARTCONTROLANDKEYBOARD);
            }
            else
            {
                return (GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDSMARTCONTROL || GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDSMARTCONTROLANDKEYBOARD);
            }
        }
       
        public static bool IsActiveRemoteHarmonyTouchAndHub()
        {
            if (Product != null)
            {
                return (Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDHUB || Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDHUBANDKEYBOARD);
            }
            else
            {
                return (GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDHUB || GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYTOUCHANDHUBANDKEYBOARD);
            }
        }

        public static bool IsActiveRemoteHarmonyUltimateOneAndHub()
        {
            if (Product != null)
            {
                return (Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDHUB || Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDHUBANDKEYBOARD);
            }
            else
            {
                return (GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDHUB || GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDHUBANDKEYBOARD);
            }
        }

        public static bool IsActiveRemoteHarmonyUltimateOneAndSmartControl()
        {
            if (Product != null)
            {
                return (Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDSMARTCONTROL || Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDSMARTCONTROLANDKEYBOARD);
            }
            else
            {
                return (GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDSMARTCONTROL || GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDSMARTCONTROLANDKEYBOARD);
            }
        }


        /// <summary>
        /// The Product branch accepts three constants and the fallback accepts two, so
        /// SKIN_HARMONYULTIMATEANDKEYBOARD matches only while a Product is loaded.
        /// </summary>
        public static bool IsActiveRemoteHarmonyUltimateAndSmartControl()
        {
            if (Product != null)
            {
                return (Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEANDSMARTCONTROL || 
                        Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEANDSMARTCONTROLANDKEYBOARD || 
                        Product.ProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEANDKEYBOARD);
            }
            else
            {
                return (GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEANDSMARTCONTROL || GlobalState.Account.OriginalProductIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEANDSMARTCONTROLANDKEYBOARD);
            }
        }

        /// <summary>
        /// This flag is stored in state under the "/martiniWeb/isHarmonyHub" key, which is named
        /// differently from the property.
        /// </summary>
        public static bool IsHarmonyHubWithSpritePairing
        {
            get { return m_GlobalState.GetState<bool>("/martiniWeb/isHarmonyHub"); }
            set { m_GlobalState.SetState<bool>("/martiniWeb/isHarmonyHub", value);  }
        }

        public static bool IsActiveRemoteHarmony800() 
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Harmony800);
        }

        public static bool IsActiveRemoteHarmony350()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Harmony350);
        }

        public static bool IsActiveRemoteRevue()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Revue);
        }

        public static bool IsActiveRemoteHarmonyOne()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyOne);
        }

        public static bool IsActiveRemoteHarmonySmartControl()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonySmartControl);
        }

        /// <summary>
        /// Returns the extender-configuration flag alone, while IsHarmonyTouchPlus below also
        /// accepts the ultimate configuration.
        /// </summary>
        public static bool IsActiveRemoteHarmonyTouchPlus()
        {
            return IsHarmonyExtenderConfiguration;
        }

        public static bool IsHarmonyTouchPlus()
        {
            return IsHarmonyExtenderConfiguration || IsHarmonyUltimateConfiguration;
        }

        public static bool IsHarmonyTouch()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyTouch);
        }
        /// <summary>
        /// This test is based on a Product capability, whereas IsHarmonyTouch above is based on the
        /// remote family.
        /// </summary>
        public static bool IsActiveRemoteHarmonyTouch()
        {
            return Product != null && Product.HasCapability(SupportedCapability.ProductSupportsROMUpgradeOverHarmonyPlatform);
        }

        public static bool IsActiveRemoteHarmonyElite()
        {
            return Product != null && Product.HasCapability(SupportedCapability.ProductSupportsExtenderKits);
        }

        /// <summary>
        /// ElitePlus implies Elite, so IsActiveRemoteHarmonyEliteFamily below always gives the same
        /// result as IsActiveRemoteHarmonyElite.
        /// </summary>
        public static bool IsActiveRemoteHarmonyElitePlus()
        {
            return IsActiveRemoteHarmonyElite() && GlobalState.IsHarmonyTouchPlus();
        }

        public static bool IsActiveRemoteHarmonyEliteFamily()
        {
            return IsActiveRemoteHarmonyElite() || IsActiveRemoteHarmonyElitePlus();
        }

        /// <summary>
        /// True when any of the three Ultimate One checks matches: the family check or either of
        /// the two skin-based checks.
        /// </summary>
        public static bool IsHarmonyUltimateOneFamily()
        {
            return IsActiveRemoteHarmonyUltimateOne() || IsActiveRemoteHarmonyUltimateOneAndHub() || IsActiveRemoteHarmonyUltimateOneAndSmartControl();
        }

        public static bool IsActiveRemoteHarmonyUltimateOne()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyUltimateOne);
        }
    }
}
