/*
 * Fills ROM data from XML elements, using a shared command context and a parser.
 */
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Context;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IInterpreter
    {
        void PrepareRomData(XElement elements, ICommandContext context, IParser parser);
    }
}
