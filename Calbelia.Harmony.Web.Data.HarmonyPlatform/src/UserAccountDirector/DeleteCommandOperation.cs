namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteCommandOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public partial class DeleteCommandOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeleteOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<long> LanguageElementIdsField;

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
        public System.Collections.ObjectModel.ObservableCollection<long> LanguageElementIds {
            get {
                return this.LanguageElementIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageElementIdsField, value) != true)) {
                    this.LanguageElementIdsField = value;
                    this.RaisePropertyChanged("LanguageElementIds");
                }
            }
        }
    }
}
