using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A new user's guided set-up on the screen, from the host page's sign-in.</summary>
    [Collection("Start")]
    public class GuidedSetUpScreenTests
    {
        [Fact]
        public void TheNewUsersSetUpGoesOnPastItsFirstDeviceToTheActivities()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                screen.Type("EmailTextBox", "newuser");
                screen.Type("PasswordTextBox", "secret");
                screen.Click("SignInButton");
                // its registered remote, never synced: the gallery offers its set-up
                FrameworkElement gallery = screen.View("RemoteGalleryView", 30);
                GalleryScreenTests.Hover(screen, gallery);
                screen.Click("ContinueRemoteSetupButton", gallery);
                screen.View("ModelSearchView", 30);
                screen.Wait(0.5);
                screen.Type("AutoCompleteManufacturer", "Sony");
                screen.Type("ModelTextBox", "KLV542SG2");
                screen.Click("ButtonAdd");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.True(screen.Until(() => screen.Named<ItemsControl>("AccountDevicesList").Items.Cast<Device>().Any(d => d.Name == "Sony KLV542SG2")), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(new[] { "Sony KLV542SG2" }, ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Select(d => d.Name));
                screen.Click("DoneButton");
                screen.View("IntroToActivitiesView", 30);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
