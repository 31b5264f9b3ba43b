namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceButtonMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class DeviceButtonMap : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> ButtonsField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId DeviceIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId ButtonMapIdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId ButtonMapId {
            get {
                return this.ButtonMapIdField;
            }
            set {
                if (object.ReferenceEquals(this.ButtonMapIdField, value) != true) {
                    this.ButtonMapIdField = value;
                    this.RaisePropertyChanged("ButtonMapId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId DeviceId {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> Buttons {
            get {
                return this.ButtonsField;
            }
            set {
                if (object.ReferenceEquals(this.ButtonsField, value) != true) {
                    this.ButtonsField = value;
                    this.RaisePropertyChanged("Buttons");
                }
            }
        }
    }
}
