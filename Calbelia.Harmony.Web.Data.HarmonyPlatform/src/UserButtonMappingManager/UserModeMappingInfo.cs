namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserModeMappingInfo", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class UserModeMappingInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId AccountIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceModeType ModeField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId ShortPressActionDeviceIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId LongPressActionDeviceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountIdField, value) != true)) {
                    this.AccountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceModeType Mode {
            get {
                return this.ModeField;
            }
            set {
                if ((this.ModeField.Equals(value) != true)) {
                    this.ModeField = value;
                    this.RaisePropertyChanged("Mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId ShortPressActionDeviceId {
            get {
                return this.ShortPressActionDeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortPressActionDeviceIdField, value) != true)) {
                    this.ShortPressActionDeviceIdField = value;
                    this.RaisePropertyChanged("ShortPressActionDeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId LongPressActionDeviceId {
            get {
                return this.LongPressActionDeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.LongPressActionDeviceIdField, value) != true)) {
                    this.LongPressActionDeviceIdField = value;
                    this.RaisePropertyChanged("LongPressActionDeviceId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
