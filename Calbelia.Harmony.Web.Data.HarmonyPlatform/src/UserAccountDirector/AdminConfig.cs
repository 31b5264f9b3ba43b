namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdminConfig", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class AdminConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string IntermittentServiceDownMessageField;

        
        private bool IntermittentServiceDownRequiredField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IntermittentServiceDownRequired {
            get {
                return this.IntermittentServiceDownRequiredField;
            }
            set {
                if (this.IntermittentServiceDownRequiredField.Equals(value) != true) {
                    this.IntermittentServiceDownRequiredField = value;
                    this.RaisePropertyChanged("IntermittentServiceDownRequired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntermittentServiceDownMessage {
            get {
                return this.IntermittentServiceDownMessageField;
            }
            set {
                if (object.ReferenceEquals(this.IntermittentServiceDownMessageField, value) != true) {
                    this.IntermittentServiceDownMessageField = value;
                    this.RaisePropertyChanged("IntermittentServiceDownMessage");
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
