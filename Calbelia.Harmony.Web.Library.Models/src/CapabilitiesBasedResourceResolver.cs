using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System;
using System.Resources;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Picks resource strings by adding suffixes for the capabilities the product has.
    /// </summary>
    public static class CapabilitiesBasedResourceResolver
    {
        /// <summary>
        /// Extension to method GetString() in ResourceManager with extra logic regarding device capabilities
        /// Dependency on Global State. Supporting methods are provided if not to be depended on State.
        /// Example key for Hanoi product: Welcome_Header_WithActivities_WithWifi 
        /// Example scenario: Hub product displays with flag "WithActivities_WithWifi". 
        /// </summary>
        public static string GetByCapability(this ResourceManager resourceManager, string key)
        {
            // Needs GlobalState.Product to be set; ResolveValue does the same work without global
            // state.
            return ResolveValue(resourceManager, key, GlobalState.Product.SupportedCapabilities);
        }

        public static readonly string SuffixForActivitiesCapability = "_WithActivities";
        public static readonly string SuffixForWifiCapability = "_WithWifi";

        public static string ResolveKey(ResourceManager resourceManager, string baseKey, ICollection<ProductCapability> supportedCapabilities)
        {
            var key = baseKey;
            if (supportedCapabilities != null)
            {
                // A capability counts unless its status is "disabled"; a null status counts as
                // enabled.
                if (supportedCapabilities.Any(cap => cap != null && !(cap.Status ?? String.Empty).Equals("disabled", StringComparison.OrdinalIgnoreCase) && cap.CapabilityId == 0)) // 0 is Activities
                {
                    // The suffixes are added in a fixed order, Activities before Wifi, for example
                    // "Welcome_Header_WithActivities_WithWifi".
                    key += SuffixForActivitiesCapability;
                }
                if (supportedCapabilities.Any(cap => cap != null && !(cap.Status ?? String.Empty).Equals("disabled", StringComparison.OrdinalIgnoreCase) && cap.CapabilityId == 3)) // Wifi
                {
                    key += SuffixForWifiCapability;
                }
            }
            
            // Until the resource string has been fixed, exact match won't be there
            return resourceManager.GetString(key) == null ? baseKey : key;
        }

        public static string ResolveValue(ResourceManager resourceManager, string baseKey, ICollection<ProductCapability> supportedCapabilities)
        {
            return resourceManager.GetString(ResolveKey(resourceManager, baseKey, supportedCapabilities));
        }
    }
}
