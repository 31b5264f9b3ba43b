/*
 * Checks the dashboard's sync-conflict check, its remote and hub alerts and its firmware offer on
 * the mock platform. Each fact signs a seeded mock user onto the dashboard, changes the mock
 * desktop service with OnTheMockRemote, hub pairings or the remote id, and waits for panels and
 * popups to become visible. ToTheSyncRequired builds the sync-required state by deleting a device
 * while the remote is plugged and then opening the dashboard again unplugged. Several facts unplug
 * the mock remote at the end, because the desktop service mock comes from the shared service
 * locator.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's sync conflict check and alerts, from the start on the mock platform, the remote plugged
    /// into the mock desktop service.</summary>
    [Collection("Start")]
    public class DashboardAlertScreenTests
    {
        /// <summary>
        /// Both conditions are needed: the panel alone can stay Visible after the dashboard itself
        /// is gone.
        /// </summary>
        static bool ConflictShown(Screen screen)
            => screen.Named<FrameworkElement>("SyncConflictPanel").Visibility == Visibility.Visible && screen.Shows("DashBoardView");

        /// <summary>
        /// Returns to the dashboard through the gallery's remote button and waits up to 30 for the
        /// conflict check to reappear over HomeControl.
        /// </summary>
        static void ToTheDashboard(Screen screen)
        {
            screen.Click("RemoteButton", screen.View("RemoteGalleryView", 30));
            Assert.True(screen.Until(() => screen.Shows("HomeControl") && ConflictShown(screen), 30), "no sync conflict check on the dashboard");
        }

        /// <summary>conflictuser's CD changer removed with its remote plugged (the check it opened resolved), the remote
        /// unplugged and the dashboard opened again from the gallery: the check asks for the sync the account needs.</summary>
        static Screen ToTheSyncRequired()
        {
            Screen screen = Screen.SignedInOnTheDashboard("conflictuser");
            // Signing in with the remote unplugged raises the conflict check first.
            Assert.True(screen.Until(() => ConflictShown(screen)), "no sync conflict check on the dashboard");
            screen.OnTheMockRemote("Connected");
            // Plugging in the account's own remote closes the check, which lets the devices tab be
            // used.
            Assert.True(screen.Until(() => !ConflictShown(screen)), "the account's own remote does not resolve the check");
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.Pick("DevicesListBox", d => ((Data.Web.Device)d).Name == "Sharp LCD46D64P5");
            screen.View("Harmony300DevicesUserControl");
            screen.Click("DeleteDeviceLink");
            screen.Click("DeleteButton", screen.Named<FrameworkElement>("DeleteConfirmationPopupControl"));
            // Waits until the conflict account in the mock holds one device, which shows the
            // delete has reached the platform.
            Assert.True(screen.Until(() => ServiceLocator.GetInstance().Get<MockDataModel>().Accounts.Single(a => a.Properties.Email == "conflictuser").Devices.Count == 1));
            // Unplugged before the gallery, so the reopened dashboard sees the account changed
            // with no remote connected.
            screen.OnTheMockRemote("Disconnected");
            screen.Click("RemoteGalleryLink");
            ToTheDashboard(screen);
            // The account change made while the remote was plugged leaves a sync required, so this
            // panel now shows in place of a plain conflict.
            Assert.Equal(Visibility.Visible, screen.Named<FrameworkElement>("SyncRequiredPanel").Visibility);
            return screen;
        }

        [Fact]
        public void TheSyncConflictCheckTellsAnotherRemoteOfTheAccountAndAnsweredLaterClosesOverTheDashboard()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("conflictuser"))
            {
                Assert.True(screen.Until(() => ConflictShown(screen)), "no sync conflict check on the dashboard");
                // The plain conflict shows only its check, not the sync-required panel.
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("SyncRequiredPanel").Visibility);
                // the kitchen's remote plugged: already in the account; its OK leads to the gallery
                ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().SetRemoteGUID("00000000-0000-0000-0000-000000005665");
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => screen.Named<Button>("ExistingRemoteOkButton").Visibility == Visibility.Visible && screen.Named<FrameworkElement>("ExistingRemotePopupControl").Visibility == Visibility.Visible));
                screen.Click("ExistingRemoteOkButton");
                Assert.True(screen.Until(() => screen.Shows("RemoteGalleryView") && !screen.Shows("DashBoardView")), "OK does not lead to the gallery");
                // Unplugged again, so ToTheSyncRequired's fresh sign-in starts with no remote
                // connected.
                screen.OnTheMockRemote("Disconnected");
            }
            using (Screen screen = ToTheSyncRequired())
            {
                screen.Click("LooseChangesButton");
                // Choosing to lose the changes only shows its accepted text; the check stays open
                // until Later.
                Assert.Equal(Visibility.Visible, screen.Named<FrameworkElement>("LooseChangesAcceptedText").Visibility);
                screen.Click("ConflictLaterButton");
                Assert.True(screen.Until(() => !ConflictShown(screen) && screen.Shows("HomeControl")), "Later does not close the check");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheSyncConflictChecksSyncNowSyncsTheRemote()
        {
            using (Screen screen = ToTheSyncRequired())
            {
                var desktop = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
                // Plugged before Sync now, so the sync view can talk to the mock remote.
                screen.OnTheMockRemote("Connected");
                screen.Click("SyncNowButton");
                screen.View("RemoteSyncView", 30);
                // The mock sync's Finished flag is the signal that the sync ran to its end.
                Assert.True(screen.Until(() => desktop.Sync.Finished, 30), "the sync does not finish");
                Assert.Empty(screen.Errors);
                // The sync view is detached from its parent panel before the screen is disposed.
                var view = (FrameworkElement)screen.View("RemoteSyncView");
                ((Panel)view.Parent).Children.Remove(view);
            }
        }

        /// <summary>
        /// Visible only: a popup that is Collapsed or Hidden counts as closed.
        /// </summary>
        static bool Open(Screen screen, string popup) => screen.Named<FrameworkElement>(popup).Visibility == Visibility.Visible;

        [Fact]
        public void TheDashboardTellsAHubNotPluggedAndAWrongRemotePairedWithItWhichContinueUnpairs()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("alerthubuser"))
            {
                screen.Click("SyncButton");
                // With no hub plugged, a sync asks for the hub to be connected; its Cancel closes
                // the alert.
                Assert.True(screen.Until(() => Open(screen, "TouchNotConnectedPopupControl")), "no not-connected alert");
                screen.Click("NotConnectedCancelButton");
                Assert.True(screen.Until(() => !Open(screen, "TouchNotConnectedPopupControl")));

                // the hub plugged with a Touch paired with it
                var desktop = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
                // One paired remote is added to the mock hub before it is plugged, so the next
                // sync finds a remote that does not belong to the account.
                desktop.Hub.PairedRemotes.Add(new Newtonsoft.Json.Linq.JObject { { "EquadID", "34827" }, { "SkinId", "97" }, { "RFID", "00002001" }, { "DeviceIndex", "1" } });
                UpgradeScreenTests.PlugTheHub(screen);
                screen.Click("SyncButton");
                Assert.True(screen.Until(() => Open(screen, "WrongTouchConnectedPopupControl")), "no wrong-remote alert");
                screen.Click("WrongTouchCancelButton");
                Assert.True(screen.Until(() => !Open(screen, "WrongTouchConnectedPopupControl")));
                // Cancel on the wrong-remote alert leaves the pairing untouched.
                Assert.Single(desktop.Hub.PairedRemotes);
                screen.Click("SyncButton");
                Assert.True(screen.Until(() => Open(screen, "WrongTouchConnectedPopupControl")), "no wrong-remote alert again");
                // Continue unpairs the wrong remote, which empties the hub's paired list, and
                // moves on to the hub sync decision.
                screen.Click("WrongTouchContinueButton");
                screen.View("HubSyncDecisionView");
                Assert.Empty(desktop.Hub.PairedRemotes);
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void AnUpgradedProductsSyncWithNoHubPluggedAsksForTheAppsSyncWhoseOKReturnsToTheDashboard()
        {
            // upgradeduser: product 97.98 upgraded from the account's original 97 (a smart control added)
            using (Screen screen = Screen.SignedInOnTheDashboard("upgradeduser"))
            {
                screen.Click("SyncButton");
                screen.Click("SyncConfirmButton", screen.View("HubSyncConfirmationView", 30));
                Assert.True(screen.Until(() => !screen.Shows("HubSyncConfirmationView") && screen.Shows("DashBoardView")), "OK does not return to the dashboard");
                // OK also leaves the sync-in-progress flag false; the state key is used exactly as
                // it is spelled.
                Assert.False(MartiniWeb.Common.State.GlobalState.GetValue<bool>("/martiniWeb/syncInProgess"));
                Assert.Empty(screen.Errors);
                // its unable-to-sync link's syncRecovery leads to no view of the first commit: the error dialog
                screen.Click("SyncButton");
                screen.Click("UnableToSyncLink", screen.View("HubSyncConfirmationView", 30));
                // The error dialog can take up to 10 to appear.
                Assert.True(screen.Until(() => screen.Shows("AppErrorDialog"), 10), "no error dialog");
            }
        }

        [Fact]
        public void TheDashboardsFirmwareOfferIsSkippedOrTakenToTheFirmwareUpgradesSync()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("firmwareofferuser"))
            {
                // The offer appears on sign-in without a remote plugged.
                Assert.True(screen.Until(() => Open(screen, "FirmwareUpgradePopupControl")), "no firmware offer");
                screen.Click("SkipFirmwareUpgradeButton");
                Assert.True(screen.Until(() => !Open(screen, "FirmwareUpgradePopupControl")));
                // Skipping never sets the firmware-upgrade sync flag.
                Assert.False(MartiniWeb.Common.State.GlobalState.GetValue<bool>("martiniWeb/FirmwareUpgradeSyncFlow"));
            }
            using (Screen screen = Screen.SignedInOnTheDashboard("firmwareofferuser"))
            {
                // Plugged this time, so taking the offer can start the sync.
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Open(screen, "FirmwareUpgradePopupControl")), "no firmware offer");
                screen.Click("FirmwareUpgradeButton");
                // the firmware upgrade's sync: the sync task asks to connect the remote in RF mode with its hub first
                screen.View("PairRemoteView", 30);
                // Taking the offer sets the flag that marks the sync as the firmware upgrade's.
                Assert.True(MartiniWeb.Common.State.GlobalState.GetValue<bool>("martiniWeb/FirmwareUpgradeSyncFlow"));
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }
    }
}
