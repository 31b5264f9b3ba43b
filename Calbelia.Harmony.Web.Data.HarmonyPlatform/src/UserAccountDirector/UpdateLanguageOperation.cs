namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateLanguageOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public partial class UpdateLanguageOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        private System.Nullable<int> DeviceSetupStateField;
        
        private System.Nullable<int> DeviceStateField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalLanguageVersionId GlobalLanguageVersionIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> RequiredCommandsField;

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
        public System.Nullable<int> DeviceSetupState {
            get {
                return this.DeviceSetupStateField;
            }
            set {
                if ((this.DeviceSetupStateField.Equals(value) != true)) {
                    this.DeviceSetupStateField = value;
                    this.RaisePropertyChanged("DeviceSetupState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> DeviceState {
            get {
                return this.DeviceStateField;
            }
            set {
                if ((this.DeviceStateField.Equals(value) != true)) {
                    this.DeviceStateField = value;
                    this.RaisePropertyChanged("DeviceState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalLanguageVersionId GlobalLanguageVersionId {
            get {
                return this.GlobalLanguageVersionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalLanguageVersionIdField, value) != true)) {
                    this.GlobalLanguageVersionIdField = value;
                    this.RaisePropertyChanged("GlobalLanguageVersionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> RequiredCommands {
            get {
                return this.RequiredCommandsField;
            }
            set {
                if ((object.ReferenceEquals(this.RequiredCommandsField, value) != true)) {
                    this.RequiredCommandsField = value;
                    this.RaisePropertyChanged("RequiredCommands");
                }
            }
        }
    }
}
