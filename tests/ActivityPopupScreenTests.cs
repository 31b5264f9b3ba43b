/*
 * Drives the activity pages through the Screen helper from the dashboard's Activities tab that
 * ActivityScreenTests.ActivitiesTab opens, and checks two popups. Each test first asserts its
 * popup is not visible, clicks the control that opens it and compares the popup's title or header
 * with the resource string. Where the popup has a button, the test closes it and goes on through
 * the page. Both tests end by asserting Screen.Errors is empty, so any error recorded during the
 * walk fails them.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The activity pages' popups from the start: each shows its text when it opens, and its button closes it.</summary>
    [Collection("Start")]
    public class ActivityPopupScreenTests
    {
        /// <summary>
        /// Only Visible counts as shown, so Collapsed and Hidden both read as closed.
        /// </summary>
        static bool Shown(UIElement popup) => popup.Visibility == Visibility.Visible;

        [Fact]
        public void TheInputPagesMissingInputLinkShowsItsWarningAndItsOkClosesIt()
        {
            using (var screen = ActivityScreenTests.ActivitiesTab())
            {
                // a Listen to Music activity of the receiver alone: its input page
                screen.Click("AddActivityButton");
                var intro = screen.View("IntroToActivitiesView", 30);
                // PART_Next comes from the view's template, which can arrive after the view
                // itself, so the test waits for it before clicking.
                Assert.True(screen.Until(() => screen.Named<Control>("PART_Next", intro) != null));
                screen.Click("PART_Next", intro);
                screen.View("ActivityTypeSelectorView", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("AvailableActivities").Items.Count > 0));
                screen.Pick("AvailableActivities", a => ((Activity)a).Type == ActivityType.ListenToMusic);
                screen.Click("NextButton");
                screen.View("AddActivtyDeviceSelectorUserControl", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("DeviceSelector").Items.Count > 0));
                // With picked false, PickAlso takes the television out of the recommended devices
                // and leaves the receiver alone selected.
                screen.PickAlso("DeviceSelector", d => ((Device)d).Name == "Sony KdL-45DC23", picked: false);
                // Each view's Next is the same wait-then-click step that ActivityScreenTests.Next
                // performs.
                foreach (string view in new[] { "AddActivtyDeviceSelectorView", "IntroToInputsView" })
                {
                    var shown = screen.View(view, 30);
                    Assert.True(screen.Until(() => screen.Named<Control>("PART_Next", shown) != null));
                    screen.Click("PART_Next", shown);
                }
                var page = screen.View("SelectInputView", 30);
                // The popup is looked up inside the input page, so a PopupControl elsewhere in the
                // tree is not taken.
                var popup = screen.Named<PopupConfirmationControl>("PopupControl", page);
                Assert.False(Shown(popup));

                screen.Click("MissingInputLink", page);
                Assert.True(Shown(popup));
                Assert.Equal(Tasks_Activity_Setup_SelectInputView.InputMissingPopupTitle, screen.Text("InputMissingPopupTitle", popup));
                screen.Click("CloseButton", popup);
                // The popup may hide after the click returns, so Until waits for it; the message
                // is reported if it never hides.
                Assert.True(screen.Until(() => !Shown(popup)), "the missing input warning stays open");
                // the page goes on: an input picked, Next
                screen.Pick("InputOptions", i => ((SelectableItem<InputWithOptionalChannel>)i).Item.Name == "CD");
                screen.Click("PART_Next", page);
                screen.View("ActivitySettingsConfirmationView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheActivityTabsViewSettingsShowsThePickedActivityAndItsDevices()
        {
            using (var screen = ActivityScreenTests.ActivitiesTab())
            {
                screen.Pick("ActivitiesListBox", a => ((Activity)a).Name == "Watch Tv");
                var popup = screen.Named<PopupConfirmationControl>("ViewActivitySettingsPopup");
                Assert.False(Shown(popup));

                screen.Click("ViewSettings");
                Assert.True(Shown(popup));
                Assert.Equal(string.Format(MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_ActivityControl.ViewSettingsHeader, "Watch Tv"), screen.Text("ViewSettingsHeaderText", popup));
                // the list's rows: a device of the activity each (this popup's, not the home control popup's tabs)
                System.Func<DependencyObject, bool> inPopup = d => { while (d != null && d != popup) d = System.Windows.Media.VisualTreeHelper.GetParent(d); return d != null; };
                // Rows are recognised by a data context whose type name starts with KeyValuePair;
                // text blocks bound to anything else are ignored.
                var devices = screen.All().OfType<TextBlock>().Where(t => t.DataContext != null && t.DataContext.GetType().Name.StartsWith("KeyValuePair") && inPopup(t)).Select(t => t.Text);
                // Descending order makes the check independent of the list's own row order, and
                // these two names must be the only rows.
                Assert.Equal(new[] { "Sony KdL-45DC23", "Sharp LCD46D64P5" }, devices.OrderByDescending(n => n));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
