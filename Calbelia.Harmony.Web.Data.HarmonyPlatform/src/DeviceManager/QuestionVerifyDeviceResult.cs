namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QuestionVerifyDeviceResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class QuestionVerifyDeviceResult : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Question QuestionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Question Question {
            get {
                return this.QuestionField;
            }
            set {
                if (object.ReferenceEquals(this.QuestionField, value) != true) {
                    this.QuestionField = value;
                    this.RaisePropertyChanged("Question");
                }
            }
        }
    }
}
