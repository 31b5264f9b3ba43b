namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using System.Xml.Linq;

    /// <summary>
    /// Molson Parser interface implementation for send packet commands
    /// </summary>
    public sealed class MolsonSendPacketParser : SendPacketParser
    {
        /// <summary>
        /// Initializes a new instance of the MolsonSendPacketParser class
        /// </summary>
        /// <param name="node">Root element of device command</param>
        /// <param name="context">Command context</param>
        public MolsonSendPacketParser(XElement node, ICommandContext context)
            : base(node, context)
        {
            // Interpreters are keyed by element name; packet and repeat are the only ones this
            // parser handles.
            AddInterpreter(ConstantPacket, new MolsonPacketInterpreter());
            AddInterpreter(ConstantRepeat, new MolsonRepeatCommandInterpreter());
        }
    }
}
