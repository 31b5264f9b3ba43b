namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    using System.Collections.Generic;
    using System.Text;
    using System.Xml.Linq;
    using Utility;

    /// <summary>
    /// EZUpgrade class process EZUpgrade file
    /// </summary>
    public class EZUpgrade : EZFile
    {
        private string m_BinaryString;
        private byte[] m_BinaryData;

        /// <summary>
        /// Initializes a new instance of the EZUpgrade class
        /// </summary>
        /// <param name="stream">File in byte steam</param>
        public EZUpgrade(byte[] stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Gets binary data from EZUpgrade file
        /// </summary>
        /// <returns>Returns binary data</returns>
        public override byte[] BinaryData()
        {
            // Both the string and the bytes are filled on the first request for either one and
            // cached afterwards.
            if (m_BinaryData == null)
            {
                ParseBinaryDataFromXml();
            }

            return m_BinaryData;
        }

        /// <summary>
        /// Gets binary string
        /// </summary>
        public override string BinaryString
        {
            get
            {
                if (m_BinaryString == null)
                {
                    ParseBinaryDataFromXml();
                }

                return m_BinaryString;
            }
        }

        /// <summary>
        /// Parse binary data
        /// </summary>
        private void ParseBinaryDataFromXml()
        {
            var dataHeader = DataHeader();
            // Only the first PHASE element is read. If there is no PHASE, this fails with a
            // NullReferenceException, not a RomBuildException.
            var phase = dataHeader.Element("PHASE");
            XElement dataSection = phase.Element("DATAS");

            if (dataSection != null)
            {
                var stringBuilder = new StringBuilder();
                IEnumerable<XElement> dataElements = dataSection.Elements("DATA");

                foreach (XElement element in dataElements)
                {
                    // DATA elements are joined in document order into one hex string before it is
                    // decoded.
                    stringBuilder.Append(element.Value);
                }

                m_BinaryString = stringBuilder.ToString();
                m_BinaryData = ByteUtility.HexStringToBytes(m_BinaryString);
            }
            else
            {
                throw new RomBuildException("DS3008", "EzUpgrade: DATAS element not found");
            }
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

        /// <summary>
        /// Gets intended element
        /// </summary>
        /// <returns>Returns intended element</returns>
        public XElement Intended()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Element("INTENDED");
        }

        /// <summary>
        /// Gets not intended element
        /// </summary>
        /// <returns>Returns not intended element</returns>
        public XElement NotIntended()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Element("NOTINTENDED");
        }

        /// <summary>
        /// Gets phases
        /// </summary>
        /// <returns>Returns phases</returns>
        public IEnumerable<XElement> Phase()
        {
            XElement dataHeader = DataHeader();

            return dataHeader.Elements("PHASE");
        }

        /// <summary>
        /// Gets user messages
        /// </summary>
        /// <returns>Returns user messages</returns>
        public XElement UserMessages()
        {
            var dataHeader = DataHeader();

            return dataHeader.Element("USERMESSAGES");
        }

        /// <summary>
        /// Gets region id
        /// </summary>
        /// <returns>Returns region id</returns>
        public static int RegionId()
        {
            return 0;
        }
    }
}
