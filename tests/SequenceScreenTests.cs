/*
 * Drives the dashboard, signed in as the h700user account, to the Watch Tv activity's hardware
 * buttons, where two sequences are listed. One sequence is edited by adding a command step and a
 * delay; the other is deleted, first with a cancelled confirmation and then with a confirmed one.
 * After each change the saved button map is read back from MockDataModel. ActivityButtons brings
 * the screen there and checks the starting list, Sequences finds that list by its item type, and
 * On finds a button inside one sequence's row. Each test disposes its Screen through using.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;
using Map = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using Sequence = Calbelia.Harmony.Web.Data.Web.Sequence;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The sequences of an activity's buttons, on the Harmony 700 user's remote (RF macro commands): listed
    /// beside its commands, one edited, one deleted after its confirmation, each read back from the mock platform.</summary>
    [Collection("Start")]
    public class SequenceScreenTests
    {
        /// <summary>
        /// Resolved from the service locator on every access.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>Signed in as the Harmony 700 user, its Watch Tv activity's buttons opened from the Buttons tab, its two sequences listed.</summary>
        static Screen ActivityButtons()
        {
            var screen = Screen.SignedInOnTheDashboard("h700user");
            // Each Pick selects the list item that matches the predicate; the casts throw if the
            // list holds items of another type.
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
            screen.View("ButtonsControl");
            screen.Pick("ButtonsModeSelectorMolson", i => ((ButtonCustomizationSelectionItem)i).Caption == "Watch Tv");
            screen.Click("ChangeButtonsMolson");
            screen.View("HardButtonsView");
            // the activity's sequences listed beside its commands
            Assert.True(screen.Until(() => Sequences(screen).Items.Count == 2), "errors: " + string.Join("\n", screen.Errors));
            Assert.Equal(new[] { "Movie night", "Lights out" }, Sequences(screen).Items.Cast<Sequence>().Select(s => s.Name));
            return screen;
        }

        static ListBox Sequences(Screen screen)
            => screen.All().OfType<ListBox>().FirstOrDefault(l => l.Items.Count > 0 && l.Items[0] is Sequence) ?? new ListBox();

        /// <summary>The button of that content on the listed sequence of that name.</summary>
        static Button On(Screen screen, string sequence, string button)
        {
            var list = Sequences(screen);
            // Single throws unless exactly one listed sequence has that name; the container is the
            // row generated for it.
            var item = list.ItemContainerGenerator.ContainerFromItem(list.Items.Cast<Sequence>().Single(s => s.Name == sequence));
            // Because of the IsWithin check, an Edit or Delete button belonging to another
            // sequence's row is never picked.
            return screen.All().OfType<Button>().First(b => Equals(b.Content, button) && IsWithin(b, item));
        }

        static bool IsWithin(DependencyObject e, DependencyObject container)
        {
            // Walks from the element up through its visual parents to the root. It returns true
            // when the container is the element itself or one of its ancestors.
            for (; e != null; e = System.Windows.Media.VisualTreeHelper.GetParent(e))
                if (e == container) return true;
            return false;
        }

        [Fact]
        public void ASequenceEditedWithAStepAndADelayIsSavedOnTheActivitysMap()
        {
            using (var screen = ActivityButtons())
            {
                screen.Click(On(screen, "Movie night", "Edit"));
                screen.View("AddSequencesView");
                Assert.Equal("Movie night", screen.Text("SequenceNameTextBox"));

                screen.Click("AddSeqStepButton");
                // The device and command lists fill only after a step is added and a device is
                // picked, so each Pick waits for its items first.
                Assert.True(screen.Until(() => screen.Named<ComboBox>("DeviceComboBox").Items.Count > 0));
                screen.Pick("DeviceComboBox", d => ((Calbelia.Harmony.Web.Data.Web.Device)d).Name == "Sharp LCD46D64P5");
                Assert.True(screen.Until(() => screen.Named<ComboBox>("CommandComboBox").Items.Count > 0));
                screen.Pick("CommandComboBox", c => ((Calbelia.Harmony.Web.Data.Web.LanguageCommand)c).Name == "Play");
                screen.Click("AddSeqDelayButton");
                var delay = screen.Named<System.Windows.Controls.Primitives.RangeBase>("DelayNumericUpDown");
                // A newly added delay is expected to start at 1 before it is set to 3.
                Assert.True(screen.Until(() => delay.Value == 1));
                delay.Value = 3;
                screen.Click("SaveButton");
                // A save counts as done only once the editor has closed and the buttons view is
                // back.
                Assert.True(screen.Until(() => screen.Shows("HardButtonsView") && !screen.Shows("AddSequencesView")), "errors: " + string.Join("\n", screen.Errors));

                // Reads the activity map as the mock platform holds it, using the same activity id
                // and flag as SavedSequences.
                var actions = Platform.ButtonMapOf(new Map.ActivityId { Value = 609L }, true).Sequences.Single(q => q.Name == "Movie night").Actions;
                // Three actions: the sequence's earlier action, then the two added steps at index
                // 1 (the Play command) and index 2 (the 3 delay).
                Assert.Equal(3, actions.Count);
                Assert.Equal("Play", ((Map.ButtonCommandAction)actions[1]).CommandName);
                Assert.Equal(3, ((Map.ButtonDelayAction)actions[2]).Duration);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The names of the sequences on the map of the signed-in account's activity, as the mock platform holds it.</summary>
        static string[] SavedSequences()
            => Platform.ButtonMapOf(new Map.ActivityId { Value = 609L }, true).Sequences.Select(s => s.Name).ToArray();

        [Fact]
        public void ASequenceDeletedAfterItsConfirmationLeavesTheActivitysMapACancelledOneStays()
        {
            using (var screen = ActivityButtons())
            {
                screen.Click(On(screen, "Lights out", "Delete"));
                // A cancel must hide the confirmation and leave both sequences on the saved map.
                screen.Click("DeleteSequenceCancelButton");
                Assert.True(screen.Until(() => screen.Named<FrameworkElement>("DeleteSequenceConfirmControl").Visibility == Visibility.Collapsed));
                Assert.Equal(new[] { "Movie night", "Lights out" }, SavedSequences());

                screen.Click(On(screen, "Lights out", "Delete"));
                screen.Click("DeleteSequenceButton");
                // After the confirmation, the listed sequences drop to one, and the saved map is
                // then checked to match.
                Assert.True(screen.Until(() => Sequences(screen).Items.Count == 1), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(new[] { "Movie night" }, SavedSequences());
                Assert.True(screen.Until(() => screen.Named<FrameworkElement>("DeleteSequenceConfirmControl").Visibility == Visibility.Collapsed));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
