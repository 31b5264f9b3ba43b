/*
 * Opens a .hfw2 archive held in memory and turns each file it lists into a child harmony file. The
 * Description.xml entry is parsed for skin ids, FILE sections and ORDER_ELEMENT sections. Each
 * FILE is paired with the ORDER_ELEMENT of the same NAME and turned into a config with a checksum,
 * and its zip entry's bytes go to HarmonyFileFactory. The archive's own config carries only its
 * name and the skin ids. Children flattens nested files down to leaves, and GetBinaryData returns
 * an empty string.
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
    public class HfwTwoFile : IHarmonyFile
    {
        private const string ConstExt = ".hfw2";
        private const string ConstDesc = "Description.xml";
        private const string ConstName = "NAME";
        private const string ConstFile = "FILE";
        private const string ConstSkin = "SKIN";
        private const string ConstOrder = "ORDER_ELEMENT";

        private List<IHarmonyFile> m_Children = new List<IHarmonyFile>();
        private IHarmonyFileConfig m_Config;

        public HfwTwoFile(string hfwTwoFileName, byte[] fileStream, string dataPath = null)
        {
            // The extension test ignores case, so a name ending in ".HFW2" passes.
            if (!hfwTwoFileName.ToLower().EndsWith(ConstExt))
            {
                throw new Exception(string.Format("Not a hfw2 file: {0}", hfwTwoFileName));
            }

            string descriptionXml = ZipUtil.ReadZipEntryAsString(ConstDesc, fileStream, -1);
            XDocument xDocument = XDocument.Parse(descriptionXml);

            // Collects every SKIN element at any depth, and the same skin list is handed to every
            // child config.
            List<string> skinIds = new List<string>(xDocument.Descendants(ConstSkin).Select(s => s.Value));
            IEnumerable<XElement> fileSections = xDocument.Descendants(ConstFile);
            IEnumerable<XElement> orderSections = xDocument.Descendants(ConstOrder);

            m_Config = new HarmonyFileConfig(hfwTwoFileName, skinIds, null, null, null);

            foreach (XElement fileSection in fileSections)
            {
                if (!String.IsNullOrEmpty(dataPath))
                {
                    // The override is written into the parsed document before GetConfigFromXml
                    // reads PATH, so every child gets dataPath. A FILE without a PATH attribute
                    // makes this line throw.
                    fileSection.Attribute("PATH").Value = dataPath;
                }
                string fileName = fileSection.Attribute(ConstName).Value;
                // Single throws unless exactly one ORDER_ELEMENT carries this NAME.
                XElement orderSection = orderSections.Where(o => o.Attribute(ConstName).Value == fileName).Single();
                IHarmonyFileConfig fileConfig = GetConfigFromXml(fileName, skinIds, fileSection, orderSection);
                byte[] content = ZipUtil.ReadZipEntryAsByteArray(fileName, fileStream, -1);
                IHarmonyFile child = HarmonyFileFactory.CreateHarmonyFile(fileConfig, content);
                m_Children.Add(child);
            }
        }

        private IHarmonyFileConfig GetConfigFromXml(string name, List<string> skinIds, XElement file, XElement order)
        {
            var configValues = new Dictionary<string, string>();
            // An absent attribute leaves its key out of the dictionary rather than mapping it to
            // null.
            SetDictionaryItem("regionid", file.Attribute("REGIONID"), configValues);
            SetDictionaryItem("size", file.Attribute("SIZE"), configValues);
            SetDictionaryItem("path", file.Attribute("PATH"), configValues);
            SetDictionaryItem("regionversion", file.Attribute("VERSION"), configValues);
            SetDictionaryItem("firmwareversion", file.Attribute("FW_VERSION"), configValues);
            SetDictionaryItem("operationtype", file.Attribute("OPERATIONTYPE"), configValues);
            // Only the reset flag comes from the ORDER_ELEMENT; every other value comes from FILE.
            SetDictionaryItem("reset", order.Attribute("RESET"), configValues);

            IHarmonyFileChecksum checksum = GetChecksumFromXml(file.Element("CHECKSUM"));
            return new HarmonyFileConfig(name, skinIds, configValues, checksum, null);
        }

        private void SetDictionaryItem(string key, XAttribute attr, Dictionary<string, string> dict)
        {
            if (attr != null)
            {
                dict[key] = attr.Value;
            }
        }

        private IHarmonyFileChecksum GetChecksumFromXml(XElement checksum)
        {
            // SEED, OFFSET, LENGTH, EXPECTEDVALUE and TYPE are required, and reading a missing one
            // throws. Only DIGEST is optional, and it defaults to an empty string.
            string seed = checksum.Attribute("SEED").Value;
            string offset = checksum.Attribute("OFFSET").Value;
            string length = checksum.Attribute("LENGTH").Value;
            string expectedValue = checksum.Attribute("EXPECTEDVALUE").Value;
            string type = checksum.Attribute("TYPE").Value;
            string digest = checksum.Attribute("DIGEST") == null ? string.Empty : checksum.Attribute("DIGEST").Value;
            return new HarmonyFileChecksum(seed, offset, length, expectedValue, type, digest);
        }

        /// <summary>
        /// Walks the tree depth first and keeps order: a child with children contributes only its
        /// leaves. So a list holding A, where A has children B and C and C has child D, yields B,
        /// D.
        /// </summary>
        private List<IHarmonyFile> GetChildren(List<IHarmonyFile> children)
        {
            List<IHarmonyFile> retChildren = new List<IHarmonyFile>();
            foreach (IHarmonyFile child in children)
            {
                if (child.Children.Count > 0)
                {
                    retChildren.AddRange(GetChildren(child.Children));
                }
                else
                {
                    retChildren.Add(child);
                }
            }
            return retChildren;
        }

        /// <summary>
        /// A new list is built on each read, so changing the returned list does not affect
        /// m_Children.
        /// </summary>
        public List<IHarmonyFile> Children { get { return GetChildren(m_Children); } }

        public IHarmonyFileConfig Config
        {
            get { return m_Config; }
        }

        public string GetBinaryData()
        {
            return string.Empty;
        }
    }
}
