using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration
{
    /// <summary>
    /// The workflow's configuration (WFMConfig.xml): the task to start with, the view manager,
    /// the package of each task, the global errors and the global state's persistence.
    /// </summary>
    public class WFMConfig
    {
        /// <summary>
        /// The name the configuration is embedded under in the program's assembly.
        /// </summary>
        public const string ResourceName = "WFMConfig.xml";

        private string m_InitialTask;
        private string m_ViewManager;
        private Dictionary<string, string> m_XapUris = new Dictionary<string, string>();

        public WFMConfig()
        {
            GlobalErrors = new GlobalErrorCollection();
        }

        public GlobalErrorCollection GlobalErrors { get; private set; }

        public PersistenceInfo PersistenceDef { get; private set; }

        /// <summary>
        /// Reads the configuration shipped with the program.
        /// </summary>
        public void Initialize()
        {
            using (Stream stream = typeof(WFMConfig).Assembly.GetManifestResourceStream(ResourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("WFM Configuration Error: " + ResourceName + " is missing");
                }
                Load(XDocument.Load(stream).Root);
            }
        }

        /// <summary>
        /// initialTask, each task's xap pattern and a default global error are required.
        /// </summary>
        public void Load(XElement root)
        {
            XAttribute initialTask = root.Attribute("initialTask");
            if (initialTask == null || initialTask.Value.Trim().Length == 0)
            {
                throw new ArgumentException("Invalid attribute :initialTask " + root.Name);
            }
            m_InitialTask = initialTask.Value;
            XAttribute viewManager = root.Attribute("viewManager");
            m_ViewManager = viewManager == null ? null : viewManager.Value;

            XElement persistence = root.Element("persistence");
            if (persistence != null)
            {
                PersistenceDef = new PersistenceInfo(persistence);
            }

            foreach (XElement task in root.Elements("task"))
            {
                XAttribute name = task.Attribute("name");
                XAttribute xap = task.Attribute("xap");
                if (name == null || xap == null)
                {
                    throw new ArgumentException("Invalid task: name and xap are required");
                }
                m_XapUris[name.Value] = xap.Value;
            }

            foreach (XElement error in root.Elements("error"))
            {
                GlobalErrors.Add(error.Attribute("condition").Value, error.Attribute("to").Value);
            }
        }

        public string GetInitialTask()
        {
            return m_InitialTask;
        }

        public string GetTaskViewManager()
        {
            return m_ViewManager;
        }

        /// <summary>
        /// The task's package name pattern, relative to the ClientBin: {0} takes the culture part
        /// ("" for the task itself, ".fr" for its satellite) and {1} the version.
        /// </summary>
        public string GetXapUri(string taskName)
        {
            string xapUri;
            if (!m_XapUris.TryGetValue(taskName, out xapUri))
            {
                throw new ArgumentException("WFM Configuration Error: unknown task " + taskName);
            }
            return xapUri;
        }
    }
}
