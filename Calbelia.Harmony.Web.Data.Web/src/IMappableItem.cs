namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Mapping marker interface.
    /// </summary>
    public interface IMappableItem
    {     
        /// <summary>
        /// Event that is fired when the IsMapped state changes (there was a mapping change)
        /// </summary>
        event System.EventHandler<System.EventArgs> ItemMappingChanged;

        /// <summary>
        /// Gets a value indicating whether this is mapped.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this is mapped; otherwise, <c>false</c>.
        /// </value>
        bool IsMapped { get; set; }
    }
}
