/*
 * Tests of the button-mapping task's pages against the mock platform. Customize signs in and sets
 * a Harmony700 product and an active remote with one surface. It also stores the item chosen for
 * customization. Show builds a page, forwards its navigation outcome, and activates it first
 * through the private CoreActivating and then through a View. ReadBack asks the ButtonMappingStore
 * for the map the platform now holds. The tests fill the fields a view would fill, call handlers
 * (some private ones through reflection), and pump until an outcome arrives. They then compare the
 * outcome string and the platform's saved data. Pages that run one after another share a StateList
 * when a test passes the same one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Shapes;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views;
using Xunit;
using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState and the service locator are one per process, so these run one at a time.
    [Collection("GlobalState")]
    public class ButtonMappingViewsTests
    {
        /// <summary>The mock account signed in, a remote product, the device or activity chosen for
        /// customization as the dashboard leaves it.</summary>
        internal static ServiceLocator Customize(System.Func<object> item)
        {
            // WPF allows only one Application per process, so one is created only when none exists
            // yet.
            if (System.Windows.Application.Current == null)
                new System.Windows.Application();
            var locator = MockProgram.SignIn();
            // The product is replaced on each call, so earlier tests' product settings do not
            // carry over.
            GlobalState.Product = new Product { HarmonyModelName = "Harmony700" };
            GlobalState.Account.Remotes[0].IsActiveRemote = true;
            // the remote's one surface, whose buttons are mapped
            GlobalState.Account.Remotes[0].Surfaces = new ObservableCollection<Surface> { new Surface { Id = new SurfaceId { Value = 1L } } };
            // The item is supplied as a function and called only after sign-in, because callers
            // read GlobalState.Account, which is filled by SignIn.
            GlobalState.SetValue("temp/buttoncustomizationselecteditem", item());
            return locator;
        }

        /// <summary>The page shown: its state, its outcome caught, activated as the task's view manager
        /// activates it (about to show, then shown).</summary>
        internal static T Show<T>(ServiceLocator locator, System.Action<string> navigated, StateList state = null) where T : ViewModel
        {
            var page = locator.Get<T>();
            // Passing the same state to several pages lets a later page see what an earlier one
            // stored in it.
            page.State = state ?? new StateList();
            page.NavigateRequested += (s, e) => navigated(e.Condition);
            // the button views listen for the page's activation once loaded
            if (page is CustomizeHardButtonsViewModel)
                ((CustomizeHardButtonsViewModel)(object)page).OnActivated += (s, e) => { };
            // CoreActivating is private to ViewModel, so it is reached through reflection, and it
            // runs before View.Activate in that order.
            typeof(ViewModel).GetMethod("CoreActivating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, null);
            new View { ViewModel = page }.Activate(true);
            return page;
        }

        /// <summary>The button map of the device or activity as the platform holds it now.</summary>
        internal static AbstractButtonMap ReadBack(ServiceLocator locator, AbstractId device, AbstractId activity)
        {
            ObservableCollection<AbstractButtonMap> maps = null;
            var ids = new ObservableCollection<AbstractId>();
            var activityIds = new ObservableCollection<AbstractId>();
            // Exactly one of the two id lists gets an entry: the device id when one is given,
            // otherwise the activity id.
            if (device != null) ids.Add(device); else activityIds.Add(activity);
            locator.Get<ButtonMappingStore>().GetUserButtonMappings(ids, activityIds, (m, r) => maps = m);
            // maps stays null until the store's callback runs, and that null is what the pump
            // waits on.
            MockProgram.Pump(() => maps != null);
            // Single requires the store to return exactly one map for the one id asked for.
            return maps.Single();
        }

        [Fact]
        public void AHardButtonMappedToAnotherCommandIsSavedAndReadBack()
        {
            var locator = Customize(() => GlobalState.Account.Devices.First());
            var device = GlobalState.Account.Devices.First();
            string navigated = null;
            var page = Show<HardButtonsViewModel>(locator, c => navigated = c);
            // Only a "Play" path is offered, with an empty shape, so Play is the one button the
            // page builds.
            page.AvailableNamedPaths = new Dictionary<string, Shape> { { "Play", new Path() } };
            page.Initialize();
            // Both the page's buttons and the device's commands load asynchronously, and the test
            // waits for both before mapping.
            MockProgram.Pump(() => page.UIButtons != null && page.UIButtons.Count > 0 && device.LanguageCommands != null && device.LanguageCommands.Count > 0);

            page.SelectedDevice = device;
            // A command other than Play is chosen so the saved mapping differs from the default.
            var command = device.LanguageCommands.First(c => c.Name != "Play");
            page.ModifyHardButtonAssignment(page.UIButtons.Single(b => b.PathKey == "Play"), command);
            page.HandleSaveClick();
            MockProgram.Pump(() => navigated != null);

            Assert.Equal("save", navigated);
            // The check reads the mapping back from the platform, not from the page, so it proves
            // the save reached the platform.
            var play = ReadBack(locator, device.Id, null).Buttons.OfType<HardRemoteButton>().Single(b => b.ButtonKey == "Play");
            Assert.Equal(command.Name, ((ButtonCommandAction)play.ButtonAction).CommandName);
        }

        [Fact]
        public void WithNoButtonOrNoItemNothingIsAssignedAndTheCommandIsNotMarkedMapped()
        {
            var locator = Customize(() => GlobalState.Account.Devices.First());
            var device = GlobalState.Account.Devices.First();
            var page = Show<HardButtonsViewModel>(locator, c => { });
            page.AvailableNamedPaths = new Dictionary<string, Shape> { { "Play", new Path() } };
            page.Initialize();
            MockProgram.Pump(() => page.UIButtons != null && page.UIButtons.Count > 0 && device.LanguageCommands != null && device.LanguageCommands.Count > 0);
            var play = page.UIButtons.Single(b => b.PathKey == "Play");
            var action = play.ButtonMap.ButtonAction;
            // The command is chosen unmapped, so the IsMapped check below can only fail if the
            // call mapped it.
            var command = device.LanguageCommands.First(c => c.Name != "Play" && !c.IsMapped);

            // With no button given, nothing is assigned and the command stays unmapped.
            page.ModifyHardButtonAssignment(null, command, ButtonCommandPressActionMessage.ButtonPressAction.CommandBoth);
            Assert.False(command.IsMapped);

            // the long press tooltip's sequence for an item that is no sequence is null
            page.ModifyHardButtonAssignment(play, null, ButtonCommandPressActionMessage.ButtonPressAction.SequenceBoth);
            // The same action object is still in place, so the button was left untouched.
            Assert.Same(action, play.ButtonMap.ButtonAction);
        }

        [Fact]
        public void CommandsDroppedOnAnActivitysSoftButtonsAreListedOnceAndADeleteSelectsTheNext()
        {
            var locator = Customize(() => GlobalState.Account.Activities.First());
            var activity = GlobalState.Account.Activities.First();
            // the live platform lists the devices taking part; the mock leaves it to the test
            activity.ParticipatingDeviceIds = new ObservableCollection<long> { System.Convert.ToInt64(GlobalState.Account.Devices.First().Id.Value) };
            var page = Show<InlineLCDButtonCustomizationViewModel>(locator, c => { });
            bool read = false;
            // The page raises this event once the soft buttons are read, so the test pumps until
            // it fires.
            page.OnRefreshSoftButtonsRequired += (s, e) => read = true;
            page.Initialize();
            MockProgram.Pump(() => read);

            var commands = page.Devices.First().LanguageCommands.Take(2).ToList();
            // A command counts as a duplicate only once it is on the list: false before the adds,
            // true after.
            Assert.False(page.CheckForDuplicateCommandAddition(commands[0]));
            foreach (var command in commands)
                page.LCDButtonMapList.Add(page.ConvertLanguageCommandToSoftRemoteButton(command));
            Assert.True(page.CheckForDuplicateCommandAddition(commands[0]));
            // Each added button's menu name is "Activity." followed by the activity's Id value.
            // For example, an activity with Id 5 gives "Activity.5".
            Assert.Equal("Activity." + activity.Id.Value, page.LCDButtonMapList[1].MenuItem.MenuName);

            // The first button is selected and then deleted. The selection moves to the button
            // that followed, which holds commands[1], and commands[0] stops counting as a
            // duplicate.
            page.UpdateSelectedIndex(page.LCDButtonMapList[0]);
            page.HandleDeleteSoftButton();
            Assert.Equal(commands[1].Name, page.LCDButtonMapList[page.SelectedIndex].TextOnRemote);
            Assert.False(page.CheckForDuplicateCommandAddition(commands[0]));
        }

        [Fact]
        public void ASequenceAddedToAnActivitysButtonsIsSavedOnItsMapAndItsNameIsThenTaken()
        {
            var locator = Customize(() => GlobalState.Account.Activities.First());
            var activity = GlobalState.Account.Activities.First();
            activity.ParticipatingDeviceIds = new ObservableCollection<long> { System.Convert.ToInt64(GlobalState.Account.Devices.First().Id.Value) };
            // The buttons page and both sequence pages share this state, so each sequence page
            // works on what the buttons page left in it.
            var task = new StateList();
            string navigated = null;
            var buttons = Show<HardButtonsViewModel>(locator, c => navigated = c, task);
            // No named paths are given because this test needs only the button map, so it waits
            // for CurrentButtonMap alone.
            buttons.AvailableNamedPaths = new Dictionary<string, Shape>();
            buttons.Initialize();
            MockProgram.Pump(() => buttons.CurrentButtonMap != null);

            // Editing a new sequence with an empty name and no actions makes the buttons page
            // navigate with "editsequence".
            buttons.HandleEditSequenceAction(new Sequence { Name = string.Empty, Actions = new ObservableCollection<AbstractButtonAction>() });
            Assert.Equal("editsequence", navigated);
            string added = null;
            var page = Show<AddSequencesViewModel>(locator, c => added = c, task);
            page.SeqActionsDataGridViewModel.SequenceActions.Add(new ButtonCommandAction { CommandName = "Play", DeviceId = GlobalState.Account.Devices.First().Id });
            page.HandleSequenceNameChanged(new System.Windows.Controls.TextBox { Text = "Movie night" }, null);
            // Saving reports "ok", and the read-back activity map must then hold "Movie night"
            // with exactly the one action added.
            page.SaveSequence();
            MockProgram.Pump(() => added != null);

            Assert.Equal("ok", added);
            Assert.Single(ReadBack(locator, null, activity.Id).Sequences.Single(q => q.Name == "Movie night").Actions);
            // A second new sequence starts the same way on the same shared state.
            buttons.HandleEditSequenceAction(new Sequence { Name = string.Empty, Actions = new ObservableCollection<AbstractButtonAction>() });
            var another = Show<AddSequencesViewModel>(locator, c => { }, task);
            another.SeqActionsDataGridViewModel.SequenceActions.Add(new ButtonCommandAction { CommandName = "Stop", DeviceId = GlobalState.Account.Devices.First().Id });
            another.HandleSequenceNameChanged(new System.Windows.Controls.TextBox { Text = "MOVIE NIGHT" }, null);
            // "MOVIE NIGHT" differs from the saved name only in case, and Save stays disabled, so
            // sequence names are compared ignoring case.
            Assert.False(another.IsSaveEnabled);
        }

        [Fact]
        public void FavouriteChannelsAddedOnTheirViewGoBackWithTheCommandsEntryFirstAndALabelIsNotTakenTwice()
        {
            var locator = Customize(() => GlobalState.Account.Devices.First());
            // The selected device is stored before the view is created, and up to 10 favourite
            // channels are allowed.
            GlobalState.SetValue("/temp/selectedDevice", GlobalState.Account.Devices.First());
            GlobalState.Product.MaxFavoriteChannels = 10;
            var view = new AddFavoriteChannelsView();
            // The view creates its own view model, so the test takes that instance rather than
            // building one.
            var page = (AddFavoriteChannelsViewModel)view.ViewModel;
            NavigateEventArgs navigated = null;
            page.NavigateRequested += (s, e) => navigated = e;
            page.State = new StateList();
            // The state is assigned after the navigation handler is attached, and the test waits
            // until the command list has loaded before replacing it.
            MockProgram.Pump(() => page.CommandsList != null);
            // the mock's devices name their digits "Number 1"...; the channel numbers are checked
            // against digit commands named as the live platform names them
            page.CommandsList = new ObservableCollection<LanguageCommand> { new LanguageCommand { Name = "1" }, new LanguageCommand { Name = "2" } };
            // The view's Add click handler is private, so it is invoked through reflection with
            // null sender and args.
            var add = typeof(AddFavoriteChannelsView).GetMethod("AddButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            // "12" is accepted because digit commands "1" and "2" exist for its digits.
            page.ChannelNumber = "12";
            Assert.True(page.IsAddButtonEnabled);
            add.Invoke(view, new object[] { null, null });
            // Entering "12" a second time is refused: Add turns off and the edit control shows
            // "ChannelNameExist".
            page.ChannelNumber = "12";
            add.Invoke(view, new object[] { null, null });
            Assert.False(page.IsAddButtonEnabled);
            Assert.Equal("ChannelNameExist", ((EditFavChannelControl)view.FindName("editFavChannel")).ChannelLabelError);

            // The number is cleared before OK so the unfinished entry is not added on the way out.
            page.ChannelNumber = string.Empty;
            page.OkButton_Click();
            Assert.Equal("ok", navigated.Condition);
            // The channels come back in the navigation's state under "FavStore". The commands
            // entry comes first, followed by only one "12", since the duplicate was never added.
            var channels = navigated.State.GetState<ObservableCollection<SoftRemoteButton>>("FavStore");
            Assert.Equal(new[] { "CommandsTextOnRemote", "12" }, channels.Select(c => c.TextOnRemote));
            Assert.Equal("12", ((ButtonChannelAction)channels[1].ButtonAction).ChannelNumber);
        }

        [Fact]
        public void ActivitiesReorderedAreSavedInTheirNewOrder()
        {
            var locator = Customize(() => GlobalState.Account.Activities.First());
            // a second activity set up beside the mock account's Watch Tv
            var music = Activity.Clone(GlobalState.Account.Activities.First());
            music.Id = new ActivityId { Value = 6L };
            music.Name = "Listen to Music";
            music.ActivityOrder = 1;
            GlobalState.Account.Activities.Add(music);
            // Every activity is marked Setup, and the test then expects the page to list both of
            // them.
            foreach (var activity in GlobalState.Account.Activities)
                activity.State = ActivityState.Setup;
            string navigated = null;
            var page = Show<ActivitiesReorderingViewModel>(locator, c => navigated = c);
            Assert.Equal(2, page.AccountActivities.Count);
            var moved = page.AccountActivities.Last();
            // The last activity is moved to the top, so after saving its ActivityOrder is expected
            // to be 0.
            page.AccountActivities.Move(page.AccountActivities.Count - 1, 0);
            page.HandleSaveClicked();
            MockProgram.Pump(() => navigated != null);

            Assert.Equal("ok", navigated);
            // The mock platform's activities are read by the account's Id value converted to long.
            var saved = locator.Get<Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service.MockDataModel>().GetActivities(System.Convert.ToInt64(GlobalState.Account.Id.Value));
            Assert.Equal(0, saved.Single(a => a.Id.Value.Equals(moved.Id.Value)).ActivityOrder);
            // The account's own copy must show the new order too, not only the platform's.
            Assert.Equal(0, GlobalState.Account.Activities.Single(a => a.Id.Equals(moved.Id)).ActivityOrder);
        }

        [Fact]
        public void ATaughtCommandRemovedIsDeletedFromTheDevice()
        {
            var locator = Customize(() => GlobalState.Account.Devices.First());
            var device = GlobalState.Account.Devices.First();
            long deviceId = System.Convert.ToInt64(device.Id.Value);
            var platform = locator.Get<Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service.MockDataModel>();
            // The taught command exists on the platform before the page is shown, so the page's
            // read of the device's commands includes it.
            platform.AddTaughtCommand(deviceId, "Lights");
            GlobalState.SetValue("/temp/selectedDevice", device);
            string navigated = null;
            var page = Show<TeachCommandViewModel>(locator, c => navigated = c);
            // The store is fetched from StoreFactory with the device Id and the page's state, so
            // it is the store the page itself reads.
            var store = Calbelia.Harmony.Web.Library.Models.Device.StoreFactory<Calbelia.Harmony.Web.Library.Models.Device.CommandStore>.GetStore(device.Id, page.State);
            MockProgram.Pump(() => page.Commands != null);

            // the page lists commands by their transport, which the mock platform's commands do
            // not carry: the taught command is picked from the device's commands the page read
            page.SelectedCommand = store.GetCommands().Single(c => c.Name == "Lights");
            // Turning off teach-again and turning on remove makes Next delete the command, which
            // navigates with "deletenext".
            page.IsTeachAgain = false;
            page.IsRemove = true;
            page.NextButton_Click();
            MockProgram.Pump(() => navigated != null);

            Assert.Equal("deletenext", navigated);
            // The platform must hold no taught commands for the device afterwards.
            Assert.Empty(platform.TaughtCommandsOf(deviceId));
        }

        [Fact]
        public void AHomeControlButtonTakesThePickedSceneOrDeviceAndACancelledPickKeepsItsScene()
        {
            var locator = Customize(() => GlobalState.Account.Devices.First());
            var page = Show<HCButtonMapViewModel>(locator, c => { });
            // The home-control buttons load asynchronously, so a button is added only after the
            // list exists.
            MockProgram.Pump(() => page.UIHCButtons != null);
            var button = new HardRemoteButton { ButtonKey = "HomeControl1" };
            page.UIHCButtons.Add(button);
            // Each scene's Udn is the value expected to become the program id of a button mapped
            // to that scene.
            page.HCScenes = new ObservableCollection<Device> { new Device { Name = "Movie", Udn = "scene-movie" }, new Device { Name = "Dinner", Udn = "scene-dinner" } };
            var view = new HCButtonMapView { ViewModel = page };
            // Calls one of the view's private event handlers by name, passing the given sender and
            // null args.
            System.Action<string, object> raise = (handler, sender) => typeof(HCButtonMapView).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new[] { sender, null });

            page.SelectedButton = button;
            // With the button selected, picking Dinner and confirming maps the button to a program
            // action holding "scene-dinner".
            page.HCScenes[1].IsSelected = true;
            raise("SceneSelected", null);
            Assert.Equal("scene-dinner", ((ButtonProgramAction)page.UIHCButtons.Single().ButtonAction).ProgramId);

            // The selection is moved to Movie and then cancelled. It snaps back to Dinner, and the
            // button keeps its scene.
            page.HCScenes[1].IsSelected = false;
            page.HCScenes[0].IsSelected = true;
            raise("SceneSelectCancelled", null);
            Assert.Equal(new[] { false, true }, page.HCScenes.Select(d => d.IsSelected));
            Assert.Equal("scene-dinner", ((ButtonProgramAction)button.ButtonAction).ProgramId);

            var lamp = new Device { Name = "Lamp", Udn = "lamp-1" };
            // The combo box's DataContext is the button, so the handler maps the button whose
            // combo box closed. The lamp's Udn "lamp-1" becomes the action's DeviceId.
            var deviceSelection = new System.Windows.Controls.ComboBox { DataContext = button, ItemsSource = new[] { lamp } };
            deviceSelection.SelectedItem = lamp;
            raise("ComboBox_DropDownClosed", deviceSelection);
            Assert.Equal("lamp-1", ((ButtonHomeControlAction)button.ButtonAction).DeviceId);
        }
    }
}
