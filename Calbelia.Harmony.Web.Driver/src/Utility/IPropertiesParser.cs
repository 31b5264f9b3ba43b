/*
 * Declares conversion between a text buffer and one string dictionary, plus formatting a single
 * key and value.
 */
namespace Calbelia.Harmony.Web.Driver.Utility
{
    using System.Collections.Generic;

    public interface IPropertiesParser
    {
        Dictionary<string, string> Parse(string buffer);

        string ToString(IDictionary<string, string> properties);

        string ToString(string key, string value);

        string PropertyDelimeter { get; }
    }
}
