using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    /// <summary>
    /// Writes packet lines for an end packet
    /// </summary>                                   
    public sealed class EndPacketWriter : IWriter
    {
        /// <summary>
        /// Constant End Packet
        /// </summary>
        public const string ConstantEndPacket = "endpacket";
        /// <summary>
        /// The text content of the end packet node. A null value produces an empty element.
        /// </summary>
        private string m_Value;

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        public string Value
        {
            get
            {
                return this.m_Value;
            }

            set
            {
                this.m_Value = value;
            }
        }

        /// <summary>
        /// Add the weite end packet node
        /// </summary>
        /// <param name="generatedRom">Current image data</param>
        /// <returns>The result image data</returns>
        XElement IWriter.WriteRomData(XElement generatedRom)
        {
            // Each call appends another end packet node. The writer does not check whether one is
            // already present.
            var endPacketNode = new XElement(ConstantEndPacket, this.m_Value);
            generatedRom.Add(endPacketNode);

            return generatedRom;
        }
    }
}
