namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompilationId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class CompilationId : Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.AbstractId {
        
        private string CompileQueueKeyField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompileQueueKey {
            get {
                return this.CompileQueueKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompileQueueKeyField, value) != true)) {
                    this.CompileQueueKeyField = value;
                    this.RaisePropertyChanged("CompileQueueKey");
                }
            }
        }
    }
}
