namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommandActivityAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class CommandActivityAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction {
        
        private System.Nullable<int> TargetLevelField;

        
        private string CommandNameField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if (object.ReferenceEquals(this.DeviceIdField, value) != true) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommandName {
            get {
                return this.CommandNameField;
            }
            set {
                if (object.ReferenceEquals(this.CommandNameField, value) != true) {
                    this.CommandNameField = value;
                    this.RaisePropertyChanged("CommandName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TargetLevel {
            get {
                return this.TargetLevelField;
            }
            set {
                if ((this.TargetLevelField.Equals(value) != true)) {
                    this.TargetLevelField = value;
                    this.RaisePropertyChanged("TargetLevel");
                }
            }
        }
    }
}
