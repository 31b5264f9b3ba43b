namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddCommandOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public partial class AddCommandOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CreateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        private string KeyCodeField;
        
        private string NameField;
        
        private string RawInfraredField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceId {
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
        public string KeyCode {
            get {
                return this.KeyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyCodeField, value) != true)) {
                    this.KeyCodeField = value;
                    this.RaisePropertyChanged("KeyCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RawInfrared {
            get {
                return this.RawInfraredField;
            }
            set {
                if ((object.ReferenceEquals(this.RawInfraredField, value) != true)) {
                    this.RawInfraredField = value;
                    this.RaisePropertyChanged("RawInfrared");
                }
            }
        }
    }
}
