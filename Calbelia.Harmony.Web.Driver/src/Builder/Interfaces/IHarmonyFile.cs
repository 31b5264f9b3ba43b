using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    /// <summary>
    /// Tree of files. GetBinaryData returns text rather than a byte array.
    /// </summary>
    public interface IHarmonyFile
    {
        List<IHarmonyFile> Children { get; }
        IHarmonyFileConfig Config { get; }
        string GetBinaryData();      // Get real data for all kinds of file
    }
}
