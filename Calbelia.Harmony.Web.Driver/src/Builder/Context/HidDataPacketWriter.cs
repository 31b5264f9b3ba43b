/*
 * Builds one fixed-width packet element from bytes writers that each supply a hex string. Their
 * strings are joined in the order they were added, with a running byte count that throws before
 * the width is exceeded. BytesHelper.SetFirstByte then rewrites the first data byte, given the
 * index of the last data byte and the width, and the text is padded with "00" toward the full
 * width.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Helper;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;


namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    public sealed class HidDataPacketWriter : IWriter
    {
        private const string ConstantPacket = "packet";
        private readonly List<IBytesWriter> m_BytesWriters = new List<IBytesWriter>();
        private int m_PacketWidth;

        public HidDataPacketWriter(int width)
        {
            m_PacketWidth = width;
        }

        public void AddBytesWriter(IBytesWriter writer)
        {
            m_BytesWriters.Add(writer);
        }

        private void Validate()
        {
            // Only a negative width fails here; a width of zero passes and then overflows on the
            // first writer that supplies any bytes.
            if (m_PacketWidth < 0)
            {
                throw new RomBuildException("DS3000", "HidDataPacketWriter: Zero or negative packet width");
            }

            if (m_BytesWriters.Count < 1)
            {
                throw new RomBuildException("DS3000", "HidDataPacketWriter: data content of the data packet not defined");
            }
        }

        /// <summary>
        /// Populate xml rom elements and the return element
        /// </summary>
        /// <param name="element">Root element of rom definition</param>
        /// <returns>element created by this writer</returns>
        XElement IWriter.WriteRomData(XElement element)
        {
            Validate();

            StringBuilder values = new StringBuilder();
            int currentValueLength = 0;
            foreach (var item in m_BytesWriters)
            {
                // GetBytes gives two hex characters per byte, so "0A1B2C" counts as 3 bytes.
                int byteCountForOneBinding = item.GetBytes().Length / 2;
                // The check runs before appending: with width 4, 3 bytes already taken and a
                // 2-byte writer, 5 > 4 and it throws.
                if (currentValueLength + byteCountForOneBinding > m_PacketWidth)
                {
                    throw new RomBuildException("DS3000", "HidDataPacketWriter: packet size overflow");
                }
                values.Append(item.GetBytes());
                currentValueLength += byteCountForOneBinding;
            }

            string actualValue = values.ToString();
            byte firstByte = (byte)StringUtility.ConvertToNumber("0x" + actualValue.Substring(0, 2));

            firstByte = BytesHelper.SetFirstByte(firstByte, currentValueLength - 1, m_PacketWidth);

            string setvalue = ByteUtility.ByteToHexString(firstByte) + actualValue.Substring(2);
            // m_PacketWidth * 2 is the hex length of a full packet, which is 8 characters for
            // width 4.
            setvalue = StringUtility.AppendString(setvalue, "00", m_PacketWidth * 2);
            return new XElement(ConstantPacket, setvalue);
        }
    }
}
