/*
 * Splits a byte buffer into a leading XML header and the raw bytes that follow it. The constructor
 * runs ParseArray, which reads text lines until one ends with "</INFORMATION>", wraps that text in
 * a HarmonyConfig and copies everything after it into m_BinaryData. When the first line does not
 * start with "<?xml version", an empty INFORMATION document is used and the whole buffer becomes
 * binary data. The other members read this shared state, and EZZip parses the same way.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.File 
{
    public class EZFile
    {
        byte[] m_Array;
        HarmonyConfig m_Config;
        bool m_IsValid;
        /// <summary>
        /// Bytes after the header, set by ParseArray; they can be zero length but are not null once
        /// construction finishes.
        /// </summary>
        byte[] m_BinaryData;
        public EZFile(byte[] stream)
        {
            m_Array = stream;
            ParseArray();
        }
        #region public 
        /// <summary>
        /// ParseArray sets this true when it completes, and a failed header parse throws out of the
        /// constructor, so a constructed EZFile reports true unless a subclass overrides it.
        /// </summary>
        public virtual bool IsValid
        {
            get { return m_IsValid; }
        }

        public string Xml
        {
            get {
                return m_Config.Xml(); }
        }
        #endregion
        #region public functions
        public HarmonyConfig HarmonyConfig()
        {
            return m_Config;
        }
       protected System.Xml.Linq.XElement DataHeader()
        {
            if(!IsValid)
            {
                throw new RomBuildException("DS3008", "Invalid EZFile");
            }
            else
            {
                return m_Config.Root();
            }
        }

        public virtual byte[] BinaryData()
        {
            if (!IsValid)
            {
                throw new RomBuildException("DS3008", "Invalid EZFile");
            }
            return m_BinaryData;
        }
        public virtual string BinaryString
        {
            get {
                if (IsValid)
                {
                    return ByteUtility.BytesToHexString(m_BinaryData);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Falls back to defaultValue when there is no config; the number and boolean variants call
        /// the config with no such check.
        /// </summary>
        protected string OptionAsString(string option, string defaultValue)
        {
            if (m_Config != null)
            {
                return m_Config.OptionAsString(option, defaultValue);
            }
            return defaultValue;
        }
        public int OptionAsNumber(string option, int defaultValue)
        {
            return m_Config.OptionAsNumber(option, defaultValue);
        }
        protected bool OptionAsBoolean(string option, bool defaultValue)
        {
            return m_Config.OptionAsBoolean(option, defaultValue);
        }
        public XElement ConfigOptions()
        {
            return m_Config.Root().Element("CONFIGURATION");
        }
#endregion
        #region private functions
        protected void ParseArray()
        {
            EzInputReader input = new EzInputReader(m_Array);
            string xmlLine = null;
            //save remaining data into storeage string builder
            StringBuilder storage = new StringBuilder(m_Array.Length);

            string xmlStart = "<?xml version";
            Int32 extraCR = 0;
            xmlLine = input.ReadLine();
            // Adds one for each header line on which HasSkipLF is false. That count is subtracted
            // from storage.Length to get the offset, so such a line is treated as having one fewer
            // terminator byte in the input than the CR LF appended here.
            extraCR += (xmlLine == null || input.HasSkipLF()) ? 0 : 1;
            if (xmlLine != null && xmlLine.StartsWith(xmlStart, StringComparison.Ordinal))
            {
                //attchnig CR LF since above function will remove it. 
                //this is specific to this since we need frame as same as i eType so need exactly similar offset
                storage.Append(xmlLine + "\r\n");

            }
            else
            {
                // With no header nothing is stored, so the whole buffer is copied as binary data
                // from offset 0.
                extraCR = 0;
                m_Config = new HarmonyConfig(new XDocument(new XElement("INFORMATION")));
            }
            if (m_Config == null)
            {
                while (xmlLine != null && !xmlLine.EndsWith("</INFORMATION>", StringComparison.Ordinal))
                {
                    xmlLine = input.ReadLine();
                    //attching CR LF since above function will remove it
                    //this is specific to this since we need frame as same as ie.e type so need exactly similar offset
                    storage.Append(xmlLine + "\r\n");
                    extraCR += (input.HasSkipLF()) ? 0 : 1;
                }

                StringReader reader = new StringReader(storage.ToString());
                m_Config = new HarmonyConfig(XDocument.Load(reader));


            }
            // The header takes storage.Length - extraCR bytes. For example, a 100-byte buffer with
            // storage length 40 and extraCR 2 gives offset 38 and rest 100 + 2 - 40 = 62, which
            // ends exactly at byte 100.
            int rest = m_Array.Length + extraCR - storage.Length;
            if (rest < 0)
            {
                rest = 0;
            }

            m_BinaryData = new byte[rest];
            if (rest > 0)
            {
                Buffer.BlockCopy(m_Array, storage.Length - extraCR, m_BinaryData, 0, rest);
            }

            m_IsValid = true;
        }
        #endregion
    }
    public class EZZip : EZFile
    {
        public EZZip(byte[] stream)
            : base(stream)
        {

        }
    }
}
