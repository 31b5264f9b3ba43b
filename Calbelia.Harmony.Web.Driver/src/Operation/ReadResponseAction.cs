namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;

    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Represents an action that appends the read packets to a buffer
    /// until file size is reached and then sets the device's properties to
    /// what was read.
    /// </summary>
    public class ReadResponseAction : ReadFileAction
    {
        #region Globals

        /// <summary>
        /// This constant represents the attribute separator.
        /// </summary>
        private const string ConstantAttributeSeparator = "\n";

        /// <summary>
        /// This constant represents the key-value separator.
        /// </summary>
        private const string ConstantKeyValueSeparator = ",";

        /// <summary>
        /// This constant represents the key to use when we just read the whole file.
        /// </summary>
        private const string ConstantDefaultKey = "unit::cfgproperties";

        /// <summary>
        /// Holds on to the unit.
        /// </summary>
        private IExtendedUnit m_Unit;

        /// <summary>
        /// Holds on to a dictionary of properties and values.
        /// </summary>
        private Dictionary<string, string> m_Properties = new Dictionary<string, string>();

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="operation">Operation that this action belongs to.</param>
        public ReadResponseAction(OperationBase operation) : base(ConstantDefaultKey, operation)
        {
            this.m_Unit = operation.Unit;
        }

        #endregion

        #region Functions: PostAction overrides

        /// <summary>
        /// Performs the action with the already read packets.
        /// </summary>
        /// <param name="receivedPackets">Already read packets.</param>
        public override void DoAction(ICollection<string> receivedPackets)
        {
            // The data type is forced to string, so the collected hex is decoded as text.
            this.DataType = ConstantDataTypeString;
            this.ResetPacketInfo();
            List<string> receivedPacketsList = (List<string>)receivedPackets;

            if (receivedPacketsList != null && receivedPacketsList.Count > 0)
            {
                // keeps track of the last index of received packets.
                int packetsLength = receivedPacketsList.Count - 1;

                if (this.IsEndPacket(receivedPacketsList[packetsLength]))
                {
                    this.EndOfFileReached = true;
                    packetsLength--;
                }

                int total = this.Operation.DynamicDataSize;

                // Start at 1 because the first index is reserved for the SOF packet
                // and subtract 1 because the last is reserved for the EOF packet.
                for (int i = 1; total < this.TotalDataSize && i <= packetsLength; i++)
                {
                    // Like ReadDataAction, this loop trims the last packet, so the total
                    // cannot run past TotalDataSize.
                    int dataSize = this.ParseDataSize(receivedPacketsList[i].Substring(this.DataSizeIndex * 2, 2));
                    if (total + dataSize > this.TotalDataSize)
                    {
                        dataSize = (int)(this.TotalDataSize - total);
                    }

                    total += dataSize;

                    PacketInfo packetInfo = new PacketInfo(i, this.DataStartIndex, dataSize);
                    this.AddPacketInfo(packetInfo);
                }

                this.Operation.DynamicDataSize = total;

                this.BuildValue(receivedPackets);
                this.Operation.AppendToBuffer(this.Key, this.Value);
            }

            // Data is parsed only once the whole file has arrived. Partial reads leave the buffer
            // to grow across calls.
            if (this.Operation.DynamicDataSize >= this.TotalDataSize)
            {
                // force the end of this reaction
                this.Operation.DynamicDataSize = 0;

                if (this.RepeatKey != null)
                {
                    this.Operation.AddAttribute(this.RepeatKey, "STOP");
                }

                this.ProcessData();
            }
            else if (this.EndOfFileReached)
            {
                // couldn't read enough data.
                throw new OperationException("DS5002", "Could not read enough data for the file size returned.");
            }
        }

        protected override void ProcessData()
        {
            var buffer = Operation.GetBuffer(Key);

            if (buffer == null)
            {
                throw new OperationException("DS5012");
            }

            Value = buffer.ToString();

            // The buffer text is parsed into properties, with lines split on newline and key from
            // value on a comma.
            var parser = new Driver.Utility.PropertiesParser(new Driver.Utility.PropertyParser(ConstantKeyValueSeparator), ConstantAttributeSeparator);

            m_Unit.Properties = parser.Parse(Value);
        }
        #endregion
    }
}
