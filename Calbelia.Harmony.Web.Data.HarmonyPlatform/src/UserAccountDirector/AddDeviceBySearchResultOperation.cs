namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDeviceBySearchResultOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public partial class AddDeviceBySearchResultOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AddDeviceOperation {
        
        private string AutoDetectedDeviceClassField;
        
        private string AutoDetectedDeviceIdField;
        
        private string AutoDetectedDeviceManufacturerField;
        
        private string AutoDetectedDeviceModelField;
        
        private string AutoDetectedDeviceNameField;
        
        private string AutoDetectedDeviceUSNField;
        
        private string BTAddressField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PublicDeviceSearchMatch MatchField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PrivateAddType PrivateAddTypeUsedField;
        
        private System.Nullable<long> m_ParentDeviceId;
        
        private string GroupNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceClass {
            get {
                return this.AutoDetectedDeviceClassField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceClassField, value) != true)) {
                    this.AutoDetectedDeviceClassField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceId {
            get {
                return this.AutoDetectedDeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceIdField, value) != true)) {
                    this.AutoDetectedDeviceIdField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceManufacturer {
            get {
                return this.AutoDetectedDeviceManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceManufacturerField, value) != true)) {
                    this.AutoDetectedDeviceManufacturerField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceManufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceModel {
            get {
                return this.AutoDetectedDeviceModelField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceModelField, value) != true)) {
                    this.AutoDetectedDeviceModelField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceName {
            get {
                return this.AutoDetectedDeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceNameField, value) != true)) {
                    this.AutoDetectedDeviceNameField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceUSN {
            get {
                return this.AutoDetectedDeviceUSNField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceUSNField, value) != true)) {
                    this.AutoDetectedDeviceUSNField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceUSN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BTAddress {
            get {
                return this.BTAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.BTAddressField, value) != true)) {
                    this.BTAddressField = value;
                    this.RaisePropertyChanged("BTAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PublicDeviceSearchMatch Match {
            get {
                return this.MatchField;
            }
            set {
                if ((object.ReferenceEquals(this.MatchField, value) != true)) {
                    this.MatchField = value;
                    this.RaisePropertyChanged("Match");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PrivateAddType PrivateAddTypeUsed {
            get {
                return this.PrivateAddTypeUsedField;
            }
            set {
                if ((this.PrivateAddTypeUsedField.Equals(value) != true)) {
                    this.PrivateAddTypeUsedField = value;
                    this.RaisePropertyChanged("PrivateAddTypeUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ParentDeviceId {
            get {
                return this.m_ParentDeviceId;
            }
            set {
                this.m_ParentDeviceId = value;
                RaisePropertyChanged("ParentDeviceId");
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
    }
}
