/*
 * Adds a soft button to the first activity's button map through
 * InlineLCDButtonCustomizationViewModel, saves it, and reads the map back through the
 * ButtonMappingViewsTests helpers. The page is created with a navigation callback that records
 * where it navigates. The test pumps until the soft buttons have been read, and again until the
 * save has navigated away. It then checks the new button's text, its command and its menu place.
 */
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
            // Customize sets up the locator for the chosen activity, the first one in the global
            // account.
            var locator = ButtonMappingViewsTests.Customize(() => GlobalState.Account.Activities.First());
            var activity = GlobalState.Account.Activities.First();
            // the live platform lists the devices taking part; the mock leaves it to the test
            activity.ParticipatingDeviceIds = new ObservableCollection<long> { Convert.ToInt64(GlobalState.Account.Devices.First().Id.Value) };
            string navigated = null;
            // The callback records the name the page navigates to, which is expected to be "save"
            // once the save completes.
            var page = ButtonMappingViewsTests.Show<InlineLCDButtonCustomizationViewModel>(locator, c => navigated = c);
            bool read = false;
            // Subscribed before Initialize, so the pump below waits for the page's own request to
            // refresh the soft buttons.
            page.OnRefreshSoftButtonsRequired += (s, e) => read = true;
            page.Initialize();
            MockProgram.Pump(() => read);

            var command = page.Devices.First().LanguageCommands.First();
            // The first command of the first device is converted to a soft button and added to the
            // page's list.
            page.LCDButtonMapList.Add(page.ConvertLanguageCommandToSoftRemoteButton(command));
            page.HandleSaveClick();
            MockProgram.Pump(() => navigated != null);

            Assert.Equal("save", navigated);
            var soft = ButtonMappingViewsTests.ReadBack(locator, null, activity.Id).Buttons.OfType<SoftRemoteButton>().Single();
            Assert.Equal(command.Name, soft.TextOnRemote);
            Assert.Equal(command.Name, ((ButtonCommandAction)soft.ButtonAction).CommandName);
            // The button is expected in the activity's own menu, named "Activity." plus the
            // activity id, at index 0 as its only soft button.
            Assert.Equal("Activity." + activity.Id.Value, soft.MenuItem.MenuName);
            Assert.Equal(0, soft.MenuItem.IndexInMenu);
        }
    }
}
