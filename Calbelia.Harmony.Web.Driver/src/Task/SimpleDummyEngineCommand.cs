/*
 * Models one request to the engine and parses its reply. The constructor joins hex-string request
 * packets into RequestString and rejects any packet longer than twice the request packet size. A
 * connector then assigns the reply to ResponseString. Its setter parses the reply either as an
 * error frame "{{code|text}}" or as a run of fixed-size hex response packets. The resulting status
 * code drives IsInProgress, IsSuccess and IsFailure, and ResponsePackets accumulates across
 * successive data replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calbelia.Harmony.Web.Driver.Utility;
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.Task
{
    public class SimpleDummyEngineCommand
    {
        private const int ConstantSequenceByteIndex = 2;
        private const int ConstantSequenceNumberNone = -1;

        /// <summary>
        /// Status ranges: below zero means still in progress, zero means success and above zero
        /// means failure; 102 and 600 are the failures singled out as timeout and cancel.
        /// </summary>
        private const int ConstantSDESuccess = 0;
        private const int ConstantUSBLibraryReadTimeout = 102;
        private const int ConstantSDECanceled = 600;
        private const int ConstantSDEFatalError = -999;

        private const string ConstantSDENoneEndPacketString = "";
        private const string ConstantSDEQueryingPacketString = "";
        private const string ConstantDefaultErrorText = "";

        /// <summary>
        /// Error replies are framed as "{{", a decimal code, "|", the text and "}}".
        /// </summary>
        private const string ConstantErrorHeader = "{{";
        private const string ConstantErrorFooter = "}}";
        private const string ConstantErrorCodeSeparator = "|";

        private int m_RequestPacketSize = 0;
        private int m_ResponsePacketSize = 0;
        private string m_RequestString = null;
        private string m_ResponseString = null;

        public ICollection<string> RequestPackets
        {
            get;
            private set;
        }

        public ICollection<string> ResponsePackets
        {
            get;
            private set;
        }

        public string DeviceId
        {
            get;
            internal set;
        }

        public int ResponsePacketNumber
        {
            get;
            private set;
        }
        public int Timeout
        {
            get;
            private set;
        }
        /// <summary>
        /// Hex form of the expected end packet, which the connector hands to the script.
        /// </summary>
        private string m_ResponseEndPacket = ConstantSDENoneEndPacketString;

        public string RequestString
        {
            get
            {
                return m_RequestString;
            }
        }

        public string ResponseString
        {
            get
            {
                return m_ResponseString;
            }
            set
            {
                m_ResponseString = value;
                ParseResponse();
            }
        }

        private int m_PacketSequence = ConstantSequenceNumberNone;
        /// <summary>
        /// Starts negative, so a command reads as in progress until a reply is parsed.
        /// </summary>
        private int m_Code = ConstantSDEFatalError;
        private string m_ErrorText = ConstantDefaultErrorText;

        public SimpleDummyEngineCommand(string deviceId)
        {
            // This constructor leaves the packet sizes at zero, and both RequestString and
            // ResponsePackets null.
            DeviceId = deviceId;
        }

        /// <summary>
        /// PerformOperation
        /// </summary>
        /// <param name="requestPacketSize">byte length for request packet length</param>
        /// <param name="responsePacketSize">byte length for response packet length</param>
        /// <param name="requestPackets">request set</param>
        /// <param name="endPacket">
        /// If response have multiple packets and needs validation of last several bytes 
        /// such as IRCap, we can verify the arrival of all responses with this by length
        /// </param>
        /// <param name="timeout">
        /// just single timeout instead of values of both for each packets 
        /// and encapsulated time count between the first packet and the last packet
        /// </param>
        public SimpleDummyEngineCommand(string deviceId, int requestPacketSize, int responsePacketSize, ICollection<string> requestPackets, int responsePacketNumber, int timeout, byte[] endPacket)
        {
            DeviceId = deviceId;
            m_RequestPacketSize = requestPacketSize;
            m_ResponsePacketSize = responsePacketSize;
            // The collection must be a List<string> or null; any other ICollection fails this
            // cast.
            RequestPackets = (List<string>)requestPackets;
            ResponsePacketNumber = responsePacketNumber;
            Timeout = timeout;
            if (endPacket != null)
            {
                m_ResponseEndPacket = ByteUtility.BytesToHexString(endPacket);
            }
            // Runs last because it needs RequestPackets and the request packet size, which are set
            // above.
            ParseRequest();
        }

        public int PacketSequence
        {
            get
            {
                return m_PacketSequence;
            }
            set
            {
                m_PacketSequence = value;
            }
        }


        /// <summary>
        /// Querying command description
        /// </summary>
        public static string QueryCommandString
        {
            get { return ConstantSDEQueryingPacketString; }
        }


        public string EndPacket
        {
            get { return m_ResponseEndPacket; }
        }

        /// <summary>
        /// check whether sdkperform ongoing or not
        /// </summary>
        /// <returns></returns>
        public bool IsInProgress()
        {
            // True both for the initial -999 and for any negative code parsed from an error frame.
            return m_Code < 0;
        }

        public bool IsSuccess()
        {
            return m_Code == ConstantSDESuccess;
        }

        public bool IsFailure()
        {
            return m_Code > ConstantSDESuccess;
        }

        internal bool IsCanceled()
        {
            return m_Code == ConstantSDECanceled;
        }

        internal bool IsTimeout()
        {
            return m_Code == ConstantUSBLibraryReadTimeout;
        }

        public string ErrorText
        {
            get { return m_ErrorText; }
        }

        /// <summary>
        /// Changes the packet count that the connector passes on the next execute or query call.
        /// </summary>
        public void SetReceivingSecondaryPacketCount(int packetCount)
        {
            ResponsePacketNumber = packetCount;
        }

        private void ParseRequest()
        {
            m_RequestString = "";
            if (RequestPackets != null && RequestPackets.Count > 0)
            {
                StringBuilder buffer = new StringBuilder();
                string chunk;
                foreach (string item in RequestPackets)
                {
                    chunk = item;
                    // Each byte takes two hex characters, so with a packet size of 8 each packet
                    // may hold at most 16 characters.
                    if (chunk.Length > m_RequestPacketSize * 2)
                    {
                        throw new OperationException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineBufferOverflow, "Error in creating request string - size overflow");
                    }
                    buffer.Append(chunk);
                }
                m_RequestString = buffer.ToString();
            }
        }

        private void ParseResponse()
        {
            if (m_ResponseString == null)
            {
                throw new OperationException(DesktopServiceCodeRepository.ConstantErrorOperationInvalidSimpleDummyEngineResponse);
            }

            // Ordinal comparison, so only the exact leading "{{" marks an error frame; every other
            // reply is treated as data.
            if (m_ResponseString.StartsWith(ConstantErrorHeader, StringComparison.Ordinal))
            {
                int errorIndex = StringUtility.GetIndexOf(m_ResponseString, ConstantErrorCodeSeparator, 0);
                if (errorIndex > 0)
                {
                    // For "{{600|Canceled}}", the separator sits at position 5, so the code is the
                    // three characters from position 2, "600". That makes the command both a
                    // failure and a cancel.
                    string codeString = m_ResponseString.Substring(ConstantErrorHeader.Length, errorIndex - ConstantErrorHeader.Length);

                    m_Code = Convert.ToInt32(codeString, System.Globalization.CultureInfo.InvariantCulture);
                    if (IsFailure())
                    {
                        // Only positive codes capture text; here that is 16 - 2 - 5 - 1 = 8
                        // characters from position 6, giving "Canceled". For zero or negative
                        // codes, ErrorText keeps its previous value.
                        m_ErrorText = m_ResponseString.Substring(errorIndex + 1, m_ResponseString.Length - ConstantErrorFooter.Length - errorIndex - 1);
                    }
                }
                else
                {
                    // An error frame with no separator after its start is rejected.
                    throw new OperationException(DesktopServiceCodeRepository.ConstantErrorOperationInvalidSimpleDummyEngineResponse);
                }
            }
            else
            {
                List<string> responseList = new List<string>();

                int index = 0;
                // Data replies are cut into chunks of two hex characters per response byte: with a
                // packet size of 4, a 24-character reply gives three 8-character packets. The
                // reply length must be a multiple of the chunk length, or Substring throws
                // ArgumentOutOfRangeException.
                int packetLength = m_ResponsePacketSize * 2;
                while (index < m_ResponseString.Length)
                {
                    string chunk = m_ResponseString.Substring(index, packetLength);
                    responseList.Add(chunk);

                    index += packetLength;
                }

                // Any data reply counts as success and replaces an earlier error or in-progress
                // code.
                m_Code = ConstantSDESuccess;

                // A non-empty earlier list is extended, so packets from a query that follows an
                // execute are added to those already received; an empty or null list is replaced.
                if (ResponsePackets != null && ResponsePackets.Count > 0)
                {
                    responseList.ForEach((p) =>
                        ResponsePackets.Add(p)
                    );
                }
                else
                {
                    ResponsePackets = responseList;
                }

            }
        }
    }
}
