/*
 * Runs one teach attempt per command as a small state machine on UILanguageCommand.State.
 * LearnLanguage moves the command to Teaching and starts the remote, and the completion handler
 * moves it to Pending, Skipped, Error or IrSignalCaptured. A captured signal is sent to the
 * account director in an OperationBag, and only that call's callback sets Learned.
 * ActiveLanguageCommand owns the one completion subscription: Initialize or the next LearnLanguage
 * detaches it, and the handler itself never does, so retries on the same command report back here.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels
{
    /// <summary>
    /// Guides the teaching of one command at a time: the remote learns the IR signal, the signal
    /// is saved to the command's device as a taught command, and CommandLearned, CommandSkipped or
    /// AnalyseIrFailed tells the outcome. CommandProcessed follows a learned or skipped command.
    /// </summary>
    public class TeachCommandGuideViewModel : ViewModel
    {
        /// <summary>
        /// The command whose LanguageCommand currently has the completion handler attached. The
        /// handler takes the UI wrapper from this field rather than from the sender, so the field
        /// must still name the command being learnt when the result arrives.
        /// </summary>
        private UILanguageCommand m_ActiveLanguageCommand;
        private bool m_IsInvalidIrSignal;
        private bool m_IsMultiCommandTeach;
        private bool m_IsReturningUserFlow;
        private bool m_LearningEnabled = true;
        private string m_PrivateDeviceTitle;

        public event EventHandler<EventArgs<LanguageCommand, AddCommandOperation>> CommandLearned;
        public event EventHandler<EventArgs<LanguageCommand>> CommandSkipped;
        public event EventHandler<EventArgs<LanguageCommand>> AnalyseIrFailed;
        public event EventHandler<System.EventArgs> CommandProcessed;

        /// <summary>
        /// Ninject property injection fills these when the kernel builds the guide. Otherwise both
        /// stay null until ResolveServices fills them on the first LearnLanguage.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        public bool IsAcceptRawIR { get; set; }

        /// <summary>
        /// Unlike the UILanguageCommand setters, the setters here raise PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public UILanguageCommand ActiveLanguageCommand
        {
            get { return m_ActiveLanguageCommand; }
            set
            {
                m_ActiveLanguageCommand = value;
                RaisePropertyChanged("ActiveLanguageCommand");
            }
        }

        public bool IsInvalidIrSignal
        {
            get { return m_IsInvalidIrSignal; }
            set
            {
                m_IsInvalidIrSignal = value;
                RaisePropertyChanged("IsInvalidIrSignal");
            }
        }

        public bool IsMultiCommandTeach
        {
            get { return m_IsMultiCommandTeach; }
            set
            {
                m_IsMultiCommandTeach = value;
                RaisePropertyChanged("IsMultiCommandTeach");
            }
        }

        public bool IsReturningUserFlow
        {
            get { return m_IsReturningUserFlow; }
            set
            {
                m_IsReturningUserFlow = value;
                RaisePropertyChanged("IsReturningUserFlow");
            }
        }

        public bool LearningEnabled
        {
            get { return m_LearningEnabled; }
            set
            {
                m_LearningEnabled = value;
                RaisePropertyChanged("LearningEnabled");
            }
        }

        public string PrivateDeviceTitle
        {
            get { return m_PrivateDeviceTitle; }
            set
            {
                m_PrivateDeviceTitle = value;
                RaisePropertyChanged("PrivateDeviceTitle");
            }
        }

        /// <summary>
        /// Starts over with no active command.
        /// </summary>
        public void Initialize()
        {
            // Detaching here keeps a late result for the old command from changing its state or
            // raising events after the guide has been reset.
            if (ActiveLanguageCommand != null)
            {
                ActiveLanguageCommand.LanguageCommand.LearnLanguageCompleted -= LanguageCommand_LearnLanguageCompleted;
            }
            ActiveLanguageCommand = null;
        }

        /// <summary>
        /// Makes the command the active one and has the remote learn it.
        /// </summary>
        public void LearnLanguage(UILanguageCommand command)
        {
            // Without this detach, teaching a second command would leave the first one's handler
            // attached, and the first command's result would then be applied to the new
            // ActiveLanguageCommand.
            if (ActiveLanguageCommand != null)
            {
                ActiveLanguageCommand.LanguageCommand.LearnLanguageCompleted -= LanguageCommand_LearnLanguageCompleted;
            }

            // Runs before RemoteCommunicator is handed to the command, so a guide created without
            // injection never passes the command a null communicator.
            ResolveServices();
            ActiveLanguageCommand = command;
            command.State = UILanguageCommandState.Teaching;
            command.LanguageCommand.RemoteCommunicator = RemoteCommunicator;
            // Attached before LearnLanguage is called, so a result raised during that call still
            // reaches the handler.
            command.LanguageCommand.LearnLanguageCompleted += LanguageCommand_LearnLanguageCompleted;
            command.LanguageCommand.LearnLanguage();
        }

        /// <summary>
        /// A guide that its control made (not the locator) takes its services from the locator
        /// when it first teaches.
        /// </summary>
        private void ResolveServices()
        {
            if (RemoteCommunicator == null)
            {
                RemoteCommunicator = ServiceLocator.GetInstance().Get<IRemoteCommunicator>();
            }
            if (UserAccountDirector == null)
            {
                UserAccountDirector = ServiceLocator.GetInstance().Get<IWebUserAccountDirector>();
            }
        }

        /// <summary>
        /// Sorts the learn result in a fixed order: cancelled, skipped, error, empty signal, and
        /// then a captured signal that is saved. Only a skip or a successful save raises
        /// CommandProcessed.
        /// </summary>
        private void LanguageCommand_LearnLanguageCompleted(object sender, LearnLanguageCompletedEventArgs e)
        {
            // The cast expects the event to be raised with its LanguageCommand as sender. Any
            // other sender throws InvalidCastException.
            var command = (LanguageCommand)sender;
            var uiCommand = ActiveLanguageCommand;
            if (e.Cancelled)
            {
                // A cancel puts the command back to Pending and raises no event, so the command
                // can be taught again.
                uiCommand.State = UILanguageCommandState.Pending;
                return;
            }

            if (e.Skipped)
            {
                uiCommand.State = UILanguageCommandState.Skipped;
                // CommandSkipped is raised before CommandProcessed, so skip handlers run before
                // the flow moves on.
                RaiseEvent(CommandSkipped, new EventArgs<LanguageCommand>(command));
                RaiseEvent(CommandProcessed, System.EventArgs.Empty);
                return;
            }

            if (e.Error != null)
            {
                // The remote could not learn (not plugged in, or it failed): nothing is saved.
                uiCommand.State = UILanguageCommandState.Error;
                RaiseEvent(AnalyseIrFailed, new EventArgs<LanguageCommand>(command));
                return;
            }

            if (string.IsNullOrEmpty(e.Result))
            {
                // The remote received no signal it could read: the command is learnt again.
                uiCommand.State = UILanguageCommandState.Error;
                // AnalyseIrFailed fires before the retry starts. The handler is still attached, so
                // the retry's result comes back through this method.
                RaiseEvent(AnalyseIrFailed, new EventArgs<LanguageCommand>(command));
                command.LearnLanguage();
                return;
            }

            // IrSignalCaptured covers the time between the capture and the save's callback.
            uiCommand.State = UILanguageCommandState.IrSignalCaptured;
            SaveLearnedCommand(command, uiCommand, e.Result);
        }

        /// <summary>
        /// Saves the received signal on the command's device as a taught command.
        /// </summary>
        private void SaveLearnedCommand(LanguageCommand command, UILanguageCommand uiCommand, string rawInfrared)
        {
            // The operation pairs the command's DeviceId and Name with the signal text.
            // GlobalState.Account must already be set, because its Id is read here and again for
            // the bag.
            var operation = new AddCommandOperation
                                {
                                    DeviceId = command.DeviceId,
                                    Name = command.Name,
                                    RawInfrared = rawInfrared,
                                    ParentAccount = GlobalState.Account.Id
                                };
            var operationBag = new OperationBag
                                   {
                                       Items = new ObservableCollection<DeviceManagerOperation> { operation },
                                       ParentAccount = GlobalState.Account.Id
                                   };

            // Only a non-null responseData with Error counts as a failure. A callback with null
            // responseData is taken as success and marks the command learned.
            UserAccountDirector.UpdateDeviceCommandsAsync(operationBag, (result, responseData) =>
                {
                    if (responseData != null && responseData.Error != null)
                    {
                        uiCommand.State = UILanguageCommandState.Error;
                        RaiseEvent(AnalyseIrFailed, new EventArgs<LanguageCommand>(command));
                        return;
                    }

                    // IsLearned and DateTaught change only after the save succeeds. DateTaught is
                    // local time taken from DateTime.Now.
                    command.IsLearned = true;
                    command.DateTaught = DateTime.Now;
                    uiCommand.State = UILanguageCommandState.Learned;
                    // CommandLearned carries the operation, so subscribers get the saved raw
                    // signal. A failed save has already raised AnalyseIrFailed above and raises no
                    // CommandProcessed.
                    RaiseEvent(CommandLearned, new EventArgs<LanguageCommand, AddCommandOperation>(command, operation));
                    RaiseEvent(CommandProcessed, System.EventArgs.Empty);
                }, null);
        }

        /// <summary>
        /// The event field is passed in as an argument, so the delegate is read once at the call
        /// site and cannot turn null between the check and the call.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T e) where T : System.EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
