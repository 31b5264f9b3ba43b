using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A private display device added on a product with the SecondaryDevice capability (the mock's
    /// h700user's Harmony 700), whose add device task's activity navigator leads it to its input menu's commands.</summary>
    [Collection("Start")]
    public class PrivateDeviceScreenTests
    {
        [Fact]
        public void APrivateTvsInputMenuRefusesNextWithoutItsCommandAndTeachesTheMissingOne()
        {
            using (var screen = Screen.SignedInOnTheDashboard("h700user"))
            {
                screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Device");
                screen.Click("AddDeviceLink", screen.View("DevicesControl"));
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                screen.Type("AutoCompleteManufacturer", "Acme");
                screen.Type("ModelTextBox", "TV-100");
                screen.Click("ButtonAdd");
                screen.Click("OkButton", screen.View("PrivateDeviceConfirmationUserControl"));
                screen.View("DeviceMetaDataView");
                screen.Wait(0.5);
                screen.Pick("DeviceTypeList", resolver => resolver.GetType().Name == "DisplayResolver");
                screen.Click("NextButton");
                var inputs = screen.View("AddPrivateDeviceInputView");
                screen.Wait(0.5);
                // the list shown (a Display type has no row in 007's roles matrix, so the page words it as an audio device's)
                screen.Pick("radioButtonListControlForAudioDevice", item => (string)((FrameworkElement)item).Tag == "Discrete");
                screen.Click("NextButton", inputs);
                // the input menu's page: a TV with a button for each input is asked for its next input command only
                var menu = screen.View("ConfirmCommandsInputMenuView");
                screen.Wait(0.5);
                Assert.Equal(Visibility.Visible, screen.Named<StackPanel>("MoveDownInputMenuPanel", menu).Visibility);
                Assert.Equal(Visibility.Collapsed, screen.Named<StackPanel>("ShowInputMenuPanel", menu).Visibility);
                Assert.Null(screen.Named<ComboBox>("MoveDownInputMenuDropDown", menu).SelectedItem);
                Assert.False(screen.Named<Button>("NextButton", menu).IsEnabled);
                // its command missing: the teach task teaches it on the plugged remote and leads back
                var remote = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
                remote.RemoteConnected();
                screen.Click("moveDownInputButton", menu);
                screen.View("TeachIrSingleCommandView", 30);
                Assert.True(screen.Until(() => { remote.IRRecieved("0000 006D 0022"); return screen.Shows("AddInputSuccessView"); }));
                screen.Click("FinishButton");
                menu = screen.View("ConfirmCommandsInputMenuView", 30);
                // cancel confirmed ends the add on the dashboard, the TV not kept
                screen.Click("CancelButton", menu);
                screen.Click("PART_ConfirmButton", screen.Named<Control>("CancelConfirmControl", menu));
                screen.View("DashBoardView", 30);
                Assert.DoesNotContain(ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices, d => d.Name == "Acme TV-100");
                Assert.Empty(screen.Errors);
            }
        }
    }
}
