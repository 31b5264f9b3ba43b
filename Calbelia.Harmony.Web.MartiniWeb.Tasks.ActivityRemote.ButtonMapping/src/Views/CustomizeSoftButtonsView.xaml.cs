namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using global::C1.Silverlight;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls;
    using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.ViewModels;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.Models;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

    /// <summary>
    /// View for Installer Base SoftButton Customization and Activity Base Inline LCDButton Customization
    /// </summary>
    public partial class CustomizeSoftButtonsView : View
    {
        /// <summary>
        /// Denotes whether view has been loaded or not.
        /// </summary>
        private bool IsViewLoaded;

        /// <summary>
        /// Drag drop manager shared by the command, sequence and button list controls.
        /// </summary>
        private C1DragDropManager m_DragDropManager;

        /// <summary>
        /// User control listing the draggable commands.
        /// </summary>
        private ButtonCommandsUserControl m_ButtonCommandsUserControl;

        /// <summary>
        /// User control listing the draggable sequences.
        /// </summary>
        private ButtonSequencesUserControl m_ButtonSequencesUserControl;

        /// <summary>
        /// Initializes a new instance of the CustomizeSoftButtonsView class.
        /// </summary>
        public CustomizeSoftButtonsView()
        {
            this.InitializeComponent();

            // The one drag drop manager is created before both user controls so they receive the
            // same instance through their constructors. The command list, the sequence list and
            // both drop targets all rely on that sharing.
            this.m_DragDropManager = new C1DragDropManager();
            this.m_ButtonCommandsUserControl = new ButtonCommandsUserControl(this.m_DragDropManager);
            this.m_ButtonSequencesUserControl = new ButtonSequencesUserControl(this.m_DragDropManager);

            this.Loaded += new RoutedEventHandler(this.CustomizeSoftButtonsView_Loaded);
        }

        /// <summary>
        /// Gets or sets the sequence that is deleted
        /// </summary>
        public Sequence DeletedSequence
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the inline LCD button customization view model.
        /// </summary>
        /// <value>The inline LCD button customization view model.</value>
        public InlineLCDButtonCustomizationViewModel InlineLCDButtonCustomizationViewModel
        {
            get
            {
                return this.ViewModel as InlineLCDButtonCustomizationViewModel;
            }
        }

        /// <summary>
        /// Property to get ButtonCommandsUserControlModel;
        /// </summary>
        public ButtonCommandsUserControlModel ButtonCommandsUserControlModel
        {
            get { return this.m_ButtonCommandsUserControl.ViewModel as ButtonCommandsUserControlModel; } 
        }
        
        /// <summary>
        /// Property to get ButtonSequencesUserControlModel;
        /// </summary>
        public ButtonSequencesUserControlModel ButtonSequencesUserControlModel
        { 
            get { return this.m_ButtonSequencesUserControl.ViewModel as ButtonSequencesUserControlModel; }  
        }
        
        #region Activation Functions
        /// <summary>
        /// On activating the current view(InlineLCD Button Customize / SoftButton Customize)
        /// </summary>
        /// <param name="activate">state flag</param>
        public override void Activate(bool activate)
        {
            if (activate)
            {
                // Subscribe to getButtonCommand success
                if(this.ButtonCommandsUserControlModel != null)
                {
                    // Removing the handler first means repeated Activate(true) calls leave exactly
                    // one subscription. Removal matches by target and method, so the fresh
                    // delegate removes the earlier one.
                    this.ButtonCommandsUserControlModel.ListBoxPopulatedEvent -= new EventHandler(this.buttonCommandsViewModel_ListBoxPopulatedEvent);
                    this.ButtonCommandsUserControlModel.ListBoxPopulatedEvent += new EventHandler(this.buttonCommandsViewModel_ListBoxPopulatedEvent);
                }

                if (this.ButtonSequencesUserControlModel != null)
                {
                    // Subscribe to events for handling TQ
                    this.ButtonSequencesUserControlModel.DoEditSequenceEvent -= new EventHandler<SequenceEventArgs>(this.ButtonSequencesUserControlModel_DoEditSequenceEvent);
                    this.ButtonSequencesUserControlModel.DoEditSequenceEvent += new EventHandler<SequenceEventArgs>(this.ButtonSequencesUserControlModel_DoEditSequenceEvent);
                    this.ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= new EventHandler<SequenceEventArgs>(this.ButtonSequencesUserControlModel_DoDeleteSequenceEvent);
                    this.ButtonSequencesUserControlModel.DoDeleteSequenceEvent += new EventHandler<SequenceEventArgs>(this.ButtonSequencesUserControlModel_DoDeleteSequenceEvent);
                }
            }

            // The base activation runs for both true and false, after any subscriptions are in
            // place.
            base.Activate(activate);
        }

        /// <summary>
        /// On deactivating the current view(InlineLCD Button Customize / SoftButton Customize)
        /// </summary>
        public override void OnDeactivated()
        {
            // This undoes exactly what Activate(true) subscribed. The null checks match, because
            // these properties return null while a user control has no view model of the expected
            // type.
            if(this.ButtonCommandsUserControlModel != null)
            {
                this.ButtonCommandsUserControlModel.ListBoxPopulatedEvent -= new EventHandler(this.buttonCommandsViewModel_ListBoxPopulatedEvent);
            }

            if (this.ButtonSequencesUserControlModel != null)
            {
                this.ButtonSequencesUserControlModel.DoEditSequenceEvent -= new EventHandler<SequenceEventArgs>(this.ButtonSequencesUserControlModel_DoEditSequenceEvent);
                this.ButtonSequencesUserControlModel.DoDeleteSequenceEvent -= new EventHandler<SequenceEventArgs>(this.ButtonSequencesUserControlModel_DoDeleteSequenceEvent);
            }

            base.OnDeactivated();
        }

        /// <summary>
        /// On opening the delete Sequence confirm dialog
        /// </summary>
        /// <param name="sender">Parent object</param>
        /// <param name="e">e</param>
        private void ButtonSequencesUserControlModel_DoDeleteSequenceEvent(object sender, SequenceEventArgs e)
        {
            // The confirm dialog's Delete button carries no sequence. DeleteSequenceButton_Click
            // reads this property instead, so it must be stored before the dialog opens.
            this.DeletedSequence = e.Sequence;
            this.DeleteSequenceConfirmControl.OpenDialog();
        }

        #endregion

        #region Events Handling Functions

        /// <summary>
        /// On DeleteSequenceButton click... The handling is done in InlineLCDButtonCustomizationViewModel.cs
        /// </summary>
        /// <param name="sender">Delete button</param>
        /// <param name="e">DeleteSequenceButton_Click event</param>
        private void DeleteSequenceButton_Click(object sender, RoutedEventArgs e)
        {
            // This acts on the sequence from the most recent delete request. The property is not
            // cleared here.
            this.DeleteSequenceConfirmControl.CloseDialog();
            this.InlineLCDButtonCustomizationViewModel.HandleDeleteSequenceAction(this.DeletedSequence);
        }

        private void DeleteSequenceCancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteSequenceConfirmControl.CloseDialog();
        }

        /// <summary>
        /// On EditSequenceButtonClick event... The handling is done in InlineLCDButtonCustomizationViewModel.cs
        /// </summary>
        /// <param name="sender">Edit button</param>
        /// <param name="e">DoEditSequence event</param>
        private void ButtonSequencesUserControlModel_DoEditSequenceEvent(object sender, SequenceEventArgs e)
        {
            this.InlineLCDButtonCustomizationViewModel.HandleEditSequenceAction(e.Sequence);
        }

        /// <summary>
        /// On Loading button Commands event
        /// </summary>
        /// <param name="sender">Parent</param>
        /// <param name="e">ListBoxPopulatedEvent event</param>
        private void buttonCommandsViewModel_ListBoxPopulatedEvent(object sender, EventArgs e)
        {
            // Mapped actions are worked out only after the command list is populated. The busy
            // indicator is hidden afterwards.
            this.InlineLCDButtonCustomizationViewModel.DetermineMappedActions();
            UIStateHelper.HideTopMostBusy();
        }
        #endregion

        #region Drag Drop related functions

        /// <summary>
        /// Called when CustomizeSoftButtonsView is Loaded.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void CustomizeSoftButtonsView_Loaded(object sender, RoutedEventArgs e)
        {
            // The commands control can have only one parent. With sequences enabled it sits in
            // SeqTypeCommandList next to the sequence list; otherwise it goes in CommandList and
            // the sequence control is never placed.
            if(this.InlineLCDButtonCustomizationViewModel.IsSequenceEnabled)
            {
                if (this.SeqTypeCommandList != null)
                {
                    this.SeqTypeCommandList.Child = this.m_ButtonCommandsUserControl;
                }

                if (this.SequenceList != null)
                {
                    this.SequenceList.Child = this.m_ButtonSequencesUserControl;
                }
            }
            else if (this.CommandList != null)
            {
                this.CommandList.Child = this.m_ButtonCommandsUserControl;
            }

            if (this.InlineLCDButtonCustomizationViewModel.IsActivityCustomization)
            {
                // In Activity LCD Button Customization, limit ButtonCommand List Height to 350px or 370px to fix a render error found in our x86 machines.
                this.m_ButtonCommandsUserControl.Height = this.InlineLCDButtonCustomizationViewModel.IsSequenceEnabled ? 350 : 370;
            }
            else
            {
                // Outside activity customization the list gets 420px, whether or not sequences are
                // enabled.
                this.m_ButtonCommandsUserControl.Height = 420;
            }

            // m_DragDropManager is shared with ButtonCommandsUserControl and ButtonSequencesUserControl.
            // Do not reinstantiate it AFTER it has been registered in ButtonCommandsUserControl.cs
            this.RemoteLCDViewControl.DragDropManager = this.m_DragDropManager;
            // Drops onto the button list control are handled by its own event. Drops onto the
            // favorites list come through the manager's DragDrop event registered below.
            this.RemoteLCDViewControl.OnItemDroppedOnTarget += new EventHandler<DragDropEventArgs>(this.RemoteLCDViewControl_OnItemDroppedOnTarget);
            this.m_DragDropManager.RegisterDropTarget(this.dragDropTarget, true);
            // DragDrop is raised for drops on every target the shared manager knows, so the
            // handler filters on DropTarget.
            this.m_DragDropManager.DragDrop += new DragDropEventHandler(this.HorizontalLDCViewControl_OnItemDroppedOnTarget);  

            var viewModel = this.InlineLCDButtonCustomizationViewModel;
            // ListControl is assigned before Initialize runs; keep that order.
            viewModel.ListControl = this.RemoteLCDViewControl;
            viewModel.Initialize();
            viewModel.OnRefreshSoftButtonsRequired += new EventHandler(this.viewModel_OnRefreshSoftButtonsRequired);

            this.applyStyleToDragDropTarget();
            this.IsViewLoaded = true;
            this.InlineLCDButtonCustomizationViewModel.OnActivated += new EventHandler<EventArgs>(this.InlineLCDButtonCustomizationViewModel_OnActivated);
        }

        /// <summary>
        /// Inlines the LCD button customization view model_ on activated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InlineLCDButtonCustomizationViewModel_OnActivated(object sender, EventArgs e)
        {
            // When our view comes to the top and the view model is activate, subsequent busy signal should be cleared.
            if (this.IsViewLoaded)
            {
                UIStateHelper.HideTopMostBusy();
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Applies the style to drag drop target.
        /// </summary>
        private void applyStyleToDragDropTarget()
        {
            // Only the IK5_EU family, a RavenswoodSurface remote or the IK7_NA family get a local
            // style and template. Any other remote keeps what the XAML declares. Activity mode
            // picks the blue template, otherwise orange.
            bool isActivityMode = (this.ViewModel as InlineLCDButtonCustomizationViewModel).IsActivityMode;

            // This check comes first, so an IK7_NA remote with RavenswoodSurface gets the
            // Ravenswood templates, not the Gin ones.
            if(GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.IK5_EU) ||             
               GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RavenswoodSurface))
            {
                this.favListBox.Style = (Style)this.Resources["local_Ravenswood_FavoritesListBox_Style"];

                if (isActivityMode)
                {
                    this.favListBox.ItemTemplate = (DataTemplate)this.Resources["Ravenswood_BlueListBox_ItemTemplate_DataTemplate"];
                }
                else
                {
                    this.favListBox.ItemTemplate = (DataTemplate)this.Resources["Ravenswood_OrangeListBox_ItemTemplate_DataTemplate"];
                }
            }
            else if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.IK7_NA))
            {
                // IK7_NA shares the Ravenswood list style but uses the Gin item templates.
                this.favListBox.Style = (Style)this.Resources["local_Ravenswood_FavoritesListBox_Style"];

                if (isActivityMode)
                {
                    this.favListBox.ItemTemplate = (DataTemplate)this.Resources["Gin_BlueListBox_ItemTemplate_DataTemplate"];
                }
                else
                {
                    this.favListBox.ItemTemplate = (DataTemplate)this.Resources["Gin_OrangeListBox_ItemTemplate_DataTemplate"];                    
                }
            }
        }

        /// <summary>
        /// On item dropped on remote LCDViewControl
        /// </summary>
        /// <param name="sender">Remote LCD View Control</param>
        /// <param name="e">DragDrop event argument</param>
        private void RemoteLCDViewControl_OnItemDroppedOnTarget(object sender, DragDropEventArgs e)
        {
            var dragSource = e.DragSource as FrameworkElement;

            // The cast yields null when ViewModel is some other type, so the drop is ignored then.
            if (dragSource == null || this.InlineLCDButtonCustomizationViewModel == null)
            {
                return;
            }

            if (this.CheckForDuplicateOnDrop(dragSource))
            {
                // CancelDrop tells the control to reject the drop. Nothing is converted for a
                // duplicate.
                this.RemoteLCDViewControl.CancelDrop = true;
                return;
            }

            // Here the control is handed the converted button rather than the view model's list
            // being changed directly, unlike the favorites drop below.
            this.RemoteLCDViewControl.ConvertedTargetObject = this.ConvertSrcElementToSoftRemoteButton(dragSource);
        }

        /// <summary>
        /// On item dropped on HorizontalLCDViewControl
        /// </summary>
        /// <param name="sender">HorizontalLCDViewControl</param>
        /// <param name="e">DragDrop event argument</param>
        private void HorizontalLDCViewControl_OnItemDroppedOnTarget(object sender, DragDropEventArgs e)
        {
            if (e.DropTarget != this.dragDropTarget)
            {
                return;
            }

            // below code works with favorites coming from favorites view and commands, sequences comin from their repective views            
            var dragSource = e.DragSource as FrameworkElement;

            if (dragSource == null || this.InlineLCDButtonCustomizationViewModel == null)
            {
                return;
            }

            // Opacity is restored before the duplicate check, so a rejected drop still leaves the
            // source fully opaque.
            dragSource.Opacity = 1;

            if (this.CheckForDuplicateOnDrop(dragSource))
            {
                return;
            }

            // The new button is appended and selected. For example, with 3 buttons it lands at
            // index 3 and SelectedIndex becomes 3; the list then scrolls to the end so it is in
            // view.
            this.InlineLCDButtonCustomizationViewModel.LCDButtonMapList.Add(this.ConvertSrcElementToSoftRemoteButton(dragSource));
            this.InlineLCDButtonCustomizationViewModel.SelectedIndex = this.InlineLCDButtonCustomizationViewModel.LCDButtonMapList.Count - 1;
            this.favListBox.scrollAllTheWayRight();
        }

        /// <summary>
        /// Converts element to SoftRemoteButton instance
        /// </summary>
        /// <param name="srcElement">Element to be converted</param>
        /// <returns>SoftRemoteButton instance</returns>
        private SoftRemoteButton ConvertSrcElementToSoftRemoteButton(FrameworkElement srcElement)
        {
            // Any DataContext that is not a Sequence goes to the command converter. One that is
            // not a LanguageCommand arrives there as null.
            if (srcElement.DataContext is Sequence)
            {
                return this.InlineLCDButtonCustomizationViewModel.ConvertSequenceToSoftRemoteButton(srcElement.DataContext as Sequence);
            }
            else
            {
                return this.InlineLCDButtonCustomizationViewModel.ConvertLanguageCommandToSoftRemoteButton(srcElement.DataContext as LanguageCommand);
            }
        }

        /// <summary>
        /// Checks the Duplicate.
        /// </summary>
        /// <param name="srcElement">Element to be checked</param>
        /// <returns>Expected value</returns>
        private bool CheckForDuplicateOnDrop(FrameworkElement srcElement)
        {
            // This returns true only when a duplicate was found and the popup was opened.
            // DataContexts that are neither a Sequence nor a LanguageCommand never count as
            // duplicates.
            bool toBePopupOpen = false;
            var viewModel = this.InlineLCDButtonCustomizationViewModel;
            if ((srcElement.DataContext is Sequence) && viewModel.CheckForDuplicateSequenceAddition(srcElement.DataContext as Sequence))
            {
                // Title and text are set before OpenDialog because the popup's TextBlocks bind to
                // them. A sequence and a command each get their own wording.
                viewModel.AlreadyExistsPopupTitle = LCDButtonCustView.AlreadyExistsPopupSequenceTitle;
                viewModel.AlreadyExistsPopupText = LCDButtonCustView.AlreadyExistsPopupSequenceText;
                toBePopupOpen = true;
            }
            else if ((srcElement.DataContext is LanguageCommand) && viewModel.CheckForDuplicateCommandAddition(srcElement.DataContext as LanguageCommand))
            {
                viewModel.AlreadyExistsPopupTitle = LCDButtonCustView.AlreadyExistsPopupCommandTitle;
                viewModel.AlreadyExistsPopupText = LCDButtonCustView.AlreadyExistsPopupCommandText;
                toBePopupOpen = true;
            }

            if (toBePopupOpen)
            {
                this.AlreadyExistsPopupControl.OpenDialog();
            }

            return toBePopupOpen;
        }

        /// <summary>
        /// On refresh of soft buttons
        /// </summary>
        /// <param name="sender">Parent</param>
        /// <param name="e">RefreshSoftButtonsRequired event</param>
        private void viewModel_OnRefreshSoftButtonsRequired(object sender, EventArgs e)
        {
            // After a refresh the last button is selected. An empty list gives Count - 1 = -1,
            // which leaves nothing selected.
            this.RemoteLCDViewControl.RefreshItemsSource();
            this.InlineLCDButtonCustomizationViewModel.SelectedIndex = this.InlineLCDButtonCustomizationViewModel.LCDButtonMapList.Count - 1;
        }
        #endregion

        #region Other Events handling 
        /// <summary>
        /// On Soft Button DeleteButton click to open confirmation popup
        /// </summary>
        /// <param name="sender">ALL SoftButton delelte button in FavoriteChannelListBoxItem</param>
        /// <param name="e">Soft Button Delete Button Click</param>
        private void SoftButtonDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            var viewmodel = this.InlineLCDButtonCustomizationViewModel;
            var button = sender as Button;
            if (button != null && viewmodel != null)
            {
                // Selecting the clicked row first makes the confirmation act on that button, not
                // on whatever was selected before.
                viewmodel.UpdateSelectedIndex(button.DataContext as SoftRemoteButton);
                this.DeleteButtonConfirmControl.OpenConfirmationDialog();
            }
        }

        /// <summary>
        /// Save puts the soft buttons on the device's or activity's button map.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            this.InlineLCDButtonCustomizationViewModel.HandleSaveClick();
        }

        /// <summary>
        /// Cancel asks first; a confirmed cancel leaves the soft buttons unsaved.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            this.InlineLCDButtonCustomizationViewModel.HandleCancelClick();
        }

        private void HueAlertOkButton_Click(object sender, RoutedEventArgs e)
        {
            this.InlineLCDButtonCustomizationViewModel.CloseHueAlert();
        }

        private void AlreadyExistOKButton_Click(object sender, RoutedEventArgs e)
        {
            this.AlreadyExistsPopupControl.CloseDialog();
        }

        /// <summary>
        /// OnMouseEnter event handle for Close_Hyperlink
        /// </summary>
        /// <param name="sender">Close_Hyperlink</param>
        /// <param name="e">MouseEnter Event</param>
        private void Close_Hyperlink_MouseEnter(object sender, EventArgs e)
        {
            (this.ViewModel as InlineLCDButtonCustomizationViewModel).CrossImage = "/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/CloseMover.png";
        }

        /// <summary>
        /// OnMouseLeave event handle for Close_Hyperlink
        /// </summary>
        /// <param name="sender">Close_Hyperlink</param>
        /// <param name="e">MouseLeave Event</param>
        private void Close_Hyperlink_MouseLeave(object sender, EventArgs e)
        {
            (this.ViewModel as InlineLCDButtonCustomizationViewModel).CrossImage = "/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/Close-Enabled.png";
        }

        /// <summary>
        /// OnMouseEnter event handle for Close button
        /// </summary>
        /// <param name="sender">Close button</param>
        /// <param name="e">MouseEnter Event</param>
        private void Close_MouseEnter(object sender, EventArgs e)
        {
            (this.ViewModel as InlineLCDButtonCustomizationViewModel).CrossImage = "/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/CloseMover.png";
        }

        /// <summary>
        /// OnMouseLeave event handle for Close button
        /// </summary>
        /// <param name="sender">Close button</param>
        /// <param name="e">MouseLeave Event</param>
        private void Close_MouseLeave(object sender, EventArgs e)
        {
            (this.ViewModel as InlineLCDButtonCustomizationViewModel).CrossImage = "/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;Component/Assets/Images/Close-Enabled.png";
        }

        /// <summary>
        /// DeleteButtonConfirmControl_CancelConfirmed event handle
        /// </summary>
        /// <param name="sender">DeleteButtonConfirmControl CancelConfirmed</param>
        /// <param name="e">CancelConfirmed Event</param>
        private void DeleteButtonConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // In the XAML, CancelConfirmed on DeleteButtonConfirmControl is the confirmed delete
            // of a soft button.
            var viewModel = this.InlineLCDButtonCustomizationViewModel;
            if (viewModel != null)
            {
                // The index is read before HandleDeleteSoftButton, so the position removed from
                // the list control is the one the user confirmed, whatever that call does to
                // SelectedIndex.
                int selectedIndex = viewModel.SelectedIndex;
                viewModel.HandleDeleteSoftButton();

                // Only RavenswoodSurface and MarvinSurface remotes also remove the entry from
                // RemoteLCDViewControl directly.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RavenswoodSurface) || GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.MarvinSurface))
                {
                    this.RemoteLCDViewControl.RemoveAt(selectedIndex);                    
                }
            }
        }
        #endregion
    }
}
