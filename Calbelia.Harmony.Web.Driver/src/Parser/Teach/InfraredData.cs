/*
 * Decodes one raw capture packet. The high nibble of byte 0 is the command code. Byte 1 holds a
 * four-bit sequence number and a four-bit error code. Two-byte timing words start at offset 2, and
 * their count is derived from the last byte.
 */
namespace Calbelia.Harmony.Web.Driver.Parser.Teach
{
    using Calbelia.Harmony.Web.Driver.Utility;

    public class InfraredData
    {
        public const int ConstantIRCapData = 0x90;
        public const int ConstantIRCapDone = 0xF0;
        public const int ConstantIRCapSuccess = 0;

        private byte[] m_Data;

        public InfraredData(byte[] data)
        {
            // A packet must be non-empty and have an even length.
            if (data == null || data.Length < 1 || data.Length % 2 != 0)
            {
                throw new InvalidIRDataException();
            }
            m_Data = data;
        }

        public int CommandCode
        {
            get
            {
                // 0xF0 doubles as a mask for the high nibble, so a first byte of 0x93 reads as a
                // data packet (0x90).
                return m_Data[0] & ConstantIRCapDone;
            }
        }

        public int Sequence
        {
            get
            {
                return (m_Data[1] & ConstantIRCapDone) >> 4;
            }
        }

        public int ErrorCode
        {
            get
            {
                return m_Data[1] & 0x0F;
            }
        }

        public int WordLength
        {
            get
            {
                // For example, a last byte of 10 gives (10 - 2) / 2 = 4 words, at offsets 2, 4, 6
                // and 8.
                return (m_Data[m_Data.Length - 1] - 2) / 2;
            }
        }

        public int GetInfraredWord(int index)
        {
            if (index >= WordLength)
            {
                throw new InvalidIRDataException();
            }
            int position = index * 2 + 2;

            // Word i spans bytes 2i+2 and 2i+3 and is read big-endian.
            return ByteUtility.GetNumberFromByteArray(m_Data, position, 2, ByteOrder.BigEndian);
        }
    }
}
