namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractButton", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.HardButton))]
    public partial class AbstractButton : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ButtonKeyField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAssignment ButtonAssignmentField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ButtonKey {
            get {
                return this.ButtonKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonKeyField, value) != true)) {
                    this.ButtonKeyField = value;
                    this.RaisePropertyChanged("ButtonKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAssignment ButtonAssignment {
            get {
                return this.ButtonAssignmentField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonAssignmentField, value) != true)) {
                    this.ButtonAssignmentField = value;
                    this.RaisePropertyChanged("ButtonAssignment");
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
