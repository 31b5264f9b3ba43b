/*
 * Backs a device-setup step where the user chooses which IR commands show the input menu, move
 * down or up through inputs, and select the highlighted input. A state change loads the temporary
 * device and its command and feature stores, then sets panel visibility and titles by input type
 * and flow. It then starts an asynchronous command load, whose callback fills both dropdown lists
 * and restores selections from the stored input feature. Each non-null selection writes its
 * command name into the matching action list of the input feature and recomputes the Next button.
 * Next writes the selections back before navigating, and the command-missing handlers hand off to
 * a teach step whose completion message refreshes the lists.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels {
    using Data = Calbelia.Harmony.Web.Data;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

    public class ConfirmCommandsInputMenuViewModel : ViewModel {

        /// <summary>
        /// Loaded asynchronously by InitializeViewModel and handed to the teach step under
        /// "temp/CommandStore", so commands taught there show up when TeachCompleted reads this
        /// store again.
        /// </summary>
        protected CommandStore m_CommandStore;
        /// <summary>
        /// Its InputFeature holds the four action lists that the Selected* setters write; most
        /// methods read InputFeature without a null check, so StateListChanged must run before any
        /// selection is assigned.
        /// </summary>
        protected UserFeatureStore m_FeatureStore;
        
        /// <summary>
        /// Its Id keys both stores in StateListChanged and, in the returning flow, the command
        /// load.
        /// </summary>
        private Data.Web.Device m_PrivateDevice;
        private string m_Title;
        /// <summary>
        /// Holds only commands with a non-empty Name; GetCommandByName searches this list alone, so
        /// restored and taught selections are always instances taken from it.
        /// </summary>
        private ObservableCollection<LanguageCommand> m_inputMenuCommands;
        /// <summary>
        /// Holds the same sorted commands plus one trailing entry whose Name is empty, appended
        /// after sorting so it stays last.
        /// </summary>
        private ObservableCollection<LanguageCommand> m_MenuDiscreteInputs;
        private LanguageCommand m_selectedShowInputMenu;
        private LanguageCommand m_selectedMoveDownInputMenu;
        private LanguageCommand m_selectedMoveUpInputMenu;
        private LanguageCommand m_selectedSelectInputMenu;
        private bool m_isMoveUpInputPanelVisible;
        private bool m_isMoveDownInputPanelVisible;
        private bool m_isSelectInputMenuPanelVisible = true;
        private bool m_isShowInputMenuPanelVisible = true;
        private string m_commandMissingTitle;
        private string m_commandMissingTip;
        private string m_MoveDownInputLabel;
        private bool m_isNextButtonEnabled;

        private string m_HelpLinkText;
        private string m_SecondaryTitle;
        private string m_Subtitle;
        private string m_LearnMoreID;
        private string m_CancelConfirmationSubTitle1;
        private string m_CancelConfirmationSubTitle2;

        public Data.Web.Device PrivateDevice {
            get {
                return this.m_PrivateDevice;
            }
            set {
                this.m_PrivateDevice = value;
                this.RaisePropertyChanged("PrivateDevice");
            }
        }

        public string Title {
            get {
                return this.m_Title;
            }
            set {
                this.m_Title = value;
                this.RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Lazily created, so the getter never returns null; the private setter swaps in a whole
        /// new collection and raises the change so bindings pick up the new list.
        /// </summary>
        public ObservableCollection<LanguageCommand> InputMenuCommands {
            get {
                if (m_inputMenuCommands == null) {
                    m_inputMenuCommands = new ObservableCollection<LanguageCommand>();
                }
                return m_inputMenuCommands;
            }
            private set {
                m_inputMenuCommands = value;
                RaisePropertyChanged("InputMenuCommands");
            }
        }

        public ObservableCollection<LanguageCommand> MenuDiscreteInputs {
            get {
                if (m_MenuDiscreteInputs == null) {
                    m_MenuDiscreteInputs = new ObservableCollection<LanguageCommand>();
                }
                return m_MenuDiscreteInputs;
            }
            private set {
                m_MenuDiscreteInputs = value;
                RaisePropertyChanged("MenuDiscreteInputs");
            }
        }

        /// <summary>
        /// A non-null value writes its name into StartActions through UpdateAction. For example,
        /// picking "A" on an empty list adds a press action named "A", and picking "B" later
        /// renames that same action. Assigning null leaves the stored action unchanged and only
        /// recomputes Next.
        /// </summary>
        public LanguageCommand SelectedShowInputMenu {
            get {
                return m_selectedShowInputMenu;
            }
            set {
                m_selectedShowInputMenu = value;

                if (m_selectedShowInputMenu != null) {
                    this.UpdateAction(this.m_FeatureStore.InputFeature.StartActions, m_selectedShowInputMenu.Name);
                }

                this.RaisePropertyChanged("SelectedShowInputMenu");
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// Same pattern as SelectedShowInputMenu, but it targets NextActions.
        /// </summary>
        public LanguageCommand SelectedMoveDownInputMenu {
            get {
                return m_selectedMoveDownInputMenu;
            }
            set {
                m_selectedMoveDownInputMenu = value;

                if (m_selectedMoveDownInputMenu != null) {
                    this.UpdateAction(this.m_FeatureStore.InputFeature.NextActions, m_selectedMoveDownInputMenu.Name);
                }
                this.RaisePropertyChanged("SelectedMoveDownInputMenu");
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// Same pattern, targeting PreviousActions; it only counts toward Next for a BiDirectional
        /// MenuToggle.
        /// </summary>
        public LanguageCommand SelectedMoveUpInputMenu {
            get {
                return m_selectedMoveUpInputMenu;
            }
            set {
                m_selectedMoveUpInputMenu = value;

                if (m_selectedMoveUpInputMenu != null) {
                    this.UpdateAction(this.m_FeatureStore.InputFeature.PreviousActions, m_selectedMoveUpInputMenu.Name);
                }
                this.RaisePropertyChanged("SelectedMoveUpInputMenu");
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// Same pattern, targeting FinishActions; ResetNextButtonState never reads it, so it does
        /// not affect Next.
        /// </summary>
        public LanguageCommand SelectedSelectInputMenu {
            get {
                return m_selectedSelectInputMenu;
            }
            set {
                m_selectedSelectInputMenu = value;

                if (m_selectedSelectInputMenu != null) {
                    this.UpdateAction(this.m_FeatureStore.InputFeature.FinishActions, m_selectedSelectInputMenu.Name);
                }
                this.RaisePropertyChanged("SelectedSelectInputMenu");
                ResetNextButtonState();
            }
        }

        /// <summary>
        /// Besides the view, UpdateInputFeature reads this flag to decide whether PreviousActions
        /// is written for MenuToggle.
        /// </summary>
        public bool IsMoveUpInputPanelVisible {
            get {
                return m_isMoveUpInputPanelVisible;
            }
            set {
                m_isMoveUpInputPanelVisible = value;
                RaisePropertyChanged("IsMoveUpInputPanelVisible");
            }
        }

        public bool IsMoveDownInputPanelVisible {
            get {
                return m_isMoveDownInputPanelVisible;
            }
            set {
                m_isMoveDownInputPanelVisible = value;
                RaisePropertyChanged("IsMoveDownInputPanelVisible");
            }
        }

        public bool IsSelectInputMenuPanelVisible {
            get {
                return m_isSelectInputMenuPanelVisible;
            }
            set {
                m_isSelectInputMenuPanelVisible = value;
                RaisePropertyChanged("IsSelectInputMenuPanelVisible");
            }
        }

        public bool IsShowInputMenuPanelVisible {
            get {
                return m_isShowInputMenuPanelVisible;
            }
            set {
                m_isShowInputMenuPanelVisible = value;
                RaisePropertyChanged("IsShowInputMenuPanelVisible");
            }
        }

        public string CommandMissingTitle {
            get {
                return m_commandMissingTitle;
            }
            set {
                m_commandMissingTitle = value;
                RaisePropertyChanged("CommandMissingTitle");
            }
        }

        public string CommandMissingTip {
            get {
                return m_commandMissingTip;
            }
            set {
                m_commandMissingTip = value;
                RaisePropertyChanged("CommandMissingTip");
            }
        }

        /// <summary>
        /// Set only for the Discrete, MenuDiscrete and MenuToggle types; any other type keeps the
        /// earlier value.
        /// </summary>
        public string MoveDownInputLabel {
            get {
                return this.m_MoveDownInputLabel;
            }
            set {
                this.m_MoveDownInputLabel = value;
                this.RaisePropertyChanged("MoveDownInputLabel");
            }
        }

        public bool IsNextButtonEnabled {
            get {
                return m_isNextButtonEnabled;
            }
            set {
                m_isNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        /// <summary>
        /// Emptied in the returning flow and filled from resources otherwise, in ResolveTitles.
        /// </summary>
        public string HelpLinkText {
            get {
                return m_HelpLinkText;
            }
            set {
                m_HelpLinkText = value;
                this.RaisePropertyChanged("HelpLinkText");
            }
        }

        public string SecondaryTitle {
            get {
                return m_SecondaryTitle;
            }
            set {
                m_SecondaryTitle = value;
                this.RaisePropertyChanged("SecondaryTitle");
            }
        }

        public string Subtitle {
            get {
                return m_Subtitle;
            }
            set {
                m_Subtitle = value;
                this.RaisePropertyChanged("Subtitle");
            }
        }

        /// <summary>
        /// Chosen in StateListChanged from two resource ids, depending on whether the
        /// returning-user flow is active.
        /// </summary>
        public string LearnMoreID {
            get {
                return m_LearnMoreID;
            }
            set {
                m_LearnMoreID = value;
                this.RaisePropertyChanged("LearnMoreID");
            }
        }

        /// <summary>
        /// In the returning flow this receives the second subtitle resource and
        /// CancelConfirmationSubTitle2 is emptied, so only one line of text remains.
        /// </summary>
        public string CancelConfirmationSubTitle1 {
            get {
                return m_CancelConfirmationSubTitle1;
            }
            set {
                m_CancelConfirmationSubTitle1 = value;
                this.RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        public string CancelConfirmationSubTitle2 {
            get {
                return m_CancelConfirmationSubTitle2;
            }
            set {
                m_CancelConfirmationSubTitle2 = value;
                this.RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }

        /// <summary>
        /// Order matters: the device must exist before the stores keyed by its Id, and the stores
        /// must exist before visibility is resolved from InputFeature. The command load starts
        /// last, so selections are restored only after visibility and titles are set.
        /// </summary>
        protected override void StateListChanged() {
            base.StateListChanged();

            this.PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();

            this.m_CommandStore = Library.Models.Device.StoreFactory<Library.Models.Device.CommandStore>.GetStore(this.m_PrivateDevice.Id, this.State);
            this.m_FeatureStore = Library.Models.Device.StoreFactory<Library.Models.Device.UserFeatureStore>.GetStore(this.m_PrivateDevice.Id, this.State);

            this.LearnMoreID = GlobalState.IsReturningUserFlow ? Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.LearnMoreDocumentIdReturningFlow : Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.LearnMoreDocumentId;
            ResolveCommandSelectionVisibility();
            ResolveTitles();
            InitializeViewModel();
        }

        /// <summary>
        /// Every panel is hidden first. This overrides the true initial values of the select and
        /// show panels, so an input type not listed below shows no panels at all. SecondaryTitle
        /// and Subtitle start as the plural text, and only Discrete switches them to
        /// singular.
        /// </summary>
        protected void ResolveCommandSelectionVisibility() {
            ResetDropDownState(false);
            
            this.SecondaryTitle = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.SecondaryTitlePlural;
            this.Subtitle = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.SubtitlePlural;
            
            switch (m_FeatureStore.InputFeature.InputType) {
                case InputType.Discrete:
                    IsMoveDownInputPanelVisible = true;
                    this.MoveDownInputLabel = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.NextInputLabel;
                    this.SecondaryTitle = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.SecondaryTitleSingular;
                    this.Subtitle = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.SubtitleSingular;
                    break;
                case InputType.MenuDiscrete:
                    this.MoveDownInputLabel = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.MoveDownInputMenuLabel;
                    IsSelectInputMenuPanelVisible = true;
                    IsShowInputMenuPanelVisible = true;
                    break;
                case InputType.MenuToggle:
                    this.MoveDownInputLabel = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.MoveDownInputMenuLabel;
                    IsSelectInputMenuPanelVisible = true;
                    IsShowInputMenuPanelVisible = true;
                    IsMoveDownInputPanelVisible = true;

                    // Only BiDirectional shows the move-up panel; for UniDirectional it stays
                    // hidden, which makes UpdateInputFeature skip PreviousActions.
                    if (m_FeatureStore.InputFeature.MenuToggleType.Equals(MenuToggleInputType.BiDirectional)) {
                        IsMoveUpInputPanelVisible = true;
                    }

                    // Clears a selection holding the empty-name entry. Going through the setter
                    // with null leaves FinishActions untouched but recomputes Next. This only has
                    // an effect if the instance already holds a selection when the state changes
                    // again.
                    if (SelectedSelectInputMenu != null && string.IsNullOrEmpty(SelectedSelectInputMenu.Name)) {
                        SelectedSelectInputMenu = null;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each assignment raises its own change notification, so the view sees four separate
        /// updates.
        /// </summary>
        private void ResetDropDownState(bool state) {
            IsMoveDownInputPanelVisible = state;
            IsMoveUpInputPanelVisible = state;
            IsSelectInputMenuPanelVisible = state;
            IsShowInputMenuPanelVisible = state;
        }

        /// <summary>
        /// The returning flow uses settings and teach wording with no help link. Otherwise the
        /// title depends on a global flag, and the missing-command and help texts use the
        /// add-device resources.
        /// </summary>
        private void ResolveTitles() {
            if (GlobalState.IsReturningUserFlow) {
                this.Title = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.SettingsTitle;
                this.HelpLinkText = string.Empty;
                this.CommandMissingTitle = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.TeachCommandButtonText;
                this.CommandMissingTip = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.TeachCommandTip;
                this.CancelConfirmationSubTitle1 = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.CancelConfirmationSubTitle2;
                this.CancelConfirmationSubTitle2 = "";
            }
            else {
                // The key is read exactly as spelled here, so whatever sets this flag must use the
                // identical string.
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber")) {
                    this.Title = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.TitleFixDevice;
                } else {
                    this.Title = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.HeaderText;
                }
                this.CommandMissingTitle = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.CommandMissingButtonText;
                this.CommandMissingTip = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.CommandMissingTip;
                this.HelpLinkText = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.HelpLabel;
                this.CancelConfirmationSubTitle1 = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.CancelConfirmationSubTitle1;
                this.CancelConfirmationSubTitle2 = Resources.Tasks_Device_AddDevice_ConfirmCommandInputMenuView.CancelConfirmationSubTitle2;
            }
        }

        /// <summary>
        /// ShowBusy is paired with HideBusy in CommandLoadCompleted, so the busy state lasts until
        /// the load callback runs. The returning flow loads commands by the device Id, while a new
        /// device loads by the language version id kept in temporary state.
        /// </summary>
        private void InitializeViewModel() {
            Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();

            if (GlobalState.IsReturningUserFlow) {
                this.m_CommandStore.LoadStore(this.PrivateDevice.Id, this.CommandLoadCompleted);
            } else {
                var globalLanguageVersionId = GlobalState.GetValue<GlobalLanguageVersionId>("temp/globalLanguageVersionId");
                this.m_CommandStore.LoadStore(globalLanguageVersionId, this.CommandLoadCompleted);
            }
        }

        /// <summary>
        /// Runs as the load callback. It builds both lists from the store's sorted commands and
        /// then restores the four selections; the lists must exist first because GetCommandByName
        /// searches InputMenuCommands.
        /// </summary>
        protected void CommandLoadCompleted() {
            Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();

            var images = this.m_CommandStore.GetIRCommands();
            images = CommonInputsHelper.SortCommands(images, this.State);

            // Name is dereferenced for each command, so every command must have a non-null Name;
            // empty names are left out of this list.
            this.InputMenuCommands = new ObservableCollection<LanguageCommand>(images.Where(lc => !lc.Name.Equals(string.Empty)));
            this.MenuDiscreteInputs = CommonInputsHelper.SortCommands(images, this.State);
            // The empty-name entry added here is the one ResolveCommandSelectionVisibility and
            // UpdateInputFeature check for with IsNullOrEmpty.
            this.MenuDiscreteInputs.Add(new LanguageCommand() { Name = "" });

            // Each assignment inside goes through its setter, so stored names are rewritten into
            // the action lists and Next ends up reflecting all four selections.
            ResolveCommandSelection();
        }

        /// <summary>
        /// Stores a one-item list naming the missing command and marks the previous view. It
        /// subscribes to the teach-completed message before navigating, and hands the same command
        /// store to the teach step through a new state object.
        /// </summary>
        protected void MenuCommandMissing(string commandName) {
            var commandToLearn = new CommandToLearn() { Name = commandName };
            var commandsToLearn = new List<CommandToLearn> { commandToLearn };

            GlobalState.SetValue("temp/privateadddevice/commandToLearn", commandsToLearn);
            GlobalState.SetValue("temp/previousview", "menucommand");
            Messenger.Subscribe<TeachIrCompletedMessage>(TeachCompleted);

            var state = new StateBase();
            state.SetState("temp/CommandStore", this.m_CommandStore);

            this.Navigate("commandmissing", state);
        }

        /// <summary>
        /// Rebuilds the lists the same way as CommandLoadCompleted but does not hide the busy
        /// state. It reselects only the taught command, leaving the other three selections as they
        /// were. The lists are replaced first so the taught command can be found by name.
        /// </summary>
        public void TeachCompleted(TeachIrCompletedMessage message) {
            var images = this.m_CommandStore.GetIRCommands();
            images = CommonInputsHelper.SortCommands(images, this.State);

            this.InputMenuCommands = new ObservableCollection<LanguageCommand>(images.Where(lc => !lc.Name.Equals(string.Empty)));
            this.MenuDiscreteInputs = CommonInputsHelper.SortCommands(images, this.State);
            this.MenuDiscreteInputs.Add(new LanguageCommand() { Name = "" });
            SelectTaughtItem();
        }

        /// <summary>
        /// An empty list gets a new press action; otherwise the first element is cast to
        /// IRPressAction and renamed in place. That element must be an IRPressAction or the cast
        /// throws, and any actions after index 0 are left untouched.
        /// </summary>
        private void UpdateAction(ObservableCollection<AbstractIRAction> action, string actionName) {
            if (action.Count <= 0) {
                action.Add(new IRPressAction() { IRCommandName = actionName });
            } else {
                ((IRPressAction)action[0]).IRCommandName = actionName;
            }
        }

        /// <summary>
        /// Starts disabled, so every path that is not listed keeps Next off. This includes
        /// MenuToggle whose toggle type is neither of the two checked here. Each Selected*
        /// setter calls this method, so the result reflects the last assignment.
        /// </summary>
        private void ResetNextButtonState() {
            IsNextButtonEnabled = false;

            switch (m_FeatureStore.InputFeature.InputType) {
                case InputType.Discrete:
                    IsNextButtonEnabled = (SelectedMoveDownInputMenu != null);
                    break;
                case InputType.MenuDiscrete:
                    IsNextButtonEnabled = (SelectedShowInputMenu != null);
                    break;
                case InputType.MenuToggle:
                    // For example, a UniDirectional toggle with Show selected but Move Down null
                    // evaluates to false and Next stays disabled.
                    if (m_FeatureStore.InputFeature.MenuToggleType.Equals(MenuToggleInputType.UniDirectional)) {
                        IsNextButtonEnabled = (SelectedShowInputMenu != null) && (SelectedMoveDownInputMenu != null);
                    }
                    else if(m_FeatureStore.InputFeature.MenuToggleType.Equals(MenuToggleInputType.BiDirectional)){
                        IsNextButtonEnabled = (SelectedShowInputMenu != null) && (SelectedMoveDownInputMenu != null) && (SelectedMoveUpInputMenu != null);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The power feature is rebuilt from the full named command list, but only for a new
        /// device. The input feature is then written from the current selections before navigation.
        /// </summary>
        public void HandleNextClick() {
            if (!GlobalState.IsReturningUserFlow) {
                this.UpdatePowerMethod(this.InputMenuCommands);
            }
            UpdateInputFeature();
            this.Navigate("next");
        }

        public void HandlePreviousClick() {
            // The target is resolved by the navigation controller rather than being a fixed name.
            this.Navigate(this.NavigationController.ResolveNavigation(this, "previous"));
        }

        public void HandleCancelClick() {
            // Integration flows end the operation without navigating. Otherwise an account with
            // zero devices goes to canceladddevice and any other count goes to cancelsummary.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow()) {
                Library.Models.Device.FlaskIntegrationHelper.TerminateOperation();
            } else {
                if (GlobalState.Account.Devices.Count == 0) {
                    this.Navigate("canceladddevice");
                } else {
                    this.Navigate("cancelsummary");
                }
            }
        }

        /// <summary>
        /// These four names are matched literally in SelectTaughtItem's switch, so the two sets of
        /// strings must stay identical.
        /// </summary>
        public void HandleShowInputMenuCommandNameClick() {
            MenuCommandMissing("ShowInputMenu");
        }

        public void HandleNextInputCommandNameClick() {
            MenuCommandMissing("NextInput");
        }

        public void HandlePreviousInputCommandNameClick() {
            MenuCommandMissing("PreviousInput");
        }

        public void HandleSelectHighlightedInputCommandNameClick() {
            MenuCommandMissing("SelectInput");
        }

        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between check
        /// and call cannot cause a null invocation.
        /// </summary>
        private void RaiseOperationComplete(EventArgs<string> e) {
            var h = OperationComplete;

            if (h != null) {
                h(this, e);
            }
        }

        /// <summary>
        /// Null or empty names return null without searching. Otherwise it returns the first
        /// command in InputMenuCommands whose Name is equal by case-sensitive ordinal comparison,
        /// or null if none match.
        /// </summary>
        private LanguageCommand GetCommandByName(string commandName) {
            LanguageCommand toReturn = null;

            if (!String.IsNullOrEmpty(commandName)) {
                toReturn = InputMenuCommands.Where(command => command.Name.Equals(commandName)).FirstOrDefault();
            }

            return toReturn;
        }

        private void ResolveCommandSelection() {
            // A null InputFeature skips restoration entirely and leaves the selections as they
            // were.
            if (m_FeatureStore.InputFeature != null) {
                SelectedMoveDownInputMenu = GetSelectedCommand(m_FeatureStore.InputFeature.NextActions);
                SelectedMoveUpInputMenu = GetSelectedCommand(m_FeatureStore.InputFeature.PreviousActions);
                SelectedShowInputMenu = GetSelectedCommand(m_FeatureStore.InputFeature.StartActions);
                SelectedSelectInputMenu = GetSelectedCommand(m_FeatureStore.InputFeature.FinishActions);
            }
        }

        /// <summary>
        /// Only the first action is read and it is cast to IRPressAction. A null or empty list, or
        /// a name not found in InputMenuCommands, yields null.
        /// </summary>
        private LanguageCommand GetSelectedCommand(ObservableCollection<AbstractIRAction> actions) {
            LanguageCommand selectedCommand = null;
            if (actions != null && actions.Count > 0) { 
                selectedCommand = GetCommandByName(((IRPressAction)actions[0]).IRCommandName);
            }
            return selectedCommand;
        }
        protected void UpdatePowerMethod(ObservableCollection<LanguageCommand> result) {
            // Replaces the whole PowerFeature with one derived from the given commands, rather
            // than updating fields of the existing one.
            m_FeatureStore.PowerFeature = UserPowerFeatureHelper.GetPowerFeature(result);
        }

        private void UpdateInputFeature() {
            // Start is written only when a show command is chosen, and Finish only when a select
            // command with a non-empty name is also chosen. For MenuToggle, Next is always written
            // and Previous only when the move-up panel is visible. Discrete writes only Next, and
            // MenuDiscrete writes neither.
            if (SelectedShowInputMenu != null) {
                SetStartActions();

                if (SelectedSelectInputMenu != null && !string.IsNullOrEmpty(SelectedSelectInputMenu.Name)) {
                    SetFinishActions();
                }
            }
            if (m_FeatureStore.InputFeature.InputType.Equals(InputType.MenuToggle)) {
                // Unlike UpdateAction, the Set* methods replace element 0 with a new press action,
                // and Next and Previous store a null name when nothing is selected.
                SetNextActions();
                if (IsMoveUpInputPanelVisible) {
                    SetPreviousActions();
                }
            } else if (m_FeatureStore.InputFeature.InputType.Equals(InputType.Discrete)) {
                SetNextActions();
            } 
            // The returned value is discarded here; only its side effect on HasAdditionalActions
            // matters.
            ValidateAndSetHasAdditionalActions();
        }

        /// <summary>
        /// Returns true if any of the four lists is non-empty, checking Next, Finish, Previous and
        /// Start in that order. The flag is only ever set to true, so a value of true already
        /// stored stays true. For example, four empty lists return false and leave the flag
        /// unchanged. All four lists are dereferenced without null checks.
        /// </summary>
        private bool ValidateAndSetHasAdditionalActions() {

            bool toReturn = false;

            if (m_FeatureStore.InputFeature.NextActions.Count > 0) {
                toReturn = true;
            } else if (m_FeatureStore.InputFeature.FinishActions.Count > 0) {
                toReturn = true;
            } else if (m_FeatureStore.InputFeature.PreviousActions.Count > 0) {
                toReturn = true;
            } else if (m_FeatureStore.InputFeature.StartActions.Count > 0) {
                toReturn = true;
            } 
            
            if (toReturn) {
                m_FeatureStore.InputFeature.HasAdditionalActions = toReturn;
            }
            
            return toReturn;
        }

        private void SetStartActions() {
            // A null list is skipped silently; this method only reaches here when
            // SelectedShowInputMenu is non-null, so Name is safe to read.
            if (m_FeatureStore.InputFeature.StartActions != null) {
                if (m_FeatureStore.InputFeature.StartActions.Count == 0) {
                    m_FeatureStore.InputFeature.StartActions.Add(new IRPressAction() { IRCommandName = SelectedShowInputMenu.Name });
                } else {
                    m_FeatureStore.InputFeature.StartActions[0] = new IRPressAction() { IRCommandName = SelectedShowInputMenu.Name };
                }
            }
        }

        private void SetFinishActions() {
            // Reached only when SelectedSelectInputMenu is non-null with a non-empty Name.
            if (m_FeatureStore.InputFeature.FinishActions != null) {
                if (m_FeatureStore.InputFeature.FinishActions.Count == 0) {
                    m_FeatureStore.InputFeature.FinishActions.Add(new IRPressAction() { IRCommandName = SelectedSelectInputMenu.Name });
                } else {
                    m_FeatureStore.InputFeature.FinishActions[0] = new IRPressAction() { IRCommandName = SelectedSelectInputMenu.Name };
                }
            }
        }

        private void SetPreviousActions() {
            // A null list is skipped; with no move-up selection, the stored action gets a null
            // command name.
            if (m_FeatureStore.InputFeature.PreviousActions != null) {
                if (m_FeatureStore.InputFeature.PreviousActions.Count == 0) {
                    m_FeatureStore.InputFeature.PreviousActions.Add(new IRPressAction() { IRCommandName = SelectedMoveUpInputMenu != null ? SelectedMoveUpInputMenu.Name : null });
                } else {
                    m_FeatureStore.InputFeature.PreviousActions[0] = new IRPressAction() { IRCommandName = SelectedMoveUpInputMenu != null ? SelectedMoveUpInputMenu.Name : null };
                }
            }
        }

        private void SetNextActions() {
            // Same as SetPreviousActions but for NextActions, driven by the move-down selection.
            if (m_FeatureStore.InputFeature.NextActions != null) {
                if (m_FeatureStore.InputFeature.NextActions.Count == 0) {
                    m_FeatureStore.InputFeature.NextActions.Add(new IRPressAction() { IRCommandName = SelectedMoveDownInputMenu != null ? SelectedMoveDownInputMenu.Name : null });
                } else {
                    m_FeatureStore.InputFeature.NextActions[0] = new IRPressAction() { IRCommandName = SelectedMoveDownInputMenu != null ? SelectedMoveDownInputMenu.Name : null };
                }
            }
        }

        /// <summary>
        /// Reads the list stored by MenuCommandMissing and uses its first Name twice: once to look
        /// the command up and once to choose which selection to set. For example, after the
        /// NextInput link, a taught command named "NextInput" becomes SelectedMoveDownInputMenu and
        /// is written into NextActions. If no command has that name, the selection becomes null.
        /// </summary>
        private void SelectTaughtItem() {
            var taughtCommand = GlobalState.GetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn");
            if (taughtCommand != null && taughtCommand.Count > 0) {
                var taughtItem = GetCommandByName(taughtCommand[0].Name);
                switch (taughtCommand[0].Name) {
                    case "ShowInputMenu":
                        SelectedShowInputMenu = taughtItem;
                        break;
                    case "NextInput":
                        SelectedMoveDownInputMenu = taughtItem;
                        break;
                    case "PreviousInput":
                        SelectedMoveUpInputMenu = taughtItem;
                        break;
                    case "SelectInput":
                        SelectedSelectInputMenu = taughtItem;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
