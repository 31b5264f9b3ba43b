/*
 * Holds one BytesValue and renders it as a hex string, with two characters per byte and a width
 * chosen by its ByteType. The interpreter sets the value through the Value property, and the
 * packet writer may later overwrite packet-number values with an int count. Convert reduces the
 * stored object to an int for the integer widths.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Globalization;
    using System.Text;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;
    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// BytesWriter: generate the formated bytes according to the bytes type.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interface.MolsonBytesWriter")]
    public sealed class MolsonBytesWriter : IBytesWriter
    {
        private BytesValue m_Value;

        /// <summary>
        /// Initializes a new instance of the MolsonBytesWriter class.
        /// </summary>
        public MolsonBytesWriter()
        {
            // These defaults make GetBytes throw until a type and value have been assigned.
            m_Value = new BytesValue() { ByteType = BytesType.Unknown, Value = null, Encoding = ByteOrder.BigEndian };
        }
        
        /// <summary>
        /// Gets or Sets BytesValue, this property will be set by the BytesIntepreter
        /// </summary>
        BytesValue IBytesWriter.Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                m_Value = value;
            }
        }

        /// <summary>
        /// Get formatted hex string for the data
        /// </summary>
        /// <returns>data in a hexdecimal string</returns>
        string IBytesWriter.GetBytes()
        {
            // Precondition: the type and value must both have been set, because GetBytes has no
            // fallback for either.
            if (m_Value.ByteType == BytesType.Unknown || m_Value.Value == null)
            {
                throw new RomBuildException("DS3000", "BytesWriter: either Type or Value is null");
            }

            string bytes;
            int intValue;

            switch (m_Value.ByteType)
            {
                case BytesType.Byte:
                case BytesType.PacketsNumberByte:
                    // The converted int is cast down to one byte and rendered as two hex
                    // characters.
                    bytes = ByteUtility.ByteToHexString((byte)Convert(m_Value.Value));
                    break;
                case BytesType.ByteArray:
                    // This requires the value to actually be a byte array, as the interpreter's
                    // no-length "bytes" path produces.
                    bytes = ByteUtility.BytesToHexString((byte[])m_Value.Value);
                    break;
                case BytesType.Word:
                case BytesType.PacketsNumberWord:
                    intValue = Convert(m_Value.Value);
                    // The byte count passed here (2, 3 or 4) and the stored encoding decide the
                    // width and order of the output.
                    bytes = ByteUtility.BytesToHexString(ByteUtility.GetBytesFromInt(intValue, 2, m_Value.Encoding));
                    break;
                case BytesType.TripleBytes:
                    intValue = Convert(m_Value.Value);
                    bytes = ByteUtility.BytesToHexString(ByteUtility.GetBytesFromInt(intValue, 3, m_Value.Encoding));
                    break;
                case BytesType.DWord:
                    intValue = Convert(m_Value.Value);
                    bytes = ByteUtility.BytesToHexString(ByteUtility.GetBytesFromInt(intValue, 4, m_Value.Encoding));
                    break;
                case BytesType.String:
                case BytesType.SizedString:
                    // Strings are UTF-8 encoded, so a non-ASCII character contributes more than
                    // one byte.
                    byte[] values = Encoding.UTF8.GetBytes((string)m_Value.Value);
                    bytes = ByteUtility.BytesToHexString(values);
                    break;
                case BytesType.ByteArrayInString:
                    // This value is assumed to be hex text already and is returned unchanged.
                    bytes = (string)m_Value.Value;
                    break;
                default:
                    throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "BytesWriter: Not supported param type {0}", m_Value.ByteType));
            }

            return bytes;
        }

        /// <summary>
        /// Convert the value to int, double check if the value is a String
        /// </summary>
        /// <param name="value">Object need to convert from.</param>
        /// <returns>int value</returns>
        private static int Convert(object value)
        {
            string svalue;
            // Checks run in order: a string, then a boxed byte, then a boxed int. A string is
            // parsed with StringToNumber, as in the interpreter.
            if ((svalue = value as string) != null)
            {
                return StringUtility.StringToNumber(svalue);
            }

            byte? byteValue;
            // A boxed int does not match byte? here, because unboxing needs the exact type, so it
            // falls through to the int check.
            if ((byteValue = value as byte?) != null)
            {
                return System.Convert.ToInt32(byteValue, CultureInfo.CurrentCulture);
            }

            int? intValue;
            if ((intValue = value as int?) != null)
            {
                return System.Convert.ToInt32(intValue, CultureInfo.CurrentCulture);
            }

            // Any other runtime type, such as long or short, ends up here.
            throw new RomBuildException("DS3000", "BytesWriter: unsupported value type in param tag");
        }
    }
}
