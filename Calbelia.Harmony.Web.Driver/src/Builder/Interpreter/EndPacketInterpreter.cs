using System;
using System.Globalization;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter {
    /// <summary>
    /// Wrapper class of EndPacketInterpreter
    /// </summary>
    public sealed class EndPacketInterpreter : IInterpreter {
        /// <summary>
        /// Common expression of endpacket interpreter
        /// </summary>
        public const string ConstantEndPacketInterpreter = "endpacketinterpreter";

        /// <summary>
        /// Attriobute value of endpacket
        /// </summary>
        private const string ConstantValue = "value";

        /// <summary>
        /// Attribute length of endpacket
        /// </summary>
        private const string ConstantLength = "length";

        /// <summary>
        /// Load values of EndPacketInterpreter Element
        /// </summary>
        /// <param name="endPacketElement">endpacket element</param>
        /// <param name="context">generating rom context</param>
        /// <param name="parser">resolving dependency parser</param>
        void IInterpreter.PrepareRomData(XElement endPacketElement, ICommandContext context, IParser parser) {
            var writer = new EndPacketWriter();
            string value = endPacketElement.Attribute(ConstantValue).Value;
            // Length counts bytes, so it is doubled to give hex characters: a length of 4 pads
            // "FF" to "FF000000".
            var lenght =
                2 *
                Convert.ToInt32(context.DependencyManager.EvaluateVariable(endPacketElement.Attribute(ConstantLength).Value),
                                CultureInfo.CurrentCulture);
            // A value already as long as the padded length, or longer, is kept unchanged and never
            // cut.
            if ((lenght - value.Length) > 0) {
                value = value.PadRight(lenght, '0');
            }
            writer.Value = value;
            // Replaces any earlier end packet writer.
            context.ReceivePacket.EndPacketWriter = writer;
        }
    }
}
