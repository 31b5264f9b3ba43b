/*
 * Backs the view that teaches one command. When learning starts, it sets the header from the
 * command name. It enables the cancel button again when learning fails, a command is learned, a
 * language learn completes or a remote unit is plugged in. Handlers on the user-control model move
 * over whenever the property gets a new instance. RegEvents separately hooks the deeper events on
 * the LearnIr, language-command and remote-communicator objects. A completion message with a given
 * status can also be published.
 */
using System;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    public class TeachIrSingleCommandViewModel : ViewModel
    {
        private TeachIrSingleCommandUserControlModel m_TeachIrSingleCommandUserControlModel;
        private string m_Title;
        private GuidedFlowCommandState cancelButtonState;

        public TeachIrSingleCommandUserControlModel TeachIrSingleCommandUserControlModel
        {
            get
            {
                return m_TeachIrSingleCommandUserControlModel;
            }
            // A null value or the same instance leaves the subscriptions as they are, but
            // PropertyChanged is still raised. The old model is unhooked before the new one is
            // hooked, so its events stop reaching this view model.
            set
            {
                if ((value != null) && !(value == m_TeachIrSingleCommandUserControlModel))
                {
                    if (m_TeachIrSingleCommandUserControlModel != null)
                    {
                        m_TeachIrSingleCommandUserControlModel.CommandLearningStarted -= OnLearningStarted;
                        m_TeachIrSingleCommandUserControlModel.CommandLearntFailed -= m_TeachIrSingleCommandUserControlModel_CommandLearntFailed;
                    }

                    m_TeachIrSingleCommandUserControlModel = value;

                    m_TeachIrSingleCommandUserControlModel.CommandLearningStarted += OnLearningStarted;
                    m_TeachIrSingleCommandUserControlModel.CommandLearntFailed += m_TeachIrSingleCommandUserControlModel_CommandLearntFailed;
                }
                RaisePropertyChanged("TeachIrSingleCommandUserControlModel");
            }
        }

        public void RegEvents()
        {
            // Call only after LearnIrViewModel is set; with nothing to teach there is no ActiveLanguageCommand.
            // Each call adds another copy of these handlers.
            if ((m_TeachIrSingleCommandUserControlModel.LearnIrViewModel != null) && (m_TeachIrSingleCommandUserControlModel.LearnIrViewModel.TeachCommandGuideViewModel != null)
                && (m_TeachIrSingleCommandUserControlModel.LearnIrViewModel.TeachCommandGuideViewModel.ActiveLanguageCommand != null))
            {
                // The UnitPlugged hook reaches through the active language command to its
                // RemoteCommunicator. If any object in the chain checked above is null, none of
                // the three handlers is attached and nothing reports it.
                m_TeachIrSingleCommandUserControlModel.LearnIrViewModel.TeachCommandGuideViewModel.ActiveLanguageCommand.LanguageCommand.LearnLanguageCompleted += LanguageCommand_LearnLanguageCompleted;
                m_TeachIrSingleCommandUserControlModel.LearnIrViewModel.TeachCommandGuideViewModel.ActiveLanguageCommand.LanguageCommand.RemoteCommunicator.UnitPlugged += RemoteCommunicator_UnitPlugged;
                m_TeachIrSingleCommandUserControlModel.LearnIrViewModel.TeachCommandGuideViewModel.CommandLearned += TeachCommandGuideViewModel_CommandLearned;
            }
        }

        /// <summary>
        /// This handler and the three below only set CancelButtonState to Enabled. Each call raises
        /// PropertyChanged, even when the state was already Enabled.
        /// </summary>
        void m_TeachIrSingleCommandUserControlModel_CommandLearntFailed(object sender, EventArgs e)
        {
            this.CancelButtonState = GuidedFlowCommandState.Enabled;
        }

        void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            this.CancelButtonState = GuidedFlowCommandState.Enabled;
        }

        void TeachCommandGuideViewModel_CommandLearned(object sender, EventArgs<LanguageCommand, AddCommandOperation> e)
        {
            this.CancelButtonState = GuidedFlowCommandState.Enabled;
        }

        void LanguageCommand_LearnLanguageCompleted(object sender, LearnLanguageCompletedEventArgs e)
        {
            this.CancelButtonState = GuidedFlowCommandState.Enabled;
        }

        /// <summary>
        /// e.Value is the name of the command being learned. Example: e.Value is "Input 2" and the
        /// previous view is "AddAMissingInputView", so the header is HeaderInputFormat("Input 2").
        /// Any other previous view, or an empty one, gives HeaderFormat("Input 2").
        /// </summary>
        private void OnLearningStarted(object sender, EventArgs<string> e)
        {
            string previousView = GlobalState.GetValue<string>("temp/previousview");
            if (string.IsNullOrEmpty(previousView) == false)
            {
                if (previousView == "FixAnInputView" || previousView == "AddAMissingInputView")
                {
                    Title = Tasks_Remote_TeachIr_TeachIrSingleCommandView.HeaderInputFormat(e.Value);
                    return;
                }
            }
            Title = Tasks_Remote_TeachIr_TeachIrSingleCommandView.HeaderFormat(e.Value);
        }

        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Until one of the handlers above sets it, this holds the enum's default value.
        /// </summary>
        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return this.cancelButtonState;
            }
            set
            {
                this.cancelButtonState = value;
                RaisePropertyChanged("CancelButtonState");
            }
        }

        /// <summary>
        /// Publishes the same TeachIrCompletedMessage that GetReadyToTeachFlowViewModel sends with
        /// the "cancel" status, carrying whatever status the caller passes.
        /// </summary>
        public void PublishMessanger(string status)
        {
            Messenger.Publish(new TeachIrCompletedMessage
            {
                Status = status
            });
        }
    }
}
