using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Builder.Molson;

namespace Calbelia.Harmony.Web.Driver.Builder.Hid
{
    public class HidPacketInterpreter : IInterpreter
    {
        /// <summary>
        /// New implementation to prepare the rom data
        /// </summary>
        /// <param name="elements">xml elments to be interpreted</param>
        /// <param name="context">Context information for the Rom generation</param>
        /// <param name="parser">parser which has control over this interpreter</param>
        public void PrepareRomData(XElement elements, ICommandContext context, IParser parser)
        {
            // Every child element adds its bytes to a single command packet that uses the current
            // sequence number.
            MolsonCommandPacketWriter commandPacketWriter = new MolsonCommandPacketWriter(context.MolsonCommand.PacketWidth);
            commandPacketWriter.Sequence = context.PacketSequenceNumber;

            foreach (XElement element in elements.Elements())
            {
                IBytesInterpreter interpreter = new MolsonBytesInterpreter();
                commandPacketWriter.AddBytes(interpreter.PrepareBytesWriter(element));
            }

            commandPacketWriter.Protocol = ProtocolType.Hid;

            // A send packet is created the first time, and later packets are appended to it.
            if (context.MolsonCommand.CurrentSendPacket == null)
            {
                context.MolsonCommand.AddSendPacketWriter(new MolsonSendPacketWriter());
            }
            context.MolsonCommand.CurrentSendPacket.AddPacketWriter(commandPacketWriter);
        }
    }
}
