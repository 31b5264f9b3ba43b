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
        const string Tv = "Sony KdL-46EX5";

        static T Saved<T>() => ServiceLocator.GetInstance().Get<MockDataModel>().UserFeatures[MockDataModel.SETTINGS_TV_USERDEVICE_ID].OfType<T>().Single();

        /// <summary>Signed in as the settings user, the TV's settings, an option picked and Next.</summary>
        static Screen Settings(string option, string view)
        {
            var screen = DeviceSettingsScreenTests.Delays(Screen.SignedInOnTheDashboard("settingsuser"), Tv);
            screen.Click("FinishButton");
            DeviceSettingsScreenTests.SettingsOption(screen, option, view);
            return screen;
        }

        [Fact]
        public void ThePowerMethodChangedToDiscreteIsSavedWithItsPowerOnAndOffCommandsBackAndCancelLeaveItAsItWas()
        {
            using (var screen = Settings("PowerSettingsRadio", "AddPrivateDevicePowerMethodView"))
            {
                screen.Click("BackButton");
                Assert.True(screen.Until(() => screen.Shows("DeviceSettingsView") && !screen.Shows("AddPrivateDevicePowerMethodView")));
                DeviceSettingsScreenTests.SettingsOption(screen, "PowerSettingsRadio", "AddPrivateDevicePowerMethodView");
                screen.Click("CancelButton");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("AddPrivateDevicePowerMethodView"), 30));
                Assert.Equal(Feature.PowerType.Toggle, Saved<Feature.PowerFeature>().PowerTypeId);

                DeviceSettingsScreenTests.Delays(screen, Tv).Click("FinishButton");
                DeviceSettingsScreenTests.SettingsOption(screen, "PowerSettingsRadio", "AddPrivateDevicePowerMethodView");
                screen.Click("DiscreteRadio");
                screen.Click("NextButton");
                var commands = screen.View("ConfirmPowerCommandsView");
                screen.Wait(1);
                Assert.False(screen.Named<System.Windows.Controls.Button>("NextButton", commands).IsEnabled);
                screen.Click("AddPowerOnStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOn", screen.Named<FrameworkElement>("customPowerOnGrid", commands));
                screen.Click("AddPowerOffStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOff", screen.Named<FrameworkElement>("customPowerOffGrid", commands));
                screen.Click("NextButton", commands);
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);

                var power = Saved<Feature.PowerFeature>();
                Assert.Equal(Feature.PowerType.Discrete, power.PowerTypeId);
                Assert.Equal("PowerOn", ((Feature.IRPressAction)power.PowerOnActions.Single()).IRCommandName);
                Assert.Equal("PowerOff", ((Feature.IRPressAction)power.PowerOffActions.Single()).IRCommandName);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
