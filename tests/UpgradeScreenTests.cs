using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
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
        /// <summary>The hub (of that firmware, where one is given) plugged in with the mock desktop service's own panel,
        /// and noticed by the dashboard.</summary>
        internal static MockDesktopServiceClient PlugTheHub(Screen screen, string firmwareVersion = null)
        {
            var desktop = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
            desktop.SetRemoteSkin(MockHub.Skin);
            if (firmwareVersion != null)
                desktop.SetRemoteFirmwareVersion(firmwareVersion);
            screen.OnTheMockRemote("Connected");
            var toolbar = (RemoteToolbarUserControlModel)((FrameworkElement)screen.View("RemoteToolbarUserControl")).DataContext;
            Assert.True(screen.Until(() => toolbar.IsRemoteConnected), "the plugged hub is not noticed");
            return desktop;
        }

        [Fact]
        public void TheUpgradeTabsAddAHubUpdatesTheHubsFirmwareThroughTheFirmwareUpgradeView()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("cloudhubuser"))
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
                screen.OnTheMockRemote("Disconnected");
            }
        }
    }

    /// <summary>The remote gallery, from the start in the host page's sign-in mode on the mock platform.</summary>
    [Collection("Start")]
    public class GalleryScreenTests
    {
        /// <summary>Signed in as Pat Rivers, whose remote was never synced: the gallery in its new user state.</summary>
        static Screen Gallery(out FrameworkElement gallery)
        {
            var screen = new Screen("HostAppMode=true");
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", "Pat.Rivers@mail.example");
            screen.Type("PasswordTextBox", "secret");
            screen.Click("SignInButton");
            gallery = screen.View("RemoteGalleryView", 30);
            return screen;
        }

        /// <summary>The mouse over the remote's button, as the plug-in tells the element under it.</summary>
        internal static void Hover(Screen screen, FrameworkElement gallery)
        {
            var button = screen.Named<Button>("RemoteButton", gallery);
            typeof(UIElement).GetMethod("RaiseMouseEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(button, new object[] { null });
        }

        [Fact]
        public void TheGalleryNamesTheRemoteAndItsSupportLinkOpensTheSupportPage()
        {
            using (Screen screen = Gallery(out FrameworkElement gallery))
            {
                Assert.Equal("Pat's remote", ((MartiniWeb.Tasks.Dashboard.Main.UserControls.UIRemoteButton)screen.Named<Button>("RemoteButton", gallery)).RemoteName);
                Host.Page.Calls.Clear();
                screen.Click("SupportLink", gallery);
                Assert.StartsWith("http://support.example/", (string)Host.Page.Calls.Single(c => c.Key == "OpenSupportPage").Value[0]);
            }
        }

        [Fact]
        public void TheRemoteInSetUpContinuesItsSetUpFromTheGallery()
        {
            using (Screen screen = Gallery(out FrameworkElement gallery))
            {
                Hover(screen, gallery);
                screen.Click("ContinueRemoteSetupButton", gallery);
                // the add device task, where the set-up goes on
                screen.View("ModelSearchView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheRemoteInSetUpIsDeletedFromTheGalleryOnceConfirmed()
        {
            using (Screen screen = Gallery(out FrameworkElement gallery))
            {
                var account = MartiniWeb.Common.State.GlobalState.Account;
                // the delete asked, then kept: the remote stays
                Hover(screen, gallery);
                screen.Click("DeleteCurrentRemoteButton", gallery);
                screen.Click("SkipDeleteRemoteButton", gallery);
                Assert.Equal(Visibility.Collapsed, screen.Named<StackPanel>("RemoveRemoteConfirmationPopup", gallery).Visibility);
                Assert.Contains(account, MartiniWeb.Common.State.GlobalState.Accounts);

                Hover(screen, gallery);
                screen.Click("DeleteCurrentRemoteButton", gallery);
                screen.Click("ConfirmDeleteRemoteButton", gallery);
                gallery = screen.View("RemoteGalleryView");
                Assert.True(screen.Until(() => !MartiniWeb.Common.State.GlobalState.Accounts.Contains(account)), "the remote is not deleted");
                Assert.True(screen.Until(() => !screen.All().OfType<Button>().Any(b => b.Name == "RemoteButton")), "the gallery still shows the remote");
                Assert.Empty(screen.Errors);
            }
        }
    }
}
