using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Builder.File;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    /// <summary>
    /// IR commands to teach to the device.
    /// </summary>
    public interface IHarmonyFileLearnIr
    {
        IList<IRCommand> TeachIrCommandsList { get; }       // Get the teach IR command out.
    }
}
