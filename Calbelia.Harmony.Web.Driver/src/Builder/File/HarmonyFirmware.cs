/*
 * Reads a zipped firmware package whose Data.xml entry lists ORDER_ELEMENTs that name other
 * entries. HarmonyFirmwareBase pulls one entry into memory by case-insensitive name and checks its
 * size when a size is known. HarmonyFirmware parses Data.xml once and works as a cursor:
 * LoadCurrentFile selects an element, and the IOrderElement members then describe it, loading its
 * bytes lazily. HfwOneFile instead builds every listed entry up front into typed children through
 * HarmonyFileFactory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public class HarmonyFirmwareBase
    {
        /// <summary>
        /// Passed as size when the caller has no expected length, which turns off the fallback size
        /// check.
        /// </summary>
        protected const int ConstantSizeNotKnown = -1;
        protected byte[] m_Stream;


        protected string ReadHeaderXml(string headerName, int size)
        {
            MemoryStream ms = GetZipEntryByNameAndSize(headerName, size);

            ms.Seek(0, SeekOrigin.Begin);
            StreamReader str = new StreamReader(ms);
            return str.ReadToEnd();
        }

        /// <summary>
        /// Scans entries in archive order and returns the first whose name matches
        /// case-insensitively. The copy is checked against the entry's declared Size when that is
        /// positive, otherwise against size when that is positive, otherwise not at all. For
        /// example, a declared Size of 0 with size 2048 and 2000 bytes read throws DS3003. The
        /// returned stream is left positioned at its end.
        /// </summary>
        protected MemoryStream GetZipEntryByNameAndSize(string name, int size)
        {
            MemoryStream memoryStream = null;

            ICSharpCode.SharpZipLib.Zip.ZipEntry zEntry;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(new MemoryStream(m_Stream));
            while ((zEntry = zipInputStream.GetNextEntry()) != null)
            {
                if (zEntry.Name.ToLower() == name.ToLower())
                {
                    bool sizeCheck = false;
                    long expectSize = zEntry.Size;
                    if (expectSize > 0)
                    {
                        sizeCheck = true;
                    }
                    else if (size > 0)
                    {
                        sizeCheck = true;
                        expectSize = size;
                    }
                    // Reads in 10000-byte chunks until the zip stream reports the end of this
                    // entry.
                    byte[] buffer = new byte[10000];
                    memoryStream = new MemoryStream();
                    int checkedSize = 0;
                    int bytesRead = 0;
                    while ((bytesRead = zipInputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        checkedSize += bytesRead;
                        memoryStream.Write(buffer, 0, bytesRead);
                    }
                    if (sizeCheck && checkedSize != expectSize)
                    {
                        throw new RomBuildException("DS3003", " Zip entry name [" + name + "] expected size [" + expectSize + "] and actual size read [" + checkedSize + "]");
                    }
                    else
                    {
                        // Stops at the first matching name; a size mismatch throws instead of
                        // trying later entries.
                        break;
                    }
                }
            }
            if (memoryStream == null)
            {
                throw new RomBuildException("DS3003", " No zip entry found for entry name [" + name + "]");
            }

            return memoryStream;
        }     
    }
    /// <summary>
    /// LoadCurrentFile returns this same instance, so an IOrderElement obtained earlier reflects
    /// whichever element was loaded last. Properties that Data.xml does not supply return null.
    /// </summary>
    public class HarmonyFirmware : HarmonyFirmwareBase, IOrderElement
    {
        public const string ConstantDataXml = "Data.xml";
        public const string ConstantExtensionName = "hfw";

        private XElement m_XmlHeader;
        private List<XElement> m_OrderElements;
        private int m_CurrentIndex;

        // File content infomation
        private byte[] m_Data;
        private string m_Name;

        public HarmonyFirmware(byte[] stream)
        {
            m_Stream = stream;

            string headerXml = ReadHeaderXml(ConstantDataXml, ConstantSizeNotKnown);

            // Construct the xml d file and get the data.xml content.
            m_XmlHeader = XDocument.Parse(headerXml).Root;
            // Document order here defines the index range LoadCurrentFile accepts, 0 to
            // NumberOfFiles - 1.
            m_OrderElements = m_XmlHeader.Descendants("ORDER_ELEMENT").ToList();
        }
        public IOrderElement LoadCurrentFile(int index)
        {
            Validate(index);
            // The index is committed only after validation. m_Data is then cleared so that Data
            // reads the newly selected entry instead of the previous entry's cached bytes.
            m_CurrentIndex = index;

            // Construct the file content infomation.
            m_Data = null;
            m_Name = m_OrderElements[m_CurrentIndex].Element("NAME").Value;

            return this;
        }

        private void Validate(int index)
        {
            if (index >= NumberOfFiles || index < 0)
            {
                throw new RomBuildException("DS3000", "HarmonyFirmware: index out of bound! " + index);
            }
        }
        #region IHarmonyFirmware Members
        public int NumberOfFiles
        {
            get
            {
                return m_OrderElements.Count;
            }
        }
        public List<string> Intended
        {
            get
            {
                return m_XmlHeader.Descendants("Skin").Select(d => d.Value).ToList();
            }
        }
        #endregion

        #region IOrderElement Members
        string IOrderElement.Name
        {
            get { return m_Name; }
        }
        string IOrderElement.Path
        {
            get { return null; }
        }

        string IOrderElement.RegionId
        {
            // Reads the current element's ID attribute; if the attribute is missing, this throws
            // NullReferenceException.
            get { return m_OrderElements[m_CurrentIndex].Attribute("ID").Value; }
        }
        string IOrderElement.OperationType
        {
            get { return null; }
        }
        string IOrderElement.ChecksumSeed
        {
            get { return null; ;}
        }
        string IOrderElement.ChecksumOffset
        {
            get { return null; ;}
        }
        string IOrderElement.ChecksumLength
        {
            get { return null; ;}
        }
        string IOrderElement.ChecksumExpectedValue
        {
            get { return null; ;}
        }
        string IOrderElement.ChecksumType
        {
            get { return null; ;}
        }
        string IOrderElement.NeedReset
        {
            get 
            { 
                // An absent RESET reads as "false"; a present one returns its text unchanged.
                var reset = m_OrderElements[m_CurrentIndex].Element("RESET"); 
                return reset == null ? "false" : reset.Value;
            }
        }
        string IOrderElement.OptionalOperation
        {
            get { return null; ;}
        }
        string IOrderElement.Extension
        {
            // Returns everything after the final "." as located by StringUtility.GetLastIndexOf.
            get { return m_Name.Substring(StringUtility.GetLastIndexOf(m_Name, ".") + 1); }
        }

        byte[] IOrderElement.Data
        {
            get
            {
                // Cached after the first read until LoadCurrentFile selects another element.
                return m_Data ?? GetData();
            }
        }
        #endregion

        private byte[] GetData()
        {       
            MemoryStream ms = GetZipEntryByNameAndSize(m_Name, ConstantSizeNotKnown);
            // The rewind is needed because the lookup leaves the stream at its end; without it,
            // Read would copy nothing.
            ms.Seek(0, SeekOrigin.Begin);
            byte[] data = new byte[ms.Length];
            ms.Read(data, 0, Convert.ToInt32(ms.Length));

            m_Data = data;

            return m_Data;
        }
    }

    /// <summary>
    /// Treats a package with Data.xml as one file. The constructor reads every ORDER_ELEMENT's
    /// entry and turns it into a typed IHarmonyFile through HarmonyFileFactory, so one unsupported
    /// entry name aborts construction. Its own config holds the given name and Skin IDs and has no
    /// properties.
    /// </summary>
    public class HfwOneFile : IHarmonyFile
    {
        #region consts
        const string ConstDesc = "Data.xml";
        const string ConstName = "NAME";
        const string ConstFile = "FILE";
        const string ConstSkin = "Skin";
        const string ConstOrder = "ORDER_ELEMENT";

        #endregion
        private IHarmonyFileConfig m_Config;
        List<IHarmonyFile> m_Children = new List<IHarmonyFile>();

        #region ctor
        public HfwOneFile(string hfwOneFileName, byte[] fileStream)
        {
            string desc = ZipUtil.ReadZipEntryAsString(ConstDesc, fileStream);
            XDocument doc = XDocument.Parse(desc);

            List<string> skinIds = new List<string>(doc.Descendants(ConstSkin).Select(s => s.Value));
            m_Config = new HarmonyFileConfig(hfwOneFileName, skinIds, null);

            IEnumerable<XElement> orders = doc.Descendants(ConstOrder);
            foreach (XElement order in orders)
            {
                //get order attributes
                string name = order.Elements(ConstName).First().Value;
                // The first NAME child is both the child config's name, which selects the file
                // type, and the zip entry read for it.
                IHarmonyFileConfig fileConfig = GetConfigFromXml(name, skinIds, order);

                //create binary
                byte[] stream = ZipUtil.ReadZipEntryAsByteArray(name, fileStream);
                IHarmonyFile hFile = HarmonyFileFactory.CreateHarmonyFile(fileConfig, stream);
                m_Children.Add(hFile);
            }
        }
        #endregion
        #region private

        //list of file can be nested several layer, flatten it so treat them as whole
        IEnumerable<IHarmonyFile> GetChildren(IEnumerable<IHarmonyFile> children)
        {
            List<IHarmonyFile> l = new List<IHarmonyFile>();
            foreach (IHarmonyFile f in children)
            {
                // Any file with children is replaced by its leaves, so an EzUpgradeFile with two
                // phases becomes its two EzDataFile children.
                if (f.Children != null && f.Children.Count > 0)
                {
                    l.AddRange(GetChildren(f.Children));
                }
                else
                {
                    l.Add(f);
                }
            }
            return l;
        }
        IHarmonyFileConfig GetConfigFromXml(string name, List<string> skinIds, XElement order = null, XElement file = null)
        {
            // Only keys present in the XML are added: a missing ID leaves "regionid" unset, and
            // VERSION and RESET contribute their first occurrence. The learn-IR list starts empty
            // for EzTutFile to fill.
            Dictionary<string, string> properties = new Dictionary<string,string>();
            
            
            //set regionid
            SetDictionaryItem("regionid", properties, attr: order.Attribute("ID"));
            //set optional regionversion
            if (order.Elements("VERSION").Count() > 0)
            {
                SetDictionaryItem("regionversion", properties, element: order.Elements("VERSION").First());
            }
            //reset
            if (order.Elements("RESET").Count() > 0)
            {
                SetDictionaryItem("reset", properties, element: order.Elements("RESET").First());
            }

            IHarmonyFileLearnIr learnIr = GetLearnIrFromXml();
            return new HarmonyFileConfig(name, skinIds, properties, null, learnIr);
        }
        IHarmonyFileLearnIr GetLearnIrFromXml()
        {
            return new HarmonyFileLearnIr(new List<IRCommand>());
        }

        /// <summary>
        /// The attribute takes precedence over the element, and when both are null the key is left
        /// untouched.
        /// </summary>
        void SetDictionaryItem(string key, Dictionary<string, string> dict, XAttribute attr = null, XElement element = null)
        {
            if (attr != null)
            {
                dict[key] = attr.Value;
            }
            else if (element != null)
            {
                dict[key] = element.Value;
            }
        }
        #endregion

        #region IHarmonyFile Members

        /// <summary>
        /// Rebuilt on every read, so each call returns a new flattened list.
        /// </summary>
        public List<IHarmonyFile> Children
        {
            //all files which inculde a Data.xml file will be treated as "one file"
            get { return GetChildren(m_Children).ToList(); }
        }

        public IHarmonyFileConfig Config
        {
            get { return m_Config; }
        }

        public string GetBinaryData()
        {
            return string.Empty;
        }

        #endregion
    }
}
