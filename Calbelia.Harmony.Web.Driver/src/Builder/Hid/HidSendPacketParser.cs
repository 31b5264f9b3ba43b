/*
 * Sets up the base send-packet parser so that packet and repeat children go to the Molson packet
 * and repeat-command interpreters.
 */
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Molson;

namespace Calbelia.Harmony.Web.Driver.Builder.Hid
{
    public class HidSendPacketParser : SendPacketParser
    {
        public HidSendPacketParser(XElement node, Interfaces.ICommandContext context) : base(node, context)
        {
            AddInterpreter(ConstantPacket, new MolsonPacketInterpreter());
            AddInterpreter(ConstantRepeat, new MolsonRepeatCommandInterpreter());
        }
    }
}
