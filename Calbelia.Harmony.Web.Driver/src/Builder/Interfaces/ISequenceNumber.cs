/*
 * Byte-sized packet sequence counter with current and next values, a settable Done byte, and a
 * reset.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface ISequenceNumber
    {
        /// <summary>
        /// Get current number.
        /// </summary>
        byte Current { get; }

        byte NextNumber { get; }

        byte Done { get; set; }

        void Reset();
    }
}
