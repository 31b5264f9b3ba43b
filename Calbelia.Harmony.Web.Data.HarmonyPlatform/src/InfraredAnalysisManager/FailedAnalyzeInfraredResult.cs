namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FailedAnalyzeInfraredResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class FailedAnalyzeInfraredResult : Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult {
        
        private string ErrorConditionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorCondition {
            get {
                return this.ErrorConditionField;
            }
            set {
                if (object.ReferenceEquals(this.ErrorConditionField, value) != true) {
                    this.ErrorConditionField = value;
                    this.RaisePropertyChanged("ErrorCondition");
                }
            }
        }
    }
}
