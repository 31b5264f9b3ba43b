/*
 * Starts the application on the screen with host options and opens each of the core's dialogs: the
 * error dialog for an unhandled exception and its log view, About from the context menu, the
 * clear-cache warning, the log submission on Ctrl+1, and the outage dialog. Tests that change
 * Host.Platform's Logs or Outage, or the page's cookies, set them before the Screen starts. The
 * outage test resets its changes in a finally block, because the tests of the "Start" collection
 * share that state and xUnit runs them one after another.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The core's dialogs (020) opened and used on the screen from the start.</summary>
    [Collection("Start")]
    public class DialogScreenTests
    {
        [Fact]
        public void AnErrorNoPartHandlesEndsInTheErrorDialogWhoseLogLinkShowsTheLogAndDoneSignsOut()
        {
            using (var screen = new Screen("HostAppMode=true", "showViewLog=true"))
            {
                screen.View("LoginView");
                // The exception is thrown later on the main dispatcher, outside the test's own
                // call stack. The application's global handling therefore has to catch it and open
                // AppErrorDialog.
                Dispatcher.Main.BeginInvoke(new Action(() => { throw new InvalidOperationException("The remote's list broke"); }));
                var dialog = screen.View("AppErrorDialog");
                Assert.Equal("The remote's list broke", screen.Text("ErrorText", dialog));
                Assert.Equal("Done", screen.Named<Button>("btnDone", dialog).Content);

                screen.Click("ShowLogLink", dialog);
                var logs = screen.View("ViewLogsDialog");
                // The log is expected to name HandleGlobalError, which shows that the error went
                // through the global handler.
                Assert.Contains("HandleGlobalError", screen.Text("LogText", logs));
                screen.Click("closeClientSidePopupControl", logs);
                // Closing the log popup leaves the error dialog open, so its Done button can still
                // be clicked below.
                Assert.False(screen.Shows("ViewLogsDialog"));

                screen.Click("btnDone", dialog);
                // After Done, the button is disabled and the private static m_GlobalState is null.
                // That field is reached by reflection because it is not public; if the field were
                // renamed, GetField would return null and the test would throw.
                Assert.False(screen.Named<Button>("btnDone", dialog).IsEnabled);
                Assert.Null(typeof(GlobalState).GetField("m_GlobalState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            }
        }

        [Fact]
        public void TheMenusAboutShowsTheProgramsTextsAndOkClosesIt()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                // The context menu opens on a right-click on the LayoutRoot grid of the Page view.
                screen.RightClick(screen.Named<Grid>("LayoutRoot", screen.View("Page")));
                screen.Click("contextMenuItemAbout");
                var about = screen.View("AppAboutDialog");
                // The version and the texts are compared exactly as the dialog shows them.
                Assert.Equal("Version : 1", screen.Text("VersionText", about));
                Assert.Equal("AboutTitle", screen.Text("AboutTitleText", about));
                Assert.Equal("CopyrightText", screen.Text("CopyrightText", about));
                screen.Click("btnDone", about);
                Assert.False(screen.Shows("AppAboutDialog"));
            }
        }

        [Fact]
        public void ClearingTheCacheWarnsAndTheNextStartForgetsTheSavedSignIn()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                screen.Type("EmailTextBox", "Pat.Rivers@mail.example");
                screen.Type("PasswordTextBox", "secret");
                // Signing in first gives the next start a saved sign-in for the cache clearing to
                // remove.
                screen.Click("SignInButton");
                screen.View("RemoteGalleryView", 30);
                screen.RightClick(screen.Named<Grid>("LayoutRoot", screen.View("Page")));
                screen.Click("contextMenuItemCache");
                var warning = screen.View("ClearCacheWarning");
                Assert.Equal("ClearCacheWarningText", screen.Text("ClearCacheWarningText", warning));
                screen.Click("btnDone", warning);
                Assert.False(screen.Shows("ClearCacheWarning"));
            }
            // StartAgain opens a second start after the first screen is disposed; the empty email
            // box shows that the saved sign-in is gone.
            using (var screen = Screen.StartAgain("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                Assert.Equal("", screen.Text("EmailTextBox"));
            }
        }

        [Fact]
        public void CtrlOneSubmitsTheLogsToThePlatformAndConfirms()
        {
            // The shared log list is cleared under a lock on itself, so that Assert.Single below
            // counts only this press.
            lock (Host.Platform.Logs)
                Host.Platform.Logs.Clear();
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                // Control with the D1 key is pressed while the email box has focus.
                screen.Press(screen.Named<TextBox>("EmailTextBox"), System.Windows.Input.Key.D1, System.Windows.Input.ModifierKeys.Control);
                screen.View("SubmitLogConfirmationView");
                // Assert.Single fails unless exactly one log reached the platform, and that log
                // must name SubmitUserDataLogs.
                Assert.Contains("SubmitUserDataLogs", Assert.Single(Host.Platform.Logs));
            }
        }

        [Fact]
        public void WithThePlatformsOutageFlagTheStartShowsTheOutageDialog()
        {
            // The flag must be set before the Screen starts, since the outage dialog is expected
            // during the start itself.
            Host.Platform.Outage = "Down for maintenance until noon";
            // a browser that keeps the platform's sign-in cookies, which the admin configuration's call needs
            HtmlPage.Document.Cookies = "HarmonyAuth=1; AuthToken=2";
            try
            {
                using (var screen = new Screen("HostAppMode=true"))
                {
                    var dialog = screen.View("AppIntermittentDialog", 30);
                    Assert.Equal("Down for maintenance until noon", screen.Text("intermittentMessage", dialog));
                }
            }
            finally
            {
                // Both are reset even when the assertions fail, so the other tests in the
                // collection start without the outage or the cookies.
                Host.Platform.Outage = null;
                HtmlPage.Document.Cookies = string.Empty;
            }
        }
    }
}
