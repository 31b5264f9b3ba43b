namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    /// <summary>
    /// Enumeration of unit property
    /// </summary>
    public enum UnitProperty
    {
        /// <summary>
        /// DiscoveryServiceAddress
        /// </summary>
        DiscoveryServiceAddress,

        /// <summary>
        /// UnitName
        /// </summary>
        UnitName,

        /// <summary>
        /// AccountEmail
        /// </summary>
        AccountEmail
    }
}
