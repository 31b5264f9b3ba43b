using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Cache
{
    /// <summary>
    /// PackageCache class is used to cache the tasks. WFM will add packages to this cache after
    /// they are loaded from cloud. When the same package is required to load again, WFM first check
    /// if ther packages exists in this class in order to save network bandwidth.
    /// </summary>
    public class PackageCache
    {
        /// <summary>
        /// Keyed by package Uri. The task loader's Uri carries an appended version token, so the
        /// same task under another token is a separate entry.
        /// </summary>
        private Dictionary<Uri, TaskCache> m_cache = new Dictionary<Uri, TaskCache>();

        /// <summary>
        /// Check if the package has been loaded.
        /// </summary>
        /// <param name="packageUri">The uri of tasks.</param>
        /// <returns>return true if it is in cache, otherwise return false.</returns>
        public bool IsPackageLoaded(Uri packageUri)
        {
            return m_cache.ContainsKey(packageUri);
        }

        /// <summary>
        /// Caching the task.
        /// </summary>
        /// <param name="packageUri">The uri of the task package.</param>
        /// <param name="cache">The task package.</param>
        /// <returns>True if the cache is true, other false</returns>
        public bool AddXapCache(Uri packageUri, TaskCache cache)
        {
            // The first package stays: a second add for the same Uri is refused and returns false,
            // which the loader logs as a duplicate load.
            if (m_cache.ContainsKey(packageUri) == false)
            {
                m_cache.Add(packageUri, cache);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retrieve the task package from the cache.
        /// </summary>
        /// <param name="packageUri">The uri of the task package.</param>
        /// <returns>The task package of null if the task package cannot be found in the cache.</returns>
        public TaskCache GetXapCache(Uri packageUri)
        {
            TaskCache taskCache;
            if (m_cache.TryGetValue(packageUri, out taskCache))
            {
                return taskCache;
            }
            else
            {
                return null;
            }
        }
    }
}
