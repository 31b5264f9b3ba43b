/*
 * Walks the running program's screens through the Screen helper, from the remote gallery to the
 * dashboard's Device tab and on to the teach page of the first device. It then checks what the
 * mock platform's MockDataModel holds afterwards. The helpers chain together: OnTheTeachPage runs
 * OnTheDeviceTab and then TeachPage. Teach picks teach new, types a name, presses Next and hands
 * over to RemoteLearns, which feeds the signal through the mock desktop service and returns to the
 * teach page. Each test opens its own Screen in a using block, and the Start collection keeps
 * these screen tests from running in parallel.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using C1.Silverlight.RichTextBox.Documents;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Teaching IR commands from the dashboard's Device tab, on the mock desktop service's remote,
    /// read back from the mock platform.</summary>
    [Collection("Start")]
    public class TeachScreenTests
    {
        /// <summary>
        /// Resolved from the program's service locator on every read, so it shows what the running
        /// screens have written.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>From the start to the teach page of the account's first device (its Device tab, the
        /// device picked, its learn IR link), with the remote plugged into the PC; answers the device's id.</summary>
        static void OnTheDeviceTab(Screen screen)
        {
            // The dashboard is reached by waiting for the gallery and clicking its remote button,
            // then waiting for the dashboard view.
            screen.View("RemoteGalleryView", 30);
            screen.Click("RemoteButton");
            screen.View("DashBoardView", 30);
            DeviceTab(screen);
        }

        static void DeviceTab(Screen screen)
        {
            // The Device tab is found by its menu item's name, compared as a string.
            screen.Pick("MenuItemsListBox", m => ((MartiniWeb.Tasks.Dashboard.Main.Models.DashboardMenuItem)m).Name.ToString() == "Device");
            screen.View("DevicesControl");
        }

        static long OnTheTeachPage(Screen screen)
        {
            OnTheDeviceTab(screen);
            return TeachPage(screen);
        }

        /// <summary>The teach page of the Device tab's first device, picked, with the remote plugged into the PC.</summary>
        static long TeachPage(Screen screen)
        {
            // Takes whatever device is first in the list at this moment. Later calls pick the same
            // device only while the list keeps its order.
            var device = (Device)screen.Named<ListBox>("DevicesListBox").Items[0];
            screen.Pick("DevicesListBox", d => d == device);
            // Waits for the device's control before plugging the remote in and clicking the learn
            // IR link on it.
            screen.Until(() => screen.Shows("Harmony300DevicesUserControl"));
            // The remote is plugged in before the teach page opens, so the page starts with a
            // connected remote.
            ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().RemoteConnected();
            screen.Click("LearnIrLink");
            screen.View("TeachCommandView", 30);
            screen.Wait(0.5);
            // Converted to long so it can be passed to TaughtCommandsOf and compared with the
            // result of a later call.
            return Convert.ToInt64(device.Id.Value);
        }

        /// <summary>The remote learns the signal that it receives; the success page's Next goes back to the teach page.</summary>
        static void RemoteLearns(Screen screen, string signal)
        {
            screen.View("TeachIrSingleCommandView", 30);
            // the signal reaches the remote once it is learning
            var remote = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
            // Every poll sends the signal again and then looks for the success view. Signals sent
            // before the remote starts learning are lost, and the first one sent while it is
            // learning succeeds. If the view never shows, Until returns false and the assertion
            // fails.
            Assert.True(screen.Until(() => { remote.IRRecieved(signal); return screen.Shows("AddInputSuccessView"); }));
            screen.Click("FinishButton");
            screen.View("TeachCommandView", 30);
            screen.Wait(0.5);
        }

        static void Teach(Screen screen, string name, string signal)
        {
            // Teaching a new command means picking teach new, typing its name and pressing Next,
            // which opens the single command view that RemoteLearns waits for.
            screen.Click("TeachNewRadioButton");
            screen.Type("CommandNameTextBox", name);
            screen.Click("NextButton");
            RemoteLearns(screen, signal);
        }

        static void PickCommand(Screen screen, string name)
            => screen.Pick("CommandsListBox", c => ((LanguageCommand)c).Name == name);

        [Fact]
        public void TwoCommandsTaughtToADeviceAreOnItAndARemovedOneIsNot()
        {
            using (var screen = new Screen())
            {
                long device = OnTheTeachPage(screen);
                Teach(screen, "Lights", "0000 006D 0022");
                Teach(screen, "Fan", "0000 006D 0023");
                // Sorted before comparing, so the order in which the platform returns commands
                // does not matter.
                Assert.Equal(new[] { "Fan", "Lights" }, Platform.TaughtCommandsOf(device).Select(c => c.Name).OrderBy(n => n));

                PickCommand(screen, "Lights");
                // Picking a taught command shows the options panel with the teach again and remove
                // choices.
                Assert.Equal(System.Windows.Visibility.Visible, screen.Named<StackPanel>("OptionsPanel").Visibility);
                screen.Click("RemoveRadioButton");
                screen.Click("NextButton");
                screen.View("DeleteCommandConfirmationView");
                // By the time the confirmation view shows, the platform has already dropped Lights
                // and kept Fan.
                Assert.Equal(new[] { "Fan" }, Platform.TaughtCommandsOf(device).Select(c => c.Name));

                // its Finish leads back to the dashboard, where the device's learn IR link teaches again
                screen.Click("FinishButton");
                screen.View("DashBoardView", 30);
                Assert.False(screen.Shows("DeleteCommandConfirmationView"));
                DeviceTab(screen);
                // Going back through the Device tab lands on the same device, since it is still
                // first in the list.
                Assert.Equal(device, TeachPage(screen));
                // A name that was removed can be taught again, and it is then added back beside
                // Fan.
                Teach(screen, "Lights", "0000 006D 0024");
                Assert.Equal(new[] { "Fan", "Lights" }, Platform.TaughtCommandsOf(device).Select(c => c.Name).OrderBy(n => n));
                // The screen collects errors raised while it runs, and none may have occurred.
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AnEmptyOrBlankCommandNameIsRefused()
        {
            using (var screen = new Screen())
            {
                OnTheTeachPage(screen);
                var next = screen.Named<Button>("NextButton");
                screen.Click("TeachNewRadioButton");
                // Next stays disabled until a name is typed. A name of only spaces is refused, and
                // clearing a valid name disables Next again.
                Assert.False(next.IsEnabled);
                screen.Type("CommandNameTextBox", "   ");
                Assert.False(next.IsEnabled);
                screen.Type("CommandNameTextBox", "Lights");
                Assert.True(next.IsEnabled);
                screen.Type("CommandNameTextBox", "");
                Assert.False(next.IsEnabled);
            }
        }

        [Fact]
        public void ACommandTaughtAgainReplacesTheOneOfThatNameAndCancelGoesBackToTheDashboard()
        {
            using (var screen = new Screen())
            {
                long device = OnTheTeachPage(screen);
                Teach(screen, "Lights", "0000 006D 0022");
                // Single also asserts that exactly one command is on the device, and its id is
                // kept to compare with the one taught later.
                long first = Convert.ToInt64(Platform.TaughtCommandsOf(device).Single().Id.Value);

                PickCommand(screen, "Lights");
                // Picking an existing command preselects teach again, so Next goes straight to
                // learning.
                Assert.True(screen.Named<RadioButton>("TeachAgainRadioButton").IsChecked);
                screen.Click("NextButton");
                RemoteLearns(screen, "0000 006D 0024");
                // Still a single command with the same name but a new id, so teaching again
                // replaced the old command instead of adding a second one.
                var taught = Platform.TaughtCommandsOf(device).Single();
                Assert.Equal("Lights", taught.Name);
                Assert.NotEqual(first, Convert.ToInt64(taught.Id.Value));

                // Cancel on the teach page returns to the dashboard and closes the teach view.
                screen.Click("CancelButton");
                screen.View("DashBoardView", 30);
                Assert.False(screen.Shows("TeachCommandView"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ADevicesFaqIsShownAsRichTextWhereTheActivityPicksItsDevices()
        {
            using (var screen = new Screen())
            {
                // a computer added from the model search: the program reads it back with its FAQ
                OnTheDeviceTab(screen);
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView", 30);
                screen.Click("ButtonAddComputer");
                screen.View("AddComputerView", 30);
                screen.Wait(0.5);
                screen.Click("WindowsRadioButton");
                screen.Click("AddButton");
                screen.View("DashBoardView", 30);
                // The newly added computer is the last device on the account, and it is the one
                // picked later in the activity.
                var device = MartiniWeb.Common.State.GlobalState.Account.Devices.Last();

                screen.Pick("MenuItemsListBox", m => ((MartiniWeb.Tasks.Dashboard.Main.Models.DashboardMenuItem)m).Name.ToString() == "Activity");
                screen.View("ActivityControl");
                screen.Click("AddActivityButton");
                var intro = screen.View("IntroToActivitiesView", 30);
                // The intro's Next part exists only once its template is applied, so the test
                // waits for the part before clicking it.
                screen.Until(() => screen.Named<Control>("PART_Next", intro) != null);
                screen.Click("PART_Next", intro);
                screen.View("ActivityTypeSelectorView", 30);
                // Any activity type will do, so the first one offered is taken.
                screen.Pick("AvailableActivities", a => true);
                screen.Click("NextButton");
                screen.View("AddActivtyDeviceSelectorUserControl", 30);
                screen.Pick("DeviceSelector", d => d == device);

                // The FAQ block appears only after the device is picked, so the test waits for it.
                // Single then requires exactly one such block on the screen.
                Assert.True(screen.Until(() => screen.All().OfType<Library.Core.Controls.UserControls.HtmlRichTextBox.HtmlRichTextBlock>().Any()));
                var box = screen.All().OfType<Library.Core.Controls.UserControls.HtmlRichTextBox.HtmlRichTextBlock>().Single();
                // A text range from the document's start to its end gives the FAQ as plain text,
                // with its formatting dropped.
                string text = new C1TextRange(box.Document.ContentStart, box.Document.ContentEnd).Text;
                Assert.Contains("The device does not respond to the remote.", text);
                // The FAQ title must also show some text, not just the body.
                Assert.NotEmpty(screen.Text("FaqTitleText"));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
