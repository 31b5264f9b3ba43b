/*
 * Converts between bytes, hex text and integers, and computes XOR checksums over byte arrays. The
 * static constructor fills two tables once: m_HexValue turns a nibble into an uppercase hex digit
 * for every bytes-to-hex routine, and m_HexLookup turns uppercase hex characters back into nibbles
 * for HexStringToBytesNew. Integer packing and unpacking are little-endian unless a ByteOrder is
 * passed. For checksums, CalculateWordChecksum pads or slices the input, then CalculateChecksum
 * XORs 16-bit words read through GetNumberFromByteArray.
 */
using System;
using System.Text;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    public sealed class ByteUtility
    {
        /// <summary>
        /// Indexed by character code 0–255. The slots for '0'–'9' and 'A'–'F' hold their nibble
        /// values and every other slot stays 0, so lowercase or non-hex characters decode as 0
        /// instead of failing.
        /// </summary>
        private static byte[] m_HexLookup;

        /// <summary>
        /// Maps a nibble 0–15 to its uppercase hex digit; callers mask with 0xF, so the index never
        /// leaves that range.
        /// </summary>
        private static string[] m_HexValue;

        /// <summary>
        /// Static Constructor
        /// </summary>
        static ByteUtility()
        {
            m_HexLookup = new byte[256];
            byte hexValue = 0x00;
            // hexValue keeps counting across both loops, so '0'–'9' take 0–9 and 'A'–'F' then
            // continue at 10–15.
            for (char aChar = '0'; aChar <= '9'; aChar++)
            {
                m_HexLookup[(int)aChar] = hexValue;
                hexValue++;
            }

            for (char aChar = 'A'; aChar <= 'F'; aChar++)
            {
                m_HexLookup[(int)aChar] = hexValue;
                hexValue++;
            }

            m_HexValue = new string[16] 
            {
                "0", 
                "1", 
                "2", 
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "A", 
                "B", 
                "C", 
                "D",
                "E",
                "F"
            };
        }

        /// <summary>
        /// BytesToHexString Conversion
        /// </summary>
        /// <param name="data">The Data as Byte Array</param>
        public static string BytesToHexString(byte[] data)
        {
            // Converts the whole array; a null array fails on data.Length with a
            // NullReferenceException.
            return BytesToHexString(data, 0, data.Length);
        }

        /// <summary>
        /// Construct String from Byte Data
        /// </summary>
        public static string BytesToHexString(byte[] data, int index, int length)
        {
            int end = index + length;

            // An index equal to data.Length is accepted only when length is 0, so an empty array
            // gives an empty string.
            if (index < 0 || index > data.Length)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // Together with the index check, this keeps index..index+length inside the array: 4
            // bytes with index 2 and length 3 gives 5 > 4, which throws.
            if (length < 0 || index + length > data.Length)
            {
                throw new ArgumentOutOfRangeException("length");
            }
             
            StringBuilder returnValue = new StringBuilder(); 

            for (int i = index; i < end; i++)
            {
                int aNumber = data[i]; 
                // Each byte becomes two uppercase digits, high nibble first: 0x3C appends "3" then
                // "C", so the result is twice length characters long.
                returnValue.Append(m_HexValue[(aNumber >> 4) & 0xF]);
                returnValue.Append(m_HexValue[aNumber & 0xF]);
            }

            return returnValue.ToString();
        }

        /// <summary>
        /// StringToHexString Conversion
        /// </summary>
        /// <param name="input">The input string</param>
        public static string StringToHexString(string input)
        {
            // Each char is cast to byte, which keeps only its low 8 bits: 'A' (65) becomes 0x41
            // and gives "41", while chars above U+00FF lose their high byte.
            byte[] data = new byte[input.Length];

            for (int i = 0; i < input.Length; i++)
            {
                data[i] = (byte)input[i];
            }

            return BytesToHexString(data);
        }

        /// <summary>
        ///  Convert a byte to hex string
        /// </summary>
        public static string ByteToHexString(byte data)
        {
            // Always two characters, high nibble first: 0xA7 gives "A7" and 5 gives "05".
            string first = m_HexValue[(data >> 4) & 0xF];
            string second = m_HexValue[data & 0xF];

            return first + second;
        }

        public static byte[] GetBytesFromInt(int value, int length)
        {
            return GetBytesFromInt(value, length, ByteOrder.LittleEndian);
        }

        /// <summary>
        /// Get Bytes from Int
        /// </summary>
        public static byte[] GetBytesFromInt(int value, int length, ByteOrder byteOrder)
        {
            // Only a negative length is rejected. A length of 0 gives an empty array, and bytes
            // past the fourth hold the arithmetic shift of value: 0x00 if value is non-negative,
            // 0xFF if it is negative.
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            byte[] data = new byte[length];

            SetBytesFromInt(value, length, data, 0, byteOrder);

            return data;
        }

        public static void SetBytesFromInt(int value, int length, byte[] data, int offset)
        {
            // Defaults to little-endian; data must already hold offset + length bytes.
            SetBytesFromInt(value, length, data, offset, ByteOrder.LittleEndian);
        }

        /// <summary>
        /// Set Bytes from Int
        /// </summary>
        public static void SetBytesFromInt(int value, int length, byte[] data, int offset, ByteOrder byteOrder)
        {
            if (byteOrder == ByteOrder.LittleEndian)
            {
                // The lowest byte goes to data[offset] first: 0x1234 with length 2 writes 0x34
                // then 0x12. A length shorter than the value drops its high bytes.
                for (int i = 0; i < length; i++)
                {
                    data[i + offset] = GetByte(value & 0xff);
                    value >>= 8;
                }
            }
            else
            {
                // Big-endian fills from the last slot backward, so 0x1234 with length 2 writes
                // 0x12 then 0x34.
                for (int i = offset + length - 1; i >= offset; i--)
                {
                    data[i] = GetByte(value & 0xff);
                    value >>= 8;
                }
            }
        }

        /// <summary>
        /// Next Byte
        /// </summary>
        public static byte GetByte(int value)
        {
            // Callers in this class pass value & 0xff, so the cast never loses bits there.
            return (byte)value;
        }

        /// <summary>
        /// Calculate word CheckSum 
        /// </summary>
        public static int CalculateWordChecksum(byte[] data, int offset, int length, int seed)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // offset must index an existing byte, so an empty array always throws here, even with
            // length 0.
            if (offset < 0 || offset >= data.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            if (length < 0 || offset + length > data.Length)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            byte[] tempData = data;

            // An odd length is copied into a buffer one byte longer whose last byte stays 0, so
            // the lone final byte counts as a whole word: 01 02 03 gives the words 0x0201 and
            // 0x0003.
            if (length % 2 == 1)
            {
                tempData = new byte[length + 1];
                Array.Copy(data, offset, tempData, 0, length);
            }
            else if (offset != 0 || length != data.Length)
            {
                tempData = new byte[length];
                Array.Copy(data, offset, tempData, 0, length);
            }

            // XORs each 16-bit little-endian word into seed: seed 0 over 01 02 03 04 gives 0x0201
            // ^ 0x0403 = 0x0602. A length of 0 returns seed unchanged.
            return CalculateChecksum(seed, 0, tempData.Length, 2, tempData);
        }

        /// <summary>
        ///  Calculate CheckSum
        /// </summary>
        public static int CalculateChecksum(int seed, int offset, int length, int size, byte[] data)
        {
            // Both bounds become word indices through integer division, and length acts as an end
            // position rather than a count from offset. So offset 2, length 8, size 2 covers words
            // 1–3, bytes past the last whole word are skipped, and a size of 0 throws
            // DivideByZeroException.
            int start = offset / size;
            int end = length / size;

            int number = seed;

            for (int i = start; i < end; i++)
            {
                number ^= GetNumberFromByteArray(data, i * size, size);
            }

            return number;
        }

        /// <summary>
        ///  Get Number from Byte Array, with little ending format
        /// </summary>
        public static int GetNumberFromByteArray(byte[] data, int offset, int length)
        {
            return GetNumberFromByteArray(data, offset, length, ByteOrder.LittleEndian);
        }

        /// <summary>
        /// GetNumberFromByteArray(byte[] data, offset, length, byteOrder)
        /// </summary>
        public static int GetNumberFromByteArray(byte[] data, int offset, int length, ByteOrder byteOrder)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // offset must index an existing byte, so an empty array always throws.
            if (offset < 0 || offset >= data.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            if (length < 0 || offset + length > data.Length)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            int number = 0;

            if (byteOrder == ByteOrder.LittleEndian)
            {
                // Reads from the highest address down, shifting each earlier byte in below it: 34
                // 12 gives 0x1234. Bytes beyond the first four shift out of the int, and a fourth
                // byte of 0x80 or more makes the result negative.
                for (int i = offset + length - 1; i >= offset; i--)
                {
                    number <<= 8;
                    number |= ByteToNumber(data[i]);
                }
            }
            else
            {
                // Big-endian takes data[offset] before the loop, then shifts each following byte
                // in: 12 34 gives 0x1234. With length 0 this branch still returns data[offset],
                // while the little-endian branch returns 0.
                int i = offset;
                number |= ByteToNumber(data[i]);
                i = offset + 1;
                for (; i < offset + length; i++)
                {
                    number <<= 8;
                    number |= ByteToNumber(data[i]);
                }
            }

            return number;
        }

        /// <summary>
        /// Convert Byte to Int
        /// </summary>
        public static int ByteToNumber(byte value)
        {
            return value & 0xff;
        }

        /// <summary>
        /// HexStringToBytes Conversion 
        /// </summary>
        /// <param name="data">Hex String</param>
        /// <returns>Byte Array</returns>
        public static byte[] HexStringToBytes(string data)
        {
            // Two characters make one byte, the first as the high nibble: "1aFF" gives 0x1A, 0xFF.
            // An odd length throws IndexOutOfRangeException when data[i + 1] runs past the end.
            int length = data.Length;
            byte[] returnValue = new byte[length / 2];

            for (int i = 0; i < length; i += 2)
            {
                int firstDigit = CharToInt(data[i]);
                // Characters outside 0–9, A–F and a–f are not rejected: 'G' gives 23, and the byte
                // cast keeps the low 8 bits of firstDigit * 16 + secondDigit.
                int secondDigit = CharToInt(data[i + 1]);

                returnValue[i / 2] = (byte)(firstDigit * 16 + secondDigit);
            }

            return returnValue;
        }

        /// <summary>
        /// HexStringToBytes Conversion 
        /// </summary>
        /// <param name="hexString">Hex String</param>
        /// <returns>Byte Array</returns>
        public static byte[] HexStringToBytesNew(string hexString)
        {
            // Same decoding through m_HexLookup, but only uppercase digits map correctly. Other
            // characters below 256 read as 0, while characters at 256 or above, or an odd length,
            // throw IndexOutOfRangeException.
            int length = hexString.Length;
            byte[] returnValue = new byte[length / 2];

            for (int i = 0; i < length; i += 2)
            {
                returnValue[i >> 1] = (byte)((m_HexLookup[hexString[i]] << 4) + m_HexLookup[hexString[i + 1]]);
            }

            return returnValue;
        }

        /// <summary>
        /// Convert hex String To String 
        /// </summary>
        /// <param name="hexStr"> Hex String </param>
        /// <returns> The String </returns>
        public static string HexStringToString(string hexStr)
        {
            // Each byte decodes to one Windows-1252 character: "4142" gives "AB".
            Encoding encoding = Encoding.GetEncoding("windows-1252");
            byte[] buffer = HexStringToBytes(hexStr);
            return encoding.GetString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Private method to get integer value for hexadecimal value.
        /// </summary>
        /// <param name="ch">Character represents hexadecimal value.</param>
        /// <returns>Integer value corresponding to hexadecimal character.</returns>
        private static int CharToInt(char ch)
        {
            int returnVal = -1;
            if (ch >= 'A' && ch <= 'F')
            {
                returnVal = ((ch - 'A') + 10);
            }
            else if (ch >= 'a' && ch <= 'f')
            {
                returnVal = ((ch - 'a') + 10);
            }
            else
            {
                // Every other character uses ch - '0', which is exact for '0'–'9' and out of range
                // otherwise, so -1 is never returned.
                returnVal = (ch - '0');
            }

            return returnVal;
        }

        /// <summary>
        /// Swap hex for int64
        /// </summary>
        public static long SwapByteOrderInt64(long value)
        {
            // Working on the unsigned pattern makes right shifts fill with zeros, and each mask
            // keeps one byte at its mirrored place: 0x0102030405060708 becomes 0x0807060504030201.
            ulong number = (ulong)value;

            ulong returnValue = ((number >> 56) & 0x00000000000000FF)
                                | ((number >> 40) & 0x000000000000FF00)
                                | ((number >> 24) & 0x0000000000FF0000)
                                | ((number >> 8) & 0x00000000FF000000)
                                | ((number << 8) & 0x000000FF00000000)
                                | ((number << 24) & 0x0000FF0000000000)
                                | ((number << 40) & 0x00FF000000000000)
                                | ((number << 56) & 0xFF00000000000000);
            return (long)returnValue;
        }

        /// <summary>
        /// Swap hex for int32
        /// </summary>
        public static int SwapByteOrderInt32(int value)
        {
            uint number = (uint)value;
            // Same mirroring for four bytes: 0x11223344 becomes 0x44332211, and the int result is
            // negative exactly when the input's low byte is 0x80 or more.
            uint returnValue = ((number >> 24) & 0x000000FF)
                    | ((number >> 8) & 0x0000FF00)
                    | ((number << 8) & 0x00FF0000)
                    | ((number << 24) & 0xFF000000);

            return (int)returnValue;
        }

        /// <summary>
        /// Swap order of 3 bytes in int value. ex: a b c
        /// Result will be c,b,a
        /// </summary>
        /// <param name="value">input number</param>
        /// <returns>result number with reversed order of 3 bytes 
        /// </returns>
        public static int SwapByteOrderFourBytes(int value)
        {
            uint number = (uint)value;
            // Swaps bytes 0 and 2, keeps byte 1 and clears byte 3: 0xAABBCC becomes 0xCCBBAA, and
            // 0x11AABBCC gives the same result.
            uint returnValue = ((number >> 16) & 0x000000FF)
                    | (number & 0x0000FF00)
                    | ((number << 16) & 0x00FF0000);

            return (int)returnValue;
        }

        
        /// <summary>
        /// Swap order of 2 bytes in int value. ex: a b
        /// Result will be b,a
        /// </summary>
        /// <param name="value">input number</param>
        /// <returns>result number with reversed order of 2 bytes 
        /// </returns>
        public static int SwapByteOrderTwoBytes(int value)
        {
            uint number = (uint)value;
            // Swaps the low two bytes and clears the rest: 0x1234 and 0xAB1234 both give 0x3412.
            uint returnValue = ((number >> 8) & 0x000000FF)
                    | ((number << 8) & 0x0000FF00);

            return (int)returnValue;
        }
    }
    
}
