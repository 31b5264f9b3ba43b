namespace Calbelia.Harmony.Web.Driver.Builder
{
    /// <summary>
    /// Enum type of protocol
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// Represent hid protocol packet
        /// </summary>
        Hid = 0,

        /// <summary>
        /// Represent molson protocol packet
        /// </summary>
        Molson = 1
    }
}
