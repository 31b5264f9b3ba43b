using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's Upgrade tab, from the start on the mock platform, the hub plugged into the mock
    /// desktop service.</summary>
    [Collection("Start")]
    public class UpgradeScreenTests
    {
        /// <summary>From the start in the host page's sign-in mode, signed in as that user, to the dashboard of the
        /// account's remote.</summary>
        static Screen SignedInOnTheDashboard(string user)
        {
            var screen = new Screen("HostAppMode=true");
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", user);
            screen.Type("PasswordTextBox", "secret");
            screen.Click("SignInButton");
            screen.Click("RemoteButton", screen.View("RemoteGalleryView", 30));
            screen.View("HomeControl");
            return screen;
        }

        /// <summary>The hub plugged in with the mock desktop service's own panel, and noticed by the dashboard.</summary>
        static MockDesktopServiceClient PlugTheHub(Screen screen)
        {
            var desktop = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
            desktop.SetRemoteSkin(MockHub.Skin);
            screen.Click(((Panel)new MockRemote().Content).Children.OfType<Button>().First(b => (string)b.Content == "Connected"));
            var toolbar = (RemoteToolbarUserControlModel)((FrameworkElement)screen.View("RemoteToolbarUserControl")).DataContext;
            Assert.True(screen.Until(() => toolbar.IsRemoteConnected), "the plugged hub is not noticed");
            return desktop;
        }

        [Fact]
        public void TheUpgradeTabsAddAHubUpdatesTheHubsFirmwareThroughTheFirmwareUpgradeView()
        {
            using (Screen screen = SignedInOnTheDashboard("cloudhubuser"))
            {
                MockDesktopServiceClient desktop = PlugTheHub(screen);
                desktop.Hub.AvailableFirmware = "4.15.250";

                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Upgrade);
                FrameworkElement upgrade = screen.View("GenericUpgradeControl");
                // a cloud hub in stand-alone mode: the hub upgrade is offered, not the remote's
                Assert.Equal(Visibility.Collapsed, screen.Named<StackPanel>("HarmonyRemoteUpgrade", upgrade).Visibility);
                screen.Click("AddHarmonyHubButton", upgrade);

                // the hub on Wi-Fi, newer firmware found: the firmware view installs it and the task returns
                screen.View("FirmwareUpgradeView", 30);
                Assert.True(screen.Until(() => !screen.Shows("FirmwareUpgradeView") && screen.Shows("DashBoardView"), 60), "the firmware update does not end; errors: " + string.Join("\n", screen.Errors));
                Assert.Equal("4.15.250", desktop.Hub.FirmwareVersion);
                Assert.Null(desktop.Hub.AvailableFirmware);
                Assert.Empty(screen.Errors);
                screen.Click(((Panel)new MockRemote().Content).Children.OfType<Button>().First(b => (string)b.Content == "Disconnected"));
            }
        }
    }
}
