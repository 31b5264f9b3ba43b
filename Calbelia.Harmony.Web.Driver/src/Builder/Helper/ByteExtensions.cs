namespace Calbelia.Harmony.Web.Driver.Builder.Helper
{
    /// <summary>
    /// Byte helpers used as extension methods by the packet writers.
    /// </summary>
    public static class ByteExtensions
    {
        /// <summary>
        /// Writes the content length (at most 7, the bytes after the first) into the low three
        /// bits of the first byte of a Hid command packet, keeping its high bits. The packet
        /// width bounds the length: a length past the width is cut to the width less one.
        /// </summary>
        public static byte SetFirstByte(this byte firstByte, int length, int packetWidth)
        {
            if (length > packetWidth - 1)
            {
                length = packetWidth - 1;
            }
            return (byte)((firstByte & 0xF8) | (length & 0x07));
        }
    }
}
