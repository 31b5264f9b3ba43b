namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    /// <summary>
    /// Type of command packet
    /// </summary>
    public enum CommandPacketType
    {        
        /// <summary>
        /// Command type
        /// </summary>
        Command,

        /// <summary>
        /// Done type
        /// </summary>
        Done
    }
}
