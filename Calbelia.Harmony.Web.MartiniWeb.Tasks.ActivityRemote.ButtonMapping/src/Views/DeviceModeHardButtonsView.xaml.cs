/*
 * Code-behind for a Silverlight view where the user maps a remote's hard buttons. On load it
 * builds an emulator of the remote inside a scroll viewer. It moves two reusable long-press
 * controls, one for commands and one for sequences, into layout placeholders whenever a
 * device-selected or sequence-updated message arrives. Save, cancel, restore-defaults and sequence
 * edit/delete actions are forwarded to the view model, with the destructive ones going through a
 * confirmation dialog first. The view model must be assigned before Loaded fires, because Loaded
 * calls Initialize on it.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators;
using Messages = Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
	public partial class DeviceModeHardButtonsView : View
	{
		/// <summary>
		/// Becomes true at the end of the Loaded handler and is never reset here; the OnActivated
		/// handler hides the busy indicators only while it is true.
		/// </summary>
		private bool IsViewLoaded;

		private RemoteScroller m_RemoteScroller;
		private C1DragDropManager m_DragDropManager;

		/// <summary>
		/// Both long-press controls are created once in the constructor and reused;
		/// HandleDeviceSelectedMessage only re-parents them, so their state survives a switch
		/// between modes.
		/// </summary>
		private ButtonCommandsLongPressUserControl m_ButtonCommandsLongPressUserControl;
		private ButtonSequencesLongPressUserControl m_ButtonSequencesLongPressUserControl;

		public DeviceModeHardButtonsView()
		{
			InitializeComponent();
			m_ButtonCommandsLongPressUserControl = new ButtonCommandsLongPressUserControl();
			m_ButtonSequencesLongPressUserControl = new ButtonSequencesLongPressUserControl();

			Loaded += DeviceModeHardButtonsView_Loaded;
			Unloaded += DeviceModeHardButtonsView_Unloaded;
            // The same unsubscribe-then-subscribe pair runs again in Loaded, which restores the
            // subscription after Unloaded has removed it.
            Messenger.Unsubscribe<Messages.DeviceSelectedOrSequenceUpdatedMessage>(HandleDeviceSelectedMessage);
            Messenger.Subscribe<Messages.DeviceSelectedOrSequenceUpdatedMessage>(HandleDeviceSelectedMessage);
		}
		
		public ViewModels.DeviceModeHardButtonsViewModel DeviceModeHardButtonsViewModel
		{
			get { return ViewModel as ViewModels.DeviceModeHardButtonsViewModel; }
		}
        
        /// <summary>
        /// Null when the sequence control's view model is not a ButtonSequencesUserControlModel,
        /// which is why Activate and OnDeactivated check it before touching events.
        /// </summary>
        public ButtonSequencesUserControlModel ButtonSequencesUserControlModel
		{
			get { return m_ButtonSequencesLongPressUserControl.ViewModel as ButtonSequencesUserControlModel; }
		}

		/// <summary>
		/// Set when a delete is requested and read only when the user confirms; cancelling leaves
		/// the last requested sequence here.
		/// </summary>
		public Sequence DeletedSequence { get; set; }

		private void DeviceModeHardButtonsView_Loaded(object sender, RoutedEventArgs e)
		{
			// The emulator is built before Initialize runs, so the view model already has
			// AvailableNamedPaths from the emulator's shape mappings when it initializes.
			UserControl emulator = CreateAndSetupEmulator();
			DeviceModeHardButtonsViewModel.Initialize();

			m_RemoteScroller = new RemoteScroller(RemoteScrollViewer, emulator, m_DragDropManager);
			
			DeviceModeHardButtonsViewModel.OnActivated+= DeviceModeHardButtonsViewModel_OnActivated;
			Messenger.Unsubscribe<Messages.DeviceSelectedOrSequenceUpdatedMessage>(HandleDeviceSelectedMessage);
			Messenger.Subscribe<Messages.DeviceSelectedOrSequenceUpdatedMessage>(HandleDeviceSelectedMessage);
			IsViewLoaded = true;
		}

		private void DeviceModeHardButtonsViewModel_OnActivated(object sender, EventArgs e)
		{
			if (IsViewLoaded)
			{
				UIStateHelper.HideTopMostBusy();
				UIStateHelper.HideBusy();
			}
		}

		private void DeviceModeHardButtonsView_Unloaded(object sender, RoutedEventArgs e)
		{
            Messenger.Unsubscribe<Messages.DeviceSelectedOrSequenceUpdatedMessage>(HandleDeviceSelectedMessage);
		}

        /// <summary>
        /// In activity customization the command list is 345 high with sequences enabled, otherwise
        /// 370. The sequence control is shown only when sequences are enabled and the map holds at
        /// least one; for example, enabled with zero sequences gives height 345 and an emptied
        /// SequenceList. Outside customization the height is 420.
        /// </summary>
        public void HandleDeviceSelectedMessage(Messages.DeviceSelectedOrSequenceUpdatedMessage obj)
		{
            if (DeviceModeHardButtonsViewModel.IsActivityCustomization)
            {
                m_ButtonCommandsLongPressUserControl.m_CommandListHeight = DeviceModeHardButtonsViewModel.IsSequenceEnabled ? 345 : 370;
                // The commands control goes into the sequence-type placeholder only when the
                // message reports a selected device; otherwise the placeholder keeps whatever it
                // already holds.
                if (obj.IsDeviceSelected && SeqTypeCommandList != null)
                {
                    
                    SeqTypeCommandList.Child = m_ButtonCommandsLongPressUserControl;
                }

                if (DeviceModeHardButtonsViewModel.IsSequenceEnabled && DeviceModeHardButtonsViewModel.CurrentButtonMap.Sequences.Count >= 1)
                {
                    if (SequenceList != null)
                    {
                        SequenceList.Child = m_ButtonSequencesLongPressUserControl;
                    }
                }
                else
                {
                    if (SequenceList != null)
                    {
                        SequenceList.Child = null;
                    }
                }
            }
            else
            {
                m_ButtonCommandsLongPressUserControl.m_CommandListHeight = 420; 
                // The control is placed only when the placeholder is empty, so a later message
                // does not re-parent it.
                if (CommandList != null && CommandList.Child == null)
                {
                    CommandList.Child = m_ButtonCommandsLongPressUserControl;
                }
            }
		}
		
      public override void Activate(bool activate)
      {
         // Removing each handler before adding it keeps one subscription per event across repeated
         // activations; Activate(false) leaves the handlers in place and relies on OnDeactivated
         // to release them.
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
			if (ButtonSequencesUserControlModel != null)
			{
				ButtonSequencesUserControlModel.DoEditSequenceEvent -= ButtonSequencesUserControlModel_DoEditSequenceEvent;
				ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= ButtonSequencesUserControlModel_DoDeleteSequenceEvent;
			}
			
			base.OnDeactivated();
		}

		private void ButtonSequencesUserControlModel_DoDeleteSequenceEvent(object sender, SequenceEventArgs e)
		{
			// Deletion is deferred: the sequence is remembered here and handed to the view model
			// only from DeleteSequenceButton_Click.
			DeletedSequence = e.Sequence;
			DeleteSequenceConfirmControl.OpenDialog();
		}

		private void DeleteSequenceButton_Click(object sender, RoutedEventArgs e)
		{
			// The dialog is closed before the view model acts, so it is already gone if the delete
			// handling fails.
			DeleteSequenceConfirmControl.CloseDialog();
			DeviceModeHardButtonsViewModel.HandleDeleteSequenceAction(DeletedSequence);
		}

		private void DeleteSequenceCancelButton_Click(object sender, RoutedEventArgs e)
		{
			DeleteSequenceConfirmControl.CloseDialog();
		}

		private void ButtonSequencesUserControlModel_DoEditSequenceEvent(object sender, SequenceEventArgs e)
		{
			DeviceModeHardButtonsViewModel.HandleEditSequenceAction(e.Sequence);
		}

		/// <summary>
		/// Puts the emulator into the scroll viewer and gives its shape mappings to the view model;
		/// the `as` cast returns null if the emulator is not a UserControl.
		/// </summary>
		protected UserControl CreateAndSetupEmulator()
		{
			var emulator = CreateEmulatorUserControl();
			DeviceModeHardButtonsViewModel.AvailableNamedPaths = emulator.ShapeMappings;
			RemoteScrollViewer.Content = emulator;
			return emulator as UserControl;
		}

		protected IEmulatorUserControl CreateEmulatorUserControl()
		{
			// The emulator is always the same concrete type here, and its ButtonActionAssigned
			// handler below does nothing.
			var controlModel = new MolsonEmulatorUserControl(m_DragDropManager);
			(controlModel as MolsonEmulatorUserControl).ButtonActionAssigned += HardButtonsView_ButtonActionAssigned;
			return controlModel;
		}

		private void HardButtonsView_ButtonActionAssigned(object sender, Library.Common.EventArgs<Data.UIButton, object> e)
		{
		}	

		private void Ok_Click(object sender, RoutedEventArgs e)
		{
			DeviceModeHardButtonsViewModel.HandleSaveClick();
		}

		/// <summary>
		/// Cancel asks first; a confirmed cancel leaves the buttons unsaved.
		/// </summary>
		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			CancelConfirmControl.OpenConfirmationDialog();
		}

		/// <summary>
		/// Runs only after the user confirms in the cancel dialog; Cancel_Click itself changes
		/// nothing.
		/// </summary>
		private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
		{
			DeviceModeHardButtonsViewModel.HandleCancelClick();
		}

		private void RestoreDefaults_Click(object sender, RoutedEventArgs e)
		{
			RestoreDefaultConfirmControl.OpenDialog();
		}

		/// <summary>
		/// Defaults are restored only on Yes; No just closes the dialog.
		/// </summary>
		private void RestoreDefaultConfirm_YesClicked(object sender, EventArgs e)
		{
			RestoreDefaultConfirmControl.CloseDialog();
			DeviceModeHardButtonsViewModel.HandleRestoreToDefault();
		}

		private void RestoreDefaultConfirm_NoClicked(object sender, EventArgs e)
		{
			RestoreDefaultConfirmControl.CloseDialog();
		}

		private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// The hover handlers swap CrossImage between the highlighted close image on enter and the
		/// normal one on leave; the hyperlink and plain close variants set identical paths.
		/// </summary>
		private void Close_Hyperlink_MouseEnter(object sender, System.EventArgs e)
		{
			(ViewModel as ViewModels.DeviceModeHardButtonsViewModel).CrossImage =
				"/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/CloseMover.png";
		}

		private void Close_Hyperlink_MouseLeave(object sender, System.EventArgs e)
		{
			(ViewModel as ViewModels.DeviceModeHardButtonsViewModel).CrossImage =
				"/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/Close-Enabled.png";
		}

		private void Close_MouseEnter(object sender, System.EventArgs e)
		{
			(ViewModel as ViewModels.DeviceModeHardButtonsViewModel).CrossImage =
				"/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/CloseMover.png";
		}

		private void Close_MouseLeave(object sender, System.EventArgs e)
		{
			(ViewModel as ViewModels.DeviceModeHardButtonsViewModel).CrossImage =
				"/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/Close-Enabled.png";
		}

	}
}
