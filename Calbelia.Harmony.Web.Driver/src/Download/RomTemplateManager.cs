/*
 * Decides, per unit, whether each ROM template's content comes from a copy embedded as a resource
 * or from a download from the ROM template service. The constructor collects the names of embedded
 * resources containing the templates folder. Initialize must then receive the configuration's
 * repository, and it attaches matching resource names to that repository's template entries.
 * PopulateUnitRomTemplates hands a unit its model's templates, loads local copies whose version is
 * not outdated, and queues a DownloadRomTemplateTask for the rest when a service address exists.
 * The repository is swapped and read under a lock on this instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using Calbelia.Harmony.Web.Driver.RomDataService;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Download
{
    public class RomTemplateManager : IRomTemplateManager
    {
        private const String ConstantResourceTemplateFolder = "Templates";
        private const String ConstantResourceNameSeparator = ".";
        private const String ConstantResourceSkinPrefix = "SKIN";

        private const String ConstantTemplateVersion = "version";
        private const String COnstantDefaultTemplateVersion = "1.0.0";

        private RomTemplateRepository UnitRomTemplates
        {
            get;
            set;
        }

        /// <summary>
        /// A null serviceUri disables downloads, leaving only embedded copies.
        /// </summary>
        public RomTemplateManager(Uri serviceUri) : base()
        {
            m_ServiceUri = serviceUri;
            String[] names = ResourceUtility.GetResourceNames();

            if (names != null)
            {
                foreach (String name in names)
                {
                    // Any resource whose name contains "Templates" anywhere is kept, so these
                    // names must follow the SKIN layout parsed below.
                    if (StringUtility.GetIndexOf(name, ConstantResourceTemplateFolder, 0) > -1)
                    {
                        m_LocalTemplateResouceNames.Add(name);
                    }
                }
            }        
        }

        void IRomTemplateManager.AddRomTemplate(IExtendedUnit unit, String templateName)
        {
            // New templates start at the default version and get a download task whenever a service
            // address exists, even if a local copy exists.
            RomTemplate template = new RomTemplate(templateName, COnstantDefaultTemplateVersion);
            unit.Templates.Add(template);
            if (m_ServiceUri != null)
            {
                DownloadRomTemplateTask task = new DownloadRomTemplateTask(unit, template, m_ServiceUri);
                unit.AddTask(task);
            }
        }

        /// <summary>
        /// Initialize must have run first; otherwise the repository is null and the lookup throws
        /// NullReferenceException. Templates that already have content are left alone; for the
        /// others a local copy is tried first, and a download is queued only if the content is
        /// still empty.
        /// </summary>
        void IRomTemplateManager.PopulateUnitRomTemplates(IExtendedUnit unit)
        {
            lock (this)
            {
                unit.SetTemplates(UnitRomTemplates[unit.UnitModel.ModelId]);
            }

            foreach (RomTemplate template in unit.Templates)
            {
                if (template.Template == null)
                {
                    LoadLocalResource(template);

                    if (template.Template == null 
                        && m_ServiceUri != null)
                    {
                        DownloadRomTemplateTask task = new DownloadRomTemplateTask(unit, template, m_ServiceUri);
                        unit.AddTask(task);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only links resource names to template entries; no content is read until
        /// PopulateUnitRomTemplates. A resource whose skin maps to no entry in the repository, or
        /// whose template name matches no template, is ignored.
        /// </summary>
        void IRomTemplateManager.Initialize(RomTemplateRepository romTemplates)
        {
            lock (this)
            {
                UnitRomTemplates = romTemplates;

                foreach (String localResourceName in m_LocalTemplateResouceNames)
                {
                    String skin = GetSkinFromResourceName(localResourceName);
                    // The model id for the skin comes from a UnitModel built from the skin alone.
                    ICollection<RomTemplate> supportedTemplate = UnitRomTemplates[new UnitModel(skin).ModelId];

                    if (supportedTemplate != null)
                    {
                        String templateName = GetTemplateNameFromResourceName(localResourceName);

                        foreach (RomTemplate template in supportedTemplate)
                        {
                            if (templateName == template.Name)
                            {
                                template.LocalResourceName = localResourceName;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reads the resource and keeps it unless the configured version is higher than the one in
        /// the resource's root version attribute; a resource without that attribute is always used.
        /// Malformed XML in the resource makes XDocument.Parse throw.
        /// </summary>
        private static void LoadLocalResource(RomTemplate template)
        {
            if (template.LocalResourceName != null)
            {
                String templateString = ResourceUtility.LoadTextResourceByFullName(template.LocalResourceName);
                DesktopServiceVersion version = GetTemplateVersion(templateString);

                // localVersion < curVersion, use https:
                // localVerion >= curVersion, use local
                if (version == null || !template.Version.IsHigherVersion(version))
                {
                    template.Template = templateString;
                }
            }
        }

        /// <summary>
        /// For "App.Templates.SKIN42.Volume.xml", begin lands just after SKIN and end on the next
        /// ".", giving "42".
        /// </summary>
        private static String GetSkinFromResourceName(String name)
        {
            int begin = StringUtility.GetIndexOf(name, ConstantResourceSkinPrefix, 0) + ConstantResourceSkinPrefix.Length;
            int end = StringUtility.GetIndexOf(name, ConstantResourceNameSeparator, begin);

            return name.Substring(begin, end - begin);
        }

        /// <summary>
        /// The same name gives "Volume": the text from the dot after the skin to the last dot, so a
        /// template name may itself contain dots.
        /// </summary>
        private static String GetTemplateNameFromResourceName(String name)
        {
            int begin = StringUtility.GetIndexOf(name, ConstantResourceSkinPrefix, 0) + ConstantResourceSkinPrefix.Length;
            begin = StringUtility.GetIndexOf(name, ConstantResourceNameSeparator, begin) + 1;
            int end = StringUtility.GetLastIndexOf(name, ConstantResourceNameSeparator);

            return name.Substring(begin, end - begin);
        }

        /// <summary>
        /// Returns null when the root element has no version attribute.
        /// </summary>
        private static DesktopServiceVersion GetTemplateVersion(String templateString)
        {
            DesktopServiceVersion version = null;
            XDocument xmlDoc = XDocument.Parse(templateString);
            XElement templateInfo = xmlDoc.Root;

            XAttribute versionIndex = templateInfo.Attribute(ConstantTemplateVersion);
            if(versionIndex != null)
            {
                version = new DesktopServiceVersion(versionIndex.Value);
            }

            return version;
        }

        private Uri m_ServiceUri;
        private List<string> m_LocalTemplateResouceNames = new List<string>();
    }
}
