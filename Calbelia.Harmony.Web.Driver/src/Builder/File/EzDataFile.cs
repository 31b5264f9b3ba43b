using System.Collections.Generic;
using System.IO;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;


namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    /// <summary>
    /// EzData File
    /// </summary>
    public class EzDataFile : IHarmonyFile
    {
        private IHarmonyFileConfig m_Config;
        private string m_Data;
       
        /// <summary>
        /// Initializes a new instance of the EzDataFile class.
        /// </summary>
        /// <param name="config">The input config</param>
        /// <param name="data">The input data</param>
        public EzDataFile(IHarmonyFileConfig config, string data)
        {
            this.m_Config = config;
            this.m_Data = data;
        }

        /// <summary>
        /// Gets Children
        /// </summary>
        public List<IHarmonyFile> Children
        {
            get
            {
                // Unlike EzHexFile, this returns null instead of an empty list, so callers must
                // check for null.
                return null;
            }
        }

        /// <summary>
        /// Gets Config
        /// </summary>
        public IHarmonyFileConfig Config
        {
            get { return this.m_Config; }
        }

        /// <summary>
        /// Get the binary data
        /// </summary>
        /// <returns>The data</returns>
        public string GetBinaryData()
        {
            return this.m_Data;
        }
    }
}
