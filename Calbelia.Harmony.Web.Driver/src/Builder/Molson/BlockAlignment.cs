namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    /// <summary>
    /// BlockAlignment: the aligned value and the block index it falls in.
    /// </summary>
    public class BlockAlignment
    {
        /// <summary>
        /// Gets or Sets the value aligned to the start of a block
        /// </summary>
        public int AlignedValue { get; set; }

        /// <summary>
        /// Gets or Sets the index of the block
        /// </summary>
        public int BlockPointer { get; set; }
    }
}
