namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SuccessVerifyDeviceResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class SuccessVerifyDeviceResult : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceOperation AddDeviceOperationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceOperation AddDeviceOperation {
            get {
                return this.AddDeviceOperationField;
            }
            set {
                if (object.ReferenceEquals(this.AddDeviceOperationField, value) != true) {
                    this.AddDeviceOperationField = value;
                    this.RaisePropertyChanged("AddDeviceOperation");
                }
            }
        }
    }
}
