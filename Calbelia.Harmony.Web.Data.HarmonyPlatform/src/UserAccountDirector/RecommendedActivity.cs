namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecommendedActivity", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class RecommendedActivity : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityType TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        private string SuggestedDisplayField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuggestedDisplay {
            get {
                return this.SuggestedDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.SuggestedDisplayField, value) != true)) {
                    this.SuggestedDisplayField = value;
                    this.RaisePropertyChanged("SuggestedDisplay");
                }
            }
        }
        
        private string ImageKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageKey {
            get {
                return this.ImageKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageKeyField, value) != true)) {
                    this.ImageKeyField = value;
                    this.RaisePropertyChanged("ImageKey");
                }
            }
        }
    }
}
