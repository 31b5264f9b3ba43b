namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SuccessAnalyzeInfraredResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class SuccessAnalyzeInfraredResult : Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult {
        
        private string KeyCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyCode {
            get {
                return this.KeyCodeField;
            }
            set {
                if (object.ReferenceEquals(this.KeyCodeField, value) != true) {
                    this.KeyCodeField = value;
                    this.RaisePropertyChanged("KeyCode");
                }
            }
        }
    }
}
