/*
 * Dispatches a "packet" element by its type attribute: "command" goes to
 * MolsonCommandPacketInterpreter and "data" to MolsonDataPacketInterpreter, each given the same
 * context and parser. Validate runs first and rejects a null element, a wrong element name or a
 * missing type. A new interpreter is built for each call, so no state carries between packets; in
 * particular the data interpreter made here has no RepeatDefinition, so a "repeat.data" bytes
 * child under such a packet throws.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;

    using Context;
    using Interfaces;

    /// <summary>Packet interpreter</summary>
    public sealed class MolsonPacketInterpreter : IInterpreter
    {
        /// <summary>Type Xml attribute</summary>
        public const string ConstantType = "type";

        /// <summary>command</summary>
        public const string ConstantCommand = "command";

        /// <summary>Xml Attribute data</summary>
        public const string ConstantData = "data";

        #region Methods

        //------------------------
        //          Methods
        //------------------------

        /// <summary>Validates the packet element</summary>
        private static void Validate(XElement element)
        {
            if (element == null)
            {
                throw new RomBuildException("DS3000", "PacketInterpreter: null input parameter");
            }

            // Only the local name is compared, so a "packet" element in any XML namespace passes.
            if (element.Name.LocalName != "packet")
            {
                string name = element.Name.LocalName;
                throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "PacketInterpreter: invalid xml element: {0}", name));
            }

            XAttribute typeAttribute = element.Attribute(ConstantType);
            if (typeAttribute == null)
            {
                throw new RomBuildException("DS3000", "PacketInterpreter: missing 'type' attribute in packet element");
            }
        }

        void IInterpreter.PrepareRomData(XElement element, ICommandContext context, IParser parser)
        {
            Validate(element);

            string type = element.Attribute(ConstantType).Value;
            // The type value is compared case-sensitively; "Command" or "Data" fall through to the
            // error below.
            if (type == ConstantCommand)
            {
                IInterpreter commandPacketInterpreter = new MolsonCommandPacketInterpreter();
                commandPacketInterpreter.PrepareRomData(element, context, parser);
            }
            else if (type == ConstantData)
            {
                IInterpreter dataPacketInterpreter = new MolsonDataPacketInterpreter();
                dataPacketInterpreter.PrepareRomData(element, context, parser);
            }
            else
            {
                 // Any type other than the two handled values, including an empty one, is rejected
                 // here.
                 throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture,  "PacketInterpreter: not supported packet type: {0}", type));
            }
        }

        #endregion Methods
    }
}
