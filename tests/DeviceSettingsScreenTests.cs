/*
 * Drives the dashboard of the mock platform from sign-in to a device's delay and command-repeat
 * settings. Each test changes values, then reads the saved device back from the signed-in account
 * of the MockDataModel. Delays always ends on DelaySettingsView. SettingsOption needs
 * DeviceSettingsView, which only appears after a Finish there, so a test must call Delays, then
 * Finish, then SettingsOption in that order. Saved and SavedTv look the device up again on every
 * call, so each assertion sees the mock's current values.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A device's delays and command repeats from the start, on the mock platform: signed in as the Harmony 650
    /// user, the Device tab's device, its settings link, the delay settings view, whose Finish leads to the device's
    /// settings (DeviceSettingsView) and its options; each change read back from the mock platform.</summary>
    [Collection("Start")]
    public class DeviceSettingsScreenTests
    {
        /// <summary>
        /// These names are matched with == against both the Device tab's list and the account's
        /// devices, so they must match exactly, case included.
        /// </summary>
        const string Tv = "Sony KdL-45DC23";
        const string CdChanger = "Sharp LCD46D64P5";

        /// <summary>
        /// Evaluated on every access, so no test holds on to an instance of the model resolved
        /// earlier.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>
        /// First throws InvalidOperationException when the account has no device of that name, so a
        /// misspelt name fails the test at once.
        /// </summary>
        static Data.HarmonyPlatform.AccountManager.Device Saved(string name) => Platform.SignedInAccount.Devices.First(d => d.Name == name);

        static Data.HarmonyPlatform.AccountManager.Device SavedTv => Saved(Tv);

        /// <summary>Signed in as the Harmony 650 user, the TV's settings link on the Device tab: its delays.</summary>
        static Screen Delays() => Delays(Screen.SignedInOnTheDashboard("h650user"), Tv);

        /// <summary>On the dashboard, a device's settings link on the Device tab: its delays.</summary>
        internal static Screen Delays(Screen screen, string device)
        {
            // Each list item is cast to DashboardMenuItem, so an item of any other type in the
            // menu would throw InvalidCastException.
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.View("DevicesControl");
            screen.Wait(0.5);
            // Items of the devices list are cast to the web Device, and the first one whose name
            // matches is picked.
            screen.Pick("DevicesListBox", d => ((Data.Web.Device)d).Name == device);
            screen.View("MolsonDevicesUserControl");
            screen.Click("CustomizeRemoteLink");
            screen.View("DelaySettingsView");
            screen.Wait(1);
            return screen;
        }

        /// <summary>On the device's settings (after a Finish), an option picked and Next.</summary>
        internal static void SettingsOption(Screen screen, string option, string view)
        {
            // This view is expected only after a Finish on the delay settings, so calling this
            // helper earlier fails here.
            screen.View("DeviceSettingsView");
            screen.Click(option);
            screen.Click("NextButton");
            screen.View(view);
            screen.Wait(1);
        }

        /// <summary>
        /// Both conditions are needed: the dashboard being shown alone would also be true while the
        /// dialog still covers it.
        /// </summary>
        static bool BackOnTheDashboard(Screen screen, string from)
            => screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows(from));

        [Fact]
        public void TwoDelaysChangedAreSavedWithFinishAKeyDelayOverASecondRefused()
        {
            using (var screen = Delays())
            {
                // 1100 is refused: after Finish the error is visible, the view stays open, and the
                // saved key delay is still its starting 0.
                screen.Type("InterKeyDelayTextBox", "1100");
                screen.Click("FinishButton");
                screen.Wait(0.5);
                Assert.Equal("ErrorMessage", screen.Text("InterKeyDelayError"));
                Assert.Equal(Visibility.Visible, screen.Named<FrameworkElement>("InterKeyDelayError").Visibility);
                Assert.True(screen.Shows("DelaySettingsView"));
                Assert.Equal(0, SavedTv.InterKeyDelay);

                // The same view accepts a second attempt: 400 and 700 are within range, so this
                // Finish leaves the view and saves both values.
                screen.Type("InterKeyDelayTextBox", "400");
                screen.Type("InterDeviceDelayTextBox", "700");
                screen.Click("FinishButton");
                // The failure message joins the errors the screen recorded, so a failed save shows
                // what went wrong.
                Assert.True(screen.Until(() => !screen.Shows("DelaySettingsView")), "errors: " + string.Join("\n", screen.Errors));

                Assert.Equal(400, SavedTv.InterKeyDelay);
                Assert.Equal(700, SavedTv.InterDeviceDelay);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ARestoredKeyDelayConfirmedIsPutBackToItsDefault()
        {
            using (var screen = Delays())
            {
                // Finish saves 400 first, so the reopened view is expected to show the saved value
                // rather than a default.
                screen.Type("InterKeyDelayTextBox", "400");
                screen.Click("FinishButton");
                SettingsOption(screen, "DeviceDelaySettingsRadio", "DelaySettingsView");
                Assert.Equal("400", screen.Text("InterKeyDelayTextBox"));

                screen.Click("InterKeyRestoreDefault");
                Assert.Equal("ConfirmationDeviceDelayRestore", screen.Text("Dialog_Title"));
                // YesButton is looked up inside RestoreDefaultConfirmControl, so only the
                // confirmation of the restore is clicked.
                screen.Click("YesButton", screen.Named<FrameworkElement>("RestoreDefaultConfirmControl"));
                // Confirming the restore saves at once: the saved delay becomes 300 without a
                // Finish, and the text box follows.
                Assert.True(screen.Until(() => SavedTv.InterKeyDelay == 300), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal("300", screen.Text("InterKeyDelayTextBox"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AfterTheTvsDelaysCancelledTheCdChangersCommandRepeatsAreSavedWithFinish()
        {
            using (var screen = Delays())
            {
                screen.Type("InterKeyDelayTextBox", "400");
                screen.Type("InterDeviceDelayTextBox", "700");
                screen.Click("FinishButton");
                SettingsOption(screen, "DeviceDelaySettingsRadio", "DelaySettingsView");
                // After the first Finish saved 400 and 700, the view is edited again: 500 is typed
                // and the inter-device delay is restored.
                screen.Type("InterKeyDelayTextBox", "500");
                screen.Click("InterDeviceRestoreDefault");
                screen.Click("YesButton", screen.Named<FrameworkElement>("RestoreDefaultConfirmControl"));
                // Cancel asks for confirmation, and its confirm button is found inside
                // CancelConfirmControl.
                screen.Click("CancelButton");
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                Assert.True(BackOnTheDashboard(screen, "DelaySettingsView"), "errors: " + string.Join("\n", screen.Errors));

                // Once the cancel is confirmed, the saved values are still those of the first
                // Finish: neither the typed 500 nor the restore was kept.
                Assert.Equal(400, SavedTv.InterKeyDelay);
                Assert.Equal(700, SavedTv.InterDeviceDelay);

                // the dashboard left behind by the TV's visit no longer answers the CD changer's settings link
                Delays(screen, CdChanger).Click("FinishButton");
                SettingsOption(screen, "DevicecommandrepeatsRadio", "DeviceCommandRepeatsView");

                // The slider's value is set directly, and the save is then checked on the CD
                // changer, not on the TV.
                screen.Named<Slider>("MinRepeatSlider").Value = 5;
                screen.Click("FinishButton");
                Assert.True(screen.Until(() => Saved(CdChanger).PressMinRepeats == 5), "errors: " + string.Join("\n", screen.Errors));
                // Both the save and the view closing are waited for, since the saved value can
                // land before the view goes away.
                Assert.True(screen.Until(() => !screen.Shows("DeviceCommandRepeatsView")));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
