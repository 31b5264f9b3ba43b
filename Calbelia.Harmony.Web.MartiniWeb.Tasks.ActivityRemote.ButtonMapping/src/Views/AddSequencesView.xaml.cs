namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using Library.Common;
    using Library.Core;
    using Library.WFM.Silverlight.Views;
    using Messages;
    using System.Windows;
    using ViewModels;

    /// <summary>
    /// Defines the View containing the AddSequencesViewModel
    /// </summary>
    public partial class AddSequencesView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddSequencesView" /> class.
        /// </summary>
        public AddSequencesView()
        {
            InitializeComponent();
            // Each UpdateSequenceActionsMessage replaces the data grid's view model with the view
            // model's current SeqActionsDataGridViewModel.
            Messenger.Subscribe<UpdateSequenceActionsMessage>(HandleUpdateSequenceAction);
        }

        /// <summary>
        /// Notifies a view what is it's current active state.
        /// </summary>
        /// <param name="activate">true if the view is becoming active, false - otherwise</param>
        public override void Activate(bool activate)
        {
            // The name validation error is cleared before base.Activate runs, on both activation
            // and deactivation.
            SequenceNameTextBox.ClearValidationError();
            base.Activate(activate);
        }

        /// <summary>
        /// Defines the event handler for the message that updates the sequence actions
        /// </summary>
        /// <param name="obj">instance of the UpdateSequenceActionsMessage object</param>
        public void HandleUpdateSequenceAction(UpdateSequenceActionsMessage obj)
        {
            // Unlike the button handlers, this cast is not checked. If ViewModel is not an
            // AddSequencesViewModel, it throws NullReferenceException.
            seqActionsDataGrid.ViewModel = (ViewModel as AddSequencesViewModel).SeqActionsDataGridViewModel;
        }
      
        /// <summary>
        /// This method is called while handing Add Step Button Click
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a RoutedEventArgs object</param>
        private void AddSeqStepButton_Click(object sender, RoutedEventArgs e)
        {            
            // Passing false adds a step and true adds a delay. After the grid changes, the
            // sequence-name handler is re-run with null event args. This is skipped when ViewModel
            // is not an AddSequencesViewModel.
            seqActionsDataGrid.AddStepOrDelay(false);
            if ((ViewModel is AddSequencesViewModel))
            {
                (ViewModel as AddSequencesViewModel).HandleSequenceNameChanged(SequenceNameTextBox, null);
            }
        }

        /// <summary>
        /// This method is called while handing Add Delay Button Click
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">a RoutedEventArgs object</param>
        private void AddSeqDelayButton_Click(object sender, RoutedEventArgs e)
        {
            seqActionsDataGrid.AddStepOrDelay(true);
            if ((ViewModel is AddSequencesViewModel))
            {
                (ViewModel as AddSequencesViewModel).HandleSequenceNameChanged(SequenceNameTextBox, null);
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            if ((ViewModel is AddSequencesViewModel))
            {
                (ViewModel as AddSequencesViewModel).SaveSequence();
            }
        }
    }
}
