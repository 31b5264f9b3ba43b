namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonProgramAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public partial class ButtonProgramAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction {
        
        private string ProgramIdField;
        
        private string RuleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramId {
            get {
                return this.ProgramIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgramIdField, value) != true)) {
                    this.ProgramIdField = value;
                    this.RaisePropertyChanged("ProgramId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rule {
            get {
                return this.RuleField;
            }
            set {
                if ((object.ReferenceEquals(this.RuleField, value) != true)) {
                    this.RuleField = value;
                    this.RaisePropertyChanged("Rule");
                }
            }
        }
    }
}
