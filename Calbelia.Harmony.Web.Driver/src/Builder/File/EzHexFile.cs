using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;

using System.Globalization;
using Core = ICSharpCode.SharpZipLib.Core;
using Zip = ICSharpCode.SharpZipLib.Zip;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    /// <summary>
    /// EzHEx File
    /// </summary>
    public class EzHexFile : IHarmonyFile
    {
        private const string ConstCheckSum = "CHECKSUM";
        private const string ConstBinaryDataSize = "BINARYDATASIZE";
        private const string ConstInformation = "</INFORMATION>";
        private const string ConstantNoCheck = "-1";
        private const int ConstantNoCheckNumeric = -1;
        /// <summary>
        /// Assumes the header ends with "\r\n", which is two characters.
        /// </summary>
        private const int ConstantNewLine = 2; 
        
        private byte[] stream;
        private IHarmonyFileConfig config;
        private string m_BinaryData;

        private string checkSum = ConstantNoCheck;
        private string binaryDataSize = ConstantNoCheck;

        /// <summary>
        /// Initializes a new instance of the EzHexFile class 
        /// </summary>
        /// <param name="config">The input config</param>
        /// <param name="stream">The input stream</param>
        public EzHexFile(IHarmonyFileConfig config, byte[] stream)
        {
            this.config = config;
            this.stream = stream;
            this.ParseArray();
        }

        /// <summary>
        /// To parse the input array
        /// </summary>
        public void ParseArray()
        {
            // The file is read as text so that the XML header before "</INFORMATION>" can be
            // found. Without that marker, the whole file is treated as binary.
            var reader = new StreamReader(new MemoryStream(stream));
            string parent = reader.ReadToEnd();         
           
            if (parent.Contains(ConstInformation))
            {
                //// Get the index of the ConstInformation string in the file
                int indexOfInformation = parent.IndexOf(ConstInformation); 

                string information = parent.Substring(0, indexOfInformation + ConstInformation.Length);
                XDocument xDocument = XDocument.Parse(information);
                XElement xRootElement = xDocument.Root;

                // The header must contain both CHECKSUM and BINARYDATASIZE elements. If either is
                // missing, .Value throws a NullReferenceException.
                checkSum = xRootElement.Element(ConstCheckSum).Value;
                binaryDataSize = xRootElement.Element(ConstBinaryDataSize).Value;
                // The size is compared against stream bytes, while indexOfInformation counts
                // characters. The two agree only for single-byte text in the header.
                this.VerifyBinaryDataSize(binaryDataSize, indexOfInformation);
                this.VerifyChecksum(checkSum, indexOfInformation + ConstInformation.Length + ConstantNewLine);

                string childSingle = parent.Remove(0, indexOfInformation + ConstInformation.Length + ConstantNewLine);  //// adding two for \r\n

                // The return value is discarded. This call only confirms that the body is valid
                // hex, and any failure comes from ByteUtility.
                ByteUtility.HexStringToBytes(childSingle);

                // The stored data is the whole file, header included, encoded as hex.
                m_BinaryData = ByteUtility.BytesToHexString(stream);
            }
            else
            {
                m_BinaryData = ByteUtility.BytesToHexString(stream);
            }
        }

        /// <summary>
        /// Verify the binary data size with expected data size
        /// </summary>
        /// <param name="binaryDataSize">Current binary size</param>
        /// <param name="indexOfInformation">IndexOfInformation XML node</param>
        private void VerifyBinaryDataSize(string binaryDataSize, int indexOfInformation)
        {
            int expectedBinaryDataSize = this.GetExpectedBinaryDataSize(binaryDataSize);
            // A size of "-1" turns off the size check.
            if (expectedBinaryDataSize == ConstantNoCheckNumeric)
            {
                return;
            }

            int actualDataSize = this.stream.Length;
            // Expected size = stream length − header length − 2. For example, a 1000-byte stream
            // whose marker starts at index 100 has a header of 100 + 15 = 115, leaving 1000 − 115
            // − 2 = 883 bytes.
            if (expectedBinaryDataSize != actualDataSize - indexOfInformation - ConstInformation.Length - ConstantNewLine)
            {
                throw new RomBuildException("DS3003");
            }
        }

        /// <summary>
        /// Convert data
        /// </summary>
        /// <param name="binaryDataSize">Initial data</param>
        /// <returns>The output value</returns>
        private int GetExpectedBinaryDataSize(string binaryDataSize)
        {
            return Convert.ToInt32(binaryDataSize, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Verify the checksum
        /// </summary>
        /// <param name="value">Input value</param>
        /// <param name="start">Index of the first byte after the header</param>
        public void VerifyChecksum(string value, int start)
        {
            // "-1" skips the check. Otherwise the value must parse as a byte from 0 to 255.
            if (value.Equals(ConstantNoCheck))
            {                
                return;
            }
            
            byte inValue   = Convert.ToByte(value, CultureInfo.CurrentCulture);
            // This is an XOR of every byte after the header, as EZHex checks it, starting from a
            // seed of 105.
            byte cyclValue      = 105; 
            for (int i = start; i < this.stream.Length; i++)
            {
                cyclValue ^= this.stream[i];
            }

            if (inValue != cyclValue)
            {
                throw new RomBuildException("DS3004");
            }
        }

        #region IHarmonyFile Members
        
        /// <summary>
        /// Gets Children
        /// </summary>
        public List<IHarmonyFile> Children
        {
            get
            {
                // A new empty list is returned on each call. Items added to it are not kept.
                return new List<IHarmonyFile>();
            }
        }
        
        /// <summary>
        /// Gets Config
        /// </summary>
        public IHarmonyFileConfig Config
        {
            get
            {
                return this.config;
            }
        }

        /// <summary>
        /// Get the binary data
        /// </summary>
        /// <returns>The output string</returns>
        public string GetBinaryData()
        {
            return this.m_BinaryData;
        }
        #endregion
    }
}
