namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyboardTextEntryActivityRole", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class KeyboardTextEntryActivityRole : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityRole {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceCapabilityType SourceCapabilityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceCapabilityType SourceCapability {
            get {
                return this.SourceCapabilityField;
            }
            set {
                this.SourceCapabilityField = value;
                this.RaisePropertyChanged("SourceCapability");
            }
        }
    }
}
