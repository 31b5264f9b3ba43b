/*
 * Declares parsing a buffer into one key-value pair, and formatting one back to text.
 */
namespace Calbelia.Harmony.Web.Driver.Utility
{
    using System.Collections.Generic;

    public interface IPropertyParser
    {
        KeyValuePair<string, string> Parse(string buffer);

        string ToString(string key, string value);
    }
}
