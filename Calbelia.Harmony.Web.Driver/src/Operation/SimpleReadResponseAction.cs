namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;

    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Represents an action that appends the read packets to a buffer
    /// and then sets the device's properties to what was read.
    /// </summary>
    public class SimpleReadResponseAction : ReadFileAction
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
        private const string ConstantDefaultKey = "result";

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
        /// Initializes a new instance of the <see cref="SimpleReadResponseAction" /> class.
        /// </summary>
        /// <param name="operation">Operation that this action belongs to.</param>
        public SimpleReadResponseAction(OperationBase operation) : base(SimpleReadResponseAction.ConstantDefaultKey, operation)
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
            // The data type is forced to string, so the collected hex is decoded as text whatever
            // type was set at construction.
            this.DataType = SimpleReadResponseAction.ConstantDataTypeString;

            this.ResetPacketInfo();

            List<string> receivedPacketsList = (List<string>)receivedPackets;

            if (receivedPacketsList != null && receivedPacketsList.Count > 0)
            {
                // keeps track of the last index of received packets.
                int packetsLength = receivedPacketsList.Count - 1;

                int total = this.Operation.DynamicDataSize;

                // Start at 1 because the first index is reserved for the SOF packet
                for (int i = 1; i <= packetsLength; i++)
                {
                    int dataSize = this.ParseDataSize(receivedPacketsList[i].Substring(this.DataSizeIndex * 2, 2));
                    total += dataSize;

                    PacketInfo packetInfo = new PacketInfo(i, this.DataStartIndex, dataSize);
                    this.AddPacketInfo(packetInfo);
                }

                this.Operation.DynamicDataSize = total;

                this.BuildValue(receivedPackets);
                this.Operation.AppendToBuffer(this.Key, this.Value);
            }

            // force the end of this reaction
            this.Operation.DynamicDataSize = 0;
            if (this.RepeatKey != null)
            {
                this.Operation.AddAttribute(this.RepeatKey, "STOP");
            }

            // ProcessData runs even when no packets arrived, so it relies on the buffer that
            // earlier calls left behind.
            this.ProcessData();
        }

        protected override void ProcessData()
        {
            var buffer = Operation.GetBuffer(Key);

            if (buffer == null)
            {
                throw new OperationException("DS5012");
            }

            Value = buffer.ToString();

            // This replaces all unit properties with a single entry, the raw text under Key.
            m_Unit.Properties = new Dictionary<string, string>();

            m_Unit.Properties.Add(Key, Value);
        }
        #endregion
    }
}
