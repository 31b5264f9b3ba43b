/*
 * Drives the dashboard's Settings tab on the mock platform. It changes, saves, restores and
 * cancels the remote's own settings and its remote assistant, and removes the remote from the
 * account, with one cancelled removal first. Each change is read back either from MockDataModel
 * through Setting or from the screen and GlobalState. OnTheSettings brings a Screen to the tab,
 * either by signing in as a named user or by picking the mock's own remote from the gallery.
 * Closed waits for a popup to collapse.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's Settings tab from the start, on the mock platform: the remote's own settings changed,
    /// saved and restored, the remote removed, each change read back from the mock platform or the screen.</summary>
    [Collection("Start")]
    public class SettingsScreenTests
    {
        /// <summary>
        /// Setting returns the first value of the named setting in RemoteSettings[8]. Values are
        /// strings, so the assertions compare text such as "10" or "false"; Single throws if the
        /// name is missing or repeated.
        /// </summary>
        static string Setting(string name) => ServiceLocator.GetInstance().Get<MockDataModel>().RemoteSettings[8].Settings.Single(s => s.Name == name).Values[0];

        /// <summary>From the start, signed in as that user (none: the mock's own account), to the dashboard's Settings tab.</summary>
        static Screen OnTheSettings(string user = null)
        {
            Screen screen;
            if (user != null)
                screen = Screen.SignedInOnTheDashboard(user);
            else
            {
                screen = new Screen();
                // The click is scoped to the element that View returns once the gallery is shown,
                // and HomeControl must then appear within the limit.
                screen.Click("RemoteButton", screen.View("RemoteGalleryView", 40));
                Assert.True(screen.Until(() => screen.Shows("HomeControl"), 30), "errors: " + string.Join("\n", screen.Errors));
            }
            // The item's Name property is read by reflection, so any item type that has one
            // matches; an item without a Name property throws.
            screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Settings");
            screen.View("SettingsControl");
            return screen;
        }

        /// <summary>
        /// Returns false if the popup is still visible when the limit of 5 runs out, so a popup
        /// that stays open fails the assertion with its message.
        /// </summary>
        static bool Closed(Screen screen, string popup) => screen.Until(() => screen.Named<FrameworkElement>(popup).Visibility == Visibility.Collapsed, 5);

        [Fact]
        public void TheRemotesSettingsAreShownChangedAndSavedToThePlatformRestoredAndCancelled()
        {
            using (var screen = OnTheSettings("h650user"))
            {
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("AdvancedSettingsPanel").Visibility);
                screen.Click("MoreLink");
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("SettingsPanel").Visibility);
                screen.Click("RemoteSettingsLink");
                var popup = screen.Named<FrameworkElement>("RemoteSettingsPopupControl");
                Assert.Equal(Visibility.Visible, popup.Visibility);
                // The popup starts from the saved values: glow time 5 with the tilt sensor on.
                Assert.Equal(5, screen.Named<Slider>("RemoteGlowTime").Value);
                Assert.True(screen.Named<RadioButton>("TiltSensorOnRadio").IsChecked);

                // The slider is set to 9, yet the test expects "10" on the platform and 10 on
                // reopening.
                screen.Named<Slider>("RemoteGlowTime").Value = 9;
                screen.Click("TiltSensorOffRadio", popup);
                screen.Click("SaveRemoteSettingsButton", popup);
                Assert.True(Closed(screen, "RemoteSettingsPopupControl"), "the remote settings stay open");
                Assert.Equal("10", Setting("GlowTime"));
                Assert.Equal("false", Setting("TiltSensor"));

                screen.Click("RemoteSettingsLink");
                Assert.Equal(10, screen.Named<Slider>("RemoteGlowTime").Value);
                Assert.True(screen.Named<RadioButton>("TiltSensorOffRadio").IsChecked);
                // Restore is expected to set the tilt radio back to on within the popup. The
                // cancel that follows discards this, so the platform keeps "false".
                screen.Click("RestoreRemoteSettingsButton", popup);
                Assert.True(screen.Named<RadioButton>("TiltSensorOnRadio").IsChecked);
                screen.Click("CancelRemoteSettingsButton", popup);
                Assert.True(Closed(screen, "RemoteSettingsPopupControl"), "the remote settings stay open");
                Assert.Equal("false", Setting("TiltSensor"));

                // Back is expected to hide the advanced panel and show the basic one again.
                screen.Click("BackLink");
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("AdvancedSettingsPanel").Visibility);
                Assert.Equal(Visibility.Visible, screen.Named<FrameworkElement>("SettingsPanel").Visibility);
                Assert.Empty(screen.Errors);
            }
        }
    

        [Fact]
        public void TheRemoteAssistantIsTurnedOnAndSavedToThePlatformAndACancelSavesNothing()
        {
            using (var screen = OnTheSettings("h650user"))
            {
                screen.Click("MoreLink");
                screen.Click("RemoteAssistantLink");
                var popup = screen.Named<FrameworkElement>("RemoteAssistantPopupControl");
                // The assistant starts off, and a cancel after switching it on must leave "false"
                // saved.
                Assert.True(screen.Named<RadioButton>("RemoteAssistantOffRadio").IsChecked);
                screen.Click("RemoteAssistantOnRadio", popup);
                screen.Click("CancelRemoteAssistantButton", popup);
                Assert.True(Closed(screen, "RemoteAssistantPopupControl"), "the remote assistant stays open");
                Assert.Equal("false", Setting("RemoteAssistant"));

                screen.Click("RemoteAssistantLink");
                screen.Click("RemoteAssistantOnRadio", popup);
                screen.Click("SaveRemoteAssistantButton", popup);
                Assert.True(Closed(screen, "RemoteAssistantPopupControl"), "the remote assistant stays open");
                Assert.Equal("true", Setting("RemoteAssistant"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheRemoteRemovedFromTheAccountLeavesItsGalleryAndACancelledRemovalKeepsIt()
        {
            // No user is given, so this runs on the mock's own account, reached from the remote
            // gallery.
            using (var screen = OnTheSettings())
            {
                var popup = screen.Named<FrameworkElement>("DeleteRemotePopupControl");
                screen.Click("RemoveRemoteLink");
                Assert.Equal(Visibility.Visible, popup.Visibility);
                screen.Click("CancelDeleteRemoteButton", popup);
                Assert.True(Closed(screen, "DeleteRemotePopupControl"), "the removal stays open");
                // After the cancelled removal, the account list still holds exactly one account.
                Assert.Single(GlobalState.Accounts);

                screen.Click("RemoveRemoteLink");
                screen.Click("DeleteRemoteButton", popup);
                // Confirming the removal is expected to return to the gallery and empty the
                // account list.
                screen.View("RemoteGalleryView", 30);
                Assert.Empty(GlobalState.Accounts);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
