/*
 * Runs the program's stores and managers directly against the mock platform, with no screen shown.
 * Every test signs in through MockProgram, takes a store or manager from the returned locator,
 * starts an asynchronous call whose callback sets a local, and pumps (or waits) until that local
 * is set before asserting. Calls made in a row each wait for the previous callback, so a save is
 * read back only after it has answered. GlobalState is filled by the sign-in and by the tests
 * themselves, and is shared by every test in the process.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState and the service locator are one per process, so these run one at a time.
    [Collection("GlobalState")]
    public class MockPlatformTests
    {
        [Fact]
        public void ANewActivityIsSetUpWithThePlatformsRolesForItsType()
        {
            // The locator returned by the sign-in supplies the store under test.
            var store = MockProgram.SignIn().Get<ActivityStore>();
            GlobalState.Product = new Product();
            // the start's discovery on the mock platform lists no services
            Data.HarmonyPlatform.Discovery.HarmonyPlatformServices.Instance.LoadServices(null);
            // what the available activities cache keeps from the platform's recommendation
            GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", new ObservableCollection<RecommendedActivity> { new RecommendedActivity { Type = ActivityType.WatchTV, SuggestedDisplay = "" } });
            bool ready = false;
            store.Initialize(ActivityType.WatchTV, () => ready = true);
            MockProgram.Pump(() => ready);

            // Checks that the callback ran, not only that the pump returned.
            Assert.True(ready);
            // no device chosen: the watch TV roles are missing, the picture first
            Assert.Equal(ActivityRole.DisplayPicture, store.GetFirstUnSatisfiedRole());
            // the account's TV and receiver fill every role of watching TV
            store.SelectedDevicesInActivity = GlobalState.Devices.Select(d => d.DeviceId).ToList();
            // None means no role is left unfilled.
            Assert.Equal(ActivityRole.None, store.GetFirstUnSatisfiedRole());
        }

        [Fact]
        public void AButtonMappedIsSavedAndReadBack()
        {
            var manager = MockProgram.SignIn().Get<IWebUserButtonMappingManager>();
            // Button maps are asked for the account's first device only, with an empty second
            // list.
            var device = new ObservableCollection<AbstractId> { GlobalState.Devices.First().Id };
            var none = new ObservableCollection<AbstractId>();
            ObservableCollection<AbstractButtonMap> maps = null;
            manager.GetButtonMapsAsync(device, none, 78, GlobalState.Account.Id, new SurfaceId { Value = 1L }, (m, d) => maps = m, null);
            MockProgram.Pump(() => maps != null);
            // The mock answers with exactly one map, a device map; its first button's command is
            // then changed so the read-back can tell the save happened.
            var map = Assert.IsType<DeviceButtonMap>(Assert.Single(maps));
            ((ButtonCommandAction)map.Buttons[0].ButtonAction).CommandName = "Mute";

            ResponseData saved = null;
            manager.SaveButtonMapsAsync(new ObservableCollection<AbstractButtonMap> { map }, d => saved = d);
            MockProgram.Pump(() => saved != null);
            Sequence sequence = null;
            // The sequence is saved under the id of the map just saved.
            manager.SaveSequenceAsync(GlobalState.Account.Id, map.ButtonMapId, new Sequence { Name = "Movie", Actions = new ObservableCollection<AbstractButtonAction>() }, (q, d) => sequence = q, null);
            MockProgram.Pump(() => sequence != null);
            // Cleared so the pump waits for the second read instead of returning on the first
            // read's result.
            maps = null;
            manager.GetButtonMapsAsync(device, none, 78, GlobalState.Account.Id, new SurfaceId { Value = 1L }, (m, d) => maps = m, null);
            MockProgram.Pump(() => maps != null);

            Assert.Null(saved.Error);
            var read = Assert.Single(maps);
            // The read-back keeps the map's id, the changed command and the one sequence, so both
            // saves reached the mock.
            Assert.Equal(map.ButtonMapId.Value, read.ButtonMapId.Value);
            Assert.Equal("Mute", ((ButtonCommandAction)read.Buttons[0].ButtonAction).CommandName);
            Assert.Equal("Movie", Assert.Single(read.Sequences).Name);
        }

        [Fact]
        public void ASaveMakesASyncRequiredUntilTheSyncIsRegistered()
        {
            var locator = MockProgram.SignIn();
            var compile = locator.Get<IWebCompileManager>();
            var remote = GlobalState.Account.Remotes.First().Id;
            // Wraps the asynchronous check as a plain call: null means not answered yet, and the
            // pump runs until the mock answers.
            System.Func<bool?> syncRequired = () =>
            {
                bool? required = null;
                compile.IsRemoteSyncRequiredAsync(remote, (r, d) => required = r.IsRemoteSyncRequired, null);
                MockProgram.Pump(() => required != null);
                return required;
            };
            ResponseData done = null;
            // A registered sync first, so the check starts from false whatever state the mock
            // account had.
            locator.Get<IWebUserAccountDirector>().RegisterSuccessfulSyncAsync(GlobalState.Account.Id.Value.ToString(), remote.Value.ToString(), (d, t) => done = d, null);
            MockProgram.Pump(() => done != null);
            Assert.False(syncRequired());

            // Reset so the pump waits for the save's own callback, not the sync's.
            done = null;
            // The account's activities are saved unchanged, and that alone is expected to make a
            // sync required.
            locator.Get<ActivityStore>().SaveActivities(GlobalState.Account.Activities, d => done = d);
            MockProgram.Pump(() => done != null);
            Assert.True(syncRequired());
        }

        [Fact]
        public void ACommandTaughtIsSavedToTheDeviceAndListedAfter()
        {
            var store = MockProgram.SignIn().Get<CommandStore>();
            var device = GlobalState.Devices.First().Id;
            bool loaded = false;
            // The store is loaded before the command is added, so the addition joins the device's
            // existing commands.
            store.LoadStore(device, () => loaded = true);
            MockProgram.Pump(() => loaded);
            store.AddLearnedCommands(new LearnedCommand { Name = "Netflix", RawIr = "0000 006D 0022", KeyCode = new KeyCode { Code = "K1" }, Status = LearnedCommandStatus.InProgress });
            ResponseData saved = null;
            store.Save(d => saved = d);
            MockProgram.Pump(() => saved != null);
            loaded = false;
            // Reloaded, so the assertion below checks the store after the save rather than only
            // the command added in memory.
            store.RefreshStore(device, () => loaded = true);
            MockProgram.Pump(() => loaded);

            Assert.Null(saved.Error);
            Assert.Contains(store.GetCommands(), c => c.Name == "Netflix");
        }

        /// <summary>A device read while the device list's FAQs are read: each device, the one read and the
        /// list's, gets its own FAQ, and the read answers with its own device.</summary>
        [Fact]
        public void ADeviceReadWhileTheDeviceListsFaqsAreReadGetsItsOwnDeviceAndFaq()
        {
            var manager = MockProgram.SignIn().Get<IWebDeviceManager>();
            // the start's discovery on the mock platform lists no services
            Data.HarmonyPlatform.Discovery.HarmonyPlatformServices.Instance.LoadServices(null);
            // as in the plug-in, the FAQ downloads end on the dispatcher
            var runner = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            // Each page in this folder is named by a device model and holds that model's FAQ text.
            string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "KdL-45DC23.html"), "KdL FAQ");
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "LCD46D64P5.html"), "LCD FAQ");
            // The document URL template points at the folder as a file URI, so the FAQ downloads
            // read the pages written above.
            GlobalState.SetValue("/martiniWeb/DocumentServiceUrl", new System.Uri(folder + "/").AbsoluteUri + "{1}.html?m={0}&p={2}");
            try
            {
                ObservableCollection<Device> devices = null;
                Device device = null;
                // The list asks for 120 then 110, and the single read of 110 starts before the
                // list has answered.
                manager.GetDevicesAsync(new ObservableCollection<DeviceId> { new DeviceId { Value = 120L }, new DeviceId { Value = 110L } }, (d, r, e) => devices = d, null);
                manager.GetDeviceAsync(new DeviceId { Value = 110L }, (d, r) => device = d, null);
                MockProgram.WaitUntil(() => devices != null && device != null);

                // In the list's order: device 120's FAQ first, then device 110's.
                Assert.Equal(new[] { "KdL FAQ", "LCD FAQ" }, devices.Select(d => d.FaqContent));
                // The single read answers with its own Device object, not one of the list's.
                Assert.DoesNotContain(device, devices);
                // The single read gets device 110 with that model's FAQ, not another device's.
                Assert.Equal((110L, "LCD FAQ"), ((long)device.Id.Value, device.FaqContent));
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(runner);
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AModelIsFoundInTheMockCatalogue()
        {
            var manager = MockProgram.SignIn().Get<IWebDeviceManager>();
            GlobalDevicesSearchResult found = null;
            // The query's make and model differ in case from the catalogue's "KdL-45DC23", which
            // the match below must still return.
            manager.SearchGlobalDevicesAsync("sony", "KDL-45DC23", DeviceType.Television, GlobalDeviceSearchType.Auto, 1, (r, e, d) => found = r);
            MockProgram.Pump(() => found != null);

            Assert.Equal(GlobalDevicesSearchStatus.Success, found.Status);
            Assert.Equal("KdL-45DC23", Assert.Single(found.Matches).DeviceModel);
        }
    }
}
