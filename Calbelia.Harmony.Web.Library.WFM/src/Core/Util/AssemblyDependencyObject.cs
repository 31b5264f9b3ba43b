using System.Collections.Generic;
using System.Reflection;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Util
{
    /// <summary>
    /// To resolve the problem that runtime library is not avaiable before loading that,
    /// there is class contains assembly and its dependanc information for Circular Reference Problem
    /// </summary>
    public class AssemblyDependencyObject
    {
        /// <summary>
        /// Pairs a loaded entry-point assembly with the x:Names of the assemblies loaded alongside
        /// it from the same package.
        /// </summary>
        public AssemblyDependencyObject(Assembly assembly, List<string> dependency)
        {
            Assembly = assembly;
            // The list is held as given, not copied.
            Dependency = dependency;
        }
        public Assembly Assembly { get; private set; }
        public List<string> Dependency { get; private set; }
    }
}
