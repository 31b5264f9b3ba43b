/*
 * Tests for three activity set-up view models: the button-mapping command list, the input selector
 * and the zone selector. The command list gets its commands from a
 * LanguageCommandsRetrievedMessage sent through Messenger.Publish, or from AllDevicesCommands, and
 * filters them according to GlobalState.Product. A product with the HasMuxer capability leaves
 * keyboard letters, numbers and symbols out of the list. The zone tests sign in through
 * MockProgram and initialize a ListenToMusic ActivityStore, pumping until its callback runs. They
 * then hand the store to AddActivityZoneSelectorUserControlModel through a StateList under
 * "temp/activityStore".
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState is one per process, so these run one at a time with the other tests that set it.
    [Collection("GlobalState")]
    public class ActivityTests
    {
        /// <summary>
        /// Builds a command for the device with the given id value; learned sets IsLearned, which
        /// is false by default.
        /// </summary>
        static LanguageCommand Command(string name, long device, bool learned = false)
        {
            return new LanguageCommand { Name = name, DeviceId = new DeviceId { Value = device }, IsLearned = learned };
        }

        [Fact]
        public void MapAButtonTheDevicesCommandsComeToTheListWithoutTheLibraryCopyOfALearnedOne()
        {
            // A product with no capabilities, so no function group is filtered out.
            GlobalState.Product = new Product();
            var model = new ButtonCommandsUserControlModel();
            int populated = 0;
            // Counts ListBoxPopulatedEvent raises; the test only asks that the event came at least
            // once.
            model.ListBoxPopulatedEvent += (s, e) => populated++;
            var tv = new Device { Id = new DeviceId { Value = 7L }, Name = "TV" };
            // Two "Mute" commands for device 7, the second learned; the list should keep one Mute,
            // in first place, and it should be the learned one.
            var commands = new ObservableCollection<LanguageCommand> { Command("Mute", 7), Command("Mute", 7, learned: true), Command("Guide", 7) };

            // The model gets the list only through this message, which names the device as well.
            Messenger.Publish(new LanguageCommandsRetrievedMessage(commands, tv));

            Assert.Same(tv, model.SelectedDevice);
            // Three commands in, two out: the library copy of Mute is dropped, so ["Mute",
            // "Guide"] remains.
            Assert.Equal(new[] { "Mute", "Guide" }, model.Commands.Select(c => c.Name));
            Assert.True(model.Commands.Single(c => c.Name == "Mute").IsLearned);
            Assert.True(populated > 0);
        }

        [Fact]
        public void MappingACommandTellsTheCommandList()
        {
            GlobalState.Product = new Product();
            var model = new ButtonCommandsUserControlModel();
            model.ListBoxPopulatedEvent += (s, e) => { };
            var mute = Command("Mute", 8);
            Messenger.Publish(new LanguageCommandsRetrievedMessage(new ObservableCollection<LanguageCommand> { mute }, new Device { Id = new DeviceId { Value = 8L } }));
            object changed = null;
            // Attached after the publish, so it only sees the IsMapped change below; the sender is
            // expected to be the command itself.
            model.LanguageCommandMappingChanged += (s, e) => changed = s;

            mute.IsMapped = true;

            Assert.Same(mute, changed);
        }

        [Fact]
        public void NoCommandsLeavesTheListAsItWas()
        {
            GlobalState.Product = new Product();
            var model = new ButtonCommandsUserControlModel();
            model.ListBoxPopulatedEvent += (s, e) => { };
            // A null command list leaves SelectedDevice null even though the message names a
            // device, and Commands stays as empty as a new model's.
            Messenger.Publish(new LanguageCommandsRetrievedMessage(null, new Device { Id = new DeviceId { Value = 9L } }));
            Assert.Null(model.SelectedDevice);
            Assert.Empty(model.Commands);
        }

        [Fact]
        public void OnAnActivityRemoteTheKeyboardLettersNumbersAndSymbolsAreLeftOutOfTheList()
        {
            GlobalState.Product = new Product { SupportedCapabilities = new ObservableCollection<ProductCapability> { new ProductCapability { Name = "HasMuxer" } } };
            var model = new ButtonCommandsUserControlModel();
            model.ListBoxPopulatedEvent += (s, e) => { };
            var commands = new ObservableCollection<LanguageCommand> { Command("Mute", 10), Command("A", 10), Command("1", 10), Command("#", 10) };
            // Mute keeps no function group; the three others are each in a group that HasMuxer
            // leaves out.
            commands[1].FunctionGroupId = FunctionGroupType.KeyboardAlphabets;
            commands[2].FunctionGroupId = FunctionGroupType.Numeric;
            commands[3].FunctionGroupId = FunctionGroupType.KeyboardSymbols;

            Messenger.Publish(new LanguageCommandsRetrievedMessage(commands, new Device { Id = new DeviceId { Value = 10L } }));

            // Four commands in, one out: all three grouped commands are dropped.
            Assert.Equal(new[] { "Mute" }, model.Commands.Select(c => c.Name));
        }

        [Fact]
        public void OnAnActivityRemoteCommandsGivenForTheSelectedDeviceLeaveOutTheSameFunctionGroupsAsTheMessage()
        {
            GlobalState.Product = new Product { SupportedCapabilities = new ObservableCollection<ProductCapability> { new ProductCapability { Name = "HasMuxer" } } };
            var model = new ButtonCommandsUserControlModel();
            model.ListBoxPopulatedEvent += (s, e) => { };
            var commands = new ObservableCollection<LanguageCommand> { Command("Mute", 11), Command("1", 11) };
            commands[1].FunctionGroupId = FunctionGroupType.Numeric;
            // Here the list is set through AllDevicesCommands, keyed by device, rather than by a
            // message.
            model.SelectedDevice = new Device { Id = new DeviceId { Value = 11L } };

            // The key is a separate DeviceId with the same Value, 11, as the selected device's,
            // and the assertion expects it to be found, which means the match is by value.
            model.AllDevicesCommands = new Dictionary<DeviceId, ObservableCollection<LanguageCommand>> { { new DeviceId { Value = 11L }, commands } };

            Assert.Equal(new[] { "Mute" }, model.Commands.Select(c => c.Name));
        }

        [Fact]
        public void ChangingAnInputMovesOnOnlyOnceAnInputIsChosen()
        {
            var model = new SelectInputUserControlModel();
            var hdmi = new SelectableItem<InputWithOptionalChannel>(new InputWithOptionalChannel());
            var tuner = new SelectableItem<InputWithOptionalChannel>(new InputWithOptionalChannel());

            model.SelectedInput = null;
            // With no input chosen, Next stays disabled.
            Assert.Equal(GuidedFlowCommandState.Disabled, model.NextButtonState);

            model.SelectedInput = hdmi;
            // Choosing an input enables Next and marks that item selected.
            Assert.Equal(GuidedFlowCommandState.Enabled, model.NextButtonState);
            Assert.True(hdmi.IsSelected);

            // one input at a time: choosing another clears the first
            model.SelectedInput = tuner;
            Assert.False(hdmi.IsSelected);
            Assert.True(tuner.IsSelected);
        }

        [Fact]
        public void TheZoneSelectorOfAnActivityWithoutAMainZoneDeviceListsNoZones()
        {
            // Signs in on the mock program and takes its activity store.
            var store = MockProgram.SignIn().Get<ActivityStore>();
            // the types the activity set-up offers, none recommended here
            GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", new ObservableCollection<RecommendedActivity>());
            bool ready = false;
            store.Initialize(ActivityType.ListenToMusic, () => ready = true);
            // Initialize finishes through its callback, so Pump runs the program until ready is
            // true.
            MockProgram.Pump(() => ready);
            // the account's first device, no receiver's main zone
            store.SelectedDevicesInActivity = new List<long> { GlobalState.Account.Devices.First().DeviceId };
            var state = new StateList();
            // The zone selector reads the store from the task state under this key.
            state.Task.SetState("temp/activityStore", store);

            // State is set in the initializer, so the model builds its zones from the store
            // straight away.
            var model = new AddActivityZoneSelectorUserControlModel { State = state };

            Assert.Empty(model.AvailableZones);
            // With no zone to pick, Next stays disabled.
            Assert.Equal(GuidedFlowCommandState.Disabled, model.NextButtonState);
        }

        /// <summary>A ListenToMusic activity's store, signed in, with the account's last device made a receiver's main zone.</summary>
        static ActivityStore MusicStoreWithAReceiver(out Device receiver)
        {
            var store = MockProgram.SignIn().Get<ActivityStore>();
            GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", new ObservableCollection<RecommendedActivity>());
            bool ready = false;
            store.Initialize(ActivityType.ListenToMusic, () => ready = true);
            MockProgram.Pump(() => ready);
            // The account's last device is made the receiver by giving it the MainZone capability.
            receiver = GlobalState.Account.Devices.Last();
            receiver.DeviceCapabilitiesWithPriority.Add(new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.MainZone });
            return store;
        }

        [Fact]
        public void TheZoneSelectorListsNoZonesOnceTheReceiverIsTakenOutOfTheActivity()
        {
            // Every test that uses this helper starts from the receiver's main zone.
            var store = MusicStoreWithAReceiver(out Device receiver);
            store.SelectedDevicesInActivity = new List<long> { receiver.DeviceId };
            var state = new StateList();
            state.Task.SetState("temp/activityStore", store);
            var model = new AddActivityZoneSelectorUserControlModel { State = state };
            // With the receiver in the activity, its zone is listed.
            Assert.NotEmpty(model.AvailableZones);

            // back on the device selector the receiver is taken out, the first device picked instead
            store.SelectedDevicesInActivity = new List<long> { GlobalState.Account.Devices.First().DeviceId };
            // The same StateList is assigned again so the model reads the store's new device list.
            model.State = state;

            Assert.Empty(model.AvailableZones);
        }

        [Fact]
        public void TheZoneSelectorKeepsNextOffWhileTheActivitysRolesAreNotCovered()
        {
            var store = MusicStoreWithAReceiver(out Device receiver);
            store.SelectedDevicesInActivity = new List<long> { receiver.DeviceId };
            // the receiver's zone included, the activity's roles not all covered by it
            store.SelectedZonesInActivity = new List<long> { receiver.DeviceId };
            // This is a precondition for the test: the chosen devices leave the ListenToMusic
            // requirements unmet.
            Assert.False(store.DevicesMeetActivityRequirements());
            var state = new StateList();
            state.Task.SetState("temp/activityStore", store);

            var model = new AddActivityZoneSelectorUserControlModel { State = state };

            // The receiver's zone is listed and marked included, as set in
            // SelectedZonesInActivity.
            Assert.Contains(model.AvailableZones, zone => zone.DeviceId == receiver.DeviceId && zone.IsIncluded);
            Assert.Equal(GuidedFlowCommandState.Disabled, model.NextButtonState);
            // Next stays off, and the text saying why it is off is shown.
            Assert.True(model.ShowNextButtonConditionText);
        }
    }
}
