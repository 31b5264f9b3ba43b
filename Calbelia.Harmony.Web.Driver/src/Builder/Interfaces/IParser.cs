/*
 * Parser contract: run a parse, and set echo XML elements.
 */
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IParser
    {
        void Parse();

        void SetEcho(XElement elements);
    }
}
