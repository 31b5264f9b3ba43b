/*
 * Builds the closing screen of the teach-IR flow, where the learned command's name is shown in a
 * title, a message and an optional finish note. StateListChanged reads the previous view name and
 * the list of commands being taught from GlobalState, then fills the four bound properties. Each
 * setter raises PropertyChanged so the view refreshes. NavigateNext and NavigateCancel both
 * publish a TeachIrCompletedMessage naming the first command in that list, then navigate by the
 * "cancel" key. Only the success path also marks the account as needing sync.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Library.Common.GlobalMessages;
    using Library.Common;
    using Library.Models;
    using Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using System.Collections.Generic;
    using Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// ViewModel associated with AddInputSuccessView.
    /// </summary>
    public class AddInputSuccessViewModel : ViewModel
    {
        /// <summary>
        /// These backing fields start as empty strings, so bound text shows nothing until
        /// StateListChanged runs.
        /// </summary>
        private string m_viewTitle = string.Empty;
        private string m_messageText = string.Empty;
        private string m_FinishText = string.Empty;
        private bool m_IsFinishTextVisible;

        /// <summary>
        /// Get or sets the view title.
        /// </summary>
        public string ViewTitle
        {
            get
            {
                return m_viewTitle;
            }
            set
            {
                m_viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        public string MessageText
        {
            get
            {
                return m_messageText;
            }
            set
            {
                m_messageText = value;
                RaisePropertyChanged("MessageText");
            }
        }

        /// <summary>
        /// Gets or sets the finish text.
        /// </summary>
        public string FinishText
        {
            get
            {
                return m_FinishText;
            }
            set
            {
                m_FinishText = value;
                RaisePropertyChanged("FinishText");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is finish text visible.
        /// </summary>
        public bool IsFinishTextVisible
        {
            get
            {
                return m_IsFinishTextVisible;
            }
            set
            {
                m_IsFinishTextVisible = value;
                RaisePropertyChanged("IsFinishTextVisible");
            }
        }

        /// <summary>
        /// Invokes on change in state.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            // The previous view name picks the wording; the first entry of the commands-to-learn
            // list supplies the name, so that list must hold at least one command here.
            var lastViewName = GlobalState.GetValue<string>("temp/previousview");
            var learnedCommandName = GlobalState.GetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn")[0].Name;
            if (!string.IsNullOrEmpty(lastViewName))
            {
                // Reaching here from "FixAnInputView" or "AddAMissingInputView" means an input was
                // taught. The input-format title and input finish text are used, and the method
                // returns so the later branches cannot overwrite them.
                if (lastViewName == "FixAnInputView" ||

                    lastViewName == "AddAMissingInputView")
                {
                    ViewTitle = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.TitleInputFormat(learnedCommandName);

                    // Set the message text
                    MessageText = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.SuccessfulInputMessageTextFormat(learnedCommandName); ;
                    FinishText = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.FinishTextForInput;
                    IsFinishTextVisible = true;
                    return;
                }
            }

            // Coming from "teachcommandview" means a command was replaced. The command-format
            // title is used with the replacement finish text, which is shown.
            if (!string.IsNullOrEmpty(lastViewName) && lastViewName == "teachcommandview")
            {
                ViewTitle = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.TitleCommandFormat(learnedCommandName);
                MessageText = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.SuccessfulMessageTextFormat(learnedCommandName);
                FinishText = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.FinishTextForReplacement;
                IsFinishTextVisible = true;
                return;
            }
            
            // Any other previous view, including a missing one, uses the command wording and hides
            // the finish text. FinishText itself is left with whatever value it already had.
            ViewTitle = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.TitleCommandFormat(learnedCommandName);
            MessageText = Resources.Tasks_Remote_TeachIr_AddInputSuccessView.SuccessfulMessageTextFormat(learnedCommandName);
            IsFinishTextVisible = false;
        }


        /// <summary>
        /// Navigates to next.
        /// </summary>
        public void NavigateNext()
        {
            // The message is published before navigating, so subscribers learn of the success
            // while this view is still current.
            PublishMessenger("success");
            Navigate("cancel");
            Data.Web.Account.SetAccountSyncRequired(true, false);
        }

        /// <summary>
        /// Navigates to cancelled.
        /// </summary>
        public void NavigateCancel()
        {
            PublishMessenger("cancel");
            Navigate("cancel");
        }

        /// <summary>
        /// Reads the command list again on each call and sends its first entry's name with the
        /// given status and a fixed "successview" sender tag.
        /// </summary>
        private void PublishMessenger(string status)
        {
            var learnedCommand = GlobalState.GetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn");
            Messenger.Publish(new TeachIrCompletedMessage() { Status = status, Sender = "successview", CommandsName = learnedCommand[0].Name });
        }
    }
}
