using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;
using Feature = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The customer-support start (the page's csOperation and deviceId): supportuser signed in with remember
    /// me, the next start signs in by itself and opens the page of the operation for the device; its Cancel ends the
    /// operation (temp/ExternalInvocation) and keeps the mock as it was, its change is read back from the mock.</summary>
    [Collection("Start")]
    public class CustomerSupportScreenTests
    {
        const string Tv = "5000";

        static Feature.DeviceFeature[] Saved() => ServiceLocator.GetInstance().Get<MockDataModel>().UserFeatures[MockDataModel.SETTINGS_TV_USERDEVICE_ID].ToArray();

        static bool Operating => GlobalState.GetValue<string>("temp/ExternalInvocation") == "Flask";

        /// <summary>supportuser signed in with remember me on the host page's sign-in, then the start again with the
        /// customer-support parameters, on the operation's page.</summary>
        static Screen Started(string operation, string view)
        {
            using (var first = new Screen("HostAppMode=true"))
            {
                first.View("LoginView", 30);
                first.Type("EmailTextBox", "supportuser");
                first.Type("PasswordTextBox", "secret");
                first.Named<System.Windows.Controls.CheckBox>("RememberMeCheckBox").IsChecked = true;
                first.Click("SignInButton");
                first.View("WelcomeView", 30);
            }
            var screen = Screen.StartAgain("HostAppMode=true", "csOperation=" + operation, "deviceId=" + Tv, "accountId=674");
            screen.View(view, 40);
            Assert.True(Operating);
            return screen;
        }

        [Fact]
        public void ThePowerSettingsOperationSavesTheTvsPowerMethodAndItsCancelKeepsIt()
        {
            using (var screen = Started("cspowersettings", "AddPrivateDevicePowerMethodView"))
            {
                screen.Click("DiscreteRadio");
                screen.Click("CancelButton");
                Assert.False(Operating);
                Assert.Equal(Feature.PowerType.Toggle, Saved().OfType<Feature.PowerFeature>().Single().PowerTypeId);
            }
            using (var screen = Screen.StartAgain("HostAppMode=true", "csOperation=cspowersettings", "deviceId=" + Tv))
            {
                screen.View("AddPrivateDevicePowerMethodView", 40);
                screen.Click("DiscreteRadio");
                screen.Click("NextButton");
                var commands = screen.View("ConfirmPowerCommandsView");
                screen.Click("AddPowerOnStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOn", screen.Named<FrameworkElement>("customPowerOnGrid", commands));
                screen.Click("AddPowerOffStepButton", commands);
                screen.Pick("CommandComboBox", c => ((Data.Web.LanguageCommand)c).Name == "PowerOff", screen.Named<FrameworkElement>("customPowerOffGrid", commands));
                screen.Click("NextButton", commands);
                Assert.True(screen.Until(() => !Operating), "errors: " + string.Join("\n", screen.Errors));
                var power = Saved().OfType<Feature.PowerFeature>().Single();
                Assert.Equal(Feature.PowerType.Discrete, power.PowerTypeId);
                Assert.Equal("PowerOn", ((Feature.IRPressAction)power.PowerOnActions.Single()).IRCommandName);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheInputSettingsOperationSavesTheTvsNextInputCommandAndItsCancelKeepsItsInputs()
        {
            using (var screen = Started("csinputsettings", "AddPrivateDeviceInputView"))
            {
                screen.Pick("radioButtonListControlForAudioDevice", i => (string)((FrameworkElement)i).Tag == "Discrete");
                screen.Click("CancelButton");
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                Assert.False(Operating);
                Assert.Empty(Saved().OfType<Feature.InputFeature>().Single().NextActions ?? new());
            }
            using (var screen = Screen.StartAgain("HostAppMode=true", "csOperation=csinputsettings", "deviceId=" + Tv))
            {
                screen.View("AddPrivateDeviceInputView", 40);
                screen.Pick("radioButtonListControlForAudioDevice", i => (string)((FrameworkElement)i).Tag == "Discrete");
                screen.Click("NextButton");
                var menu = screen.View("ConfirmCommandsInputMenuView");
                screen.Pick("MoveDownInputMenuDropDown", c => ((Data.Web.LanguageCommand)c).Name == "InputNext", menu);
                screen.Click("NextButton", menu);
                screen.Wait(1);
                screen.Click("NextButton", screen.View("CollectInputsView"));
                var power = screen.View("PowerAndResetView");
                screen.Pick("ReturnSameInputList", i => (string)((FrameworkElement)i).Tag == "false", power);
                screen.Click("NextButton", power);
                Assert.True(screen.Until(() => !Operating), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal("InputNext", ((Feature.IRPressAction)Saved().OfType<Feature.InputFeature>().Single().NextActions.Single()).IRCommandName);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
