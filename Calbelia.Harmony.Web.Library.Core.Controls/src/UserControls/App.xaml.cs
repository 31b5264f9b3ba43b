namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// standalone application hosting the log monitor view
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Initializes a new instance of the App class.
        /// </summary>
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        /// <summary>
        /// application startup
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">application event args</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The log monitor is the whole visual root of this application.
            this.RootVisual = new LogMonitor();
        }

        /// <summary>
        /// application exit
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void Application_Exit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Calbelia handling of exception, reporting to DOM
        /// </summary>
        /// <param name="sender">application object</param>
        /// <param name="e">application unhandled exception</param>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the exception is left unhandled so the debugger can break
            // on it.
            if (!Debugger.IsAttached)
            {
                // If the app is running outside of the debugger then report the exception using
                // the browser's exception mechanism. On IE this will display it a yellow alert 
                // icon in the status bar and Firefox will display a script error.
                e.Handled = true;
                // Reporting is queued on the dispatcher so it runs after this handler has
                // returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate() { this.ReportErrorToDOM(e); });
            }
        }

        /// <summary>
        /// Calbelia error reporting to DOM
        /// </summary>
        /// <param name="e">application's unhandled exception args</param>
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // If the page cannot be reached through script, the report is dropped silently.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a \n escape, so the text
                // fits inside the double-quoted string passed to Eval.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
