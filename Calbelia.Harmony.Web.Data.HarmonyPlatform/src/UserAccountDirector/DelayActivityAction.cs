namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DelayActivityAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class DelayActivityAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction {
        
        private int DurationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Duration {
            get {
                return this.DurationField;
            }
            set {
                if (this.DurationField.Equals(value) != true) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }
    }
}
