using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls;
using Xunit;
using Feature = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Devices added on a product without the SecondaryDevice capability (the mock's Pat.Rivers, a Harmony 300),
    /// and by scartuser in the UK: the Device tab's add, a model the catalogue lacks told its type and how it switches its inputs, or a catalogue
    /// match of several code sets; the device read back from the mock platform.</summary>
    [Collection("Start")]
    public class PrivateDeviceAddScreenTests
    {
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        static Feature.InputFeature SavedInput(string name)
            => Platform.UserFeatures[Convert.ToInt64(Platform.SignedInAccount.Devices.Single(d => d.Name == name).Id.Value)].OfType<Feature.InputFeature>().Single();

        /// <summary>Signed in as Pat.Rivers (or that user, the page's init parameters given), the Device tab's add, "Acme"
        /// and the model searched.</summary>
        static Screen Searched(string model, string user = "Pat.Rivers@mail.example", params string[] page)
        {
            var screen = Screen.SignedInOnTheDashboard(user, page);
            screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Device");
            screen.Click("AddDeviceLink", screen.View("DevicesControl"));
            Search(screen, model);
            return screen;
        }

        static void Search(Screen screen, string model)
        {
            screen.View("ModelSearchView");
            screen.Wait(0.5);
            screen.Type("AutoCompleteManufacturer", "Acme");
            screen.Type("ModelTextBox", model);
            screen.Click("ButtonAdd");
        }

        /// <summary>A model the catalogue lacks, a display: its input method page.</summary>
        static Screen InputMethodOf(string model, string user = "Pat.Rivers@mail.example")
        {
            var screen = Searched(model, user);
            screen.Click("OkButton", screen.View("PrivateDeviceConfirmationUserControl"));
            screen.View("DeviceMetaDataView");
            screen.Wait(0.5);
            screen.Pick("DeviceTypeList", resolver => resolver.GetType().Name == "DisplayResolver");
            screen.Click("NextButton");
            screen.View("AddPrivateDeviceInputView");
            screen.Wait(0.5);
            return screen;
        }

        static void Pick(Screen screen, string list, string tag, DependencyObject within = null)
            => screen.Pick(list, item => (string)((FrameworkElement)item).Tag == tag, within);

        [Fact]
        public void APrivateTvWithAButtonForEachInputIsStoredWithTheWrapUpsFinishNotListedHereRefused()
        {
            using (var screen = InputMethodOf("TV-300"))
            {
                Pick(screen, "radioButtonListControlForAudioDevice", "NotListedHere");
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                Pick(screen, "radioButtonListControlForAudioDevice", "Discrete");
                screen.Click("NextButton");
                screen.Click("FinishButton", screen.View("AddPrivateDeviceWrapupView"));
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.True(screen.Until(() => Platform.SignedInAccount.Devices.Any(d => d.Name == "Acme TV-300")));
                Assert.Equal(Feature.InputType.Discrete, SavedInput("Acme TV-300").InputType);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>On the input method page: switched on an on-screen menu of the kind picked, each shown command
        /// taught on the plugged remote, the inputs typed in as missing ones, Next, the power and reset page's answer and
        /// its Next.</summary>
        static void OnAMenuWithInputs(Screen screen, string kind, string[] panels, params string[] inputs)
        {
            Pick(screen, "radioButtonListControlForAudioDevice", "OnScreenMenu");
            screen.Click("NextButton");
            var selection = screen.View("InputSelectionView");
            Pick(screen, "radioButtonListControl", kind, selection);
            screen.Click("NextButton", selection);
            var menu = screen.View("ConfirmCommandsInputMenuView");
            screen.Wait(1);
            Assert.False(screen.Named<Button>("NextButton", menu).IsEnabled);
            screen.OnTheMockRemote("Connected");
            foreach (string panel in panels)
            {
                screen.Click(panel + "Button", menu);
                screen.View("TeachIrSingleCommandView", 30);
                Assert.True(screen.Until(() => { ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().IRRecieved("0000 006D 0022"); return screen.Shows("AddInputSuccessView"); }));
                screen.Click("FinishButton");
                menu = screen.View("ConfirmCommandsInputMenuView", 30);
            }
            Assert.True(screen.Until(() => screen.Named<Button>("NextButton", menu).IsEnabled));
            screen.Click("NextButton", menu);
            var collect = screen.View("CollectInputsView", 30);
            foreach (string input in inputs)
            {
                screen.Click("InputMissingButton", collect);
                screen.Type("MissingInputField", input, collect);
                screen.Click("MissingInputOkButton", collect);
            }
            screen.Click("NextButton", collect);
            var power = screen.View("PowerAndResetView", 30);
            Pick(screen, "ReturnSameInputList", "false", power);
            screen.Click("NextButton", power);
        }

        /// <summary>A model the catalogue lacks, switched on an on-screen menu of the kind picked: its input menu page,
        /// each shown command taught on the plugged remote, its input typed in; the TV as the mock stores it.</summary>
        static Feature.InputFeature OnAMenu(string model, string kind, params string[] panels)
        {
            using (var screen = InputMethodOf(model))
            {
                OnAMenuWithInputs(screen, kind, panels, "HDMI 1");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.Empty(screen.Errors);
            }
            var input = SavedInput("Acme " + model);
            Assert.Equal("HDMI 1", input.Inputs.Single().InputName);
            return input;
        }

        [Fact]
        public void APrivateTvWhoseInputsArePickedOnAMenuIsStoredAsMenuDiscreteWithItsTaughtShowMenuCommand()
        {
            var input = OnAMenu("TV-302", "Discrete", "showInputMenu");
            Assert.Equal(Feature.InputType.MenuDiscrete, input.InputType);
            Assert.Single(input.StartActions);
        }

        [Fact]
        public void APrivateTvToggledThroughAMenuIsStoredAsMenuToggleWithItsShowMenuAndNextInputCommands()
        {
            var input = OnAMenu("TV-303", "UniDirectionalToggle", "showInputMenu", "moveDownInput");
            Assert.Equal(Feature.InputType.MenuToggle, input.InputType);
            Assert.Equal(new[] { "ShowInputMenu", "NextInput" }, input.StartActions.Concat(input.NextActions).Cast<Feature.IRPressAction>().Select(a => a.IRCommandName));
        }

        /// <summary>scartuser is in the UK: a new TV's inputs are followed by the SCART question, whose answer is saved
        /// with the TV.</summary>
        [Theory]
        [InlineData("YES", true)]
        [InlineData("NO", false)]
        public void ANewPrivateTvsScartAnswerInTheUkIsSavedWithIt(string answer, bool scart)
        {
            using (var screen = InputMethodOf("TV-500", "scartuser"))
            {
                OnAMenuWithInputs(screen, "Discrete", new[] { "showInputMenu" }, "HDMI 1", "SCART 1");
                var question = screen.View("CollectScartCableInputView", 30);
                screen.Wait(1);
                Pick(screen, "radioButtonListControl", answer, question);
                screen.Click("NextButton", question);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.Equal(scart, Platform.SignedInAccount.Devices.Single(d => d.Name == "Acme TV-500").IsScartCableSupported);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AMatchOfSeveralCodeSetsConfirmedIsStoredWithItsInformationPagesFinish()
        {
            // the newer route: a product with the multiple code set-up, and the page's multi-code flow
            using (var screen = Searched("MC-5001", "multicodeuser", "multiCodeAddDeviceFlow=true"))
            {
                screen.Click("YesButton", screen.Named<FrameworkElement>("MultiCodeDeviceConfirmationPopupControl"));
                var page = screen.View("MulticodeInformationView");
                Assert.True(screen.Until(() => screen.Text("InfoTextBlock", page) == "AddDeviceInformationText"));
                Assert.Equal(Visibility.Visible, screen.Named<Button>("CancelButton", page).Visibility);
                screen.Click("NextButton", page);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.True(screen.Until(() => Platform.SignedInAccount.Devices.Any(d => d.Model == "MC-5001")));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AMatchOfSeveralCodeSetsOnTheOlderRouteAsksWhetherTheModelIsTheRemotesBackToTheSearchOrOnToItsLanguageWhoseLearnedCommandAddsItWithThatCodeSet()
        {
            using (var screen = Searched("MC-5001"))
            {
                screen.OnTheMockRemote("Connected");
                screen.Click("YesButton", screen.Named<FrameworkElement>("MultiCodeDeviceConfirmationPopupControl"));
                var page = screen.View("RemoteHandyView");
                Assert.False(screen.Named<Button>("NextButton", page).IsEnabled);
                screen.Click("PreviousButton", page);
                Assert.True(screen.Until(() => screen.Shows("ModelSearchView") && !screen.Shows("RemoteHandyView")));
                Search(screen, "MC-5001");
                screen.Click("YesButton", screen.Named<FrameworkElement>("MultiCodeDeviceConfirmationPopupControl"));
                page = screen.View("RemoteHandyView");
                screen.Click("RadioButtonYes", page);
                screen.Click("NextButton", page);
                screen.View("MultiCodeDeviceLanguageView", 30);
                Assert.DoesNotContain(Platform.SignedInAccount.Devices, d => d.Model == "MC-5001");
                // the command the page asks (only the model's first code set has it) learned from the TV's remote
                var learn = (LearnIrUserControl)screen.View("LearnIrUserControl");
                Assert.True(screen.Until(() => learn.ViewModel.SelectedLanguageCommand?.LanguageCommand.Name == "PowerToggle"));
                screen.OnTheMockRemote("Learn IR");
                // the device added page
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.Equal(5002, Convert.ToInt64(Platform.SignedInAccount.Devices.Single(d => d.Model == "MC-5001").GlobalLanguageVersionId.Value));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
