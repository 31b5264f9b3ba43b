using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Net;
using System.Windows.Resources;
using System.Globalization;
using Calbelia.Harmony.Web.Library.WFM.Core.Util;
using Calbelia.Harmony.Web.Library.Common;
namespace Calbelia.Harmony.Web.Library.WFM.Core.Localization
{
    /// <summary>
    /// Loads a per-culture satellite package for a task and calls back once its resources are
    /// available, or right away if the culture is already known.
    /// </summary>
    public class SatelliteLoader
    {
        public delegate void SatelliteXapLoaded(string taskUriPattern);

        public string ClientBinSource { get; set; }

        public string TaskName { get; set; }

        public string TaskUriPattern { get; set; }

        public CultureInfo Culture { get; set; }

        OsPlatformResolver os = new OsPlatformResolver();

        private SatelliteXapLoaded m_SatelliteXapLoaded;

        private ILanguageQuery m_LanguageQuery;

        public ILanguageQuery LanguageQuery
        {
            get
            {
                if (m_LanguageQuery == null)
                {
                    m_LanguageQuery = new LanguageQuery();
                }

                return m_LanguageQuery;
            }
            set
            {
                m_LanguageQuery = value;
            }
        }

        public string LatestAppVersion
        {
            get;
            set;
        }



        /// <summary>
        /// The callback always runs exactly once per call: directly when the culture exists,
        /// otherwise after the download completes, even on failure.
        /// </summary>
        public void LoadSatelliteXap(string taskUriPattern, SatelliteXapLoaded callback)
        {
            // Stored in fields and handed to the request in LoadPackage, so each download completes
            // with its own callback and pattern.
            m_SatelliteXapLoaded = callback;
            TaskUriPattern = taskUriPattern;
            //first check whether the culture already exists
            if (this.LanguageQuery.IsCultureExist(this.TaskUriPattern, this.Culture))
            {
                //Invoke directly
                m_SatelliteXapLoaded(this.TaskUriPattern);
                return;
            }

            Uri uri;
            // Lib files are downloaded per culture
            // there is no main lib file in this case, so no need to check whether its exists 
            // we then try to download and update
            string cultureValue = "";
            // Norwegian Bokmål keeps its full name; every other culture is reduced to its
            // two-letter language code, so "fr-CA" and "fr-FR" share one package.
            if (Culture.Name.Equals("nb-NO"))
                cultureValue = Culture.Name;
            else
                cultureValue = Culture.TwoLetterISOLanguageName;

            // TaskUriPattern is a format string: {0} receives the culture suffix with a leading
            // dot and {1} the latest app version, e.g. "Task{0}.xap?v={1}" gives "Task.de.xap?v="
            // plus the version.
            uri = new Uri(PackageUtil.AppendGuidForXAPUri(this.ClientBinSource + string.Format(this.TaskUriPattern, "." + cultureValue, this.LatestAppVersion)));

            // Recorded before the request starts so the query knows a download for this culture is
            // in flight.
            this.LanguageQuery.CultureDownloading(this.TaskUriPattern, uri, this.Culture);

            LoadPackage(uri);
        }

        protected void LoadPackage(Uri packageUri)
        {
            WebClient client = new WebClient();
            client.OpenReadCompleted += new OpenReadCompletedEventHandler(WebClient_OpenReadCompleted);
            client.OpenReadAsync(packageUri, new object[] { this.TaskUriPattern, m_SatelliteXapLoaded });
        }

        /// <summary>
        /// package loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void WebClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            object[] state = (object[])e.UserState;
            string pattern = (string)state[0];
            SatelliteXapLoaded loaded = (SatelliteXapLoaded)state[1];
            // Marked downloaded even when the request failed, so the culture is not retried
            // through this query state.
            this.LanguageQuery.CultureDownloaded(pattern, this.Culture);

            if (e.Error == null && e.Result != null)
            {
                try
                {
                    PackageUtil.LoadSateliteAssemblyFromXap(e.Result);
                }
                catch (Exception)
                {
                    // A package that cannot be loaded is treated like a failed download.
                }
                finally
                {
                    // The response stream is closed whether or not loading the assembly throws.
                    e.Result.Close();
                }
            }

            // Runs on success and failure alike; callers cannot tell from the callback whether
            // resources were loaded.
            loaded(pattern);
        }

    }
}
