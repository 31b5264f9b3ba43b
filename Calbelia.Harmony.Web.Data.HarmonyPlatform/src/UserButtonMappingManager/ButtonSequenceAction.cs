namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonSequenceAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public partial class ButtonSequenceAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction {
        
        private long SequenceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SequenceId {
            get {
                return this.SequenceIdField;
            }
            set {
                if ((this.SequenceIdField.Equals(value) != true)) {
                    this.SequenceIdField = value;
                    this.RaisePropertyChanged("SequenceId");
                }
            }
        }
    }
}
