namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Context;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;

    /// <summary>
    /// CommandPacketInterpreter: interpret the command packet definition template.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interpreter.MolsonCommandPacketInterpreter")]
    public sealed class MolsonCommandPacketInterpreter : IInterpreter
    {
        /// <summary>
        /// packet element: both the command and done packet
        /// </summary>
        public const string ConstantPacket = "packet";

        /// <summary>
        /// byte element
        /// </summary>
        public const string ConstantByte = "byte";

        /// <summary>
        /// bytes element
        /// </summary>
        public const string ConstantBytes = "bytes";

        /// <summary>
        /// parameter element
        /// </summary>
        public const string ConstantParameter = "param";

        /// <summary>
        /// type element: PacketType.Command
        /// </summary>
        public const string ConstantType = "type";

        /// <summary>
        /// command: PacketType.Command
        /// </summary>
        public const string ConstantCommand = "command";

        /// <summary>
        /// done: the last packet of the command
        /// </summary>
        public const string ConstantDone = "done";

        /// <summary>
        /// parse the command packet definition and add to the command builder context
        /// </summary>
        /// <param name="packetELement">packet element</param>
        /// <param name="context">build context</param>
        /// <param name="parser">passed parser that invoked this interpreter</param>
        void IInterpreter.PrepareRomData(XElement packetELement, ICommandContext context, IParser parser)
        {
            // type attribute
            XAttribute typeAttribute = packetELement.Attribute(ConstantType);
            if (typeAttribute == null)
            {
                throw new RomBuildException("DS3000", "CommandPacketInterpreter: type attribute not defined in packet element");
            }

            string type = typeAttribute.Value;
            // Only command and done packets are handled here; any other type is an error.
            if (type != ConstantCommand && type != ConstantDone)
            {
                throw new RomBuildException("DS3000", "CommandPacketInterpreter: packet is not the command packet type");
            }

            // command packet or done packet
            MolsonCommandPacketWriter packet = new MolsonCommandPacketWriter(context.MolsonCommand.PacketWidth);

            // MOLSON Hardware uses non-skipping sequence number thus we need to pass and update the 
            // packet sequence number obtained from the context
            packet.Sequence = context.PacketSequenceNumber;
            // Packets default to Command, so only the done case needs setting.
            if (type == ConstantDone)
            {
                packet.PacketType = CommandPacketType.Done;
            }

            // command packet always have sequennce number which will be assigned in the writer
            foreach (XElement child in packetELement.Elements())
            {
                IBytesInterpreter bytesInterpreter;

                // Child elements other than byte, bytes and param are skipped silently.
                if (child.Name == ConstantByte || child.Name == ConstantBytes)
                {
                    bytesInterpreter = new MolsonBytesInterpreter();
                    packet.AddBytes(bytesInterpreter.PrepareBytesWriter(child));
                }
                else if (child.Name == ConstantParameter)
                {
                    bytesInterpreter = new MolsonParameterInterpreter();
                    packet.AddBytes(bytesInterpreter.PrepareBytesWriter(child));
                }
            }

            packet.Protocol = context.MolsonCommand.Protocol; // propagate protocol type for parameter commands
            // A send packet writer is created lazily, the first time a packet needs one.
            if (context.MolsonCommand.CurrentSendPacket == null)
            {
                context.MolsonCommand.AddSendPacketWriter(new MolsonSendPacketWriter());
            }

            context.MolsonCommand.CurrentSendPacket.AddPacketWriter(packet);
        }
    }
}
