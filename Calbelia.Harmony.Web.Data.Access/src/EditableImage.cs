/*
 * Holds a width-by-height RGBA buffer, four bytes per pixel in row-major order, that SetPixel
 * fills and GetStream encodes as a fresh PNG. The PNG is the signature, an IHDR chunk, one IDAT
 * chunk holding every row zlib-compressed behind a zero filter byte, then IEND. WriteChunk frames
 * each chunk with its big-endian length and a CRC from Crc32, and WriteInt does every big-endian
 * write.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// An RGBA pixel buffer that the favourite-channel image scaler fills pixel by pixel and then
    /// reads back encoded as a PNG stream.
    /// </summary>
    public class EditableImage
    {
        private readonly int m_Width;
        private readonly int m_Height;
        private readonly byte[] m_Pixels;

        public EditableImage(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new byte[width * height * 4];
        }

        public void SetPixel(int col, int row, byte red, byte green, byte blue, byte alpha)
        {
            // Row-major offset of the pixel's red byte; for width 10, col 3 and row 2 it is
            // (2*10+3)*4 = 92, so bytes 92 to 95 take red, green, blue and alpha.
            int i = ((row * m_Width) + col) * 4;
            m_Pixels[i] = red;
            m_Pixels[i + 1] = green;
            m_Pixels[i + 2] = blue;
            m_Pixels[i + 3] = alpha;
        }

        /// <summary>
        /// The image as a PNG (8-bit RGBA, no filtering), positioned at its start.
        /// </summary>
        public Stream GetStream()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);

            // Bytes 10 to 12 stay zero, which selects the standard compression, the standard
            // filter method and no interlacing.
            byte[] header = new byte[13];
            WriteInt(header, 0, m_Width);
            WriteInt(header, 4, m_Height);
            header[8] = 8;  // bit depth
            header[9] = 6;  // colour type: RGBA
            WriteChunk(png, "IHDR", header);

            var raw = new MemoryStream();
            // leaveOpen keeps raw readable after the zlib stream is disposed, and disposing at the
            // end of the block flushes the last compressed data, so raw.ToArray must come after
            // the block.
            using (var zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                for (int row = 0; row < m_Height; row++)
                {
                    zlib.WriteByte(0); // filter: none
                    zlib.Write(m_Pixels, row * m_Width * 4, m_Width * 4);
                }
            }
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);

            // Rewound so the reader starts at the signature rather than at the end of what was
            // written.
            png.Position = 0;
            return png;
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] length = new byte[4];
            WriteInt(length, 0, data.Length);
            stream.Write(length, 0, 4);
            // The CRC covers the type and the data but not the length, so both go into one buffer
            // that is written and checksummed together; the empty IEND gives a four-byte buffer.
            byte[] typeAndData = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++)
            {
                typeAndData[i] = (byte)type[i];
            }
            Array.Copy(data, 0, typeAndData, 4, data.Length);
            stream.Write(typeAndData, 0, typeAndData.Length);
            byte[] crc = new byte[4];
            WriteInt(crc, 0, (int)Crc32(typeAndData));
            stream.Write(crc, 0, 4);
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            // Big-endian, as PNG requires; 300 becomes 00 00 01 2C, and the uint CRC cast to int
            // keeps its bits.
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
