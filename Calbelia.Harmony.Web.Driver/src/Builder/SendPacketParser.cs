/*
 * Walks the direct children of a send-packets node and hands each one to the interpreter
 * registered under its element name. It passes the shared command context and the parser itself.
 * Subclasses register their interpreters, as HidSendPacketParser does in its constructor. SetEcho
 * stores an echo element on the context's receive packet.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder
{
    public class SendPacketParser : IParser
    {
        public const string ConstantPacket = "packet";
        public const string ConstantRepeat = "repeat";

        private XElement m_SendPacketsNode;
        private ICommandContext m_Context;
        private Dictionary<string, IInterpreter> m_Interpreters;

        protected SendPacketParser(XElement node, ICommandContext context)
        {
            m_Interpreters = new Dictionary<string,IInterpreter>();
            m_SendPacketsNode = node;
            m_Context = context;
        }

        protected void AddInterpreter(string key, IInterpreter interpreter)
        {
            // Dictionary.Add throws on a duplicate key, so each element name can be registered
            // only once.
            m_Interpreters.Add(key, interpreter);
        }

        #region IParser Members

        /// <summary>
        /// Parses all the xml nodes and builds xml elements which adds to generatedrom element.
        /// </summary>
        public void Parse()
        {
            IInterpreter interpreter;
            foreach (XElement element in m_SendPacketsNode.Elements())
            {
                // Names are matched with XName.ToString, which puts a namespace in braces before
                // the local name. A namespaced packet element therefore finds no interpreter.
                if (m_Interpreters.TryGetValue(element.Name.ToString(), out interpreter))
                {
                    interpreter.PrepareRomData(element, m_Context, this);
                }
                else
                {
                    throw new RomBuildException("DS3000",
                        string.Format(CultureInfo.CurrentCulture,
                        "SendPacketParser: Parse(): the node {0} not found!", element.Name.ToString()));
                }
            }
        }

        /// <summary>
        /// Sets echo value to context.ReceivePacket.EchoElement
        /// </summary>
        /// <param name="echo">Echo element</param>
        public void SetEcho(XElement echo)
        {
            m_Context.ReceivePacket.EchoElement = echo;
        }

        #endregion
    }
}
