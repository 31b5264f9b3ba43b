namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDeviceOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AddNewDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AddDeviceBySearchResultOperation))]
    public partial class AddDeviceOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CreateOperation {
        
        private int ControlPortField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceCategory DeviceClassificationField;
        
        private string DeviceNameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId HouseholdAccountField;
        
        private bool IsScartCableSupportedField;
        
        private System.Nullable<int> SetupStateField;
        
        private System.Nullable<int> StateField;
        
        private int TransportField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ControlPort {
            get {
                return this.ControlPortField;
            }
            set {
                if ((this.ControlPortField.Equals(value) != true)) {
                    this.ControlPortField = value;
                    this.RaisePropertyChanged("ControlPort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceCategory DeviceClassification {
            get {
                return this.DeviceClassificationField;
            }
            set {
                if ((this.DeviceClassificationField.Equals(value) != true)) {
                    this.DeviceClassificationField = value;
                    this.RaisePropertyChanged("DeviceClassification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId HouseholdAccount {
            get {
                return this.HouseholdAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.HouseholdAccountField, value) != true)) {
                    this.HouseholdAccountField = value;
                    this.RaisePropertyChanged("HouseholdAccount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsScartCableSupported {
            get {
                return this.IsScartCableSupportedField;
            }
            set {
                if ((this.IsScartCableSupportedField.Equals(value) != true)) {
                    this.IsScartCableSupportedField = value;
                    this.RaisePropertyChanged("IsScartCableSupported");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SetupState {
            get {
                return this.SetupStateField;
            }
            set {
                if ((this.SetupStateField.Equals(value) != true)) {
                    this.SetupStateField = value;
                    this.RaisePropertyChanged("SetupState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Transport {
            get {
                return this.TransportField;
            }
            set {
                if ((this.TransportField.Equals(value) != true)) {
                    this.TransportField = value;
                    this.RaisePropertyChanged("Transport");
                }
            }
        }
    }
}
