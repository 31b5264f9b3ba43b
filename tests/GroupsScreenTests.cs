/*
 * UI tests drive the dashboard's Groups tab through Screen as the mock groupsuser, then check each
 * change against the mock hub's own configuration. OnTheGroups signs in, opens the tab and plugs
 * the hub; HubGroups flattens the hub's JSON into "name: lights" lines to compare. Listed reads
 * the groups list box, Tick clicks the select check box on a popup row by its light, and Closed
 * waits for a popup to collapse with the list settled. The xUnit collection keeps these tests from
 * running alongside others of the Start collection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Newtonsoft.Json.Linq;
using Xunit;
using WebDevice = Calbelia.Harmony.Web.Data.Web.Device;
using Icon = Calbelia.Harmony.Web.Data.Web.Icon;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's Groups tab from the start as the mock's groupsuser, whose hub keeps its lights in groups:
    /// groups added, viewed, edited and deleted on the plugged hub, each change read back from the mock hub.</summary>
    [Collection("Start")]
    public class GroupsScreenTests
    {
        /// <summary>From the start to the Groups tab, the hub plugged in; the hub.</summary>
        static Screen OnTheGroups(out MockHub hub)
        {
            Screen screen = Screen.SignedInOnTheDashboard("groupsuser");
            // The menu item's type is not referenced here, so its Name property is read by
            // reflection.
            screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Groups");
            screen.View("GroupsControl");
            // The hub is plugged after the tab is shown, using the upgrade tests' helper.
            hub = UpgradeScreenTests.PlugTheHub(screen).Hub;
            return screen;
        }

        /// <summary>The hub's groups, each its name and its lights' names.</summary>
        internal static string[] HubGroups(MockHub hub)
        {
            // The configuration keys groups and devices by id; each group has a name and
            // deviceIds, and each device a name.
            JObject config = hub.Configuration();
            // Lights are named in deviceIds order, for example "Downstairs: Hall lamp, Kitchen
            // light".
            return ((JObject)config["groups"]).Properties().Select(g => (string)g.Value["name"] + ": " +
                string.Join(", ", g.Value["deviceIds"].Select(id => (string)config["devices"][(string)id]["name"]))).ToArray();
        }

        /// <summary>
        /// The list box holds groups as Device objects, so their Name is the group's name.
        /// </summary>
        static string[] Listed(Screen screen) => screen.Named<ListBox>("LightGroupsListBox").Items.Cast<WebDevice>().Select(g => g.Name).ToArray();

        static void PickGroup(Screen screen, string name) => screen.Pick("LightGroupsListBox", g => ((WebDevice)g).Name == name);

        /// <summary>The popup's grid rows, by their light's name.</summary>
        internal static DataGridRow Row(Screen screen, string light) => screen.All().OfType<DataGridRow>().First(r => ((WebDevice)r.DataContext).Name == light);

        /// <summary>
        /// Each click toggles the box, so ticking an already ticked light unticks it.
        /// </summary>
        internal static void Tick(Screen screen, params string[] lights)
        {
            foreach (string light in lights)
                screen.Click(screen.Named<CheckBox>("SelectCheckBox", Row(screen, light)));
        }

        /// <summary>
        /// Both conditions must hold together, since the popup can close before the list shows the
        /// change; the result is false if they never do within Until's wait.
        /// </summary>
        static bool Closed(Screen screen, string popup, string[] listed) => screen.Until(() => screen.Named<FrameworkElement>(popup).Visibility == Visibility.Collapsed && Listed(screen).SequenceEqual(listed));

        [Fact]
        public void ALightGroupIsAddedEditedAndDeletedOnTheHubAndTheHubsOwnGroupViewed()
        {
            using (Screen screen = OnTheGroups(out MockHub hub))
            {
                Assert.Equal(new[] { "Lights", "Downstairs" }, Listed(screen));

                PickGroup(screen, "Lights");
                // The hub's own group can be viewed but offers no edit link.
                Assert.Equal(Visibility.Collapsed, screen.Named<HyperlinkButton>("EditGroupLink").Visibility);
                screen.Click("ViewGroupLink");
                Assert.Equal(new[] { "Hall lamp", "Kitchen light", "Desk lamp", "Porch light" }, screen.All().OfType<DataGridRow>().Select(r => ((WebDevice)r.DataContext).Name));
                // nothing to tick: the select column is not shown
                Assert.ThrowsAny<Xunit.Sdk.XunitException>(() => Tick(screen, "Desk lamp"));
                screen.Click("AddEditViewCancelButton");

                screen.LeftClick(screen.Named<StackPanel>("AddGroupLink"));
                Tick(screen, "Desk lamp", "Porch light");
                screen.Type("GroupNameTextBox", "Upstairs");
                screen.Click("AddEditDoneButton");
                Assert.True(Closed(screen, "AddEditViewGroupPopup", new[] { "Lights", "Downstairs", "Upstairs" }), "the added group is not listed");
                Assert.Contains("Upstairs: Desk lamp, Porch light", HubGroups(hub));

                PickGroup(screen, "Upstairs");
                screen.Click("EditGroupLink");
                Assert.Equal("Upstairs", screen.Text("GroupNameTextBox"));
                // Porch light was ticked, so it is unticked, and Hall lamp is added: Desk lamp and
                // Hall lamp remain.
                Tick(screen, "Porch light", "Hall lamp");
                screen.Type("GroupNameTextBox", "Study");
                screen.Click("AddEditDoneButton");
                Assert.True(Closed(screen, "AddEditViewGroupPopup", new[] { "Lights", "Downstairs", "Study" }), "the edited group is not listed");
                Assert.Contains("Study: Desk lamp, Hall lamp", HubGroups(hub));

                PickGroup(screen, "Study");
                screen.Click("DeleteGroupLink");
                // Answering no leaves the group on the hub.
                screen.Click("DeleteGroupNoButton");
                Assert.Contains("Study: Desk lamp, Hall lamp", HubGroups(hub));
                PickGroup(screen, "Study");
                screen.Click("DeleteGroupLink");
                screen.Click("DeleteGroupYesButton");
                Assert.True(Closed(screen, "DeleteGroupPopup", new[] { "Lights", "Downstairs" }), "the deleted group stays listed");
                // Only the hub's two groups remain, with their lights unchanged.
                Assert.Equal(new[] { "Lights: Hall lamp, Kitchen light, Desk lamp, Porch light", "Downstairs: Hall lamp, Kitchen light" }, HubGroups(hub));
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The devices of a type, as the group popups list them: light bulbs, like lamps, are the lights of the
        /// hub's lamps group.</summary>
        [Fact]
        public void LightBulbsAreTheLampsGroupsLights()
        {
            using (Screen screen = OnTheGroups(out MockHub hub))
            {
                string[] lights = { "Hall lamp", "Kitchen light", "Desk lamp", "Porch light" };
                // Lamp and LIGHTBULB must give the same four lights, in the same order.
                Assert.Equal(lights, GlobalState.GetDevicesOfType(Icon.Lamp).Select(d => d.Name));
                Assert.Equal(lights, GlobalState.GetDevicesOfType(Icon.LIGHTBULB).Select(d => d.Name));
            }
        }

        [Fact]
        public void AGroupOfOneLightAReservedNameAndAUsedNameAreRefusedAndAnEditKeepsItsOwnName()
        {
            using (Screen screen = OnTheGroups(out MockHub hub))
            {
                string[] before = HubGroups(hub);
                screen.LeftClick(screen.Named<StackPanel>("AddGroupLink"));
                Tick(screen, "Desk lamp");
                screen.Type("GroupNameTextBox", "Upstairs");
                // One ticked light is too few for a group, so Done stays disabled.
                Assert.False(screen.Named<Button>("AddEditDoneButton").IsEnabled);

                Tick(screen, "Porch light");
                // a name of the hub's own groups, whatever its case and spaces
                screen.Type("GroupNameTextBox", " plugs ");
                screen.Click("AddEditDoneButton");
                // The message shows the name trimmed and upper-cased.
                Assert.Equal(string.Format(GroupControl.SystemGroupMessageText, "PLUGS"), screen.Text("GroupNameErrorTextBlock"));
                // a group's name, whatever its case
                screen.Type("GroupNameTextBox", "DOWNSTAIRS");
                // Typing a new name clears the earlier error before Done is pressed.
                Assert.Equal("", screen.Text("GroupNameErrorTextBlock") ?? "");
                screen.Click("AddEditDoneButton");
                Assert.Equal(GroupControl.SameGroupErrorText, screen.Text("GroupNameErrorTextBlock"));
                // Waits a moment so a save sent despite the error would reach the hub before the
                // check.
                screen.Wait(1);
                Assert.Equal(before, HubGroups(hub));
                screen.Click("AddEditViewCancelButton");

                // the group's own name is no other group's
                PickGroup(screen, "Downstairs");
                screen.Click("EditGroupLink");
                // Downstairs already holds Hall lamp and Kitchen light, so Desk lamp is added as a
                // third.
                Tick(screen, "Desk lamp");
                screen.Click("AddEditDoneButton");
                // The save reaches the hub asynchronously, so the test waits; on failure the
                // message carries the popup's error text.
                Assert.True(screen.Until(() => HubGroups(hub).Contains("Downstairs: Hall lamp, Kitchen light, Desk lamp")), "the edit keeping its name is refused: " + screen.Text("GroupNameErrorTextBlock"));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
