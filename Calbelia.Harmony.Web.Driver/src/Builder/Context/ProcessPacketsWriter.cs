/*
 * Gathers a class name and a set of named parameters, then writes them as a processpackets
 * element. That element carries a classname attribute and a parameters child whose attributes are
 * the stored pairs. The new element is appended to the root passed in, and that root, not the new
 * element, is returned.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Builder.Helper;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    public sealed class ProcessPacketsWriter : IWriter
    {
        public const string ConstantProcessPackets = "processpackets";
        public const string ConstantParameters = "parameters";
        public const string ConstantClassName = "classname";
        public const string ConstantSetKey = "setkey";
        public const string ConstantSequenceIndex = "sequenceindex";
        public const string ConstantSizeIndex = "sizeindex";
        public const string ConstantStartIndex = "startindex";
        public const string ConstantTotalDataSize = "totaldatasize";
        public const string ConstantRepeat = "repeat";
        public const string ConstantProtocol = "protocol";

        /// <summary>
        /// Keys become attribute names on the parameters element, so each key must be a valid XML
        /// name.
        /// </summary>
        private Dictionary<string, string> m_Parameters = new Dictionary<string, string>();
        private string m_ClassName;

        public string ClassName
        {
            get { return m_ClassName; }
            set { m_ClassName = value; }
        }

        public void AddParameter(string key, string value)
        {
            // This is indexer assignment, so a repeated key keeps only its last value.
            m_Parameters[key] = value;
        }

        /// <summary>
        /// Populate xml rom elements and the return element
        /// </summary>
        /// <param name="generatedRom">Root element of rom definition</param>
        /// <returns>root element with the element created by this writer added</returns>
        XElement IWriter.WriteRomData(XElement generatedRom)
        {
            XElement returnElement = new XElement(ConstantProcessPackets,
                new XAttribute(ConstantClassName, m_ClassName));

            XElement parameters = new XElement(ConstantParameters);
            returnElement.Add(parameters);

            // Attribute order is whatever the dictionary enumerates; nothing sorts it.
            foreach (KeyValuePair<string, string> item in m_Parameters)
            {
                XAttribute atrib = new XAttribute(item.Key, item.Value);
                parameters.Add(atrib);
            }

            generatedRom.Add(returnElement);
            return generatedRom;
        }
    }
}
