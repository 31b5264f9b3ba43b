namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Helper;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;
    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// CommandPacketWriter: This class interpret the command packet definition and collect the packets byte values.
    /// The packet bytes will be written to the xml document representing the ROM.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interface.MolsonPacketWriter")]
    public sealed class MolsonCommandPacketWriter : IWriter
    {
        /// <summary>
        /// command packet type
        /// </summary>
        public const string ConstantPacket = "packet";

        // packet width
        private int m_PacketWidth;

        private List<IBytesWriter> m_Bytes;

        /// <summary>
        /// Initializes a new instance of the CommandPacketWriter class.
        /// </summary>
        /// <param name="packetWidth">packet width</param>
        public MolsonCommandPacketWriter(int packetWidth)
        {
            m_PacketWidth = packetWidth;
            Protocol = ProtocolType.Molson;
            m_Bytes = new List<IBytesWriter>();
            PacketType = CommandPacketType.Command;
        }

        /// <summary>
        /// Add BytesWriter to the writer list.
        /// </summary>
        /// <param name="writer">generic BytesWrite</param>
        public void AddBytes(IBytesWriter writer)
        {
            m_Bytes.Add(writer);
        }

        /// <summary>
        /// Accept the packet count from the burn loop commands and update the packets number
        /// byte in the packet.
        /// </summary>
        /// <param name="count">packets count</param>
        public void SetPacketsNumber(int count)
        {                       
            // Update burn loop packet data on the numpackets element for all packets because
            //   we need to update non Skipping sequence packets, driving the complexity of our
            //   package builder requires this change
            foreach (IBytesWriter writer in m_Bytes)
            {
                // Only the packet-count placeholders are overwritten, so every packet carrying one
                // receives the same count.
                if (writer.Value.ByteType == BytesType.PacketsNumberByte || writer.Value.ByteType == BytesType.PacketsNumberWord)
                {
                    writer.Value.Value = count;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the ADP command protocol type
        /// </summary>
        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// Gets or Sets the ADP hardware sequence number, supports non-skipping mode.
        /// </summary>
        public ISequenceNumber Sequence { get; set; }

        /// <summary>
        /// Gets or sets the CommandPacketType (Command - by default, Done)
        /// </summary>
        public CommandPacketType PacketType { get; set; }

        /// <summary>
        /// Validate the packet propertis
        /// </summary>
        private void Validate()
        {
            if (m_PacketWidth <= 0)
            {
                throw new RomBuildException("DS3000", "CommandPacketWriter: invalid packet width");
            }
        }

        /// <summary>
        /// Concatenate all the bytes defined in the packet element, and write out the packet element.
        /// </summary>
        /// <param name="element">empty element to fill</param>
        /// <returns>packet element with all the formatted bytes in the node</returns>
        XElement IWriter.WriteRomData(XElement element)
        {
            // A zero or negative width fails here before any bytes are written.
            Validate();

            StringBuilder sbPacket = new StringBuilder();
            int packetIndex = 0;
            int size;
            
            foreach (IBytesWriter writer in m_Bytes)
            {
                // Each hex string is two characters per byte, so halving the length gives the byte
                // count.
                size = writer.GetBytes().Length / 2;
                // The check happens before appending, so an oversized field aborts without
                // producing a truncated packet.
                if (packetIndex + size > m_PacketWidth)
                {
                    throw new RomBuildException("DS3000", "CommandPacketWriter: packet size overflow!");
                }

                sbPacket.Append(writer.GetBytes());
                packetIndex += size;
            }

            //fill with 00.
            string packet = StringUtility.AppendString(sbPacket.ToString(), "00", m_PacketWidth * 2);
            if (Protocol == ProtocolType.Hid)
            {
                // A Parameter packet may hold at most 8 bytes of content, since packetIndex - 1
                // must not exceed 7.
                if (packetIndex - 1 > 7)
                {
                    throw new RomBuildException("DS3000", "CommandPacketWriter: the hid command packet size is too big");
                }

                // The first byte is rewritten to carry the content length minus one, combined with
                // the packet width.
                byte firstByte = Convert.ToByte(StringUtility.ConvertToNumber("0x" + packet.Substring(0, 2)));
                firstByte = firstByte.SetFirstByte(packetIndex - 1, m_PacketWidth);
                packet = ByteUtility.ByteToHexString(firstByte) + packet.Substring(2);
            }
            else if (Protocol == ProtocolType.Molson && Sequence != null)
            {
                // A Done packet that holds only one byte keeps no sequence number; every other
                // packet takes the next number into byte offset 2. This assumes the packet is at
                // least 4 bytes wide.
                if (packetIndex > 1 || PacketType == CommandPacketType.Command)
                {
                    string nextNumber = ByteUtility.ByteToHexString(Sequence.NextNumber);
                    // Characters 4 to 5 are byte 2 of the padded packet, and they are overwritten
                    // with the sequence number.
                    packet = packet.Substring(0, 4) + nextNumber + packet.Substring(6);                    
                }
                else
                {
                    // Reset Sequence to 0xfe on Done Packets, since the sequence number is passed around by pointer we are updating what
                    //   is needed for additional OUI writes in the future.
                    Sequence.Done = 0xfe;
                }
            }

            return new XElement(ConstantPacket, packet);
        }
    }
}
