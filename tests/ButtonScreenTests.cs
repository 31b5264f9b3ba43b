using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Xunit;
using Map = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using LanguageCommand = Calbelia.Harmony.Web.Data.Web.LanguageCommand;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The remote's buttons mapped from the start, on the mock platform: from the dashboard's Buttons tab,
    /// commands dropped on the remote's buttons and its screen, sequences and favourite channels, each saved and
    /// read back from the mock platform.</summary>
    [Collection("Start")]
    public class ButtonScreenTests
    {
        const string Tv = "Sony KdL-45DC23";

        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>The dashboard's Buttons tab, from the start: the gallery's remote, then the tab.</summary>
        static Screen ButtonsTab()
        {
            // a new program: the web button mapping manager attaches its handlers to the platform's
            // client once a process, and this program's container has a client of its own
            typeof(WebUserButtonMappingManager).GetField("loaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            var screen = new Screen();
            screen.View("RemoteGalleryView", 40);
            screen.Click("RemoteButton");
            Assert.True(screen.Until(() => screen.Shows("HomeControl"), 30), "no home control; errors: " + string.Join("\n", screen.Errors));
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
            screen.View("ButtonsControl");
            return screen;
        }

        static bool Names(object item, string name) => ((ButtonCustomizationSelectionItem)item).Caption == name;

        static FrameworkElement CommandItem(Screen screen, string name)
            => screen.All().OfType<TextBlock>().First(t => t.DataContext is LanguageCommand && ((LanguageCommand)t.DataContext).Name == name);

        static FrameworkElement RemoteButton(Screen screen, string key)
            => screen.All().OfType<ContentControl>().First(c => !(c is ListBoxItem) && c.DataContext is UIButton && ((UIButton)c.DataContext).PathKey == key);

        /// <summary>The map of the signed-in account's device of that name, as the mock platform holds it.</summary>
        static Map.DeviceButtonMap SavedMap(string deviceName)
            => (Map.DeviceButtonMap)Platform.ButtonMapOf(new Map.DeviceId { Value = Platform.SignedInAccount.Devices.First(d => d.Name == deviceName).Id.Value }, false);

        static string CommandOn(Map.DeviceButtonMap map, string key)
            => ((Map.ButtonCommandAction)map.Buttons.OfType<Map.HardRemoteButton>().Single(b => b.ButtonKey == key).ButtonAction).CommandName;

        [Fact]
        public void TwoHardButtonsGivenADevicesCommandsAreSavedOnTheDevicesMap()
        {
            using (var screen = ButtonsTab())
            {
                screen.Pick("ButtonsModeSelectorHarmony300", i => Names(i, Tv));
                screen.Click("ChangeButtonsHarmony300");
                screen.View("HardButtonsView");
                Assert.True(screen.Until(() => screen.Named<ListBox>("listBoxRemote").Items.Count > 0 && screen.Named<ListBox>("Commands").Items.Count > 0));
                screen.Wait(1);

                screen.Drag(CommandItem(screen, "Stop"), RemoteButton(screen, "Play"));
                screen.Drag(CommandItem(screen, "Play"), RemoteButton(screen, "Pause"));
                screen.Click("Ok");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("HardButtonsView")), "errors: " + string.Join("\n", screen.Errors));

                var map = SavedMap(Tv);
                Assert.Equal("Stop", CommandOn(map, "Play"));
                Assert.Equal("Play", CommandOn(map, "Pause"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ACommandDroppedOnTheScreensButtonsIsSavedAsASoftButtonOfTheDevice()
        {
            using (var screen = ButtonsTab())
            {
                screen.Pick("ScreenOptionsModeSelector", i => Names(i, Tv));
                screen.Click("ChangeScreenOptions");
                screen.View("InlineLCDButtonCustomizationView");
                Assert.True(screen.Until(() => screen.Named<ListBox>("Commands").Items.Count > 0));
                screen.Wait(1);

                screen.Drag(CommandItem(screen, "Guide"), screen.Named<FrameworkElement>("dragDropTarget"));
                Assert.Equal("Guide", screen.Text("TextOnRemote", screen.Named<ListBox>("favListBox")));
                screen.Click("Save");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("InlineLCDButtonCustomizationView")), "errors: " + string.Join("\n", screen.Errors));

                var soft = SavedMap(Tv).Buttons.OfType<Map.SoftRemoteButton>().Single();
                Assert.Equal("Guide", soft.TextOnRemote);
                Assert.Equal("Guide", ((Map.ButtonCommandAction)soft.ButtonAction).CommandName);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
