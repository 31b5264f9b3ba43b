/*
 * Dispatches each child of a receive-packets element to an interpreter chosen by the element's
 * name. The constructor fills a fixed name-to-interpreter table. Parse then walks the children in
 * document order, passing the shared command context and this parser. An interpreter can therefore
 * call SetEcho to store an echo element on the context's receive packet.
 */
namespace Calbelia.Harmony.Web.Driver.Builder
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.Linq;
    using Interfaces;
    using Interpreter;

    /// <summary>
    /// ReceivePacketsParser
    /// </summary>
    public sealed class ReceivePacketsParser : IParser
    {
        private XElement m_ReceivePacketsNode;
        private ICommandContext m_Context;
        /// <summary>
        /// One interpreter instance per name, reused for every matching child during the parser's
        /// lifetime.
        /// </summary>
        private Dictionary<string, IInterpreter> m_Interpreters;

        /// <summary>
        /// Sets up interpreters
        /// </summary>
        private void Initialize()
        {
            // Keys are lowercase and compared exactly, so element names must match them in case.
            m_Interpreters = new Dictionary<string, IInterpreter>();
            m_Interpreters.Add("echointerpreter", new EchoInterpreter());
            m_Interpreters.Add("checkinterpreter", new CheckInterpreter());
            m_Interpreters.Add("receivepacketsinterpreter", new ReceivePacketsInterpreter());
            m_Interpreters.Add("setinterpreter", new SetInterpreter());
            m_Interpreters.Add("readflashinterpreter", new ReadFlashInterpreter());
            m_Interpreters.Add("endpacketinterpreter", new EndPacketInterpreter());
            m_Interpreters.Add("processpacketsinterpreter", new ProcessPacketsInterpreter());
            m_Interpreters.Add("validateinterpreter", new ValidateInterpreter());
        }

        /// <summary>
        /// Initializes a new instance of the ReceivePacketsParser class
        /// </summary>
        /// <param name="receivePacketsNode">Root element of receive packet commands</param>
        /// <param name="context">Command context</param>
        public ReceivePacketsParser(XElement receivePacketsNode, ICommandContext context)
        {
            Initialize();
            m_ReceivePacketsNode = receivePacketsNode;
            m_Context = context;
        }

        #region IParser Members

        /// <summary>
        /// Parses ReceivePackets root element
        /// </summary>
        void IParser.Parse()
        {
            IInterpreter interpreter;
            foreach (XElement element in m_ReceivePacketsNode.Elements())
            {
                // XName.ToString puts any namespace in braces before the local name, so only
                // elements without a namespace can match these keys.
                if (m_Interpreters.TryGetValue(element.Name.ToString(), out interpreter))
                {
                    interpreter.PrepareRomData(element, m_Context, this);
                }
                else
                {
                    // An unknown element stops parsing; children before it have already been
                    // handed to their interpreters.
                    throw new RomBuildException(
                        "DS3000", 
                        string.Format(CultureInfo.CurrentCulture, "ReceivePacketsParser: the node {0} not found!", element.Name.ToString()));
                }
            }
        }

        /// <summary>
        /// Sets echo value to context.ReceivePacket.EchoElement
        /// </summary>
        /// <param name="echo">Echo element</param>
        void IParser.SetEcho(XElement echo)
        {
            // Overwrites any echo element set earlier on the same context.
            m_Context.ReceivePacket.EchoElement = echo;
        }

        #endregion
    }
}
