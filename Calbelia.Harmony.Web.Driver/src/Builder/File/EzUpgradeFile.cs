/*
 * Reads an upgrade file either as raw bytes or as XML made of PHASE elements. Non-XML input
 * becomes a hex string that GetBinaryData returns. XML with one phase yields that phase's
 * concatenated DATA text. XML with several phases yields an empty string plus one EzDataFile child
 * per phase that has DATAS, each with its own config derived from the phase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public class EzUpgradeFile : IHarmonyFile
    {
        const string XMLSTARTTAG = "<?xml";

        IHarmonyFileConfig m_Config;
        List<IHarmonyFile> m_Children;
        string m_Data;
        #region ctor

        public EzUpgradeFile(IHarmonyFileConfig config, byte[] data)
        {
            m_Config = config;
            m_Children = new List<IHarmonyFile>();
            TextReader streamReader = new StreamReader(new MemoryStream(data));
            string strFile = streamReader.ReadToEnd();

            // Only the exact prefixes "<?xml" and "<?XML" count; any other casing or any leading
            // text sends the input down the hex path.
            bool match = strFile.StartsWith(XMLSTARTTAG) || strFile.StartsWith(XMLSTARTTAG.ToUpper());
            if (match)
            {
                XDocument xml = XDocument.Parse(strFile);
                ExtractInfoFromXml(xml, config);
            }
            else
            {
                m_Data = ByteUtility.BytesToHexString(data);
            }
        }
        #endregion

        #region privates

        void ExtractInfoFromXml(XDocument doc, IHarmonyFileConfig config)
        {
            IEnumerable<XElement> phases = doc.Descendants("PHASE");
            // With more than one PHASE, phases lacking DATAS are skipped and produce no child.
            if (phases.Count() > 1)
            {
                //we use the extype as phasename
                m_Data = string.Empty;
                foreach (XElement phase in phases)
                {
                    IHarmonyFileConfig phaseConfig = GetEzDataConfigFromPhaseXml(phase, config);
                    if (phase.Descendants("DATAS").Count() > 0)
                    {
                        string binaryString = GetBinaryStringFromXml(phase.Descendants("DATAS").Single());
                        m_Children.Add(new EzDataFile(phaseConfig, binaryString));
                    }
                }

            }
            else //ezone
            {
                // With one phase, Single requires exactly one DATAS inside it; zero phases also
                // throw here.
                m_Data = GetBinaryStringFromXml(phases.Single().Descendants("DATAS").Single());
            }
        }

        //Only get something like
        //<PHASE TYPE="RFINPUT">
        //<NAME>RFMW_COMMON_V1</NAME>
        //<VERSION MAX="4.71">4.71</VERSION>
        //<DATAS COUNT="6204">
        IHarmonyFileConfig GetEzDataConfigFromPhaseXml(XElement phase, IHarmonyFileConfig parentConfig)
        {
            // NAME must occur exactly once and TYPE is mapped to a region ID. The parent's
            // properties are copied, so setting "regionid" replaces any inherited value without
            // touching the parent. Checksum and learn-IR are left null.
            string name = phase.Descendants("NAME").Single().Value;
            string type = phase.Attribute("TYPE").Value;
            string regionId = MapFirmwareTypeToRegionId.GetRegionId(type);
            Dictionary<string, string> props = new Dictionary<string, string>(parentConfig.Properties);
            props["regionid"] = regionId;

            return new HarmonyFileConfig(name, parentConfig.SkinIds, props);
        }

        string GetBinaryStringFromXml(XElement datas)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Joins every DATA descendant in document order with no separator, so "0A0B" followed
            // by "0C" gives "0A0B0C".
            IEnumerable<XElement> values = datas.Descendants("DATA");
            foreach (XElement value in values)
            {
                strBuilder.Append(value.Value);
            }
            return strBuilder.ToString();
        }
        #endregion

        #region IHarmonyFile Members

        public List<IHarmonyFile> Children
        {
            get { return m_Children; }
        }

        public IHarmonyFileConfig Config
        {
            get { return m_Config; }
        }

        public string GetBinaryData()
        {
            return m_Data;
        }

        #endregion
    }
}
