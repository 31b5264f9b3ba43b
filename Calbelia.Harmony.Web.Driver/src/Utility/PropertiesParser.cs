/*
 * Parses and renders one record of properties. The text is split on the property delimiter, and
 * each piece is handed to IPropertyParser for its key and value. ToString writes every pair
 * followed by the delimiter, including the last. Its two-argument form renders a single pair the
 * same way, which PropertiesListParser uses for record headers.
 */
using System.Collections.Generic;
using System.Text;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    public class PropertiesParser : IPropertiesParser
    {
        private const string ConstUnknownKey = "Unknown key_mgmt:";
        private IPropertyParser _propertyParser;
        private string _propertyDelimeter;

        public PropertiesParser(IPropertyParser propertyParser, string propertyDelimeter)
        {
            _propertyParser = propertyParser;
            _propertyDelimeter = propertyDelimeter;
        }

        public string PropertyDelimeter
        {
            get { return _propertyDelimeter; }
        }

        public Dictionary<string, string> Parse(string buffer)
        {
            // Trailing whitespace is trimmed first and empty pieces are dropped, so a trailing
            // newline or a doubled delimiter adds no entries.
            string[] propertyStringArray = buffer.TrimEnd().Split(new string[] { _propertyDelimeter }, System.StringSplitOptions.RemoveEmptyEntries);

            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            foreach (string propertyString in propertyStringArray)
            {
                ParsePropertiesAndAddToDictionary(dictionary, propertyString);
            }

            return dictionary;
        }

        public string ToString(IDictionary<string, string> properties)
        {
            StringBuilder buffer = new StringBuilder();

            foreach(KeyValuePair<string, string> pair in properties)
            {
                buffer.Append(_propertyParser.ToString(pair.Key, pair.Value) + _propertyDelimeter);
            }
            return buffer.ToString ();
        }

        public string ToString(string key, string value)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(_propertyParser.ToString(key, value) + _propertyDelimeter);

            return buffer.ToString();
        }
        /// <summary>
        /// Skips empty pieces and any piece that reads "Unknown key_mgmt:" once trailing whitespace
        /// is trimmed. A repeated key overwrites the earlier value rather than throwing.
        /// </summary>
        private void ParsePropertiesAndAddToDictionary(Dictionary<string, string> dictionary, string pair)
        {
            if (!string.IsNullOrEmpty(pair) && !pair.TrimEnd().Equals(ConstUnknownKey))
            {
                KeyValuePair<string, string> keyValuePair = _propertyParser.Parse(pair);
                dictionary[keyValuePair.Key] = keyValuePair.Value;
            }
        }
    }
}
