/*
 * Parses a text XML file and, when a config was supplied, appends one IRCommand to
 * config.LearnIr.TeachIrCommandsList for each INPUTPARMS/PARAMETER whose KEY is exactly "KeyName",
 * built from that parameter's VALUE. It has no binary data and no children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public class EzTutFile : IHarmonyFile
    {
        const string ConstInputParams = "INPUTPARMS";
        const string ConstParams = "PARAMETER";

        byte[] stream;
        IHarmonyFileConfig m_Config;

        public EzTutFile(IHarmonyFileConfig config, byte[] stream)
        {
            m_Config = config;
            this.stream = stream;
            ParseArray();
            
        }
        /// <summary>
        /// Without a config the XML is still parsed, so malformed input still throws, but no
        /// commands are collected.
        /// </summary>
        public EzTutFile(byte[] stream)
        {
            this.stream = stream;
            ParseArray();
        }

        void ParseArray()
        {
            StreamReader read = new StreamReader(new MemoryStream(stream));
            string strRead = read.ReadToEnd();
            XDocument parsedFile = XDocument.Parse(strRead);

            IEnumerable<XElement> result = parsedFile.Descendants(ConstInputParams);
            IEnumerable<XElement> children = result.Elements(ConstParams);

            // Every PARAMETER child needs a KEY element because its Value is read unconditionally,
            // and the match on "KeyName" is case-sensitive.
            foreach (XElement p in children)
            {
                // Cecking if these are the commands to be sent (not the other ones with some flags and such)
                String key = p.Element("KEY").Value;
                if (key.Equals("KeyName") && m_Config != null)
                {
                    // Retrieving the command and adding it to the list
                    String value = p.Element("VALUE").Value;
                    m_Config.LearnIr.TeachIrCommandsList.Add(new IRCommand(value));
                }
            }
        }


        #region IHarmonyFile Members

        public List<IHarmonyFile> Children
        {
            // Returns a fresh empty list on each call, so anything added to it is lost.
            get { return new List<IHarmonyFile>(); }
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
