/*
 * Wraps a MolsonBytesWriter, passing Value straight through, and prefixes its hex output with a
 * one-byte marker chosen by ByteType. Sized kinds get a byte count with the high bit set, plain
 * strings get a fixed "80" marker and a "00" terminator, and every other kind gets a plain byte
 * count.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using Interfaces;
    using Utility;

    /// <summary>Parameter writer</summary>
    public sealed class MolsonParameterWriter : IBytesWriter
    {
        #region Fields

        /// <summary>Bytes writers</summary>
        private IBytesWriter m_BytesWriter = new MolsonBytesWriter();

        #endregion Fields

        BytesValue IBytesWriter.Value
        {
            get
            {
                return this.m_BytesWriter.Value;
            }

            set
            {
                this.m_BytesWriter.Value = value;
            }
        }

        /// <summary>Gets bytes of the parameter</summary>
        /// <returns>Bytes representing the parameter</returns>
        string IBytesWriter.GetBytes()
        {
            string bytes;

            string result = this.m_BytesWriter.GetBytes();
            
            if (this.m_BytesWriter.Value.ByteType == BytesType.ByteArray ||
                this.m_BytesWriter.Value.ByteType == BytesType.SizedString)
            {
                // The byte count is ORed with 0x80. Example: 3 bytes of data give 0x83, so the
                // output starts with "83".
                bytes = ByteUtility.ByteToHexString((byte)(result.Length / 2 | 0x80)).ToUpper() + result;
            }
            else if (this.m_BytesWriter.Value.ByteType == BytesType.String)
            {
                // The string kind carries no count; the fixed marker and the trailing zero byte
                // frame it instead.
                bytes = "80" + result + "00";
            }
            else
            {
                // Example: a 2-byte word gives the prefix "02". The cast keeps only the low eight
                // bits of the count.
                bytes = ByteUtility.ByteToHexString((byte)(result.Length / 2)).ToUpper() + result;
            }

            return bytes;
        }
    }
}
