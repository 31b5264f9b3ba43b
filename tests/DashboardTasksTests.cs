/*
 * Tests for the dashboard task view models on the mock platform and the mock desktop service. They
 * cover removing a device, the sync conflict check, resetting a link, repair, mobile setup,
 * pairing a controller, replacing a hub and the gallery's sync status converter. SignIn prepares
 * one active remote and a product with identifier "1". Show activates a page, records its
 * navigation conditions in order and keeps the last navigation's state in the static lastState.
 * Tests steer the flows through GlobalState keys set before or between calls. They then check the
 * recorded conditions, the view model's flags and the keys the flow writes back.
 */
using System.Linq;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's actions (part 026) on the mock platform and the mock desktop service:
    /// removing a device, the sync conflict check, resetting a link, switching to mobile setup.</summary>
    [Collection("GlobalState")]
    public class DashboardTasksTests
    {
        /// <summary>The signed-in mock program with the desktop service and the remote communicator,
        /// which the dashboard's pages have injected.</summary>
        static ServiceLocator SignIn()
        {
            var locator = MockProgram.SignIn();
            ServiceLocator.LoadModules(new MockDesktopServicesModule(), new RemoteCommunicatorModel());
            // The identifier "1" is the one the repair test later gives the remote as its original
            // product identifier.
            GlobalState.Product = new Product { DisplayName = "Harmony", ProductIdentifier = "1" };
            // The first remote is made active, since several flows read the account's active
            // remote.
            GlobalState.Account.Remotes.First().IsActiveRemote = true;
            return locator;
        }

        /// <summary>A page of the task as the task shows it: its states (the program's global state
        /// and the interaction state handed over), its navigations recorded in order.</summary>
        static System.Collections.Generic.List<string> Show(ViewModel page, IState interaction = null)
        {
            var navigated = new System.Collections.Generic.List<string>();
            // lastState is overwritten by every navigation of any page shown. Read it right after
            // the navigation it belongs to.
            page.NavigateRequested += (s, e) => { navigated.Add(e.Condition); lastState = e.State; };
            // A fresh state list with the shared global state and, when given, the interaction
            // state handed over by the previous page.
            page.State = new StateList();
            page.State[StateType.GlobalState] = GlobalState.State;
            if (interaction != null)
                page.State[StateType.InteractionState] = interaction;
            new View { ViewModel = page }.Activate(true);
            return navigated;
        }

        /// <summary>
        /// Static and shared across tests, so it keeps the previous test's value until a page
        /// navigates.
        /// </summary>
        static IState lastState;

        [Fact]
        public void RemovingADeviceDeletesItFromTheAccount()
        {
            var locator = SignIn();
            var device = GlobalState.Account.Devices.First();
            int before = GlobalState.Account.Devices.Count;
            var popup = locator.Get<RemoveDevicePopupUserControlModel>();
            bool removed = false;
            popup.OnDeviceRemoved += (s, e) => removed = true;

            popup.SelectedDevice = device;
            // The confirmation properties are computed from SelectedDevice before the delete
            // click, as the popup does when it opens.
            popup.RefreshDeleteConfirmationProperties();
            popup.HandleDeleteDeviceAndActivitiesClick();
            // Pump runs until the removal event fires. The account is checked only after that.
            MockProgram.Pump(() => removed);

            Assert.True(removed);
            Assert.Equal(before - 1, GlobalState.Account.Devices.Count);
            Assert.DoesNotContain(GlobalState.Account.Devices, d => d.DeviceId == device.DeviceId);
        }

        [Fact]
        public void RemovingADeviceWithActivitiesDeletesItsChildDeviceOnThePlatformToo()
        {
            var locator = SignIn();
            // With the web activities capability set, the last device made a child of the first,
            // and the first device placed in an activity, deleting the first device is expected to
            // remove the child too. That removal must show in the account and in the platform's
            // record.
            GlobalState.Product.SupportedCapabilities = new System.Collections.ObjectModel.ObservableCollection<ProductCapability>
            {
                new ProductCapability { Name = SupportedCapability.WebActivities.ToString() }
            };
            var device = GlobalState.Account.Devices.First();
            var child = GlobalState.Account.Devices.Last();
            child.ParentDeviceId = device.DeviceId;
            GlobalState.Account.Activities.First().ParticipatingDeviceIds = new System.Collections.ObjectModel.ObservableCollection<long> { device.DeviceId };
            var popup = locator.Get<RemoveDevicePopupUserControlModel>();
            bool removed = false;
            popup.OnDeviceRemoved += (s, e) => removed = true;

            popup.SelectedDevice = device;
            popup.RefreshDeleteConfirmationProperties();
            popup.HandleDeleteDeviceAndActivitiesClick();
            MockProgram.Pump(() => removed);

            Assert.DoesNotContain(GlobalState.Account.Devices, d => d.DeviceId == child.DeviceId);
            // The platform's account is found by comparing the two ids as longs.
            var platform = locator.Get<Data.MockHarmonyPlatform.Service.MockDataModel>().Accounts.Single(a => System.Convert.ToInt64(a.Id.Value) == System.Convert.ToInt64(GlobalState.Account.Id.Value));
            Assert.DoesNotContain(platform.Devices, d => System.Convert.ToInt64(d.Id.Value) == child.DeviceId);
        }

        [Fact]
        public void TheSyncConflictCheckWaitsForTheRemoteAndSyncNowClosesItForTheSync()
        {
            var locator = SignIn();
            var check = locator.Get<SyncConflictCheckViewModel>();
            SyncConflictCheckViewCloseRequest closed = null;
            System.Action<SyncConflictCheckViewCloseRequest> onClose = m => closed = m;
            // The messenger is static, so the handler is removed in finally. Otherwise it would
            // outlive this test.
            Messenger.Subscribe(onClose);
            try
            {
                GlobalState.Account.SyncRequired = true;
                Messenger.Publish(new InitiateSyncConflictCheckRequest { BlockerMode = true });

                // The request's blocker mode is copied onto the check. No unit is connected, and
                // the account flag shows as a sync being required.
                Assert.True(check.BlockerMode);
                Assert.False(check.IsRemoteConnected);
                Assert.True(check.IsSyncRequired);

                check.HandleSyncClick();
                // closed holds the latest close message. Each click replaces it, and the
                // device-flow-from-sync flag follows the decision.
                Assert.Equal(SyncConflictUserDecision.SyncNow, closed.SyncConflictUserDecision);
                Assert.True(GlobalState.GetValue<bool>("/martiniWeb/IsDeviceFlowFromSync"));
                check.HandleConflictLaterClick();
                Assert.Equal(SyncConflictUserDecision.IgnoreChanges, closed.SyncConflictUserDecision);
                Assert.False(GlobalState.GetValue<bool>("/martiniWeb/IsDeviceFlowFromSync"));
            }
            finally
            {
                Messenger.Unsubscribe(onClose);
            }
        }

        [Fact]
        public void ResettingALinkShowsTheInstructionsFirstAndASecondNextGivesUpOnTheFirmware()
        {
            var locator = SignIn();
            GlobalState.SetValue("/martiniWeb/firmwareVersionOnServer", new RemoteFirmware());
            var reset = locator.Get<ResetHarmonyLinkRequestViewModel>();
            var navigated = Show(reset);

            // The first Next only marks the instructions as shown and does not navigate.
            reset.NavigateNext();
            Assert.True(reset.IsInstructedAlready);
            Assert.Empty(navigated);

            // The second Next gives up: it navigates to failure, resets the instruction flag and
            // clears the server firmware key.
            reset.NavigateNext();
            Assert.Equal(new[] { "failure" }, navigated);
            Assert.False(reset.IsInstructedAlready);
            Assert.Null(GlobalState.GetValue<RemoteFirmware>("/martiniWeb/firmwareVersionOnServer"));
        }

        [Fact]
        public void BackFromAFirmwareUpdateTheResetGoesOnToTheGalleryWithTheNews()
        {
            var locator = SignIn();
            var interaction = new StateBase();
            // The interaction state handed in says the firmware was updated. Activation alone is
            // expected to navigate to updated and pass that flag on in the navigation's state.
            interaction.SetState<bool?>("FirmwareUpdated", true);

            var navigated = Show(locator.Get<ResetHarmonyLinkRequestViewModel>(), interaction);

            Assert.Equal(new[] { "updated" }, navigated);
            Assert.True(lastState.GetState<bool?>("FirmwareUpdated"));
        }

        [Fact]
        public void RepairGoesOnToPairingAControllerUnlessTheHubIsAlreadyProvisioned()
        {
            var locator = SignIn();
            GlobalState.Account.Remotes.First().OriginalProductIdentifier = "1";
            var repair = locator.Get<RepairStatusViewModel>();
            var navigated = Show(repair);
            // Anything the activation navigated is dropped, so only the outcomes of the calls
            // below are compared.
            navigated.Clear();

            GlobalState.SetValue("/martiniWeb/isprovisionedhub", false);
            // When the hub is not yet provisioned, repair goes on to pairing a controller.
            repair.NavigateFurther(false);
            Assert.Equal(new[] { "next_PairControllerView" }, navigated);

            GlobalState.SetValue("/martiniWeb/isprovisionedhub", true);
            // A provisioned hub shows the block message instead. The block click then cancels and
            // hides it again.
            repair.NavigateFurther(false);
            Assert.True(repair.ShowBlockMessageForPairedHub);
            repair.HandleBlockRMAFlowClick();
            Assert.Equal("cancel", navigated.Last());
            Assert.False(repair.ShowBlockMessageForPairedHub);
        }

        [Fact]
        public void SwitchingToMobileSetupOutsideTheGuidedSetupReturnsToTheGallery()
        {
            var locator = SignIn();
            GlobalState.SetValue("/martiniWeb/isGuided", false);
            // Both store links are set, and outside the guided flow Next returns to the gallery
            // while Back goes to the name view.
            GlobalState.SetValue("/martiniWeb/harmonyappandroidlink", "https://play.example/harmony");
            GlobalState.SetValue("/martiniWeb/harmonyappituneslink", "https://apps.example/harmony");
            var page = locator.Get<SwitchToMobileSetupViewModel>();
            var navigated = Show(page);
            navigated.Clear();

            page.HandleNextButtonClicked();
            page.HandleBackButtonClicked();

            Assert.Equal(new[] { "remoteGallery", "nameView" }, navigated);
        }

        [Fact]
        public void SwitchingToMobileSetupOnAPageWithoutStoreLinksShowsThePageWhoseStoresDoNothing()
        {
            var locator = SignIn();
            // The explicit type argument lets null be stored for each store link.
            GlobalState.SetValue<string>("/martiniWeb/harmonyappandroidlink", null);
            GlobalState.SetValue<string>("/martiniWeb/harmonyappituneslink", null);
            var page = locator.Get<SwitchToMobileSetupViewModel>();
            var navigated = Show(page);
            navigated.Clear();

            page.NavigateToGoogleStore();
            page.NavigateToAppleStore();

            // With no links, neither store call navigates anywhere.
            Assert.Empty(navigated);
        }

        [Fact]
        public void PairingAControllerWaitsForTheHubAndFinishingEndsTheGuidedFlow()
        {
            var locator = SignIn();
            GlobalState.SetValue("/martiniWeb/isGuided", true);
            var pair = locator.Get<PairControllerViewModel>();
            var navigated = Show(pair);

            // No remote is connected, so Next stays disabled. Finishing is still expected to
            // navigate and to clear the guided flag.
            Assert.True(pair.IsRemoteDisconnected);
            Assert.False(pair.IsNextButtonEnabled);
            pair.FinishAction();

            Assert.Equal("finish", navigated.Last());
            Assert.False(GlobalState.GetValue<bool>("/martiniWeb/isGuided"));
        }

        [Fact]
        public void ReplacingAHubWithoutItPluggedInGoesToTheRepairStatusForAControllerOnly()
        {
            var locator = SignIn();
            GlobalState.Product.SupportedCapabilities = new System.Collections.ObjectModel.ObservableCollection<ProductCapability>
            {
                new ProductCapability { Name = SupportedCapability.IsControllerDevice.ToString() }
            };
            var replace = locator.Get<ReplaceHubOverviewViewModel>();
            var navigated = Show(replace);

            // With no hub plugged in, the Next state is false. A product that is a controller
            // device still goes to the repair status and sets the replacement flow flag.
            Assert.False(replace.NextButtonState);
            replace.NavigateReplacehub();
            Assert.Equal("RepairStatus", navigated.Last());
            Assert.True(GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow"));

            // Without the controller capability, the same call cancels instead.
            GlobalState.Product.SupportedCapabilities.Clear();
            replace.NavigateReplacehub();
            Assert.Equal("cancel", navigated.Last());
        }

        /// <summary>
        /// Builds an activity in which the device participates by DeviceId and also holds a display
        /// role referring to the device's Id.
        /// </summary>
        static Activity ActivityWith(long id, string name, ActivityState state, Device device)
        {
            return new Activity
            {
                Id = new ActivityId { Value = id },
                Name = name,
                State = state,
                ParticipatingDeviceIds = new System.Collections.ObjectModel.ObservableCollection<long> { device.DeviceId },
                Roles = new System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole> { new DisplayActivityRole { DeviceId = device.Id } }
            };
        }

        [Fact]
        public void TheRemoveConfirmationNamesTheEnabledActivitiesInWhichTheDeviceHasARole()
        {
            var locator = SignIn();
            var device = GlobalState.Account.Devices.First();
            // The account's activities are replaced with one enabled and one disabled activity,
            // both using the device. Only the enabled one is expected to be named in the
            // confirmation.
            GlobalState.Account.Activities.Clear();
            GlobalState.Account.Activities.Add(ActivityWith(901, "Watch a Film", ActivityState.Enabled, device));
            GlobalState.Account.Activities.Add(ActivityWith(902, "Old Games", ActivityState.Disabled, device));
            var popup = locator.Get<RemoveDevicePopupUserControlModel>();

            popup.SelectedDevice = device;
            popup.RefreshDeleteConfirmationProperties();

            Assert.True(popup.SelectedDeviceHasActivities);
            Assert.Equal("Watch a Film", popup.ActivitiesListString);
            Assert.False(popup.IsMultiZoneDevice);
        }

        [Fact]
        public void TheGalleryShowsTheSyncStatusOfASyncedRemoteButNotWhileItsSetupIsUnfinished()
        {
            SignIn();
            var account = GlobalState.Account;
            // A remote with a last sync date and no setup session shows its sync status.
            account.Remotes.First().LastSyncDate = "2026-12-01";
            var converter = new SyncStatusToVisibilityConverter();

            Assert.Equal(System.Windows.Visibility.Visible, converter.Convert(account, typeof(System.Windows.Visibility), null, null));
            // An unfinished setup session on the account hides the status for the same remote.
            account.SetupSession = new SetupSession { Type = 1, Client = "mobile" };
            Assert.Equal(System.Windows.Visibility.Collapsed, converter.Convert(account, typeof(System.Windows.Visibility), null, null));
        }

        [Fact]
        public void TheGalleryShowsTheSyncStatusOfAKeyboardAccountWhoseRemoteIsNotActive()
        {
            SignIn();
            var account = GlobalState.Account;
            // With this product identifier on the account, the status is expected to stay visible
            // even though the remote is not active.
            account.OriginalProductIdentifier = "97.101";
            account.Remotes.First().IsActiveRemote = false;
            account.Remotes.First().LastSyncDate = "2026-12-01";

            Assert.Equal(System.Windows.Visibility.Visible, new SyncStatusToVisibilityConverter().Convert(account, typeof(System.Windows.Visibility), null, null));
        }

        [Fact]
        public void TheSyncConflictCheckRefusesAPluggedRemoteThatIsAlreadyThePortableOfTheHousehold()
        {
            var locator = SignIn();
            // The active remote is made a hub and a portable remote is added to the account before
            // the mock desktop service reports a connected unit.
            var hub = GlobalState.Account.ActiveRemote;
            hub.Mode = (int)REMOTE_MODE.HUB;
            hub.SkinId = 78;
            hub.ComputedProductSerial = "hub-serial";
            GlobalState.Account.Remotes.Add(new Remote { Mode = (int)REMOTE_MODE.PORTABLE, ComputedProductSerial = "00000000-0000-0000-0000-000000001234" });
            var remoteCommunicator = locator.Get<IRemoteCommunicator>();
            locator.Get<MockDesktopServiceClient>().RemoteConnected();
            // The communicator's ActiveUnit is awaited, so the check runs against a connected
            // unit.
            MockProgram.WaitUntil(() => remoteCommunicator.ActiveUnit != null);
            var check = locator.Get<SyncConflictCheckViewModel>();

            Messenger.Publish(new InitiateSyncConflictCheckRequest());

            // The check is expected to report the plugged unit as a remote already in the account
            // rather than as the connected remote.
            Assert.False(check.IsRemoteConnected);
            Assert.True(check.IsExistingRemoteInAccountConnected);
        }
    }
}
