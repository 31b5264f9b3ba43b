using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using Calbelia.Harmony.Web.Library.WFM.Core.Configuration;
using Calbelia.Harmony.Web.Library.WFM.Core.Util;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Localization;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Cache
{
    /// <summary>
    /// A downloaded task package, with its configuration read from the package stream when it is
    /// constructed.
    /// </summary>
    public class TaskCache
    {
        /// <summary>
        /// The constructor of the TaskCache class. The task configuration is created from the package stream.
        /// </summary>
        /// <param name="stream">The stream represents the task package.</param>
        public TaskCache(Stream stream)
        {
            // Reads the stream at once, so the stream only has to stay open during construction.
            TaskConfig = new WFMTaskConfig(stream);
        }

        /// <summary>
        /// Property: Cache task name
        /// </summary>
        public string TaskName
        {
            get
            {
                return TaskConfig.TaskInfo.Name;
            }
        }

        /// <summary>
        /// Property: Cache task uri
        /// </summary>
        public Uri TaskUri
        {
            get
            {
                // The name builds a relative Uri; it differs from TaskLoader.TaskUri, which is
                // absolute and made from the ClientBin pattern, so it should not be used as a
                // PackageCache key.
                String requestUri = TaskName + ".xap?Version=";
                return new Uri(PackageUtil.AppendGuidForXAPUri(requestUri), UriKind.Relative);
            }
        }

        /// <summary>
        /// Property: Cache task assembly
        /// </summary>
        public Assembly TaskAssembly
        {
            get 
            { 
                return AssemblyDependency.Assembly; 
            }
        }

        /// <summary>
        /// Property: Cache task assembly dependency
        /// </summary>
        public AssemblyDependencyObject AssemblyDependency
        {
            get
            {
                return TaskConfig.AssemblyDependency;
            }
        }

        /// <summary>
        /// Property: Cache task configuration
        /// </summary>
        public WFMTaskConfig TaskConfig
        {
            get;
            private set;
        }

        /// <summary>
        /// Propety list: The dependedntTaskList of this cache
        /// </summary>
        public List<string> TaskDependencyList
        {
            get {return AssemblyDependency.Dependency;}
        }
    }
}
