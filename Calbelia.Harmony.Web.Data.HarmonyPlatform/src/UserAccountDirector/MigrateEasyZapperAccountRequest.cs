namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MigrateEasyZapperAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class MigrateEasyZapperAccountRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string SourceAccountPasswordField;
        
        private string SourceAccountUserNameField;
        
        private long TargetAccountIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceAccountPassword {
            get {
                return this.SourceAccountPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceAccountPasswordField, value) != true)) {
                    this.SourceAccountPasswordField = value;
                    this.RaisePropertyChanged("SourceAccountPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceAccountUserName {
            get {
                return this.SourceAccountUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceAccountUserNameField, value) != true)) {
                    this.SourceAccountUserNameField = value;
                    this.RaisePropertyChanged("SourceAccountUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TargetAccountId {
            get {
                return this.TargetAccountIdField;
            }
            set {
                if ((this.TargetAccountIdField.Equals(value) != true)) {
                    this.TargetAccountIdField = value;
                    this.RaisePropertyChanged("TargetAccountId");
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
