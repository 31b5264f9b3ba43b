/*
 * Data that reports whether it is valid and exposes its content as bytes and as a string.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public interface IEZData
    {
        bool IsValid { get; }
        byte[] GetBinaryData();
        string BinaryString { get; }
    }
}
