namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;
    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// Represents an action that appends the read packets to a buffer
    /// until file size is reached.
    /// </summary>
    public class ReadDataAction : AppendAction
    {
        #region Fields

        private byte[] m_EndPacket;

        #endregion

        #region Functions: Public

        /// <summary>
        /// Set the end-packet.
        /// </summary>
        /// <param name="endPacket">End-packet bytes.</param>
        public void SetEndPacket(byte[] endPacket)
        {
            this.m_EndPacket = endPacket;
        }

        #endregion

        #region Properties: Public

        /// <summary>
        /// Gets or sets the index representing the data's sequence number.
        /// </summary>
        public int DataSequenceIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index representing the data's size.
        /// </summary>
        public int DataSizeIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index from which the data starts.
        /// </summary>
        public int DataStartIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the total file size in bytes.
        /// </summary>
        public int TotalDataSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether or not the last packet has been reached.
        /// </summary>
        public bool EndOfFileReached
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadDataAction" /> class.
        /// </summary>
        /// <param name="key">Key to store data as.</param>
        /// <param name="operation">Operation that this action belongs to.</param>
        public ReadDataAction(string key, OperationBase operation) : base(key, ConstantDataTypeDefault, operation)
        {
        }

        #endregion

        #region Functions: PostAction overrides

        /// <summary>
        /// Performs the action with the already read packets.
        /// </summary>
        /// <param name="receivedPackets">Already read packets.</param>
        public override void DoAction(ICollection<string> receivedPackets)
        {
            this.ResetPacketInfo();

            // The cast requires a List<string> or null; any other collection type throws here.
            List<string> receivedPacketsList = (List<string>)receivedPackets;

            if (receivedPacketsList != null && receivedPacketsList.Count > 0)
            {
                // keeps track of the last index of received packets.
                int packetsLength = receivedPacketsList.Count - 1;

                // When the last packet matches the end packet, it is flagged and excluded from the
                // data.
                if (this.IsEndPacket(receivedPacketsList[packetsLength]))
                {
                    this.EndOfFileReached = true;
                    packetsLength--;
                }

                // DynamicDataSize holds the byte count gathered by earlier calls, so a file spread
                // over several reads continues where it stopped.
                int total = this.Operation.DynamicDataSize;

                //
                // Start at 1 because the first index is reserved for the SOF packet
                // and subtract 1 because the last is reserved for the EOF packet.
                //
                for (int i = 1; total < this.TotalDataSize && i <= packetsLength; i++)
                {
                    int remaining = this.TotalDataSize - total;

                    // Each packet carries its own payload length as one byte at DataSizeIndex.
                    int dataSize = this.ParseDataSize(receivedPacketsList[i].Substring(this.DataSizeIndex * 2, 2));

                    // just to make sure we don't go over the total data size.
                    if (dataSize > remaining)
                    {
                        // This trims the final packet so the total never passes TotalDataSize. For
                        // example, with TotalDataSize 100, a total of 90 so far and a packet
                        // claiming 20, only 10 bytes are taken.
                        dataSize = remaining;
                    }

                    total += dataSize;

                    PacketInfo packetInfo = new PacketInfo(i, this.DataStartIndex, dataSize);
                    this.AddPacketInfo(packetInfo);
                }

                // The running total is saved back so the next call can continue from this point.
                this.Operation.DynamicDataSize = total;
            }

            // The base call builds the value from the PacketInfo entries collected above and
            // appends it under Key.
            base.DoAction(receivedPacketsList);
        }

        #endregion

        #region Functions: Protected

        /// <summary>
        /// Determines whether the given bytes are in the format of an end packet.
        /// </summary>
        /// <param name="bytes">Received bytes.</param>
        /// <returns>
        /// True if the given bytes are in the format of an end packet; otherwise false.
        /// </returns>
        protected bool IsEndPacket(string bytes)
        {
            // The lengths must match exactly, with the hex string being twice the byte length. No
            // end packet being set means nothing is ever treated as an end packet.
            if (this.m_EndPacket == null || this.m_EndPacket.Length != bytes.Length / 2)
            {
                return false;
            }

            for (int i = 0; i < this.m_EndPacket.Length; i++)
            {
                // This comparison is case-sensitive, so the received hex must use the same letter
                // case as ByteToHexString.
                if (bytes.Substring(i * 2, 2) != ByteUtility.ByteToHexString(this.m_EndPacket[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Parses the data size.
        /// </summary>
        /// <param name="size">text representing size.</param>
        /// <returns>Data size.</returns>
        protected virtual int ParseDataSize(string size)
        {
            // Only the first byte is used, so a size is 0 to 255.
            byte[] buffer = ByteUtility.HexStringToBytes(size);
            return buffer[0];
        }

        #endregion
    }
}
