namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System;
    using System.Text;

    /// <summary>
    /// Guid utility class.
    /// </summary>
    public static class GuidUtility
    {
        /// <summary>
        /// Converts a windows guid string to a .net guid string.
        /// </summary>
        /// <param name="data">Hex string.</param>
        /// <returns>a .net guid string.</returns>
        public static string HexStringToGuid(string data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            int length = data.Length;

            // Exactly 32 hex characters, or 16 bytes, are required. Other lengths throw rather
            // than being padded.
            if (length != 32)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            StringBuilder builder = new StringBuilder();

            // The text is split into groups of 8, 4, 4, 4 and 12 characters with no byte
            // reordering. For example, "00112233445566778899AABBCCDDEEFF" becomes
            // "00112233-4455-6677-8899-AABBCCDDEEFF".
            builder.Append(data.Substring(0, 8));
            builder.Append("-");
            builder.Append(data.Substring(8, 4));
            builder.Append("-");
            builder.Append(data.Substring(12, 4));
            builder.Append("-");
            builder.Append(data.Substring(16, 4));
            builder.Append("-");
            builder.Append(data.Substring(20, 12));

            return builder.ToString();
        }

        /// <summary>
        /// Converts a windows GUID string to a .net GUID string.
        /// </summary>
        /// <param name="data">Hex with swapped bytes representing a GUID.</param>
        /// <returns>a .net GUID string.</returns>
        public static string HexStringToSwappedGuid(string data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            int length = data.Length;

            if (length != 32)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            StringBuilder builder = new StringBuilder();

            // Only the first three groups have their byte order reversed. The last two groups are
            // kept as they are, so "00112233" becomes "33221100".
            builder.Append(SwapCharacters(data.Substring(0, 8)));
            builder.Append("-");
            builder.Append(SwapCharacters(data.Substring(8, 4)));
            builder.Append("-");
            builder.Append(SwapCharacters(data.Substring(12, 4)));
            builder.Append("-");
            builder.Append(data.Substring(16, 4));
            builder.Append("-");
            builder.Append(data.Substring(20, 12));

            return builder.ToString();
        }

        /// <summary>
        /// Swap characters values.
        /// </summary>
        /// <param name="value">String value to be swapped.</param>
        /// <returns>A string in which characters has been swapped.</returns>
        public static string SwapCharacters(string value)
        {
            if (value == null)
            {
                return null;
            }

            // covert to character array
            char[] values = value.ToCharArray();

            // reverse the string
            Array.Reverse(values);

            // swap the characters
            for (int pos = 0; pos < values.Length; pos += 2)
            {
                char posValue = values[pos];
                values[pos] = values[pos + 1];
                values[pos + 1] = posValue;
            }

            // return new string
            return new string(values);
        }
    }
}
