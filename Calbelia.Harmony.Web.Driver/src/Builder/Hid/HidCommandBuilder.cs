/*
 * Parses an HID command template by walking its child elements in document order and handing each
 * send or receive element to its own packet parser, all of which share the command's context, so
 * every parsed packet lands in that one context.
 */
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Context;

namespace Calbelia.Harmony.Web.Driver.Builder.Hid
{
    /// <summary>
    /// Only send and receive child elements are handled; any other child of the template is
    /// silently skipped.
    /// </summary>
    public sealed class HidCommandBuilder : CommandBuilder
    {
        public HidCommandBuilder(XElement element, OperationContext context) : base(element, context)
        {
        }

        protected override void Parse()
        {
            // Send and receive elements may interleave, and each is parsed as soon as it is
            // reached, so their order in the template is the order they are written to the
            // context.
            foreach (XElement element in CommandTemplate.Elements())
            {
                if (element.Name == ConstantSendPacketParser)
                {
                    HidSendPacketParser sendPacketParser = new HidSendPacketParser(element, CommandContext);
                    sendPacketParser.Parse();
                }
                else if (element.Name == ConstantReceivePacketParser)
                {
                    var receivePacketParser = new ReceivePacketsParser(element, CommandContext);
                    ((Interfaces.IParser)receivePacketParser).Parse();
                }
            }
        }
    }
}
