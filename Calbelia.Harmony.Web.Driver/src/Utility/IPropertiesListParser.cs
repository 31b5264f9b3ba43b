/*
 * Declares conversion between a text buffer and a list of string key-value dictionaries, both
 * ways.
 */
namespace Calbelia.Harmony.Web.Driver.Utility
{
    using System.Collections.Generic;

    public interface IPropertiesListParser
    {
        List<IDictionary<string, string>> Parse(string buffer);

        string ToString(List<IDictionary<string, string>> itemList);
    }
}
