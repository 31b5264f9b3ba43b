/*
 * Builder contract offering a dependency check and a method that gathers the final commands as XML
 * elements.
 */
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface ICommandBuilder
    {
        void CheckUnresolvedDependencies();

        /// <summary>
        /// Gather final commands
        /// </summary>
        Collection<XElement> Commands();
    }
}
