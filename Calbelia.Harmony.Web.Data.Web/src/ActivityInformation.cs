/*
 * Reports what an import did to one activity: its name, the names of the sequences it left out,
 * and three flags for dropped start actions, dropped leave actions and a move to the activities
 * not set up. Each setter raises PropertyChanged through RaisePropertyChanged only when the value
 * changes. Strings and the list are compared by reference, and the bools by value.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Holds an imported activity's name, the sequences dropped from it, and flags for whether its
    /// start or leave actions were dropped or it was moved to the activities not set up.
    /// </summary>
    public class ActivityInformation : INotifyPropertyChanged
    {
        private string NameField;

        private ObservableCollection<string> DiscardedSequencesField;

        private bool LeaveActionsDiscardedField;

        private bool MovedToNonSetupField;

        private bool StartActionsDiscardedField;

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                // This uses ReferenceEquals, not text equality, so assigning a different string
                // object with the same text still stores it and raises Name.
                if (object.ReferenceEquals(NameField, value) != true)
                {
                    NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public ObservableCollection<string> DiscardedSequences
        {
            get { return DiscardedSequencesField; }
            set
            {
                // Only replacing the whole list raises DiscardedSequences; adding names to the
                // existing list raises nothing here.
                if (object.ReferenceEquals(DiscardedSequencesField, value) != true)
                {
                    DiscardedSequencesField = value;
                    this.RaisePropertyChanged("DiscardedSequences");
                }
            }
        }

        [DataMember]
        public bool LeaveActionsDiscarded
        {
            get { return LeaveActionsDiscardedField; }
            set
            {
                // Bools compare by value, so setting true twice in a row raises the event once.
                if (LeaveActionsDiscardedField.Equals(value) != true)
                {
                    LeaveActionsDiscardedField = value;
                    this.RaisePropertyChanged("LeaveActionsDiscarded");
                }
            }
        }

        [DataMember]
        public bool MovedToNonSetup
        {
            get { return MovedToNonSetupField; }
            set
            {
                if (MovedToNonSetupField.Equals(value) != true)
                {
                    MovedToNonSetupField = value;
                    this.RaisePropertyChanged("MovedToNonSetup");
                }
            }
        }

        [DataMember]
        public bool StartActionsDiscarded
        {
            get { return StartActionsDiscardedField; }
            set
            {
                if (StartActionsDiscardedField.Equals(value) != true)
                {
                    StartActionsDiscardedField = value;
                    this.RaisePropertyChanged("StartActionsDiscarded");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber leaving between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
