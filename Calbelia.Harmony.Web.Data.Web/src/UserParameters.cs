/*
 * Packs name/value string pairs into one string handed to Crypto.Encrypt, and unpacks such a
 * string through Crypto.Decrypt. Add escapes '=' and '^' in both parts and lowercases the name
 * before storing it, so pairs can later be split on '^' and each pair on '='. GetValue repeats the
 * name transform to find an entry and unescapes the value it returns. ToString writes the stored
 * list in insertion order, and Load appends to that same list.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// This class is used to pack and unpack user parameter data in a web friendly manner.
    /// </summary>
    public class UserParameters
    {
        private class Parameter
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
        /// <summary>
        /// Neither escape token contains '=' or '^', so a replacement can never put a separator
        /// back into the text.
        /// </summary>
        private const char SEPARATOR = '^';
        private const string ALT_SEPARATOR = "#SEP#";
        private const char EQUALS = '=';
        private const string ALT_EQUALS = "#EQ#";

        public void Add(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException(
                    string.Format("Parameter names must exist. A null or empty string parameter name was used."));
            }
            if (value == null)
            {
                throw new System.ArgumentException(
                    string.Format("Values cannot be null."));
            }

            // Escaping runs before lowercasing, so names hold the tokens as #eq# and #sep#.
            // GetValue uses the same order, which makes lookups case-insensitive: Add("Color",
            // "red") then GetValue("COLOR") returns "red".
            var resolvedName = GetSafeString(name).ToLower();

            foreach (Parameter parameter in _parameters)
            {
                // Stored names are already escaped and lowercased, so "Size" and "SIZE" collide
                // here and the second Add throws.
                if (parameter.Name.CompareTo(resolvedName.ToLower()) == 0)
                {
                    throw new System.ArgumentException(
                        string.Format("Parameter names must be unique. A parameter with the name {0} already exists.",
                                      name));
                }
            }

            var newParameter = new Parameter {Name = resolvedName, Value = GetSafeString(value)};
            _parameters.Add(newParameter);
        }

        /// <summary>
        /// Cleans out the problematic characters
        /// </summary>
        private string GetSafeString(string value)
        {
            return value.Replace(EQUALS.ToString(), ALT_EQUALS).Replace(SEPARATOR.ToString(), ALT_SEPARATOR);
        }

        /// <summary>
        /// puts the problematic characters back into the regular value
        /// </summary>
        private string GetOriginalString(string value)
        {
            return value.Replace(ALT_EQUALS, EQUALS.ToString()).Replace(ALT_SEPARATOR, SEPARATOR.ToString());
        }

        public string GetValue(string name)
        {
            string resolvedName = GetSafeString(name).ToLower();
            foreach (Parameter parameter in _parameters)
            {
                if (parameter.Name.CompareTo(resolvedName) == 0)
                {
                    return GetOriginalString(parameter.Value);
                }
            }
            // Returns null when no name matches. A null name throws inside GetSafeString, because
            // Replace is called on it.
            return null;
        }

        /// <summary>
        /// Creates a formatted and encrypted string
        /// </summary>
        public override string ToString()
        {
            var valueToEncrypt = "";
            foreach (Parameter parameter in _parameters)
            {
                // Pairs (color, red) and (size, 2) become "color=red^size=2" before encryption. An
                // empty list passes "" to Crypto.Encrypt.
                string parameterString = string.Format("{0}{1}{2}", parameter.Name, EQUALS, parameter.Value);
                if (string.IsNullOrEmpty(valueToEncrypt) == false)
                {
                    valueToEncrypt += SEPARATOR;
                }
                valueToEncrypt += parameterString;
            }
            return Crypto.Encrypt(valueToEncrypt);
        }

        public void Load(string value)
        {
            string[] parametersIn = Crypto.Decrypt(value).Split(SEPARATOR);
            foreach (string parameterIn in parametersIn)
            {
                var parameterParts = parameterIn.Split(EQUALS);
                // Only segments with exactly two parts are kept. A segment without '=', including
                // the single empty segment from empty plain text, is skipped silently. Pairs are
                // appended with no uniqueness check, and values stay escaped until GetValue
                // unescapes them.
                if (parameterParts.Length == 2)
                {
                    _parameters.Add(new Parameter {Name = parameterParts[0], Value = parameterParts[1]});
                }
            }
        }

        private List<Parameter> _parameters = new List<Parameter>();
    }
}
