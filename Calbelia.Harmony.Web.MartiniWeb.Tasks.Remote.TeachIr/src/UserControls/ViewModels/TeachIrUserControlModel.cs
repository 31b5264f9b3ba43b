/*
 * Counts the answers from the learn-IR view model against the commands queued on it.
 * ResetCommandsToLearnList zeroes m_Processed and refills LanguageCommands from global state.
 * Every learned or skipped command raises the count, and once the count reaches the number queued,
 * the step completes with Next through OperationComplete. LearnIrViewModel must be assigned before
 * ResetCommandsToLearnList, which reads it without a null check.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    /// <summary>
    /// Teaching many commands: each command of "temp/privateadddevice/commandToLearn" is taught in
    /// turn to the device being set up; when none is left, the flow moves on with "next".
    /// </summary>
    public class TeachIrUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        private LearnIrUserControlModel m_LearnIrViewModel;
        /// <summary>
        /// Compared with the current count of LanguageCommands, not with the number of commands
        /// read from state.
        /// </summary>
        private int m_Processed;

        public LearnIrUserControlModel LearnIrViewModel
        {
            get { return m_LearnIrViewModel; }
            set
            {
                // Replacing the view model first unhooks the old one and cancels its learning, so
                // its answers stop counting.
                if (m_LearnIrViewModel != null)
                {
                    DeInitialize();
                }
                m_LearnIrViewModel = value;
                if (m_LearnIrViewModel != null)
                {
                    // A skipped command counts as processed just like a learned one.
                    m_LearnIrViewModel.CommandLearned += LearnIrViewModel_CommandProcessed;
                    m_LearnIrViewModel.CommandSkipped += LearnIrViewModel_CommandProcessed;
                }
                RaisePropertyChanged("LearnIrViewModel");
            }
        }

        /// <summary>
        /// Adds the commands to learn; the first one is taught at once.
        /// </summary>
        public void ResetCommandsToLearnList()
        {
            m_Processed = 0;
            LearnIrViewModel.LanguageCommands.Clear();
            var commands = GlobalState.GetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn");
            // With nothing stored, the list stays empty and no Next follows, since completion only
            // comes after an answer.
            if (commands == null)
            {
                return;
            }

            // /temp/selectedDevice wins when both keys hold a device; with neither, DeviceId is
            // null.
            var device = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/selectedDevice") ?? GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/addDevice");
            foreach (var command in commands)
            {
                LearnIrViewModel.AddLanguageCommand(new LanguageCommand { Name = command.Name, DeviceId = device != null ? device.Id : null });
            }
        }

        public void DeInitialize()
        {
            // Requires a view model. Besides unhooking, it cancels any learning in progress.
            m_LearnIrViewModel.CommandLearned -= LearnIrViewModel_CommandProcessed;
            m_LearnIrViewModel.CommandSkipped -= LearnIrViewModel_CommandProcessed;
            m_LearnIrViewModel.CancelLearnLanguage();
        }

        private void LearnIrViewModel_CommandProcessed(object sender, System.EventArgs e)
        {
            m_Processed++;
            // Example with two commands: the first answer makes the count 1 and nothing happens;
            // the second makes it 2 and raises Next; any later answer raises Next again.
            if (m_Processed >= LearnIrViewModel.LanguageCommands.Count)
            {
                RaiseOperationComplete("Next");
            }
        }

        public event EventHandler<EventArgs<string>> OperationComplete;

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
            if (OperationComplete != null)
            {
                OperationComplete(this, new EventArgs<string>(outcome));
            }
        }
    }
}
