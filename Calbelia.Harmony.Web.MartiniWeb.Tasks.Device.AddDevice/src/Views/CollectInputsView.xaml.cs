/*
 * Drives the add-device step in which the user builds their device's input list by dragging
 * entries from a common list into their own list, with the Next button relabelled as that list
 * changes. The view looks up its CollectInputsViewModel in Setup and shares one C1DragDropManager
 * among the common list, the user's list and the trash. It intercepts each drop to reject
 * duplicates or to swap the dragged entry for a new input from the view model. In the
 * returning-user flow, discrete inputs are added through separate navigation, and a layout check
 * after a drop shows a removal warning when the user's list has shrunk by one. Activate loads the
 * inputs and subscribes to list changes, so the Next label only tracks the list after it has run.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using C1.Silverlight;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox.ViewModel;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class CollectInputsView : View
    {
        /// <summary>
        /// One manager is shared by the source list, the target list and the trash, so an item
        /// dragged from one can be dropped on another.
        /// </summary>
        private readonly C1DragDropManager m_dragDropManager = new C1DragDropManager();
        
        private CollectInputsViewModel CollectInputsViewModel;
        /// <summary>
        /// Item count of the user's list, captured at each drop; the LayoutUpdated handler compares
        /// it with the current count to detect that one item was removed.
        /// </summary>
        private int yourInputListBoxCount;

        public CollectInputsView()
        {
            InitializeComponent();
            Setup();
            CommonInputListBox.DragDropManager = m_dragDropManager;
            YourDeviceInputListBox.DragDropManager = m_dragDropManager;
            YourDeviceTrash.DragDropManager = m_dragDropManager;
            YourDeviceInputListBox.ItemDroppedOnTarget += YourDeviceInputListBox_ItemDroppedOnTarget;
            // The list box is pointed at the view model's YourInputList, so this relies on Setup
            // having found the view model. Drag and drop is on, while deleting or activating
            // inputs from the list box itself is off.
            YourDeviceInputListBox.ViewModel = new DragDropViewModel
            {
                AllowDeleteInput = false,
                Inputs = CollectInputsViewModel.YourInputList,
                AllowDragDrop = true,
                EnableInputsActivation = false
            };
            // Only the returning-user flow watches layout updates for the removal warning.
            if (GlobalState.IsReturningUserFlow)
            {
                YourDeviceInputListBox.LayoutUpdated += YourDeviceInputListBox_LayoutUpdated;
            }
        }

        public void InitializeProgramaticComponents()
        {
            CancelConfirmControl = new CancelConfirmationControl();
        }

        /// <summary>
        /// When no view model is attached yet, CollectInputsViewModel stays unset and Activate
        /// repeats the lookup. In the returning-user flow the panel's help link text is blanked.
        /// </summary>
        private void Setup()
        {
            if (ViewModel != null)
            {
                CollectInputsViewModel = this.ViewModel as CollectInputsViewModel;
                if (GlobalState.IsReturningUserFlow)
                {
                    PanelControl.HelpLinkText = string.Empty;
                }
            }
        }

        public override void Activate(bool activate)
        {
            base.Activate(activate);

            if (activate)
            { 
                // A template is chosen only for menu-style discrete or toggle inputs; otherwise
                // the item template set in XAML stays.
                if (CollectInputsViewModel.IsMenuDiscreteInput)
                {
                    YourDeviceInputListBox.ItemTemplate = Resources["YourInputListMenuDiscreteItemTemplate"] as DataTemplate;
                }
                else if (CollectInputsViewModel.IsMenuToggle)
                {
                    YourDeviceInputListBox.ItemTemplate = Resources["YourInputListItemTemplate"] as DataTemplate;
                }

                if (CollectInputsViewModel == null)
                {
                    CollectInputsViewModel = this.ViewModel as CollectInputsViewModel;
                }

                // Inputs are loaded on every activation, before the change subscription and the
                // first label update.
                CollectInputsViewModel.LoadInputs();

                // Every change to the user's list re-runs the Next label logic.
                CollectInputsViewModel.YourInputList.CollectionChanged += YourInputList_CollectionChanged;
                UpdateNextButtonContent();
            }
        }

        private void YourInputList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateNextButtonContent();
        }

        /// <summary>
        /// In the returning-user flow the button reads Next when another step follows and Finish
        /// otherwise. More than one input of Discrete or SEQUENCED type gives Next, and so does a
        /// SCART-capable device. For example, a returning user with one input on a device that is
        /// not SCART-capable sees Finish. Outside that flow the label is always Next.
        /// </summary>
        private void UpdateNextButtonContent()
        {
            if (GlobalState.IsReturningUserFlow)
            {
                if (CollectInputsViewModel.YourInputList.Count > 1)
                {
                    if(CollectInputsViewModel.PrivateDevice.InputFeature.InputType == InputType.Discrete ||
                        CollectInputsViewModel.PrivateDevice.InputFeature.InputType == InputType.SEQUENCED)
                    { 
                        NextButton.Content = Tasks_Device_AddDevice_CollectInputsView.NextButton;
                        return;
                    }
                }
                if (CollectInputsViewModel.IsScartCapable)
                {
                    NextButton.Content = Tasks_Device_AddDevice_CollectInputsView.NextButton;
                }
                else
                {
                    NextButton.Content = Tasks_Device_AddDevice_CollectInputsView.FinishButton;
                }
            }
            else
            {
                NextButton.Content = Tasks_Device_AddDevice_CollectInputsView.NextButton;
            }
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            CollectInputsViewModel.Next();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model's Cancel runs before the confirmation dialog opens.
            CollectInputsViewModel.Cancel();
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void YourDeviceInputListBox_LayoutUpdated(object sender, System.EventArgs e)
        {
            // Fires once the list holds exactly one item fewer than at the last drop: with 5
            // captured and 4 now, 5 == 4 + 1. Resetting the count to 0 stops it firing again until
            // the next drop.
            if (yourInputListBoxCount == YourDeviceInputListBox.ItemsCount + 1)
            {
                yourInputListBoxCount = 0;
                RemoveInputWarningMessagePopupControl.OpenDialog();
            }
        }

        private void YourDeviceInputListBox_ItemDroppedOnTarget(object sender, DragDropListBoxItemDroppedEventArgs e)
        {
            // Captured before the drop is handled, so it is the count before any item is added.
            yourInputListBoxCount = YourDeviceInputListBox.ItemsCount;

            DragInputBase elementContent = e.Data as DragInputBase;
            if (elementContent != null)
            {
                // Duplicates are found by an exact, case-sensitive match of names against the
                // inputs already in the user's list.
                if (YourDeviceInputListBox.ViewModel.Inputs.Where(input => input.Name.Equals(elementContent.Name)).Count() == 0)
                {
                    // A returning user adding a discrete input is sent to a separate add step with
                    // the input's name, its source index and the drop position, instead of having
                    // it inserted here.
                    if (GlobalState.IsReturningUserFlow && CollectInputsViewModel.IsDiscreteInput)
                    {
                        // Cancel default behavior
                        e.CancelDrop = true;
                        CollectInputsViewModel.NavigateToReturningFlowDiscreteInputAdd(CreateUserInput(elementContent), e.NewIndex);
                    }
                    else
                    {
                        // Replacing e.Data makes the list box insert the view model's new input in
                        // place of the dragged entry.
                        e.Data = CollectInputsViewModel.GetNewInput(elementContent.Name);
                    }
                }
                else
                {
                    //We have already in Your Inputs list
                    if (e.DragSourceItemsControl != e.DropTargetItemsControl)
                    {
                        // An entry that is already present and comes from another control, such as
                        // the common list, is refused. A move within the same list skips this
                        // branch, so reordering still works.
                        e.CancelDrop = true;
                        AlreadyExistsPopupControl.OpenDialog();
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies the dragged entry's name and takes its Index as InputOrder.
        /// </summary>
        private UserInput CreateUserInput(DragInputBase input)
        {
            UserInput userInput = new UserInput
            {
                InputName = input.Name,
                InputOrder = input.Index
            };
            return userInput;
        }
		/// <summary>
		/// The first visual child of each row's ListBoxItem is registered as a drag source that
		/// moves the item with no modifier keys, which makes the row draggable once its content
		/// loads.
		/// </summary>
		void ContentControl_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement item = sender as FrameworkElement;
            item = item.GetParentOfType(typeof(ListBoxItem));
            if (item != null)
            {
                FrameworkElement border = System.Windows.Media.VisualTreeHelper.GetChild(item, 0) as FrameworkElement;
                if (border != null)
                {
                    m_dragDropManager.RegisterDragSource(border, C1.Silverlight.DragDropEffect.Move, ModifierKeys.None);
                }
            }
        }

        private void AlreadyExistsOKButton_Click(object sender, RoutedEventArgs e)
        {
            AlreadyExistsPopupControl.CloseDialog();
        }
        
        private void PrivateDeviceInputMethodNotListedUserControl_OkClicked(object sender, EventArgs e)
        {
            UpdateInputList();
			PrivateDeviceInputMissingPopupControl.CloseDialog();
        }

        private void UpdateInputList()
        {
            // The popup's model holds the name the user typed. After it is added, the first row is
            // selected and scrolled into view, which needs the list to hold at least one item.
            PrivateDeviceMissingInputModel viewModel = (PrivateDeviceMissingInputModel)PrivateDeviceInputMissingUserControl.ViewModel;
            CollectInputsViewModel.AddInputCommand(viewModel.MissingInput);

            YourDeviceInputListBox.SelectedIndex = 0;
            YourDeviceInputListBox.ListBox.ScrollIntoView(YourDeviceInputListBox.ListBox.Items[0]);            
        }

        private void InputMissingButton_Click(object sender, RoutedEventArgs e)
        {
            // Discrete inputs in the returning-user flow use their own view instead of the popup.
            if (GlobalState.IsReturningUserFlow && CollectInputsViewModel.IsDiscreteInput)
            {
                CollectInputsViewModel.OpenMissingInputView();
                return;
            }

            // The popup receives both lists before it opens, and focus then goes to its text
            // field.
            var viewModel = (PrivateDeviceMissingInputModel)PrivateDeviceInputMissingUserControl.ViewModel;
            viewModel.CommonInputList = CollectInputsViewModel.CommonInputList;
            viewModel.YourInputList = CollectInputsViewModel.YourInputList;
            PrivateDeviceInputMissingPopupControl.OpenDialog();
            (PrivateDeviceInputMissingPopupControl.Content as PrivateDeviceInputMissingUserControl).FocusMissingInputField();
        }

        private void PrivateDeviceInputMissingUserControl_CancelClicked(object sender, EventArgs e)
        {
            // Clearing the field first means the popup starts empty the next time it opens.
            PrivateDeviceInputMissingUserControl.MissingInputField.Text = string.Empty;
            PrivateDeviceInputMissingPopupControl.CloseDialog();
        }

        private void RemoveInputWarningMessageUserControl_OkClicked(object sender, EventArgs e)
        {
            RemoveInputWarningMessagePopupControl.CloseDialog();
        }

        private void FixInputButton_Click(object sender, RoutedEventArgs e)
        {
            CollectInputsViewModel.OpenFixInputView();
        }
    }
}
