/*
 * Declares two byte-order values, little-endian and big-endian, for callers to choose between.
 */
namespace Calbelia.Harmony.Web.Driver.Utility
{
    public enum ByteOrder
    {
        LittleEndian,
        BigEndian
    }
}
