/*
 * Tests of the data access layer. The mock desktop service is resolved through its Ninject module
 * and driven by hand. The web managers and directors are instead given a PendingClient, a
 * DispatchProxy that keeps each service call and only raises its completion event when the test
 * calls Complete. That lets a test start several calls, answer them later in any order, and check
 * that each answer reaches its own caller once. It also checks that failed answers surface as
 * ServerCommunicationException codes. Complete must name the call by its zero-based index in the
 * order the calls were made on that proxy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Director = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Operation;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class DataAccessTests
    {
        /// <summary>dsmock=true: the module that MartiniCoreApp loads hands the program and the debug
        /// viewer one mock desktop service, whose remote is plugged in and learns an IR command.</summary>
        [Fact]
        public void MockDesktopServiceLearnsIrFromThePluggedRemote()
        {
            // The same module that dsmock=true loads; both lookups below come from this kernel.
            var kernel = new StandardKernel(new MockDesktopServicesModule());
            var client = kernel.Get<IDesktopServiceClient>();
            var debugViewer = kernel.Get<MockDesktopServiceClient>();
            // Assert.Same proves the program's client and the debug viewer's client are one
            // object, so what the viewer does reaches the program's subscribers.
            Assert.Same(client, debugViewer);

            // events keeps one line per unit initialization; completed keeps the args of the
            // latest OperationCompleted.
            var events = new List<string>();
            OperationEventArgs completed = null;
            client.UnitInitialized += (s, e) => events.Add("initialized " + e.Unit.Guid);
            client.OperationCompleted += (s, e) => completed = e;
            // Initialize and StartUnitMonitoring come before the remote is named and connected, so
            // the connection below is the only one seen; the single "initialized remote-1" entry
            // depends on SetRemoteGUID running before RemoteConnected.
            client.Initialize();
            client.StartUnitMonitoring();
            debugViewer.SetRemoteGUID("remote-1");
            debugViewer.RemoteConnected();

            client.StartOperation(null, "learnir");
            // Starting learnir does not complete it: the operation waits for IR data.
            Assert.Null(completed);
            // The viewer hands in the received IR; this completes the pending learnir with that
            // data.
            debugViewer.IRRecieved("F8C4EP0A63");

            Assert.Equal(new[] { "initialized remote-1" }, events);
            Assert.Equal("learnir", completed.Name);
            Assert.Null(completed.Error);
            // The received IR string comes back unchanged as LearnIRData.
            Assert.Equal("F8C4EP0A63", completed.LearnIRData);
        }

        [Fact]
        public void MockDesktopServiceCarriesTheChosenDsErrorAndStopsWaitingOnUnplug()
        {
            // With a DS error chosen, the sync completes with a DesktopServiceException of that
            // code. synced is read right after BeginSyncRemote, so the completion is raised before
            // that call returns.
            var client = new MockDesktopServiceClient { SelectedDsError = "DS0100" };
            DesktopServiceEventArgs synced = null;
            client.SyncRemoteCompleted += (s, e) => synced = e;
            client.BeginSyncRemote(null);
            Assert.Equal("DS0100", Assert.IsType<DesktopServiceException>(synced.Error).Code);

            client.SelectedDsError = string.Empty;
            OperationEventArgs completed = null;
            client.OperationCompleted += (s, e) => completed = e;
            client.StartOperation(null, "learnir");
            // The remote is unplugged while learnir waits; IR arriving afterwards completes
            // nothing, so the unplug ended the wait.
            client.RemoteDisconnected();
            client.IRRecieved("F8C4");
            Assert.Null(completed);
        }

        /// <summary>A service client whose calls wait: each call's user state is kept, and Complete raises
        /// the named completion event for the i-th call.</summary>
        public class PendingClient : DispatchProxy
        {
            /// <summary>
            /// Subscribers per event name, combined from the add_ and remove_ accessor calls made
            /// through the proxy.
            /// </summary>
            private readonly Dictionary<string, Delegate> m_Handlers = new Dictionary<string, Delegate>();
            /// <summary>
            /// The last argument of each non-accessor call, in call order; the index here is the
            /// call number that Complete takes.
            /// </summary>
            public readonly List<object> States = new List<object>();

            /// <summary>
            /// Every member of the proxied interface lands here, event accessors included.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Strips up to the first underscore: "add_GetDeviceCompleted" gives
                // "GetDeviceCompleted". A name with no underscore gives IndexOf -1, so +1 keeps
                // the whole name.
                string name = method.Name.Substring(method.Name.IndexOf('_') + 1);
                // handlers stays null when nothing is subscribed yet; Delegate.Combine(null, d)
                // then yields d alone.
                m_Handlers.TryGetValue(name, out Delegate handlers);
                if (method.Name.StartsWith("add_")) m_Handlers[name] = Delegate.Combine(handlers, (Delegate)args[0]);
                else if (method.Name.StartsWith("remove_")) m_Handlers[name] = Delegate.Remove(handlers, (Delegate)args[0]);
                else States.Add(args[args.Length - 1]);
                return null;
            }

            /// <summary>
            /// completedEvent names the event, args builds its event args from the kept state, and
            /// call picks which kept call answers; an out-of-range call throws from the list.
            /// </summary>
            public void Complete(string completedEvent, Func<object, EventArgs> args, int call)
            {
                m_Handlers.TryGetValue(completedEvent, out Delegate handlers);
                // DynamicInvoke wraps an exception thrown by a handler in
                // TargetInvocationException, which the failure tests unwrap through
                // InnerException. With no subscribers nothing is raised.
                handlers?.DynamicInvoke(this, args(States[call]));
            }
        }

        /// <summary>Two deletions, and two token requests, sent before the first answer: each answer
        /// reaches its own caller once.</summary>
        [Fact]
        public void OverlappingCallsOnTheSharedClientAreEachAnsweredOnce()
        {
            var deletion = DispatchProxy.Create<IDeletionManagerClient, PendingClient>();
            var manager = new WebDeletionManager { deletionManagerClient = deletion, AccessTimer = new WebDispatcherTimer() };
            var answered = new List<object>();
            // Three calls go out on one client before any answer, kept as calls 0 "first", 1
            // "second" and 2 "device".
            manager.DeleteActivitiesAsync(new AccountId { Value = 7L }, new ObservableCollection<ActivityId> { new ActivityId { Value = 1L } }, d => answered.Add(d.UserState), "first");
            manager.DeleteActivitiesAsync(new AccountId { Value = 7L }, new ObservableCollection<ActivityId> { new ActivityId { Value = 2L } }, d => answered.Add(d.UserState), "second");
            manager.DeleteDevicesAsync(new AccountId { Value = 7L }, new ObservableCollection<DeviceId> { new DeviceId { Value = 5L } }, d => answered.Add(d.UserState), "device");
            // DispatchProxy.Create returns the interface type; the object is a PendingClient, so
            // it is cast through object.
            var pending = (PendingClient)(object)deletion;
            // Each completion is raised to every handler subscribed to that event. A handler that
            // answered every waiting caller would put duplicates into answered, so the exact list
            // proves each answer went to its own caller once.
            pending.Complete("DeleteActivitiesCompleted", s => new AsyncCompletedEventArgs(null, false, s), 0);
            pending.Complete("DeleteActivitiesCompleted", s => new AsyncCompletedEventArgs(null, false, s), 1);
            pending.Complete("DeleteDevicesCompleted", s => new AsyncCompletedEventArgs(null, false, s), 2);
            Assert.Equal(new object[] { "first", "second", "device" }, answered);

            var security = DispatchProxy.Create<ISecurityDirectorClient, PendingClient>();
            var director = new WebSecurityDirector { WebSecurityDirectorClient = security };
            var tokens = new List<string>();
            // This director gets no AccessTimer; each callback records the token it is given.
            director.GetUserAuthTokenAsync("a@mail.example", "pw", (t, d) => tokens.Add(t.UserAuthToken), null);
            director.GetUserAuthTokenAsync("b@mail.example", "pw", (t, d) => tokens.Add(t.UserAuthToken), null);
            // Call 0 is answered with "token-0" and call 1 with "token-1", so the expected order
            // shows which caller got which answer.
            foreach (int call in new[] { 0, 1 })
            {
                ((PendingClient)(object)security).Complete("GetUserAuthTokenCompleted", s => new Data.HarmonyPlatform.SecurityDirector.GetUserAuthTokenCompletedEventArgs(
                    new object[] { new Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse { UserAuthToken = "token-" + call } }, null, false, s), call);
            }
            Assert.Equal(new[] { "token-0", "token-1" }, tokens);
        }

        /// <summary>A device read that the service answers with no device reaches its caller, with none.</summary>
        [Fact]
        public void ADeviceReadAnsweredWithNoDeviceCallsBackWithNone()
        {
            var client = DispatchProxy.Create<IDeviceManagerClient, PendingClient>();
            var manager = new WebDeviceManager { DeviceManagerClient = client, AccessTimer = new WebDispatcherTimer() };
            var answers = new List<Device>();
            manager.GetDeviceAsync(new DeviceId { Value = 5L }, (device, data) => answers.Add(device), null);
            ((PendingClient)(object)client).Complete("GetDeviceCompleted", s => new Data.HarmonyPlatform.DeviceManager.GetDeviceCompletedEventArgs(new object[] { null }, null, false, s), 0);
            // The callback still runs once, with a null device.
            Assert.Equal(new Device[] { null }, answers);
        }

        /// <summary>Two device reads sent before the first answer: each answer reaches its own caller once.</summary>
        [Fact]
        public void OverlappingDeviceReadsAreEachAnsweredOnce()
        {
            var client = DispatchProxy.Create<IDeviceManagerClient, PendingClient>();
            var manager = new WebDeviceManager { DeviceManagerClient = client, AccessTimer = new WebDispatcherTimer() };
            var answered = new List<object>();
            // Two reads of different devices kept as calls 0 and 1; answered records each
            // callback's user state.
            manager.GetDeviceAsync(new DeviceId { Value = 5L }, (device, data) => answered.Add(data.UserState), "first");
            manager.GetDeviceAsync(new DeviceId { Value = 6L }, (device, data) => answered.Add(data.UserState), "second");
            foreach (int call in new[] { 0, 1 })
            {
                ((PendingClient)(object)client).Complete("GetDeviceCompleted", s => new Data.HarmonyPlatform.DeviceManager.GetDeviceCompletedEventArgs(new object[] { null }, null, false, s), call);
            }
            Assert.Equal(new object[] { "first", "second" }, answered);
        }

        /// <summary>A favorite channel image delete batch in which a delete fails answers its callback
        /// with a server communication error, the failed button in the details.</summary>
        [Fact]
        public void AFailedFavoriteChannelImageDeleteAnswersItsCallbackWithTheError()
        {
            var client = DispatchProxy.Create<IAmazonS3ImageManagerClient, PendingClient>();
            // The store info gives the bucket and a DELETE signature for the manager's delete
            // calls.
            var manager = new WebFavoriteChannelImageManager { AmazonS3ImageManagerClient = client, ImageStoreInfo = new ImageStoreInfo { Bucket = "images", Signatures = new Dictionary<OperationType, string> { { OperationType.DELETE, "signature" } } } };
            var deleted = new SoftRemoteButton { ButtonImageKey = "channel_120.png" };
            var failed = new SoftRemoteButton { ButtonImageKey = "channel_121.png" };
            ResponseData answer = null;
            // Both buttons go out in one batch with one callback; each delete is its own pending
            // call, 0 for channel_120 and 1 for channel_121.
            manager.DeleteImage(new List<SoftRemoteButton> { deleted, failed }, d => answer = d);
            var pending = (PendingClient)(object)client;
            pending.Complete("DeleteObjectCompleted", s => new Data.HarmonyPlatform.AmazonS3ImageManager.DeleteObjectCompletedEventArgs(null, null, false, s), 0);
            // Call 0 succeeds and call 1 fails; answer is read only after both have completed.
            pending.Complete("DeleteObjectCompleted", s => new Data.HarmonyPlatform.AmazonS3ImageManager.DeleteObjectCompletedEventArgs(null, new Exception("store down"), false, s), 1);

            Assert.Equal(CustomErrorCodes.ServerCommunicationError, Assert.IsType<ServerCommunicationException>(answer.Error).ErrorCode);
            // The user state comes wrapped in HarmonyWebUserState; inside it are the details whose
            // FailedList holds only the button whose delete failed.
            var details = Assert.IsType<S3ResponseDetails>(((HarmonyWebUserState)answer.UserState).UserState);
            Assert.Equal(new[] { failed }, details.FailedList);
        }

        /// <summary>Account director and button mapping reads whose service call fails raise the data
        /// access error of that failure (the handler runs where the answer arrives).</summary>
        [Fact]
        public void FailedServiceReadsRaiseTheirDataAccessError()
        {
            var client = DispatchProxy.Create<IUserAccountDirectorClient, PendingClient>();
            var director = new WebUserAccountDirector { UserAccountDirectorClient = client, AccessTimer = new WebDispatcherTimer() };
            var account = new AccountId { Value = 7L };
            // Four reads on one director client, kept as calls 0 to 3 in this order. Their
            // callbacks do nothing, because failures are expected to be thrown from the completion
            // handler.
            director.GetAccountsProducts_LoginAsync(new ObservableCollection<AccountId> { account }, (p, d) => { }, null);
            director.GetRecommendedActivitiesAsync(account, null, (t, d) => { }, null);
            director.GetActivityRolesAsync(account, null, null, (r, d) => { }, null);
            director.GetActivityTypesAndRolesAsync(account, (r, d) => { }, null);
            var mapping = DispatchProxy.Create<IUserButtonMappingManagerClient, PendingClient>();
            // The button mapping manager has its own proxy, so its read is call 0 there.
            new WebUserButtonMappingManager { ButtonMappingManagerClient = mapping, AccessTimer = new WebDispatcherTimer() }.GetImageStoreInfoAsync((i, d) => { });

            // One exception serves as the failure for every read below.
            var down = new Exception("service down");
            // Each row gives the proxy, the call index on it, the completion event, an args
            // builder carrying the failure and the expected error code. The codes differ by read:
            // GetActivityRoles expects UserAccountDirector_Base_DataAccessException, and the image
            // store read expects CannotContactServer.
            var failed = new (PendingClient Client, int Call, string Completed, Func<object, EventArgs> Args, CustomErrorCodes Code)[]
            {
                ((PendingClient)(object)client, 0, "GetAccountsProductsCompleted", s => new Director.GetAccountsProductsCompletedEventArgs(null, down, false, s), CustomErrorCodes.ReadFromServerFailed),
                ((PendingClient)(object)client, 1, "GetRecommendedActivitiesCompleted", s => new Director.GetRecommendedActivitiesCompletedEventArgs(null, down, false, s), CustomErrorCodes.ReadFromServerFailed),
                ((PendingClient)(object)client, 2, "GetActivityRolesCompleted", s => new Director.GetActivityRolesCompletedEventArgs(null, down, false, s), CustomErrorCodes.UserAccountDirector_Base_DataAccessException),
                ((PendingClient)(object)client, 3, "GetActivityTypesAndRolesCompleted", s => new Director.GetActivityTypesAndRolesCompletedEventArgs(null, down, false, s), CustomErrorCodes.TargetFailedException),
                ((PendingClient)(object)mapping, 0, "GetImageStoreInfoCompleted", s => new Data.HarmonyPlatform.UserButtonMappingManager.GetImageStoreInfoCompletedEventArgs(null, down, false, s), CustomErrorCodes.CannotContactServer),
            };
            foreach (var read in failed)
            {
                // The handler throws while running inside DynamicInvoke, so the
                // ServerCommunicationException arrives as the inner exception.
                var thrown = Assert.Throws<TargetInvocationException>(() => read.Client.Complete(read.Completed, read.Args, read.Call));
                Assert.Equal(read.Code, Assert.IsType<ServerCommunicationException>(thrown.InnerException).ErrorCode);
            }
        }

        /// <summary>A device's mode mapping keeps its account, mode and devices through the data contract serializer.</summary>
        [Fact]
        public void AModeMappingKeepsItsMembersThroughTheDataContractSerializer()
        {
            var mapping = new UserModeMappingInfo { AccountId = new AccountId { Value = 7L }, Mode = DeviceModeType.ModeTV, ShortPressActionDeviceId = new DeviceId { Value = 5L }, LongPressActionDeviceId = new DeviceId { Value = 6L } };
            var serializer = new DataContractSerializer(typeof(UserModeMappingInfo));
            var stream = new MemoryStream();
            // Writing leaves the stream at its end, so the position is reset before reading back.
            serializer.WriteObject(stream, mapping);
            stream.Position = 0;
            var read = (UserModeMappingInfo)serializer.ReadObject(stream);
            // The ?. reads turn a member lost in the round trip into a null in the tuple, so the
            // test fails the comparison instead of throwing.
            Assert.Equal((7L, DeviceModeType.ModeTV, 5L, 6L), ((long?)read.AccountId?.Value, read.Mode, (long?)read.ShortPressActionDeviceId?.Value, (long?)read.LongPressActionDeviceId?.Value));
        }

        /// <summary>Two device updates, and two multiple updates, sent before the first answer: each
        /// answer reaches its own caller once.</summary>
        [Fact]
        public void OverlappingDeviceUpdatesAreEachAnsweredOnce()
        {
            var client = DispatchProxy.Create<IDeviceManagerClient, PendingClient>();
            var manager = new WebDeviceManager { DeviceManagerClient = client, AccessTimer = new WebDispatcherTimer() };
            var answered = new List<object>();
            // Two single updates and two batches on one client are kept as calls 0 to 3 in this
            // order.
            manager.UpdateMyDataAsync(new UpdateLanguageOperation(), (ids, d) => answered.Add(d.UserState), "first");
            manager.UpdateMyDataAsync(new UpdateLanguageOperation(), (ids, d) => answered.Add(d.UserState), "second");
            manager.UpdateMultipleAsync(new OperationBag { Items = new ObservableCollection<DeviceManagerOperation>() }, (ids, d) => answered.Add(d.UserState), "bag 1");
            manager.UpdateMultipleAsync(new OperationBag { Items = new ObservableCollection<DeviceManagerOperation>() }, (ids, d) => answered.Add(d.UserState), "bag 2");
            var pending = (PendingClient)(object)client;
            // One results array with an empty id dictionary is shared by all four answers.
            var noIds = new object[] { new Dictionary<object, Data.HarmonyPlatform.DeviceManager.AbstractId>() };
            pending.Complete("UpdateMyDataCompleted", s => new Data.HarmonyPlatform.DeviceManager.UpdateMyDataCompletedEventArgs(noIds, null, false, s), 0);
            pending.Complete("UpdateMyDataCompleted", s => new Data.HarmonyPlatform.DeviceManager.UpdateMyDataCompletedEventArgs(noIds, null, false, s), 1);
            pending.Complete("UpdateMultipleCompleted", s => new Data.HarmonyPlatform.DeviceManager.UpdateMultipleCompletedEventArgs(noIds, null, false, s), 2);
            pending.Complete("UpdateMultipleCompleted", s => new Data.HarmonyPlatform.DeviceManager.UpdateMultipleCompletedEventArgs(noIds, null, false, s), 3);
            Assert.Equal(new object[] { "first", "second", "bag 1", "bag 2" }, answered);
        }

        /// <summary>A logout whose service call fails raises its data access error, as impersonation does.</summary>
        [Fact]
        public void AFailedLogoutRaisesItsDataAccessError()
        {
            var security = DispatchProxy.Create<ISecurityDirectorClient, PendingClient>();
            // The director is held through IWebSecurityDirector, so LogoutUserAsync is reached
            // through that interface.
            Data.Access.Interfaces.IWebSecurityDirector director = new WebSecurityDirector { WebSecurityDirectorClient = security };
            director.LogoutUserAsync(d => { }, null);
            // The failed logout completion throws from its handler, inside DynamicInvoke.
            var thrown = Assert.Throws<TargetInvocationException>(() => ((PendingClient)(object)security).Complete("LogoutUserCompleted", s => new AsyncCompletedEventArgs(new Exception("service down"), false, s), 0));
            Assert.Equal(CustomErrorCodes.HarmonyPlatformServiceCommunicationError, Assert.IsType<ServerCommunicationException>(thrown.InnerException).ErrorCode);
        }

        /// <summary>An input feature given previous actions that are already filled takes its menu toggle
        /// type from them.</summary>
        [Fact]
        public void AnInputFeatureTakesItsMenuToggleTypeFromTheGivenPreviousActions()
        {
            // The single previous action, named "InputPrevious", is given at construction rather
            // than added later.
            var feature = new InputFeature { PreviousActions = new ObservableCollection<AbstractIRAction> { new IRPressAction { IRCommandName = "InputPrevious" } } };
            // That previous action alone makes the toggle BiDirectional.
            Assert.Equal(MenuToggleInputType.BiDirectional, feature.MenuToggleType);
        }
    }
}
