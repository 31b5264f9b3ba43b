/*
 * Read-only view of one ordered element: identity, path and region strings, checksum parameters
 * kept as strings, reset and optional-operation settings as strings, raw data bytes and an
 * extension.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public interface IOrderElement 
    {
        string Name { get; }
        string Path { get; }
        string RegionId { get; }
        string OperationType { get; }

        // Calculate checksum relevant
        string ChecksumSeed { get; }
        string ChecksumOffset { get; }
        string ChecksumLength { get; }
        string ChecksumExpectedValue { get; }
        string ChecksumType { get; }

        string NeedReset { get; }
        string OptionalOperation { get; }
        byte[] Data { get; }
        string Extension { get; }
    }
}
