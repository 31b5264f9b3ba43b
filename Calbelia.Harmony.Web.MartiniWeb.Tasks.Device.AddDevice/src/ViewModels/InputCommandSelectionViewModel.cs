/*
 * Drives the page where the user decides how a device input gets its command: pick one from the
 * device's loaded command list, teach a new one, or have it created automatically.
 * StateListChanged reads the selected device and input from global state, builds the device's
 * CommandStore and loads its input commands asynchronously into InputCommands. SelectedCommand and
 * the three option flags set one another through their setters, which also keep the Next button's
 * label and enabled state in step. NavigateNext then rewrites the selected input in global state
 * according to the chosen option, and navigates either to finish or to the next page.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using InputCommandSelectionView = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputCommandSelectionView;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// The view model for Input command selection view.
    /// </summary>
    public class InputCommandSelectionViewModel : ViewModel
    {
        #region Private members

        private String m_title = String.Empty;
        private String m_selectExistingCommandOptionText = String.Empty;
        private String m_selectNewCommandOptionText = String.Empty;
        private String m_selectAutoCreateCommandOptionText = String.Empty;
        /// <summary>
        /// Built in StateListChanged for the current device only, so it stays null when no device
        /// was in state. NavigateNext hands it to the next page under temp/CommandStore.
        /// </summary>
        private CommandStore m_CommandStore;
        private const string INPUTCOMMANDSELECTIONVIEW = "InputCommandSelectionView";
        /// <summary>
        /// Starts as the Next label. The option setters switch it to the Finish label while the
        /// chosen option ends the flow on this page.
        /// </summary>
        private String m_NextButtonContent = InputCommandSelectionView.NextButton;
        /// <summary>
        /// Visible by default. SetBackButtonVisibility hides it only when the previous view was
        /// confirminputs.
        /// </summary>
        private bool m_isBackButtonVisible =true;
        #endregion

        #region Properties

        public Data.Web.Device Device
        {
            get
            {
                return m_device;
            }

            set
            {
                m_device = value;
                RaisePropertyChanged("Device");
            }
        }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
                RaisePropertyChanged("Title");
            }
        }

        public String SelectExistingCommandOptionText
        {
            get
            {
             return  m_selectExistingCommandOptionText;
            }
            set
            {
                m_selectExistingCommandOptionText = value;
                RaisePropertyChanged("SelectExistingCommandOptionText");
            }
        }

        public String SelectNewCommandOptionText
        {
            get
            {
                return m_selectNewCommandOptionText;
            }
            set
            {
                m_selectNewCommandOptionText = value;
                RaisePropertyChanged("SelectNewCommandOptionText");
            }
        }

        public String SelectAutoCreateCommandOptionText
        {
            get
            {
                return m_selectAutoCreateCommandOptionText;
            }
            set
            {
                m_selectAutoCreateCommandOptionText = value;
                RaisePropertyChanged("SelectAutoCreateCommandOptionText");
            }
        }

        private Data.Web.Device m_device;
        private LanguageCommand m_selectedCommand;

        public LanguageCommand SelectedCommand
        {
            get
            {
                return m_selectedCommand;
            }
            set
            {
                // Picking a non-null command also selects the existing-command option. The field
                // is assigned before SelectExistingOption is set, so SetNextButtonEnableOrDisable,
                // which that setter calls, already sees the command. For example, picking command
                // X from no selection switches the label to Finish and enables Next. Setting null,
                // as the teach and auto-create setters do, changes neither flag.
                m_selectedCommand = value;
                if (m_selectedCommand != null)
                {
                    SelectExistingOption = true;
                    IsNextButtonEnable = true;
                }
                RaisePropertyChanged("SelectedCommand");
            }
        }

        private bool m_selectTeachOption;
        /// <summary>
        /// Gets or sets a value indicating whether [i want to teach.]
        /// </summary>
        /// <value><c>true</c> if [i want to teach.]; otherwise, <c>false</c>.</value>
        public bool SelectTeachOption
        {
            get
            {
                return m_selectTeachOption;
            }
            set
            {
                // The guard makes a repeated assignment of the same value a no-op with no side
                // effects. Any real change, even to false, enables Next, and turning the option on
                // drops the selected command.
                if (m_selectTeachOption != value)
                {
                    m_selectTeachOption = value;
                    IsNextButtonEnable = true;
                    if (m_selectTeachOption )
                    {
                        SelectedCommand = null;
                    }
                    RaisePropertyChanged("SelectTeachOption");
                }
            }
        }

        private bool m_selectAutoCreateOption;
        /// <summary>
        /// Gets or sets a value indicating whether [Automatically create this action].
        /// </summary>
        /// <value><c>true</c> if [Automatically create this action]; otherwise, <c>false</c>.</value>
        public bool SelectAutoCreateOption
        {
            get
            {
                return m_selectAutoCreateOption;
            }
            set
            {
                // As with SelectTeachOption, any real change enables Next. Auto-create ends the
                // flow on this page, because NavigateNext goes to finish for it, so the button
                // reads Finish while the option is on and Next when it is off.
                if (m_selectAutoCreateOption != value)
                {
                    m_selectAutoCreateOption = value;
                    IsNextButtonEnable = true;
                    NextButtonContent = value ? InputCommandSelectionView.FinishText : InputCommandSelectionView.NextButton;
                    if(m_selectAutoCreateOption)
                    {
                        SelectedCommand = null;
                    }
                    RaisePropertyChanged("SelectAutoCreateOption");
                }
            }
        }

        private bool m_selectExistingOption;
        /// <summary>
        /// Gets or sets a value indicating whether [i want to use an existing .].
        /// </summary>
        /// <value><c>true</c> if [i want to use an existing .]; otherwise, <c>false</c>.</value>
        public bool SelectExistingOption
        {
            get
            {
                return m_selectExistingOption;
            }
            set
            {
                // This option does not enable Next by itself. SetNextButtonEnableOrDisable enables
                // it only if a command is also selected, so choosing the option before picking
                // from the list leaves Next disabled.
                if (m_selectExistingOption != value)
                {
                    m_selectExistingOption = value;
                    if (m_selectExistingOption)
                    {
                        NextButtonContent = InputCommandSelectionView.FinishText;
                    }
                    else
                    {
                        NextButtonContent = InputCommandSelectionView.NextButton;
                    }

                    RaisePropertyChanged("SelectExistingOption");
                    SetNextButtonEnableOrDisable();
                }
            }
        }


        public String NextButtonContent
        {
            get
            {
                return m_NextButtonContent;
            }
            set
            {
                if (m_NextButtonContent != value)
                {
                    m_NextButtonContent = value;
                    RaisePropertyChanged("NextButtonContent");
                }
            }
        }

        private ObservableCollection<LanguageCommand> m_inputCommands;

        public ObservableCollection<LanguageCommand> InputCommands
        {
            get
            {
                return m_inputCommands;
            }
            set
            {
                m_inputCommands = value;
                RaisePropertyChanged("InputCommands");
            }
        }

        /// <summary>
        /// Gets or sets if the BackButtonVisible property to enable or disable the button on the view
        /// </summary>
        /// <value><c>true</c> if the back button is visible; otherwise, <c>false</c>.</value>
        public bool IsBackButtonVisible
        {
            get
            {
                return m_isBackButtonVisible;
            }
            set
            {
                if (m_isBackButtonVisible != value)
                {
                    m_isBackButtonVisible = value;
                    RaisePropertyChanged("IsBackButtonVisible");
                }
            }
        }

        private bool m_isNextButtonEnable;
        /// <summary>
        /// Gets or sets a value indicating whether [Next Button Enabled].
        /// </summary>
        /// <value><c>true</c> if [Next Button Enabled]; otherwise, <c>false</c>.</value>
        public bool IsNextButtonEnable
        {
            get
            {
                return m_isNextButtonEnable;
            }
            set
            {
                if (m_isNextButtonEnable != value)
                {
                    m_isNextButtonEnable = value;
                    RaisePropertyChanged("IsNextButtonEnable");
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Enables Next only for the existing-command option with a command chosen, and disables it
        /// in every other case, including when no option is set. The teach and auto-create setters
        /// enable Next themselves rather than calling this.
        /// </summary>
        private void SetNextButtonEnableOrDisable()
        {
            if (SelectExistingOption)
            {
                if (SelectedCommand != null)
                {
                    IsNextButtonEnable = true;
                    return;
                }
            }

            IsNextButtonEnable = false;
        }

        /// <summary>
        /// The order matters here. m_CommandStore is built from m_device, so Device must be read
        /// from global state first. If "/temp/selectedDevice" holds no device, no store is built
        /// or loaded.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            // Runs before the device is read, since it depends only on temp/previousview.
            SetBackButtonVisibility();
            Device = GlobalState.GetValue<Data.Web.Device>("/temp/selectedDevice");
            if (this.Device != null)
            {
                // The store is obtained for this device id and this view model's State. LoadStore
                // fills it asynchronously and then calls LoadInputCommandsCompleted, which hides
                // the busy indicator shown here.
                m_CommandStore = StoreFactory<CommandStore>.GetStore(m_device.Id,State );

                Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
                m_CommandStore.LoadStore(this.Device.Id, LoadInputCommandsCompleted);
            }
  
            if (this.Device != null)
            {
                // The title depends on how the page was reached. Coming from FixAnInputView it
                // uses the fix-input wording, and from anywhere else the input-missing wording,
                // each formatted with the device's name.
                string previousstate = GlobalState.GetValue<string>("temp/previousview");
                if (!string.IsNullOrEmpty(previousstate) && previousstate == "FixAnInputView")
                {
                    Title = InputCommandSelectionView.TitleFixInputFormat(Data.Web.Device.GetName(this.Device));
                }
                else
                {
                    Title = InputCommandSelectionView.TitleInputMissingFormat(Data.Web.Device.GetName(this.Device));
                }
            }
            // The selected input may be absent. In that case all three option texts are formatted
            // with an empty input name.
            var userinput = GlobalState.GetValue<UserInput>("temp/settings/selectecinput");
            string inputName = string.Empty;
            if (userinput != null)
            {
                inputName = userinput.InputName;
            }
            SelectExistingCommandOptionText = String.Format(InputCommandSelectionView.SelectExistingCommandOption,inputName);
            SelectNewCommandOptionText = String.Format(InputCommandSelectionView.SelectNewCommandOption, inputName);
            SelectAutoCreateCommandOptionText = String.Format(InputCommandSelectionView.SelectAutoCreateCommandOption, inputName);

            // Reset each time StateListChanged runs, so the auto-create option starts hidden on
            // every state change.
            ShowAutoCreateOption = false;
        }

        private bool m_HasInputNextFunction;
        public bool ShowAutoCreateOption
        {
            get
            {
                return m_HasInputNextFunction;
            }
            set
            {
                m_HasInputNextFunction = value;
                RaisePropertyChanged("ShowAutoCreateOption");
            }
        }

        private void SetBackButtonVisibility()
        {
            // Reads the previous view through State.Global rather than GlobalState. Any other
            // value, including none, shows Back.
            if (State.Global.GetState<string>("temp/previousview") == "confirminputs")
            {
                IsBackButtonVisible = false;
            }
           
            else
            {
                IsBackButtonVisible = true;
            }
          
        }

        private void LoadInputCommandsCompleted()
        {
            Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
             // The list is replaced only while no command is selected, so a command picked before
             // the load finished keeps the list it was picked from.
             if (this.SelectedCommand == null)
            { InputCommands = m_CommandStore.GetInputCommands(); }
            
        }

        public void NavigateNext()
        {
            // Carries the CommandStore to the next page. Only the last branch passes this state
            // along; the two finish branches navigate without it.
            StateBase newState = new StateBase();
            newState.SetState("temp/CommandStore", m_CommandStore);
            if (SelectExistingOption)
            {
                if (SelectedCommand != null)
                {
                    // Replaces the input's actions with a single IR press of the chosen command.
                    UpdateInputWithSelectedCommand(SelectedCommand.Name);
                }
                else
                {
                    IsNextButtonEnable = false;
                }
                UserInputFeatureHelper.PublishMessanger("success");
                this.Navigate("finish");
            }
            else if (SelectAutoCreateOption)
            {
                // Marks the input as having additional actions instead of assigning any command to
                // it.
                UpdateAdditionalActionCommand();
                UserInputFeatureHelper.PublishMessanger("success");
                this.Navigate("finish");
            }
            else
            {
                // An empty name makes the action use the input's own name before moving to the
                // next page. For example, an input named HDMI 1 gets an IR press action named HDMI
                // 1.
                UpdateInputWithSelectedCommand(string.Empty);
                this.Navigate("next",newState);
            }
        }

        private void UpdateAdditionalActionCommand()
        {
            // Does nothing when no input is selected. Otherwise the flag is set and the input is
            // stored back under the same key.
            var input = GlobalState.GetValue<UserInput>("temp/settings/selectecinput");
            if (input == null)
                return;
            input.HasAdditionalActions = true;
            GlobalState.SetValue("temp/settings/selectecinput", input);
        }

        private void UpdateInputWithSelectedCommand(string commandName)
        {
            var input = GlobalState.GetValue<UserInput>("temp/settings/selectecinput");
            if (input != null)
            {
                // Clearing before adding leaves exactly one action on the input, whatever it held
                // before.
                var irAction = string.IsNullOrEmpty(commandName) ? GetIrAction(input.InputName) : GetIrAction(commandName);
                input.Actions.Clear();
                input.Actions.Add(irAction);
                GlobalState.SetValue("temp/settings/selectecinput", input);
            }
        }

        private IRPressAction GetIrAction(string commandName)
        {
            return new IRPressAction
            {
                IRCommandName = commandName,
            };
        }

        public void NavigateCancel()
        {
            // Publishes cancel before navigating, just as the finish branches of NavigateNext
            // publish success first.
            UserInputFeatureHelper.PublishMessanger("cancel");
            this.Navigate("cancel");
        }

        #endregion

    }
}
