/*
 * Converts string dictionaries that describe wifi networks into WifiNetwork objects, and maps
 * security types between enum and text. ParseNetworks parses each entry and drops failures and
 * empty SSIDs. It then keeps one entry per SSID, ordered by signal strength. ParseWifiNetwork
 * turns any exception into null, so a malformed entry is skipped instead of failing the whole
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Driver.UnitProperties;

namespace Calbelia.Harmony.Web.Driver.Utility.WiFi
{
    public static class WiFiNetworkResultParser
    {
        public static ObservableCollection<WifiNetwork> ParseNetworks(List<IDictionary<string, string>> networks)
        {
            ObservableCollection<WifiNetwork> wifiNetworks = new ObservableCollection<WifiNetwork>();
            // Null input returns null, not an empty collection.
            if (networks == null)
            {
                return null;
            }
            foreach (IDictionary<string, string> network in networks)
            {
                WifiNetwork wifiNetwork = ParseWifiNetwork(network);

                // A null SSID has already failed on ToCharArray. Only an empty SSID is filtered
                // here; a whitespace-only SSID is kept.
                if (wifiNetwork != null && wifiNetwork.SSID != string.Empty)
                {
                    wifiNetworks.Add(wifiNetwork);
                }
            }
            //Make sure to return the networks sorted by signal strength and without any duplicate entries.
            return RemoveDuplicateNetworks(wifiNetworks);
        }

        public static WifiNetwork ParseWifiNetwork(IDictionary<string, string> network)
        {
            try
            {
                // "ssid" and "encryption" are required, and a missing one throws and is caught
                // below. "signal_strength" and "connect_status" are optional and default to 0 and
                // the enum default. Any SSID character above 127 rejects the whole entry.
                ValidateNetworkSSID(network["ssid"].ToCharArray());
                var result = new WifiNetwork
                                 {
                                     SSID = network["ssid"],
                                     SignalStrength = network.ContainsKey("signal_strength") ? short.Parse(network["signal_strength"]) : (short) 0,
#pragma warning disable 612,618
                                     SecurityType = SetSecurityType(network["encryption"]),
                                     ConnectionStatus = network.ContainsKey("connect_status") ? (ConnectionStatus)Enum.Parse(typeof (ConnectionStatus), network["connect_status"], true) : default(ConnectionStatus)
#pragma warning restore 612,618
                                 };

                string ipAddress;
                if (network.TryGetValue("ip_address", out ipAddress))
                {
#pragma warning disable 612,618
                    result.IPAddress = ipAddress;
#pragma warning restore 612,618
                }

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }


        private static void ValidateNetworkSSID(char[] ssidCharArray)
        {
            foreach (var ch in ssidCharArray)
            {
                int character = Convert.ToInt32(ch);

                if (character > 127) throw new Exception("we do not supported extended ASCII characters");
            }
        }

        public static SecurityType SetSecurityType(string securityTypeString)
        {
            // Hyphens become underscores before a case-insensitive enum parse, and blank text is
            // treated as "Open". For example, "WPA2-PSK" is parsed as WPA2_PSK. Null text, or a
            // name matching no member, throws.
            return (SecurityType)Enum.Parse(typeof(SecurityType), SetOpenNetworks(securityTypeString.Replace('-', '_')), true);
        }

        public static string SetSecurityType(SecurityType securityType)
        {
            // Reverse of the parse: Open gives an empty string, and a member named A_B gives
            // "A-B".
            if (securityType.ToString() == "Open")
                return string.Empty;

            return securityType.ToString().Replace('_', '-');
        }

        private static ObservableCollection<WifiNetwork> RemoveDuplicateNetworks(
            ObservableCollection<WifiNetwork> networks)
        {
            // Sorting before grouping makes First() the strongest entry for each SSID. GroupBy
            // keeps groups in first-seen order, so the output stays in descending strength. For
            // example, strengths 40 and 70 for one SSID keep the 70 entry.
            List<WifiNetwork> result = networks.OrderByDescending(wifi => wifi.SignalStrength)
                .GroupBy(wifi => wifi.SSID)
                .Select(group => group.First())
                .ToList();
            var realResult = new ObservableCollection<WifiNetwork>();
            result.ForEach(e => realResult.Add(e));
            return realResult;
        }

        private static string SetOpenNetworks(string value)
        {
            string securityType = value;
            if (string.IsNullOrEmpty(value.Trim()))
            {
                securityType = "Open";
            }
            return securityType;
        }


    }
}
