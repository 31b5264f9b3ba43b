/*
 * Holds app-wide state for the web client in static members. Some of it lives in plain fields and
 * boolean flags. The rest lives in a keyed store (m_GlobalState, an IState) that Initialize or
 * SetGlobalState installs and that the keyed properties reach through GetValue and SetValue.
 * Initialize or SetGlobalState must run before any keyed property or GetValue, SetValue or
 * RemoveValue is used, and ClearGlobalState drops the store while the field-backed members keep
 * their values. Most other members derive answers from Account, Product and ActiveRemote: they
 * count devices against the product's device limit, find remotes linked to the active remote
 * through HubRemoteId, decide whether a plugged-in unit is the wrong one, and classify devices by
 * manufacturer and model strings.
 */
using System;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Library.Common;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    public static partial class GlobalState
    {
        #region Properties

        #region MachineDeveloperProperties

        /// <summary>
        /// Each of these flag properties only stores and returns its backing field. Setting one
        /// raises no notification and changes nothing else, so code that depends on a flag has to
        /// read it again to see a change.
        /// </summary>
        public static bool IsHardButtonActivityOverlay
        {
            get { return m_IsHardButtonActivityOverlay; }
            set
            {
                m_IsHardButtonActivityOverlay = value;
            }
        }

        public static bool IsTempletonDeviceAddedOverlay
        {
            get { return m_IsTempletonDeviceAddedOverlay; }
            set
            {
                m_IsTempletonDeviceAddedOverlay = value;
            }
        }

        public static bool IsSoftButtonDeviceOverlay
        {
            get { return m_IsSoftButtonDeviceOverlay; }
            set
            {
                m_IsSoftButtonDeviceOverlay = value;
            }
        }

        public static bool IsSoftButtonActivityOverlay
        {
            get { return m_IsSoftButtonActivityOverlay; }
            set
            {
                m_IsSoftButtonActivityOverlay = value;
            }
        }

        public static bool IsReplaceHubOverlayDisplay
        {
            get { return m_IsReplaceHubOverlayDisplay; }
            set
            {
                m_IsReplaceHubOverlayDisplay = value;
            }
        }

        public static bool IsReplaceRemoteOverlayDisplay
        {
            get { return m_IsReplaceRemoteOverlayDisplay; }
            set
            {
                m_IsReplaceRemoteOverlayDisplay = value;
            }
        }

        public static bool IsSpriteHubWithJuniperPairing
        {
            get { return m_IsSpriteHubWithJuniperPairing; }
            set
            {
                m_IsSpriteHubWithJuniperPairing = value;
            }
        }

        public static bool IsHubWithKeyboardPairing
        {
            get { return m_IsHubWithKeyboardPairing; }
            set
            {
                m_IsHubWithKeyboardPairing = value;
            }
        }

        public static bool IsSoftwareUpdateDisplay
        {
            get { return m_IsSoftwareUpdateDisplay; }
            set
            {
                m_IsSoftwareUpdateDisplay = value;
            }
        }

        #endregion  MachineDeveloperProperties
        #endregion Properties

        #region Constructor
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Method to set the global state.
        /// </summary>
        /// <param name="state"></param>
        public static void SetGlobalState(IState state)
        {
            // Replaces the keyed store outright. Values written through SetValue before this call
            // are no longer reachable through GetValue afterwards, because every keyed accessor
            // goes through m_GlobalState.
            m_GlobalState = state;
        }

        /// <summary>
        /// Method to get the valid device i.e., not marked for deletion
        /// </summary>
        /// <returns>List of valid devices</returns>
        public static IEnumerable<Device> GetValidDevices()
        {
            // Devices whose State is 0 or 3 are left out. The query is deferred, so
            // Account.Devices is read again each time the result is enumerated, and callers see
            // later changes to the account's device list.
            return (from d in Account.Devices where d.State != 3 && d.State != 0 select d);
        }

        /// <summary>
        /// Method to get the count of device that is used against the allowed devices of the product
        /// </summary>
        /// <returns></returns>
        public static int GetValidDevicesCount()
        {
            IEnumerable<Device> validDevices = GetValidDevices();
            // A device counts unless IsHomeAutomationDevice says it is one. A child device
            // (ParentDeviceId above 0) is also left out, but only when IsProductSupportsMultiZone
            // is true. On a product without multi-zone support every non-home-automation device
            // counts, children included. Example: a receiver plus two zone children on a
            // multi-zone product counts as 1, and on other products it counts as 3.
            int validDevicesCount = (from dv in validDevices where IsHomeAutomationDevice(dv) == false && (dv.ParentDeviceId == null || dv.ParentDeviceId.Value <= 0 || IsProductSupportsMultiZone == false) select dv).Count();
            if (ProductSupportsSonosGrouping)
            {
                // When the product supports grouping, all devices with the SonosGrouping
                // capability together count as one. Example: a base count of 6 that includes 3
                // such devices becomes 6 - (3 - 1) = 4. This count runs over every valid device,
                // not only those the filter above kept.
                int SonosCount = validDevices.Count(dv => { return dv != null && dv.DeviceCapabilitiesWithPriority != null && dv.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.SonosGrouping); });
                if (SonosCount > 1)
                {
                    validDevicesCount -= (SonosCount - 1);
                }
            }
            if (ProductSupportsHEOS)
            {
                // The same collapse is applied on its own for HEOS-capable devices, after the
                // grouping adjustment. Both can reduce the count: 8 devices with 2 grouping and 3
                // HEOS devices gives 8 - 1 - 2 = 5.
                int HeosDevices = validDevices.Count(dv => { return dv != null && dv.DeviceCapabilitiesWithPriority != null && dv.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.HEOS); });
                if (HeosDevices > 1)
                {
                    validDevicesCount -= (HeosDevices - 1);
                }
            }

            return validDevicesCount;
        }

        /// <summary>
        /// Method to check whether more devices additon is allowed or not.
        /// </summary>
        /// <returns></returns>
        public static bool IsMoreDeviceAdditionAllowed()
        {
            int validDevicesCount = GetValidDevicesCount();
            // The comparison is strict. With MaxDevicesPerAccount of 15, a count of 14 still
            // allows one more device and a count of 15 does not.
            if (validDevicesCount < Product.MaxDevicesPerAccount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to clear the global state.
        /// </summary>
        public static void ClearGlobalState()
        {
            // After this call, GetValue, SetValue, RemoveValue and every keyed property
            // dereference a null store and throw NullReferenceException until Initialize or
            // SetGlobalState runs again. Field-backed flags and counters are not reset here.
            m_GlobalState = null;
        }

        /// <summary>
        /// Method to get the remote that is active for the current account
        /// </summary>
        /// <returns></returns>
        private static Remote GetFirstActiveRemote()
        {
            //Get the first active remote
            return Account.Remotes.Where(remote => remote.IsActiveRemote).FirstOrDefault();
        }

        /// <summary>
        /// Unlike the private GetFirstActiveRemote, this takes the account as a parameter and
        /// returns null for a null account or a null Remotes list. Otherwise it returns the first
        /// remote flagged IsActiveRemote, or null when none is flagged.
        /// </summary>
        public static Remote GetFirstActiveAccountRemote(Account account)
        {
            if (account == null || account.Remotes == null)
            {
                return null;
            }

            //Get the first active remote
            return account.Remotes.Where(remote => remote.IsActiveRemote).FirstOrDefault();
        }

        /// <summary>
        /// Method to get the value by key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T GetValue<T>(string key)
        {
            // The key is passed through unchanged. A keyed property must use the identical string
            // in its getter and setter, and the keys in this class differ in letter case and
            // leading slash.
            return m_GlobalState.GetState<T>(key);
        }

        /// <summary>
        /// Method to set the value by key
        /// </summary>
        /// <param name="key">Key for the value</param>
        /// <param name="value">Value to set</param>
        public static void SetValue<T>(string key, T value)
        {
            m_GlobalState.SetState(key, value);
        }

        /// <summary>
        /// Method to remove the value
        /// </summary>
        /// <param name="key">Key of value to be removed</param>
        public static void RemoveValue(string key)
        {
            m_GlobalState.RemoveState(key);
        }

        /// <summary>
        /// Method to set the global state.This will be set in the begining of the application.
        /// </summary>
        /// <param name="persistenceInfo"></param>
        public static void Initialize(PersistenceInfo persistenceInfo)
        {
            // The store comes from StateFactory as the GlobalState kind, built with the given
            // persistence info. Anything written to an earlier store is left behind with it.
            m_GlobalState = StateFactory.GetStateInstance(StateType.GlobalState, persistenceInfo);
        }

        #region MachineDevelopmentProperties
        /// <summary>
        /// The list is held by reference. Changing the returned list's contents changes the shared
        /// layout without going through the setter.
        /// </summary>
        public static List<KeyPair> MacKeyboardLayout
        {
            get
            {
                return m_MacKeyboardLayout;
            }
            set
            {
                m_MacKeyboardLayout = value;
            }
        }

        /// <summary>
        /// List of all the devices, for the current account, with their features
        /// </summary>
        public static Dictionary<DeviceId, ObservableCollection<DeviceFeature>> AccountAppDevicesWithFeatures
        {
            // Unlike the field-backed flags, this dictionary lives in the keyed store. It
            // therefore disappears on ClearGlobalState and is swapped out by SetGlobalState or
            // Initialize.
            get { return GetValue<Dictionary<DeviceId, ObservableCollection<DeviceFeature>>>("/martiniweb/devicesWithFeatures"); }
            set { SetValue<Dictionary<DeviceId, ObservableCollection<DeviceFeature>>>("/martiniweb/devicesWithFeatures", value); }
        }
        #endregion MachineDevelopmentProperties

        /// <summary>
        /// Plain static counters. Nothing here resets them, so whoever starts a new migration pass
        /// sets them back.
        /// </summary>
        public static int MemberWebDevices_MigratedActivitiesCount
        {
            get { return memberWebDevices_MigratedActivitiesCount; }
            set { memberWebDevices_MigratedActivitiesCount = value; }
        }

        public static int MemberWebDevices_DiscardedActivitiesCount
        {
            get { return memberWebDevices_DiscardedActivitiesCount; }
            set { memberWebDevices_DiscardedActivitiesCount = value; }
        }

        public static bool IsDefaulRoom
        {
            get { return m_IsDefaulRoom; }
            set { m_IsDefaulRoom = value; }
        }

        /// <summary>
        /// These auto-properties are not kept in the keyed store, so they keep their values across
        /// ClearGlobalState.
        /// </summary>
        public static bool InConnectHubForFWUpdateMode { get; set; }
        public static RemoteInfoConstants.UpgradeFlowMode CurrentUpgradeFlowMode { get; set; }

        public static Remote CurrentRemote
        {
            get
            {
                // The value is resolved in this order. A remote stored under the key always wins.
                // With nothing stored, the first entry of ActiveRemotePairings is used. If there
                // are no pairings, ActiveRemote is returned. Setting null therefore switches back
                // to the fallbacks.
                Remote remote = GetValue<Remote>("/martiniWeb/currentRemote");

                // ActiveRemotePairings builds a fresh query on each access, so this line evaluates
                // the pairing filter up to three times.
                if (ActiveRemotePairings != null && remote == null && ActiveRemotePairings.FirstOrDefault() != null)
                {
                    return ActiveRemotePairings.FirstOrDefault();
                }

                if (remote == null)
                {
                    return ActiveRemote;
                }

                return GetValue<Remote>("/martiniWeb/currentRemote");
            }
            set
            {
                SetValue<Remote>("/martiniWeb/currentRemote", value);
            }
        }

        public static IEnumerable<Remote> ActiveRemotePairings
        {
            get
            {
                // Pairings are only looked up when the active remote exists, has an Id and is in
                // network-mastered mode. In every other case an empty collection is returned, so
                // this getter never returns null.
                if (ActiveRemote != null && ActiveRemote.Id != null && ActiveRemote.Mode == Remote.RemoteMode.REMOTE_MODE_NETWORK_MASTERED)
                {
                    // A remote is a pairing when its HubRemoteId equals the active remote's Id
                    // converted to Int64. Network-mastered and sprite-paired remotes are excluded.
                    // Example: an active Id of 42 selects remotes whose HubRemoteId is 42. The
                    // filter is deferred, so the conversion and the ActiveRemote reads happen
                    // while the caller enumerates.
                    return Account.Remotes.Where(a => a.HubRemoteId != null && ActiveRemote.Id.Value != null && a.HubRemoteId.Value == Convert.ToInt64(ActiveRemote.Id.Value) && a.Mode != Remote.RemoteMode.REMOTE_MODE_NETWORK_MASTERED && a.Mode != Remote.RemoteMode.REMOTE_MODE_SPRITE_PAIRED_REMOTE);

                }
                else
                {
                    return new ObservableCollection<Remote>();
                }
            }
        }

        public static bool IsKeyBoardOnlyAccount
        {
            get
            {
                try
                {
                    // The account counts as keyboard-only when exactly one pairing exists and its
                    // SkinId, as text, equals SKIN_HARMONYKEYBOARD. Any exception thrown while
                    // enumerating the pairings is swallowed, and the property then reports false.
                    if (ActiveRemotePairings != null && ActiveRemotePairings.Count() == 1)
                    {
                        int id = ActiveRemotePairings.FirstOrDefault().SkinId;
                        return id.ToString() == RemoteInfoConstants.SKIN_HARMONYKEYBOARD;
                    }
                }
                catch
                {

                }
                return false;
            }
        }

        public static Remote CurrentRemoteForAccount(Account currentAccount)
        {
            // The first pairing of the given account wins, otherwise the account's own
            // ActiveRemote is returned. currentAccount must not be null, because
            // ActiveRemotePairingsForAccount dereferences it without a check.
            if (ActiveRemotePairingsForAccount(currentAccount) != null && ActiveRemotePairingsForAccount(currentAccount).FirstOrDefault() != null)
            {
                return ActiveRemotePairingsForAccount(currentAccount).FirstOrDefault();
            }
            return currentAccount.ActiveRemote;
        }

        public static IEnumerable<Remote> ActiveRemotePairingsForAccount(Account currentAccount)
        {
            if (currentAccount.ActiveRemote != null && currentAccount.ActiveRemote.Id != null && currentAccount.ActiveRemote.Mode == Remote.RemoteMode.REMOTE_MODE_NETWORK_MASTERED)
            {
                // Unlike ActiveRemotePairings, no mode is excluded here. Any remote whose
                // HubRemoteId matches, including network-mastered or sprite-paired ones, is
                // returned.
                return currentAccount.Remotes.Where(a => a.HubRemoteId != null && currentAccount.ActiveRemote.Id.Value != null && a.HubRemoteId.Value == Convert.ToInt64(currentAccount.ActiveRemote.Id.Value));
            }
            return new ObservableCollection<Remote>();
        }

        public static bool OnlyTouchTypeRemoteAvailable
        {
            get
            {
                // Candidates are remotes linked to the active remote by HubRemoteId, plus any
                // remote flagged IsActiveRemote. Network-mastered, mobile access point and
                // sprite-paired modes are then dropped. ActiveRemote is only dereferenced for
                // remotes that have a HubRemoteId, because the first clause short-circuits.
                IEnumerable<Remote> pairing = Account.Remotes.Where(a => (a.HubRemoteId != null && ActiveRemote.Id.Value != null && a.HubRemoteId.Value == Convert.ToInt64(ActiveRemote.Id.Value)) || a.IsActiveRemote)
                    .Where(a => a.Mode != Remote.RemoteMode.REMOTE_MODE_NETWORK_MASTERED && a.Mode != Remote.RemoteMode.REMOTE_MODE_MOBILE_ACCESS_POINT && a.Mode != Remote.RemoteMode.REMOTE_MODE_SPRITE_PAIRED_REMOTE);

                // The result is true only when at least one candidate exists and every candidate's
                // skin is in TOUCH_BASED_REMOTES. Example: skins {touch, touch} give true, {touch,
                // other} give false, and no candidates give false.
                if (pairing.Count() > 0)
                {
                    if (pairing.Any(r => RemoteInfoConstants.TOUCH_BASED_REMOTES.Contains(r.SkinId.ToString())))
                    {
                        return (!pairing.Any(r => !RemoteInfoConstants.TOUCH_BASED_REMOTES.Contains(r.SkinId.ToString())));
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        public static bool IsUpdatedProductWithOnePairing
        {
            get
            {
                try
                {
                    // The result is true when the product has a non-empty identifier and either
                    // the identifier contains no "." and there is exactly one pairing, or the
                    // product has the SupportsTouchTypePairingScenario capability. Exceptions are
                    // swallowed and yield false.
                    return Product != null && !string.IsNullOrEmpty(Product.ProductIdentifier) && ((!(Product.ProductIdentifier.Contains(".")) && ActiveRemotePairings.Count() == 1) || Product.HasCapability(SupportedCapability.SupportsTouchTypePairingScenario));
                }
                catch
                {
                }
                return false;
            }
        }

        public static bool IsProductSupportsMultiplePairing
        {
            get
            {
                // The result depends only on there being more than one pairing for the current
                // active remote. The product itself is not consulted.
                return ActiveRemotePairings != null && ActiveRemotePairings.Count() > 1 ? true : false;
            }
        }

        public static IEnumerable<Remote> GetRemotePairings(Remote remote)
        {
            if (remote != null && remote.Id != null)
            {
                // This uses the same HubRemoteId match as ActiveRemotePairings but for any remote,
                // with no mode check on either side. A null remote or a remote without an Id
                // yields an empty collection.
                return Account.Remotes.Where(a => a.HubRemoteId != null && remote.Id.Value != null && a.HubRemoteId.Value == Convert.ToInt64(remote.Id.Value));
            }

            return new ObservableCollection<Remote>();
        }

        public static bool IsWrongRemotePlugged(Calbelia.Harmony.Web.Driver.Unit.IUnit unit)
        {
            // The product checks are tried in order and the first that applies decides. In the
            // config-and-reboot case with the HarmonyUltimate configuration, the unit is wrong
            // when its skin differs from the configured surface. Otherwise a hub skin is always
            // wrong, and any other unit is wrong when its skin differs from ActiveRemote's. A null
            // unit in that last case falls through to false.
            if (Product != null && Product.HasCapability(SupportedCapability.SupportsConfigAndReboot))
            {
                if (IsHarmonyUltimateConfiguration)
                {
                    if (GetSurfaceInHarmonyUltimateConfiguration(Account) != null && unit != null)
                    {
                        return ((GetSurfaceInHarmonyUltimateConfiguration(Account).SkinId.ToString()) != unit.Skin);
                    }
                    return false;
                }
                else
                {
                    if (unit != null)
                    {
                        if (unit.Skin == RemoteInfoConstants.SKIN_HARMONYHOMEHUB || unit.Skin == RemoteInfoConstants.SKIN_HARMONYULTIMATEHUB)
                        {
                            return true;
                        }
                        else if (ActiveRemote != null && unit.Skin != null)
                        {
                            return ((ActiveRemote.SkinId.ToString()) != unit.Skin);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else if (CurrentRemoteProduct != null && CurrentRemoteProduct.HasCapability(SupportedCapability.SupportsConfigAndReboot))
            {
                // When only the current remote's product has config-and-reboot, the unit is wrong
                // if it reports a hub skin. It is also wrong if its Guid matches the
                // ComputedProductSerial of any remote already in the account.
                bool isHubSkin = unit != null && (unit.Skin == RemoteInfoConstants.SKIN_HARMONYHOMEHUB || unit.Skin == RemoteInfoConstants.SKIN_HARMONYULTIMATEHUB);
                return isHubSkin || ((unit != null) && (Account.Remotes.Any(r => r.ComputedProductSerial == unit.Guid)));
            }
            else if (Product != null && Product.HasCapability(SupportedCapability.SupportsHubPairing))
            {

                // For hub-pairing products the unit is wrong only when its skin differs from the
                // active remote's and is not one of the two hub skins. Hub units are accepted
                // here, unlike in the branches above.
                if ((unit != null) && (ActiveRemote != null && unit.Skin != null))
                {
                    if (ActiveRemote.SkinId.ToString() != unit.Skin && unit.Skin != RemoteInfoConstants.SKIN_HARMONYHOMEHUB && unit.Skin != RemoteInfoConstants.SKIN_HARMONYULTIMATEHUB)
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }
            // A product with none of the three capabilities never reports a wrong remote.
            return false;
        }

        public static bool IsHCPairingDevice(Device device)
        {
            // Groups four manufacturer checks. A null device or a null Manufacturer gives false
            // before any of them runs.
            return device != null && device.Manufacturer != null && (IsHueDevice(device) || IsLifxDevice(device) || IsHunterDouglasDevice(device) || IsWeMoDevice(device));
        }

        public static bool IsHCOpenAuthDevice(Device device)
        {
            bool isHCOpenAuth = false;
            if (device != null && device.Manufacturer != null)
            {
                // Ten manufacturer checks are combined. The device counts when any one of them
                // matches.
                isHCOpenAuth = IsNestDevice(device) || IsHoneyWellDevice(device) || IsSmartThingsDevice(device) || IsPEQDevice(device) || IsRheemDevice(device) || IsAugustDevice(device) || IsInsteonDevice(device) || IsQiviconDevice(device) || IsEcobeeDevice(device) || IsLutronDevice(device);
            }
            return isHCOpenAuth;
        }

        public static bool IsPEQDevice(Device device)
        {
            bool isPEQ = false;
            if (device != null && device.Manufacturer != null)
            {
                // Most manufacturer checks follow this pattern. The manufacturer is lowercased and
                // its spaces removed before an exact comparison, so "P E Q" matches, and the
                // device type must also be HC_Lighting.
                isPEQ = device.Manufacturer.ToLower().Replace(" ", "").Equals("peq") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isPEQ;
        }

        public static bool IsRheemDevice(Device device)
        {
            bool isRheem = false;
            if (device != null && device.Manufacturer != null)
            {
                isRheem = device.Manufacturer.ToLower().Replace(" ", "").Equals("rheem") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isRheem;
        }

        public static bool IsAugustDevice(Device device)
        {
            bool isAugust = false;
            if (device != null && device.Manufacturer != null)
            {
                isAugust = device.Manufacturer.ToLower().Replace(" ", "").Equals("august") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isAugust;
        }

        public static bool IsInsteonDevice(Device device)
        {
            bool isInsteon = false;
            if (device != null && device.Manufacturer != null)
            {
                isInsteon = device.Manufacturer.ToLower().Replace(" ", "").Equals("insteon") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isInsteon;
        }

        public static bool IsQiviconDevice(Device device)
        {
            bool isQivicon = false;
            if (device != null && device.Manufacturer != null)
            {
                // This one is a substring test with no space removal and no device-type check.
                // ModelNumber is only examined when the manufacturer did not already match.
                isQivicon = device.Manufacturer.ToLower().Contains("qivicon");
            }
            if (device != null && device.ModelNumber != null && !isQivicon)
            {
                isQivicon = device.ModelNumber.ToLower().Contains("qivicon");
            }
            return isQivicon;
        }

        public static bool IsEcobeeDevice(Device device)
        {
            bool isEcobee = false;
            if (device != null && device.Manufacturer != null)
            {
                // Unlike most checks, this matches any device type once the manufacturer matches.
                isEcobee = device.Manufacturer.ToLower().Replace(" ", "").Equals("ecobee");
            }
            return isEcobee;
        }

        public static bool IsLutronDevice(Device device)
        {
            bool isLutron = false;
            // ModelNumber must be non-null for a match even though only Manufacturer and
            // DeviceType are compared. A device without a model number therefore gives false.
            if (device != null && device.Manufacturer != null && device.ModelNumber != null)
            {
                isLutron = device.Manufacturer.ToLower().Replace(" ", "").Equals("lutron") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isLutron;
        }


        public static bool IsLifxDevice(Device device)
        {
            bool isLifx = false;
            if (device != null && device.Manufacturer != null)
            {
                // This follows the same pattern: the manufacturer is lowercased with spaces
                // removed, and the device type must be HC_Lighting.
                isLifx = device.Manufacturer.ToLower().Replace(" ", "").Equals("lifx") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isLifx;
        }

        public static bool IsWeMoDevice(Device device)
        {
            bool isWeMo = false;
            if (device != null && device.Manufacturer != null)
            {
                // The manufacturer literal compared here is the one in the code, not the method
                // name, and HC_Lighting is required as usual.
                isWeMo = device.Manufacturer.ToLower().Replace(" ", "").Equals("belkin") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isWeMo;
        }


        public static bool IsHueDevice(Device device)
        {
            bool isHue = false;
            if (device != null && device.Manufacturer != null && device.ModelNumber != null)
            {
                // The model must equal its literal exactly after lowercasing, with spaces kept. No
                // device-type check is applied.
                isHue = device.Manufacturer.ToLower().Replace(" ", "").Equals("philips") && device.ModelNumber.ToLower().Equals("hue");
            }
            return isHue;
        }

        public static bool IsHunterDouglasDevice(Device device)
        {
            bool isHunterDouglas = false;
            if (device != null && device.Manufacturer != null && device.ModelNumber != null)
            {
                // Spaces are also removed from the model before comparing, so "PowerView Hub"
                // becomes "powerviewhub". All three conditions, manufacturer, model and
                // HC_Lighting type, must hold.
                isHunterDouglas = device.Manufacturer.ToLower().Replace(" ", "").Equals("hunterdouglas") && device.ModelNumber.Replace(" ", "").ToLower().Equals("powerviewhub") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isHunterDouglas;
        }

        public static bool IsNestDevice(Device device)
        {
            bool isNest = false;
            if (device != null && device.Manufacturer != null)
            {
                // Two device types are accepted here: HC_Lighting and HC_TemperatureSensor.
                isNest = device.Manufacturer.ToLower().Replace(" ", "").Equals("nest") && (device.DeviceType == DeviceType.HC_Lighting || device.DeviceType == DeviceType.HC_TemperatureSensor);
            }
            return isNest;
        }

        public static bool IsHoneyWellDevice(Device device)
        {
            bool isHoneyWell = false;
            if (device != null && device.Manufacturer != null)
            {
                isHoneyWell = device.Manufacturer.ToLower().Replace(" ", "").Equals("honeywell") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isHoneyWell;
        }

        public static bool IsSmartThingsDevice(Device device)
        {
            bool isSmartThings = false;
            if (device != null && device.Manufacturer != null)
            {
                isSmartThings = device.Manufacturer.ToLower().Replace(" ", "").Equals("smartthings") && device.DeviceType == DeviceType.HC_Lighting;
            }
            return isSmartThings;
        }

        public static bool IsFireTV(Device device)
        {
            bool isFireTV = false;
            if (device != null && device.Manufacturer != null && device.ModelNumber != null)
            {
                // Neither string has its spaces removed. The model test is a substring match on a
                // literal that contains a space, and any device type qualifies.
                isFireTV = device.Manufacturer.ToLower().Equals("amazon") && device.ModelNumber.ToLower().Contains("fire tv");
            }
            return isFireTV;
        }

        public static bool IsMultiZoneDevice(Device device)
        {
            // A null device counts as multi-zone. A device whose capabilities list is null does
            // not. Otherwise the device must have the ZonePromotion capability.
            if (device == null) // With out device coming back from pwe all zone are visible. 
            {
                return true;
            }
            if (device.DeviceCapabilitiesWithPriority != null)
            {
                return device.DeviceCapabilitiesWithPriority.Any(p => p.DeviceCapability == DeviceCapabilityType.ZonePromotion);
            }
            return false;
        }

        public static ZoneMode ZoneMode
        {
            get
            {
                // This key has no leading slash, unlike the other keys in this class, and it must
                // stay identical in the getter and setter.
                return GetValue<ZoneMode>("martiniWeb/ZonesFlowMode");
            }
            set
            {
                SetValue<ZoneMode>("martiniWeb/ZonesFlowMode", value);
            }
        }

        public static bool IsMacSpecificUserVersion
        {
            get
            {
                bool result = false;
                // Only Mac OS user agents are parsed. The version is the text between the last
                // "Version/" and the first "Safari". Example: "... Version/7.0 Safari/537" gives
                // preIndex just after the slash, a substring of "7.0 ", and a trimmed value of
                // "7.0", so the result is true.
                string userAgent = HtmlPage.BrowserInformation.UserAgent;
                if (OSInfo.OSName == "Mac OS" && userAgent != null)
                {
                    try
                    {
                        string versionString = "Version/";
                        int pFrom = userAgent.LastIndexOf(versionString.Trim(), StringComparison.OrdinalIgnoreCase);
                        int pTo = userAgent.IndexOf("Safari", StringComparison.OrdinalIgnoreCase);
                        int versionLength = versionString.Length;
                        int preIndex = pFrom + versionLength;
                        string version = userAgent.Substring(preIndex, pTo - preIndex).Trim();

                        if (version.Contains("6.1") || version.Contains("7.0"))
                        {
                            result = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // If parsing throws, for example when Substring gets a negative length,
                        // the answer falls back to searching the user agent for the literal
                        // version-and-Safari substrings.
                        return (OSInfo.OSName == "Mac OS" && userAgent != null ? userAgent.IndexOf("7.0.1 Safari") > 0 || userAgent.IndexOf("7.0 Safari") > 0 || userAgent.IndexOf("6.1 Safari") > 0 : false);
                    }
                }
                return result;
            }
        }

        public static bool CosmoUpgradedProduct
        {
            get
            {
                // The result is true only when the product's identifier differs from its original
                // and CosmoProductIdentifier appears in the current identifier but not in the
                // original one. A missing Product or a missing original identifier gives false.
                if (Product == null || (Product.OriginalProductIdentifier == null) || Product.ProductIdentifier.Equals(Product.OriginalProductIdentifier))
                {
                    return false;
                }
                else if (!Product.OriginalProductIdentifier.Contains(CosmoProductIdentifier) && Product.ProductIdentifier.Contains(CosmoProductIdentifier))
                {
                    return true;
                }

                return false;
            }
        }

        public static bool KeyboardUpgradedProduct
        {
            get
            {
                // This applies the same rule as CosmoUpgradedProduct, using
                // KeyboardProductIdentifier instead.
                if (Product == null || (Product.OriginalProductIdentifier == null) || Product.ProductIdentifier.Equals(Product.OriginalProductIdentifier))
                {
                    return false;
                }
                else if (!Product.OriginalProductIdentifier.Contains(KeyboardProductIdentifier) && Product.ProductIdentifier.Contains(KeyboardProductIdentifier))
                {
                    return true;
                }

                return false;
            }
        }

        public static bool IgnoreCosmoPairing
        {
            get
            {
                // Two things must both hold: the product has the IgnoreCosmoPairingCap capability,
                // and its identifier equals one of the three skin constants. Having the capability
                // alone is not enough.
                if (Product == null || (Product != null && !Product.HasCapability(SupportedCapability.IgnoreCosmoPairingCap)))
                {
                    return false;
                }
                string productIdentifier = Product.ProductIdentifier;
                if (productIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDSMARTCONTROL || productIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATEANDSMARTCONTROL || productIdentifier == RemoteInfoConstants.SKIN_HARMONYULTIMATE)
                {
                    return true;
                }
                return false;
            }
        }

        public static bool IsNewUserWithTouchTypePairing
        {
            // Three conditions must all hold: the field flag is set, a store exists, and the
            // stored "/martiniWeb/isGuided" value is true. With the store cleared this returns
            // false instead of throwing. The setter only changes the field and never writes the
            // key.
            get { return _IsNewUserWithTouchTypePairing && m_GlobalState != null && m_GlobalState.GetState<bool>("/martiniWeb/isGuided"); }
            set { _IsNewUserWithTouchTypePairing = value; }
        }

        public static string MasterProductId
        {
            get
            {
                // MasterProductId and MasterUnitId are plain static fields, not held in the keyed
                // store.
                return m_MasterProductId;
            }
            set
            {
                m_MasterProductId = value;
            }
        }

        public static string MasterUnitId
        {
            get
            {
                return m_MasterUnitId;
            }
            set
            {
                m_MasterUnitId = value;
            }
        }

        /// <summary>
        /// Checks if the device is video streaming device.
        /// </summary>
        /// <param name="device">Returns if device is streaming device.</param>
        /// <returns></returns>
        public static bool IsStreamingDevice(Device device)
        {
            // Unlike the manufacturer checks, this dereferences device without a null check, so
            // device must not be null. Only the three listed device types count as streaming.
            return device.DeviceType == DeviceType.TV_Stb || device.DeviceType == DeviceType.Computer_Upnp || device.DeviceType == DeviceType.Sonos;
        }

        #endregion Methods
    }
}
