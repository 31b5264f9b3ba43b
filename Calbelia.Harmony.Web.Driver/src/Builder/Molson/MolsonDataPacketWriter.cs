/*
 * Builds one fixed-width hex "packet" element from an ordered list of bytes writers. WriteRomData
 * validates, then concatenates each writer's hex output while counting bytes against PacketWidth.
 * The first two bytes act as a header: the first becomes the next sequence number when Sequence is
 * set, and the second becomes the count of bytes after those two. The string is then padded with
 * "00" out to PacketWidth bytes.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System.Text;
    using System.Xml.Linq;

    using Utility;

    using Interfaces;

    /// <summary>Packet data writer</summary>
    public sealed class MolsonDataPacketWriter : IWriter
    {
        /// <summary>
        /// Constant packet
        /// </summary>
        public const string ConstantPacket = "packet";

        #region Fields

        //---------------
        //     Fields
        //---------------

        /// <summary>List of bytes writers</summary>
        private List<IBytesWriter> m_BytesWriters = new List<IBytesWriter>();

        #endregion Fields

        #region Constructor(s)

        //---------------------
        //  Constructor(s)
        //---------------------

        /// <summary>Initializes a new instance of the <see cref="MolsonDataPacketWriter"/> class.</summary>
        /// <param name="packetWidth">Packet width</param>
        public MolsonDataPacketWriter(int packetWidth)
        {
            this.PacketWidth = packetWidth;
        }
        #endregion Constructor(s)

        #region Methods

        //---------------------
        //          Methods
        //---------------------

        /// <summary>Adds bytes writer</summary>
        /// <param name="writer">bytes writer</param>
        public void AddBytesWriter(IBytesWriter writer)
        {
            this.m_BytesWriters.Add(writer);
        }

		#endregion Methods

		#region Properties
		
        //---------------------
        //     Properties
        //---------------------

        /// <summary>Gets packet width</summary>
        public int PacketWidth { get; private set; }

        /// <summary>
        /// Gets or sets Packet sequence number.
        /// </summary>
        public ISequenceNumber Sequence { get; set; }
        #endregion Properties

        /// <summary>Validates packet</summary>
        private void Validate()
        {
            // The first two bytes are header bytes, so a width of 2 or less leaves no room for
            // data.
            if (this.PacketWidth <= 2)
            {
                throw new RomBuildException("DS3000", "DataPacketWriter: invalid packet width");
            }

            if (this.m_BytesWriters.Count < 1)
            {
                throw new RomBuildException("DS3000", "DataPacketWriter: data content of the data packet not defined");
            }
        }

        XElement IWriter.WriteRomData(XElement generatedRom)
        {
            this.Validate();

            var builder = new StringBuilder();
            int byteNum = 0;
            foreach (IBytesWriter writer in this.m_BytesWriters)
            {
                // GetBytes returns hex text, so the byte count is half its length.
                int bytesLength = writer.GetBytes().Length / 2;
                // Example: with PacketWidth 8, writers of 3 and 4 bytes fit (7 bytes), and a
                // further 2-byte writer would make 9 and throw.
                if (byteNum + bytesLength > this.PacketWidth)
                {
                    throw new RomBuildException("DS3000", "DataPacketWriter: packet size overflow");
                }

                builder.Append(writer.GetBytes());
                byteNum += bytesLength;
            }
            
            string packetData = builder.ToString();
            // Without a Sequence the first byte keeps what the first writer produced. The content
            // must total at least two bytes for these substrings to succeed.
            string seq = packetData.Substring(0, 2);
            if (Sequence != null)
            {
                // NextNumber is read once per write, so each written packet takes the following
                // number.
                seq = ByteUtility.ByteToHexString(Sequence.NextNumber).Substring(0, 2);
            }

            // The length excludes the two header bytes. Example: 7 bytes of content gives 5,
            // written as "05".
            string len = ByteUtility.ByteToHexString((byte) (byteNum - 2)).Substring(0, 2);
            packetData = seq + len + packetData.Substring(4);

            // The target length is PacketWidth * 2 hex characters, that is PacketWidth bytes.
            packetData = StringUtility.AppendString(packetData, "00", this.PacketWidth * 2);

            return new XElement(ConstantPacket, packetData);
        }
    }
}
