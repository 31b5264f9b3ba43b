namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPasswordQuestionResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class GetPasswordQuestionResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string PasswordQuestionField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PasswordQuestion {
            get {
                return this.PasswordQuestionField;
            }
            set {
                if (object.ReferenceEquals(this.PasswordQuestionField, value) != true) {
                    this.PasswordQuestionField = value;
                    this.RaisePropertyChanged("PasswordQuestion");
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
