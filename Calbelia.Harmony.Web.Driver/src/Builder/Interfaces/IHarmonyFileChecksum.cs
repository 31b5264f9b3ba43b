/*
 * Parameters and digest of a file checksum, each held as a string, so callers must parse the
 * numbers themselves.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IHarmonyFileChecksum
    {
        string Seed { get; }
        string Offset { get; }
        string Length { get; }
        string ExpectedValue { get; }
        string Type { get; }
        string Digest { get; }
    }
}
