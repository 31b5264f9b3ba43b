/*
 * Gathers integer error codes for hub bus operations as const fields, so their values are compiled
 * into each caller and changing one means rebuilding callers.
 */
namespace Calbelia.Harmony.Web.Library.Models.HBus
{
    public static class HBusErrorCodes
    {
        /// <summary>
        /// Codes 20001 to 20009 form one consecutive block; the codes below use much smaller
        /// values.
        /// </summary>
        public const int NO_PAIRING                     = 20001;
        public const int NO_INTERNET                    = 20002;
        public const int INVALID_PAIRING                = 20003;
        public const int UNREACHABLE_HUB                = 20004;
        public const int NO_WIFI                        = 20005;
        public const int HUB_FW_FAILED                  = 20006;
        public const int HUB_NOT_PROVISIONED            = 20007;
        public const int REMOTE_DISCONNECTED            = 20008;
        public const int MULTIPLE_PAIRING               = 20009;
        public const int HBUS_TIMEOUT                   = 503;
        public const int HBUS_ERROR                     = 500;
        /// <summary>
        /// Declaration order here does not follow numeric order, so code that checks ranges should
        /// go by the values, not the listing.
        /// </summary>
        public const int NO_IP_DEVICE_SCANNED           = 588;
        public const int ZDEVICE_PLUGIN_INIT_FAILURE    = 592;
        public const int ZDEVICE_ADDITION_FAILURE       = 596;
        public const int HUBEXTENDER_NOT_DETECTED       = 600;
        public const int HUBZSCANSTOP_ERROR             = 603;
        public const int ZDEVICE_NOT_SUPPORTED          = 620;
        public const int ZDEVICE_ALREADY_PAIRED         = 621;
        public const int UNKNOWN_UID                    = 592;
        public const int PAIRING_FAILED                 = 607;
        public const int PIN_MISSING                    = 599;
        /// <summary>
        /// Single-digit code, outside both numeric blocks above.
        /// </summary>
        public const int SPEAKER_LOGIN_FAILED           = 8;
    }
}
