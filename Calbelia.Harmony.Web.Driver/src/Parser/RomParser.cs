using System.Collections.Generic;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.Parser
{
    /// <summary>
    /// Turns a generated ROM into the commands of an operation.
    /// </summary>
    public abstract class RomParser
    {
        /// <summary>
        /// Adds one command for each command element of the ROM to the given collection.
        /// </summary>
        public abstract void Parse(XDocument rom, OperationBase operation, ICollection<Command> commands);
    }
}
