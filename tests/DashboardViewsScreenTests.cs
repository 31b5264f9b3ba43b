using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard task's views that its sync leads to, from the start on the mock platform: the mock's
    /// hubsyncuser, whose Harmony Hub (set up on its own) is plugged into the mock desktop service; and those of the
    /// mock's extenderuser, whose hub in hub mode the host's update server offers the preview stream.</summary>
    [Collection("Start")]
    public class DashboardViewsScreenTests
    {
        /// <summary>The hub of that firmware plugged in, noticed by the dashboard's toolbar, and its Sync clicked.</summary>
        static Screen SyncingTheHub(string firmwareVersion)
        {
            Screen screen = Screen.SignedInOnTheDashboard("hubsyncuser");
            UpgradeScreenTests.PlugTheHub(screen, firmwareVersion);
            screen.Click("SyncButton");
            return screen;
        }

        [Fact]
        public void AHubOfFirmware11ShowsItsReleaseNotesBeforeTheSyncAndTheirCancelLeadsBack()
        {
            using (Screen screen = SyncingTheHub("1.1.0"))
            {
                FrameworkElement notes = screen.View("ReleaseNoteView");
                Assert.Equal(ReleaseNoteView.CancelButtonText, screen.Named<Button>("OkButton", notes).Content);
                screen.Click("OkButton", notes);
                // back to the dashboard, the sync not started
                Assert.True(screen.Until(() => !screen.Shows("ReleaseNoteView") && screen.Shows("DashBoardView")), "the release notes do not lead back");
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        /// <summary>The dashboard lists its tabs as it comes up, and a hub in hub mode has its Upgrade tab only when the
        /// update server has by then answered the stream request sent as its remote was picked; the mock platform answering
        /// at once, the dashboard may come up first. So the answer is waited for and the dashboard brought up again (the
        /// Settings' remote and hub assignments, cancelled).</summary>
        internal static void ListingItsUpgradeTab(Screen screen)
        {
            Assert.True(screen.Until(() => GlobalState.GetValue<bool>("/martiniWeb/previewStreamAvailable")), "no stream answer");
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Settings);
            screen.Click("RemoteAndHubAssignmentsLink", screen.View("SettingsControl"));
            screen.Click("CancelButton", screen.View("RemoteAndHubAssignmentsView", 30));
            Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("RemoteAndHubAssignmentsView")), "not back");
        }

        /// <summary>The extenderuser's dashboard, its Upgrade tab picked.</summary>
        static Screen OnTheUpgradeTab(out FrameworkElement upgrade)
        {
            Screen screen = Screen.SignedInOnTheDashboard("extenderuser");
            ListingItsUpgradeTab(screen);
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Upgrade);
            upgrade = screen.View("GenericUpgradeControl");
            return screen;
        }

        [Fact]
        public void TheUpgradeTabsAddARemoteAsksForTheHubAndItsCancelLeadsToTheGallery()
        {
            using (Screen screen = OnTheUpgradeTab(out FrameworkElement upgrade))
            {
                screen.Click("AddHarmonyRemoteButton", upgrade);
                FrameworkElement connect = screen.View("ConnectRemoteForFWUpgradeView");
                Assert.Equal(Tasks_Dashboard_Main_DashBoardView.ConnectHubText, screen.Named<TextBlock>("TitleText", connect).Text);
                screen.Click("CancelButton", connect);
                Assert.True(screen.Until(() => !screen.Shows("ConnectRemoteForFWUpgradeView") && screen.Shows("RemoteGalleryView")), "the cancel does not lead to the gallery");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheUpgradeTabsHubExtenderIsBlockedAndItsCancelLeadsBack()
        {
            using (Screen screen = OnTheUpgradeTab(out FrameworkElement upgrade))
            {
                screen.Click("HomeHubExtenderButton", upgrade);
                FrameworkElement blocked = screen.View("MooseHeadUpgradeBlockedView");
                screen.Click("CancelButton", blocked);
                Assert.True(screen.Until(() => !screen.Shows("MooseHeadUpgradeBlockedView") && screen.Shows("DashBoardView")), "the cancel does not lead back");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHubOnFirmwareBeforeTls12IsOfferedTheUpdateInTheGalleryWhoseUpdateNowLeadsToTheSyncDecision()
        {
            Host.UpdateServer.Firmware = "4.14.100";
            try
            {
                using (var screen = new Screen("HostAppMode=true"))
                {
                    screen.View("LoginView", 30);
                    screen.Type("EmailTextBox", "extenderuser");
                    screen.Type("PasswordTextBox", "secret");
                    screen.Click("SignInButton");
                    screen.Click("RemoteButton", screen.View("RemoteGalleryView", 40));
                    Assert.True(screen.Until(() => screen.Named<StackPanel>("UpgradeFirmwarePopUp").Visibility == Visibility.Visible, 30), "no firmware update offered");
                    screen.Click("UpgradeFirmwareUpdateNowButton");
                    screen.View("HubSyncDecisionView");
                    Assert.Empty(screen.Errors);
                }
            }
            finally
            {
                Host.UpdateServer.Firmware = null;
            }
        }

        [Fact]
        public void TheHubsSyncDecisionSyncsDirectlyOnceAHubThatSyncsHereIsPlugged()
        {
            using (Screen screen = SyncingTheHub("1.0.0"))
            {
                // the Harmony Hub (skin 99) is synced from the mobile app: the direct sync waits for a hub of skin 97
                FrameworkElement decision = screen.View("HubSyncDecisionView");
                Assert.False(screen.Named<Button>("SyncDirectButton", decision).IsEnabled);
                screen.OnTheMockRemote("Disconnected");
                ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().SetRemoteSkin("97");
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => screen.Named<Button>("SyncDirectButton", decision).IsEnabled), "the direct sync stays disabled");
                screen.Click("SyncDirectButton", decision);
                screen.View("RemoteReadyToSyncView");
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }
    }
}
