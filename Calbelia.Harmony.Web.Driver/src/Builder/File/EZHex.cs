namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using Utility;

    /// <summary>
    /// EZHex class process EZHex file
    /// </summary>
    public class EZHex : EZFile
    {
        private const string ConstantNoCheck = "-1";
        private const int ConstantNoCheckNumeric = -1;

        /// <summary>
        /// Initializes a new instance of the EZHex class
        /// </summary>
        /// <param name="stream">File in byte stream</param>
        public EZHex(byte[] stream)
            : base(stream)
        {
            // Both checks run inside the constructor, so a corrupt file never yields an EZHex
            // instance. The size check runs first.
            VerifyBinaryDataSize();
            VerifyChecksum();
        }

        /// <summary>
        /// Check whether should verify
        /// </summary>
        /// <returns>True if should verify</returns>
        public bool ShouldVerify()
        {
            return OptionAsBoolean("DoVerify", true);
        }

        /// <summary>
        /// Check whether should get zaps only
        /// </summary>
        /// <returns>True if should get zaps only</returns>
        public bool ShouldGetZapsOnly()
        {
            return OptionAsBoolean("GetZapsOnly", false);
        }

        /// <summary>
        /// Gets user messages
        /// </summary>
        /// <returns>Returns user messages</returns>
        public XElement UserMessages()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Element("USERMESSAGES");
        }

        /// <summary>
        /// Gets post options
        /// </summary>
        /// <returns>Returns post options</returns>
        public XElement PostOptions()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Element("POSTOPTIONS");
        }

        /// <summary>
        /// Gets time post options
        /// </summary>
        /// <returns>Returns time post options</returns>
        public XElement TimePostOptions()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Element("TIMEPOSTOPTIONS");
        }

        /// <summary>
        /// Gets complete post options
        /// </summary>
        /// <returns>Returns complete post options</returns>
        public XElement CompletePostOptions()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Element("COMPLETEPOSTOPTIONS");
        }

        private void VerifyBinaryDataSize()
        {
            int expectedBinaryDataSize = GetExpectedBinaryDataSize();

            // A missing BINARYDATASIZE defaults to -1, which turns this check off.
            if (expectedBinaryDataSize == ConstantNoCheckNumeric)
            {
                return;
            }

            int actualBinaryDataSize = BinaryData().Length;

            if (expectedBinaryDataSize != actualBinaryDataSize)
            {
                throw new RomBuildException("DS3003");
            }
        }

        private int GetExpectedBinaryDataSize()
        {
            string sizeString = XmlUtility.GetValue(DataHeader(), "BINARYDATASIZE", ConstantNoCheck);

            // A non-numeric size value throws a FormatException rather than a RomBuildException.
            return Convert.ToInt32(sizeString, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Verifies check sum
        /// </summary>
        public void VerifyChecksum()
        {
            string checksumString = XmlUtility.GetValue(DataHeader(), "CHECKSUM", ConstantNoCheck);

            if (checksumString.Equals(ConstantNoCheck))
            {
                return;
            }

            // The expected checksum must be a decimal value from 0 to 255; anything else throws
            // from Convert.
            byte expectedChecksum = Convert.ToByte(checksumString, CultureInfo.CurrentCulture);

            // XOR of every byte, starting from a fixed seed. For example, the bytes 0x01 and 0x02
            // give 0x69 ^ 0x01 ^ 0x02 = 0x6A.
            byte actualChecksum = 0x69;

            byte[] binaryData = BinaryData();

            for (int index = 0; index < binaryData.Length; index++)
            {
                actualChecksum ^= binaryData[index];
            }

            if (expectedChecksum != actualChecksum)
            {
                throw new RomBuildException("DS3004");
            }
        }
    }
}
