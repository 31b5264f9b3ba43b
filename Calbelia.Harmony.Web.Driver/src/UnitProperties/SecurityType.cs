namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    /// <summary>
    /// Enumeration of SecurityType types
    /// </summary>
    public enum SecurityType
    {
        /// <summary>
        /// SecurityType is  not provided with the key
        /// </summary>
        Open,

        /// <summary>
        /// SecurityType is WEP
        /// </summary>
        WEP,

        /// <summary>
        /// SecurityType is WPA_PSK
        /// </summary>
        WPA_PSK,

        /// <summary>
        /// SecurityType is WPA_PSK_2
        /// </summary>
        WPA2_PSK,

        /// <summary>
        /// SecurityType is WEP with a 40-bit key written as 10 hex digits
        /// </summary>
        WepFilterShortKey40Hex10
    }
}
