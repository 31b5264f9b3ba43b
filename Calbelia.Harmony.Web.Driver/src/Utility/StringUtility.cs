using System;
using System.Globalization;
using System.Text;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    /// <summary>
    /// Collection of common string utility methods
    /// </summary>
    public sealed class StringUtility
    {
        public const string ConstantHexPrefix = "0x";

        #region Constructors

        /// <summary>
        /// Constructs new StringUtility Object
        /// </summary>
        private StringUtility() { }

        #endregion

        /// <summary>
        /// Converts a string representation of a number to its number equivalent
        /// </summary>
        public static int StringToNumber(string value)
        {
            // Only a lowercase "0x" prefix is routed to hex here. Convert.ToInt32 with base 16
            // also accepts the prefix itself.
            if (value.StartsWith(StringUtility.ConstantHexPrefix, StringComparison.Ordinal))
            {
                return Convert.ToInt32(value, 16);
            }

            int number = 0;
            if (Int32.TryParse(value, out number)) // standard detection
            {
                return number;
            }

            // further number detection
            if (Int32.TryParse(
                    value,
                    NumberStyles.HexNumber,
                    CultureInfo.CurrentCulture,
                    out number))
            {
                return number;
            }

            // Let convert do it's magic which seems to detect some more complex numbers
            return Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Convert string to number with default value
        /// </summary>
        public static int StringToNumberWithDefaultValue(string value, int defaultValue)
        {
            // Only format and overflow errors fall back to defaultValue. A null value still
            // throws.
            int returnValue = defaultValue;
            try
            {
                returnValue = StringToNumber(value);
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Determines if the the value is a match for a boolean value
        /// </summary>
        public static bool StringToBoolean(string value)
        {
            // Any text other than a case-insensitive "true" gives false, and that includes "1" and
            // "yes".
            if (value.ToUpper(CultureInfo.CurrentCulture).Equals("TRUE"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get a valid key name (name of key without prefix)
        /// </summary>
        public static string GetKeyName(string input, string prefix)
        {
            // Strips a leading prefix and cuts at the next occurrence of the prefix. For example,
            // "$key$rest" with "$" gives "key". If the prefix occurs only at the start, the input
            // is returned unchanged, prefix included.
            string returnValue = input;
            if (input.StartsWith(prefix, StringComparison.Ordinal))
            {
                string substring = input.Substring(prefix.Length);
                int index = GetIndexOf(substring, prefix, 0);
                if (index != -1)
                {
                    substring = substring.Substring(0, index);
                }
                else
                {
                    substring = input;
                }

                returnValue = substring;
            }

            return returnValue;
        }

        /// <summary>
        ///  Verifies the string is key
        /// </summary>
        public static bool IsKey(string name, string prefix)
        {
            if (name.StartsWith(prefix, StringComparison.Ordinal))
            {
                return true;
            }

            return false;
        }

        #region HEX RELATED

        /// <summary>
        /// Change Endian
        /// </summary>
        public static string ChangeEndian(string value)
        {
            // Only lowercase "0x" is accepted. The remaining digit count picks the width: 7-8
            // digits swap 4 bytes, 5-6 digits swap 3, 3-4 digits swap 2, and 1-2 digits are
            // returned unchanged.
            if (!value.StartsWith(StringUtility.ConstantHexPrefix, StringComparison.Ordinal)) 
            {
                throw new UtilityException("DS8000", string.Format(CultureInfo.CurrentCulture, "The hex value {0} should have started with 0x", value));
            }

            value = value.Substring(GetIndexOf(value, ConstantHexPrefix, 0) + ConstantHexPrefix.Length);
            //32-bit
            if (value.Length == 8 || value.Length == 7)
            {
                int num = Convert.ToInt32(value, 16);
                int swap = ByteUtility.SwapByteOrderInt32(num);

                // Removed leading zero's
                value = Convert.ToString(swap, 16);
                return AddHexPrefixToRawHexStringValue(value.ToUpper(CultureInfo.CurrentCulture));
            }

            //24-bit
            if (value.Length == 6 || value.Length == 5)
            {
                int num = Convert.ToInt32(value, 16);
                int swap = ByteUtility.SwapByteOrderFourBytes(num);

                // Removed leading zero's
                value = Convert.ToString(swap, 16);
                return AddHexPrefixToRawHexStringValue(value.ToUpper(CultureInfo.CurrentCulture));
            }

            //16-bit
            if (value.Length == 4 || value.Length == 3)
            {
                int num = Convert.ToInt32(value, 16);
                int swap = ByteUtility.SwapByteOrderTwoBytes(num);

                // Removed leading zero's
                value = Convert.ToString(swap, 16);
                return AddHexPrefixToRawHexStringValue(value.ToUpper(CultureInfo.CurrentCulture));
            }

            //8-bit
            if (value.Length == 2 || value.Length == 1)
            {
                // Right now not supporting individual bytes of 16, 24, 32 bit.  Only change endian at the next larger word
                return AddHexPrefixToRawHexStringValue(value.ToUpper(CultureInfo.CurrentCulture));
            }

            // The value argument has no placeholder in the format string, so the message does not
            // include the input.
            throw new UtilityException(
                "DS8000",
                string.Format(CultureInfo.CurrentCulture, "Unexpected length of hex string value!", value));
        }
        
        public static string AddHexPrefixToRawHexStringValue(string rawValue)
        {
            if (rawValue.StartsWith(ConstantHexPrefix, StringComparison.Ordinal))
            {
                return rawValue;
            }

            return ConstantHexPrefix + rawValue;
        }
        
        /// <summary>
        /// Convert To Hex. 
        /// </summary>
        /// <param name="value">int</param>
        /// <returns>string</returns>
        public static string ConvertToHex(int value)
        {
            // A negative value gives the full two's-complement form. For example, -1 becomes
            // "0xffffffff". The output is in lowercase, unlike ChangeEndian.
            return AddHexPrefixToRawHexStringValue(Convert.ToString(value, 16));
        }

        public static string ConvertToHex(string decimalValue)
        {
            string returnVal =
                ConstantHexPrefix
                + Convert.ToString(Convert.ToInt32(decimalValue, CultureInfo.CurrentCulture), 16);
            return returnVal;
        }

        /// <summary>
        /// Convert hex to ascii string
        /// </summary>
        public static string HexAsciiConvert(string hex)
        {
            StringBuilder output = new StringBuilder();
            // Each pair of hex digits becomes one character. An odd trailing digit is ignored.
            for (int i = 0; i <= hex.Length - 2; i += 2)
            {
                output.Append(Convert.ToString(Convert.ToChar(Convert.ToInt32(hex.Substring(i, 2), 16)), CultureInfo.CurrentCulture));
            }

            return output.ToString();
        }

        /// <summary>
        /// Convert To Number
        /// </summary>
        public static int ConvertToNumber(string value)
        {
            int val;
            // Accepts both "0x" and "0X". Otherwise the text is parsed as decimal, and invalid
            // text throws rather than falling back to a default.
            if (value.StartsWith(ConstantHexPrefix, StringComparison.Ordinal)
                || value.StartsWith("0X", StringComparison.Ordinal))
            {
                val = Convert.ToInt32(value, 16);
            }
            else
            {
                val = Convert.ToInt32(value, CultureInfo.CurrentCulture);
            }

            return val;
        }

        /// <summary>
        /// Get the index of the first occurence of string to find, starting at startIndex
        /// </summary>
        public static int GetIndexOf(string sourceString, string stringToFind, int startIndex=0)
        {
            // A null stringToFind throws. An empty one matches at startIndex.
            if (sourceString.Contains(stringToFind))
            {
                int sourceLength = sourceString.Length;
                int findLength = stringToFind.Length;

                if (startIndex >= 0 && startIndex < sourceLength)
                {
                    for (int i = startIndex; i < (sourceLength - findLength + 1); i++)
                    {
                        string val = sourceString.Substring(i, findLength);

                        if (val.Equals(stringToFind))
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Get the last index of the string in another string
        /// </summary>
        public static int GetLastIndexOf(string sourceString, string stringToFind)
        {
            if (sourceString.Contains(stringToFind))
            {
                int findLength = stringToFind.Length;
                int maxStart = sourceString.Length - findLength;

                for (int i = maxStart; i >= 0; i--)
                {
                    string val = sourceString.Substring(i, findLength);

                    if (val.Equals(stringToFind))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Append a string value with specified length
        /// </summary>
        /// <returns>
        /// Whole string after appended.
        /// One exception: if source string length is already larger than the position of the destination string,
        /// then it'll thow out ArgumentOutOfRangeException.
        /// </returns>
        public static string AppendString(string src, string add, int length)
        {        
            if (src.Length > length)
            {
                throw new ArgumentOutOfRangeException();
            }

            int sourceLength = src.Length;
            StringBuilder builder = new StringBuilder();
            builder.Append(src);

            while (sourceLength < length && add.Length > 0)
            {
                if (sourceLength + add.Length <= length)
                {
                    builder.Append(add);
                    sourceLength += add.Length;
                }
                else
                {
                    int restInterval = length - sourceLength;
                    builder.Append(add.Substring(0, restInterval));
                    sourceLength = length;
                }
            }

            return builder.ToString();
        }
        #endregion
    }
}
