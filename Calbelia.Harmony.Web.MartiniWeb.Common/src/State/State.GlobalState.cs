/*
 * Answers questions about the active remote, current product and account from static state held by
 * the partial GlobalState class. Capability checks read Product, an account's entry in
 * AccountProducts, or the capability dictionary stored under "/martiniWeb/accCapablities", and
 * report false when that data is absent. The two recommendation methods map a setup flow to an
 * integer RecommendedDeviceFlow value, forcing the droplet flow when the product lacks widget
 * automation. The remaining properties hold setup values that other code sets and reads later. The
 * file also declares the EquadId enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.Common;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Driver;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.State
{
    public static partial class GlobalState
    {
        #region ActiveRemote
        /// <summary>
        /// return whether the remote is sprite
        /// </summary>
        /// <returns></returns>
        public static bool IsActiveRemoteSprite()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Sprite);
        }

        /// <summary>
        /// Return whether the remote is Ultimate Home based
        /// </summary>
        /// <returns>True if it is Ultimate Home based</returns>
        public static bool IsActiveRemoteUltimateHome()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyUltimateHome);
        }

        /// <summary>
        /// Return whether the remote is Home Control based
        /// </summary>
        /// <returns>True if it is Home Control based</returns>
        public static bool IsActiveRemoteHomeControl()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyHomeControl);
        }

        /// <summary>
        /// Is remote a home hub?
        /// </summary>
        /// <returns></returns>
        public static bool IsActiveRemoteHomeHub()
        {
            return IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyHomeHub);
        }
        #endregion ActiveRemote

        /// <summary>
        /// Is the current account supports moose head visability in the application
        /// </summary>
        public static Boolean IsProductSupportsMooseHead
        {
            get
            {
                // Any exception thrown while reading or matching capabilities is swallowed, so the
                // property reports false instead of failing.
                try
                {
                    // The stored dictionary maps an account id, as a long, to that account's list
                    // of hub capabilities.
                    Dictionary<long, List<Data.Web.UserAccountDirector.UserHubCapability>> allAccountUserCapability = m_GlobalState.GetState<Dictionary<long, List<Data.Web.UserAccountDirector.UserHubCapability>>>("/martiniWeb/accCapablities");

                    // Account and its Id must both be present and the converted id must be a key;
                    // otherwise control falls through to the false return.
                    if (Account != null && Account.Id != null && allAccountUserCapability != null && allAccountUserCapability.ContainsKey(Convert.ToInt64(Account.Id.Value)))
                    {
                        // Name and Status are compared ignoring case, so a capability named
                        // "MOOSE_HEAD" with status "Enabled" counts as supported.
                        return allAccountUserCapability[Convert.ToInt64(Account.Id.Value)].FirstOrDefault((Data.Web.UserAccountDirector.UserHubCapability c) => (c.Name.Equals(SupportedCapability.moose_head.ToString(), StringComparison.OrdinalIgnoreCase) && c.Status.Equals(Data.Web.UserAccountDirector.CapabilityState.enabled.ToString(), StringComparison.OrdinalIgnoreCase))) != null;
                    }
                }
                catch { }

                return false;
            }
        }

        /// <summary>
        /// Is the product supports multi zone
        /// </summary>
        public static Boolean IsProductSupportsMultiZone
        {
            get
            {
                // SupportedCapabilities is checked for null before HasCapability runs, so a
                // product with no capability list reports false.
                return Product == null ? false : Product != null && Product.SupportedCapabilities != null && Product.HasCapability(SupportedCapability.multizone_control);
            }
        }

        /// <summary>
        /// Is the account supports multi zone
        /// </summary>
        public static Boolean IsAccountSupportsMultiZone(Account account)
        {
            // Both account and account.Id are dereferenced here with no null check, so callers
            // must pass an account with an id.
            Product accountProduct = AccountProducts[Convert.ToInt64(account.Id.Value)];

            // Uses the same rule as IsProductSupportsMultiZone, applied to the account's product
            // instead of the current one.
            return accountProduct == null ? false : accountProduct != null && accountProduct.SupportedCapabilities != null && accountProduct.HasCapability(SupportedCapability.multizone_control);
        }

        /// <summary>
        /// Is the product supports HomeHub Extender
        /// </summary>
        public static Boolean IsProductSupportsHomeHubExtender
        {
            get
            {
                return Product == null ? false : Product != null && Product.SupportedCapabilities != null && Product.HasCapability(SupportedCapability.homehub_extender);
            }
        }
        public static Boolean IsHomeControlProduct
        {
            get
            {
                // True only when the product has the wifi capability and either the WifiConnected
                // flag is set or the active remote's Mode equals 3.
                return (Product != null && Product.HasCapability(SupportedCapability.wifi) && (GlobalState.GetValue<Boolean>("martiniWeb/WifiConnected") || (GlobalState.ActiveRemote!=null && GlobalState.ActiveRemote.Mode == 3)));
            }
        }

        public static Boolean IsLegacyRemote(string skinId)
        {
            // Touch-based skins and the two hub skins are not legacy; any other skin id is treated
            // as legacy.
            if (RemoteInfoConstants.TOUCH_BASED_REMOTES.Contains(skinId) || skinId == RemoteInfoConstants.SKIN_HARMONYHOMEHUB || skinId == RemoteInfoConstants.SKIN_HARMONYULTIMATEHUB)
            {
                return false;
            }
            return true;
        }
        #region GetRecommededDeviceInfo()

        /// <summary>
        /// function to share the recommended setup states
        /// </summary>
        /// <param name="deviceFlow"></param>
        /// <returns>recommended setup states</returns>
        public static int GetRecommendedDeviceSetupState(ContinuedSetupHelpDeviceFlow deviceFlow)
        {
            int recommendedState = (int)(RecommendedDeviceFlow.Unknown);

            // Product is dereferenced without a null check. When widget_automation is missing, the
            // flow is overridden, so the result is Droplet.
            if (!GlobalState.Product.HasCapability(SupportedCapability.widget_automation))
            {
                deviceFlow = ContinuedSetupHelpDeviceFlow.device_droplet;
            }

            // device_droplet, vizio and device give Droplet; every other flow, for example
            // droplet_only, gives RadialMenu.
            switch (deviceFlow)
            {
                case ContinuedSetupHelpDeviceFlow.device_droplet:
                case ContinuedSetupHelpDeviceFlow.vizio:
                case ContinuedSetupHelpDeviceFlow.device:
                    recommendedState = (int)(RecommendedDeviceFlow.Droplet);
                    break;

                default:
                    recommendedState = (int)(RecommendedDeviceFlow.RadialMenu);
                    break;
            }

            return recommendedState;
        }

        /// <summary>
        /// function to share the recommended device state
        /// </summary>
        /// <param name="deviceFlow"></param>
        /// <returns>recommended states</returns>
        public static int GetRecommendedDeviceState(ContinuedSetupHelpDeviceFlow deviceFlow)
        {
            int recommendedState = (int)(RecommendedDeviceFlow.Unknown);

            // Same override as the setup-state method, so a product without widget_automation
            // again yields Droplet.
            if (!GlobalState.Product.HasCapability(SupportedCapability.widget_automation))
            {
                deviceFlow = ContinuedSetupHelpDeviceFlow.device_droplet;
            }

            // Unlike the setup-state mapping, only droplet_only gives RadialMenu here; vizio and
            // every other flow fall to Droplet.
            switch (deviceFlow)
            {
                case ContinuedSetupHelpDeviceFlow.device:
                    recommendedState = (int)(RecommendedDeviceFlow.Droplet);
                    break;

                case ContinuedSetupHelpDeviceFlow.droplet_only:
                    recommendedState = (int)(RecommendedDeviceFlow.RadialMenu);
                    break;

                default:
                    recommendedState = (int)(RecommendedDeviceFlow.Droplet);
                    break;
            }

            return recommendedState;
        }

        public static string RecommendedProductIdentifier
        {
            get
            {
                return m_RecommendedProductIdentifier;
            }
            set
            {
                m_RecommendedProductIdentifier = value;
            }
        }

        //GlobalRemoteOriginalProductIdentifier
        public static string GlobalRemoteOriginalProductIdentifier { get; set; }

        public static Product RecommendedProduct
        {
            get
            {
                // Falls back to the current Product while no recommended product is set; assigning
                // null restores that fallback.
                return m_RecommendedProduct ?? Product;
            }
            set
            {
                m_RecommendedProduct = value;
            }
        }

        #endregion GetRecommendedDeviceInfo()
        #region SetupEvents
        public static JArray SetupEvents {
            get
            {
                // Holds the setup events array in shared static state; the getter returns the
                // stored instance itself, so callers that modify it change what later readers see.
                return m_SetupEvents;
            }
            set
            {
                m_SetupEvents = value;
            }
        }
        #endregion

        #region Touch type pairing

        /// <summary>
        /// Account must be non-null, since its Devices are enumerated directly.
        /// </summary>
        public static Boolean IsValidAccountDevices()
        {
            bool isDongleAdded = false;
            // The loop never exits early; it only records whether at least one device matched, so
            // an empty device list returns false.
            foreach (var device in Account.Devices)
            {
                // A device counts only when it is channel-changing and is not a streaming device.
                if (!GlobalState.IsStreamingDevice(device) && device.IsChannelChanging)
                {
                    isDongleAdded = true;
                }
            }
            return isDongleAdded;
        }
        #endregion Touch type pairing
    }

    public enum EquadId
    {
        Pimento = 34827,
        Juniper = 16417,
        Sprite = 16414,
        Keyboard = 16420,
        HomeControlCosmo = 16422,
        HomeControlCosmoWhite = 16423,
        Dongle = 34830

    }

}
