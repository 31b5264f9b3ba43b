namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Context;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;

    /// <summary>
    /// ParameterCommandBuilder: build the ROM supporting paramter command.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interface.MolsonCommandBuilder")]
    public sealed class MolsonCommandBuilder : CommandBuilder
    {
        /// <summary>
        /// Initializes a new instance of the ParameterCommandBuilder class.
        /// </summary>
        /// <param name="element">root element of the command template</param>
        /// <param name="context">command context ( build properties ) instance</param>
        public MolsonCommandBuilder(XElement element, OperationContext context)
            : base(element, context)
        {
        }

        /// <summary>
        /// Interpret the ROM template xml with the parsers for "sendpacket", and "recvpacket" only
        /// since the comman set is not supported in the parameter command.
        /// </summary>
        protected override void Parse()
        {
            // Any element other than the send and receive packet elements is ignored, not
            // rejected.
            foreach (XElement element in CommandTemplate.Elements())
            {
                if (element.Name == ConstantSendPacketParser)
                {
                    IParser sendPacketParser = new MolsonSendPacketParser(element, CommandContext);
                    sendPacketParser.Parse();
                }

                if (element.Name == ConstantReceivePacketParser)
                {
                    IParser receivePacketsParser = new ReceivePacketsParser(element, CommandContext);
                    receivePacketsParser.Parse();
                }
            }
        }
    }
}
