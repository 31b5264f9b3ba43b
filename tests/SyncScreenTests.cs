/*
 * Drives the dashboard's sync flows through Screen, whose helpers find views and named elements,
 * click, wait with deadlines and collect errors. Most tests choose the remote in the gallery and
 * report a plugged remote through the mock desktop service. They then press Sync and wait for the
 * sync view's ___Title to read SyncCompleted. Finally they check what the mock desktop service
 * recorded (Finished and the one written statusCode) and what the mock platform's data now holds.
 * Tests that leave a sync view on the page unload it, and the hub tests report the remote
 * disconnected, because both would otherwise carry into the next start in this collection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Syncing the remote from the dashboard, on the mock platform and the mock desktop service: the
    /// remote plugged in through the mock desktop service's own panel, the sync asked for on the toolbar.</summary>
    [Collection("Start")]
    public class SyncScreenTests
    {
        /// <summary>From the start to the dashboard of the account's remote, chosen in the gallery.</summary>
        static Screen OnTheDashboard()
        {
            // Starts on a new Screen, picks the remote in the gallery, and waits for HomeControl,
            // so the dashboard is loaded before the caller acts.
            var screen = new Screen();
            screen.Click("RemoteButton", screen.View("RemoteGalleryView"));
            screen.View("HomeControl");
            return screen;
        }

        /// <summary>The sync view taken off the page, as the plug-in does at the program's end: unloaded, it stops
        /// its carousel's storyboards, which would go on ticking into the next program's start here.</summary>
        static void Unload(Screen screen)
        {
            // Removing the view from its parent Panel unloads it, which is the point at which it
            // stops its storyboards.
            var view = (FrameworkElement)screen.View("RemoteSyncView");
            ((Panel)view.Parent).Children.Remove(view);
        }

        /// <summary>A completed sync's Next (on its layout's control), the completed view's OK and the remote chosen again
        /// in the gallery: the platform holds the remote's new last sync date and the dashboard's toolbar shows it.</summary>
        internal static void OnToTheDashboardWithTheNewLastSync(Screen screen, FrameworkElement syncControl)
        {
            screen.Click("PART_Next", syncControl);
            var completed = (UserControl)screen.View("RemoteSyncCompletedView");
            // The completed view's content panel is expected to hold exactly one Button; Single
            // fails the test otherwise.
            screen.Click(((Panel)completed.Content).Children.OfType<Button>().Single());
            // Returning to the gallery can take a while after a sync, so this wait allows 30
            // seconds.
            screen.Click("RemoteButton", screen.View("RemoteGalleryView", 30));
            screen.View("HomeControl");
            // The remote is looked up in the mock platform's own data by the active remote's id,
            // not read from GlobalState, so the check shows what the platform stored.
            var remote = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Remotes.Single(r => r.Id.Value == GlobalState.ActiveRemote.Id.Value);
            // LastSyncDate is a string, parsed with the invariant culture as UTC and kept as UTC.
            // The one-minute window then compares like with like: a date stored 20 seconds ago
            // passes, one from yesterday fails.
            var synced = System.DateTime.Parse(remote.LastSyncDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
            Assert.True(synced > System.DateTime.UtcNow.AddMinutes(-1), "the platform has no new last sync date");
            Assert.True(screen.Until(() => screen.Named<TextBlock>("LastSyncText").Visibility == Visibility.Visible));
            var local = synced.ToLocalTime();
            // The toolbar shows local time: the LastSync resource, a space, the short date, a
            // space and the short time, all in the current culture.
            Assert.Equal(Tasks_Dashboard_Main_RemoteToolbarUserControl.LastSync + " " + local.ToShortDateString() + " " + local.ToShortTimeString(), screen.Text("LastSyncText"));
            Assert.Empty(screen.Errors);
        }

        /// <summary>
        /// The toolbar's view model is taken from the RemoteToolbarUserControl's DataContext, so
        /// the tests read its state directly instead of parsing text.
        /// </summary>
        static RemoteToolbarUserControlModel Toolbar(Screen screen)
            => (RemoteToolbarUserControlModel)((FrameworkElement)screen.View("RemoteToolbarUserControl")).DataContext;

        [Fact]
        public void ARemotePluggedInOnTheDashboardIsNoticedAndItsSyncOpens()
        {
            using (Screen screen = OnTheDashboard())
            {
                // Before the mock remote reports Connected, the toolbar must not consider a remote
                // connected.
                Assert.False(Toolbar(screen).IsRemoteConnected);
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected), "the plugged remote is not noticed");

                screen.Click("SyncButton");
                FrameworkElement sync = screen.View("RemoteSyncView");
                // This account's remote is not an extender configuration, which is why
                // GuidedControl, and not a hub's control, is the one expected to show.
                Assert.False(GlobalState.IsHarmonyExtenderConfiguration);
                // The title is filled in asynchronously, so the test waits for it to be non-empty
                // instead of reading it once.
                Assert.True(screen.Until(() => !string.IsNullOrEmpty(screen.Text("___Title", sync))), "the sync shows no title");
                Assert.True(screen.Named<FrameworkElement>("GuidedControl").Visibility == Visibility.Visible);
                Assert.Empty(screen.Errors);
                Unload(screen);
            }
        }

        [Fact]
        public void APluggedRemoteIsSyncedThroughTheDesktopServicesProxyToCompletion()
        {
            using (Screen screen = OnTheDashboard())
            {
                var desktop = ServiceLocator.GetInstance().Get<Data.MockDesktopServices.Service.MockDesktopServiceClient>();
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));

                screen.Click("SyncButton");
                FrameworkElement sync = screen.View("RemoteSyncView");
                // Completion is detected by the title equalling the SyncCompleted resource, within
                // up to 30 seconds.
                Assert.True(screen.Until(() => screen.Text("___Title", sync) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30), "the sync does not complete");
                // the remote asked through the proxy, its request was answered by the platform, and it was told Finished
                Assert.True(desktop.Sync.Finished);
                // Single requires exactly one response written to the remote; its statusCode key
                // is matched case-insensitively and must read "200".
                Assert.Equal("200", (string)desktop.Sync.Written.Single().GetValue("statusCode", System.StringComparison.OrdinalIgnoreCase));
                Assert.Empty(screen.Errors);
                Unload(screen);
            }
        }

        [Fact]
        public void TheSimulationsDownloadWhoseSaveDialogChoosesNoFileSendsNothing()
        {
            using (Screen screen = OnTheDashboard())
            {
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));
                screen.Click("SyncButton");
                FrameworkElement sync = screen.View("RemoteSyncView");
                // the stand-in's save dialog chooses no file, as a user's cancel does
                screen.Click("DownloadEZSimButton", sync);
                // The one-second wait lets any error from the empty file choice surface before
                // Errors is checked.
                screen.Wait(1);
                Assert.Empty(screen.Errors);
                Unload(screen);
            }
        }

        [Fact]
        public void AResponseTheRemoteRefusesEndsTheSyncAsFailed()
        {
            using (Screen screen = OnTheDashboard())
            {
                var desktop = ServiceLocator.GetInstance().Get<Data.MockDesktopServices.Service.MockDesktopServiceClient>();
                var communicator = ServiceLocator.GetInstance().Get<MartiniWeb.Engine.RemoteCommunicator.IRemoteCommunicator>();
                // the remote refuses the length of the response the proxy writes to it
                System.EventHandler<Driver.Operation.OperationEventArgs> refuse = (s, e) =>
                {
                    string request;
                    // Only the operation whose provision_info starts with "Content-Length: " gets
                    // the 500 reply; every other operation runs unchanged.
                    if (communicator.ActiveUnit.Properties.TryGetValue("provision_info", out request) && request.StartsWith("Content-Length: "))
                        communicator.ActiveUnit.Properties["Response"] = "{\"errorCode\":\"500\"}";
                };
                // The handler is attached before the remote connects and detached before the
                // screen is disposed, so the mock client, shared through the locator, refuses
                // nothing in later tests.
                desktop.OperationStarted += refuse;
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));

                screen.Click("SyncButton");
                FrameworkElement sync = screen.View("RemoteSyncView");
                var model = (MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels.RemoteSyncUserControlModel)screen.Named<FrameworkElement>("RemoteSyncUserControl", sync).DataContext;
                Assert.True(screen.Until(() => model.IsSyncFailed, 30), "the refused sync does not end");
                // A refused response must leave the sync failed, without the remote ever being
                // told Finished.
                Assert.False(desktop.Sync.Finished);
                desktop.OperationStarted -= refuse;
                Unload(screen);
            }
        }

        [Fact]
        public void AfterTheSyncTheRemotesNewLastSyncDateIsOnThePlatformAndOnTheDashboard()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("Pat.Rivers@mail.example"))
            {
                // never synced: no last sync shown
                Assert.Equal(Visibility.Collapsed, screen.Named<TextBlock>("LastSyncText").Visibility);
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));
                screen.Click("SyncButton");
                FrameworkElement sync = screen.View("RemoteSyncView");
                Assert.True(screen.Until(() => screen.Text("___Title", sync) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30), "the sync does not complete");

                // Next, the completed view's OK: back to the dashboard, which returns to the gallery after a sync
                OnToTheDashboardWithTheNewLastSync(screen, screen.Named<FrameworkElement>("GuidedControl", sync));
            }
        }

        [Fact]
        public void WithNoRemotePluggedTheSyncIsRefusedWithTheCodesMessage()
        {
            using (Screen screen = OnTheDashboard())
            {
                screen.Click("SyncButton");
                // With no remote connected, Sync only changes the tooltip. After two seconds, the
                // tooltip must read the format filled with this remote's name, and neither sync
                // view may show.
                screen.Wait(2);
                Assert.Equal(Tasks_Dashboard_Main_RemoteToolbarUserControl.SelectSyncRemoteFormat(Toolbar(screen).RemoteName), Toolbar(screen).ToolTipText);
                Assert.False(screen.Shows("RemoteReadyToSyncView") || screen.Shows("RemoteSyncView"));
            }
        }

        [Fact]
        public void TheFirmwareUpdateOffersNextOnceTheRemoteIsPluggedSyncsAndItsDoneReturnsToTheDashboard()
        {
            using (Screen screen = OnTheDashboard())
            {
                // the dashboard's hub-mode firmware check found newer firmware: its flag and its outcome
                GlobalState.SetValue("martiniWeb/IsHubModeFirmwareUpgradeFlow", true);
                Library.Common.Messenger.Publish(new MartiniWeb.Tasks.Dashboard.Main.Messages.WFMNavigationRequest("HubModeFirmwareUpdateAvailableView"));
                FrameworkElement available = screen.View("HubModeFirmwareUpdateAvailableView");
                // Next stays disabled until a remote is plugged; enabling it is what the wait
                // below observes.
                Assert.False(screen.Named<Button>("NextButton", available).IsEnabled);

                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => screen.Named<Button>("NextButton", available).IsEnabled), "Next stays disabled with the remote plugged");
                screen.Click("NextButton", available);
                FrameworkElement sync = screen.View("RemoteSyncView");
                // Pressing Next marks the Wi-Fi as connected in GlobalState, which is per process,
                // so the test sets it back to false at its end.
                Assert.True(GlobalState.GetValue<bool>("martiniWeb/WifiConnected"));
                Assert.True(screen.Until(() => screen.Text("___Title", sync) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30), "the sync does not complete");

                // the sync's Next: the firmware update's last view, whose Done returns to the dashboard (and it to the gallery)
                screen.Click("PART_Next", screen.Named<FrameworkElement>("GuidedControl", sync));
                screen.Click("DoneButton", screen.View("HubModeFirmwareUpdateView"));
                screen.Click("RemoteButton", screen.View("RemoteGalleryView", 30));
                screen.View("HomeControl");
                // Reaching the dashboard through Done clears the firmware-upgrade flag that the
                // test set at its start.
                Assert.False(GlobalState.GetValue<bool>("martiniWeb/IsHubModeFirmwareUpgradeFlow"));
                Assert.Empty(screen.Errors);
                GlobalState.SetValue("martiniWeb/WifiConnected", false);
            }
        }

        [Fact]
        public void PairingWithARemoteThatIsNoHubFailsOnTheScreenAndCancelReturnsToTheDashboard()
        {
            using (Screen screen = OnTheDashboard())
            {
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));
                // the settings' Pair a remote
                Library.Common.Messenger.Publish(new MartiniWeb.Tasks.Dashboard.Main.Messages.WFMNavigationRequest("PairRemote"));
                FrameworkElement pair = screen.View("PairRemoteView");
                // The plugged remote is not a hub, so pairing must end with the failure text shown
                // in PairingStatusText.
                Assert.True(screen.Until(() => screen.Text("PairingStatusText", pair) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_PairRemoteView.PairingFailureText));

                screen.Click("CancelButton", pair);
                // Both conditions must hold together: the pairing view gone and the dashboard
                // back.
                Assert.True(screen.Until(() => !screen.Shows("PairRemoteView") && screen.Shows("DashBoardView")), "Cancel does not leave the pairing");
            }
        }

        [Fact]
        public void ARemoteInPairingModeIsPairedWithTheHubFromTheSettingsAndLeadsToTheHubsSync()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("hubuser"))
            {
                var desktop = ServiceLocator.GetInstance().Get<Data.MockDesktopServices.Service.MockDesktopServiceClient>();
                // The skin is set before the remote connects, so the plugged device is reported as
                // the hub from the start.
                desktop.SetRemoteSkin(Data.MockDesktopServices.Service.MockHub.Skin);
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));
                // A remote waiting in pairing mode is given to the mock hub; the assertions below
                // expect it to be moved into PairedRemotes and this property cleared.
                desktop.Hub.RemoteInPairingMode = new Newtonsoft.Json.Linq.JObject { { "EquadID", "16417" }, { "SkinId", "" } };

                // the settings' Pair your remote
                screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Settings");
                screen.Click("PairYourRemoteLinkButton", screen.View("SettingsControl"));
                screen.View("PairRemoteView");
                // the pairing done, the code leads to the hub's sync, shown by the hub configuration's control
                FrameworkElement sync = screen.View("RemoteSyncView", 30);
                Assert.True(screen.Until(() => screen.Text("___Title", screen.Named<FrameworkElement>("RFRemoteGuidedControl", sync)) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30), "the hub's sync does not complete");
                // one sync, its layout's control alone on the page: the hub asked through the proxy, its one request answered,
                // and it was told Finished
                Assert.Single(new[] { "RemoteSyncUserControl", "RFRemoteSyncUserControl", "HubSyncUserControl" }.Where(screen.Shows));
                Assert.True(desktop.Sync.Finished);
                Assert.Equal("200", (string)desktop.Sync.Written.Single().GetValue("statusCode", System.StringComparison.OrdinalIgnoreCase));

                // the hub paired the remote and is provisioned for the account, which holds the paired remote's capability
                Assert.Equal("16417", (string)desktop.Hub.PairedRemotes.Single()["EquadID"]);
                Assert.Null(desktop.Hub.RemoteInPairingMode);
                Assert.Equal("607", (string)desktop.Hub.Provision["accountId"]);
                var capabilities = ServiceLocator.GetInstance().Get<MockDataModel>().HubCapabilities[607].Capabilities;
                // Sorting with Houston2 first (true sorts after false ascending, so descending
                // puts it first) makes the comparison independent of the order in which the
                // platform stores capabilities.
                Assert.Equal(new[] { (int)SupportedCapability.Houston2, 100 }, capabilities.Select(c => c.Id).OrderByDescending(id => id == (int)SupportedCapability.Houston2).ToArray());

                // Next, the completed view's OK, the hub chosen again: the sync registered, the hub's new last sync date
                OnToTheDashboardWithTheNewLastSync(screen, screen.Named<FrameworkElement>("RFRemoteGuidedControl", sync));
                // Reporting the remote disconnected keeps the next start in this collection from
                // finding a hub still plugged.
                screen.OnTheMockRemote("Disconnected");
            }
        }

        /// <summary>hubwifiuser's Harmony Ultimate Hub plugged, off Wi-Fi: the dashboard's Sync opens the hub's layout,
        /// whose sync fails on the hub's Wi-Fi (the hub can't ask for its firmware) and shows its error popup.</summary>
        static (Screen, Data.MockDesktopServices.Service.MockDesktopServiceClient, FrameworkElement) HubSyncFailedOffWifi()
        {
            // Returns the open screen; the caller owns it and disposes it. Skin "97" and a
            // disconnected Wi-Fi status are set before Sync, so the hub's sync fails on its Wi-Fi
            // step.
            Screen screen = Screen.SignedInOnTheDashboard("hubwifiuser");
            var desktop = ServiceLocator.GetInstance().Get<Data.MockDesktopServices.Service.MockDesktopServiceClient>();
            desktop.SetRemoteSkin("97");
            screen.OnTheMockRemote("Connected");
            Assert.True(screen.Until(() => Toolbar(screen).IsRemoteConnected));
            desktop.Hub.WifiNetwork["connect_status"] = "disconnected";
            screen.Click("SyncButton");
            var sync = screen.Named<FrameworkElement>("HubGuidedControl", screen.View("RemoteSyncView", 30));
            Assert.True(screen.Until(() => screen.Named<Library.Core.Controls.PopupConfirmationControl>("SyncErrorPopup", sync).IsConfirmationDialogOpen, 30), "no hub sync error popup");
            Assert.Equal("HubWifiFailureTitle", screen.Named<Library.Core.Controls.PopupConfirmationControl>("SyncErrorPopup", sync).HeaderText);
            // With Cancel collapsed, the popup offers only Retry and Reset Wi-Fi, the two paths
            // the next tests take.
            Assert.Equal(Visibility.Collapsed, screen.Named<Button>("HubSyncErrorCancelButton", sync).Visibility);
            return (screen, desktop, sync);
        }

        [Fact]
        public void AHubsSyncFailedOnItsWifiIsRetriedFromItsErrorPopupOnceTheHubIsBackOnWifi()
        {
            var (screen, desktop, sync) = HubSyncFailedOffWifi();
            using (screen)
            {
                // The hub's Wi-Fi is reported connected again before Retry, so the retried sync
                // can get past the step that failed.
                desktop.Hub.WifiNetwork["connect_status"] = "connected";
                screen.Click("HubSyncErrorRetryButton", sync);
                Assert.True(screen.Until(() => desktop.Sync.Finished, 30), "the retried sync does not finish");
                // The retry must provision the hub for this account, after which the usual return
                // to the dashboard checks the new last sync date.
                Assert.Equal("692", (string)desktop.Hub.Provision["accountId"]);
                OnToTheDashboardWithTheNewLastSync(screen, sync);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void AHubsSyncFailedOnItsWifiLeavesForTheGalleryByItsErrorPopupsResetWifi()
        {
            var (screen, desktop, sync) = HubSyncFailedOffWifi();
            using (screen)
            {
                // Reset Wi-Fi leads back to the gallery without finishing any sync.
                screen.Click("HubSyncErrorResetWifiButton", sync);
                screen.View("RemoteGalleryView", 30);
                Assert.False(desktop.Sync.Finished);
                Assert.Empty(screen.Errors);
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void AStandAloneRemoteIsNotTakenForAHubConfigurationAndAHubsRemoteIs()
        {
            try
            {
                // A one-remote account makes that remote the active one; the finally block sets
                // Account back to null so later tests don't inherit it.
                GlobalState.Account = new Account { Remotes = new System.Collections.ObjectModel.ObservableCollection<Remote> { new Remote { IsActiveRemote = true, Mode = IRMode.StandAlone } } };
                Assert.False(GlobalState.IsHarmonyExtenderConfiguration);
                // Only the active remote's Mode changes between the two asserts, so Mode alone
                // decides IsHarmonyExtenderConfiguration.
                GlobalState.ActiveRemote.Mode = (int)Mode.IRRemote;
                Assert.True(GlobalState.IsHarmonyExtenderConfiguration);
            }
            finally
            {
                GlobalState.Account = null;
            }
        }

        [Fact]
        public void ARegisteredSyncIsTheRemotesNewLastSyncDateOnTheMockPlatform()
        {
            // Runs without a Screen, directly on the locator of a signed-in mock program.
            var locator = MockProgram.SignIn();
            var model = locator.Get<MockDataModel>();
            var remote = model.SignedInAccount.Remotes[0];
            string before = remote.LastSyncDate;
            bool done = false;
            // Account and remote ids are passed as strings. The callback only sets done, and
            // WaitUntil below waits for it.
            locator.Get<IWebUserAccountDirector>().RegisterSuccessfulSyncAsync(model.SignedInAccount.Id.Value.ToString(), remote.Id.Value.ToString(), (data, date) => done = true, System.DateTime.Now);
            MockProgram.WaitUntil(() => done);
            Assert.NotEqual(before, remote.LastSyncDate);
            // The stored date is parsed with the invariant culture and must fall within the last
            // minute.
            Assert.True(System.DateTime.Parse(remote.LastSyncDate, System.Globalization.CultureInfo.InvariantCulture) > System.DateTime.UtcNow.AddMinutes(-1));
        }
    }
}
