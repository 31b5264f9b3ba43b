namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    /// <summary>
    /// Enumeration of ConnectionStatus types
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// ConnectionStatus is unknown
        /// </summary>
        unknown,

        /// <summary>
        /// ConnectionStatus is connected
        /// </summary>
        connected,

        /// <summary>
        /// ConnectionStatus is disconnected
        /// </summary>
        disconnected
    }
}
