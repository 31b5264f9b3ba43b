/*
 * Boots a Silverlight application by showing a splash page, downloading a versioned core XAP and
 * then handing control to the core app it contains. Startup reads two host init parameters and
 * builds the download URI from them. Progress events update the splash page's percentage text.
 * Once the package reports it loaded, a MartiniCoreApp is created and given the saved startup
 * arguments. Exit and unhandled-exception events are forwarded to that core only after it exists.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Net;
using Calbelia.Harmony.Web.MartiniWeb.Downloader;
using Calbelia.Harmony.Web.MartiniWeb.Core;


namespace Calbelia.Harmony.Web.MartiniWeb.BootStrapper
{
    public partial class App : Application, INotifyPropertyChanged
    {
        MartiniCoreApp m_MartiniCore;
        StartupEventArgs m_StartupEventArgs;

        const string INITIAL_STARTUPXAP = "Web.MartiniWeb.Core.xap?Version={0}";
        const string LATEST_APPVERSION_PARAMETER = "martiniCurrentAppVersion";
        const string MARTINI_CLIENTBIN_PARAMETER = "martiniClientBin";

        string martiniLatestAppVersion = null;
        string martiniCLientBinPath = null;
        string versionedXap = null;

        public App()
        {
            this.Startup += new StartupEventHandler(Application_Startup);
            this.Exit += new EventHandler(Application_Exit);
            this.UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);
            this.InitializeComponent();
        }


        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Kept because the core is initialized later, from the asynchronous download callback,
            // and needs the original startup arguments.
            m_StartupEventArgs = e;

            this.RootVisual = new SplashPage();

            // Both keys must be present in the host's init parameters.
            martiniLatestAppVersion = e.InitParams[LATEST_APPVERSION_PARAMETER];
            martiniCLientBinPath = e.InitParams[MARTINI_CLIENTBIN_PARAMETER];
            // For example, a version of "7" gives "Web.MartiniWeb.Core.xap?Version=7", so a new
            // version yields a new URL.
            versionedXap = string.Format(INITIAL_STARTUPXAP, martiniLatestAppVersion);

            // Plain concatenation, so the client bin value must already end with a path separator,
            // e.g. "/ClientBin/".
            XapDownloader xapDownloader = new XapDownloader(new Uri(martiniCLientBinPath + versionedXap));
            xapDownloader.PackageDownloaded += new XapDownloader.PackageEventHandler(xapDownloader_PackageDownloaded);
            xapDownloader.DownloadProgress += new DownloadProgressChangedEventHandler(xapDownloader_DownloadProgress);
            xapDownloader.DownloadAndLoadXap();
        }

        /// <summary>
        /// RootVisual is set to a SplashPage at startup, so the cast holds here; a progress of 42
        /// shows "42%".
        /// </summary>
        private void xapDownloader_DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            (this.RootVisual as SplashPage).DownloadProgress = string.Format("{0}%", e.ProgressPercentage.ToString());
        }

        protected void xapDownloader_PackageDownloaded(object sender, PackageDownloadedArgs e)
        {
            // When the package did not load, nothing further happens and the splash page stays up.
            if (e.Loaded == true)
            {
                m_MartiniCore = new MartiniCoreApp();
                m_MartiniCore.Initialize(m_StartupEventArgs);
            }
        }

        private void Application_Exit(object sender, EventArgs e)
        {
            // The core may not exist yet if the app exits before the download finishes; clearing
            // it prevents a second forward.
            if (m_MartiniCore != null)
            {
                m_MartiniCore.ApplicationExit(e);
                m_MartiniCore = null;
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                // Wrapped in try because the call throws when the hosting page does not define
                // this script function; any failure is ignored.
                HtmlPage.Window.Invoke("silverlightLoaded", new string[] { });

            }
            catch
            {
            }

            // Handled is not set here, so the core decides what to do with the exception.
            if (m_MartiniCore != null)
            {
                m_MartiniCore.UnhandledException(e);
            }
        }
        // Report the exception using the browser's exception mechanism.
        // On IE this will display it a yellow alert icon in the status bar
        // and Firefox will display a script error.
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled first so the escapes added afterwards are not doubled
                // again; for example a"b\c with a newline becomes a'b\\c\n, which fits inside a
                // double-quoted script string.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");

                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (System.Exception)
            {
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string PropertyName)
        {
            // Raises only when something has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }

    public partial class SplashPage : UserControl
    {
        public SplashPage()
        {
            // Required to initialize variables
            InitializeComponent();
            // The retrieval animation starts once the control is loaded into the visual tree.
            this.Loaded += (s, e) =>
            {
                RetrievalCircleAnimation.Begin();
            };
        }

        public static readonly DependencyProperty DownloadProgressProperty = DependencyProperty.Register(
           "DownloadProgress", typeof(string), typeof(SplashPage), new PropertyMetadata(OnDownloadProgressPropertyChanged));

        public string DownloadProgress
        {
            get { return (string)GetValue(DownloadProgressProperty); }
            set { SetValue(DownloadProgressProperty, value); }
        }

        public static void OnDownloadProgressPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var element = obj as SplashPage;

            if (element != null)
            {
                // Shows the new string value as is, so the caller supplies the formatting, such as
                // the percent sign.
                element.DownloadProgressText.Text = (string)e.NewValue;
            }
        }

    }

}
