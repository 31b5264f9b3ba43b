using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState and the service locator are one per process, so these run one at a time.
    [Collection("GlobalState")]
    public class MockPlatformTests
    {
        class RestModule : StandardModule
        {
            public override void Load()
            {
                Bind<Data.RestPlatform.IRestService>().To<Data.RestPlatform.RestService>();
            }
        }

        static ServiceLocator SignIn()
        {
            ServiceLocator.SetModules(new MockHarmonyPlatformModule { ExpectedLogin = true }, new HarmonyMockWebModule(), new RestModule());
            GlobalState.Account = null;
            var locator = ServiceLocator.GetInstance();
            var controller = locator.Get<LoginController>();
            LoginCompletedResult result = null;
            controller.LoginCompleted += (s, e) => result = e.Value;
            controller.Login("Pat.Rivers@mail.example", "secret", false);
            Pump(() => result != null);
            Assert.True(result.Success);
            return locator;
        }

        static void Pump(System.Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Dispatcher.Main.RunPending();
        }

        [Fact]
        public void ANewActivityIsSetUpWithThePlatformsRolesForItsType()
        {
            var store = SignIn().Get<ActivityStore>();
            GlobalState.Product = new Product();
            // the start's discovery on the mock platform lists no services
            Data.HarmonyPlatform.Discovery.HarmonyPlatformServices.Instance.LoadServices(null);
            // what the available activities cache keeps from the platform's recommendation
            GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", new ObservableCollection<RecommendedActivity> { new RecommendedActivity { Type = ActivityType.WatchTV, SuggestedDisplay = "" } });
            bool ready = false;
            store.Initialize(ActivityType.WatchTV, () => ready = true);
            Pump(() => ready);

            Assert.True(ready);
            // no device chosen: the watch TV roles are missing, the picture first
            Assert.Equal(ActivityRole.DisplayPicture, store.GetFirstUnSatisfiedRole());
            // the account's TV and receiver fill every role of watching TV
            store.SelectedDevicesInActivity = GlobalState.Devices.Select(d => d.DeviceId).ToList();
            Assert.Equal(ActivityRole.None, store.GetFirstUnSatisfiedRole());
        }
    }
}
