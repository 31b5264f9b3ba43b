/*
 * Tests drive the remote sync and IR teaching view models, and the remote communicator
 * coordinator, against a mock desktop service client. Most tests build an injection kernel through
 * Kernel and then raise plug, unplug and IR events on the mock. Because the view models react
 * asynchronously, the tests poll with MockProgram.WaitUntil before asserting. The coordinator
 * tests build RemoteCommunicatorCoordinator straight on a mock, sometimes RefusingDesktopService,
 * so they control exactly which calls reach the service. Several tests write GlobalState, and the
 * xUnit "GlobalState" collection keeps them from running in parallel with other tests in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Remote sync and teach IR on the mock desktop service (dsmock=true): the remote is
    /// plugged into and out of the stand-in PC service, and the task's view models follow it through
    /// the remote communicator.</summary>
    [Collection("GlobalState")]
    public class SyncTests
    {
        /// <summary>The program's mock modules (hpmock, dsmock) and the remote communicator, with
        /// the desktop service watching for units.</summary>
        static StandardKernel Kernel(out MockDesktopServiceClient mock)
        {
            // Each call builds a fresh kernel, so bindings and resolved instances are not carried
            // from one test into the next.
            var kernel = new StandardKernel(new MockHarmonyPlatformModule(), new MockDesktopServicesModule(), new HarmonyMockWebModule(), new RemoteCommunicatorModel(), new Data.RestPlatform.RestPlatformModule());
            // The communicator is resolved only for the side effect of creating it now, before the
            // test raises any plug event on the mock.
            kernel.Get<IRemoteCommunicator>();
            // The mock is returned to the caller so that the test can fire remote connected,
            // disconnected and IR events on it.
            mock = kernel.Get<MockDesktopServiceClient>();
            return kernel;
        }

        [Fact]
        public void TeachingWaitsForTheRemoteToBePluggedIn()
        {
            MockDesktopServiceClient mock;
            var kernel = Kernel(out mock);
            var model = kernel.Get<GetReadyToTeachFlowUserControlModel>();
            int changes = 0;
            // Initialize, plug and unplug each change connectivity, so at least three events are
            // expected.
            model.OnConnectivityChanged += (s, e) => changes++;

            // The remote is not plugged yet, so after initialization the step must read as
            // disconnected.
            model.RemoteInitialize();
            Assert.False(model.IsRemoteConnected);

            mock.RemoteConnected();
            // Connection notices arrive asynchronously, so the test polls before asserting. If the
            // wait gives up, the Assert on the next line is what fails.
            MockProgram.WaitUntil(() => model.IsRemoteConnected);
            Assert.True(model.IsRemoteConnected);

            mock.RemoteDisconnected();
            MockProgram.WaitUntil(() => !model.IsRemoteConnected);
            Assert.False(model.IsRemoteConnected);
            // This is a lower bound only: the test checks that every transition raised at least
            // one event, not how many each raised.
            Assert.True(changes >= 3);

            // once deinitialized, plugging the remote in no longer reaches the step
            model.RemoteDeInitialize();
            mock.RemoteConnected();
            // The wait is on the communicator's ActiveUnit rather than on the model, because the
            // model is expected to stay false. Once the unit is active the plug has been
            // processed, so the false that follows is a real result and not just an early read.
            MockProgram.WaitUntil(() => kernel.Get<IRemoteCommunicator>().ActiveUnit != null);
            Assert.False(model.IsRemoteConnected);
        }

        [Fact]
        public void HelpTopicKeepsItsIdWithoutAPluggedRemoteOfAKindWithItsOwnTopics()
        {
            // A fresh Product replaces whatever an earlier test left in the shared GlobalState.
            GlobalState.Product = new Product();
            var model = new GetReadyToTeachFlowUserControlModel();
            Assert.Equal("QuickTipsHelpDocConfirmID", model.AddSuffixByRemote("QuickTipsHelpDocConfirmID"));
            // The flag is forced without plugging any remote, so there is no unit of a kind with
            // its own topics, and the id must come back unchanged.
            model.IsRemoteConnected = true;
            Assert.Equal("QuickTipsHelpDocConfirmID", model.AddSuffixByRemote("QuickTipsHelpDocConfirmID"));
        }

        [Fact]
        public void WaitingForTheHarmonyLinkSyncOpensTheReconnectionAlertWhenTheRemoteIsUnplugged()
        {
            MockDesktopServiceClient mock;
            var kernel = Kernel(out mock);
            mock.RemoteConnected();
            MockProgram.WaitUntil(() => kernel.Get<IRemoteCommunicator>().ActiveUnit != null);
            var model = kernel.Get<RemoteWaitingForSyncHarmonyLinkViewModel>();
            bool open = false;
            // The dialog callbacks become flag setters, so the test can see the alert open and
            // close without any UI.
            model.OpenAlertDialog = () => open = true;
            model.CloseAlertDialog = () => open = false;
            // the page is shown: the view model's activation, as the view's Activate runs it
            typeof(RemoteWaitingForSyncHarmonyLinkViewModel).GetMethod("Activated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(model, null);

            // Unplugging while the page waits for the sync must open the alert, and plugging back
            // in must close it again.
            mock.RemoteDisconnected();
            MockProgram.WaitUntil(() => open);
            Assert.True(open);

            mock.RemoteConnected();
            MockProgram.WaitUntil(() => !open);
            Assert.False(open);
        }

        [Fact]
        public void SyncProgressNamesEachStepAndShowsTheStateOfIt()
        {
            GlobalState.Product = new Product();
            var text = new ContentTypeToDisplayTextConverter();
            // With this Product, HubFirmware is displayed as its own name.
            Assert.Equal("HubFirmware", text.Convert(ContentType.HubFirmware, typeof(string), null, null));
            var image = new DownloadContentStatusToImageConverter();
            // Only the difference matters here: the completed and error states must map to
            // different images.
            Assert.NotEqual(image.Convert(DownloadContentStatus.Completed, typeof(object), null, null),
                            image.Convert(DownloadContentStatus.Error, typeof(object), null, null));
        }

        [Fact]
        public void TeachSavesTheCommandThatTheRemoteGivesToTheDevice()
        {
            MockDesktopServiceClient mock;
            var kernel = Kernel(out mock);
            GlobalState.Product = new Product();
            // An account is placed in shared state before the guide is resolved and the command is
            // taught.
            GlobalState.Account = new Account { Id = new AccountId { Value = 1 } };
            mock.RemoteConnected();
            MockProgram.WaitUntil(() => kernel.Get<IRemoteCommunicator>().ActiveUnit != null);

            var guide = kernel.Get<TeachCommandGuideViewModel>();
            var learn = new LearnIrUserControlModel();
            // The learn control is bound to the guide, and the learned and failed events below are
            // taken from the control.
            learn.Initialize(guide);
            AddCommandOperation saved = null;
            int failed = 0;
            // Value2 of the event arguments carries the AddCommandOperation that was saved.
            learn.CommandLearned += (s, e) => saved = e.Value2;
            learn.AnalyseIrFailed += (s, e) => failed++;
            var command = new LanguageCommand { Name = "PowerToggle", DeviceId = new DeviceId { Value = 42 } };
            learn.AddLanguageCommand(command);
            // Adding the command starts teaching at once, so its state is checked without any
            // wait.
            Assert.Equal(UILanguageCommandState.Teaching, guide.ActiveLanguageCommand.State);

            // no signal reaches the remote: the guide says so and learns again
            mock.IRRecieved(null);
            MockProgram.WaitUntil(() => failed > 0);
            Assert.Equal(1, failed);
            Assert.Null(saved);

            mock.IRRecieved("0000 006D 0022");
            MockProgram.WaitUntil(() => saved != null);
            // The raw infrared string must be stored exactly as the remote gave it.
            Assert.Equal("0000 006D 0022", saved.RawInfrared);
            Assert.True(command.IsLearned);
            // The mock data model must now hold the command under device 42, and the selection
            // must be cleared.
            Assert.Contains(kernel.Get<MockDataModel>().TaughtCommandsOf(42), c => c.Name == "PowerToggle");
            Assert.Null(learn.SelectedLanguageCommand);
        }

        [Fact]
        public void TeachWithNoRemotePluggedInSavesNothing()
        {
            MockDesktopServiceClient mock;
            var kernel = Kernel(out mock);
            GlobalState.Account = new Account { Id = new AccountId { Value = 1 } };
            var guide = kernel.Get<TeachCommandGuideViewModel>();
            int failed = 0, learned = 0;
            guide.AnalyseIrFailed += (s, e) => failed++;
            guide.CommandLearned += (s, e) => learned++;
            var command = new LanguageCommand { Name = "Mute", DeviceId = new DeviceId { Value = 43 } };

            // With no remote plugged, learning fails synchronously, which is why the asserts below
            // need no wait.
            guide.LearnLanguage(new UILanguageCommand { LanguageCommand = command });

            Assert.Equal(1, failed);
            Assert.Equal(0, learned);
            Assert.Equal(UILanguageCommandState.Error, guide.ActiveLanguageCommand.State);
            Assert.Empty(kernel.Get<MockDataModel>().TaughtCommandsOf(43));
        }

        /// <summary>A cancel that the hub's answer outruns ends with that operation: the start asked for
        /// meanwhile runs then, and the next operation's cancel reaches the desktop service.</summary>
        [Fact]
        public void ACancelThatTheAnswerOutrunsEndsWithTheOperation()
        {
            // The coordinator is built on a bare mock rather than through the kernel, so no
            // communicator sits between the test and it.
            var mock = new MockDesktopServiceClient();
            mock.SetRemoteSkin(MockHub.Skin);
            var coordinator = new RemoteCommunicatorCoordinator(mock);
            var completed = new List<OperationEventArgs>();
            coordinator.OperationCompleted += (s, e) => completed.Add(e);
            var unit = new OOHUnit();
            // The unit carries the property payload that the post-response operation sends.
            unit.Properties["property"] = "{\"cmd\":\"sys.info\"}";

            // The cancel comes right after the start, and syncRemote is asked for while that
            // cancel is pending. Both operations must complete without error, and the cancel flag
            // must clear.
            coordinator.StartOperation(RemoteOperationType.simplepostresponse, unit);
            coordinator.CancelCurrentOperation();
            coordinator.StartOperation(RemoteOperationType.syncRemote, unit);
            MockProgram.WaitUntil(() => completed.Count == 2);
            Assert.Equal(2, completed.Count);
            Assert.All(completed, e => Assert.Null(e.Error));
            Assert.False(coordinator.IsOperationBeingCanceled);

            // Here nothing outruns the cancel, so the third completion must carry the canceled
            // error code.
            coordinator.StartOperation(RemoteOperationType.learnIR, unit);
            coordinator.CancelCurrentOperation();
            MockProgram.WaitUntil(() => completed.Count == 3);
            Assert.True(DsErrorCodes.IsOperationCanceled(completed[2].Error));
        }

        /// <summary>The mock desktop service, refusing starts while Refuse is set, and noting the unit of each cancel.</summary>
        class RefusingDesktopService : MockDesktopServiceClient, IDesktopServiceClient
        {
            /// <summary>
            /// Starts are refused only while this is true, and the test can clear it midway.
            /// </summary>
            public bool Refuse;
            /// <summary>
            /// This holds the unit passed to the most recent cancel, so a test can check it by
            /// reference.
            /// </summary>
            public IUnit CancelledUnit;

            /// <summary>
            /// The explicit interface implementations intercept the coordinator's calls. Inside
            /// them, the unqualified StartOperation and CancelOperation resolve to the inherited
            /// public members, so there is no recursion.
            /// </summary>
            void IDesktopServiceClient.StartOperation(IUnit unit, string operationName)
            {
                if (Refuse)
                    throw new OperationException(OperationException.ConstantErrDs5013);
                StartOperation(unit, operationName);
            }

            void IDesktopServiceClient.CancelOperation(IUnit unit, string operationName)
            {
                // The unit is recorded before forwarding, so it is captured even if the base
                // cancel throws.
                CancelledUnit = unit;
                CancelOperation(unit, operationName);
            }
        }

        /// <summary>A start that the desktop service refuses leaves nothing running, so the next start goes through.</summary>
        [Fact]
        public void AStartThatTheDesktopServiceRefusesLeavesTheNextFree()
        {
            var mock = new RefusingDesktopService { Refuse = true };
            var coordinator = new RemoteCommunicatorCoordinator(mock);
            var unit = new OOHUnit();

            // A refused start must not leave the coordinator believing an operation is running.
            Assert.Throws<OperationException>(() => coordinator.StartOperation(RemoteOperationType.syncRemote, unit));
            mock.Refuse = false;
            coordinator.StartOperation(RemoteOperationType.learnIR, unit);
            // Once refusals stop, the next start must go through and become the current operation.
            Assert.Equal("learnIR", coordinator.CurrentOperationName);
        }

        /// <summary>A start for another unit, refused as busy, leaves the cancel to the running operation's unit.</summary>
        [Fact]
        public void ACancelAfterABusyStartForAnotherUnitIsForTheRunningOne()
        {
            var mock = new RefusingDesktopService();
            var coordinator = new RemoteCommunicatorCoordinator(mock);
            var first = new OOHUnit();

            coordinator.StartOperation(RemoteOperationType.learnIR, first);
            // A second start for a different unit is rejected as busy while learnIR runs.
            Assert.Throws<OperationInProgressException>(() => coordinator.StartOperation(RemoteOperationType.syncRemote, new OOHUnit()));
            coordinator.CancelCurrentOperation();
            // The cancel must target the running operation's unit, compared by reference and not
            // by the unit passed to the rejected start.
            Assert.Same(first, mock.CancelledUnit);
        }
    }
}
