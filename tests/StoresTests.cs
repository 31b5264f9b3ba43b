using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Xunit;
using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState and the service locator are one per process, so these run one at a time.
    [Collection("GlobalState")]
    public class StoresTests
    {
        [Fact]
        public void ActivityStoreSavesTheActivitiesAndReadsTheAccountsListBack()
        {
            var store = MockProgram.SignIn().Get<ActivityStore>();
            var reordered = new ObservableCollection<Activity>(GlobalState.Account.Activities.Reverse());
            reordered[0].Name = "Movie Night";

            ResponseData saved = null;
            store.SaveActivities(reordered, d => saved = d);
            MockProgram.Pump(() => saved != null);

            Assert.Null(saved.Error);
            Assert.Equal(reordered.Select(a => a.ActivityId), GlobalState.Account.Activities.Select(a => a.ActivityId));
            Assert.Equal("Movie Night", GlobalState.Account.Activities[0].Name);
        }

        [Fact]
        public void DeletingAnActivityDropsItFromTheAccountOnceThePlatformConfirms()
        {
            var store = MockProgram.SignIn().Get<ActivityStore>();
            var activity = GlobalState.Account.Activities.First();
            int before = GlobalState.Account.Activities.Count;

            ResponseData deleted = null;
            store.DeleteActivity(activity.Id, d => deleted = d);
            MockProgram.Pump(() => deleted != null);

            Assert.Null(deleted.Error);
            Assert.Equal(before - 1, GlobalState.Account.Activities.Count);
            Assert.DoesNotContain(activity, GlobalState.Account.Activities);

            // no id: nothing is sent and the callback is not called
            bool called = false;
            store.DeleteActivity(null, d => called = true);
            Assert.False(called);
        }

        [Fact]
        public void SavingANewDeviceGivesItThePlatformsIdAndAddsItToTheDevices()
        {
            var locator = MockProgram.SignIn();
            GlobalState.Product = new Product();
            // the platform's device is read back after the add, with its FAQ: a download that ends on the
            // dispatcher, from a document service no client here can reach (it fails at once)
            var runner = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext());
            GlobalState.SetValue("/martiniWeb/DocumentServiceUrl", "nofaq:faq?m={0}&n={1}&p={2}");
            var orchestrator = locator.Get<DeviceSaveOrchestrator>();
            var device = new Device { Name = "Hall TV", Manufacturer = "Vendor", ModelNumber = "T-100" };
            GlobalState.SetValue("/temp/addDevice", device);
            var state = new StateList();
            state.Task.SetState<DeviceManagerOperation>("/temp/addDeviceOperation", new AddNewDeviceOperation
            {
                DeviceName = "Hall TV", Manufacturer = "Vendor", ModelName = "T-100",
                ReturnIdAsKey = System.Guid.NewGuid(), ParentAccount = GlobalState.Account.Id
            });
            string answer = null;
            try
            {
                Messenger.Publish(new SaveDeviceRequestMessage { State = state, CallBack = s => answer = s });
                MockProgram.Pump(() => answer != null);
            }
            finally
            {
                orchestrator.Dispose();
                System.Threading.SynchronizationContext.SetSynchronizationContext(runner);
            }

            Assert.Equal("Success", answer);
            Assert.True(System.Convert.ToInt64(device.Id.Value) > 0);
            Assert.Contains(device, GlobalState.Devices);
        }

        /// <summary>A device update sent without a callback of its own (a power update here) is answered
        /// through the callback kept from the request before.</summary>
        [Fact]
        public void AnUpdateWithoutACallbackAnswersTheOneKeptBefore()
        {
            var locator = MockProgram.SignIn();
            var orchestrator = locator.Get<DeviceSaveOrchestrator>();
            GlobalState.SetValue("/temp/selectedDevice", GlobalState.Devices.First());
            var answers = new System.Collections.Generic.List<string>();
            try
            {
                Messenger.Publish(new Library.Models.Messages.UpdateDeviceRequestMessage { State = new StateList(), UpdateAction = "Power", CallBack = answers.Add });
                MockProgram.Pump(() => answers.Count == 1);
                Messenger.Publish(new Library.Models.Messages.UpdateDeviceRequestMessage { State = new StateList(), UpdateAction = "Power" });
                MockProgram.Pump(() => answers.Count == 2);
            }
            finally
            {
                orchestrator.Dispose();
            }

            Assert.Equal(new[] { "Success", "Success" }, answers);
        }

        /// <summary>An input update of a device left with no inputs, used by an activity with a chosen
        /// input, answers its caller and leaves that input as it was.</summary>
        [Fact]
        public void AnInputUpdateOfADeviceWithNoInputsAnswersAndKeepsTheActivitiesInput()
        {
            var locator = MockProgram.SignIn();
            var orchestrator = locator.Get<DeviceSaveOrchestrator>();
            var role = GlobalState.Account.Activities.SelectMany(a => a.Roles).First(r => r.DeviceId != null);
            role.SelectedInput = new ActivityInputState { Name = "HDMI 1" };
            GlobalState.SetValue("/temp/selectedDevice", GlobalState.Devices.First(d => d.Id.Equals(role.DeviceId)));
            string answer = null;
            try
            {
                Messenger.Publish(new Library.Models.Messages.UpdateDeviceRequestMessage { State = new StateList(), UpdateAction = "Input", CallBack = s => answer = s });
                MockProgram.Pump(() => answer != null);
            }
            finally
            {
                orchestrator.Dispose();
            }

            Assert.Equal("Success", answer);
            Assert.Equal("HDMI 1", role.SelectedInput.Name);
        }

        [Fact]
        public void AFailedActivityReadRaisesItsErrorAndLeavesTheAccountsList()
        {
            var store = MockProgram.SignIn().Get<ActivityStore>();
            var before = GlobalState.Account.Activities.ToList();
            var error = new System.Exception("platform down");
            Assert.Same(error, Assert.Throws<System.Exception>(() => store.GetActivitiesCompleted(new ObservableCollection<Activity>(), new ResponseData(false, error, null))));
            Assert.Throws<System.Exception>(() => store.GetActivitiesCompleted(null, new ResponseData(true, null, null)));
            Assert.Equal(before, GlobalState.Account.Activities);
        }

        /// <summary>The store set up for a second new activity, the types' roles loaded for the first, is ready
        /// again.</summary>
        [Fact]
        public void AStoreSetUpForASecondNewActivityIsReadyAgain()
        {
            var store = MockProgram.SignIn().Get<ActivityStore>();
            // the start's discovery on the mock platform lists no services
            Data.HarmonyPlatform.Discovery.HarmonyPlatformServices.Instance.LoadServices(null);
            GlobalState.SetValue("/temp/recommendedAvailableActivityTypes", new ObservableCollection<RecommendedActivity>());
            bool ready = false;
            store.Initialize(ActivityType.ListenToMusic, () => ready = true);
            MockProgram.Pump(() => ready);
            Assert.True(ready);

            ready = false;
            store.Initialize(ActivityType.WatchTV, () => ready = true);
            MockProgram.Pump(() => ready);
            Assert.True(ready);
        }

        /// <summary>The content manager's home automation calls, answered at once: a load with Reply and Status, a
        /// save with SaveStatus and the configuration it was given, kept in Saved.</summary>
        public class AutomationService : DispatchProxy
        {
            public AutomationConfigData Reply;
            public HttpStatusCode Status = HttpStatusCode.OK;
            public AutomationConfigData Saved;
            public HttpStatusCode SaveStatus = HttpStatusCode.OK;

            protected override object Invoke(MethodInfo method, object[] args)
            {
                var callback = (Action<AutomationConfigData, HttpStatusCode>)args[args.Length - 1];
                if (method.Name == "SaveAutomationConfig")
                {
                    Saved = (AutomationConfigData)args[0];
                    // a refused save is answered without data, as the content manager does
                    callback(SaveStatus == HttpStatusCode.OK ? Saved : null, SaveStatus);
                }
                else
                    callback(Reply, Status);
                return null;
            }
        }

        /// <summary>An update of the home automation configuration (not the load alone) saves the configuration it
        /// loaded, after the caller's device update, and then ends, with failure when the save is refused; a load that
        /// finds no configuration ends too.</summary>
        [Fact]
        public void AnAutomationUpdateSavesTheConfigurationItLoadedAndALoadOfNoneEnds()
        {
            MockProgram.SignIn();
            GlobalState.Product = new Product { SupportedCapabilities = new ObservableCollection<ProductCapability> { new ProductCapability { Name = "HomeAutomation" } } };
            var manager = DispatchProxy.Create<IWebContentManager, AutomationService>();
            var service = (AutomationService)(object)manager;
            service.Reply = new AutomationConfigData { AutomationConfig = new AutomationConfig { id = "config-1" }, ETag = "1" };

            bool updated = false;
            bool? ended = null;
            AutomationConfigHelper.UpdateHomeAutomationConfigWithSpecificUpdateDetails(manager, () => updated = true, ok => ended = ok);
            MockProgram.Pump(() => ended != null);

            Assert.True(updated);
            Assert.Equal("config-1", service.Saved.AutomationConfig.id);
            Assert.True(ended);

            // the service refuses the save: the update ends with failure
            service.SaveStatus = HttpStatusCode.BadRequest;
            ended = null;
            AutomationConfigHelper.UpdateHomeAutomationConfigWithSpecificUpdateDetails(manager, () => { }, ok => ended = ok);
            MockProgram.Pump(() => ended != null);
            Assert.False(ended);

            // the service keeps no configuration for the account: the gallery's load still ends
            service.Reply = null;
            service.Status = HttpStatusCode.NotFound;
            ended = null;
            AutomationConfigHelper.GetHomeAutomationConfigForCurrentAccount(manager, ok => ended = ok);
            MockProgram.Pump(() => ended != null);
            Assert.True(ended);
        }

        /// <summary>A web enum value whose name the platform's contract lacks (the device search's
        /// ScanAndName) goes to the platform by its number.</summary>
        [Fact]
        public void AnEnumValueThePlatformDoesNotNameGoesByItsNumber()
        {
            ServiceLocator.SetModules(new MockHarmonyPlatformModule(), new HarmonyMockWebModule());
            Assert.Equal(Data.HarmonyPlatform.DeviceManager.PrivateAddType.DidYouMean,
                ConversionHelper.Convert<PrivateAddType, Data.HarmonyPlatform.DeviceManager.PrivateAddType>(PrivateAddType.ScanAndName));
        }
    }
}
