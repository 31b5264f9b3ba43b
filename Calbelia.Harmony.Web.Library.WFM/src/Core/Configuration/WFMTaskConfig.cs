using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Resources;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.Util;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration
{
    /// <summary>
    /// A task package's configuration: the WFMTaskConfig.xml in the package names the task, its
    /// views and interactions, and the assembly holding them; the package's assemblies are
    /// loaded as it is read.
    /// </summary>
    public class WFMTaskConfig
    {
        public const string ConfigFileName = "WFMTaskConfig.xml";

        public WFMTaskConfig(Stream packageStream)
        {
            AssemblyDependency = PackageUtil.LoadAssemblyFromXap(packageStream);
            StreamResourceInfo config = Application.GetResourceStream(new StreamResourceInfo(packageStream, null), new Uri(ConfigFileName, UriKind.Relative));
            if (config == null)
            {
                throw new ArgumentException("WFM Configuration Error: the package holds no " + ConfigFileName);
            }
            Load(XDocument.Load(config.Stream).Root);
        }

        public WFMTaskConfig(XElement root)
        {
            Load(root);
        }

        /// <summary>
        /// The assembly attribute, when given, names the task's assembly; otherwise the
        /// package's entry assembly does.
        /// </summary>
        private void Load(XElement root)
        {
            XElement task = root.Element("task");
            if (task == null)
            {
                throw new ArgumentException("WFM Configuration Error: missing element task");
            }
            TaskInfo = new TaskInfo(task);
            XAttribute assembly = root.Attribute("assembly");
            if (assembly != null)
            {
                AssemblyName = Assembly.Load(assembly.Value).FullName;
            }
            else if (AssemblyDependency != null && AssemblyDependency.Assembly != null)
            {
                AssemblyName = AssemblyDependency.Assembly.FullName;
            }
        }

        public TaskInfo TaskInfo { get; private set; }

        public ViewInfoCollection ViewInfos
        {
            get { return TaskInfo.ViewInfos; }
        }

        public string AssemblyName { get; private set; }

        public AssemblyDependencyObject AssemblyDependency { get; private set; }
    }
}
