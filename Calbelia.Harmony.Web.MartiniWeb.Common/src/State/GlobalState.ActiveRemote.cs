/*
 * Exposes session-wide state for the active remote, its account and its product through static
 * properties and helpers. Most values are kept as keyed entries in m_GlobalState under
 * "/martiniWeb/..." paths, and a few simple flags use backing fields. Product fills itself lazily
 * from AccountProducts by account id, and CurrentRemoteProduct, HasMaxDevices,
 * IsActiveRemoteFamily and ActiveRemoteModel all build on it. ActiveRemote comes from the
 * account's remotes and feeds the surface lookups, the remote-mode checks and
 * ActiveRemoteStateInfo. Other helpers classify devices by transport flags or capabilities, and
 * storing an automation config triggers GetHCDevicesAndGroups(true).
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Windows.Controls;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using static Calbelia.Harmony.Web.Data.Web.RemoteInfoConstants;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State {
	public static partial class GlobalState {
        /// <summary>
        /// Walks the vendor predicates in a fixed order, each paired with its SupportedCapability,
        /// and returns false (not blocked) at the first vendor match whose capability is supported.
        /// A vendor match whose capability is not supported does not stop the walk; it falls
        /// through to the later branches and the final check. ignoreManualSetup is passed unchanged
        /// to every capability check.
        /// </summary>
        public static bool IsBlockedHomeControlDevice(Device device, bool ignoreManualSetup = false) {
            if (IsNestDevice(device) && IsHCCapabilitySupported(SupportedCapability.Nest, ignoreManualSetup)) {
                return false;
            } else if (IsSmartThingsDevice(device) && IsHCCapabilitySupported(SupportedCapability.SmartThings, ignoreManualSetup)) {
                return false;
            } else if (IsHoneyWellDevice(device) && IsHCCapabilitySupported(SupportedCapability.HoneyWell, ignoreManualSetup)) {
                return false;
            } else if (IsLutronDevice(device) && IsHCCapabilitySupported(SupportedCapability.Lutron, ignoreManualSetup)) {
                return false;
            } else if (IsLifxDevice(device) && IsHCCapabilitySupported(SupportedCapability.Lifx, ignoreManualSetup)) {
                return false;
            } else if (IsWeMoDevice(device) && IsHCCapabilitySupported(SupportedCapability.WeMo, ignoreManualSetup)) {
                return false;
            } else if (IsPEQDevice(device) && IsHCCapabilitySupported(SupportedCapability.PEQ, ignoreManualSetup)) {
                return false;
            } else if (IsRheemDevice(device) && IsHCCapabilitySupported(SupportedCapability.Rheem, ignoreManualSetup)) {
                return false;
            } else if (IsInsteonDevice(device) && IsHCCapabilitySupported(SupportedCapability.Insteon, ignoreManualSetup)) {
                return false;
            } else if (IsAugustDevice(device) && IsHCCapabilitySupported(SupportedCapability.August, ignoreManualSetup)) {
                return false;
            }
            else if (IsQiviconDevice(device) && IsHCCapabilitySupported(SupportedCapability.Qivicon, ignoreManualSetup))
            {
                return false;
            }
            else if (IsEcobeeDevice(device) && IsHCCapabilitySupported(SupportedCapability.Ecobee, ignoreManualSetup))
            {
                return false;
            }
            else if (IsHueDevice(device) && IsHCCapabilitySupported(SupportedCapability.HUE, ignoreManualSetup))
            {
                return false;
            } else if (IsHunterDouglasDevice(device) && IsHCCapabilitySupported(SupportedCapability.HunterDouglas, ignoreManualSetup))
            {
                return false;
            }

            // Fallback for everything not cleared above: blocked only when the device is an
            // open-auth, pairing or home-automation device. For example, a matching vendor device
            // without capability support that is also an open-auth device returns true, while a
            // device matching no predicate returns false.
            return IsHCOpenAuthDevice(device) || IsHCPairingDevice(device) || IsHomeAutomationDevice(device);
        }

        public static bool IsExistingProductwithKBPairing {
            get {
                // The null checks guard the Equals calls; only the four listed skin constants
                // count as keyboard-paired products.
                return Product != null &&
                        Product.ProductIdentifier != null &&
                        (Product.ProductIdentifier.Equals(RemoteInfoConstants.SKIN_HARMONYKEYBOARDANDSMARTCONTROL) || Product.ProductIdentifier.Equals(RemoteInfoConstants.SKIN_HARMONYKEYBOARDANDULTIMATEHUB) || Product.ProductIdentifier.Equals(RemoteInfoConstants.SKIN_HARMONYULTIMATEANDKEYBOARD) || Product.ProductIdentifier.Equals(RemoteInfoConstants.SKIN_HARMONYULTIMATEONEANDHUBANDKEYBOARD));
            }
        }

        public static Product CurrentRemoteProduct {
            get {
                // The stored currentRemoteProduct is consulted only when multiple pairing is
                // supported, the product was updated with one pairing, or the upgrade flow is one
                // of the four listed modes. Otherwise, or when nothing is stored, the getter falls
                // back to Product, so a value written through the setter can be invisible in other
                // modes.
                if (IsProductSupportsMultiplePairing || IsUpdatedProductWithOnePairing || CurrentUpgradeFlowMode == UpgradeFlowMode.Regular || CurrentUpgradeFlowMode == UpgradeFlowMode.RxAssistedReset || CurrentUpgradeFlowMode == UpgradeFlowMode.FreeDevice || CurrentUpgradeFlowMode == UpgradeFlowMode.BuyFullPriceDevice) {
                    if (m_GlobalState.GetState<Product>("/martiniWeb/currentRemoteProduct") != null) {
                        return m_GlobalState.GetState<Product>("/martiniWeb/currentRemoteProduct");
                    }
                }

                return Product;
            }

            set {
                // Writes only the current-remote slot; Product and its "/martiniWeb/product" entry
                // are left unchanged.
                m_GlobalState.SetState("/martiniWeb/currentRemoteProduct", value);
            }
        }

        public static ObservableCollection<Account> MigratableAccounts {
            get {
                return m_MigratableAccounts;
            }
            set {
                m_MigratableAccounts = value;
            }
        }

        public static Account DisplayAccountInfo {
            get {
                return m_DisplayAccountInfo;
            }
            set {
                m_DisplayAccountInfo = value;
            }
		}

        public static bool IsNavigationToDevicePageSet {
            get {
                return m_IsNavigationToDevicePageSet;
            }
            set {
                m_IsNavigationToDevicePageSet = value;
            }
        }

        public static bool AssistMigrationType {
            get {
                return m_AssistMigrationType;
            }
            set {
                m_AssistMigrationType = value;
            }
        }

        public static Product Product {
            get {
                // Lazy fill: when no product is stored and both AccountProducts and Account exist,
                // the entry for the account id is cached. Later reads return that cached product
                // even if Account changes, until the setter replaces it. Setting null re-enables
                // the fill on the next read. The dictionary indexer throws KeyNotFoundException if
                // the id is absent.
                if (m_GlobalState.GetState<Product>("/martiniWeb/product") == null &&
                    AccountProducts != null && Account != null) {
                    m_GlobalState.SetState("/martiniWeb/product", AccountProducts[Convert.ToInt64(Account.Id.Value)]);
                }
                return m_GlobalState.GetState<Product>("/martiniWeb/product");
            }
            set {
                m_GlobalState.SetState("/martiniWeb/product", value);
            }
        }

        public static bool IsWhiteProduct(string productIdentifier) {
            // Plain comparison against two fixed identifiers; null gives false.
            return productIdentifier != null && (productIdentifier == "106.108" || productIdentifier == "106.109");
        }
		
        public static Dictionary<long, Product> AccountProducts {
            get {
                return m_GlobalState.GetState<Dictionary<long, Product>>("/martiniWeb/accountProducts");
            }
            set {
                m_GlobalState.SetState("/martiniWeb/accountProducts", value);
            }
        }

        public static AutomationConfigData CurrentAutomationConfigData {
            get {
                // On every read, a stored config's account_uri is overwritten with the current
                // Account URI, so the returned object always carries the present account. This
                // requires Account to be non-null whenever a config with AutomationConfig exists.
                if (m_GlobalState.GetState<AutomationConfigData>("/martiniWeb/automationConfig") != null && 
                    m_GlobalState.GetState<AutomationConfigData>("/martiniWeb/automationConfig").AutomationConfig != null) {
                    m_GlobalState.GetState<AutomationConfigData>("/martiniWeb/automationConfig").AutomationConfig.account_uri = Account.AccountUri.ToString();
                }
                // When nothing is stored, an empty AutomationConfigData is created and stored, and
                // the stored entry is returned instead of null.
                if (m_GlobalState.GetState<AutomationConfigData>("/martiniWeb/automationConfig") == null) {
                    m_GlobalState.SetState("/martiniWeb/automationConfig", new AutomationConfigData());
                }
                return m_GlobalState.GetState<AutomationConfigData>("/martiniWeb/automationConfig");
            }
            set {
                m_GlobalState.SetState("/martiniWeb/automationConfig", value);
                // Storing a new config immediately refreshes home-control devices and groups so
                // they match it.
                GetHCDevicesAndGroups(true);
            }
        }

        public static void UpdateCurrentAutomationConfig (AutomationConfig automationConfig) {
            // Goes through the getter, so a missing container is created first and account_uri is
            // stamped before the config is replaced. The refresh then follows, as in the setter.
            CurrentAutomationConfigData.AutomationConfig = automationConfig;
            GetHCDevicesAndGroups(true);
        }

        public static List<long> DevicesFixedInActiveSession { 
            get {
                // Creates and stores an empty list on first access and returns that same instance,
                // so items callers add to it persist in the state store.
                List<long> lst = m_GlobalState.GetState<List<long>>("/martiniWeb/devicesFixedInActiveSession");
                if (lst == null) {
                    lst = new List<long>();
                    m_GlobalState.SetState("/martiniWeb/devicesFixedInActiveSession", lst);
                    return lst;
                }
                return lst;
            }
        }	
		
		public static bool HasMaxDevices {
			get {
				// True when a product exists and the entertainment device count has reached
				// MaxDevicesPerAccount. For example, with a maximum of 8, a count of 8 gives true
				// and 7 gives false; a null Product gives false.
				return Product == null ? false : EntertainmentDevices.Count < Product.MaxDevicesPerAccount ? false : true;
			}
		}

        public static Remote ActiveRemote {
            get {
                // Null unless the account has at least one remote; the choice among remotes is
                // left to GetFirstActiveRemote.
                if (Account != null && Account.Remotes != null && Account.Remotes.Count > 0) {
                    return GetFirstActiveRemote();
                }
                return null;
            }
        }

        public static RemoteStateInfo ActiveRemoteStateInfo {
            get {
                try {
                    // Looks up the active remote's Id in the stored RemotesStateInfo. If any step
                    // throws, such as no active remote, no stored map or no entry for the id, the
                    // getter falls through to a new RemoteStateInfo, so callers always receive an
                    // object.
                    return GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo")[ActiveRemote.Id];
                }
                catch { }

                return new RemoteStateInfo();
            }
        }

        /// <summary>
        /// Suffix used when building image names: "_Pro" for a pro SKU, empty for other remotes or
        /// null.
        /// </summary>
        public static string ProImageString(Remote remote)
        {
            if (remote != null && remote.IsProSKU)
            {
                return "_Pro";
            }

            return string.Empty;
        }

        public static string ActiveRemoteIPAddress {
            get {
                // Never returns null; an unset address reads as an empty string.
                return m_ActiveRemoteIPAddress ?? string.Empty;
            }
            set {
                m_ActiveRemoteIPAddress = value;
            }
        }

        public static bool IsFakeAddHubFlow {
            get {
                return m_IsFakeAddHubFlow;
            }
            set {
                m_IsFakeAddHubFlow = value;
            }
        }

        public static SurfaceId ActiveSurfaceId {
            get {
                // A single surface is returned directly. With several surfaces, the getter
                // collects the account remotes hosted by the active remote (HubRemoteId equal to
                // its id) and picks the one whose SkinId matches CurrentRemote.GlobalRemoteSkinId.
                if (ActiveRemote != null && ActiveRemote.Surfaces != null && ActiveRemote.Surfaces.Count == 1) {
                    return ActiveRemote.Surfaces.FirstOrDefault().Id;
                }
               else {
                    var activeRemoteAssociatedRemoteSurfaces = Account.Remotes.Where(r => r.HubRemoteId == Convert.ToInt64(ActiveRemote.Id.Value)).ToList();
                    var matchingRemote = activeRemoteAssociatedRemoteSurfaces.Where(p => p.SkinId == CurrentRemote.GlobalRemoteSkinId).FirstOrDefault();

                    // pull a remote skin that matches the RF Channel
                    if (ActiveRemote.Surfaces.Where(s => s.RfSurfaceId == Convert.ToInt64(matchingRemote.RFID)).FirstOrDefault() != null) //just matching rf channel
                    {
                        return ActiveRemote.Surfaces.Where(s => s.RfSurfaceId == Convert.ToInt64(matchingRemote.RFID)).FirstOrDefault().Id;
                    }
                    else if (ActiveRemote.Surfaces.Where(s => s.EquadId == Convert.ToInt64(matchingRemote.RFEquadID)).FirstOrDefault() != null) {//just matching eqaud Id if match fails
                        return ActiveRemote.Surfaces.Where(s => s.EquadId == Convert.ToInt64(matchingRemote.RFEquadID)).FirstOrDefault().Id;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Same selection as ActiveSurfaceId, but for a given account and matching by RF surface id
        /// only, with no equad fallback. A surfaceSkinId of 0 means "use the account's current
        /// remote skin", so a caller passing 0 gets
        /// CurrentRemoteForAccount(currentAccount).GlobalRemoteSkinId.
        /// </summary>
        public static SurfaceId ActiveSurfaceIdForAccount(Account currentAccount, int surfaceSkinId = 0) {
            if (currentAccount.ActiveRemote != null && currentAccount.ActiveRemote.Surfaces != null && currentAccount.ActiveRemote.Surfaces.Count == 1) {
                return currentAccount.ActiveRemote.Surfaces.FirstOrDefault().Id;
            }
            else {
                if (surfaceSkinId == 0) {
                    surfaceSkinId = CurrentRemoteForAccount(currentAccount).GlobalRemoteSkinId;
                }
                var activeRemoteAssociatedRemoteSurfaces = currentAccount.Remotes.Where(r => r.HubRemoteId == Convert.ToInt64(currentAccount.ActiveRemote.Id.Value)).ToList();
                var matchingSurface = activeRemoteAssociatedRemoteSurfaces.Where(p => p.SkinId == surfaceSkinId).FirstOrDefault();

                // pull a remote skin that matches the RF Channel
                return currentAccount.ActiveRemote.Surfaces.Where(s => s.RfSurfaceId == Convert.ToInt64(matchingSurface.RFID)).FirstOrDefault().Id;
            }
        }

        public static bool IsHarmonyUltimateConfiguration {
            get {
                // Requires a product with a non-empty identifier and the ultimate capability, plus
                // an active remote whose Mode is 3.
                return Product != null && !string.IsNullOrEmpty(Product.ProductIdentifier) && ActiveRemote != null && (Product.HasCapability(SupportedCapability.IsHarmonyUltimateCapable) && ActiveRemote.Mode == 3);
            }
        }

        public static bool IsHarmonyUltimateConfigurationAccount(Account acc) {
            // True when the account has an original identifier, an active remote in mode 3, and at
            // least one remote hosted by that active remote whose RFEquadID string equals "16417".
            // Remotes with no hub id or an empty RFEquadID never count.
            return acc != null && !string.IsNullOrEmpty(acc.OriginalProductIdentifier) && acc.ActiveRemote != null && (acc.Remotes.Count(r => { if (r.HubRemoteId != null && r.HubRemoteId == Convert.ToInt64(acc.ActiveRemote.Id.Value)) { if (!string.IsNullOrEmpty(r.RFEquadID)) { return r.RFEquadID.Equals(16417.ToString()); } else { return false; } } return false; }) > 0 && acc.ActiveRemote.Mode == 3);
        }

        public static bool IsHarmonyProAccount(Account account) {
            // Compares the account's OriginalProductIdentifier with three fixed values; the
            // account must not be null.
            return (account.OriginalProductIdentifier == "115.116" || account.OriginalProductIdentifier == "115" || account.OriginalProductIdentifier == "116");
        }

        public static bool HasBluetoothAvrcpSupport(Device device) {
            // The transport value is round-tripped through its string into TransportType, parsed
            // case-insensitively, so its flags can be tested. Enum.Parse throws if the string
            // names no TransportType value.
            var transportType = (TransportType)Enum.Parse(typeof(TransportType), device.Transport.ToString(), true);
            // An HID or BLE flag alone is enough; the chip flag counts only for the three specific
            // device kinds checked here.
            if (transportType.HasFlag(TransportType.BluetoothHid) || transportType.HasFlag(TransportType.BluetoothBLE) || (transportType.HasFlag(TransportType.BluetoothChip) && (IsFireTV(device) || IsSonyPS4(device) || IsNexusPlayer(device)) )) {
                return true;
            }
            return false;
        }

        public static bool HasInfraredSupport(Device device) {
            var transportType = (TransportType)Enum.Parse(typeof(TransportType), device.Transport.ToString(), true);
            return transportType.HasFlag(TransportType.Infrared);
        }

        public static bool HasIPCapability(Device device) {
            var transportType = (TransportType)Enum.Parse(typeof(TransportType), device.Transport.ToString(), true);
            if (transportType.HasFlag(TransportType.IP)) {
                return true;
            }
            return false;
        }

        public static bool HasDeviceCapability(Device device, DeviceCapabilityType deviceCapability) {
            // A null device or a missing capability list reads as "no capability" rather than
            // throwing.
            if (device == null || device.DeviceCapabilitiesWithPriority == null) return false;
            return device.DeviceCapabilitiesWithPriority.Any(c => c.DeviceCapability == deviceCapability);
        }

        public static Remote GetSurfaceInHarmonyUltimateConfiguration(Account account) {
            // Returns the first remote in extender mode whose skin id is in TOUCH_BASED_REMOTES
            // and which is hosted by the account's active remote, or null if none is.
            // account.ActiveRemote must be set, since its Id is read for every extender candidate.
            return account.Remotes.FirstOrDefault(r =>
            {
                if (r.Mode == (int)Mode.RemoteExtender)
                {
                    if (TOUCH_BASED_REMOTES.Contains(r.SkinId.ToString()))
                    {
                        if (r.HubRemoteId != null && r.HubRemoteId == Convert.ToInt64(account.ActiveRemote.Id.Value))
                        {
                            return true;
                        }
                    }
                }

                return false;
            });
        }

        public static bool IsHarmonyExtenderConfiguration {
            get {
                // Here an extender configuration means the active remote is in IR mode; false with
                // no active remote.
                return ActiveRemote != null && ActiveRemote.Mode == (int)Mode.IRRemote;
            }
        }

        public static bool IsIRRemote {
            get {
                // True for IR or RF mode, so RF remotes also count; false when there is no active
                // remote.
                var isIRRemote = false;
                if (ActiveRemote != null)
                {
                    if (ActiveRemote.Mode == (int)Mode.IRRemote || ActiveRemote.Mode == (int)Mode.RFRemote)
                    {
                        isIRRemote = true;
                    }
                }

                return isIRRemote;
            }
        }

        public static Dictionary<long, bool> AccountsWithFWUpgrade {
            get {
                // Created lazily, so the getter never returns null unless null is assigned through
                // the setter.
                if (_accountsWithFWUpgrade == null) {
                    _accountsWithFWUpgrade = new Dictionary<long, bool>();
                }
                return _accountsWithFWUpgrade;
            }
            set {
                _accountsWithFWUpgrade = value;
            }
        }

        /// <summary>
        /// Read-only views of boolean flags in the state store; each reflects whatever
        /// GetValue&lt;bool&gt; yields for its key.
        /// </summary>
        public static bool IsTouchOrUltimateOneUpgradeFlow => GetValue<bool>("martiniWeb/IsTouchOrUltimateOneUpgradeFlow");

        public static bool IsUpgradedRemoveHubFlow => GetValue<bool>("martiniWeb/IsUpgradedRemoveHubFlow");

        public static bool IsUpgradedRemoveSmartControlRemoteFlow => GetValue<bool>("martiniWeb/IsUpgradedRemoveSmartControlRemoteFlow");

        public static bool IsUpgradedRemoveRemoteFlow => GetValue<bool>("martiniWeb/IsUpgradedRemoveRemoteFlow");

        /// <summary>
        /// Checks the product's own identifier first and then each positive pairing key as an
        /// identifier. If the product has pairings and none match, the result is false without
        /// consulting the account. Only a null Product or null Pairings leads to the account's
        /// original identifier. Any exception yields false.
        /// </summary>
        public static bool IsActiveRemoteFamily(ProductFamily expectedProductFamily) {
            try {
                if (Product != null) {
                    if (ProductIdentifierToProductFamily(Product.ProductIdentifier) == expectedProductFamily) {
                        return true;
                    } else if (Product.Pairings != null) {
                        foreach (var pairing in Product.Pairings) {
                            if (pairing.Key > 0) {
                                if (ProductIdentifierToProductFamily(pairing.Key.ToString()) == expectedProductFamily) {
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                }
                return (ProductIdentifierToProductFamily(Account.OriginalProductIdentifier) == expectedProductFamily);
            } catch { }

            return false;
        }        

        public static ProductFamily ProductIdentifierToProductFamily(string productIdentifier) {
            // RecommendedProduct wins when its identifier matches; otherwise the first matching
            // entry in the stored product catalogue supplies the family string.
            var productFamily = string.Empty;
            if(RecommendedProduct != null && RecommendedProduct.ProductIdentifier == productIdentifier) {
                productFamily = RecommendedProduct.ProductFamily;
            } else if (GetValue<ObservableCollection<HarmonyProduct>>("/martiniWeb/harmonyproducts") != null) {
                var harmonyProducts = GetValue<ObservableCollection<HarmonyProduct>>("/martiniWeb/harmonyproducts");
                if (harmonyProducts != null && harmonyProducts.Any(p => p.ProductIdentifier == productIdentifier)) {
                    productFamily = harmonyProducts.FirstOrDefault(p => p.ProductIdentifier == productIdentifier).ProductFamily;
                }
            }

            // The family string must exactly name a ProductFamily member, since IsDefined is
            // case-sensitive. An unknown identifier leaves the string empty, so the result is
            // DEFAULT.
            if (!string.IsNullOrEmpty(productFamily) && Enum.IsDefined(typeof(ProductFamily), productFamily)) {
                return (ProductFamily)Enum.Parse(typeof(ProductFamily), productFamily, false);
            }
            return ProductFamily.DEFAULT;
        }

        public static string ActiveRemoteModel {
            get {
                // Empty when there is no product. Otherwise the "Harmony " prefix is removed, two
                // joined names get hyphenated forms, and the remaining spaces become hyphens, so
                // "Harmony Ab Cd" ends as "Ab-Cd".
                string remoteModel = string.Empty;
                if (Product != null) {
                    remoteModel = Product.HarmonyModelName;
                    if (remoteModel.StartsWith("Harmony ")) {
                        remoteModel = remoteModel.Replace("Harmony ", string.Empty);
                    }
                    switch (remoteModel) {
                        case "HarmonyOne":
                            remoteModel = "Harmony-One";
                            break;
                        case "HarmonyLink":
                            remoteModel = "Harmony-Link";
                            break;
                        default:
                            break;
                    }
                    remoteModel = remoteModel.Replace(" ", "-");
                }
                return remoteModel;
            }
        }

        public static Product GetAccountProduct(Account account) {
            Product accountProduct = null;
            // Looks up the account's product by id. When it is found and the account has an active
            // remote, the account's OriginalProductIdentifier is copied onto it and
            // RecommendedProductIdentifier is set as a side effect.
            if(AccountProducts != null && AccountProducts.ContainsKey(Convert.ToInt64(account.Id.Value))) {
                accountProduct = AccountProducts[Convert.ToInt64(account.Id.Value)];
                if(accountProduct != null && account != null && account.ActiveRemote != null) {
                    accountProduct.OriginalProductIdentifier = account.OriginalProductIdentifier;
                    RecommendedProductIdentifier = accountProduct.ProductIdentifier;
                }
            }
            // A missing or null entry falls back to RecommendedProduct.
            accountProduct = accountProduct ?? RecommendedProduct;
            return accountProduct;
        }

        public static string GetRemoteName(Account account) {
            Product accProduct = GetAccountProduct(account);
            string accDisplayName = accProduct != null ? accProduct.DisplayName : string.Empty;
            // Adds the display index in parentheses when it is positive: name "X" with index 2
            // becomes "X (2)", and index 0 leaves "X". The account must have an active remote.
            accDisplayName = account.ActiveRemote.DisplayIndex > 0 ? string.Format("{0} ({1})", accDisplayName, account.ActiveRemote.DisplayIndex) : accDisplayName;
            return accDisplayName;
        }

        public static DeviceFlow DeviceFlow {
            get {
                // Read-only; the add-device flow path is taken from the temporary state key, and
                // IsReturningUserFlow compares against it.
                return GetValue<DeviceFlow>("temp/adddevice/adddeviceflowpath");
            }
        }

        public static bool IsReturningUserFlow {
            get {
                return DeviceFlow == DeviceFlow.ReturningUserFlow;
            }
        }

        public static bool IsWifiOverlayDisplay {
            get {
                // Plain backing-field flags, unlike the keyed entries above, so they are not
                // stored in m_GlobalState.
                return m_IsWifiOverlayDisplay;
            }
            set {
                m_IsWifiOverlayDisplay = value;
            }
        }

        public static bool IsHardButtonDeviceOverlay {
            get {
                return m_IsHardButtonDeviceOverlay;
            }
            set {
                m_IsHardButtonDeviceOverlay = value;
            }
        }
    }
}
