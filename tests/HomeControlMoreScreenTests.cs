using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A multi-code device's IR code set changed from its settings (the mock's ircodeuser, the page's
    /// multiCodeDefaultLangFlow): the teach task's language detection on the plugged remote, the result read back from the
    /// mock platform.</summary>
    [Collection("Start")]
    public class HomeControlMoreScreenTests
    {
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        static long Language => Convert.ToInt64(Platform.SignedInAccount.Devices.First(d => Convert.ToInt64(d.Id.Value) == MockDataModel.MULTICODE_USERDEVICE_ID).GlobalLanguageVersionId.Value);

        /// <summary>Signed in as ircodeuser (with the page's init parameters given), the remote plugged in, the multi-code
        /// TV's settings (DeviceSettingsView).</summary>
        static Screen OnTheTvSettings(params string[] page)
        {
            var screen = Screen.SignedInOnTheDashboard("ircodeuser", page);
            screen.OnTheMockRemote("Connected");
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.View("DevicesControl");
            screen.Wait(0.5);
            screen.Pick("DevicesListBox", d => ((Data.Web.Device)d).Name == "Vistelle VT-55M");
            screen.View("MolsonDevicesUserControl");
            screen.Click("CustomizeRemoteLink");
            screen.View("DeviceSettingsView");
            screen.Wait(1);
            return screen;
        }

        /// <summary>The command asked of the remote is skipped (the TV's remote has no such button): its Skip in the list.</summary>
        static void Skip(Screen screen, string command)
        {
            var learn = (LearnIrUserControl)screen.View("LearnIrUserControl");
            Assert.True(screen.Until(() => learn.ViewModel.SelectedLanguageCommand?.LanguageCommand.Name == command), command + " is not asked");
            screen.Click(screen.All().OfType<Control>().First(b => b.Name == "SkipButton" && ((UILanguageCommand)b.DataContext).LanguageCommand.Name == command));
        }

        /// <summary>Then its power on: the remote learns the signal its user points at it.</summary>
        static void ThePowerOnLearned(Screen screen, string next)
        {
            var remote = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
            var learn = (LearnIrUserControl)screen.View("LearnIrUserControl");
            Assert.True(screen.Until(() => learn.ViewModel.SelectedLanguageCommand?.LanguageCommand.Name == "PowerOn"), "the power on is not asked");
            Assert.True(screen.Until(() => { remote.IRRecieved("0000 0068 0000 000C 0060 0018"); return screen.Shows(next); }, 30), "no " + next + "; errors: " + string.Join("\n", screen.Errors));
        }

        [Fact]
        public void AMultiCodeTvsIrCodeSetIsChangedByTheCommandItsRemoteHasAndConfirmed()
        {
            using (var screen = OnTheTvSettings("multiCodeDefaultLangFlow=true"))
            {
                Assert.Equal(5152, Language);
                screen.Click("DeviceIRLangSettingsRadio");
                screen.Click("NextButton");
                screen.View("MultiCodeDeviceLanguageView", 30);
                Skip(screen, "PowerToggle");
                ThePowerOnLearned(screen, "ConfirmIrView");
                // the second code set (the one with a power on) is the TV's
                Assert.Equal(5153, Language);
                screen.Wait(1);
                Skip(screen, "PowerToggle");
                ThePowerOnLearned(screen, "SuccessView");
                screen.Wait(0.5);
                screen.Click("NextButton");
                screen.View("DeviceSettingsView", 30);
                Assert.Equal(5153, Language);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ACodeSetNotFoundKeepsTheTvsAndWithoutThePagesFlowTheOptionIsNotOffered()
        {
            using (var screen = OnTheTvSettings("multiCodeDefaultLangFlow=true"))
            {
                screen.Click("DeviceIRLangSettingsRadio");
                screen.Click("NextButton");
                screen.View("MultiCodeDeviceLanguageView", 30);
                Skip(screen, "PowerToggle");
                Skip(screen, "PowerOn");
                // neither command: no language found, the TV keeps its code set and the flow goes on
                screen.View("ConfirmIrView", 30);
                Assert.Equal(5152, Language);
            }
            using (var screen = OnTheTvSettings())
            {
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("DeviceIRLangSettingsRadio").Visibility);
            }
        }
    }
}
