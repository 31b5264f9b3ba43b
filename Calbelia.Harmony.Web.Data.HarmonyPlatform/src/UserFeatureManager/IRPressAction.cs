namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IRPressAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class IRPressAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction {
        
        private System.Nullable<int> DurationField;
        
        private string IRCommandNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IRCommandName {
            get {
                return this.IRCommandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.IRCommandNameField, value) != true)) {
                    this.IRCommandNameField = value;
                    this.RaisePropertyChanged("IRCommandName");
                }
            }
        }
    }
}
