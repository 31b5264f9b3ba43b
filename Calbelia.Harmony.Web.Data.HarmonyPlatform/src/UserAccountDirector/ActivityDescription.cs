namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityDescription", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ActivityDescription : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool StartActionsDiscardedField;

        
        private bool MovedToNonSetupField;

        
        private bool LeaveActionsDiscardedField;

        
        private System.Collections.ObjectModel.ObservableCollection<string> DiscardedSequencesField;

        
        private string NameField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if (object.ReferenceEquals(this.NameField, value) != true) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> DiscardedSequences {
            get {
                return this.DiscardedSequencesField;
            }
            set {
                if (object.ReferenceEquals(this.DiscardedSequencesField, value) != true) {
                    this.DiscardedSequencesField = value;
                    this.RaisePropertyChanged("DiscardedSequences");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LeaveActionsDiscarded {
            get {
                return this.LeaveActionsDiscardedField;
            }
            set {
                if (this.LeaveActionsDiscardedField.Equals(value) != true) {
                    this.LeaveActionsDiscardedField = value;
                    this.RaisePropertyChanged("LeaveActionsDiscarded");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MovedToNonSetup {
            get {
                return this.MovedToNonSetupField;
            }
            set {
                if (this.MovedToNonSetupField.Equals(value) != true) {
                    this.MovedToNonSetupField = value;
                    this.RaisePropertyChanged("MovedToNonSetup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StartActionsDiscarded {
            get {
                return this.StartActionsDiscardedField;
            }
            set {
                if (this.StartActionsDiscardedField.Equals(value) != true) {
                    this.StartActionsDiscardedField = value;
                    this.RaisePropertyChanged("StartActionsDiscarded");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
