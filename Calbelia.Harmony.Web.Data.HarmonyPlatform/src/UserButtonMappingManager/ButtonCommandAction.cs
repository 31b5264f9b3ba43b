namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonCommandAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public partial class ButtonCommandAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction {
        
        private string CommandNameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId DeviceIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.FunctionId FunctionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommandName {
            get {
                return this.CommandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CommandNameField, value) != true)) {
                    this.CommandNameField = value;
                    this.RaisePropertyChanged("CommandName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIdField, value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.FunctionId FunctionId {
            get {
                return this.FunctionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionIdField, value) != true)) {
                    this.FunctionIdField = value;
                    this.RaisePropertyChanged("FunctionId");
                }
            }
        }
    }
}
