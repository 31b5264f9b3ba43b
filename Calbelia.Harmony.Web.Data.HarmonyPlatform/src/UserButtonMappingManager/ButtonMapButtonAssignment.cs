namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonMapButtonAssignment", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ButtonMapButtonAssignment : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAssignment {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap ButtonMapField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap ButtonMap {
            get {
                return this.ButtonMapField;
            }
            set {
                if (object.ReferenceEquals(this.ButtonMapField, value) != true) {
                    this.ButtonMapField = value;
                    this.RaisePropertyChanged("ButtonMap");
                }
            }
        }
    }
}
