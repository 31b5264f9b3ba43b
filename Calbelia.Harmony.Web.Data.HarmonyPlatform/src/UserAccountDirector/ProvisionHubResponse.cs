namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisionHubResponse", Namespace="")]
    public class ProvisionHubResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string HubCloudTokenField;
        
        private long HubIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HubCloudToken {
            get {
                return this.HubCloudTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.HubCloudTokenField, value) != true)) {
                    this.HubCloudTokenField = value;
                    this.RaisePropertyChanged("HubCloudToken");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long HubId {
            get {
                return this.HubIdField;
            }
            set {
                if ((this.HubIdField.Equals(value) != true)) {
                    this.HubIdField = value;
                    this.RaisePropertyChanged("HubId");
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
