/*
 * Writes ROM data into a generated ROM XML element and returns an element.
 */
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Context;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IWriter
    {
        XElement WriteRomData(XElement generatedRom);
    }
}
