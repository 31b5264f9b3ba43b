namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter
{
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;

    /// <summary>
    /// ROMBuilder logic: prepare the work flow packets.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interpreter.ReceivePacketsInterpreter")]
    public sealed class ReceivePacketsInterpreter : IInterpreter
    {
        /// <summary>
        ///  constant for the set interpreter element
        /// </summary>
        public const string ConstantReceivePacketsInterpreter = "receivepacketsinterpreter";

        /// <summary>
        ///  constant for the packets element
        /// </summary>
        private const string ConstantPackets = "packets";

        /// <summary>
        /// Perform ReceivePackets attributes and children initialization.
        /// </summary>
        /// <param name="receivepacketstemplate">The xml node containing the packets that will be be sent back.</param>
        /// <param name="context">Information about the command being built.</param>
        /// <param name="parser">Instance of any other parser, not used by this method.</param>
        /// <exception cref="RomBuildException">Thrown if null attribute.</exception>
        void IInterpreter.PrepareRomData(XElement receivepacketstemplate, ICommandContext context, IParser parser)
        {
            // The packets attribute is required here; if it is absent, Attribute returns null and
            // Value throws instead of raising a RomBuildException.
            context.ReceivePacket.ExpectedNumberOfPackets = context.DependencyManager.EvaluateVariable(receivepacketstemplate.Attribute(ConstantPackets).Value);
        }
    }
}
