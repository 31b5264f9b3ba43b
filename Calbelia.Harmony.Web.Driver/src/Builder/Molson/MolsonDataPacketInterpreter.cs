/*
 * Turns a "data"-type packet element into a packet writer for the current command's protocol and
 * attaches it to that command's current send packet. PrepareRomData picks the Molson or Hid writer
 * from the command's Protocol, and both paths build one bytes writer per child element through
 * GetBytesWriter. A child named "bytes" whose text is exactly "repeat.data" is filled from the
 * RepeatDefinition slice for the current loop pass, so the caller must set RepeatDefinition first;
 * every other child goes through MolsonBytesInterpreter. Child order sets byte order in the
 * packet.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Xml.Linq;

    using Context;
    using Helper;

    using Interfaces;

    /// <summary>Data packet interpreter</summary>
    public sealed class MolsonDataPacketInterpreter : IInterpreter
    {
        /// <summary>
        /// Constant packet
        /// </summary>
        public const string ConstantPacket = "packet";

        /// <summary>
        /// Constant byte
        /// </summary>
        public const string ConstantByte = "byte";

        /// <summary>
        /// Constant bytes
        /// </summary>
        public const string ConstantBytes = "bytes";

        /// <summary>
        /// Constant repeat initial
        /// </summary>
        public const string ConstantRepeatInitial = "repeat.initial";

        /// <summary>
        /// Constant repeat increment
        /// </summary>
        public const string ConstantRepeatIncrement = "repeat.increment";

        /// <summary>
        /// Constant repeat length
        /// </summary>
        public const string ConstantRepeatLength = "repeat.length";

        /// <summary>
        /// Constant repeat data
        /// </summary>
        public const string ConstantRepeatData = "repeat.data";              
        #region Properties

        //------------------------
        //          Properties
        //------------------------

        ///<summary>Gets or sets repeat definition</summary>
        public IRepeatDef RepeatDefinition { get; set; }

        #endregion Properties

        void IInterpreter.PrepareRomData(XElement packetELement, ICommandContext context, IParser parser)
        {
            IWriter writer;
            // Protocol is read from the command held by the context; any value other than Molson
            // or Hid throws below.
            if (context.MolsonCommand.Protocol == ProtocolType.Molson)
            {
                writer = InterpreteMolsonDataPacket(context, packetELement);
            }
            else if (context.MolsonCommand.Protocol == ProtocolType.Hid)
            {
                writer = this.InterpreteHidDataPacket(context, packetELement);
            }
            else
            {
                throw new RomBuildException("DS3000", "DataPacketInterpreter: unsupported protocol type");
            }

            // CurrentSendPacket is set only by MolsonCommandWriter.AddSendPacketWriter, so a send
            // packet must have been added to the command before any data packet is interpreted.
            context.MolsonCommand.CurrentSendPacket.AddPacketWriter(writer);
        }

        #region Private Methods

        /// <summary>Interprete Molson packet</summary>
        /// <param name="context">command context</param>
        /// <param name="packetELement">packet element</param>
        /// <returns>Molson packet</returns>
        private IWriter InterpreteMolsonDataPacket(ICommandContext context, XElement packetELement)
        {
            // The width was evaluated from the command's width attribute in the
            // MolsonCommandWriter constructor.
            var packetWidth = context.MolsonCommand.PacketWidth;

            var dataWriter = new MolsonDataPacketWriter(packetWidth);
            
            // Only the Molson writer is given the context's sequence source; at write time it
            // stamps the next number into the packet's first byte. The Hid path below sets no
            // sequence.
            dataWriter.Sequence = context.PacketSequenceNumber;  
          
            foreach (var element in packetELement.Elements())
            {
                // One bytes writer per child element, appended in document order.
                dataWriter.AddBytesWriter(this.GetBytesWriter(packetWidth, element));
            }

            return dataWriter;
        }

        /// <summary>Interprete Hid packet</summary>
        /// <param name="context">command context</param>
        /// <param name="packetELement">packet element</param>
        /// <returns>Hid packet</returns>
        private IWriter InterpreteHidDataPacket(ICommandContext context, XElement packetELement)
        {
            var packetWidth = context.MolsonCommand.PacketWidth;
            var dataWriter = new HidDataPacketWriter(packetWidth);

            foreach (var element in packetELement.Elements())
            {
                dataWriter.AddBytesWriter(this.GetBytesWriter(packetWidth, element));
            }

            return dataWriter;
        }

        private IBytesWriter GetBytesWriter(int width, XElement element)
        {
            IBytesWriter bytesWriter;
            // Both the element name and its whole text must match exactly; "bytes" with any other
            // text is handled by the general interpreter.
            if (element.Name == ConstantBytes && element.Value == ConstantRepeatData)
            {
                // Uses the definition set on this interpreter; a null definition throws inside the
                // helper.
                bytesWriter = InterpreteRepeatDataBytes(width, this.RepeatDefinition);
            }
            else
            {
                // A fresh MolsonBytesInterpreter is built for each element, so no state passes
                // between elements.
                IBytesInterpreter bytesInterpreter = new MolsonBytesInterpreter();
                bytesWriter = bytesInterpreter.PrepareBytesWriter(element);
            }

            return bytesWriter;
        }

        private static IBytesWriter InterpreteRepeatDataBytes(int width, IRepeatDef definition)
        {
            IBytesWriter writer = new MolsonBytesWriter();
            if (definition == null)
            {
                throw new RomBuildException("DS3000", "DataPacketInterpreter: loop definition not set for data packet");
            }

            if (definition.GetData() == null)
            {
                throw new RomBuildException("DS3000", "DataPacketInterpreter: repeat data not set or not resolved");
            }
            
            // The slice may be at most width - 1 bytes; for example a width of 64 allows an
            // Increment up to 63.
            if (definition.Increment > width - 1)
            {
                throw new RomBuildException("DS3000", "DataPacketInterpreter: data packet size overflow, too big repeat increment");
            }

            // The data is a hex string with two characters per byte, so offsets double. Example:
            // Index 4 and Increment 3 give Substring(8, 6), the bytes at positions 4 to 6.
            var value = definition.GetData().Substring(definition.Index * 2, definition.Increment * 2);
            // The slice is stored as hex text and left unparsed here.
            writer.Value.ByteType = BytesType.ByteArrayInString;
            writer.Value.Value = value;

            return writer;
        }

        #endregion  Private Methods
    }
}
