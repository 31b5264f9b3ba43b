using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using EquadId = Calbelia.Harmony.Web.MartiniWeb.Common.State.EquadId;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Static helpers that turn a hub's pairings into product identifiers and display names, filter
    /// pairings and compare remote names.
    /// </summary>
    public class ModelNameUtil
    {
        public const string ZigbeeZWaveText = "ZigBee and Z-Wave devices";

        public const string HCSmartThings = "SmartThings";
        public const string HCHoneywell = "Honeywell WiFi Thermostat";
        public const string HCPhilipsHue = "Philips hue";
        public const string HCNest = "Nest";
        public const string HCLutron = "Lutron Bridge/Main Repeater";
        public const string HCLifx = "LIFX";
        public const string HCWemo = "WeMo";
        public const string HCRheem = "Rheem Water Heater";
        public const string HCPEQ = "PEQ";
        public const string HCAugust = "August";
        public const string HCInsteon = "Insteon Hub";
        public const string HCEcobee = "Ecobee Thermostat";
        public const string HCQivicon = "Qivicon Home Base";
        public const string HunterDouglas = "Hunter Douglas";

        public static string RetrieveCurrentProductDisplayName(Account account)
        {
            // Uses the account's product when there is one, otherwise the recommended product from
            // global state.
            return GenericProductNameByProductIdentifier(GlobalState.GetAccountProduct(account), account);
        }

        public static string PairingDisplayName(int pairingSkinId)
        {
            // The key lookup is guarded step by step, and the fallback below gives an empty
            // name when CurrentRemoteProduct is null.
            if (GlobalState.CurrentRemoteProduct != null && GlobalState.CurrentRemoteProduct.Pairings != null && GlobalState.CurrentRemoteProduct.Pairings.Keys != null && 
                GlobalState.CurrentRemoteProduct.Pairings.Keys.Contains(pairingSkinId))
            {
                return GlobalState.CurrentRemoteProduct.Pairings[pairingSkinId];
            }
            // A skin id that is not in the pairings map falls back to the product's own display
            // name.
            return GlobalState.CurrentRemoteProduct != null ? GlobalState.CurrentRemoteProduct.DisplayName : "";
        }

        // "Convert a the given equad id to skin id. Note converstion is not one to one.
        public static string ConvertEquadIdToProductIdentifier(int equadId)
        {
            // Values outside EquadId throw, while defined values with no case below return an
            // empty string.
            if (!Enum.IsDefined(typeof(EquadId), equadId))
            {
                throw new ArgumentException(@"Unable to convert equadId to skin id for equadId: " + equadId);
            }

            switch (equadId)
            {
                case 16414:
                    return "98";
                case 34827:
                    return "97";
                case 16417:
                    return "99";
                // Two equad ids share one identifier, so this mapping cannot be reversed.
                case 16420:
                case 34830:
                    return "101";
                case 16422:
                    return "107";
                case 16423:
                    return "109";
                default:
                    return String.Empty;
            }
        }

        // "Convert a the given equad id to skin id. Note converstion is not one to one.
        public static string ConvertEquadIdToSkinId(int equadId)
        {
            if (!Enum.IsDefined(typeof(EquadId), equadId))
            {
                throw new ArgumentException(@"Unable to convert equadId to skin id for equadId: " + equadId);
            }
            
            switch (equadId)
            {
                case 16414:
                    return "98";
                case 34827:
                    return "97";
                // This is the one case where the skin id (100) differs from the product identifier
                // (99).
                case 16417:
                    return "100";
                case 16420:
                case 34830:
                    return "101";
                case 16422:
                    return "107";
                case 16423:
                    return "109";
                default:
                    return String.Empty;
            }
        }

        // "Convert a the given equad id to skin id for add pairing page. This is like ConvertEquadIdToSkinId but for horizon int 
        // it returns Horizonskin not S1 skin.
        public static string ConvertEquadIdToSkinIdForAddPairings(int equadId)
        {
            if (!Enum.IsDefined(typeof(EquadId), equadId))
            {
                throw new ArgumentException(@"Unable to convert equadId to skin id for equadId: " + equadId);
            }

            switch (equadId)
            {
                case 16414:
                    return "98";
                case 34827:
                    return "97";
                // Only 16420 is mapped here; 34830 falls through to an empty string, unlike in
                // ConvertEquadIdToSkinId.
                case 16420:
                    return "101";
                case 16422:
                    return "107";
                case 16423:
                    return "109";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Generates a product identifier. For hub the skinId will always be 97. This
        /// is to maintain backward compatibility. We can change this when every client in the wild
        /// order waa or wall mount hub using SKU 97. So in essence this method will return the
        /// skinid of hub as well. but we need to maintain backward compatibility.
        /// </summary>
        /// <param name="pairedDevices"></param>
        /// <param name="hubSkinId">Default is the skinId for hub</param>
        /// <returns></returns>
        public static string GetRecommendedProductIdentifierByPairings(List<Pairing> pairedDevices, string hubSkinId = "97")
        {
            // Builds a sorted, dot-joined list of the hub skin id and each pairing's skin id. For
            // example, hub 97 with pairings 101 and 98 gives "97.98.101".
            StringBuilder productIdentifierAccumulator = new StringBuilder();
            List<int> productIdentifiers = new List<int>();

            const char delimiter = '.';

            int hubSkinIdInt;
            // A hub skin id that is not numeric is left out of the list but still returned
            // unchanged when there are no pairings.
            if (int.TryParse(hubSkinId, out hubSkinIdInt))
            {
                productIdentifiers.Add(hubSkinIdInt);
            }

            if (pairedDevices != null && pairedDevices.Count > 0)
            {
                // Copies the list so the caller's list is not touched.
                pairedDevices = pairedDevices.ToList();
                foreach (var d in pairedDevices)
                {
                    int skinIdInt;
                    int equadIdInt;

                    // A pairing's own skin id wins; its equad id is only used when the skin id is
                    // missing or not numeric.
                    if (!string.IsNullOrEmpty(d.SkinId) && int.TryParse(d.SkinId, out skinIdInt))
                    {
                        productIdentifiers.Add(skinIdInt);
                    }
                    else if (!string.IsNullOrEmpty(d.EquadId) && int.TryParse(d.EquadId, out equadIdInt))
                    {
                        // An empty string from the conversion makes Convert.ToInt32 throw a
                        // FormatException, and an undefined equad id throws an ArgumentException.
                        productIdentifiers.Add(Convert.ToInt32(ConvertEquadIdToSkinId(equadIdInt)));
                    }
                }
                // Sorting makes the result the same whatever order the pairings come in.
                productIdentifiers.Sort();

                foreach (int productIdentifierInt in productIdentifiers)
                {
                    productIdentifierAccumulator.Append(productIdentifierInt.ToString() + delimiter);
                }

                string triCombo = productIdentifierAccumulator.ToString().TrimEnd(delimiter);

                foreach (string validCombo in RemoteInfoConstants.ValidCombo())
                {
                    // This is a plain substring match on the joined text. The first valid combo
                    // found inside it replaces the whole string, so the order of ValidCombo
                    // decides which one wins.
                    if (triCombo.Contains(validCombo))
                    {
                        triCombo = validCombo;
                        break;
                    }
                }



                ClientSideLogger.Log(
                    TargetOperation.PRODUCT_IDENTIFIER,
                    UserEventType.SYSTEM,
                    TargetType.GENERAL,
                    SubType.RESPONSE,
                    new NameValuePair { Name = @"Constructed Product Identifier", Value = triCombo }
                );




                // With the hub id always present the string is seldom empty, but if it is, the
                // given hub skin id is returned.
                return !string.IsNullOrEmpty(triCombo) ? triCombo : hubSkinId;
            }

            return hubSkinId;
        }
        



        public static List<Pairing> FilterOutUnsupportedPairings(string pairings)
        {
            // A null or empty response is reported as INVALID_RESPONSE instead of being parsed.
            if (string.IsNullOrEmpty(pairings))
            {
                ApplicationException appEx = new ApplicationException
                {
                    ErrorCode = CustomErrorCodes.INVALID_RESPONSE
                };

                throw appEx;
            }

            JsonDeviceInfoResponse deviceInfoResponse = JsonRemoteResponseParser.ParseJsonResponse<JsonDeviceInfoResponse>(pairings);
            List<Pairing> list = deviceInfoResponse != null ? 
                deviceInfoResponse.Pairings != null ? deviceInfoResponse.Pairings.ToList() : new List<Pairing>() : new List<Pairing>();
            // Convert.ToInt32 gives 0 for a null EquadId and throws on text that is not numeric. A
            // pairing counts as unsupported when its id is not an EquadId value.
            var unsupportedP = list.Where(d => !Enum.IsDefined(typeof(EquadId), Convert.ToInt32(d.EquadId)));
            var unsupportedPairings = unsupportedP != null ? unsupportedP.ToList() : null;
            if (unsupportedPairings != null && unsupportedPairings.Count > 0 && list != null && list.Count > 0)
            {
                // The unsupported items are put into a list first, so list can be changed here
                // without upsetting the lazy query.
                foreach (var p in unsupportedPairings)
                {
                    list.Remove(p);
                }                
            }
            return list;
        }

        /// <summary>
        /// compare both remote neamse after cleaning them
        /// </summary>
        /// <param name="remoteNameOne"></param>
        /// <param name="remoteNameTwo"></param>
        /// <returns></returns>
        public static bool AreRemoteNamesEqual(string remoteNameOne, string remoteNameTwo)
        {
            // Two nulls count as equal, and exactly one null counts as not equal.
            if (remoteNameOne == null && remoteNameTwo == null)
            {
                return true;
            }
            if (remoteNameOne == null || remoteNameTwo == null)
            {
                return false;
            }
            // Spaces and plus signs are dropped and case is ignored, so "Harmony One+" equals
            // "harmonyone".
            return CleanName(remoteNameOne).Equals(CleanName(remoteNameTwo), StringComparison.OrdinalIgnoreCase);            
        }

        private static string CleanName(string name)
        {
            return name != null ? name.Replace(@" ", String.Empty).Replace(@"+", String.Empty) : null;
        }

        public static SupportedCapability GetSupportedCapabilityBySkinId(string skinId, int equadId = 16417)
        {
            // With no skin id, the capability comes from the equad id. The default 16417 maps to
            // "100".
            if (String.IsNullOrEmpty(skinId))
            {
                skinId = ConvertEquadIdToSkinId(equadId);
            }
            else if (skinId.ToLower().Equals("juniper", StringComparison.OrdinalIgnoreCase))
            {
                // The name "juniper" is matched without regard to case and is treated as a
                // learning remote.
                return SupportedCapability.Learning_Remote;
            }

            // Throws FormatException when skinId is not numeric, including when the equad
            // conversion above returned an empty string.
            int skinIdInt = Convert.ToInt32(skinId);
            if (Enum.IsDefined(typeof(SupportedCapability), skinIdInt))
            {
                return (SupportedCapability)skinIdInt;
            }

            // Numbers that are not SupportedCapability values fall back to Learning_Remote.
            return SupportedCapability.Learning_Remote;
        }

        #region private helper methods

        /// <summary>
        /// This will return the generic product name based on the product passed in
        /// If the product is a are null then it will pickup the recommended based on 
        /// the account. If the account is pro then it will return the pro display name.
        /// 
        /// This method relies on the fact that the recommended product will be picked up by
        /// the station in the background.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        private static string GenericProductNameByProductIdentifier(Product product, Account account)
        {
            // The Pro display name is used only when the account's active remote is a Pro SKU.
            bool isPro = account != null && account.ActiveRemote != null && account.ActiveRemote.IsProSKU;

            // This is kind of backup just in case what we got from account and global state is still null.
            product = product ?? GlobalState.RecommendedProduct;

            if (product != null)
            {
                if (isPro)
                {
                    return product.ProSKUDisplayName;
                }

                return product.DisplayName;
            }

            // With no product from either source, an empty name is returned instead of null.
            return "";
        }

        #endregion

    }
}
