/*
 * Packs integers into one to three bytes in a chosen byte order and builds a packet's first byte,
 * whose high four bits come from the caller and whose low bits hold a length code. SetFirstByte
 * chains the other two calculations: CalculatePacketSize clamps or rounds the data length, then
 * MagicLength maps that size to the code stored in the byte.
 */
using System;
using System.Globalization;

using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.Helper {
    /// <summary>
    /// Class for Bytes Helper function
    /// </summary>
    public static class BytesHelper {
        /// <summary>
        /// Convert value to buffer in the given byte order
        /// </summary>
        /// <param name="value">data value</param>
        /// <param name="size">buffer size</param>
        /// <param name="order">enum of little endian or bit endian</param>
        /// <returns>Byte array of </returns>
        public static byte[] GetBytes(int value, int size, ByteOrder order) {
            // Sizes outside 1 to 3 are rejected before the buffer is allocated, so the switch
            // below always fills every slot of the array it returns.
            if (size <= 0) {
                throw new RomBuildException("DS3000","BytesHelper: getBytes: zero or negative input size");
            }
            if (size > 3) {
                throw new RomBuildException("DS3000",String.Format(CultureInfo.CurrentCulture, "BytesHelper: getBytes: unsupported byte array size ({0})",Convert.ToString(size, CultureInfo.CurrentCulture)));
            }
            int i = 0;
            var bts = new byte[size];
            switch (size) {
                case 1:
                    // A single byte is converted unmasked, so Convert.ToByte throws
                    // OverflowException for values below 0 or above 255, whereas the two- and
                    // three-byte cases mask each byte and drop any higher bits.
                    bts[i] = Convert.ToByte(value);
                    break;
                case 2:
                    // Example: 0x1234 gives 34 12 in little endian and 12 34 otherwise; any order
                    // other than LittleEndian is written big endian.
                    if (order == ByteOrder.LittleEndian) {
                        bts[i++] = Convert.ToByte(value & 0xff);
                        bts[i++] = Convert.ToByte((value >> 8) & 0xff);
                    }
                    else {
                        bts[i++] = Convert.ToByte((value >> 8) & 0xff);
                        bts[i++] = Convert.ToByte(value & 0xff);
                    }
                    break;
                case 3:
                    if (order == ByteOrder.LittleEndian) {
                        bts[i++] = Convert.ToByte(value & 0xff);
                        bts[i++] = Convert.ToByte((value >> 8) & 0xff);
                        bts[i++] = Convert.ToByte((value >> 16) & 0xff);
                    }
                    else {
                        bts[i++] = Convert.ToByte((value >> 16) & 0xff);
                        bts[i++] = Convert.ToByte((value >> 8) & 0xff);
                        bts[i++] = Convert.ToByte(value & 0xff);
                    }
                    break;
            }
            return bts;
        }

        /// <summary>
        /// Merge value from high byte on the data length
        /// </summary>
        /// <param name="value">value to be set</param>
        /// <param name="len">data length</param>
        /// <param name="width">packet width</param>
        /// <returns>merged value</returns>
        public static byte SetFirstByte(byte value, int len, int width) {
            // Only the high nibble of the given value is kept, and the length code is ORed into
            // the low bits. Example: value 0xA5, len 20, width 32 gives packet size 15, code 8,
            // result 0xA8.
            var res = Convert.ToByte(value & 0xf0);
            int packetSize = CalculatePacketSize(len, width);
            res |= MagicLength(packetSize, width);
            return res;
        }

        /// <summary>
        /// Calculate the Packet size
        /// </summary>
        /// <param name="dataLength">data length</param>
        /// <param name="packetWidth">packet width</param>
        /// <returns>packetsize</returns>
        public static int CalculatePacketSize(int dataLength, int packetWidth) {
            if (dataLength < 0 || packetWidth <= 0) {
                throw new RomBuildException("DS3000", "BytesHelper: calcPacketSize: incorrect input parameters");
            }
            // A length larger than the width is clamped to the width; otherwise, for widths above
            // 16, the length is rounded down to 63, 31, 15 or 7, and lengths below 7 or widths up
            // to 16 pass through. Example: length 40, width 64 gives 31; length 100, width 64
            // gives 64.
            int packetSize = dataLength;
            if (packetSize > packetWidth) {
                packetSize = packetWidth;
            }
            else {
                if (packetWidth > 16) {
                    if (dataLength >= 63) {
                        packetSize = 63;
                    }
                    else {
                        if (dataLength >= 31) {
                            packetSize = 31;
                        }
                        else {
                            if (dataLength >= 15) {
                                packetSize = 15;
                            }
                            else {
                                if (dataLength >= 7) {
                                    packetSize = 7;
                                }
                            }
                        }
                    }
                }
            }
            return packetSize;
        }

        /// <summary>
        /// Calculate the Magic length
        /// </summary>
        /// <param name="len">data length</param>
        /// <param name="width">packetwidth</param>
        /// <returns>magic length</returns>
        public static byte MagicLength(int len, int width) {
            var res = len;
            // For widths above 16 the sizes 15, 31 and 63 become codes 8, 9 and 10, sizes up to 7
            // keep their value, and any other size becomes 7, such as a clamped 64. For widths up
            // to 16 the size is returned unchanged, and Convert.ToByte throws if it is outside 0
            // to 255.
            if (width > 16) {
                switch (len) {
                    case 15:
                        res = 8;
                        break;
                    case 31:
                        res = 9;
                        break;
                    case 63:
                        res = 10;
                        break;
                    default:
                        if (len <= 7) {
                            res = len;
                        }
                        else {
                            res = 7;
                        }
                        break;
                }
            }
            return Convert.ToByte(res);
        }
    }
}
