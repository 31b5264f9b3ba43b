/*
 * Tests of the add-device task's pages, run against the mock platform. Most tests sign in through
 * MockProgram, set the global state or page fields a page reads, and call the page's handlers as
 * its view would. They then pump pending work until a callback, event or navigation reports, and
 * check the account, the global state or the reported outcome string. RenamePage, Type, Search and
 * ProgramState build the state each page is given. The resolver test needs no sign-in, and the
 * channel-tuning test feeds the page its features reply through a private method.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Ninject.Core;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState and the service locator are one per process, so these run one at a time.
    [Collection("GlobalState")]
    public class AddDeviceTests
    {
        /// <summary>The rename page as the task opens it: the device's store handed on in the
        /// interaction state, the account's devices to check the name against.</summary>
        static RenameDeviceNameViewModel RenamePage(ServiceLocator locator, Device device)
        {
            // The store comes from the locator and carries the device before it is placed in the
            // interaction state, so the page finds the device already set when it reads
            // "temp/deviceStore".
            var store = locator.Get<DeviceStore>();
            store.Device = device;
            var state = new StateList();
            state.Interaction.SetState("temp/deviceStore", store);
            var page = locator.Get<RenameDeviceNameViewModel>();
            page.State = state;
            // This is the list typed names are compared against, so the refusal test depends on it
            // holding every other device of the account.
            page.ExistingDevices = GlobalState.Account.Devices;
            page.SelectedDevice = device;
            return page;
        }

        /// <summary>
        /// Simulates typing by calling the text-changed handler with a new TextBox holding the name
        /// and no event args. It returns whether Next is enabled, which is how these tests read
        /// whether a name was accepted.
        /// </summary>
        static bool Type(RenameDeviceNameViewModel page, string name)
        {
            page.DeviceNameTextBox_TextChanged(new TextBox { Text = name }, null);
            return page.IsNextButtonEnabled;
        }

        [Fact]
        public void RenamingADeviceSavesTheNewNameToTheAccount()
        {
            var locator = MockProgram.SignIn();
            var device = GlobalState.Account.Devices.First();
            var page = RenamePage(locator, device);
            ResponseData saved = null;
            // The save reports through this callback, so saved stays null until the platform
            // answers.
            page.callback = r => saved = r;

            // The name is typed with spaces around it, and the last assertion expects "Den
            // Receiver", so the saved name is trimmed.
            Assert.True(Type(page, "  Den Receiver "));
            page.HandleNextButtonClick();
            MockProgram.Pump(() => saved != null);

            Assert.NotNull(saved);
            Assert.Null(saved.Error);
            // The device is looked up again by Id in the account, so the check sees the account's
            // record rather than the local reference.
            Assert.Equal("Den Receiver", GlobalState.Account.Devices.First(d => d.Id.Equals(device.Id)).Name);
        }

        [Fact]
        public void ARenameToAnotherDevicesOrAnActivitysNameOrAnEmptyOrForbiddenNameIsRefused()
        {
            MockProgram.SignIn();
            var devices = GlobalState.Account.Devices;
            // At least two devices are needed so that one has another device's name to clash with.
            Assert.True(devices.Count > 1);
            var page = RenamePage(ServiceLocator.GetInstance(), devices[0]);

            // Another device's name in upper case is still refused, so the comparison ignores
            // case.
            Assert.False(Type(page, devices[1].Name.ToUpper()));
            // The device's own current name does not count as a clash.
            Assert.True(Type(page, devices[0].Name));
            Assert.False(Type(page, "   "));
            Assert.True(Type(page, "Kitchen TV"));
            // "Kitchen TV" passes but "Kitchen_TV" does not, so the underscore alone makes the
            // name forbidden.
            Assert.False(Type(page, "Kitchen_TV"));
            // The activity-name check runs only when the account has at least one activity.
            if (GlobalState.Account.Activities.Count > 0)
            {
                // A valid name is entered first, so the refusal that follows can only come from
                // the activity's name.
                Assert.True(Type(page, "Kitchen TV"));
                Assert.False(Type(page, GlobalState.Account.Activities[0].Name));
            }
        }

        [Fact]
        public void TheDvdResolverOffersRadioOnlyWithDvdOrVideoAndResolvesTheType()
        {
            var resolver = new DvdVcrResolver();
            // Single also checks that exactly one item carries each criterion.
            var radio = resolver.Items.Single(i => i.Criterion == DvdVcrResolver.PlaysRadio);
            var dvd = resolver.Items.Single(i => i.Criterion == DvdVcrResolver.PlaysDvd);
            // Radio cannot be picked until DVD is picked.
            Assert.False(radio.IsEnabled);

            dvd.IsSelected = true;
            Assert.True(radio.IsEnabled);
            // DVD alone resolves to DVD, and adding radio turns the result into DvdReceiver.
            Assert.Equal(DeviceType.DVD, resolver.ResolvedValue);
            radio.IsSelected = true;
            Assert.Equal(DeviceType.DvdReceiver, resolver.ResolvedValue);

            // Clearing DVD both disables radio and clears its selection, so no stale radio choice
            // is left behind.
            dvd.IsSelected = false;
            Assert.False(radio.IsEnabled);
            Assert.False(radio.IsSelected);
        }

        [Fact]
        public void TheHomeControlPageOffersTheVendorsNotYetSetUpAndWaitsForAChoice()
        {
            var locator = MockProgram.SignIn();
            GlobalState.Product = new Product();
            var page = locator.Get<HomeControlAddViewModel>();
            page.State = new StateList();
            string navigated = null;
            // Condition is the page's outcome. navigated stays null unless the page asks to
            // navigate.
            page.NavigateRequested += (s, e) => navigated = e.Condition;
            // The vendor list is checked only after the page has been activated through a View.
            new View { ViewModel = page }.Activate(true);

            var names = page.HCDevices.Select(d => d.Name).ToList();
            Assert.Contains("SmartThings", names);
            Assert.Contains("Nest", names);
            // Nest is expected to be preselected exactly when no home-automation device with the
            // NestSLP icon is already present.
            Assert.All(page.HCDevices.Where(d => d.Name == "Nest"), d => Assert.Equal(
                !GlobalState.HomeAutomationDevices.Any(h => h.Icon == Icon.NestSLP), d.IsSelected));

            // With no vendor chosen, pressing Add must not navigate, so navigated is still null
            // after pending work is pumped.
            page.HCSelectedDevice = null;
            page.AddButtonClicked(null, null);
            MockProgram.Pump(() => navigated != null);
            Assert.Null(navigated);
        }

        /// <summary>The model search as the add-device page starts it: the program's global state,
        /// the manufacturer and model typed, Next pressed; returns the outcome it reports.</summary>
        static string Search(ModelSearchUserControlModel search, string manufacturer, string model)
        {
            // outcome is set only by OperationComplete. A null return therefore means the page
            // reported nothing, which the empty-entry and full-account tests rely on.
            string outcome = null;
            search.OperationComplete += (s, e) => outcome = e.Value;
            search.SelectedManufacturer = manufacturer;
            search.SelectedDeviceModel = model;
            search.Next();
            MockProgram.Pump(() => outcome != null);
            return outcome;
        }

        /// <summary>
        /// Gives a page a StateList whose global slot is the program's own GlobalState.State, so
        /// values the page stores there are the ones the tests read back through GlobalState.
        /// </summary>
        static StateList ProgramState()
        {
            var state = new StateList();
            state[StateType.GlobalState] = GlobalState.State;
            return state;
        }

        [Fact]
        public void SearchingTheCatalogueAndPickingASuggestionSavesTheDeviceToTheAccount()
        {
            var locator = MockProgram.SignIn();
            // A limit of 15 leaves room for another device, whereas the full-account test sets it
            // to 0.
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15 };
            var search = locator.Get<ModelSearchUserControlModel>();
            search.State = ProgramState();
            // A partial model number gives close matches rather than an exact one.
            Assert.Equal("CloseMatchesFound", Search(search, "Sony", "KLV542"));

            // This page is given only the program state, so the matches it lists come from the
            // shared global state and not from the search page itself.
            var typo = locator.Get<ModelTypoUserControlModel>();
            typo.State = ProgramState();
            Assert.Contains(typo.Matches, d => d.ModelNumber == "KLV542SG3");
            typo.SelectedDevice = typo.Matches.First(d => d.ModelNumber == "KLV542SG3");
            // Before VerifyDevice runs, the first remote is made the active one and the document
            // service URL is set with three placeholders.
            GlobalState.Account.Remotes[0].IsActiveRemote = true;
            GlobalState.SetValue("/martiniWeb/DocumentServiceUrl", "http://127.0.0.1/faq?m={0}&n={1}&p={2}");
            // The count is taken beforehand so the test can expect exactly one more device
            // afterwards.
            int before = GlobalState.Account.Devices.Count;
            bool added = false;
            typo.SuggestedDeviceAdded += (s, e) => added = true;
            typo.VerifyDevice();
            // The device is read back with its FAQ, asked for over the network (no server here).
            for (int i = 0; i < 500 && !added; i++)
            {
                // At most 500 rounds with a 10 ms sleep each, so the test waits about 5 seconds at
                // minimum before asserting.
                Dispatcher.Main.RunPending();
                System.Threading.Thread.Sleep(10);
            }

            Assert.True(added);
            Assert.Equal(before + 1, GlobalState.Account.Devices.Count);
            // The new device is expected at the end of the account's list.
            var device = GlobalState.Account.Devices.Last();
            Assert.Equal("Sony", device.Manufacturer);
            Assert.Equal("KLV542SG3", device.ModelNumber);
        }

        [Fact]
        public void AnExactMatchIsReadiedForAddingAndAnUnknownModelGoesToThePrivateDevicePath()
        {
            var locator = MockProgram.SignIn();
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15 };
            var search = locator.Get<ModelSearchUserControlModel>();
            search.State = ProgramState();
            // The lower-case entry still matches exactly, and the stored model number keeps the
            // catalogue's upper case.
            Assert.Equal("ExactMatchFound", Search(search, "sony", "klv542sg2"));
            // An exact match leaves the device at "/temp/addDevice" and the operation at
            // "/temp/addDeviceOperation". The cast below fails if the operation is of another
            // kind.
            var device = GlobalState.GetValue<Device>("/temp/addDevice");
            Assert.Equal("KLV542SG2", device.ModelNumber);
            Assert.Equal(DeviceType.Television, device.DeviceType);
            var operation = (AddDeviceBySearchResultOperation)GlobalState.GetValue<AddDeviceOperation>("/temp/addDeviceOperation");
            Assert.Equal("KLV542SG2", operation.Match.DeviceModel);

            // A fresh page is used so the handlers from the first search do not also receive the
            // second outcome.
            search = locator.Get<ModelSearchUserControlModel>();
            search.State = ProgramState();
            Assert.Equal("MatchNotFound", Search(search, "Nobody", "ZZ9"));
            // An unknown model is named by joining the manufacturer and model with a space:
            // "Nobody" and "ZZ9" give "Nobody ZZ9".
            Assert.Equal("Nobody ZZ9", GlobalState.GetValue<Device>("/temp/addDevice").Name);
        }

        [Fact]
        public void AnEmptyEntryIsNotSearchedAndCancelTellsWhetherAnythingWasTyped()
        {
            var locator = MockProgram.SignIn();
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15 };
            var search = locator.Get<ModelSearchUserControlModel>();
            search.State = ProgramState();
            // A model made only of spaces triggers no outcome at all.
            Assert.Null(Search(search, "Sony", "  "));

            string outcome = null;
            // Cancel reports at once, with no pumping. The fields still hold "Sony" and spaces,
            // which counts as typed input.
            search.OperationComplete += (s, e) => outcome = e.Value;
            search.Cancel();
            Assert.Equal("CancelWithInputData", outcome);
            // Once both fields are empty, Cancel reports that nothing was typed.
            search.SelectedManufacturer = "";
            search.SelectedDeviceModel = "";
            search.Cancel();
            Assert.Equal("CancelWithNoInputData", outcome);
        }

        [Fact]
        public void AFullAccountGetsTheDeviceLimitAlertInsteadOfASearch()
        {
            var locator = MockProgram.SignIn();
            // A limit of 0 means the account is already full, so Next opens the alert and reports
            // no outcome.
            GlobalState.Product = new Product { MaxDevicesPerAccount = 0 };
            var search = locator.Get<ModelSearchUserControlModel>();
            search.State = ProgramState();
            Assert.Null(Search(search, "Sony", "KLV542SG2"));
            Assert.True(search.IsMaxDeviceLimitReachedAlertPopupOpen);
        }

        [Fact]
        public void ChannelTuningOfADeviceWhoseFeaturesReplyHasNoEntryOffersNumberOnlyAndSavesTheNewFeature()
        {
            var locator = MockProgram.SignIn();
            var device = GlobalState.Account.Devices.First();
            var page = locator.Get<ChannelTunningSettingsViewModel>();
            // The device is set directly, so the page works on the account's first device.
            page.Device = device;

            // the features' reply, no entry for the device in it
            typeof(ChannelTunningSettingsViewModel).GetMethod("GetUserFeaturesCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { new Dictionary<DeviceId, ObservableCollection<DeviceFeature>>(), new ResponseData(false, null, null) });
            // The private reply handler is called with an empty dictionary, so the device has no
            // entry. The page is then expected to offer number-only tuning.
            Assert.True(page.NumberOnlyOption);

            page.HandleSaveClick();
            // The condition never holds, so the pump cannot stop early because of it.
            MockProgram.Pump(() => false);
            // The save is checked in the mock platform's data, which must now hold a
            // ChannelTuningFeature for the device.
            Assert.Contains(locator.Get<MockDataModel>().UserFeatures[device.DeviceId], f => f is Data.HarmonyPlatform.UserFeatureManager.ChannelTuningFeature);
        }
    }
}
