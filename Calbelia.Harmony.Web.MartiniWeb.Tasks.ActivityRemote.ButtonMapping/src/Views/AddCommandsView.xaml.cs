namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using System.Windows;
    using Library.Common;
    using Library.Core;
    using Library.WFM.Silverlight.Views;
    using ViewModels;
    using C1.Silverlight;

    public partial class AddCommandsView : View
    {
        /// <summary>
        /// The drag and drop manager
        /// </summary>
        private readonly C1DragDropManager m_dragDropManager = new C1DragDropManager();
    
        /// <summary>
        /// The add commands view model
        /// </summary>
        private AddCommandsViewModel m_addCommandsViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddCommandsView" /> class.
        /// </summary>
        public AddCommandsView()
        {
            InitializeComponent();
            // The next statement dereferences this field, so ViewModel must already be an
            // AddCommandsViewModel at this point. Otherwise the constructor throws
            // NullReferenceException.
            m_addCommandsViewModel = ViewModel as AddCommandsViewModel;

            // Creating and Assigning View Models for the Default Display List Box and the main Commands list box
            AddToDisplayListBox.ViewModel = new Library.Common.Controls.UserControls.DragDropInputsListBox.ViewModel.DragDropViewModel { AllowDeleteInput = false, Inputs = m_addCommandsViewModel.AddToDisplayList, AllowDragDrop = true, EnableInputsActivation = false };

            // Setting the Drag and Drop manager for the 'Commands List box', 'Default Display Lit Box' and 'Add to Display Trash' 
            CommandsListBox.DragDropManager = m_dragDropManager;
            // One manager instance is shared by the commands list, the display list and the trash,
            // so a drag that starts in one of them can be dropped on the others.
            AddToDisplayListBox.DragDropManager = m_dragDropManager;
            AddToDisplayTrash.DragDropManager = m_dragDropManager;
            // New After the drag and drop operation is over, it will call this 
            AddToDisplayListBox.ItemDroppedOnTarget += AddToDisplayListBox_ItemDroppedOnTarget;
        }
        
        /// <summary>
        /// Events handler for the 'Item Dropped On Target' event for the Add To Display List Box
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Drag and Drop args</param>
        private void AddToDisplayListBox_ItemDroppedOnTarget(object sender, Library.Common.Controls.DragDropListBoxItemDroppedEventArgs e)
        {
            // Casting the Data to a Drag Input Base
            var dragInputBase = e.Data as Library.Models.Device.DragInputBase;
            //if we have a valid DragInputBase object and we are dropping the item inside another drag drop
            //list or the device display targets, then we create a copy of it and set the data to the copied item.
            if (dragInputBase != null)
            {
                //If the current support command does not exist in the existing list, we could add it to any other list, otherwise handle
                //the case of preventing addition of duplicate items
                if (!m_addCommandsViewModel.CheckIfCommandAlreadyExistsInTheList(dragInputBase, AddToDisplayListBox.ViewModel.Inputs)) 
                {
                    // Create a copy of the DragInputBase to perform the drag and drop operation
                    e.Data = new Library.Models.Device.DragInputBase
                    {
                        Name = dragInputBase.Name, 
                        ItemSource = dragInputBase.ItemSource
                    };
                }
                else
                {
                    //Restrict add if this is being added to the same (different) device. During multiselect, items from the same (different) device might already exist.
                    if (e.DragSourceItemsControl != e.DropTargetItemsControl)
                    {
                        // A command not yet in the display list is dropped as a new DragInputBase
                        // that copies only Name and ItemSource, so the dropped entry is never the
                        // dragged object itself. A duplicate coming from another control is
                        // cancelled and the popup is shown. A duplicate whose source and target
                        // are the same control passes through unchanged, which lets items be
                        // reordered within the display list.
                        e.CancelDrop = true;
                        AlreadyExistsPopupControl.OpenDialog();
                    }
                }
            }
        }
    }
}
