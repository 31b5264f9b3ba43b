/*
 * Builds WifiNetwork from the unit's properties. The parser returns null on any parse failure, so
 * WifiNetwork can be null.
 */
using Calbelia.Harmony.Web.Driver.Utility.WiFi;
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    public class GetWifiStatusCompletedEventArgs : System.EventArgs
    {
        public GetWifiStatusCompletedEventArgs(OperationEventArgs e)
        {
            WifiNetwork=WiFiNetworkResultParser.ParseWifiNetwork(e.Unit.Properties);
        }

        public WifiNetwork WifiNetwork { get; set; }
    }
}
