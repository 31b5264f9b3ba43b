namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Library.Common.Controls;
    using Library.Core.Controls;
    using Harmony.Web.Library.WFM.Silverlight.Views;
    using Resources;
    using ViewModels;

    /// <summary>
    /// Defines the View containing the AddFavoriteChannelsViewModel
    /// </summary>
    public partial class AddFavoriteChannelsView : View
    {
        /// <summary>
        /// Defines the channel_label private member
        /// </summary>
        private MagicTextBox channelLabel;

        /// <summary>
        /// Defines the view model private field
        /// </summary>
        private AddFavoriteChannelsViewModel vm;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddFavoriteChannelsView" /> class.
        /// </summary>
        public AddFavoriteChannelsView()
        {
            InitializeComponent();   
            // Every handler below dereferences vm, so a view model of any other type makes them
            // throw NullReferenceException.
            vm = ViewModel as AddFavoriteChannelsViewModel;
        }

        /// <summary>
        /// Notifies a view what is it's current active state.
        /// </summary>
        /// <param name="activate">true if the view is becoming active, false - otherwise.</param>
        public override void Activate(bool activate)
        {
            base.Activate(activate);

            // Focus moves only on activation, but the label error is cleared on both activation
            // and deactivation.
            if (activate)
            {
                editFavChannel.Focus();
            }

            editFavChannel.ClearChannelLabelError();
        }

        /// <summary>
        /// Defines the Add button pressed event.
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a RoutedEventArgs object</param>
        protected void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // With the icon option selected, the label is replaced before validation. With no icon
            // chosen it becomes the channel number, so channel "205" is validated as label "205".
            // With an icon chosen it becomes the empty string.
            if (vm.IsIconOptionButtonSelected)
            {
                vm.ChannelLabel = vm.IconSource == null ? vm.ChannelNumber : string.Empty;
            }

            // On failure, vm.AddButton_Click is never reached, and Add and OK both stay disabled
            // until a later click passes validation.
            if (!vm.ValidateChannelLabel())
            {
                RaiseErrorMessage();
                return;
            }

            // A successful click re-enables both buttons, because an earlier failure disabled
            // them.
            ClearErrorMessage();
            vm.AddButton_Click();
        }

        /// <summary>
        /// Defines the Enter Label Radio button action                            
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a RoutedEventArgs object</param>
        /// <summary>
        /// Enter in the channel's fields adds it, as Add does while enabled.
        /// </summary>
        private void editFavChannel_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            vm.EditFavChannelControl_KeyDown(sender, e);
        }

        /// <summary>
        /// A label already listed refuses Add and OK.
        /// </summary>
        private void ChannelLabel_TextModified(object sender, Library.Common.TextModifiedEventArgs e)
        {
            vm.HandleChannelLabelChanged(sender, e);
        }

        /// <summary>
        /// The channel's icon picked from a file.
        /// </summary>
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            vm.BrowseButton_Click();
        }

        protected void EnterLabelRadio_Click(object sender, RoutedEventArgs e)
        {
            // Choosing the label option hides any image error left over from the icon option.
            vm.IsImageErrorVisible = false;
        }

        /// <summary>
        /// Defines the OK button pressed event.
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a RoutedEventArgs object</param>
        protected void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // This repeats the label preparation and validation from AddButton_Click. Keep the two
            // in step.
            if (vm.IsIconOptionButtonSelected)
            {
                vm.ChannelLabel = vm.IconSource == null ? vm.ChannelNumber : string.Empty;
            }

            if (!vm.ValidateChannelLabel())
            {
                RaiseErrorMessage();
                return;
            }

            ClearErrorMessage();
            vm.OkButton_Click();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            vm.HandleCancelAction();
        }

        /// <summary>
        /// Defines the Raise Error Message action                            
        /// </summary>
        private void RaiseErrorMessage()
        {
            // The ChannelNameExist message is shown for every failure of ValidateChannelLabel,
            // whatever the cause.
            vm.IsAddButtonEnabled = false;
            vm.IsOkButtonEnabled = false;
            // The editor is switched back to the label option, even if the icon option was chosen,
            // so that the label error is what the user sees.
            editFavChannel.IsLabelOptionButtonSelected = true;
            editFavChannel.RaiseChannelLabelError(AddFavoriteChannelView.ChannelNameExist);
        }

        /// <summary>
        /// Defines the Clear Error Message action                            
        /// </summary>
        private void ClearErrorMessage()
        {
            vm.IsAddButtonEnabled = true;
            vm.IsOkButtonEnabled = true;
            editFavChannel.ClearChannelLabelError();
        }

        /// <summary>
        /// Defines the drag and drop started event action       
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a ItemDragEventArgs object</param>
        private void dragDropTarget_ItemDragStarting(object sender, ItemDragEventArgs e)
        {                                  
        }                                 

        /// <summary>
        /// Defines the drag and drop compeleted event action                      
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a ItemDragEventArgs object</param>
        private void dragDropTarget_ItemDragCompleted(object sender, ItemDragEventArgs e)
        {                                  
        }                                 
    }
}
