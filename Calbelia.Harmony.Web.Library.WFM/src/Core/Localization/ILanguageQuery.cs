/*
 * Tracks satellite downloads keyed by task pattern and culture; the loader skips downloading when
 * IsCultureExist returns true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Localization
{
    public interface ILanguageQuery
    {
        /// <summary>
        /// Called when the read completes, whether the download failed or not.
        /// </summary>
        void CultureDownloaded(string taskPattern, CultureInfo culture);
        void CultureDownloading(string taskPattern, Uri packageUri, CultureInfo culture);
        bool IsCultureExist(string taskPattern, CultureInfo culture);
        Uri GetSatelliteXapUri(string taskPattern, CultureInfo culture);
    }
}
