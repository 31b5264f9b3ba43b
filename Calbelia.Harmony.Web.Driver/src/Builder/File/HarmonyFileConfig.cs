using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    /// <summary>
    /// Describes one file: its name, target skins, free-form properties and optional checksum and
    /// learn-IR data. Properties may be null.
    /// </summary>
    public class HarmonyFileConfig : IHarmonyFileConfig
    {
        string m_Name;
        List<string> m_SkinIds;
        IHarmonyFileChecksum m_Checksum;
        IHarmonyFileLearnIr m_LearnIr;
        Dictionary<string, string> m_Properties;

        public HarmonyFileConfig(string name, List<string> skinIds, Dictionary<string, string> props, IHarmonyFileChecksum checksum = null,
            IHarmonyFileLearnIr learnIr = null)
        {
            m_Name = name;
            m_SkinIds = skinIds;
            m_Properties = props;
            m_Checksum = checksum;
            m_LearnIr = learnIr;
        }
        #region IHarmonyFileConfig Members
        /// <summary>
        /// It used to be a file name in older days.
        /// Now since remote box can support update file individually, no such file anymore, return a string with value "eztut or ezhex" to idetify.
        /// Though the "name" is still under the eztut/ezhex blocks
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        public List<string> SkinIds
        {
            get { return m_SkinIds; }
        }

        /// <summary>
        /// Returns null both when the key is missing and when there are no properties at all.
        /// </summary>
        public string GetPropertyValue(string key)
        {
            string value = null;
            if (m_Properties != null)
            {
                m_Properties.TryGetValue(key, out value);
            }
            return value;
        }

        public Dictionary<string, string> Properties
        {
            get { return m_Properties; }
        }

        public IHarmonyFileChecksum Checksum
        {
            get { return m_Checksum; }
        }

        public IHarmonyFileLearnIr LearnIr
        {
            get { return m_LearnIr;}
        }

        #endregion
    }
}
