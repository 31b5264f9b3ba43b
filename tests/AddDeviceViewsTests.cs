/*
 * Opens the add-device task's views with their view models and state, then drives them through the
 * mock platform and the mock desktop service. The tests check the outcomes the views navigate by
 * and what they write to the account or global state. SignIn adds the desktop service modules and
 * a product to the mock sign-in. Open wires a view, its view model and a StateList together, then
 * runs Initialize, raises Loaded and pumps. It returns a list that collects every Navigated
 * condition from then on. Tests that need the activation path call Activate afterwards, and those
 * with a plugged remote wait on the mock client and communicator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The add-device task's views as its view manager opens them: the view, the view model that
    /// the task's configuration names, the user controls' view models from the task's locator; on the
    /// mock platform and the mock desktop service (hpmock, dsmock).</summary>
    [Collection("GlobalState")]
    public class AddDeviceViewsTests
    {
        /// <summary>The mock account signed in, the desktop service modules the
        /// program loads beside the platform's, and a product.</summary>
        static ServiceLocator SignIn()
        {
            var locator = MockProgram.SignIn();
            // The desktop service and remote communicator modules are loaded into the same
            // locator, so later requests for the mock client and IRemoteCommunicator resolve from
            // them.
            ServiceLocator.LoadModules(new MockDesktopServicesModule(), new RemoteCommunicatorModel());
            // Every test here starts from this product, which has only its model name set.
            GlobalState.Product = new Product { HarmonyModelName = "Harmony700" };
            return locator;
        }

        /// <summary>Opens the view as the task's view manager does (its view model, the task's state) and
        /// shows it (Loaded, which the plug-in raises); returns the outcomes the view navigates by.</summary>
        static List<string> Open(View view, ViewModel model, Action<IState> interaction = null)
        {
            // The interaction callback runs before State is assigned, so the model sees those
            // values the first time it reads its state.
            view.ViewModel = model;
            var state = new StateList { [StateType.GlobalState] = GlobalState.State };
            if (interaction != null)
                interaction(state.Interaction);
            model.State = state;
            var outcomes = new List<string>();
            // Navigated is subscribed before Initialize and Loaded, so outcomes raised while
            // loading are also collected.
            view.Navigated += (s, e) => outcomes.Add(e.Condition);
            view.Initialize();
            // Loaded is raised through reflection on FrameworkElement's non-public RaiseLoaded,
            // since nothing shows the view on screen.
            typeof(FrameworkElement).GetMethod("RaiseLoaded", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, null);
            // The condition never holds, so Pump does not stop early and queued loading work gets
            // its full chance to run.
            MockProgram.Pump(() => false);
            return outcomes;
        }

        /// <summary>
        /// FindName searches the root's name scope and the result is cast with as, so a missing
        /// name and a wrong type both give null.
        /// </summary>
        static T Named<T>(FrameworkElement root, string name) where T : class
        {
            return root.FindName(name) as T;
        }

        [Fact]
        public void ThePrivateDevicesTypeMustBeToldBeforeNext()
        {
            // The control model is initialized with no view. Next stays disabled until a resolver
            // is chosen and that resolver has resolved.
            var control = SignIn().Get<DeviceMetaDataUserControlModel>();
            control.Initialize();
            Assert.Equal(GuidedFlowCommandState.Disabled, control.NextButtonState);

            var player = control.DeviceTypeResolvers.OfType<DvdVcrResolver>().Single();
            control.SelectedResolver = player;
            // Choosing the DVD/VCR resolver is not enough on its own; Next is enabled only once
            // one of its items is selected.
            Assert.Equal(GuidedFlowCommandState.Disabled, control.NextButtonState);
            player.Items.Single(i => i.Criterion == DvdVcrResolver.PlaysDvd).IsSelected = true;
            Assert.Equal(GuidedFlowCommandState.Enabled, control.NextButtonState);
        }

        [Fact]
        public void TellingAPrivateDevicesTypeSavesItToTheAccountAndThanksTheUser()
        {
            var locator = SignIn();
            locator.Get<DeviceSaveOrchestrator>();
            // The private device stored here is what the page's control shows as PrivateDevice, as
            // the name check below confirms.
            GlobalState.SetValue("/temp/addDevice", new Device { Name = "Den PC", Manufacturer = "Acme", ModelNumber = "PC-1" });
            var view = new DeviceMetaDataView();
            var outcomes = Open(view, locator.Get<DeviceMetaDataViewModel>());
            view.Activate(true);
            var page = (DeviceMetaDataViewModel)view.ViewModel;
            var control = (DeviceMetaDataUserControlModel)page.ControlModel;
            Assert.Equal("Den PC", control.PrivateDevice.Name);

            // Selecting the desktop resolver alone is enough for NextCommand to save the device
            // with the Desktop type.
            control.SelectedResolver = control.DeviceTypeResolvers.OfType<DesktopResolver>().Single();
            page.NextCommand.Execute(null);
            // The only outcome is "thankyounext", and the account then holds the device under its
            // typed name.
            MockProgram.WaitUntil(() => outcomes.Count > 0);

            Assert.Equal(new[] { "thankyounext" }, outcomes);
            Assert.Contains(GlobalState.Account.Devices, d => d.Name == "Den PC" && d.DeviceType == DeviceType.Desktop);
        }

        [Fact]
        public void TheFirmwarePageUpdatesThePluggedRemoteAndHubAndShowsItDone()
        {
            var locator = SignIn();
            // Plugging a remote into the mock client reaches the communicator asynchronously,
            // hence the wait for ActiveUnit.
            var mock = locator.Get<MockDesktopServiceClient>();
            var communicator = locator.Get<IRemoteCommunicator>();
            mock.RemoteConnected();
            MockProgram.WaitUntil(() => communicator.ActiveUnit != null);
            var sent = new List<string>();
            // Each operation the mock starts records the request property and then answers with a
            // canned reply of code 200 and status 0.
            mock.OperationStarted += (s, e) =>
            {
                sent.Add(communicator.ActiveUnit.Properties["property"]);
                communicator.ActiveUnit.Properties["Response"] = "{\"id\":1,\"code\":200,\"data\":{\"currentVersion\":\"4.15.2\",\"status\":0}}";
            };

            var view = new FirmwareUpgradeView();
            // The firmware view builds its own view model, and Open reuses it instead of taking
            // one from the locator.
            var outcomes = Open(view, (FirmwareUpgradeViewModel)view.ViewModel);
            view.Activate(true);
            MockProgram.WaitUntil(() => outcomes.Count > 0);

            // A firmware update request was sent, the hub's progress reached "100%", and the page
            // navigated with "skip".
            Assert.Contains(sent, r => r.Contains("setup.firmware?update"));
            Assert.Equal("100%", Named<TextBlock>(view, "HubFWProgressPercentage").Text);
            Assert.Equal(new[] { "skip" }, outcomes);
        }

        [Fact]
        public void WithoutAPluggedRemoteTheFirmwarePageSendsTheUserToConnectIt()
        {
            // No remote is plugged in, so there is no active unit. The page navigates to the
            // connect view and flags the unplugged state in global state.
            SignIn();
            var view = new FirmwareUpgradeView();
            var outcomes = Open(view, (FirmwareUpgradeViewModel)view.ViewModel);
            view.Activate(true);
            MockProgram.Pump(() => outcomes.Count > 0);

            Assert.Equal(new[] { "connectRemoteAndHubInfoView" }, outcomes);
            Assert.True(GlobalState.GetValue<bool>("martiniWeb/IsUnitUnpluggedInFirmwareUpgrade"));
        }

        [Fact]
        public void ClosingTheImportSummaryOfTheModelNumbersPageMarksTheImportDoneAndMovesOnWhileAnInfoCloseStays()
        {
            var locator = SignIn();
            var view = new CollectModelNumbersView();
            var outcomes = Open(view, locator.Get<CollectModelNumbersViewModel>());
            // The user control is found by name, and its view model is the same instance the page
            // exposes as ControlModel.
            var control = Named<CollectModelNumbersUserControl>(view, "collectModelNumbersUserControl");
            Assert.Same(control.ViewModel, ((CollectModelNumbersViewModel)view.ViewModel).ControlModel);
            var popup = Named<MemberWebPopup>(control, "MemberWebAssist");

            // An info-only close raises no outcome and leaves the popup with the width and content
            // asserted.
            Messenger.Publish(new ClosePopup { CloseOnlyInfoMode = true });
            MockProgram.Pump(() => false);
            Assert.Empty(outcomes);
            Assert.Equal(481, popup.Width);
            Assert.IsType<AuthentificationMemberWebDevicesView>(popup.Content);

            // A plain ClosePopup counts as closing the import summary: the page sets the done flag
            // and navigates with "next".
            Messenger.Publish(new ClosePopup());
            MockProgram.Pump(() => outcomes.Count > 0);
            Assert.Equal(new[] { "next" }, outcomes);
            Assert.True(GlobalState.GetValue<bool>("temp/IsHarmonyDevicesAndActivitiesDone"));
        }

        [Fact]
        public void RenamingTheZonesOfAMultiZoneReceiverSavesTheirNamesAndCloses()
        {
            var locator = SignIn();
            // The mock's second device becomes a zone of the first by pointing its ParentDeviceId
            // at it.
            var receiver = GlobalState.Devices[0];
            var zone = GlobalState.Devices[1];
            zone.ParentDeviceId = receiver.DeviceId;
            var store = locator.Get<DeviceStore>();
            store.Device = receiver;
            var view = new AddRemoveDeviceZonesView();
            // The interaction state carries the zones mode and the receiver's store under the keys
            // the page reads.
            var outcomes = Open(view, locator.Get<AddRemoveDeviceZonesViewModel>(), interaction =>
            {
                interaction.SetState("martiniWeb/ZonesFlowMode", ZoneMode.ManageSelect);
                interaction.SetState("temp/deviceStore", store);
            });
            var zones = (AddRemoveDeviceZonesUserControlModel)Named<AddRemoveDeviceZonesUserControl>(view, "AddRemoveDeviceZonesUserControl").ViewModel;
            // Zones are listed parent first, then child, and Next is enabled from the start.
            Assert.Equal(new[] { receiver.DeviceId, zone.DeviceId }, zones.AvailableZones.Select(z => z.Id));
            Assert.True(zones.NextButtonState);

            // The rename is written onto the device object itself, and the page ends with
            // "cancel".
            zones.AvailableZones.Single(z => z.Id == zone.DeviceId).Name = "Kitchen";
            zones.HandleNextClick();
            MockProgram.WaitUntil(() => outcomes.Count > 0);

            Assert.Equal(new[] { "cancel" }, outcomes);
            Assert.Equal("Kitchen", zone.Name);
        }

        [Fact]
        public void TheDeviceAddedPageSendsAUserLeftWithoutDevicesBackToAddOne()
        {
            SignIn();
            // The flag is set first so the test can see the page clear it.
            GlobalState.IsNavigationToDevicePageSet = true;
            var view = new GuidedFlowDoYouWantMoreDeviceView();
            var outcomes = Open(view, (GuidedFlowDoYouWantMoreDeviceViewModel)view.ViewModel);
            // While the account has devices, activation navigates nowhere. Once they are cleared,
            // the next activation synchronously sends the user to add more and resets the flag.
            view.Activate(true);
            Assert.Empty(outcomes);

            GlobalState.Account.Devices.Clear();
            view.Activate(true);
            Assert.Equal(new[] { "addMoreDevices" }, outcomes);
            Assert.False(GlobalState.IsNavigationToDevicePageSet);
        }

        [Fact]
        public void RemotesOfOneKindAreNumberedInTurnAndALoneRemoteLosesItsNumber()
        {
            SignIn();
            // First and second share a skin, so they are numbered 1 and 2 in list order, even with
            // the lone remote between them. The lone remote is the only one with its skin, so its
            // DisplayIndex of 2 is reset to 0.
            var first = new Remote { Id = new RemoteId { Value = 9001 }, SkinId = 71 };
            var second = new Remote { Id = new RemoteId { Value = 9002 }, SkinId = 71 };
            var alone = new Remote { Id = new RemoteId { Value = 9003 }, SkinId = 80, DisplayIndex = 2 };

            ImportHarmonyDevicesAndActivities.GenerateRemoteIndices(new List<Remote> { first, alone, second });

            Assert.Equal(1, first.DisplayIndex);
            Assert.Equal(2, second.DisplayIndex);
            Assert.Equal(0, alone.DisplayIndex);
        }

        [Fact]
        public void PickingTheAccountToImportFromGoesToConfirmationButARemoteToDeactivateIsStopped()
        {
            SignIn();
            var view = new ImportHarmonyDevicesAndActivities();
            var page = (ImportHarmonyDevicesAndActivitiesViewModel)view.ViewModel;
            var outcomes = Open(view, page);
            // With this skin and the remote active, selection stops at the deactivate popup. With
            // skin 80, the same account becomes DisplayAccountInfo and the page navigates to
            // "Confirmation".
            var remote = new Remote { Id = new RemoteId { Value = 9004 }, SkinId = 113, IsActiveRemote = true };
            var other = new Account { Id = new AccountId { Value = 78 }, OriginalProductIdentifier = "0", Remotes = new ObservableCollection<Remote> { remote } };

            // The account reaches Remote_Selected through the sender button's DataContext, as it
            // would from a click on that account's entry.
            view.Remote_Selected(new Button { DataContext = other }, null);
            Assert.True(page.IsRemoteDeactivatePopup);
            Assert.Empty(outcomes);

            remote.SkinId = 80;
            view.Remote_Selected(new Button { DataContext = other }, null);
            Assert.Same(other, GlobalState.DisplayAccountInfo);
            Assert.Equal(new[] { "Confirmation" }, outcomes);
        }

        [Fact]
        public void TheImportPageShownAgainAfterAnotherViewCoveredItLoadsTheAccountsAgain()
        {
            var locator = SignIn();
            var view = new ImportHarmonyDevicesAndActivities();
            Open(view, (ImportHarmonyDevicesAndActivitiesViewModel)view.ViewModel);
            int loads = 0;
            // Each LoginCompleted event counts as one load of the accounts; the first activation
            // gives one.
            locator.Get<Calbelia.Harmony.Web.Library.Models.LoginController>().LoginCompleted += (s, e) => loads++;
            view.Activate(true);
            MockProgram.Pump(() => loads == 1);

            // covered (deactivated as the layer manager does) and shown again
            view.Activate(false);
            // Deactivating and then calling OnDeactivated reproduces the view being covered. The
            // next activation must load again, bringing the count to two.
            view.OnDeactivated();
            view.Activate(true);
            MockProgram.Pump(() => loads == 2);
            Assert.Equal(2, loads);
        }
    }
}
