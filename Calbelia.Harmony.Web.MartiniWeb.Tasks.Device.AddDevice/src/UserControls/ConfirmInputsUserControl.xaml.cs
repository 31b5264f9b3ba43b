/*
 * Builds the "your device" input list by dragging items from a common input list, with both list
 * boxes sharing one drag-drop manager so items can move between them. Drops with a name already in
 * the list are cancelled and an "already exists" popup opens. In the returning-user flow, a
 * discrete-input drop is cancelled: the input is saved in global state as a command to learn and
 * the flow navigates on. Any other drop is replaced by a fresh input from the view model. Adding a
 * missing input either opens the view model's own view or a popup whose OK button adds the typed
 * input. In the returning-user flow a layout watcher warns when the list shrinks by one after a
 * drop.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using C1.Silverlight;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class ConfirmInputsUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Both item templates are read from the control's resources in the constructor;
        /// ResetYourInputListDataTemplate picks one of them.
        /// </summary>
        private DataTemplate m_yourInputListItemTemplate;
        private DataTemplate m_yourInputListDiscreteItemTemplate;
        /// <summary>
        /// A single manager instance is shared by both list boxes, which is what lets an item leave
        /// one list and land in the other.
        /// </summary>
        private readonly C1DragDropManager m_dragDropManager = new C1DragDropManager();
        /// <summary>
        /// Item count captured at the most recent drop; it is reset to 0 after the removal warning
        /// fires.
        /// </summary>
        private int yourInputListBoxCount;

        public ConfirmInputsUserControl()
        {
            InitializeComponent();

            YourDeviceInputListBox.DragDropManager = m_dragDropManager;
            CommonInputListBox.DragDropManager = m_dragDropManager;
            // The target list allows dragging but not deleting or activating inputs, and its
            // inputs come from the view model's YourInputList.
            YourDeviceInputListBox.ViewModel = new Library.Common.Controls.UserControls.DragDropInputsListBox.ViewModel.DragDropViewModel
            {
                AllowDeleteInput = false,
                Inputs = ViewModel.As<ConfirmInputsUserControlModel>().YourInputList,
                AllowDragDrop = true,
                EnableInputsActivation = false
            };
            YourDeviceInputListBox.ItemDroppedOnTarget += YourDeviceInputListBox_ItemDroppedOnTarget;

            this.m_yourInputListItemTemplate = Resources["YourInputListItemTemplate"] as DataTemplate;
            this.m_yourInputListDiscreteItemTemplate = Resources["YourInputListDiscreteItemTemplate"] as DataTemplate;
            // The layout watcher is attached only in the returning-user flow and only when the
            // view model is a ConfirmInputsUserControlModel.
            if (ViewModel is ConfirmInputsUserControlModel && Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.IsReturningUserFlow)
                YourDeviceInputListBox.LayoutUpdated += YourDeviceInputListBox_LayoutUpdated;

        }
        /// <summary>
        /// Chooses the discrete template when IsMenuDiscreteInput is set; with any other view model
        /// type the template is left unchanged.
        /// </summary>
        public void ResetYourInputListDataTemplate()
        {
            ConfirmInputsUserControlModel viewModel = this.ViewModel as ConfirmInputsUserControlModel;
            if (viewModel != null)
            {
                if (viewModel.IsMenuDiscreteInput)
                {
                    this.YourDeviceInputListBox.ItemTemplate = this.m_yourInputListDiscreteItemTemplate;
                }
                else
                {
                    this.YourDeviceInputListBox.ItemTemplate = this.m_yourInputListItemTemplate;
                }
            }
        }
        private void YourDeviceInputListBox_LayoutUpdated(object sender, System.EventArgs e)
        {
            // Fires when the list now holds exactly one item fewer than at the last drop: a count
            // of 5 recorded at the drop and 4 items now opens the warning. Before any drop the
            // recorded 0 can never equal a count plus one.
            if (yourInputListBoxCount == YourDeviceInputListBox.ItemsCount + 1)
            {
                yourInputListBoxCount = 0;
                RemoveInputWarningMessagePopupControl.OpenDialog();

            }
        }

        private void YourDeviceInputListBox_ItemDroppedOnTarget(object sender, Library.Common.Controls.DragDropListBoxItemDroppedEventArgs e)
        {
            // The count is taken before the drop completes, so it reflects the list as it was
            // before this item.
            yourInputListBoxCount = YourDeviceInputListBox.ItemsCount;
            
            if (e.Data is Library.Models.Device.DragInputBase)
            {
                //Check for duplicate
                Library.Models.Device.DragInputBase elementContent = e.Data as Library.Models.Device.DragInputBase;

                // The drop counts as new only when no existing input has an equal Name.
                if ((from input in YourDeviceInputListBox.ViewModel.Inputs where input.Name.Equals(elementContent.Name) select input).Count() == 0)
                {
                    ConfirmInputsUserControlModel vm = this.ViewModel as ConfirmInputsUserControlModel;
                    // Return user flow - going down the learn route and dropping add back, go to the learn screen
                    if (Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.IsReturningUserFlow && vm.IsDiscreteInput)
                    {
                        // A one-item command-to-learn list named after the dropped input is saved,
                        // together with "confirminputs" as the previous view and the selected
                        // input.
                        Calbelia.Harmony.Web.Data.Web.CommandToLearn commandTolearn = new Calbelia.Harmony.Web.Data.Web.CommandToLearn()
                        {
                            Name = elementContent.Name
                        };

                        Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.SetValue<List<Calbelia.Harmony.Web.Data.Web.CommandToLearn>>("temp/privateadddevice/commandToLearn",
                            new List<Calbelia.Harmony.Web.Data.Web.CommandToLearn>() { commandTolearn });
                        Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.SetValue<string>("temp/previousview", "confirminputs");
                        
                        Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.SetValue<Calbelia.Harmony.Web.Data.Web.UserInput>("temp/settings/selectecinput", CreateUserInput(elementContent));

                        // Cancelling leaves the list unchanged, because the input is handled on
                        // the learn screen reached by NavigateNext.
                        e.CancelDrop = true;

                        (ViewModel as ConfirmInputsUserControlModel).NavigateNext();
                    }
                    else
                    {
                        //Make a copy 
                        e.Data = vm.GetNewInput(elementContent.Name);
                    }
                }
                else
                {
                    //Drop will not happen
                    e.CancelDrop = true;
                    //Openning popup
                    AlreadyExistsPopupControl.OpenDialog();
                }
            }
        }

        /// <summary>
        /// Maps the dragged input's Name and Index to the UserInput's InputName and InputOrder.
        /// </summary>
        private Calbelia.Harmony.Web.Data.Web.UserInput CreateUserInput(Library.Models.Device.DragInputBase input)
        {
            return new Calbelia.Harmony.Web.Data.Web.UserInput()
            {
                InputName = input.Name,
                InputOrder = input.Index
            };
        }

        private void AlreadyExistsOKButton_Click(object sender, RoutedEventArgs e)
        {
            //Will close popup
            AlreadyExistsPopupControl.CloseDialog();
        }

        private void PrivateDeviceInputMethodNotListedUserControl_OkClicked(object sender, System.EventArgs e)
        {
            //Update input list from user text
            UpdateInputList();

            //Close popup
            PrivateDeviceInputMissingPopupControl.CloseDialog();
        }

        private void UpdateInputList()
        {
            // The cast requires the missing-input control's view model to be a
            // PrivateDeviceMissingInputModel; its MissingInput holds the typed text.
            var missingInputVM = (PrivateDeviceMissingInputModel)PrivateDeviceInputMissingUserControl.ViewModel;

            //Add new input
            ViewModel.As<ConfirmInputsUserControlModel>().AddInputCommand(missingInputVM.MissingInput);
            //Select
            YourDeviceInputListBox.SelectedIndex = 0;
            //Scroll to new input
            YourDeviceInputListBox.ListBox.ScrollIntoView(YourDeviceInputListBox.ListBox.Items[0]);     
        }

        private void InputMissingButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = (ConfirmInputsUserControlModel)ViewModel;

            // Only a private-device flow with a discrete input uses the view model's own
            // missing-input view; every other case uses the popup.
            if (Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.DeviceFlow == Calbelia.Harmony.Web.Data.Web.DeviceFlow.PrivateDevice
                && viewModel.IsDiscreteInput)
                viewModel.OpenMissingInputView();
            else
            {
                var missingInputVM = (PrivateDeviceMissingInputModel)PrivateDeviceInputMissingUserControl.ViewModel;

                //Update list to be used with duplicate validation
                missingInputVM.CommonInputList = viewModel.CommonInputList;
                missingInputVM.YourInputList = viewModel.YourInputList;

                //Open dialog
                PrivateDeviceInputMissingPopupControl.OpenDialog();

                //Set focus to input field
                (PrivateDeviceInputMissingPopupControl.Content as PrivateDeviceInputMissingUserControl).FocusMissingInputField();
            }
        }

        /// <summary>
        /// Clearing the text means the field is empty the next time the popup opens.
        /// </summary>
        private void PrivateDeviceInputMissingUserControl_CancelClicked(object sender, System.EventArgs e)
        {
            //Clear missing input text field
            PrivateDeviceInputMissingUserControl.MissingInputField.Text = string.Empty;

            //Closing popup
            PrivateDeviceInputMissingPopupControl.CloseDialog();
        }

        private void RemoveInputWarningMessageUserControl_OkClicked(object sender, System.EventArgs e)
        {
            //Will close popup
            RemoveInputWarningMessagePopupControl.CloseDialog();
        }

        /// <summary>
        /// The fix-input view is opened through the view model rather than through a popup on this
        /// control.
        /// </summary>
        private void FixInputButton_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.As<ConfirmInputsUserControlModel>().OpenFixInputView();
        }
    }
}
