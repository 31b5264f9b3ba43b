/*
 * Steps the user through teaching a list of commands one at a time and forwards the teach results
 * to its own listeners. LanguageCommands holds the queue and m_SelectedCommandIndex is the cursor
 * into it. MoveToNextLanguageCommand advances the cursor and sets SelectedLanguageCommand. That
 * raises PropertyChanged, which this class handles itself by calling LearnLanguage on the guide
 * view model. When the guide raises CommandProcessed, the cursor advances again. The guide's
 * learned, skipped and failed events update IsInvalidIrSignal and are re-raised unchanged.
 * Initialize must run before commands are added, because it creates the collection and wires the
 * guide.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using EventArgs = Calbelia.Harmony.Web.Library.Common.EventArgs<Calbelia.Harmony.Web.Data.Web.LanguageCommand>;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    public class LearnIrUserControlModel : ViewModel
    {
        public event EventHandler<EventArgs<LanguageCommand, AddCommandOperation>> CommandLearned;
        public event EventHandler<EventArgs<LanguageCommand>> AnalyseIrFailed;
        public event EventHandler<EventArgs<LanguageCommand>> CommandSkipped;

        /// <summary>
        /// Cursor into LanguageCommands, where -1 means nothing has been selected yet;
        /// MoveToNextLanguageCommand increments before indexing, so the first move selects index 0.
        /// </summary>
        private int m_SelectedCommandIndex = -1;
        /// <summary>
        /// Remembers the command that was current when the cursor ran past the end, so
        /// CancelLearnLanguage can still cancel it after SelectedLanguageCommand has become null.
        /// </summary>
        private UILanguageCommand m_LastSelectedLanguageCommand;
        private bool m_IsAcceptRawIR;
        private DeviceId m_SelectedDeviceId;
        private bool m_isReturningUserFlow;
        private bool m_IsPimento;
        private bool m_IsMultiCommandTeach;
        private bool m_IsMultiCommandTeach_Anime;
        private string m_SubTitle;
        private string m_PimentoTips_2;
        private string m_PimentoTips_1;
        /// <summary>
        /// Starts with an empty handler so RaiseLanguageCommandsReset can invoke the event without
        /// a null check.
        /// </summary>
        public event EventHandler<System.EventArgs> LanguageCommandsReset = new EventHandler<System.EventArgs>((c, d) => { });
        private ObservableCollection<UILanguageCommand> m_LanguageCommands;
        private UILanguageCommand m_SelectedLanguageCommand;
        private TeachCommandGuideViewModel m_TeachCommandGuideViewModel;
        public void Initialize(TeachCommandGuideViewModel teachCommandGuideViewModel)
        {
            // A missing product is only logged; the check below then treats it like a product
            // without the Pimento capability.
            if (GlobalState.Product == null)
            {
                ClientSideLogger.Log(TargetOperation.Validate, UserEventType.Normal, TargetType.Success, SubType.Error,
                    new NameValuePair {Name = "Exception",Value = "GlobalState.Product is null"});
            }

            // Pimento products turn off the multi-command animation and get both tip texts
            // formatted with the product's display name.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.Pimento))
            {
                IsPimento = true;
                IsMultiCommandTeach_Anime = false;
                PimentoTips_1 = string.Format(Resources.Tasks_Remote_TeachIr_LearnIrUserControl.PimentoTips1, GlobalState.Product.DisplayName);
                PimentoTips_2 = string.Format(Resources.Tasks_Remote_TeachIr_LearnIrUserControl.PimentoTips2, GlobalState.Product.DisplayName);
            }
            else
            {
                IsPimento = false;
                IsMultiCommandTeach_Anime = true;
            }
            
            // Runs while TeachCommandGuideViewModel still refers to the previous guide, so
            // handlers come off the old instance and HandleMyPoroperyChanged is not attached twice
            // when Initialize is called again.
            UnsubscribeFromEvents();
            TeachCommandGuideViewModel = teachCommandGuideViewModel;
            TeachCommandGuideViewModel.Initialize();

            TeachCommandGuideViewModel.IsInvalidIrSignal = false;
            // CommandProcessed is attached here and not in SubscribeToEvents, although
            // UnsubscribeFromEvents removes it along with the others.
            TeachCommandGuideViewModel.CommandProcessed += TeachCommandGuideViewModel_CommandProcessed;

            SubscribeToEvents();
            // LanguageCommands stays null until this line, so AddLanguageCommand and
            // ResetLanguageCommandsToIntialState throw if they are called before Initialize.
            LanguageCommands = new ObservableCollection<UILanguageCommand>();
            SelectedLanguageCommand = null;
            m_SelectedCommandIndex = -1;
        }

        /// <summary>
        /// Flags the signal as invalid for the guide's view before passing the same arguments on to
        /// this class's AnalyseIrFailed subscribers.
        /// </summary>
        private void TeachCommandGuideViewModel_AnalyseIrFailed(object sender, EventArgs<LanguageCommand> e)
        {
            TeachCommandGuideViewModel.IsInvalidIrSignal = true;
            RaiseAnalyseIRFailed(e);
        }

        private void TeachCommandGuideViewModel_CommandSkipped(object sender, EventArgs<LanguageCommand> e)
        {
            TeachCommandGuideViewModel.IsInvalidIrSignal = false;
            RaiseCommandSkipped(e);
        }

        private void TeachCommandGuideViewModel_CommandLearned(object sender, EventArgs<LanguageCommand, AddCommandOperation> e)
        {
            TeachCommandGuideViewModel.IsInvalidIrSignal = false;
            RaiseCommandLearned(e);
        }

        /// <summary>
        /// Each processed command, whether learned or skipped, advances the queue, and the advance
        /// starts teaching the next command through the SelectedLanguageCommand change.
        /// </summary>
        private void TeachCommandGuideViewModel_CommandProcessed(object sender, System.EventArgs e)
        {
            MoveToNextLanguageCommand();
        }

        /// <summary>
        /// Ties selection to teaching: whenever SelectedLanguageCommand changes to a non-null item,
        /// the guide starts learning it. A change to null is ignored.
        /// </summary>
        private void HandleMyPoroperyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedLanguageCommand") && SelectedLanguageCommand != null)
            {
                TeachCommandGuideViewModel.LearnLanguage(SelectedLanguageCommand);
            }
        }

        private void UnsubscribeFromEvents()
        {
            PropertyChanged -= HandleMyPoroperyChanged;

            if (TeachCommandGuideViewModel != null)
            {
                TeachCommandGuideViewModel.CommandLearned -= TeachCommandGuideViewModel_CommandLearned;
                TeachCommandGuideViewModel.CommandSkipped -= TeachCommandGuideViewModel_CommandSkipped;
                TeachCommandGuideViewModel.AnalyseIrFailed -= TeachCommandGuideViewModel_AnalyseIrFailed;
                TeachCommandGuideViewModel.CommandProcessed -= TeachCommandGuideViewModel_CommandProcessed;
            }
        }

        private void SubscribeToEvents()
        {
            PropertyChanged += HandleMyPoroperyChanged;

            if (TeachCommandGuideViewModel != null)
            {
                TeachCommandGuideViewModel.CommandLearned += TeachCommandGuideViewModel_CommandLearned;
                TeachCommandGuideViewModel.CommandSkipped += TeachCommandGuideViewModel_CommandSkipped;
                TeachCommandGuideViewModel.AnalyseIrFailed += TeachCommandGuideViewModel_AnalyseIrFailed;
            }
        }

        /// <summary>
        /// Detaches first so that clearing the selection inside CancelLearnLanguage no longer
        /// reaches the guide.
        /// </summary>
        public void DeInitialize()
        {
            UnsubscribeFromEvents();
            CancelLearnLanguage();
        }

        /// <summary>
        /// With a current command, the queue is emptied and the cursor reset before that command's
        /// learning is cancelled. Clearing the list does not drop the reference held in
        /// SelectedLanguageCommand. Without one, the last command reached is cancelled and the list
        /// is kept.
        /// </summary>
        public void CancelLearnLanguage()
        {
            if (SelectedLanguageCommand != null)
            {
                LanguageCommands.Clear();
                m_SelectedCommandIndex = -1;
                SelectedLanguageCommand.LanguageCommand.CancelLearnLanguage();
            }
            else if (m_LastSelectedLanguageCommand != null)
            {
                m_LastSelectedLanguageCommand.LanguageCommand.CancelLearnLanguage();
            }
            // Clears IsCurrentCommand on the previous item through the setter, and the resulting
            // PropertyChanged is ignored because the value is null.
            SelectedLanguageCommand = null;
        }

        /// <summary>
        /// Pushes the value to the current guide when one exists and raises no PropertyChanged
        /// itself.
        /// </summary>
        public bool IsAcceptRawIR
        {
            get => m_IsAcceptRawIR;
            set
            {
                if (TeachCommandGuideViewModel != null)
                {
                    TeachCommandGuideViewModel.IsAcceptRawIR = value;
                }
                m_IsAcceptRawIR = value;
            }
        }

        #region DI

        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }
        #endregion DI

        public DeviceId SelectedDeviceId
        {
            get => m_SelectedDeviceId;
            set
            {
                if (m_SelectedDeviceId != value)
                {
                    m_SelectedDeviceId = value;
                    RaisePropertyChanged("SelectedDeviceId");
                }
            }
        }

        public bool IsReturningUserFlow
        {
            get => m_isReturningUserFlow;
            set
            {
                m_isReturningUserFlow = value;
                RaisePropertyChanged("IsReturningUserFlow");
            }
        }

        public bool IsPimento
        {
            get => m_IsPimento;
            set
            {
                m_IsPimento = value;
                RaisePropertyChanged("IsPimento");
            }
        }

        /// <summary>
        /// Copies the returning-user flag from global state whenever the state list changes.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            IsReturningUserFlow = GlobalState.IsReturningUserFlow;
        }

        public bool IsMultiCommandTeach
        {
            get => m_IsMultiCommandTeach;
            set
            {
                m_IsMultiCommandTeach = value;
                RaisePropertyChanged("IsMultiCommandTeach");
            }
        }
        public bool IsMultiCommandTeach_Anime
        {
            get => m_IsMultiCommandTeach_Anime;
            set
            {
                m_IsMultiCommandTeach_Anime = value;
                RaisePropertyChanged("IsMultiCommandTeach_Anime");
            }
        }
        public string SubTitle
        {
            get => m_SubTitle;
            set
            {
                m_SubTitle = value;
                RaisePropertyChanged("SubTitle");
            }
        }
        public string PimentoTips_2
        {
            get => m_PimentoTips_2;
            set
            {
                m_PimentoTips_2 = value;
                RaisePropertyChanged("PimentoTips_2");
            }
        }
        public string PimentoTips_1
        {
            get => m_PimentoTips_1;
            set
            {
                m_PimentoTips_1 = value;
                RaisePropertyChanged("PimentoTips_1");
            }
        }
        /// <summary>
        /// Chooses the tip text from the kind of active remote on every read; no change
        /// notification is raised for it.
        /// </summary>
        public string TeachTip { get
            {
                if (GlobalState.IsActiveRemoteHarmony200())
                {    
                    return Resources.Tasks_Remote_TeachIr_LearnIrUserControl.DietLorvivelTips2;
                }
                else
                {
                    return Resources.Tasks_Remote_TeachIr_LearnIrUserControl.Tips1;
                }
                
            }
        }

        #region LanguageCommands
        public ObservableCollection<UILanguageCommand> LanguageCommands
        {
            get => m_LanguageCommands;
            set
            {
                if (m_LanguageCommands != value)
                {
                    m_LanguageCommands = value;
                    RaisePropertyChanged("LanguageCommands");
                }
            }
        }

        /// <summary>
        /// Returns every item to Pending and clears the selection and cursor, so the following
        /// MoveToNextLanguageCommand starts over at index 0. For example, with 3 items the index
        /// goes from -1 to 0 and the first item is taught again. The reset event is raised
        /// afterwards.
        /// </summary>
        public void ResetLanguageCommandsToIntialState()
        {
            m_SelectedCommandIndex = -1;
            SelectedLanguageCommand = null;
            m_LastSelectedLanguageCommand = null;
            foreach (var languageCommand in LanguageCommands)
            {
                languageCommand.State = UILanguageCommandState.Pending;
                languageCommand.IsCurrentCommand = false;
            }
            MoveToNextLanguageCommand();
            RaiseLanguageCommandsReset();
        }
        private void RaiseLanguageCommandsReset()
        {
            this.LanguageCommandsReset(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Wraps the command as a pending item whose Skip action skips whichever item is selected
        /// when it runs, not necessarily this one.
        /// </summary>
        public void AddLanguageCommand(LanguageCommand command)
        {
            var uiLanguageCommand = new UILanguageCommand
                                        {
                                            LanguageCommand = command,
                                            SkipCommand = new RelayCommand(ExecuteSkipLearnCommand),
                                            IsCurrentCommand = false,
                                            State= UILanguageCommandState.Pending
                                        };

            LanguageCommands.Add(uiLanguageCommand);

            // Resumes the queue when nothing is being taught. Example: on an empty list the index
            // is -1, the new count is 1, and -1 < 0 selects index 0. If the cursor had finished at
            // index 2 of 3, adding a fourth item moves it to index 3.
            if (SelectedLanguageCommand == null)
            {
                MoveToNextLanguageCommand();
            }
        }

        /// <summary>
        /// Advances while there are items left. Otherwise it stores the current item as the last
        /// one and clears the selection. Example: with 3 items at index 2, 2 &lt; 2 fails, so item
        /// 2 is remembered and SelectedLanguageCommand becomes null.
        /// </summary>
        private void MoveToNextLanguageCommand()
        {
            if (m_SelectedCommandIndex < LanguageCommands.Count - 1)
            {
                m_SelectedCommandIndex++;
                SelectedLanguageCommand = LanguageCommands[m_SelectedCommandIndex];
            }
            else
            {
                m_LastSelectedLanguageCommand = SelectedLanguageCommand;
                SelectedLanguageCommand = null;
            }
        }

        /// <summary>
        /// Keeps IsCurrentCommand true on the selected item only. Assigning the same item does
        /// nothing, so it does not restart teaching. Any real change raises PropertyChanged, which
        /// HandleMyPoroperyChanged turns into a LearnLanguage call.
        /// </summary>
        public UILanguageCommand SelectedLanguageCommand
        {
            get => m_SelectedLanguageCommand;
            set
            {
                if (m_SelectedLanguageCommand != value)
                {
                    if (m_SelectedLanguageCommand != null)
                    {
                        m_SelectedLanguageCommand.IsCurrentCommand = false;
                    }
                    m_SelectedLanguageCommand = value;
                    if (m_SelectedLanguageCommand != null)
                    {
                        m_SelectedLanguageCommand.IsCurrentCommand = true;
                    }
                    RaisePropertyChanged("SelectedLanguageCommand");
                }
            }
        }
        #endregion

        public TeachCommandGuideViewModel TeachCommandGuideViewModel
        {
            get => m_TeachCommandGuideViewModel;
            set
            {
                m_TeachCommandGuideViewModel = value;
                RaisePropertyChanged("TeachCommandGuideViewModel");
            }
        }

        /// <summary>
        /// Returns 0 when there is no active remote.
        /// </summary>
        public int CurrentRemoteSkinId
        {
            get
            {
                if (GlobalState.ActiveRemote != null)
                {
                    return GlobalState.ActiveRemote.SkinId;
                }
                return 0;
            }
        }

        /// <summary>
        /// Only asks the selected command to skip; the queue is advanced later by the
        /// CommandProcessed handler, not here.
        /// </summary>
        public void ExecuteSkipLearnCommand()
        {
            if (SelectedLanguageCommand != null)
            {
                SelectedLanguageCommand.LanguageCommand.SkipLearnLanguage();
            }
        }

        /// <summary>
        /// The three raise helpers skip invoking when there are no subscribers.
        /// </summary>
        protected void RaiseCommandLearned(EventArgs<LanguageCommand, AddCommandOperation> e)
        {
            if (CommandLearned != null)
            {
                CommandLearned(this, e);
            }
        }

        protected void RaiseCommandSkipped(EventArgs<LanguageCommand> e)
        {
            if (CommandSkipped != null)
            {
                CommandSkipped(this, e);
            }
        }

        protected void RaiseAnalyseIRFailed(EventArgs<LanguageCommand> e)
        {
            if (AnalyseIrFailed != null)
            {
                AnalyseIrFailed(this, e);
            }
        }
    }
}
