namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransportTypeOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class TransportTypeOperation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string RegionalCharsetField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlType AdditionalControlTypeField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountIdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                if (object.ReferenceEquals(this.AccountIdField, value) != true) {
                    this.AccountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlType AdditionalControlType {
            get {
                return this.AdditionalControlTypeField;
            }
            set {
                if ((this.AdditionalControlTypeField.Equals(value) != true)) {
                    this.AdditionalControlTypeField = value;
                    this.RaisePropertyChanged("AdditionalControlType");
                }
            }
        }
        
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
        public string RegionalCharset {
            get {
                return this.RegionalCharsetField;
            }
            set {
                if (object.ReferenceEquals(this.RegionalCharsetField, value) != true) {
                    this.RegionalCharsetField = value;
                    this.RaisePropertyChanged("RegionalCharset");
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
