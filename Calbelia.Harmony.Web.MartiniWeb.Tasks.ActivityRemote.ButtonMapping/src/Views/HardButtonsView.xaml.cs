/*
 * Hosts a remote emulator next to command and sequence palettes that share one drag-drop manager.
 * Items dropped on emulator buttons come back through ButtonActionAssigned and are passed to the
 * view model as hard-button assignments. On Loaded the view places the palettes according to
 * sequence mode, sizes the command palette, builds the emulator, initializes the view model and
 * wraps the emulator in a RemoteScroller. Activate and OnDeactivated attach and detach the
 * sequence edit and delete events. Deleting a sequence, cancelling and restoring defaults each
 * open a confirmation dialog before the view model is called.
 */
using System;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using C1.Silverlight;
using System.Windows.Interactivity;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    public partial class HardButtonsView : View
    {
        /// <summary>
        /// Set to true at the end of HardButtonsView_Loaded, just before OnActivated is subscribed;
        /// OnActivated hides the busy indicators only when it is true.
        /// </summary>
        bool IsViewLoaded;
        public HardButtonsView()
        {
            // Required to initialize variables
            InitializeComponent();
            // The same manager is passed to both palettes, to the emulator and to the
            // RemoteScroller, which lets items dragged from a palette be dropped onto the
            // emulator. It must exist before any of them is constructed.
            m_DragDropManager = new C1DragDropManager();
            m_ButtonCommandsUserControl = new ButtonCommandsUserControl(m_DragDropManager);
            m_ButtonSequencesUserControl = new ButtonSequencesUserControl(m_DragDropManager);
            this.Loaded += HardButtonsView_Loaded;
        }
        
        private void HardButtonsView_Loaded(object sender, RoutedEventArgs e)
        {
            // In sequence mode the command palette fills SeqTypeCommandList and the sequence
            // palette fills SequenceList; otherwise only CommandList is filled. Null checks skip
            // any host element that is absent.
            if (HardButtonsViewModel.IsSequenceEnabled)
            {
                // In sequence view mode,
                // show the command user control on its left side
                if (SeqTypeCommandList != null)
                    this.SeqTypeCommandList.Child = m_ButtonCommandsUserControl;

                // and the sequences user control on its right side.
                if (SequenceList != null)
                    this.SequenceList.Child = m_ButtonSequencesUserControl;
            }
            else
            {
                // In legacy view mode,
                // show the command user control on its only side.
                if (CommandList != null)
                    this.CommandList.Child = m_ButtonCommandsUserControl;
            }
            // Command palette height: 345 for activity customization with sequences, 370 for
            // activity customization without sequences, and 420 otherwise.
            if (HardButtonsViewModel.IsActivityCustomization)
            {
                m_ButtonCommandsUserControl.Height = HardButtonsViewModel.IsSequenceEnabled ? 345 : 370;
            }
            else
            {
                m_ButtonCommandsUserControl.Height = 420;
            }

            // CreateAndSetupEmulator sets the view model's AvailableNamedPaths, so it runs before
            // Initialize is called.
            UserControl emulator = CreateAndSetupEmulator();
            
            HardButtonsViewModel.Initialize();
            
            // The scroller gets the scroll viewer, the emulator element and the shared drag-drop
            // manager.
            m_RemoteScroller = new RemoteScroller(RemoteScrollViewer, emulator as FrameworkElement, m_DragDropManager);

            IsViewLoaded = true;

            HardButtonsViewModel.OnActivated += OnActivated;
        }

        void OnActivated(object sender, EventArgs e)
        {
            if (IsViewLoaded)
            {
                UIStateHelper.HideTopMostBusy();
                UIStateHelper.HideBusy();
            }
        }

        public HardButtonsViewModel HardButtonsViewModel
        {
            // Null when ViewModel is not a HardButtonsViewModel.
            get { return ViewModel as HardButtonsViewModel; }
        }

        public ButtonSequencesUserControlModel ButtonSequencesUserControlModel
        {
            get
            {
                // The view model of the sequence palette; null when it is not a
                // ButtonSequencesUserControlModel.
                return m_ButtonSequencesUserControl.ViewModel as
                    ButtonSequencesUserControlModel;
            }
        }

        /// <summary>
        /// Holds the sequence between the delete request and the user's answer in the confirmation
        /// dialog.
        /// </summary>
        public Sequence DeletedSequence { get; set; }

        public override void Activate(bool activate)
        {
            // Removing each handler before adding it keeps exactly one subscription, even when
            // Activate(true) is called several times.
            if (activate && ButtonSequencesUserControlModel != null)
            {
                ButtonSequencesUserControlModel.DoEditSequenceEvent -= ButtonSequencesUserControlModel_DoEditSequenceEvent;
                ButtonSequencesUserControlModel.DoEditSequenceEvent += ButtonSequencesUserControlModel_DoEditSequenceEvent;

                ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
                ButtonSequencesUserControlModel.DoDeleteSequenceEvent += ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
            }
            base.Activate(activate);
        }

        public override void OnDeactivated()
        {
            // Detaches the handlers that Activate attached, so a deactivated view no longer reacts
            // to sequence edits or deletes.
            if (ButtonSequencesUserControlModel != null)
            {
                ButtonSequencesUserControlModel.DoEditSequenceEvent -= ButtonSequencesUserControlModel_DoEditSequenceEvent;
                ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
            }
            base.OnDeactivated();
        }

        private void ButtonSequencesUserControlModel_DoDeleteSequenceEvent(object sender, SequenceEventArgs e)
        {
            // Keep the current sequence for the delete action
            DeletedSequence = e.Sequence;
            // Invoke confirmation popup
            this.DeleteSequenceConfirmControl.OpenDialog();
        }

        /// <summary>
        /// This is the delete click handler for the popup.
        /// </summary>
        private void DeleteSequenceButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog and then passes the sequence stored by the delete request to the
            // view model.
            this.DeleteSequenceConfirmControl.CloseDialog();
            // Send the sequence to the delete action in VM. 
            HardButtonsViewModel.HandleDeleteSequenceAction(DeletedSequence);
        }

        private void DeleteSequenceCancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSequenceConfirmControl.CloseDialog();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            HardButtonsViewModel.HandleSaveClick();
        }

        /// <summary>
        /// Cancel asks first; a confirmed cancel leaves the buttons unsaved.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Only the dialog's CancelConfirmed event goes on to the view model's cancel handling.
            this.CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            HardButtonsViewModel.HandleCancelClick();
        }

        private void RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            this.RestoreDefaultConfirmControl.OpenDialog();
        }

        private void RestoreDefaultConfirm_YesClicked(object sender, EventArgs e)
        {
            this.RestoreDefaultConfirmControl.CloseDialog();
            // The dialog is closed before the view model restores the default assignments.
            HardButtonsViewModel.HandleRestoreToDefault();
        }

        private void RestoreDefaultConfirm_NoClicked(object sender, EventArgs e)
        {
            this.RestoreDefaultConfirmControl.CloseDialog();
        }

        /// <summary>
        /// Edits need no confirmation; the chosen sequence goes straight to the view model.
        /// </summary>
        private void ButtonSequencesUserControlModel_DoEditSequenceEvent(object sender, SequenceEventArgs e)
        {
            HardButtonsViewModel.HandleEditSequenceAction(e.Sequence);
        }


        #region Helper Methods
        protected UserControl CreateAndSetupEmulator()
        {
            IEmulatorUserControl emulatorUserControl = CreateEmulatorUserControl();

            // The emulator's shape mappings become the named paths the view model can assign.
            HardButtonsViewModel.AvailableNamedPaths = emulatorUserControl.ShapeMappings;

            // The emulator is placed inside the scroll viewer, which the RemoteScroller later
            // wraps.
            RemoteScrollViewer.Content = emulatorUserControl;

            return emulatorUserControl as UserControl;
        }

        protected IEmulatorUserControl CreateEmulatorUserControl()
        {
            // The emulator is always a MolsonEmulatorUserControl built on the shared drag-drop
            // manager. Its ButtonActionAssigned event is routed to this view before it is
            // returned.
            MolsonEmulatorUserControl emulatorUserControl = new MolsonEmulatorUserControl(m_DragDropManager);

            (emulatorUserControl as MolsonEmulatorUserControl).ButtonActionAssigned += this.HardButtonsView_ButtonActionAssigned;
            return emulatorUserControl;
        }

        private void HardButtonsView_ButtonActionAssigned(object sender, Web.Library.Common.EventArgs<UIButton, object> e)
        {
            // Value is the UIButton that received the drop and Value2 is the dropped item; both go
            // unchanged to ModifyHardButtonAssignment.
            HardButtonsViewModel.ModifyHardButtonAssignment(e.Value, e.Value2);
        }
        #endregion
        #region Private Data
        RemoteScroller m_RemoteScroller;
        C1DragDropManager m_DragDropManager;
        ButtonCommandsUserControl m_ButtonCommandsUserControl;
        ButtonSequencesUserControl m_ButtonSequencesUserControl;
        #endregion

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
