/*
 * Runs hub and remote flows from the dashboard against the mock platform and the mock desktop
 * service. These are replacing the hub, pairing a remote, replacing a smart add-on and removing a
 * smart control, picking the remote's language, the smart keyboard upgrade, replacing the remote
 * at the sync decision, and repairing a remote in bootloader mode. Most tests plug the hub through
 * UpgradeScreenTests.PlugTheHub, drive the pages through Screen, and then check the
 * MockDataModel's saved pairings or the hub's paired remotes. TheRemoteHeldInPairingMode supplies
 * the JSON of a remote in pairing mode once the pairing page shows. Each test ends with the mock
 * remote disconnected for the next test in the Start collection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Replacing and pairing hubs and remotes from the dashboard, on the mock platform, the hub plugged into the
    /// mock desktop service.</summary>
    [Collection("Start")]
    public class RemoteReplaceScreenTests
    {
        static void OnTheSettingsTab(Screen screen)
        {
            // The tab is found by its DashboardMenuItem name, and SettingsControl must then show.
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Settings);
            screen.View("SettingsControl");
        }

        /// <summary>The page asks for the remote held in pairing mode near the hub: it is, and the hub pairs it.</summary>
        static void TheRemoteHeldInPairingMode(Screen screen, MockDesktopServiceClient desktop)
        {
            // The remote is reported only after the pairing page shows, so the page is already
            // waiting when it appears.
            screen.View("PairControllerView", 30);
            // Both values are strings in the JSON; the later assertions compare the saved EquadID
            // with this same string.
            desktop.Hub.RemoteInPairingMode = new JObject { { "EquadID", "16414" }, { "SkinId", "98" } };
        }

        [Fact]
        public void TheHubIsReplacedAndTheControllerPairedWithTheNewOne()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("controllerhubuser"))
            {
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                OnTheSettingsTab(screen);
                screen.Click("ReplaceYourPimentoLinkButton");
                FrameworkElement overview = screen.View("ReplaceHubOverviewView");
                // Next waits for a wrong remote; Cancel, confirmed, goes back to the dashboard
                Assert.False(screen.Named<Button>("NextButton", overview).IsEnabled);
                screen.Click("CancelButton", overview);
                // Cancel only opens a confirmation, and its confirm button inside
                // CancelConfirmControl is what ends the flow.
                screen.Click("PART_ConfirmButton", screen.Named<Control>("CancelConfirmControl", overview));
                Assert.True(screen.Until(() => !screen.Shows("ReplaceHubOverviewView") && screen.Shows("DashBoardView")));
                // Cancelling keeps the session signed in: the login view does not appear.
                Assert.False(screen.Shows("LoginView"));

                OnTheSettingsTab(screen);
                screen.Click("ReplaceYourPimentoLinkButton");
                // The flow is run a second time, now going on with ReplaceHubButton.
                screen.Click("ReplaceHubButton", screen.View("ReplaceHubOverviewView"));
                TheRemoteHeldInPairingMode(screen, desktop);
                screen.Click("FinishButton", screen.View("PairControllerSuccessView", 30));
                screen.View("RemoteGalleryView");
                // The saved pairings for key 60 must hold exactly one entry.
                var pairing = ServiceLocator.GetInstance().Get<MockDataModel>().SavedPairings[60].Single();
                Assert.Equal("16414", pairing.EquadID);
                // The RFID that the hub reports for its only paired remote has to equal the one
                // the platform saved, so both sides agree on the pairing.
                Assert.Equal(desktop.Hub.PairedRemotes.Single()["RFID"].ToString(), pairing.RFID);
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void TheHomeTabsAddARemotePairsARemoteWithTheHub()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("controllerhubuser"))
            {
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                screen.Click("AddARemoteButton", screen.View("HomeControl"));
                // Next stays disabled until a remote in pairing mode is reported.
                Assert.False(screen.Named<Button>("NextButton", screen.View("PairControllerView", 30)).IsEnabled);
                TheRemoteHeldInPairingMode(screen, desktop);
                screen.Click("FinishButton", screen.View("PairControllerSuccessView", 30));
                screen.View("RemoteGalleryView");
                Assert.Equal("16414", ServiceLocator.GetInstance().Get<MockDataModel>().SavedPairings[60].Single().EquadID);
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void TheUpgradedProductsSmartRemoteAddOnIsReplacedAndTheSmartControlRemovedFromTheHubWhichIsSynced()
        {
            // upgradeduser: product 97.98 upgraded from the account's original 97 (a smart control added)
            using (Screen screen = Screen.SignedInOnTheDashboard("upgradeduser"))
            {
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                OnTheSettingsTab(screen);
                screen.Click("ReplaceSmartRemoteAddOnLink");
                TheRemoteHeldInPairingMode(screen, desktop);
                screen.Click("FinishButton", screen.View("PairControllerSuccessView", 30));
                screen.Click("RemoteButton", screen.View("RemoteGalleryView"));
                Assert.Equal("16414", ServiceLocator.GetInstance().Get<MockDataModel>().SavedPairings[80].Single().EquadID);
                // After the add-on is replaced, the hub holds exactly one paired remote.
                Assert.Single(desktop.Hub.PairedRemotes);

                // the removal asks for the hub: plugged, the smart control is unpaired from it and the hub synced
                screen.OnTheMockRemote("Disconnected");
                OnTheSettingsTab(screen);
                screen.Click("RemoveSmartControlLink");
                screen.Click("RemoveRemoteButton", screen.Named<FrameworkElement>("RemoveRemotePopupControl"));
                screen.View("RepairStatusView");
                // The hub is reported as connected only once the repair status view shows, so the
                // removal goes through the page's request for the hub.
                screen.OnTheMockRemote("Connected");
                FrameworkElement sync = screen.View("RemoteSyncView", 30);
                Assert.True(screen.Until(() => screen.Text("___Title", sync) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30), "the sync does not complete");
                // Once the sync completes, the hub has no paired remote left.
                Assert.Empty(desktop.Hub.PairedRemotes);
                // The sync's GuidedControl is handed to the SyncScreenTests helper, which carries
                // the flow on to the dashboard.
                SyncScreenTests.OnToTheDashboardWithTheNewLastSync(screen, screen.Named<FrameworkElement>("GuidedControl", sync));
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void TheRemotesLanguagePickedOnTheSettingsTabIsSavedAndTheRemoteSynced()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("languageuser", "languages=en-US|fr-FR|de-DE"))
            {
                var desktop = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
                screen.OnTheMockRemote("Connected");
                OnTheSettingsTab(screen);
                screen.Click("RemoteLanguageLink");
                FrameworkElement picker = screen.View("RemoteLanguagePickerView");
                // The languages setting given at start fixes the picker's cultures and their
                // order.
                Assert.Equal(new[] { "en-US", "fr-FR", "de-DE" }, screen.Named<ListBox>("LanguageListBox", picker).Items.Cast<System.Globalization.CultureInfo>().Select(c => c.Name));
                screen.Pick("LanguageListBox", l => ((System.Globalization.CultureInfo)l).Name == "fr-FR", picker);
                screen.Click("DoneButton", picker);
                screen.View("RemoteSyncView", 30);
                // The wait is on the mock's sync state, not on the page title.
                Assert.True(screen.Until(() => desktop.Sync.Finished, 30), "the sync does not finish");
                var platform = ServiceLocator.GetInstance().Get<MockDataModel>();
                Assert.Equal("fr-FR", platform.Accounts.Single(a => a.Properties.Email == "languageuser").Properties.RemoteLanguage);
                // The choice is saved both on the account's properties and as the household's
                // default language.
                Assert.Equal("fr-FR", platform.HouseholdDefaultLanguage);
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void TheUpgradeTabsSmartKeyboardLeadsToTheMobileSetupWhoseNextLeadsToTheGallery()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("keyboarduser"))
            {
                // the Upgrade tab shows once the update server answered the gallery's ask for the remote's streams, which
                // the choice of the remote starts: a dashboard opened before the answer is opened again from the gallery
                for (int again = 0; !screen.Until(() => screen.Named<ListBox>("MenuItemsListBox").Items.Cast<DashboardMenuItem>().Any(i => i.Name == DashboardTabName.Upgrade), 5) && again < 3; again++)
                {
                    screen.Click("RemoteGalleryLink");
                    screen.Click("RemoteButton", screen.View("RemoteGalleryView"));
                    screen.View("HomeControl");
                }
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Upgrade);
                FrameworkElement upgrade = screen.View("GenericUpgradeControl");
                // the hub plugged: unplugged, the keyboard's add asks to connect the hub first
                UpgradeScreenTests.PlugTheHub(screen);
                screen.Click("AddHarmonySmartKeyboardButton", upgrade);
                FrameworkElement mobile = screen.View("SwitchToMobileSetupView");
                // Next is labelled with the go-to-gallery text from the view's resources.
                Assert.Equal(MartiniWeb.Tasks.Dashboard.Main.Resources.SwitchToMobileSetupView.GoToRemoteGalleryText, screen.Named<Button>("NextButton", mobile).Content);
                screen.Click("NextButton", mobile);
                // Both conditions are checked: the gallery shows and the mobile setup view is
                // gone.
                Assert.True(screen.Until(() => screen.Shows("RemoteGalleryView") && !screen.Shows("SwitchToMobileSetupView")), "Next does not lead to the gallery");
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void AnotherHubPluggedAtTheHubSyncDecisionReplacesTheRemoteAndPairsIt()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("replaceremoteuser"))
            {
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                screen.Click("SyncButton");
                FrameworkElement decision = screen.View("HubSyncDecisionView", 30);
                // a Harmony Ultimate Hub of another serial plugged instead: its direct sync is a replacement
                screen.OnTheMockRemote("Disconnected");
                // The skin changes only while the hub is unplugged, so reconnecting presents a
                // different hub to the page.
                desktop.SetRemoteSkin("97");
                screen.OnTheMockRemote("Connected");
                // The direct sync is enabled only after the new hub is seen.
                Assert.True(screen.Until(() => screen.Named<Button>("SyncDirectButton", decision).IsEnabled));
                screen.Click("SyncDirectButton", decision);
                screen.Click("CancelButton", screen.View("ReplaceRemoteInstructionView"));
                // After Cancel the decision view is looked up again and waited on until its direct
                // sync is enabled once more.
                decision = screen.View("HubSyncDecisionView");
                Assert.True(screen.Until(() => screen.Named<Button>("SyncDirectButton", decision).IsEnabled));
                screen.Click("SyncDirectButton", decision);
                screen.Click("NextButton", screen.View("ReplaceRemoteInstructionView"));
                TheRemoteHeldInPairingMode(screen, desktop);
                screen.Click("FinishButton", screen.View("PairControllerSuccessView", 30));
                screen.View("RemoteGalleryView");
                // The pairing is saved under key 63 for this account.
                Assert.Equal("16414", ServiceLocator.GetInstance().Get<MockDataModel>().SavedPairings[63].Single().EquadID);
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void ARemoteInBootloaderModeRepairedIsOfferedTheHubModeFirmwareUpdate()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("h650user"))
            {
                var desktop = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
                desktop.SetRemoteSkin("72");
                // The remote reports bootloader firmware before it is connected, and the repair
                // flow then leads to the hub-mode update offer.
                desktop.SetRemoteFirmwareType(Driver.Unit.FirmwareType.BootLoader);
                screen.OnTheMockRemote("Connected");
                OnTheSettingsTab(screen);
                screen.Click("RepairYourHarmonyLinkButton");
                screen.Click("NextButton", screen.View("RepairStepsOverviewView"));
                FrameworkElement offer = screen.View("HubModeFirmwareUpdateAvailableView", 30);
                Assert.True(screen.Until(() => screen.Named<Button>("NextButton", offer).IsEnabled), "Next is not enabled with the remote plugged");
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }
    }
}
