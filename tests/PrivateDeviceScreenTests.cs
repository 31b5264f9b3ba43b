/*
 * Walks the add device flow for a private display device from the dashboard's device tab to the
 * final sync, then reads the mock data model to check what was saved. DeviceTab waits for the menu
 * to fill and picks the Device tab by reading each item's Name property through reflection. Listed
 * maps a list's items to device names. The single test feeds the mock desktop service a skin, a
 * connection and an IR code to teach the missing input command, types two inputs, and then checks
 * the taught command, the input feature's next action and its input names.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;
using Feature = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A private display device added on a product with the SecondaryDevice capability (the mock's
    /// h700user's Harmony 700), whose add device task's activity navigator leads it to its input menu's commands.</summary>
    [Collection("Start")]
    public class PrivateDeviceScreenTests
    {
        static void DeviceTab(Screen screen)
        {
            Assert.True(screen.Until(() => screen.Named<ListBox>("MenuItemsListBox").Items.Count > 0));
            // Name is read by reflection instead of a cast, so any item type with a Name property
            // matches; an item without one throws.
            screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Device");
            screen.View("DevicesControl");
        }

        /// <summary>
        /// Every item of the list has to be a Device; the names come back in list order.
        /// </summary>
        static string[] Listed(Screen screen, string list)
            => screen.Named<ItemsControl>(list).Items.Cast<Data.Web.Device>().Select(d => d.Name).ToArray();

        [Fact]
        public void APrivateTvTaughtItsNextInputCommandOnItsInputMenuIsSavedAndListedOnTheDeviceTab()
        {
            using (var screen = Screen.SignedInOnTheDashboard("h700user"))
            {
                DeviceTab(screen);
                screen.Click("AddDeviceLink", screen.View("DevicesControl"));
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                // Manufacturer and model together give the name Acme TV-100 that is looked for
                // later.
                screen.Type("AutoCompleteManufacturer", "Acme");
                screen.Type("ModelTextBox", "TV-100");
                screen.Click("ButtonAdd");
                screen.Click("OkButton", screen.View("PrivateDeviceConfirmationUserControl"));
                screen.View("DeviceMetaDataView");
                screen.Wait(0.5);
                // The display type is chosen by the resolver's class name.
                screen.Pick("DeviceTypeList", resolver => resolver.GetType().Name == "DisplayResolver");
                screen.Click("NextButton");
                var inputs = screen.View("AddPrivateDeviceInputView");
                screen.Wait(0.5);
                // The Discrete option is found by its Tag string.
                screen.Pick("radioButtonListControlForAudioDevice", item => (string)((FrameworkElement)item).Tag == "Discrete");
                screen.Click("NextButton", inputs);
                // a TV with a button for each input is asked for its next input command: none listed, Next refused
                var menu = screen.View("ConfirmCommandsInputMenuView");
                screen.Wait(0.5);
                Assert.Equal(Visibility.Visible, screen.Named<StackPanel>("MoveDownInputMenuPanel", menu).Visibility);
                Assert.False(screen.Named<Button>("NextButton", menu).IsEnabled);
                // its missing command taught on the plugged Harmony 700, back on the page it is listed and picked
                var remote = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
                // The skin is set before the connection is reported, so the connected remote
                // already carries it.
                remote.SetRemoteSkin(MockDataModel.Harmony700SkinId.ToString());
                remote.RemoteConnected();
                screen.Click("moveDownInputButton", menu);
                screen.View("TeachIrSingleCommandView", 30);
                // The IR code is sent again on each poll until the success view shows, so a code
                // sent before the teach view listens is not lost.
                Assert.True(screen.Until(() => { remote.IRRecieved("0000 006D 0022"); return screen.Shows("AddInputSuccessView"); }));
                screen.Click("FinishButton");
                menu = screen.View("ConfirmCommandsInputMenuView", 30);
                // Next is clicked only once the drop-down has a selected command, after the teach
                // flow has come back to the page.
                Assert.True(screen.Until(() => screen.Named<ComboBox>("MoveDownInputMenuDropDown", menu).SelectedItem != null));
                screen.Click("NextButton", menu);
                // its inputs (typed in), the input it returns to, saved: the device added page, then Done's sync
                var collect = screen.View("CollectInputsView", 30);
                screen.Click("InputMissingButton", collect);
                screen.Type("MissingInputField", "HDMI 1", collect);
                screen.Click("MissingInputOkButton", collect);
                // the popup again: nothing typed, and an input already listed, are refused; another is taken
                screen.Click("InputMissingButton", collect);
                // With nothing typed, OK is disabled; typing the already listed HDMI 1 keeps it
                // disabled; AV 2 enables it.
                Assert.False(screen.Named<Button>("MissingInputOkButton", collect).IsEnabled);
                screen.Type("MissingInputField", "HDMI 1", collect);
                Assert.False(screen.Named<Button>("MissingInputOkButton", collect).IsEnabled);
                screen.Type("MissingInputField", "AV 2", collect);
                screen.Click("MissingInputOkButton", collect);
                screen.Click("NextButton", collect);
                var power = screen.View("PowerAndResetView", 30);
                // The true option is found by its Tag, and the always-true predicate takes the
                // first user input in the list.
                screen.Pick("ReturnSameInputList", item => (string)((FrameworkElement)item).Tag == "true", power);
                screen.Pick("UserInputListBox", input => true, power);
                screen.Click("NextButton", power);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                // The new device is already in the account list before Done is pressed.
                Assert.True(screen.Until(() => Listed(screen, "AccountDevicesList").Contains("Acme TV-100")));
                screen.Click("DoneButton");
                var summary = screen.View("SummaryOfActivitiesView", 30);
                Assert.True(screen.Until(() => screen.Named<Control>("PART_Next", summary) != null));
                screen.Click("PART_Next", summary);
                var sync = screen.View("RemoteSyncView", 30);
                Assert.True(screen.Until(() => screen.Text("___Title", sync) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30));
                screen.Click("PART_Next", screen.Named<FrameworkElement>("GuidedControl", sync));
                // The completed view's button has no name, so the single Button among its content
                // panel's children is clicked; Single fails on none or several.
                screen.Click(((Panel)((UserControl)screen.View("RemoteSyncCompletedView", 30)).Content).Children.OfType<Button>().Single());
                screen.View("DashBoardView", 30);
                DeviceTab(screen);
                Assert.Contains("Acme TV-100", Listed(screen, "DevicesListBox"));
                var platform = ServiceLocator.GetInstance().Get<MockDataModel>();
                // The saved device's Id is converted to long, the key for its user features and
                // taught commands.
                long tv = Convert.ToInt64(platform.SignedInAccount.Devices.Single(d => d.Name == "Acme TV-100").Id.Value);
                var input = platform.UserFeatures[tv].OfType<Feature.InputFeature>().Single();
                Assert.Equal("NextInput", ((Feature.IRPressAction)input.NextActions.Single()).IRCommandName);
                // The names are sorted before the comparison, so the order in which the inputs
                // were saved does not matter.
                Assert.Equal(new[] { "AV 2", "HDMI 1" }, input.Inputs.Select(i => i.InputName).OrderBy(n => n));
                Assert.Contains(platform.TaughtCommandsOf(tv), c => c.Name == "NextInput");
                Assert.Empty(screen.Errors);
            }
        }
    }
}
