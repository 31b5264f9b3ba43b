using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState, the service locator and the messenger are one per process.
    [Collection("GlobalState")]
    public class SoftButtonSaveTests
    {
        [Fact]
        public void ASoftButtonAddedToAnActivitysMapIsSavedAndReadBackWithItsMenuPlace()
        {
            var locator = ButtonMappingViewsTests.Customize(() => GlobalState.Account.Activities.First());
            var activity = GlobalState.Account.Activities.First();
            // the live platform lists the devices taking part; the mock leaves it to the test
            activity.ParticipatingDeviceIds = new ObservableCollection<long> { Convert.ToInt64(GlobalState.Account.Devices.First().Id.Value) };
            string navigated = null;
            var page = ButtonMappingViewsTests.Show<InlineLCDButtonCustomizationViewModel>(locator, c => navigated = c);
            bool read = false;
            page.OnRefreshSoftButtonsRequired += (s, e) => read = true;
            page.Initialize();
            MockProgram.Pump(() => read);

            var command = page.Devices.First().LanguageCommands.First();
            page.LCDButtonMapList.Add(page.ConvertLanguageCommandToSoftRemoteButton(command));
            page.HandleSaveClick();
            MockProgram.Pump(() => navigated != null);

            Assert.Equal("save", navigated);
            var soft = ButtonMappingViewsTests.ReadBack(locator, null, activity.Id).Buttons.OfType<SoftRemoteButton>().Single();
            Assert.Equal(command.Name, soft.TextOnRemote);
            Assert.Equal(command.Name, ((ButtonCommandAction)soft.ButtonAction).CommandName);
            Assert.Equal("Activity." + activity.Id.Value, soft.MenuItem.MenuName);
            Assert.Equal(0, soft.MenuItem.IndexInMenu);
        }

        [Fact]
        public void ACommandDroppedOnASlideOutKeypadButtonIsSavedOnTheDevicesMap()
        {
            var locator = ButtonMappingViewsTests.Customize(() => GlobalState.Account.Devices.First());
            var device = GlobalState.Account.Devices.First();
            // the device's map holds a keypad button, saved as the program saves a map
            var store = locator.Get<ButtonMappingStore>();
            store.CurrentButtonMap = ButtonMappingViewsTests.ReadBack(locator, device.Id, null);
            store.CurrentButtonMap.Buttons.Add(new SlideOutKeypadButton { ButtonKey = "Red" });
            ResponseData seeded = null;
            store.SaveButtonMapsAsync(device.Id, store.CurrentButtonMap.Buttons, r => seeded = r);
            MockProgram.Pump(() => seeded != null);
            Assert.Null(seeded.Error);

            ObservableCollection<KeypadButton> keypad = null;
            ObservableCollection<LanguageCommand> commands = null;
            Action<KeypadButtonsPopulatedMessage> shown = m => keypad = m.KeypadButtons;
            Action<LanguageCommandsRetrievedMessage> listed = m => commands = m.LanguageCommands;
            Messenger.Subscribe(shown);
            Messenger.Subscribe(listed);
            try
            {
                var page = locator.Get<SlideOutKeypadCustomizationViewModel>();
                page.Initialize();
                MockProgram.Pump(() => keypad != null && commands != null);

                var red = keypad.Single();
                Assert.Equal("Red", red.PathKey);
                var command = commands.First();
                page.ModifyKeypadButtonAssignment(red, command);

                var saved = ButtonMappingViewsTests.ReadBack(locator, device.Id, null).Buttons.OfType<SlideOutKeypadButton>().Single();
                Assert.Equal("Red", saved.ButtonKey);
                Assert.Equal(command.Name, Assert.IsType<ButtonCommandAction>(saved.ButtonAction).CommandName);
            }
            finally
            {
                Messenger.Unsubscribe(shown);
                Messenger.Unsubscribe(listed);
            }
        }
    }
}
