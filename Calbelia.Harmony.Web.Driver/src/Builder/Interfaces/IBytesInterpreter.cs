/*
 * Turns one XML element into a bytes writer prepared for it.
 */
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface IBytesInterpreter
    {
        IBytesWriter PrepareBytesWriter(XElement element);
    }
}
