/*
 * Splits one key-value string at the delimiter position reported by StringUtility.GetIndexOf, and
 * joins a key and value back together with the same delimiter.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    public class PropertyParser : IPropertyParser
    {
       private string _keyValueDelimeter;

        public PropertyParser(string keyValueDelimeter)
        {
            _keyValueDelimeter = keyValueDelimeter;
        }

        /// <summary>
        /// With "=", "name=abc" gives key "name" and value "abc". Text with no delimiter becomes
        /// the key, with a null value.
        /// </summary>
        public KeyValuePair<string, string> Parse(string buffer)
        {
            int delimIndex = StringUtility.GetIndexOf(buffer, _keyValueDelimeter, 0);
            string key = null;
            string value = null;
            if (delimIndex >= 0)
            {
                key = buffer.Substring(0, delimIndex);
                value = buffer.Substring(delimIndex + _keyValueDelimeter.Length, buffer.Length - delimIndex - _keyValueDelimeter.Length);                
            }
            else
            {
                key = buffer;
            }

            return new KeyValuePair<string, string>(key, value);
        }

        private bool IsBufferValid(string buffer)
        {
            return buffer.Contains(_keyValueDelimeter);
        }

        /// <summary>
        /// A null value is formatted as empty, so ("k", null) gives "k=".
        /// </summary>
        public string ToString(string key, string value)
        {
            return string.Format("{0}{1}{2}", key, _keyValueDelimeter, value);
        }
    }
}
