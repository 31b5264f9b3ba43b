/*
 * Turns a "byte" or "bytes" template element into a MolsonBytesWriter whose BytesValue records the
 * width, the value and, for multi-byte values, the byte order. A "byte" element's text is read
 * straight as a number. A "bytes" element with a length attribute becomes a 1 to 4 byte integer
 * whose text is first evaluated as an expression. A "bytes" element without a length is treated as
 * a hex string of raw bytes. Any other element name is rejected.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Helper;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;
    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// BytesBuilder: The logic to parse the packets bytes defintion to the bytes writer.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interface.MolsonBytesBuilder")]
    public sealed class MolsonBytesInterpreter : IBytesInterpreter
    {
        /// <summary>
        /// element name for byte
        /// </summary>
        public const string ConstantByte = "byte";

        /// <summary>
        /// element name for bytes
        /// </summary>
        public const string ConstantBytes = "bytes";

        /// <summary>
        /// attribute name for the length of byte(s)
        /// </summary>
        public const string ConstantLength = "length";

        /// <summary>
        /// encoding attribute
        /// </summary>
        public const string ConstantEncoding = "encode";

        /// <summary>
        /// big endidian
        /// </summary>
        public const string ConstantBigEndian = "big.endian";

        /// <summary>
        /// small endidian
        /// </summary>
        public const string ConstantSmallEndian = "small.endian";

        /// <summary>
        /// Parse the definition with bytes type attributes and return BytesWriter instance
        /// </summary>
        /// <param name="element">bytes definition, either "byte" or "bytes"</param>
        /// <returns>BytesWriter</returns>
        IBytesWriter IBytesInterpreter.PrepareBytesWriter(XElement element)
        {
            // A new writer starts with an Unknown type and a null value, so both branches below
            // must fill them in before GetBytes can succeed.
            IBytesWriter bytesWriter = new MolsonBytesWriter();

            if (element.Name == ConstantByte)
            {
                // This edits the writer's own default BytesValue in place, so its BigEndian
                // encoding is kept, which makes no difference for a single byte.
                bytesWriter.Value.ByteType = BytesType.Byte;
                // The text is converted directly, with no expression evaluation, unlike the
                // length-based "bytes" path.
                bytesWriter.Value.Value = StringUtility.StringToNumber(element.Value);
            }
            else if (element.Name == ConstantBytes)
            {
                // Here the whole BytesValue is replaced, so the writer's constructor defaults no
                // longer apply.
                bytesWriter.Value = ParseBytes(element);
            }
            else
            {
                throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "BytesInterpreter: not supported element type {0}", element.Name));
            }

            return bytesWriter;
        }

        /// <summary>
        /// Parse the "bytes" definition.
        /// </summary>
        /// <param name="definition">bytes definition</param>
        /// <returns>BytesValue</returns>
        private static BytesValue ParseBytes(XElement definition)
        {
            BytesValue rtbyte = new BytesValue();
            XAttribute length = definition.Attribute(ConstantLength);
            XAttribute encoding = definition.Attribute(ConstantEncoding);

            if (length != null)
            {   
                int len = StringUtility.StringToNumber(length.Value);

                // The length picks the integer width, e.g. length "2" gives Word, which the writer
                // renders as two bytes (four hex characters); any length outside 1 to 4 throws.
                switch (len)
                {
                    case 1:
                        rtbyte.ByteType = BytesType.Byte;
                        break;
                    case 2:
                        rtbyte.ByteType = BytesType.Word;
                        break;
                    case 3:
                        rtbyte.ByteType = BytesType.TripleBytes;
                        break;
                    case 4:
                        rtbyte.ByteType = BytesType.DWord;
                        break;
                    default:
                        throw new RomBuildException("DS3000", "BytesInterpreter: the length of bytes element is too big");
                }

                // Without an encode attribute the encoding is left as the new BytesValue has it;
                // any value other than "big.endian", including "small.endian", selects
                // little-endian.
                if (encoding != null)
                {
                    if (encoding.Value == ConstantBigEndian)
                    {
                        rtbyte.Encoding = ByteOrder.BigEndian;
                    }
                    else
                    {
                        rtbyte.Encoding = ByteOrder.LittleEndian;
                    }
                }

                // The element text is evaluated as an expression and the result string is then
                // converted to a number.
                string expVal = CalcExpression.GetValue(definition.Value, null);
                rtbyte.Value = StringUtility.StringToNumber(expVal);
            }
            else
            {
                // Without a length the element text is taken as hex digits and stored as a byte
                // array, which the writer later turns back into hex.
                rtbyte.ByteType = BytesType.ByteArray;
                rtbyte.Value = ByteUtility.HexStringToBytes(definition.Value);
            }

            return rtbyte;
        }
    }
}
