/*
 * Changes a TV's power method and inputs through its settings pages, on the mock platform.
 * Settings signs a user in, opens the TV's delays through DeviceSettingsScreenTests.Delays,
 * finishes them, and picks a settings option with DeviceSettingsScreenTests.SettingsOption; each
 * test then works through the pages that follow. Saved reads the one feature of a given type that
 * the mock model holds for the settings TV, so each assertion checks what was saved rather than
 * what the pages show. Yours and ItsCommand help the input test read the device's input list and
 * assign a command to an input.
 */
using System;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;
using Feature = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A device's power method and inputs changed from the dashboard, on the mock platform: signed in as the
    /// settings user (a Harmony 700, whose product leads a device through the input pages), its TV's settings link, the
    /// delays' Finish, the device's settings (DeviceSettingsView) and its power or input option; each change read back
    /// from the mock platform's user features.</summary>
    [Collection("Start")]
    public class DeviceSettingsChangeScreenTests
    {
        /// <summary>
        /// Delays looks up the TV by this exact name in every test.
        /// </summary>
        const string Tv = "Sony KdL-46EX5";

        /// <summary>
        /// Single fails if the TV holds no feature of the type or more than one, so each save must
        /// replace that feature rather than add a second.
        /// </summary>
        static T Saved<T>() => ServiceLocator.GetInstance().Get<MockDataModel>().UserFeatures[MockDataModel.SETTINGS_TV_USERDEVICE_ID].OfType<T>().Single();

        /// <summary>Signed in as the user, the TV's settings, an option picked and Next.</summary>
        static Screen Settings(string option, string view, string user = "settingsuser")
        {
            // The delays page is opened for the TV and finished first; the option is then picked
            // on the device settings page that follows.
            var screen = DeviceSettingsScreenTests.Delays(Screen.SignedInOnTheDashboard(user), Tv);
            screen.Click("FinishButton");
            DeviceSettingsScreenTests.SettingsOption(screen, option, view);
            return screen;
        }

        [Fact]
        public void ThePowerMethodChangedToDiscreteIsSavedWithItsPowerOnAndOffCommandsBackAndCancelLeaveItAsItWas()
        {
            using (var screen = Settings("PowerSettingsRadio", "AddPrivateDevicePowerMethodView"))
            {
                // Back returns to the device settings without saving anything.
                screen.Click("BackButton");
                Assert.True(screen.Until(() => screen.Shows("DeviceSettingsView") && !screen.Shows("AddPrivateDevicePowerMethodView")));
                DeviceSettingsScreenTests.SettingsOption(screen, "PowerSettingsRadio", "AddPrivateDevicePowerMethodView");
                screen.Click("CancelButton");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("AddPrivateDevicePowerMethodView"), 30));
                // After Cancel, the saved power type is still Toggle.
                Assert.Equal(Feature.PowerType.Toggle, Saved<Feature.PowerFeature>().PowerTypeId);

                // The flow is opened again from the dashboard the Cancel returned to.
                DeviceSettingsScreenTests.Delays(screen, Tv).Click("FinishButton");
                DeviceSettingsScreenTests.SettingsOption(screen, "PowerSettingsRadio", "AddPrivateDevicePowerMethodView");
                screen.Click("DiscreteRadio");
                screen.Click("NextButton");
                var commands = screen.View("ConfirmPowerCommandsView");
                screen.Wait(1);
                // Next stays disabled until commands are chosen for the steps.
                Assert.False(screen.Named<System.Windows.Controls.Button>("NextButton", commands).IsEnabled);
                screen.Click("AddPowerOnStepButton", commands);
                // Both grids hold a CommandComboBox, so each pick is scoped to its own grid.
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOn", screen.Named<FrameworkElement>("customPowerOnGrid", commands));
                screen.Click("AddPowerOffStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOff", screen.Named<FrameworkElement>("customPowerOffGrid", commands));
                screen.Click("NextButton", commands);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);

                // Each power action list holds exactly one IR press, named by the command that was
                // picked.
                var power = Saved<Feature.PowerFeature>();
                Assert.Equal(Feature.PowerType.Discrete, power.PowerTypeId);
                Assert.Equal("PowerOn", ((Feature.IRPressAction)power.PowerOnActions.Single()).IRCommandName);
                Assert.Equal("PowerOff", ((Feature.IRPressAction)power.PowerOffActions.Single()).IRCommandName);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void APowerOnStepLeftWithoutACommandIsDroppedAndTheOthersCanStillBeReordered()
        {
            using (var screen = Settings("PowerSettingsRadio", "AddPrivateDevicePowerMethodView"))
            {
                screen.Click("DiscreteRadio");
                screen.Click("NextButton");
                var commands = screen.View("ConfirmPowerCommandsView");
                screen.Wait(1);
                // Both commands are added as power-on steps in the power-on grid.
                var on = screen.Named<FrameworkElement>("customPowerOnGrid", commands);
                foreach (var name in new[] { "PowerOn", "PowerOff" })
                {
                    screen.Click("AddPowerOnStepButton", commands);
                    screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == name, on);
                }
                // A third power-on step is added and left without a command.
                screen.Click("AddPowerOnStepButton", commands);
                screen.Click("AddPowerOffStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOff", screen.Named<FrameworkElement>("customPowerOffGrid", commands));
                // Dragging the second row onto the first swaps the two steps that have commands.
                var rows = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("dataGrid", on).Rows;
                screen.Drag(rows[1].Presenter, rows[0].Presenter);
                screen.Click("NextButton", commands);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);

                // The step without a command is dropped, and the swapped order is saved.
                Assert.Equal(new[] { "PowerOff", "PowerOn" }, Saved<Feature.PowerFeature>().PowerOnActions.Cast<Feature.IRPressAction>().Select(a => a.IRCommandName));
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>
        /// Names are returned in list order, so assertions check where a new input was placed.
        /// </summary>
        static string[] Yours(Screen screen) => screen.Named<Library.Common.Controls.UserControls.DragDropInputsListBox.DragDropListBox>("YourDeviceInputListBox").ViewModel.Inputs.Select(i => i.Name).ToArray();

        /// <summary>On the page the input is set up on: an existing input command picked, Finish; back on the inputs page.</summary>
        static void ItsCommand(Screen screen, string command, string from)
        {
            var page = screen.View("InputCommandSelectionView");
            // Waits until the page the input came from has gone before picking the command.
            screen.Until(() => !screen.Shows(from));
            screen.Wait(1);
            screen.Pick("CommonInputListBox", c => ((Data.Web.LanguageCommand)c).Name == command, page);
            screen.Click("NextButton", page);
            Assert.True(screen.Until(() => screen.Shows("CollectInputsView") && !screen.Shows("InputCommandSelectionView")));
            screen.Wait(1);
        }

        [Fact]
        public void AMissingInputAddedAndAWrongOneFixedOnTheInputPagesAreSavedWithTheirCommands()
        {
            using (var screen = Settings("InputSettingsRadio", "AddPrivateDeviceInputView"))
            {
                // The option is chosen by the radio button's Tag.
                screen.Pick("radioButtonListControlForAudioDevice", i => (string)((FrameworkElement)i).Tag == "Discrete");
                screen.Click("NextButton");
                var menu = screen.View("ConfirmCommandsInputMenuView");
                screen.Wait(1);
                screen.Pick("MoveDownInputMenuDropDown", c => ((Data.Web.LanguageCommand)c).Name == "InputNext", menu);
                screen.Click("NextButton", menu);
                screen.View("CollectInputsView");
                screen.Wait(1);
                // The TV starts with three inputs.
                Assert.Equal(new[] { "HDMI 1", "HDMI 2", "Component" }, Yours(screen));

                screen.Click("InputMissingButton");
                screen.Type("MissingInputField", "HDMI 3", screen.View("AddAMissingInputView"));
                screen.Click("NextButton", screen.View("AddAMissingInputView"));
                // The missing input is placed first, ahead of the three existing ones.
                ItsCommand(screen, "Input 3", "AddAMissingInputView");
                Assert.Equal(new[] { "HDMI 3", "HDMI 1", "HDMI 2", "Component" }, Yours(screen));
                screen.Click("FixInputButton");
                var fix = screen.View("FixAnInputView");
                screen.Wait(1);
                // The wrong input is chosen by its InputName, and ItsCommand then gives it another
                // command.
                screen.Pick("DeviceInputListBox", i => ((Data.Web.UserInput)i).InputName == "Component", fix);
                screen.Click("NextButton", fix);
                ItsCommand(screen, "Input 2", "FixAnInputView");

                // four inputs switched each by its own command: the power and reset step, whose Finish saves
                screen.Click("NextButton", screen.View("CollectInputsView"));
                var power = screen.View("PowerAndResetView");
                // The "false" answer on the power and reset page leads straight to the save.
                screen.Pick("ReturnSameInputList", i => (string)((FrameworkElement)i).Tag == "false", power);
                screen.Click("NextButton", power);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);

                // Sorted by InputOrder, so the assertion checks the saved order rather than the
                // order of the stored list.
                var inputs = Saved<Feature.InputFeature>().Inputs.OrderBy(i => i.InputOrder).ToList();
                Assert.Equal(new[] { "HDMI 3", "HDMI 1", "HDMI 2", "Component" }, inputs.Select(i => i.InputName));
                // Index 0 is the added input and index 3 the fixed one; each holds a single IR
                // press.
                Assert.Equal("Input 3", ((Feature.IRPressAction)inputs[0].Actions.Single()).IRCommandName);
                Assert.Equal("Input 2", ((Feature.IRPressAction)inputs[3].Actions.Single()).IRCommandName);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The powered on user's product asks whether a device is left powered on: Manual is saved at once.</summary>
        [Fact]
        public void ADeviceLeftToBePoweredByHandIsSavedWithTheLeavePoweredOnPagesFinish()
        {
            using (var screen = Settings("PowerSettingsRadio", "LeaveDevicesPoweredOnSettingsView", "poweredonuser"))
            {
                // Previous goes back to the device settings without saving.
                screen.Click("PreviousButton");
                Assert.True(screen.Until(() => screen.Shows("DeviceSettingsView") && !screen.Shows("LeaveDevicesPoweredOnSettingsView")));
                DeviceSettingsScreenTests.SettingsOption(screen, "PowerSettingsRadio", "LeaveDevicesPoweredOnSettingsView");
                screen.Pick("radioButtonListControl", i => (string)((FrameworkElement)i).Tag == "Manual");
                // With Manual chosen, the Next button's content becomes the FinishButton key.
                Assert.Equal("FinishButton", screen.Named<System.Windows.Controls.Button>("NextButton").Content);
                screen.Click("NextButton");
                // The Finish returns to the device settings instead of going on to the guided
                // flow's next page.
                Assert.True(screen.Until(() => screen.Shows("DeviceSettingsView") && !screen.Shows("LeaveDevicesPoweredOnSettingsView")));
                Assert.Equal(Feature.PowerType.Manual, Saved<Feature.PowerFeature>().PowerTypeId);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The SCART user is in the UK, where SCART is the usual connector: its inputs are followed by the question.</summary>
        [Fact]
        public void ATvConnectedByScartInTheUkIsSavedSoAfterItsInputs()
        {
            using (var screen = Settings("InputSettingsRadio", "AddPrivateDeviceInputView", "scartuser"))
            {
                screen.Pick("radioButtonListControlForAudioDevice", i => (string)((FrameworkElement)i).Tag == "Discrete");
                screen.Click("NextButton");
                var menu = screen.View("ConfirmCommandsInputMenuView");
                screen.Wait(1);
                screen.Pick("MoveDownInputMenuDropDown", c => ((Data.Web.LanguageCommand)c).Name == "InputNext", menu);
                screen.Click("NextButton", menu);
                screen.Click("NextButton", screen.View("CollectInputsView"));
                var power = screen.View("PowerAndResetView");
                screen.Pick("ReturnSameInputList", i => (string)((FrameworkElement)i).Tag == "false", power);
                screen.Click("NextButton", power);
                // The SCART question follows the power and reset page only for this user.
                var scart = screen.View("CollectScartCableInputView");
                screen.Wait(1);
                // Next stays disabled until the question is answered.
                Assert.False(screen.Named<System.Windows.Controls.Button>("NextButton", scart).IsEnabled);
                screen.Pick("radioButtonListControl", i => (string)((FrameworkElement)i).Tag == "YES", scart);
                screen.Click("NextButton", scart);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                // The answer is read back from the platform's own record for the TV, found by
                // name.
                Assert.True(ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Single(d => d.Name == Tv).IsScartCableSupported);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The rename page checks each edit of the name and marks its field with the error (the validator
        /// bound to its Tag shows it), which a good name clears.</summary>
        [Fact]
        public void ARenamedDevicesFieldIsMarkedWhileItsNameIsAnotherDevicesAndClearedByANewOne()
        {
            using (var screen = Screen.SignedInOnTheDashboard("Pat.Rivers@mail.example"))
            {
                // The menu item is matched through reflection on its Name property, compared as
                // the string "Device".
                screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Device");
                screen.View("DevicesControl");
                screen.Wait(0.5);
                screen.Pick("DevicesListBox", d => ((Data.Web.Device)d).Name == "Sony KdL-45DC23");
                screen.Click("RenameDeviceLink");
                screen.View("RenameDeviceNameView");
                screen.Wait(1);
                var field = screen.Named<System.Windows.Controls.TextBox>("DeviceNameTextBox");
                // Reads ShowErrorMessage from the validator bound to the field's Tag; if the Tag
                // is unbound, the null checks make the mark read as false.
                Func<bool> marked = () => ((Library.Common.FrameworkElementValidator)field.GetBindingExpression(FrameworkElement.TagProperty)?.DataItem)?.ShowErrorMessage == true;
                screen.Type("DeviceNameTextBox", "sharp lcd46d64p5");
                // The field is marked while its name matches another device's name, ignoring case.
                Assert.True(marked());
                // The refused text is kept in the field, not reset.
                Assert.Equal("sharp lcd46d64p5", field.Text);
                screen.Type("DeviceNameTextBox", "Living Room TV");
                // A name no other device uses clears the mark and enables Next.
                Assert.False(marked());
                Assert.True(screen.Named<System.Windows.Controls.Button>("NextButton").IsEnabled);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
