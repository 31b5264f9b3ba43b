namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteContext", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class RemoteContext : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Uri HouseholdUserProfileUriField;
        
        private bool LatestSLAAcceptedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri HouseholdUserProfileUri {
            get {
                return this.HouseholdUserProfileUriField;
            }
            set {
                if ((object.ReferenceEquals(this.HouseholdUserProfileUriField, value) != true)) {
                    this.HouseholdUserProfileUriField = value;
                    this.RaisePropertyChanged("HouseholdUserProfileUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LatestSLAAccepted {
            get {
                return this.LatestSLAAcceptedField;
            }
            set {
                if ((this.LatestSLAAcceptedField.Equals(value) != true)) {
                    this.LatestSLAAcceptedField = value;
                    this.RaisePropertyChanged("LatestSLAAccepted");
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
