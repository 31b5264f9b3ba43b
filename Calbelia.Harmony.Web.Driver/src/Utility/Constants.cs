/*
 * Holds shared string constants: markers for an unset key or value, and the key names used for
 * network, sync and system time configuration, an auth token and an IP address.
 */
namespace Calbelia.Harmony.Web.Driver.Utility
{
    public static class Constants
    {
        public const string UNSETKEY = "UNSETKEY";
        public const string UNSETVALUE = "UNSETVALUE";
        public const string OPEN_SECURITY_TYPE = "Open";
        /// <summary>
        /// Unlike the plain key names below, this value carries a trailing comma and carriage
        /// return.
        /// </summary>
        public const string EMPTY_SSID = "ssid,\r";
        public const string AUTH_TOKEN = "auth_token";

        public const string NETWORK_SSID = "ssid";
        public const string NETWORK_ENCRIPTION = "encryption";
        public const string NETWORK_SIGNAL_STRENGTH = "signal_strength";
        public const string NETWORK_CONNECTION_STATUS = "connect_status";
        public const string NETWORK_USER = "user";
        public const string NETWORK_PASSWORD = "password";

        public const string CONFIG_SYNC = "syncremote";
        public const string CONFIG_SYNCTIME = "systime";

        public const string IP_ADDRESS = "ip_address";

    }
}
