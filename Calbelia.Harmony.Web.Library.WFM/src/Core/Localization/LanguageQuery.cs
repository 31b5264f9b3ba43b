/*
 * Tracks satellite language packages for each task pattern and culture. It records the package URI
 * when a download starts and sets a flag when the download finishes. CultureDownloading must be
 * called first, because CultureDownloaded and both lookups only act on entries it created. A pair
 * that was never registered is ignored by CultureDownloaded and reported as null or false by the
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Localization
{
    public class LanguageQuery : ILanguageQuery
    {
        private class LanguageQueryItem
        {
            public Uri DownloadedUri { get; set; }
            public bool IsDownloaded { get; set; }
        }

        Dictionary<String, Dictionary<CultureInfo, LanguageQueryItem>> m_cache = new Dictionary<string, Dictionary<CultureInfo, LanguageQueryItem>>();

        #region ILanguageQuery Members

        /// <summary>
        /// Only the first registration for a pattern and culture is kept. A later call with another
        /// URI neither replaces it nor resets the downloaded flag.
        /// </summary>
        public void CultureDownloading(string taskPattern, Uri packageUri, CultureInfo culture)
        {
            if (!m_cache.ContainsKey(taskPattern))
            {
                m_cache[taskPattern] = new Dictionary<CultureInfo, LanguageQueryItem>();
            }

            if (!m_cache[taskPattern].ContainsKey(culture))
            {
                m_cache[taskPattern][culture] = new LanguageQueryItem() { DownloadedUri = packageUri, IsDownloaded = false };
            }
        }

        /// <summary>
        /// Returns null when either the pattern or the culture has no entry.
        /// </summary>
        private LanguageQueryItem GetLanguageQueryItem(string taskPattern, CultureInfo culture)
        {
            Dictionary<CultureInfo, LanguageQueryItem> queryItem = null;
            m_cache.TryGetValue(taskPattern, out queryItem);
            if (null != queryItem)
            {
                LanguageQueryItem item = null;
                queryItem.TryGetValue(culture, out item);
                return item;
            }
            else
            {
                return null;
            }
        }

        public void CultureDownloaded(string taskPattern, CultureInfo culture)
        {
            LanguageQueryItem item = GetLanguageQueryItem(taskPattern, culture);
            if (null != item)
            {
                item.IsDownloaded = true;
            }
        }

        /// <summary>
        /// Returns the registered URI even while the download is still pending.
        /// </summary>
        public Uri GetSatelliteXapUri(string taskPattern, CultureInfo culture)
        {
            LanguageQueryItem item = GetLanguageQueryItem(taskPattern, culture);
            if (null != item)
            {
                return item.DownloadedUri;
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// True only after both CultureDownloading and CultureDownloaded have been called for this
        /// pattern and culture.
        /// </summary>
        public bool IsCultureExist(string taskPattern, CultureInfo culture)
        {
            LanguageQueryItem item = GetLanguageQueryItem(taskPattern, culture);
            return null != item && item.IsDownloaded;
        }

        #endregion
    }
}
