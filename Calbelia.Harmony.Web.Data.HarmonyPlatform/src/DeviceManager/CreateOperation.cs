namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class CreateOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation {
        
        private object ReturnIdAsKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object ReturnIdAsKey {
            get {
                return this.ReturnIdAsKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnIdAsKeyField, value) != true)) {
                    this.ReturnIdAsKeyField = value;
                    this.RaisePropertyChanged("ReturnIdAsKey");
                }
            }
        }
        
        private object ReturnObjectAsKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object ReturnObjectAsKey {
            get {
                return this.ReturnObjectAsKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnObjectAsKeyField, value) != true)) {
                    this.ReturnObjectAsKeyField = value;
                    this.RaisePropertyChanged("ReturnObjectAsKey");
                }
            }
        }
        
        private object TemporaryIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object TemporaryId {
            get {
                return this.TemporaryIdField;
            }
            set {
                if ((object.ReferenceEquals(this.TemporaryIdField, value) != true)) {
                    this.TemporaryIdField = value;
                    this.RaisePropertyChanged("TemporaryId");
                }
            }
        }
    }
}
