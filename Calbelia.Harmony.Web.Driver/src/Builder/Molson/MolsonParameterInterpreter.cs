/*
 * Maps a parameter element's type attribute to a BytesType and stores the element's value in a new
 * MolsonParameterWriter. The numeric kinds (byte, word, dword and the two packets-number kinds)
 * store the element text run through CalcExpression.GetValue with a null second argument, while
 * "string" stores the text unchanged. The writer returned adds a one-byte length prefix when its
 * bytes are read, so this interpreter only chooses the type and the value.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;

    using Helper;

    using Interfaces;

    /// <summary>Parameter interpreter</summary>
    public sealed class MolsonParameterInterpreter : IBytesInterpreter
    {
        /// <summary>Constant type</summary>
        public const string ConstantType = "type";

        /// <summary>Constant byte</summary>
        public const string ConstantByte = "byte";

        /// <summary>Constant word</summary>
        public const string ConstantWord = "word";

        /// <summary>Constant double words</summary>
        public const string ConstantDoubleWords = "dword";

        /// <summary>Constant string</summary>
        public const string ConstantString = "string";

        /// <summary>Constant packets number byte</summary>
        public const string ConstantPacketsNumberByte = "packets.number.byte";

        /// <summary>Constant packets number word</summary>
        public const string ConstantPacketsNumberWord = "packets.number.word";

        #region Methods

        //----------------------
        //       Methods
        //----------------------

        /// <summary>Prepares bytes writer.</summary>
        /// <param name="paramElement">parameter element</param>
        /// <returns>Bytes writer</returns>
        IBytesWriter IBytesInterpreter.PrepareBytesWriter(XElement paramElement)
        {
            IBytesWriter writer = new MolsonParameterWriter();
            // The type attribute is read without a null check, so every parameter element must
            // carry it.
            string type = paramElement.Attribute(ConstantType).Value;
            if (type == ConstantByte)
            {
                writer.Value.ByteType = BytesType.Byte;
				// The result of the expression is kept as text; conversion to bytes happens later
				// in the bytes writer according to ByteType.
				writer.Value.Value = CalcExpression.GetValue(paramElement.Value, null);
        }
            else if (type == ConstantWord)
            {
                writer.Value.ByteType = BytesType.Word;
                writer.Value.Value = CalcExpression.GetValue(paramElement.Value, null);
            }
            else if (type == ConstantDoubleWords)
            {
                writer.Value.ByteType = BytesType.DWord;
                writer.Value.Value = CalcExpression.GetValue(paramElement.Value, null);
            }
            else if (type == ConstantString)
            {
                writer.Value.ByteType = BytesType.String;
                // String text is not evaluated, so characters that look like an expression stay
                // literal.
                writer.Value.Value = paramElement.Value;
            }
            else if (type == ConstantPacketsNumberByte)
            {
                writer.Value.ByteType = BytesType.PacketsNumberByte;
                writer.Value.Value = CalcExpression.GetValue(paramElement.Value, null);
            }
            else if (type == ConstantPacketsNumberWord)
            {
                writer.Value.ByteType = BytesType.PacketsNumberWord;
                writer.Value.Value = CalcExpression.GetValue(paramElement.Value, null);
            }
            else
            {
                // Type values are matched case-sensitively, so "Byte" or "WORD" end up here.
                throw new RomBuildException("DS3000", string.Format(
                    CultureInfo.CurrentCulture, 
                    "ParameterInterpreter: not supported parameter type {0}", 
                    type));
            }

            return writer;
        }

        #endregion Methods
    }
}
