/*
 * Configuration of one file: its name, its skin ids, a key-value property dictionary with lookup
 * by key, and its checksum and learn-IR sections.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Builder.Constants;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IHarmonyFileConfig
    {
        string Name { get; }
        List<string> SkinIds { get; }
        string GetPropertyValue(string key);
        Dictionary<string, string> Properties { get; }

        IHarmonyFileChecksum Checksum { get; }
        IHarmonyFileLearnIr LearnIr { get; }
    }
}
