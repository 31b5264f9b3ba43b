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
        /// <summary>A new program: its user account director client is made again from this start's discovery answer.</summary>
        static Screen Start(params string[] keyValues)
        {
            typeof(HarmonyPlatformServices).GetField("m_userAccountDirector", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(HarmonyPlatformServices.Instance, null);
            return new Screen(keyValues);
        }

        [Fact]
        public void AnErrorNoPartHandlesEndsInTheErrorDialogWhoseLogLinkShowsTheLogAndDoneSignsOut()
        {
            using (var screen = Start("HostAppMode=true", "showViewLog=true"))
            {
                screen.View("LoginView");
                Dispatcher.Main.BeginInvoke(new Action(() => { throw new InvalidOperationException("The remote's list broke"); }));
                var dialog = screen.View("AppErrorDialog");
                Assert.Equal("The remote's list broke", screen.Text("ErrorText", dialog));
                Assert.Equal("Done", screen.Named<Button>("btnDone", dialog).Content);

                screen.Click("ShowLogLink", dialog);
                var logs = screen.View("ViewLogsDialog");
                Assert.Contains("HandleGlobalError", screen.Text("LogText", logs));
                screen.Click("closeClientSidePopupControl", logs);
                Assert.False(screen.Shows("ViewLogsDialog"));

                screen.Click("btnDone", dialog);
                Assert.False(screen.Named<Button>("btnDone", dialog).IsEnabled);
                Assert.Null(typeof(GlobalState).GetField("m_GlobalState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            }
        }

        [Fact]
        public void WithThePlatformsOutageFlagTheStartShowsTheOutageDialog()
        {
            Host.Platform.Outage = "Down for maintenance until noon";
            // a browser that keeps the platform's sign-in cookies, which the admin configuration's call needs
            HtmlPage.Document.Cookies = "HarmonyAuth=1; AuthToken=2";
            try
            {
                using (var screen = Start("HostAppMode=true"))
                {
                    var dialog = screen.View("AppIntermittentDialog", 30);
                    Assert.Equal("Down for maintenance until noon", screen.Text("intermittentMessage", dialog));
                }
            }
            finally
            {
                Host.Platform.Outage = null;
                HtmlPage.Document.Cookies = string.Empty;
            }
        }
    }
}
