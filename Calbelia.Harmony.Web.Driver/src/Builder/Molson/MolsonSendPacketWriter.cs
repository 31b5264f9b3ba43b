namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System.Collections.ObjectModel;
    using System.Xml.Linq;
    using Interfaces;

    /// <summary>
    /// Molson version, send packet writer overrides SendPacketWriter for writing command element.
    /// </summary>
    public sealed class MolsonSendPacketWriter : IWriter
    {
        public const string ConstantCommand = "command";
        public const string ConstantSend = "send";
        public const string ConstantPackets = "packets";
        public const string ConstantPacket = "packet";
        private Collection<IWriter> m_PacketWriters = new Collection<IWriter>();

        /// <summary>
        /// Returns the packet writers of the SendPacketWriter for testing purpose
        /// </summary>
        public Collection<IWriter> PacketWrites
        {
            get { return m_PacketWriters; }
        }

        /// <summary>
        /// Adds a IWriter instance for building command element on SendPacketWriter
        /// </summary>
        /// <param name="writer">IWriter</param>
        public void AddPacketWriter(IWriter writer)
        {
            if (writer == null)
            {
                throw new RomBuildException("DS3000", "SendPacketWriter: AddPacketWriter: null parameter");
            }

            m_PacketWriters.Add(writer);
        }

        /// <summary>
        /// Verifies before building Rom data
        /// </summary>
        /// <param name="cmdElem">Send element</param>
        private static void Validate(XElement cmdElem)
        {
            if (cmdElem == null)
            {
                throw new RomBuildException("DS3000", "SendPacketWriter: Validate: null command element");
            }

            if (cmdElem.Name.LocalName != ConstantCommand)
            {
                throw new RomBuildException("DS3000", "SendPacketWriter: Validate: invalid command element");
            }
        }

        /// <summary>
        /// Builds 'command' send element.
        /// </summary>
        /// <param name="cmdElem">Send element</param>
        /// <returns>Returns command element</returns>
        XElement IWriter.WriteRomData(XElement cmdElem)
        {
            Validate(cmdElem);

            var packetsElem = new XElement(ConstantPackets);
            // When a command packet comes first and there is more than one writer, it is told the
            // total writer count before anything is written, because its own output depends on
            // that count. The count includes the command packet itself.
            if (m_PacketWriters.Count > 1 && m_PacketWriters[0] is MolsonCommandPacketWriter)
            {
                var commandPacketWriter = (MolsonCommandPacketWriter)m_PacketWriters[0];
                commandPacketWriter.SetPacketsNumber(m_PacketWriters.Count);
            }

            foreach (IWriter writer in m_PacketWriters)
            {
                // Packet writers are called with null and build their elements from scratch;
                // output order follows the order in which writers were added.
                packetsElem.Add(writer.WriteRomData(null));
            }

            var sendElem = new XElement(ConstantSend, packetsElem);

            // The send element is appended to the element passed in, so the caller's XML tree is
            // changed in place.
            cmdElem.Add(sendElem);

            return cmdElem;
        }
    }
}
