/*
 * Runs a loop between a language detector and the learn-IR view model. StartDetection reads the
 * device from global state, builds a detector and hooks its events. Each command the detector asks
 * for is queued on LearnIrViewModel. Each learned or skipped answer is appended to
 * m_LearnedCommands, and then the whole list is submitted again. Every outcome, from the detector
 * or from the guided-flow buttons, leaves through OperationComplete as a string key.
 * LearnIrViewModel must be assigned before the detector first asks for a command.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.Models;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    /// <summary>
    /// Confirming the device's IR language: the language detection names a command, the remote
    /// learns it, and the learned signal is submitted to the detection (DeviceSearchStarted), which
    /// either names the next command or ends with the outcome that the flow navigates on.
    /// </summary>
    public class ConfirmIrUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        private LearnIrUserControlModel m_LearnIrViewModel;
        private IDetectLanguage m_DetectLanguage;
        /// <summary>
        /// Holds all answers since the last StartDetection, in the order given. The whole list goes
        /// to SubmitDetectedCommands on every answer, so the detector always gets the earlier
        /// answers as well as the newest.
        /// </summary>
        private readonly ObservableCollection<LearnedCommand> m_LearnedCommands = new ObservableCollection<LearnedCommand>();

        public event EventHandler DeviceSearchStarted;

        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        public LearnIrUserControlModel LearnIrViewModel
        {
            get { return m_LearnIrViewModel; }
            // Hooks the answer events, so each learned or skipped command is recorded and starts a
            // new submission.
            set
            {
                m_LearnIrViewModel = value;
                if (m_LearnIrViewModel != null)
                {
                    m_LearnIrViewModel.CommandLearned += LearnIrViewModel_CommandLearned;
                    m_LearnIrViewModel.CommandSkipped += LearnIrViewModel_CommandSkipped;
                }
                RaisePropertyChanged("LearnIrViewModel");
            }
        }

        /// <summary>
        /// Starts the detection for the device being set up ("/temp/addDevice"), or, in the IR language change of
        /// the device settings, for the device picked ("/temp/selectedDevice"); a multi-code device's language is
        /// detected among its model's.
        /// </summary>
        public void StartDetection()
        {
            // Drops the answers of an earlier run so the new detector is not given them.
            m_LearnedCommands.Clear();
            var device = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>(GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow") ? "/temp/selectedDevice" : "/temp/addDevice");
            // Only a non-null device with IsMultiCode gets the multi-code detector, and only that
            // detector also gets the operation stored under /temp/addDeviceOperation. A null
            // device takes the plain branch with Device left null.
            IDetectLanguage detectLanguage = device != null && device.IsMultiCode
                ? (IDetectLanguage)new DetectMultiCodeDeviceLanguage { WebDeviceManager = WebDeviceManager, GlobalDeviceManager = GlobalDeviceManager, Device = device, State = State,
                                                    AddDeviceOperation = GlobalState.GetValue<AddDeviceBySearchResultOperation>("/temp/addDeviceOperation") }
                : new DetectLanguage
                                 {
                                     WebDeviceManager = WebDeviceManager,
                                     GlobalDeviceManager = GlobalDeviceManager,
                                     Device = device,
                                     State = State
                                 };
            // The handlers are attached before PopulateInitialLanguageList runs, so an event
            // raised during that call is still handled.
            detectLanguage.OnCommandReadyToLearn += DetectLanguage_OnCommandReadyToLearn;
            detectLanguage.OnDetectLanguageCompleted += DetectLanguage_OnDetectLanguageCompleted;
            // Set before populating because Submit and LastChance call through this field.
            m_DetectLanguage = detectLanguage;
            m_DetectLanguage.PopulateInitialLanguageList();
        }

        public void DeInitialize()
        {
            // Each part is checked for null, so this works even when StartDetection never ran or
            // no view model was assigned.
            if (m_LearnIrViewModel != null)
            {
                m_LearnIrViewModel.CommandLearned -= LearnIrViewModel_CommandLearned;
                m_LearnIrViewModel.CommandSkipped -= LearnIrViewModel_CommandSkipped;
                m_LearnIrViewModel.DeInitialize();
            }
            if (m_DetectLanguage != null)
            {
                m_DetectLanguage.OnCommandReadyToLearn -= DetectLanguage_OnCommandReadyToLearn;
                m_DetectLanguage.OnDetectLanguageCompleted -= DetectLanguage_OnDetectLanguageCompleted;
            }
        }

        public void CancelConfirmIr()
        {
            LearnIrViewModel.CancelLearnLanguage();
        }

        public void CancelIncorrectLanguageFix()
        {
            // Cancels learning without raising an outcome, so this class triggers no navigation
            // here.
            CancelConfirmIr();
        }

        public void ExecuteCancelCommand()
        {
            // Learning is cancelled before the Cancel outcome is raised, so CancelLearnLanguage
            // has already been called when the flow moves away.
            CancelConfirmIr();
            RaiseOperationComplete("Cancel");
        }

        public void LastChance()
        {
            // Requires StartDetection to have run; before that m_DetectLanguage is null.
            m_DetectLanguage.TryLastChanceGuess();
        }

        private void DetectLanguage_OnCommandReadyToLearn(object sender, EventArgs<CommandToLearn> e)
        {
            var device = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/addDevice");
            // Tags the command with the id of the device under /temp/addDevice, or a null DeviceId
            // when none is stored. Of the detector's request only the name is passed on.
            LearnIrViewModel.AddLanguageCommand(new LanguageCommand { Name = e.Value.Name, DeviceId = device != null ? device.Id : null });
        }

        private void DetectLanguage_OnDetectLanguageCompleted(object sender, EventArgs<string> e)
        {
            // The detector's result string becomes the outcome key unchanged, beside the fixed
            // Next, Back and Cancel keys.
            RaiseOperationComplete(e.Value);
        }

        private void LearnIrViewModel_CommandLearned(object sender, EventArgs<LanguageCommand, AddCommandOperation> e)
        {
            // A learned answer keeps the raw IR from the add-command operation. A skipped one is
            // recorded by name with no IR, so the submitted list still includes it.
            m_LearnedCommands.Add(new LearnedCommand { Name = e.Value.Name, RawIr = e.Value2.RawInfrared, Status = LearnedCommandStatus.Learned });
            Submit();
        }

        private void LearnIrViewModel_CommandSkipped(object sender, EventArgs<LanguageCommand> e)
        {
            m_LearnedCommands.Add(new LearnedCommand { Name = e.Value.Name, Status = LearnedCommandStatus.Skipped });
            Submit();
        }

        /// <summary>
        /// Example: after the answers learned, skipped and learned, the third call submits all
        /// three entries in that order, not just the last.
        /// </summary>
        private void Submit()
        {
            if (DeviceSearchStarted != null)
            {
                DeviceSearchStarted(this, System.EventArgs.Empty);
            }
            // An answer that arrives before StartDetection would throw here, as m_DetectLanguage
            // is still null.
            m_DetectLanguage.SubmitDetectedCommands(m_LearnedCommands);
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
