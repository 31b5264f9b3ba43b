/*
 * A plain holder for the details needed to join a wifi network: SSID, security type and
 * credentials. It has no validation or serialization logic of its own.
 */
using System.Security.Cryptography;

namespace Calbelia.Harmony.Web.Driver.Models
{
    /// <summary>
    /// This class serializes wifi network settings
    /// </summary>
    public class WifiNetworkSettings
    {
        public string SSID { get; set; }
        public Calbelia.Harmony.Web.Driver.UnitProperties.SecurityType SecurityType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
