namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// Represents an action that gets performed after the packet is received.
    /// </summary>
    public abstract class PostAction
    {
        /// <summary>
        /// Get the packet information associated with this action.
        /// </summary>
        public ICollection<PacketInfo> PacketInfoList
        {
            get
            {
                return this.m_PacketInfoList;
            }
        }

        /// <summary>
        /// Gets or sets the value.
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
        /// Gets or sets the type of the data.
        /// </summary>
        public string DataType
        {
            get
            {
                return this.m_DataType;
            }

            set
            {
                this.m_DataType = value;
            }
        }

        protected const string ConstantDataTypeHigh = ":HI";
        protected const string ConstantDataTypeLow = ":LO";
        protected const string ConstantBigEndian = ":BE";
        protected const string ConstantLittleEndian = ":LE";
        protected const string ConstantDataTypeDefault = "";
        protected const string ConstantDataTypeInt = "int";
        protected const string ConstantDataTypeByte = "byte";
        protected const string ConstantDataTypeString = "string";
        protected const string ConstantDataTypeGuid = "guid";
        protected const string ConstantDataTypeSwappedGuid = "swappedguid";
        protected const string ConstantDataTypeIntBigEndian = "int:BE";
        protected const string ConstantDataTypeIntLittleEndian = "int:LE";
        protected const string ConstantDataTypeIntHigh = "int:HI";
        protected const string ConstantDataTypeIntLow = "int:LO";
        protected const string ConstantDataTypeByteHigh = "byte:HI";
        protected const string ConstantDataTypeByteLow = "byte:LO";
        protected const string ConstantDataTypeHexChangeEndian = "hex:changeendian";

        /// <summary>
        /// list of packetinformation.
        /// </summary>
        private ICollection<PacketInfo> m_PacketInfoList = new List<PacketInfo>();

        private string m_Value;
        private string m_DataType;

        /// <summary>
        /// Initializes a new instance of the <see cref="PostAction"/> class.
        /// </summary>
        /// <param name="dataType">type of the data.</param>
        protected PostAction(string dataType)
        {
            this.m_DataType = dataType;
        }

        /// <summary>
        /// Performs the action with the already read packets.
        /// </summary>
        /// <param name="receivedPackets">Already read packets.</param>
        public abstract void DoAction(ICollection<string> receivedPackets);

        /// <summary>
        /// Associate a packet information with this action.
        /// </summary>
        /// <param name="packetInfo">Packet Information.</param>
        public void AddPacketInfo(PacketInfo packetInfo)
        {
            this.m_PacketInfoList.Add(packetInfo);
        }

        /// <summary>
        /// reset the packet information.
        /// </summary>
        protected void ResetPacketInfo()
        {
            this.m_PacketInfoList.Clear();
        }

        /// <summary>
        /// Build the string value from all the texts from the provided packets and found from the PacketInfo.
        /// Note: This call will reset the stored value as well as making the decision on whether or not the data type is of integer data type in
        ///        based on which text is being used to build the value. Ex. If the DataType = Int:HI then all the text from the String will
        ///         be used and the data used will be half the data and the rest will be discarded.
        /// </summary>
        /// <param name="packets">packets.</param>
        protected void BuildValue(ICollection<string> packets)
        {
            // The cast requires the caller to pass a List<string> or null; any other ICollection
            // throws InvalidCastException here.
            List<string> receivedPackets = (List<string>)packets;
            StringBuilder value = new StringBuilder();

            if (receivedPackets != null && receivedPackets.Count > 0)
            {
                foreach (PacketInfo info in this.m_PacketInfoList)
                {
                    // A PacketInfo marked as the last packet is pinned to the final received
                    // packet on each call, so the index used follows the packet count.
                    int index = info.Index;
                    if (info.IsLastPacketIndex())
                    {
                        index = receivedPackets.Count - 1;
                    }

                    // Packets are hex text with two characters per byte, so byte Position and
                    // Length are doubled. For example, Position 3 and Length 2 take characters 6
                    // to 9.
                    value.Append(receivedPackets[index], info.Position * 2, info.Length * 2);
                }
            }

            // The value is always reset, even when no packets arrive. In that case an empty string
            // is processed with the current data type.
            this.m_Value = ProcessValue(value.ToString(), this.m_DataType);
        }

        /// <summary>
        /// Processes the given value.
        /// </summary>
        /// <param name="rawValue">The value to be processed.</param>
        /// <param name="dataType">Type of the data that the given value is.</param>
        /// <returns>
        /// processed value.
        /// </returns>
        protected static string ProcessValue(string rawValue, string dataType)
        {
            string processedValue = rawValue;

            // hex:changeendian
            if (ConstantDataTypeHexChangeEndian.Equals(dataType))
            {
                processedValue = StringUtility.AddHexPrefixToRawHexStringValue(processedValue);
                processedValue = StringUtility.ChangeEndian(processedValue);
            }
            // int:BE
            else if (ConstantDataTypeIntBigEndian.Equals(dataType))
            {
                byte[] buffer = ByteUtility.HexStringToBytes(processedValue);
                int value = ByteUtility.GetNumberFromByteArray(buffer, 0, buffer.Length, ByteOrder.BigEndian);
                processedValue = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            else if (dataType != null && dataType.StartsWith(ConstantDataTypeInt, StringComparison.Ordinal))
            {
                processedValue = processInt(dataType, processedValue);
            }
            else if (ConstantDataTypeByteHigh.Equals(dataType))
            {
                // This keeps the first half of the hex text. For example, "ABCD" becomes "AB".
                processedValue = processedValue.Substring(0, processedValue.Length / 2);
            }
            else if (ConstantDataTypeByteLow.Equals(dataType))
            {
                // This keeps the second half of the hex text. For odd lengths the last character
                // is dropped: "ABCDE" becomes "CD".
                processedValue = processedValue.Substring(processedValue.Length / 2, processedValue.Length / 2);
            }
            else if (ConstantDataTypeString.Equals(dataType))
            {
                processedValue = StringUtility.HexAsciiConvert(processedValue);
            }
            else if (ConstantDataTypeGuid.Equals(dataType))
            {
                processedValue = ProcessGuid(dataType, processedValue, false);
            }
            else if (ConstantDataTypeSwappedGuid.Equals(dataType))
            {
                processedValue = ProcessGuid(dataType, processedValue, true);
            }

            return processedValue;
        }

        /// <summary>
        /// This expects three 16-byte GUIDs as 96 hex characters, with an optional "0x" prefix.
        /// Shorter input yields three all-F placeholders instead of throwing. Characters beyond 96
        /// are ignored.
        /// </summary>
        private static string ProcessGuid(string dataType, string processedValue, bool swapped)
        {
            const string GuidReplacement = "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF";

            string processedGuids = processedValue;

            if (processedGuids.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                processedGuids = processedGuids.Substring(2, processedGuids.Length - 2);
            }

            if (processedGuids.Length >= 96)
            {
                string guid1 = string.Empty;
                string guid2 = string.Empty;
                string guid3 = string.Empty;

                if (swapped)
                {
                    guid1 = GuidUtility.HexStringToSwappedGuid(processedGuids.Substring(0, 32));
                    guid2 = GuidUtility.HexStringToSwappedGuid(processedGuids.Substring(32, 32));
                    guid3 = GuidUtility.HexStringToSwappedGuid(processedGuids.Substring(64, 32));
                }
                else
                {
                    guid1 = GuidUtility.HexStringToGuid(processedGuids.Substring(0, 32));
                    guid2 = GuidUtility.HexStringToGuid(processedGuids.Substring(32, 32));
                    guid3 = GuidUtility.HexStringToGuid(processedGuids.Substring(64, 32));
                }

                processedValue = "{" + guid1 + "}{" + guid2 + "}{" + guid3 + "}";
            }
            else
            {
                processedValue = "{" + GuidReplacement + "}{" + GuidReplacement + "}{" + GuidReplacement + "}";
            }

            return processedValue;
        }

        /// <summary>
        /// The hex bytes are read as a little-endian number, and HI or LO then selects part of it.
        /// For example, 0xAB gives 10 for HI and 11 for LO.
        /// </summary>
        private static string processInt(string dataType, string processedValue)
        {
            byte[] buffer = ByteUtility.HexStringToBytes(processedValue);
            int value = ByteUtility.GetNumberFromByteArray(buffer, 0, buffer.Length, ByteOrder.LittleEndian);

            // int:HI
            if (StringUtility.GetIndexOf(dataType, ConstantDataTypeHigh, 0) != -1)
            {
                // This shifts by 4 bits, so it yields the high nibble only for single-byte values.
                // Wider values keep all of their higher bits.
                value = value >> 4;
            }

            // int:LO
            else if (StringUtility.GetIndexOf(dataType, ConstantDataTypeLow, 0) != -1)
            {
                // The mask keeps only the lowest 4 bits of the whole number, giving a range of 0
                // to 15.
                value = value & 0x0F;
            }

            processedValue = Convert.ToString(value, CultureInfo.CurrentCulture);
            return processedValue;
        }
    }
}
