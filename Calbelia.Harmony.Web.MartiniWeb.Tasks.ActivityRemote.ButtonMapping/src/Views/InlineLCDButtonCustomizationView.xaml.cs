/*
 * Code-behind for a screen that maps commands and sequences onto LCD soft buttons by drag and
 * drop. One drag-drop manager is shared by a command list control, a sequence list control, the
 * LCD view control and a horizontal drop target, so an item dragged from either list can land on
 * either target. On Loaded the list controls are placed into panels according to view model flags,
 * and drop handlers turn accepted items into SoftRemoteButton entries after a duplicate check that
 * can open a popup. Activate and OnDeactivated attach and detach the child view models' events.
 * Delete actions pass through confirmation dialogs before reaching the view model.
 */
#region using system
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using C1.Silverlight;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
#endregion using system

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    public partial class InlineLCDButtonCustomizationView
        : View
    {
        #region Class Fields
        /// <summary>
        /// Set true in the Loaded handler and never reset here; it stops the activation handler
        /// from clearing busy indicators before the view has loaded.
        /// </summary>
        private bool IsLoaded = false;

        /// <summary>
        /// The same instance goes to both child controls, RemoteLCDViewControl and dragDropTarget,
        /// which ties drag sources and drop targets together.
        /// </summary>
        C1.Silverlight.C1DragDropManager m_DragDropManager;

        ButtonCommandsUserControl m_ButtonCommandsUserControl;
        ButtonSequencesUserControl m_ButtonSequencesUserControl;
        #endregion Class Fields

        public InlineLCDButtonCustomizationView()
        {
            InitializeComponent();

            // Must exist before the child controls are built, because each receives it in its
            // constructor.
            m_DragDropManager = new C1.Silverlight.C1DragDropManager();
            m_ButtonCommandsUserControl = new ButtonCommandsUserControl(m_DragDropManager);
            m_ButtonSequencesUserControl = new ButtonSequencesUserControl(m_DragDropManager);

            // Panel placement and drop wiring wait for Loaded, where the view model's flags are
            // read.
            Loaded += InlineLCDButtonCustomizationView_Loaded;
        }

        /// <summary>
        /// Holds the sequence between the delete request and the confirm click. It is not cleared
        /// afterwards, so a later request simply overwrites it.
        /// </summary>
        public Sequence DeletedSequence { get; set; }

        #region Properties
        public InlineLCDButtonCustomizationViewModel InlineLCDButtonCustomizationViewModel
        {
            get
            {
                // Yields null when ViewModel is another type or unset. Most handlers below use the
                // result without a null check.
                return ViewModel as InlineLCDButtonCustomizationViewModel;
            }
        }

        public ButtonCommandsUserControlModel ButtonCommandsUserControlModel
        {
            get
            {
                return m_ButtonCommandsUserControl.ViewModel as ButtonCommandsUserControlModel;
            }
        }

        public ButtonSequencesUserControlModel ButtonSequencesUserControlModel
        {
            get
            {
                return m_ButtonSequencesUserControl.ViewModel as ButtonSequencesUserControlModel;
            }
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// Each subscription is removed before it is added, so repeated Activate(true) calls leave
        /// one handler per event. Activate(false) detaches nothing; OnDeactivated does that.
        /// </summary>
        public override void Activate(bool activate)
        {
            if (activate)
            {
                if (null != ButtonCommandsUserControlModel)
                {
                    ButtonCommandsUserControlModel.ListBoxPopulatedEvent -= buttonCommandsViewModel_ListBoxPopulatedEvent;
                    ButtonCommandsUserControlModel.ListBoxPopulatedEvent += buttonCommandsViewModel_ListBoxPopulatedEvent;
                }

                if (null != ButtonSequencesUserControlModel)
                {
                    ButtonSequencesUserControlModel.DoEditSequenceEvent -= ButtonSequencesUserControlModel_DoEditSequenceEvent;
                    ButtonSequencesUserControlModel.DoEditSequenceEvent += ButtonSequencesUserControlModel_DoEditSequenceEvent;

                    ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
                    ButtonSequencesUserControlModel.DoDeleteSequenceEvent += ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
                }
            }

            base.Activate(activate);
        }

        /// <summary>
        /// Detaches what Activate attached, so a deactivated view no longer reacts to the child
        /// lists' events.
        /// </summary>
        public override void OnDeactivated()
        {
            if (null != ButtonCommandsUserControlModel)
            {
                ButtonCommandsUserControlModel.ListBoxPopulatedEvent -= buttonCommandsViewModel_ListBoxPopulatedEvent;
            }

            if (null != ButtonSequencesUserControlModel)
            {
                ButtonSequencesUserControlModel.DoEditSequenceEvent -= ButtonSequencesUserControlModel_DoEditSequenceEvent;
                ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
            }

            base.OnDeactivated();
        }

        /// <summary>
        /// Only records the sequence and asks for confirmation; the deletion itself happens in
        /// DeleteSequenceButton_Click.
        /// </summary>
        private void ButtonSequencesUserControlModel_DoDeleteSequenceEvent(object sender, SequenceEventArgs e)
        {
            DeletedSequence = e.Sequence;
            DeleteSequenceConfirmControl.OpenDialog();
        }

        private void DeleteSequenceButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSequenceConfirmControl.CloseDialog();
            // The dialog is closed first, then the stored sequence is handed to the view model. If
            // two requests came before a confirm, the later one is deleted.
            InlineLCDButtonCustomizationViewModel.HandleDeleteSequenceAction(DeletedSequence);
        }

        private void DeleteSequenceCancelButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSequenceConfirmControl.CloseDialog();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            InlineLCDButtonCustomizationViewModel.HandleSaveClick();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            InlineLCDButtonCustomizationViewModel.HandleCancelClick();
        }

        private void ButtonSequencesUserControlModel_DoEditSequenceEvent(object sender, SequenceEventArgs e)
        {
            InlineLCDButtonCustomizationViewModel.HandleEditSequenceAction(e.Sequence);
        }

        /// <summary>
        /// Runs once the command list is filled. Mapped actions can only be worked out against a
        /// populated list, and then the top-most busy indicator is hidden.
        /// </summary>
        private void buttonCommandsViewModel_ListBoxPopulatedEvent(object sender, EventArgs e)
        {
            InlineLCDButtonCustomizationViewModel.DetermineMappedActions();
            UIStateHelper.HideTopMostBusy();
        }

        private void InlineLCDButtonCustomizationView_Loaded(object sender, RoutedEventArgs e)
        {
            IsLoaded = true;
            // The activation handler is attached here, not in the constructor, alongside the
            // IsLoaded flag it checks.
            InlineLCDButtonCustomizationViewModel.OnActivated += InlineLCDButtonCustomizationViewModel_OnActivated;

            // Sequences
            if (InlineLCDButtonCustomizationViewModel.IsSequenceEnabled)
            {
                // With sequences enabled, commands go to SeqTypeCommandList and sequences to
                // SequenceList. Otherwise only the command control is placed, in CommandList, and
                // the sequence control is never shown. Each host is null-checked, so a missing
                // panel leaves its control unplaced.
                if (null != SeqTypeCommandList)
                {
                    SeqTypeCommandList.Child = m_ButtonCommandsUserControl;
                }
                if (null != SequenceList)
                {
                    SequenceList.Child = m_ButtonSequencesUserControl;
                }
            }
            else
            {
                if (null != CommandList)
                {
                    CommandList.Child = m_ButtonCommandsUserControl;
                }
            }

            if (InlineLCDButtonCustomizationViewModel.IsActivityCustomization)
            {
                // For example, activity customization with sequences gives 350, without sequences
                // 370, and any other customization gives 420.
                m_ButtonCommandsUserControl.Height = InlineLCDButtonCustomizationViewModel.IsSequenceEnabled ? 350 : 370;
            }
            else
            {
                m_ButtonCommandsUserControl.Height = 420;
            }

            // There are two drop paths. RemoteLCDViewControl raises its own event for drops on it.
            // dragDropTarget is registered with the manager directly, and the manager's DragDrop
            // event fires for any drop, so its handler filters by target.
            RemoteLCDViewControl.DragDropManager = m_DragDropManager;
            RemoteLCDViewControl.OnItemDroppedOnTarget += RemoteLCDViewControl_OnItemDroppedOnTarget;
            m_DragDropManager.RegisterDropTarget(dragDropTarget, true);
            m_DragDropManager.DragDrop += HorizontalLDCViewControl_OnItemDroppedOnTarget;

            var vm = InlineLCDButtonCustomizationViewModel;
            // ListControl is assigned before Initialize, so the view model has the LCD control
            // during initialization.
            vm.ListControl = RemoteLCDViewControl;
            vm.Initialize();
            vm.OnRefreshSoftButtonsRequired += viewModel_OnRefreshSoftButtonsRequired;

            applyStyleToDragDropTarget();
        }

        private void InlineLCDButtonCustomizationViewModel_OnActivated(object sender, EventArgs e)
        {
            // for some reason, occasionally when the activity goes from 1 to the next, it continues to display the progress indicator
            // this code insures the screen is not blocked.
            if (IsLoaded)
            {
                UIStateHelper.HideTopMostBusy();
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// The first three families checked and WA3 share the list style but use different item
        /// templates. Each uses a blue template in activity mode and an orange one otherwise. Other
        /// families keep the XAML defaults. A null view model would throw at IsActivityMode.
        /// </summary>
        private void applyStyleToDragDropTarget()
        {
            var vm = ViewModel as InlineLCDButtonCustomizationViewModel;
            var activityMode = vm.IsActivityMode;

            if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Grid) || GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Maestro) || GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Colorado))
            {
                favListBox.Style = (Style)(Resources["local_Ravenswood_FavoritesListBox_Style"]);

                if (activityMode)
                {
                    favListBox.ItemTemplate = (DataTemplate)(Resources["Ravenswood_BlueListBox_ItemTemplate_DataTemplate"]);
                }
                else
                {
                    favListBox.ItemTemplate = (DataTemplate)(Resources["Ravenswood_OrangeListBox_ItemTemplate_DataTemplate"]);
                }
            }
            else if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.WA3))
            {
                favListBox.Style = (Style)(Resources["local_Ravenswood_FavoritesListBox_Style"]);

                if (activityMode)
                {
                    favListBox.ItemTemplate = (DataTemplate)(Resources["Gin_BlueListBox_ItemTemplate_DataTemplate"]);
                }
                else
                {
                    favListBox.ItemTemplate = (DataTemplate)(Resources["Gin_OrangeListBox_ItemTemplate_DataTemplate"]);
                }
            }
        }

        /// <summary>
        /// Occurs when user drags the soft button item from left panel to LCD target
        /// </summary>
        private void RemoteLCDViewControl_OnItemDroppedOnTarget(object sender, DragDropEventArgs e)
        {
            // This handler does not add anything itself. It either sets CancelDrop or hands the
            // converted button to the LCD control through ConvertedTargetObject, and that control
            // acts on it.
            FrameworkElement srcElement = e.DragSource as FrameworkElement;

            if (null == srcElement || null == this.InlineLCDButtonCustomizationViewModel)
            {
                return;
            }

            if (CheckForDuplicateOnDrop(srcElement))
            {
                RemoteLCDViewControl.CancelDrop = true;
                return;
            }

            // Reached only when no duplicate was found, so the duplicate popup and the drop are
            // mutually exclusive.
            RemoteLCDViewControl.ConvertedTargetObject = ConvertSrcElementToSoftRemoteButton(srcElement);
        }

        private void HorizontalLDCViewControl_OnItemDroppedOnTarget(object sender, DragDropEventArgs e)
        {
            // Drops on other targets, such as the LCD control, are ignored here because they have
            // their own handler.
            if (e.DropTarget != dragDropTarget)
            {
                return;
            }
            FrameworkElement srcElement = e.DragSource as FrameworkElement;
            if (null == srcElement || null == this.InlineLCDButtonCustomizationViewModel)
            {
                return;
            }
            // Opacity is reset before the duplicate check, so the source is restored whether or
            // not the drop is accepted.
            srcElement.Opacity = 1;
            if (CheckForDuplicateOnDrop(srcElement))
            {
                return;
            }
            // An accepted item is appended and selected. A list of 3 becomes 4 items,
            // SelectedIndex becomes 3, and the list is scrolled to its right end to show it.
            this.InlineLCDButtonCustomizationViewModel.LCDButtonMapList.Add(ConvertSrcElementToSoftRemoteButton(srcElement));
            InlineLCDButtonCustomizationViewModel.SelectedIndex = InlineLCDButtonCustomizationViewModel.LCDButtonMapList.Count - 1;
            favListBox.scrollAllTheWayRight();
        }

        private SoftRemoteButton ConvertSrcElementToSoftRemoteButton(FrameworkElement srcElement)
        {
            // Anything that is not a Sequence is treated as a LanguageCommand. A DataContext of
            // neither type reaches the view model as null.
            if (srcElement.DataContext is Sequence)
            {
                return InlineLCDButtonCustomizationViewModel.ConvertSequenceToSoftRemoteButton(srcElement.DataContext as Sequence);
            }
            return InlineLCDButtonCustomizationViewModel.ConvertLanguageCommandToSoftRemoteButton(srcElement.DataContext as LanguageCommand);
        }

        /// <summary>
        /// Returns true when the dragged Sequence or LanguageCommand is already mapped. The popup's
        /// title and text are set on the view model before the dialog opens. Any other DataContext
        /// type is never a duplicate.
        /// </summary>
        private bool CheckForDuplicateOnDrop(FrameworkElement srcElement)
        {
            bool isDuplicate = false;
            var vm = InlineLCDButtonCustomizationViewModel;

            if (srcElement.DataContext is Sequence && vm.CheckForDuplicateSequenceAddition(srcElement.DataContext as Sequence))
            {
                vm.AlreadyExistsPopupTitle = LCDButtonCustView.AlreadyExistsPopupSequenceTitle;
                vm.AlreadyExistsPopupText = LCDButtonCustView.AlreadyExistsPopupSequenceText;
                isDuplicate = true;
            }
            else if (srcElement.DataContext is LanguageCommand && vm.CheckForDuplicateCommandAddition(srcElement.DataContext as LanguageCommand))
            {
                vm.AlreadyExistsPopupTitle = LCDButtonCustView.AlreadyExistsPopupCommandTitle;
                vm.AlreadyExistsPopupText = LCDButtonCustView.AlreadyExistsPopupCommandText;
                isDuplicate = true;
            }


            if (isDuplicate)
            {
                AlreadyExistsPopupControl.OpenDialog();
            }

            return isDuplicate;
        }

        private void AlreadyExistOKButton_Click(object sender, RoutedEventArgs e)
        {
            AlreadyExistsPopupControl.CloseDialog();
        }

        /// <summary>
        /// After the view model asks for a refresh, the LCD control reloads its items and the last
        /// entry is selected; a 5-item list selects index 4.
        /// </summary>
        private void viewModel_OnRefreshSoftButtonsRequired(object sender, EventArgs e)
        {
            RemoteLCDViewControl.RefreshItemsSource();
            InlineLCDButtonCustomizationViewModel.SelectedIndex = InlineLCDButtonCustomizationViewModel.LCDButtonMapList.Count - 1;
        }

        /// <summary>
        /// Selects the item and asks to confirm deleting it from target content
        /// </summary>
        private void SoftButtonDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext becomes the selection first, because the later
            // delete works on SelectedIndex rather than on the button.
            var vm = InlineLCDButtonCustomizationViewModel;
            var button = sender as Button;

            if (button != null && vm != null)
            {
                vm.UpdateSelectedIndex(button.DataContext as SoftRemoteButton);
                DeleteButtonConfirmControl.OpenConfirmationDialog();
            }
        }

        /// <summary>
        /// Confirming performs the deletion.
        /// </summary>
        private void DeleteButtonConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            var vm = InlineLCDButtonCustomizationViewModel;
            if (vm != null)
            {
                // The index is captured before HandleDeleteSoftButton, which may change
                // SelectedIndex. For the two families checked, the same index is then removed from
                // the LCD control as well.
                var index = vm.SelectedIndex;
                vm.HandleDeleteSoftButton();

                if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Maestro) || GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.Colorado))
                {
                    RemoteLCDViewControl.RemoveAt(index);
                }
            }
        }

        #endregion
    }
}
