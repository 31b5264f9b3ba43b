/*
 * Teaching one command runs through the LearnIrUserControlModel, which must be set before
 * SubscribeToRemoteEvents, since that method and the handlers use it without a null check.
 * Subscribing attaches the remote and learn handlers and then starts teaching from the command
 * list in global state. A learned command may be kept in the interaction's command store, and
 * every outcome leaves through OperationComplete as "Next", "Back" or "Cancel".
 * UnsubscribeFromRemoteEvents detaches the same handlers and cancels any learning still running.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Common;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    /// <summary>
    /// Teaching one command: the first command of "temp/privateadddevice/commandToLearn" is taught
    /// to the device being set up ("/temp/selectedDevice", else "/temp/addDevice") once the remote
    /// events are subscribed; a learned command moves on with "next".
    /// </summary>
    public class TeachIrSingleCommandUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        private LearnIrUserControlModel m_LearnIrViewModel;

        public event EventHandler<EventArgs<string>> CommandLearningStarted;
        public event EventHandler CommandLearntFailed;

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        public LearnIrUserControlModel LearnIrViewModel
        {
            get { return m_LearnIrViewModel; }
            set
            {
                m_LearnIrViewModel = value;
                RaisePropertyChanged("LearnIrViewModel");
            }
        }

        /// <summary>
        /// Each call adds the handlers again, so each call needs a matching
        /// UnsubscribeFromRemoteEvents. The handlers are attached before StartTeaching so that a
        /// CommandLearned or AnalyseIrFailed raised while the command is being added reaches them.
        /// </summary>
        public void SubscribeToRemoteEvents()
        {
            RemoteCommunicator.UnitPlugged += RemoteCommunicator_UnitPlugged;
            LearnIrViewModel.CommandLearned += LearnIrViewModel_CommandLearned;
            LearnIrViewModel.AnalyseIrFailed += LearnIrViewModel_AnalyseIrFailed;
            StartTeaching();
        }

        public void UnsubscribeFromRemoteEvents()
        {
            RemoteCommunicator.UnitPlugged -= RemoteCommunicator_UnitPlugged;
            LearnIrViewModel.CommandLearned -= LearnIrViewModel_CommandLearned;
            LearnIrViewModel.AnalyseIrFailed -= LearnIrViewModel_AnalyseIrFailed;
            // Cancelling here stops a learn still in progress once the control is left, so no
            // later result arrives for a view that is gone.
            LearnIrViewModel.CancelLearnLanguage();
        }

        public void ExecuteCancelCommand()
        {
            // Cancel takes the same path as the guided Cancel button, after stopping the learn
            // first.
            LearnIrViewModel.CancelLearnLanguage();
            RaiseOperationComplete("Cancel");
        }

        /// <summary>
        /// A remote plugged in again takes up the command that was being taught.
        /// </summary>
        private void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            // Only a remote plugged in while no language command is selected resets the commands;
            // with a command selected, nothing changes.
            if (LearnIrViewModel.SelectedLanguageCommand == null)
            {
                LearnIrViewModel.ResetLanguageCommandsToIntialState();
            }
        }

        private void StartTeaching()
        {
            var commands = GlobalState.GetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn");
            // With an absent or empty list the control stays idle: CommandLearningStarted is not
            // raised and nothing is taught.
            if (commands == null || commands.Count == 0)
            {
                return;
            }

            // The selected device wins over the added one; with neither set, the command's
            // DeviceId is null.
            var device = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/selectedDevice") ?? GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/addDevice");
            // Only the first entry is taught; for a list holding "Power" then "Mute", only "Power"
            // is taught here.
            var command = new LanguageCommand { Name = commands[0].Name, DeviceId = device != null ? device.Id : null };
            if (CommandLearningStarted != null)
            {
                CommandLearningStarted(this, new EventArgs<string>(command.Name));
            }
            LearnIrViewModel.AddLanguageCommand(command);
        }

        /// <summary>
        /// The command store handed on by the view that asked for the command (the device being
        /// set up) keeps it among its learned commands: that view's lists show it, and the
        /// device's save saves it.
        /// </summary>
        private void LearnIrViewModel_CommandLearned(object sender, EventArgs<LanguageCommand, AddCommandOperation> e)
        {
            // Without a command store in the interaction state the learned command is not kept
            // here, but the flow still moves on with "Next".
            if (CommonTeachIrHelper.InteractionStateHasCommandStore(State.Interaction))
            {
                // The learned IR comes from the operation's RawInfrared; the entry gets a new
                // empty KeyCode and stays InProgress until the store's owner changes it.
                State.Interaction.GetState<CommandStore>(WebURI.TEMP_COMMANDSTORE).AddLearnedCommands(new LearnedCommand { Name = e.Value.Name, RawIr = e.Value2.RawInfrared, KeyCode = new KeyCode(), Status = LearnedCommandStatus.InProgress });
            }
            RaiseOperationComplete("Next");
        }

        /// <summary>
        /// A failed analysis does not complete the operation; the view only hears
        /// CommandLearntFailed and may let the user try again.
        /// </summary>
        private void LearnIrViewModel_AnalyseIrFailed(object sender, EventArgs<LanguageCommand> e)
        {
            if (CommandLearntFailed != null)
            {
                CommandLearntFailed(this, System.EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// These button states are only stored here; this class never reads them.
        /// </summary>
        public GuidedFlowCommandState NextButtonState { get; set; }

        public GuidedFlowCommandState PreviousButtonState { get; set; }

        public GuidedFlowCommandState CancelButtonState { get; set; }

        public void Next()
        {
            RaiseOperationComplete("Next");
        }

        public void Previous()
        {
            RaiseOperationComplete("Back");
        }

        public void Cancel()
        {
            RaiseOperationComplete("Cancel");
        }

        /// <summary>
        /// The view that holds this control navigates on the outcome key.
        /// </summary>
        protected void RaiseOperationComplete(string outcome)
        {
            // With no subscriber the outcome is dropped and the view does not navigate.
            if (OperationComplete != null)
            {
                OperationComplete(this, new EventArgs<string>(outcome));
            }
        }
    }
}
